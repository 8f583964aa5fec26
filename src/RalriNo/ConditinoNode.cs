namespace RalriNo
{
    /// <summary>
    /// "ALL type WITH exp": true when the type matches and the condition holds; the condition
    /// is evaluated only for a matching type.
    /// </summary>
    class ConditinoNode : ExpressNode
    {
        private TypeNode m_TypeNode;
        private ExpressNode m_Exp;

        public ConditinoNode(TypeNode typeNode, ExpressNode exp)
        {
            m_TypeNode = typeNode;
            m_Exp = exp;
        }

        public override void Run()
        {
            m_TypeNode.Run();
            if (!(bool)m_TypeNode.Var)
            {
                m_var = false;
                return;
            }
            m_Exp.Run();
            m_var = (bool)m_Exp.Var;
        }
    }
}
