namespace RalriNo
{
    /// <summary>
    /// "ID name": the id of the object with that name.
    /// </summary>
    class ObjIdNode : ExpressNode
    {
        private string m_strId;
        private ContextHandleStrategy m_ContextHandleStrategy;

        public ObjIdNode(string strId, ContextHandleStrategy strategy)
        {
            m_strId = strId;
            m_ContextHandleStrategy = strategy;
        }

        public override void Run()
        {
            m_var = Variant.Create(m_ContextHandleStrategy.QueryObjectIdByName(m_strId));
        }
    }
}
