namespace RalriNo
{
    /// <summary>
    /// A key point "Pn", of the context object or, with "Pn OF ref", of the referenced object.
    /// </summary>
    class KeyPointNode : ExpressNode
    {
        private string m_strId;
        private int m_nIndex;
        private ContextHandleStrategy m_ContextHandleStrategy;
        private RefNode m_RefNode;

        public KeyPointNode(string strId, int nIndex, ContextHandleStrategy strategy)
        {
            m_strId = strId;
            m_nIndex = nIndex;
            m_ContextHandleStrategy = strategy;
        }

        public RefNode RefNode
        {
            set { m_RefNode = value; }
        }

        public override void Run()
        {
            if (m_RefNode == null)
            {
                m_var = m_ContextHandleStrategy.KeyPointByPn(m_strId, m_nIndex);
                return;
            }
            m_RefNode.Run();
            m_var = m_ContextHandleStrategy.KeyPointByPn(m_strId, m_nIndex, m_RefNode.Var.Value);
        }
    }
}
