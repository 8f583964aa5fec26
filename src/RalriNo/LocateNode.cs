using Pelretec.Graphics.GeometricProcessor;

namespace RalriNo
{
    /// <summary>
    /// "LOCATE ( n ) pos": where the context object's origin goes so that its point n comes to
    /// lie at pos.
    /// </summary>
    class LocateNode : PosNode
    {
        private IntegralNode m_Exp;
        private PosNode m_pPosNode;
        private ContextHandleStrategy m_ContextHandleStrategy;

        public LocateNode(IntegralNode exp, PosNode posNode, ContextHandleStrategy strategy)
        {
            m_Exp = exp;
            m_pPosNode = posNode;
            m_ContextHandleStrategy = strategy;
        }

        public override void Run()
        {
            m_Exp.Run();
            m_pPosNode.Run();
            GePoint3d origin = m_ContextHandleStrategy.PPointBy(0).Location;
            GePoint3d point = m_ContextHandleStrategy.PPointBy((int)m_Exp.Var).Location;
            m_var = (GePoint3d)m_pPosNode.Var + (origin - point);
        }
    }
}
