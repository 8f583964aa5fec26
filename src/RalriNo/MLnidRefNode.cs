namespace RalriNo
{
    /// <summary>
    /// "OF MLNID name": the member of the context object with that local name.
    /// </summary>
    class MLnidRefNode : RefNode
    {
        public MLnidRefNode(string strId, ContextHandleStrategy context)
            : base(strId, context)
        {
        }

        protected override object GetLocalObject(object refObj)
        {
            return m_context.QueryObjectByMLocalName(m_strId);
        }
    }
}
