/*
 * Shows a NodeObject hierarchy as a WinForms tree whose children load only when a node is first
 * expanded. The constructor builds the root's tree node, either shows it with its children beneath
 * it or puts those children at the top level, and hooks BeforeExpand. Every method gets tree nodes
 * through GetTreeNode, so the constructor, AddNode, BrowseTo and the expand handler all share one
 * node per NodeObject. BrowseTo depends on m_nodes to know where its upward climb can stop.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using System.Collections;
using System.Collections.Generic;

namespace Pelretec.Forms
{
    public class SimplePelretecTreeView : TreeView
    {
        /// <summary>
        /// One tree node per NodeObject, so repeated lookups return the same node and a node is
        /// never duplicated.
        /// </summary>
        IDictionary<NodeObject, PelretecTreeNode> m_treeNodeDict = new Dictionary<NodeObject, PelretecTreeNode>();
        /// <summary>
        /// Holds the root's children: the root node's Nodes when the root is shown, otherwise the
        /// view's own Nodes.
        /// </summary>
        readonly TreeNodeCollection m_nodes;
        readonly PelretecTreeNode m_root;

        public SimplePelretecTreeView(NodeObject root, bool showRoot, bool showAllSub)
        {
            m_root = GetTreeNode(root);
            if (showRoot)
            {
                Nodes.Add(m_root);
                m_nodes = m_root.Nodes;
            }
            else
            {
                m_nodes = this.Nodes;
            }

            if (showAllSub)
            {
                // Only direct children are added here; deeper levels appear through the
                // BeforeExpand handler.
                foreach (NodeObject sub in root.SubObjects)
                {
                    m_nodes.Add(GetTreeNode(sub));
                }
            }


            BeforeExpand += new TreeViewCancelEventHandler(PelretecTreeView_BeforeExpand);
        }

        protected override void Dispose(bool disposing)
        {
            // Removal works because delegates made from the same method and target compare equal.
            BeforeExpand -= new TreeViewCancelEventHandler(PelretecTreeView_BeforeExpand);
            base.Dispose(disposing);
        }


        public void AddNode(NodeObject sub)
        {
            // Any NodeObject that is not a direct child of the root is rejected.
            if (m_root.NodeObject.SubObjects.IndexOf(sub) < 0)
            {
                //只能再显示根节点时添加其下的一级子节点
                throw new Exception("只能添加根节点的子节点");
            }

            PelretecTreeNode node = GetTreeNode(sub);

            // Checks and adds to m_nodes, the collection that holds the root's children.
            if (m_nodes.IndexOf(node) < 0)
            {
                m_nodes.Add(node);
            }
        }

        public void BrowseTo(NodeObject node)
        {
            if (node == null)
            {
                return;
            }

            List<NodeObject> nodeList = new List<NodeObject>();

            // Walks up through the owners until an ancestor is found at the top level, then
            // expands that path from the top downwards.
            for (NodeObject cur = node; cur != null; cur = cur.Owner)
            {
                nodeList.Add(cur);

                // Top-level nodes are matched by Id, not by reference. If the path ends with
                // nothing matched, nothing is expanded or selected. Example: for C owned by B
                // owned by A, with B at the top level, nodeList is [C, B]. B is expanded first,
                // and its BeforeExpand adds C's cached node, so C is already in the tree when it
                // is expanded and selected.
                foreach (PelretecTreeNode n in m_nodes)
                {
                    if (cur.Id == n.NodeObject.Id)
                    {
                        for (int i = nodeList.Count - 1; i >= 0; --i)
                        {
                            GetTreeNode(nodeList[i]).Expand();
                        }
                        this.SelectedNode = GetTreeNode(node);
                        return;
                    }
                }
            }
        }

        public new PelretecTreeNode SelectedNode
        {
            get
            {
                // Returns null when nothing is selected or the selected node is not a
                // PelretecTreeNode.
                return base.SelectedNode as PelretecTreeNode;
            }
            private set
            {
                base.SelectedNode = value;
            }
        }

        #region Event Handler

        void PelretecTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            PelretecTreeNode parent = e.Node as PelretecTreeNode;
            // Children are loaded only on the first expand; later expands keep the nodes already
            // loaded.
            if (parent == null || parent.HasBeenExpanded)
            {
                return;
            }

            parent.HasBeenExpanded = true;
            // Clears whatever nodes are already there before loading the real children.
            parent.Nodes.Clear();

            NodeObject obj = parent.NodeObject;
            foreach (NodeObject sub in obj.SubObjects)
            {
                PelretecTreeNode node = GetTreeNode(sub);
                // Text is set here, when the node is loaded under its parent, and not when it is
                // first created.
                node.Text = sub.GetNavigationName();

                parent.Nodes.Add(node);
            }
        }
        #endregion

        #region Private Method
        PelretecTreeNode GetTreeNode(NodeObject node)
        {
            PelretecTreeNode tn;
            // A null node makes the dictionary lookup throw.
            if (m_treeNodeDict.TryGetValue(node, out tn))
            {
                return tn;
            }
            else
            {
                tn = new PelretecTreeNode(node);
                m_treeNodeDict.Add(node, tn);
                return tn;
            }
        }
        #endregion


    }
}
