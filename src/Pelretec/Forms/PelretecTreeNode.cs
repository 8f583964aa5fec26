/*
 * Tree node bound to a NodeObject, labelled with its navigation name and given an icon chosen by
 * its global type. HasBeenExpanded records whether children have been loaded. Setting it to false
 * on a locked object adds a placeholder child, so the node still shows an expand marker; an
 * unlocked object is instead marked as already expanded.
 */
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    /// <summary>
    /// 自定义Tree
    /// </summary>
    public class PelretecTreeNode : TreeNode
    {
        /// <summary>
        /// 节点对象
        /// </summary>
        public readonly NodeObject NodeObject;

        /// <summary>
        /// 异步展开
        /// </summary>
        private bool m_bIsExpanded = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="node"></param>
        public PelretecTreeNode(NodeObject node)
        {
            string s_Name = node.GetGlobalType();
            NodeObject = node;
            Text = node.GetNavigationName();
            // Going through the setter means a locked node starts with one placeholder child,
            // while an unlocked node immediately reports true.
            this.HasBeenExpanded = false;
            ImageIndex = PelretecTreeView.GetIconImageIndex(s_Name);
            SelectedImageIndex = ImageIndex;
        }

        /// <summary>
        /// 是否展开
        /// </summary>
        public bool HasBeenExpanded
        {
            get
            {
                return m_bIsExpanded;
            }

            set
            {
                m_bIsExpanded = value;
                if (!m_bIsExpanded)
                {
                    // 确保它可以展开当没有子节点
                    if (NodeObject.Lock == true)
                    {
                        // Each false assignment on a locked node adds another placeholder, so any
                        // code that sets it must clear Nodes first.
                        Nodes.Add("不要暴露在外面"); // 这可能是一个需要锁定对象，管理员没有子节点
                    }
                    else
                    {
                        m_bIsExpanded = true;
                    }
                }
            }
        }
    }
}
