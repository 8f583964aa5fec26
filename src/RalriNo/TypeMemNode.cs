namespace RalriNo
{
    /// <summary>
    /// "ALL MEM ( type )": true when one of the owners of the context object (not the object
    /// itself) is of that type, i.e. the object is a member below such an element.
    /// </summary>
    class TypeMemNode : TypeNode
    {
        public TypeMemNode(string strType, ContextHandleStrategy strategy)
            : base(strType, strategy)
        {
        }

        protected override bool Check()
        {
            return m_ContextHandleStrategy.CheckMemType(m_strType);
        }
    }
}
