/*
 * Represents one drawing document for the rest of the program by pairing a wrapped CfDocument with
 * its document type, an editor and a graphic space. The constructor builds the editor through the
 * application's object factory, points the editor back at this document, and then creates the
 * GraphicSpace around this instance. Closing and command calls are forwarded unchanged to the
 * wrapped document. Command sending catches any exception and reports it through ErrorManager
 * instead of throwing.
 */
using System;

using Autodesk.AutoCAD.EditorInput;
using Pelretec.Graphics.CadFacade.ApplicationServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.Interface.ApplicationServices;

namespace Pelretec.Graphics
{
    public class GrDocument : IGrDocument
    {
        /// <summary>
        /// Order matters: the editor's Document back-reference is set before GraphicSpace is
        /// constructed with this instance.
        /// </summary>
        public GrDocument(CfDocument theWrappedDocument, DocumentType theDocumentType)
        {
            m_WrappedDocument = theWrappedDocument;
            m_DocumentType = theDocumentType;
            m_Editor = Application.Instance.DBObjectFactory.CreateEditor(theWrappedDocument.WrappedDocument, theDocumentType);
            m_Editor.Document = this;

            m_GraphicSpace = new GraphicSpace(this);
        }

        #region Properties
        public CfDocument WrappedDocument
        {
            get { return m_WrappedDocument; }
            // Replacing the wrapped document does not rebuild the editor or graphic space created
            // from the previous one.
            set { m_WrappedDocument = value; }
        }

        public DocumentType DocumentType
        {
            get { return m_DocumentType; }
            set { m_DocumentType = value; }
        }

        public IGraphicSpace GraphicSpace
        {
            get { return m_GraphicSpace; }
            set { m_GraphicSpace = value; }
        }

        public IEditor Editor
        {
            get { return m_Editor; }
            set { m_Editor = value; }
        }

        #endregion

        #region Document method

        public string CommandInProgress
        {
            get { return WrappedDocument.CommandInProgress; }
        }

        ///<summary>
        ///修改添加不保存该文件，但活动文档包含此文档
        /// </summary>
        public void CloseAndSave(string strFile)
        {
            WrappedDocument.CloseAndSave(strFile);
        }

        ///<summary>
        ///关闭文档但是不保存，活动文档包含此文档，但CommandInProgress属性为ESC,不能执行命令
        /// </summary>
        public void CloseAndDiscard()
        {
            WrappedDocument.CloseAndDiscard();
        }

        #endregion

        #region Command method

        public void CancelCommand()
        {
            // "\x1b" is the Escape character; it is sent with activate true and no wrap-up or
            // echo, which acts like pressing Esc at the command line.
            SendStringToExecute("\x1b", true, false, false);
        }

        /// <summary>
        /// 没有进入前台的文档命令将不能执行
        /// 将被放到该文文档的命令队列中
        /// 激活文档的进入队列类似
        /// </summary>
        /// <param name="command"></param>
        /// <param name="activate"></param>
        /// <param name="wrapUpInactiveDoc"></param>
        /// <param name="echoCommand"></param>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            // The failure is logged with the command text and swallowed, so callers continue as if
            // the command had been queued.
            try
            {
                WrappedDocument.SendStringToExecute(command, activate, wrapUpInactiveDoc, echoCommand);
            }
            catch (Exception e)
            {
                ErrorManager.Error("发送命令" + command + "出错!" + e.ToString());
            }
        }
        #endregion

        #region 私有变量
        CfDocument m_WrappedDocument;
        //标识模型空间文档还是图纸空间文档
        DocumentType m_DocumentType;
        IGraphicSpace m_GraphicSpace;
        IEditor m_Editor;
        #endregion
    }
}
