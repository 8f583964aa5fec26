/*
 * Describes one node to create under a parent, with an optional position; -1 means none was given.
 * Both constructors read the parent's accessor, so parentNode must not be null.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;
    using System;

    internal class CreateOperate : BaseOperate
    {
        private int m_index = -1;
        private NodeObject m_parentNode;

        public CreateOperate(NodeObject srcNode, NodeObject parentNode, int index)
        {
            this.m_srcNode = srcNode;
            this.m_parentNode = parentNode;
            // The new node is given the parent's accessor so it is persisted through the same one.
            this.m_srcNode.Accessor = parentNode.Accessor;
            this.m_index = index;
        }

        public CreateOperate(NodeObject srcNode, NodeObject parentNode)
        {
            this.m_srcNode = srcNode;
            this.m_parentNode = parentNode;
            this.m_srcNode.Accessor = parentNode.Accessor;
            this.m_index = -1;
        }

        public int Index
        {
            get
            {
                return this.m_index;
            }
            set
            {
                this.m_index = value;
            }
        }

        public NodeObject ParentNode
        {
            get
            {
                return this.m_parentNode;
            }
            set
            {
                this.m_parentNode = value;
            }
        }
    }
}
