/*
 * Pairs the clone of a node being dragged with the DragHandleStrategy to use for it next. The
 * clone is fixed at construction, while the strategy can be replaced as the drag goes on.
 */
namespace Pelretec.Design.DesignTransaction
{
    using FrameWork;

    /// <summary>
    /// 拖动中一个节点的修改信息：被修改的节点克隆，以及该节点下一步使用的拖动策略
    /// </summary>
    class NodeModifyInfo
    {
        private NodeObject m_CloneNode;
        private DragHandleStrategy m_DragHandleStrategy;

        public NodeModifyInfo(NodeObject cloneNode, DragHandleStrategy strategy)
        {
            m_CloneNode = cloneNode;
            m_DragHandleStrategy = strategy;
        }

        /// <summary>
        /// 节点的克隆，修改都作用在它上面
        /// </summary>
        public NodeObject CloneNode
        {
            get { return m_CloneNode; }
        }

        /// <summary>
        /// 节点下一步使用的拖动策略
        /// </summary>
        public DragHandleStrategy DragHandleStrategy
        {
            get { return m_DragHandleStrategy; }
            set { m_DragHandleStrategy = value; }
        }
    }
}
