namespace RalriNo
{
    /// <summary>
    /// "OF LNID name": the object with that local name.
    /// </summary>
    class LnidRefNode : RefNode
    {
        public LnidRefNode(string strId, ContextHandleStrategy context)
            : base(strId, context)
        {
        }

        protected override object GetLocalObject(object refObj)
        {
            if (refObj == null)
            {
                return m_context.QueryObjectByLocalName(m_strId);
            }
            return m_context.QueryObjectByLocalName(m_strId, refObj);
        }
    }
}
