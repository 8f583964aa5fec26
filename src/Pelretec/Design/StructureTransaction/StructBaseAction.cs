/*
 * Shared base for structure-creation commands. It keeps the node given at construction
 * (m_SaveNode) and the parent resolved for new objects (m_Parent). It reads the current editor,
 * gathers selected entities, either pre-selected in the active module or picked at a prompt, and
 * can flatten them into StructSection lists. CanCreate uses ClassRelationManager to decide where a
 * given type may be created relative to the saved node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Application = Pelretec.FrameWork.Application;
using Pelretec.Graphics.EditorInput;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Design.StructDomain;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.DesignTransaction.ModifyDesParam;
namespace Pelretec.Design.StructureTransaction
{
    internal abstract class StructBaseAction
    {
        /// <summary>
        /// Node passed to the constructor, and m_Parent is where new objects go. m_Parent stays
        /// unset until CanCreate succeeds.
        /// </summary>
        protected NodeObject m_SaveNode;
        protected NodeObject m_Parent;

        protected IEditor GetEditor()
        {
            // Resolved again on every call, so it follows whichever document is current.
            return Application.DocumentManager.CurrentDocument.Editor;
        }

        protected StructBaseAction() { }

        protected StructBaseAction(NodeObject parent)
        {
            m_SaveNode = parent;
        }

        /// <summary>
        /// 选择实体
        /// </summary>
        /// <param name="listResult">选择的实体列表</param>
        protected bool SelectEntities(List<NodeObject> listResult)
        {
            // Entries already in listResult, or pre-selected nodes of the active module, skip the
            // prompt entirely. Only a cancelled prompt returns false. A prompt that yields no
            // objects still returns true with an empty list.
            IEditor editor = GetEditor();
            editor.SetFocusToCad();
            if (Pelretec.FrameWork.Application.Instance().ActiveProject != null && Pelretec.FrameWork.Application.Instance().ActiveProject.ActiveModule != null)
            {
                listResult.AddRange(Pelretec.FrameWork.Application.Instance().ActiveProject.ActiveModule.SelectNodes);
            }
            if (listResult.Count <= 0)
            {
                PromptSelectionResult result = editor.GetSelection();
                if (result.Status == PromptStatus.Cancel)
                {
                    return false;
                }
                IList<object> objects = result.Value.GetObjects();

                // Each returned object is cast to NodeObject by the foreach.
                foreach (NodeObject obj in objects)
                {
                    listResult.Add(obj);
                }
            }

            return true;
        }

        /// <summary>
        /// 选择实体，并把选中实体下面的截面放到传入的list列表中
        /// </summary>
        /// <param name="sctnList">把选中实体下面的截面放到传入的list列表中</param>
        protected bool SelectEntities(List<StructSection> sctnList)
        {

            // Returns the selection outcome. Selected nodes holding no sections add nothing, and
            // the call still returns true.
            List<NodeObject> nodeList = new List<NodeObject>();
            if (SelectEntities(nodeList))
            {
                foreach (NodeObject curObj in nodeList)
                {
                    GetSection(curObj, sctnList);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Depth-first search that stops at the first StructSection on each branch, so sections
        /// nested under a section are not collected.
        /// </summary>
        private void GetSection(NodeObject curObj, List<StructSection> list)
        {
            if (curObj is StructSection)
            {
                list.Add(curObj as StructSection);
                return;
            }
            foreach (NodeObject obj in curObj.SubObjects)
            {
                GetSection(obj, list);
            }
        }

        /// <summary>
        /// If the saved node can parent the type, it becomes the parent. If it is a sibling, its
        /// owner becomes the parent. Otherwise the required parent info is shown in a message box
        /// and false is returned.
        /// </summary>
        protected bool CanCreate(string strType)
        {
            ClassRelationManager manager = ClassRelationManager.Instance;
            if (manager.IsParent(strType, m_SaveNode))
            {
                m_Parent = m_SaveNode;
            }
            else if (manager.IsBrother(strType, m_SaveNode))
            {
                m_Parent = m_SaveNode.Owner;
            }
            else
            {
                string strNodeType = manager.GetParentNodeInfoForCreateNode(strType);
                System.Windows.Forms.MessageBox.Show(strNodeType);
                return false;
            }
            return true;
        }
    }
}
