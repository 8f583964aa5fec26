namespace RalriNo
{
    /// <summary>
    /// "ALL type": true when the context object or one of its owners is of that type. Types
    /// written one after another ("ALL ELBO ALL TEE") are linked through LineTypeNode; any of
    /// them matching makes the list true.
    /// </summary>
    class TypeNode : ExpressNode
    {
        protected string m_strType;
        protected ContextHandleStrategy m_ContextHandleStrategy;
        private TypeNode m_LineTypeNode;

        public TypeNode(string strType, ContextHandleStrategy strategy)
        {
            m_strType = strType;
            m_ContextHandleStrategy = strategy;
        }

        public TypeNode LineTypeNode
        {
            set { m_LineTypeNode = value; }
        }

        public override void Run()
        {
            bool bMatch = Check();
            if (!bMatch && m_LineTypeNode != null)
            {
                m_LineTypeNode.Run();
                bMatch = (bool)m_LineTypeNode.Var;
            }
            m_var = bMatch;
        }

        protected virtual bool Check()
        {
            return m_ContextHandleStrategy.CheckType(m_strType);
        }
    }
}
