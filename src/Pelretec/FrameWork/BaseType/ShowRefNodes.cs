/*
 * The two shorter Show overloads both lead to Show(SelectSet). With no argument it uses the
 * application's active object, and a single node becomes a one-item set. Show(SelectSet) builds a
 * new window whose list is filled from the set, and keeps that list in m_list, where the
 * double-click handler reads the chosen line. Each line carries the node it points at.
 */
namespace Pelretec.FrameWork.BaseType
{
    using Pelretec.FrameWork;
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Shows, for a node, a selection or the active object, the nodes they reference: every
    /// ObjectId property other than the node's own Id and OwnerId, resolved as QueryProperty does.
    /// Double-clicking a line makes the referenced node the active one.
    /// </summary>
    public class ShowRefNodes
    {
        private ListBox m_list;

        public void Show()
        {
            Show(Pelretec.FrameWork.Application.Instance().ActiveObject);
        }

        public void Show(NodeObject node)
        {
            SelectSet set = new SelectSet();
            // A null node leaves the set empty, so the window still opens, with an empty list.
            if (node != null)
            {
                set.Add(node);
            }
            Show(set);
        }

        public void Show(SelectSet set)
        {
            Form form = new Form();
            m_list = new ListBox();
            m_list.Dock = DockStyle.Fill;
            m_list.DoubleClick += new EventHandler(List_DoubleClick);
            foreach (NodeObject node in set)
            {
                foreach (PropertyInfo prop in node.GetType().GetProperties())
                {
                    // Indexers are skipped too, since GetValue(node, null) throws on a property
                    // that takes index arguments.
                    if (prop.PropertyType != typeof(ObjectId) || prop.Name == "Id" || prop.Name == "OwnerId" || prop.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    // An unset property is passed over without calling QueryProperty, and a value
                    // that does not resolve to a NodeObject gives null and no line.
                    NodeObject refNode = (prop.GetValue(node, null) == null) ? null : node.QueryProperty(prop.Name) as NodeObject;
                    if (refNode != null)
                    {
                        m_list.Items.Add(new RefItem(node, prop.Name, refNode));
                    }
                }
            }
            form.Text = "相关节点";
            form.Width = 420;
            form.Height = 300;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Controls.Add(m_list);
            // The window is modeless, so this returns at once and does not block the caller.
            form.Show();
        }

        private void List_DoubleClick(object sender, EventArgs e)
        {
            RefItem item = m_list.SelectedItem as RefItem;
            if (item != null)
            {
                // The node becomes active through an F_PROJECT ACTIVE_NODE message that carries it
                // as its one parameter, not by setting ActiveObject here.
                Pelretec.Msg.Message msg = new Pelretec.Msg.Message(PelretecEnum.F_PROJECT, PelretecEnum.ACTIVE_NODE);
                msg.AddParam(item.RefNode);
                msg.Invoke();
            }
        }

        private class RefItem
        {
            public NodeObject RefNode;
            private string m_text;

            public RefItem(NodeObject node, string strProp, NodeObject refNode)
            {
                RefNode = refNode;
                // For a node named A whose property B points at a node named C, the line reads
                // "A.B -> C".
                m_text = node.GetPdmsName() + "." + strProp + " -> " + refNode.GetPdmsName();
            }

            public override string ToString()
            {
                return m_text;
            }
        }
    }
}
