namespace RalriNo
{
    /// <summary>
    /// "AT ( n OF ref )": the position of point n of the referenced object; "AT OF ref" is
    /// point 0, the object's origin.
    /// </summary>
    class AtPosNode : PosNode
    {
        private ExpressNode m_Exp;
        private RefNode m_RefNode;
        private ContextHandleStrategy m_ContextHandleStrategy;

        public AtPosNode(ExpressNode exp, RefNode refNode, ContextHandleStrategy strategy)
        {
            m_Exp = exp;
            m_RefNode = refNode;
            m_ContextHandleStrategy = strategy;
        }

        public override void Run()
        {
            m_Exp.Run();
            m_RefNode.Run();
            m_var = m_ContextHandleStrategy.PPointBy(m_RefNode.Var.Value, (int)m_Exp.Var).Location;
        }
    }
}
