using Pelretec.Graphics.GeometricProcessor;

namespace RalriNo
{
    /// <summary>
    /// "AXES ( n , dir )": turns point n of the context object to the direction dir; the value
    /// is the object's coordinate system after the turn.
    /// </summary>
    class AxesNode : ExpressNode
    {
        private ExpressNode m_Exp;
        private DirNode m_DirNode;
        private ContextHandleStrategy m_ContextHandleStrategy;

        public AxesNode(ExpressNode exp, DirNode dirNode, ContextHandleStrategy strategy)
        {
            m_Exp = exp;
            m_DirNode = dirNode;
            m_ContextHandleStrategy = strategy;
        }

        public override void Run()
        {
            m_Exp.Run();
            m_DirNode.Run();
            m_var = m_ContextHandleStrategy.TransPPointTo((int)m_Exp.Var, (GeDirection3d)m_DirNode.Var);
        }
    }
}
