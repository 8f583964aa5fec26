using System;
using System.Collections.Generic;

namespace Pelretec.FrameWork.ClassRelation
{
    /// <summary>
    /// 元素类型管理: one ElementType for each type code that has a domain class.
    /// </summary>
    public class ElementTypeManager
    {
        private static ElementTypeManager m_instance;
        private Dictionary<string, ElementType> m_dictTypes = new Dictionary<string, ElementType>();

        public static ElementTypeManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ElementTypeManager();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// The element type of a type code; null when the code has no domain class.
        /// </summary>
        public ElementType GetElementType(string strType)
        {
            ElementType type;
            if (string.IsNullOrEmpty(strType))
            {
                return null;
            }
            if (!m_dictTypes.TryGetValue(strType, out type))
            {
                Type domainType = NodeObject.GetType(strType);
                if (domainType == null)
                {
                    return null;
                }
                type = new ElementType(strType, domainType);
                m_dictTypes.Add(strType, type);
            }
            return type;
        }

        public ElementType GetElementType(NodeObject node)
        {
            return node == null ? null : GetElementType(node.Type);
        }

        /// <summary>
        /// The element types that may be created under one of this type.
        /// </summary>
        public List<ElementType> GetChildren(ElementType parent)
        {
            List<ElementType> list = new List<ElementType>();
            foreach (string strType in ClassRelationManager.Instance.QueryChildNodeTypes(parent.Name))
            {
                ElementType type = GetElementType(strType);
                if (type != null)
                {
                    list.Add(type);
                }
            }
            return list;
        }
    }
}
