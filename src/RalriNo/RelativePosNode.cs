using Pelretec.Graphics.GeometricProcessor;

namespace RalriNo
{
    /// <summary>
    /// "pos OF ref" (or "pos WRT ref"): a position given from the origin of the referenced
    /// object, as a position in the context object's frame.
    /// </summary>
    class RelativePosNode : PosNode
    {
        private PosNode m_pPosNode;
        private RefNode m_RefNode;
        private ContextHandleStrategy m_ContextHandleStrategy;

        public RelativePosNode(PosNode posNode, RefNode refNode, ContextHandleStrategy strategy)
        {
            m_pPosNode = posNode;
            m_RefNode = refNode;
            m_ContextHandleStrategy = strategy;
        }

        /// <summary>
        /// The origin of the referenced object is its point 0.
        /// </summary>
        public override void Run()
        {
            m_RefNode.Run();
            m_pPosNode.Run();
            GePoint3d origin = m_ContextHandleStrategy.PPointBy(m_RefNode.Var.Value, 0).Location;
            m_var = origin + ((GePoint3d)m_pPosNode.Var).ToVector();
        }
    }
}
