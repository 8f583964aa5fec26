/*
 * Base form for creating a node of a given type under or beside a reference node. OK and Apply
 * both run OnCreateNode, which asks ClassRelationManager whether the reference node can be the new
 * node's parent or sibling. It builds the node through the CreateNode and UpdateNode hooks and
 * hands it to CommonTransInterface; on success, only OK closes the form. CheckRelation is a
 * separate static check that lists the allowed parent types when neither relation holds.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.CommonTransaction;
using System.Windows.Forms;
using System.Xml;

namespace Pelretec.CommandUI
{
    public class PelretecCreateNodeForm : PelretecBaseForm
    {
        protected NodeObject m_RefNode = null;
        protected string m_strType = "";

        public PelretecCreateNodeForm()
        {
        }

        public PelretecCreateNodeForm(string strType, NodeObject refNode)
        {
            m_strType = strType;
            m_RefNode = refNode;
        }

        #region 抽象成员
        protected virtual void OnOk()
        {
            OnCreateNode(true);
        }

        protected virtual void OnCancel()
        {
            Close();
        }
        protected virtual void OnApply()
        {
            OnCreateNode(false);
        }
        #endregion

        protected virtual void UpdateNode(NodeObject curObj, NodeObject refNode)
        {
        }
        protected virtual NodeObject CreateNode()
        {
            return NodeObject.CreateInstance(m_strType);
        }

        /// <summary>
        /// Passed as the show flag to both CommonTransInterface insertion calls; it is false unless
        /// overridden.
        /// </summary>
        protected virtual bool IsShow
        {
            get { return false; }
        }
        protected virtual string GetError()
        {
            return "创建节点失败";
        }
        
        private void OnCreateNode(bool bCloseForm)
        {
            // The message is fetched once, so every failure path, including exceptions, shows the
            // same text from the GetError override.
            string strError = GetError();
            try
            {
                // The parent test runs before the sibling test, so a type that qualifies as both
                // is created as a child of m_RefNode.
                if (ClassRelationManager.Instance.IsParent(m_strType, m_RefNode))
                {
                    NodeObject curObj = CreateNode();
                    UpdateNode(curObj, m_RefNode);
                    if (CommonTransInterface.CreateNodeToParent(curObj, m_RefNode, IsShow) == false)
                    {
                        MessageBox.Show(strError);
                        return;
                    }
                }
                else if (ClassRelationManager.Instance.IsBrother(m_strType, m_RefNode))
                {
                    NodeObject curObj = CreateNode();
                    UpdateNode(curObj, m_RefNode);
                    // As a sibling, the node is inserted into m_RefNode's owner, positioned by
                    // reference to m_RefNode.
                    if (CommonTransInterface.InsertNodeByReference(curObj, m_RefNode.Owner, m_RefNode, IsShow) == false)
                    {
                        MessageBox.Show(strError);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(strError);
                    return;
                }

                if (bCloseForm)
                {
                    Close();
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
                MessageBox.Show(strError);
            }
        }

        public static bool CheckRelation(String child, NodeObject parent)
        {
            ClassRelationManager parentMgr = ClassRelationManager.Instance;
            if (!parentMgr.IsParent(child, parent.Type) && !parentMgr.IsBrother(child, parent))
            {
                string strChildCaption = parentMgr.GetNameByType(child);
                IList<XmlElement> allParents = parentMgr.QueryParentNodes(child);
                string format = string.Format("{0}({1})只能在", strChildCaption, child);
                // Lists at most the first five parents, each as its Name attribute followed by the
                // element name in parentheses; with seven parents, for example, five are listed
                // and the suffix below is appended.
                for (int i = 0; i < allParents.Count && i < 5; i++)
                {
                    format += allParents[i].GetAttribute("Name") + "("
                                   + allParents[i].Name + ")";
                }
                if (allParents.Count >= 5)
                {
                    format += "等";
                }
                format += "层次下创建";
                MessageBox.Show(format);
                return false;
            }
            return true;
        }
    }
}
