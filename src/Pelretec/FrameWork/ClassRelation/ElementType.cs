using System;

namespace Pelretec.FrameWork.ClassRelation
{
    /// <summary>
    /// 元素类型: a type code and the domain class of its nodes.
    /// </summary>
    public class ElementType
    {
        private string m_strName;
        private Type m_domainType;

        public ElementType(string strName, Type domainType)
        {
            m_strName = strName;
            m_domainType = domainType;
        }

        public string Name
        {
            get { return m_strName; }
        }

        public Type DomainType
        {
            get { return m_domainType; }
        }

        /// <summary>
        /// A new node of this type.
        /// </summary>
        public NodeObject CreateInstance()
        {
            return NodeObject.CreateInstance(m_strName);
        }

        /// <summary>
        /// Whether nodes of this type may be created under nodes of the parent type.
        /// </summary>
        public bool IsChildOf(ElementType parent)
        {
            return parent != null && ClassRelationManager.Instance.IsParent(m_strName, parent.Name);
        }

        public override string ToString()
        {
            return m_strName;
        }
    }
}
