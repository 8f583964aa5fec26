/*
 * Keeps one GrDocument wrapper for each CAD document, and tracks the current one by listening to
 * the wrapped document manager's created, became-current and to-be-destroyed events. It is a
 * lazily created singleton whose constructor subscribes to those events and adopts the already
 * active document. Creating a document sets m_DocumentType and calls Add(null) on the wrapped
 * manager. It then returns CurrentDocument, so it relies on the event handlers having wrapped the
 * new document and set CurrentDocument by then. Each time a document becomes current, the replaced
 * native commands are undefined for model documents or redefined for paper documents.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.CadFacade.ApplicationServices;

namespace Pelretec.Graphics
{
    /// <summary>
    /// GrDocumentManager类是文档管理的封装类
    /// </summary>
    public class GrDocumentManager : AbstractGrDocumentManager
    {
        //当前文档是否新建
        private bool m_bDocumentCreateFlag = false;
        /// <summary>
        /// Type given to every wrapper built in AddDocument. After either create method it is back
        /// to Model, so documents opened by other means are then wrapped as Model.
        /// </summary>
        private DocumentType m_DocumentType;

        #region 私有构造
        private GrDocumentManager()
        {
            Initialize();
        }

        private void Initialize()
        {
            try
            {
                //事件响应
                WrappedDocumentManager.DocumentCreated += new DocumentManagerEventHandler(DocumentCreated);
                WrappedDocumentManager.DocumentBecameCurrent += new DocumentManagerEventHandler(DocumentBecameCurrent);
                WrappedDocumentManager.DocumentToBeDestroyed += new DocumentManagerEventHandler(DocumentToBeDestroyed);

                if (WrappedDocumentManager.ActiveDocument != null)
                    AddDocument(WrappedDocumentManager.ActiveDocument);
            }
            catch (Exception exception)
            { 
                // Any failure is only logged, and the instance is still returned by Instance.
                ErrorManager.Error(exception); 
            }
        }
        #endregion

        #region Document Event
        /// <summary>
        /// 文档激活处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentBecameCurrent(object sender, DocumentManagerEventArgs e)
        {
            CfDocument cadDocument = WrappedDocumentManager.GetDocument(e.Document);
            IGrDocument document = FindDocument(cadDocument);
            if (document == null)
                document = AddDocument(cadDocument);

            CurrentDocument = document;
            CurrentDocument.GraphicSpace.ActivateCurrentElement();

            //如果是新添加的文档不需要再刷新
            if (m_bDocumentCreateFlag == false)
                SwitchCadCommand();

            m_bDocumentCreateFlag = false;
            CurrentDocument.Editor.InitSystemVariable();
            CurrentDocument.Editor.SetFocusToCad();
        }

        /// <summary>
        /// 文档销毁处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentToBeDestroyed(object sender, DocumentManagerEventArgs e)
        {
            // If the document was never wrapped, nothing is removed, and CurrentDocument is
            // cleared only when it is null already.
            CfDocument cadDocument = WrappedDocumentManager.GetDocument(e.Document);
            IGrDocument document = FindDocument(cadDocument);

            if (document != null)
                Documents.Remove(document);

            // The current document is left null after destruction of the current drawing,
            // until the next DocumentBecameCurrent event sets it.
            if (document == CurrentDocument)
                CurrentDocument = null;
        }

        /// <summary>
        /// 文档创建处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentCreated(object sender, DocumentManagerEventArgs e)
        {
            // HasDocument guards against a second wrapper when the document is already known, for
            // example after Initialize adopted it.
            CfDocument cadDocument = WrappedDocumentManager.GetDocument(e.Document);

            //如果尚未管理此文档则添加
            if (HasDocument(cadDocument) == false)
                AddDocument(cadDocument);

            //新建文档标志设置
            m_bDocumentCreateFlag = true;
        }
        #endregion

        #region CreateDocument
        public override IGrDocument ActiveDocument
        {
            get
            {
                return FindDocument(CfDocumentManager.Instance.ActiveDocument);
            }
            set
            {
                // The value must be a GrDocument; any other implementation makes the as-cast yield
                // null and the access throw.
                CfDocumentManager.Instance.ActiveDocument = (value as GrDocument).WrappedDocument;
            }
        }

        public override IGrDocument CreateModelDocument()
        {
            m_DocumentType = DocumentType.Model;
            return CreateDocument();
        }

        public override IGrDocument CreatePaperDocument()
        {
            m_DocumentType = DocumentType.Paper;

            IGrDocument retDocument = CreateDocument();
            // Resetting to Model keeps the paper type from leaking into later documents.
            m_DocumentType = DocumentType.Model;

            return retDocument;
        }

        /// <summary>
        /// 创建Document
        /// </summary>
        /// <returns></returns>
        private IGrDocument CreateDocument()
        {
            WrappedDocumentManager.Add(null);

            SwitchCadCommand();
            return CurrentDocument;
        }

        /// <summary>
        /// 重定义命令
        /// </summary>
        private void SwitchCadCommand()
        { 
            // CurrentDocument must be set here; after the current drawing is destroyed it is null
            // until the next activation.
            IGrDocument document = CurrentDocument;

            if (document.DocumentType == DocumentType.Model)
            {
                // Model documents switch the replaced native commands off, so the program's own
                // commands take them; paper documents define the native commands again.
                new Msg.Message("UndefineAllCommand").Invoke();
            }
            else if (document.DocumentType == DocumentType.Paper)
            {
                new Msg.Message("RedefineAllCommand").Invoke();
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// 添加Document
        /// </summary>
        /// <param name="aWrappedDocument"></param>
        /// <returns></returns>
        private IGrDocument AddDocument(CfDocument aWrappedDocument)
        {
            // Adding always makes the new wrapper current, even when called from DocumentCreated
            // before the document has become current.
            CurrentDocument = new GrDocument(aWrappedDocument, m_DocumentType);
            Documents.Add(CurrentDocument);

            return CurrentDocument;
        }

        /// <summary>
        /// 判断指定文档是否已存在
        /// </summary>
        /// <param name="aWrappedDocument"></param>
        /// <returns></returns>
        private bool HasDocument(CfDocument aWrappedDocument)
        {
            // Linear scan comparing wrapped documents with ==; every entry must be a GrDocument or
            // the foreach cast throws.
            foreach (GrDocument document in Documents)
            {
                if (document.WrappedDocument == aWrappedDocument)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 查找文档
        /// </summary>
        /// <param name="aWrappedDocument"></param>
        /// <returns></returns>
        public IGrDocument FindDocument(CfDocument aWrappedDocument)
        {
            // Returns the first matching wrapper, or null so callers can decide to add one.
            foreach (GrDocument document in Documents)
            {
                if (document.WrappedDocument == aWrappedDocument)
                {
                    return document;
                }
            }

            return null;
        }
        #endregion

        #region Properties
        private CfDocumentManager WrappedDocumentManager
        {
            get{return CfDocumentManager.Instance;}
        }
        #endregion

        #region Instance
        public static GrDocumentManager Instance
        {
            get
            {
                // First access creates the instance, which subscribes to events and wraps the
                // active document.
                if (m_Instance == null)
                    m_Instance = new GrDocumentManager();

                return m_Instance;
            }
        }
        static GrDocumentManager m_Instance;
        #endregion

    }
}
