/*
 * Specializes the node-object editor for one child type, supplying that type, new nodes of it, a
 * stored temporary parent, and the parent's children filtered to that type.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.SpecTransaction.UI;
using Pelretec.Catalogue;

namespace Pelretec.SpecTransaction.UI
{
    public sealed class FormDefaultSectionEditor : FormNodeObjectEditor
    {
        string m_strSubType = "";
        string m_strDesc = "";
        NodeObject m_Parent;
        NodeObject m_ParentTemp;

        public FormDefaultSectionEditor(NodeObject parent, string strSubType, string strDesc, NodeObject parentTemp)
        {
            m_Parent = parent;
            m_strSubType = strSubType;
            m_strDesc = strDesc;
            // The description becomes both the window caption and the tab caption.
            this.Text = base.TabText = strDesc;
            m_ParentTemp = parentTemp;
        }

        public override string GetSubNodeType()
        {
            return m_strSubType;
        }

        protected override NodeObject NewParentNode()
        {
            // Hands back the node given as parentTemp instead of building one, so every call
            // returns the same object.
            return m_ParentTemp;
        }

        protected override NodeObject NewSubNode()
        {
            return NodeObject.CreateInstance(GetSubNodeType());
        }

        protected override List<NodeObject> GetParentNodeList()
        {
            List<NodeObject> list = new List<NodeObject>();
            foreach (NodeObject child in m_Parent.SubObjects)
            {
                // Ordinal string equality, so children whose type differs even in case are left
                // out.
                if (child.Type == m_strSubType)
                {
                    list.Add(child);
                }
            }
            return list;
        }
    }
}
