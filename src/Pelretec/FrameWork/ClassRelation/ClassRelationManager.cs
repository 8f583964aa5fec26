using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.FrameWork.ClassRelation
{
    /// <summary>
    /// 类关系管理: reads ROOT\config\ClassRelation.xml, which holds
    /// - Types: one element per type code, with ClassName (the domain class), Module, Name (the
    ///   display name), Exist ("FALSE" leaves the type out) and Replace (the type codes a selection
    ///   of this type also accepts, separated by spaces);
    /// - Relations: one element per parent type code, holding an element per child type code that
    ///   may be created under it, with Name, Command, ClassName, Hide, SeperatorLine and Alias;
    /// - STypes: one element per generic type code, holding an element per sub type with its Name.
    /// </summary>
    public class ClassRelationManager
    {
        private static ClassRelationManager m_instance;
        private XmlDocument m_doc = new XmlDocument();

        public static ClassRelationManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ClassRelationManager();
                }
                return m_instance;
            }
        }

        private ClassRelationManager()
        {
            string strFileName = Application.Instance().PelretecPath + "\\config\\ClassRelation.xml";
            try
            {
                m_doc.Load(strFileName);
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
                m_doc.LoadXml("<ClassRelation><Types/><Relations/><STypes/></ClassRelation>");
            }
        }

        private XmlElement GetSection(string strName)
        {
            XmlElement section = m_doc.DocumentElement[strName];
            if (section == null)
            {
                section = m_doc.CreateElement(strName);
                m_doc.DocumentElement.AppendChild(section);
            }
            return section;
        }

        /// <summary>
        /// 所有类型
        /// </summary>
        public XmlElement GetTypes()
        {
            return GetSection("Types");
        }

        /// <summary>
        /// The display name of a type code; the code itself when it has none.
        /// </summary>
        public string GetNameByType(string strType)
        {
            if (string.IsNullOrEmpty(strType))
            {
                return strType;
            }
            XmlElement type = GetTypes()[strType];
            if (type != null && type.GetAttribute("Name").Length > 0)
            {
                return type.GetAttribute("Name");
            }
            return strType;
        }

        public string GetNameBySType(string strSType)
        {
            return GetNameBySType(strSType, null);
        }

        /// <summary>
        /// The display name of a sub type, looked up under the generic type when one is given;
        /// the sub type itself when it has none.
        /// </summary>
        public string GetNameBySType(string strSType, string strGType)
        {
            if (string.IsNullOrEmpty(strSType))
            {
                return strSType;
            }
            foreach (XmlNode group in GetSection("STypes").ChildNodes)
            {
                if (!(group is XmlElement) || (!string.IsNullOrEmpty(strGType) && group.Name != strGType))
                {
                    continue;
                }
                XmlElement stype = group[strSType];
                if (stype != null && stype.GetAttribute("Name").Length > 0)
                {
                    return stype.GetAttribute("Name");
                }
            }
            return strSType;
        }

        /// <summary>
        /// The relation element of a type: null when the type has none.
        /// </summary>
        public XmlElement QueryNode(string strType)
        {
            return string.IsNullOrEmpty(strType) ? null : GetSection("Relations")[strType];
        }

        /// <summary>
        /// The relations of the children a node of this type may hold.
        /// </summary>
        public IList<XmlElement> QueryChildNodes(string strParentType)
        {
            IList<XmlElement> list = new List<XmlElement>();
            if (string.IsNullOrEmpty(strParentType))
            {
                return list;
            }
            XmlElement parent = GetSection("Relations")[strParentType];
            if (parent != null)
            {
                foreach (XmlNode child in parent.ChildNodes)
                {
                    if (child is XmlElement)
                    {
                        list.Add(child as XmlElement);
                    }
                }
            }
            return list;
        }

        public IList<string> QueryChildNodeTypes(string strParentType)
        {
            IList<string> list = new List<string>();
            foreach (XmlElement child in QueryChildNodes(strParentType))
            {
                list.Add(child.Name);
            }
            return list;
        }

        /// <summary>
        /// Whether a node of type strParentType may hold one of type strChildType.
        /// </summary>
        public bool IsParent(string strChildType, string strParentType)
        {
            return QueryChildNodeTypes(strParentType).Contains(strChildType);
        }

        public bool IsParent(string strChildType, NodeObject parent)
        {
            return parent != null && IsParent(strChildType, parent.Type);
        }

        public bool IsParent(NodeObject child, NodeObject parent)
        {
            return child != null && IsParent(child.Type, parent);
        }

        /// <summary>
        /// Whether parent may hold every node of the set (an empty set: no).
        /// </summary>
        public bool IsParent(SelectSet set, NodeObject parent)
        {
            if (set == null || set.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < set.Count; i++)
            {
                if (!IsParent(set[i], parent))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Whether every node of the set may stand beside node, under node's owner.
        /// </summary>
        public bool IsBrother(SelectSet set, NodeObject node)
        {
            return node != null && IsParent(set, node.Owner);
        }

        /// <summary>
        /// The types under which a node of this type may be created: for each, its element of
        /// Types (element name = the type code, Name = its display name), or its element of
        /// Relations when Types has none.
        /// </summary>
        public IList<XmlElement> QueryParentNodes(string strChildType)
        {
            IList<XmlElement> list = new List<XmlElement>();
            foreach (XmlNode parent in GetSection("Relations").ChildNodes)
            {
                if (parent is XmlElement && parent[strChildType] != null)
                {
                    XmlElement type = GetTypes()[parent.Name];
                    list.Add(type != null ? type : parent as XmlElement);
                }
            }
            return list;
        }

        /// <summary>
        /// Whether a node of type strType may stand beside node, under node's owner.
        /// </summary>
        public bool IsBrother(string strType, NodeObject node)
        {
            return node != null && IsParent(strType, node.Owner);
        }

        public bool IsBrother(NodeObject child, NodeObject node)
        {
            return child != null && IsBrother(child.Type, node);
        }

        /// <summary>
        /// Tells under which types a node of this type can be created.
        /// </summary>
        public string GetParentNodeInfoForCreateNode(string strType)
        {
            List<string> parents = new List<string>();
            foreach (XmlNode parent in GetSection("Relations").ChildNodes)
            {
                if (parent is XmlElement && parent[strType] != null)
                {
                    parents.Add(GetNameByType(parent.Name));
                }
            }
            if (parents.Count == 0)
            {
                return string.Format("{0}不能在任何节点下创建", GetNameByType(strType));
            }
            return string.Format("{0}只能创建在以下节点下: {1}", GetNameByType(strType), string.Join(", ", parents.ToArray()));
        }

        /// <summary>
        /// The types that stand for this type in a selection, when the type names any.
        /// </summary>
        public bool TryGetReplacedTypes(string strType, out IList<string> strList)
        {
            strList = null;
            if (string.IsNullOrEmpty(strType))
            {
                return false;
            }
            XmlElement type = GetTypes()[strType];
            if (type == null || type.GetAttribute("Replace").Trim().Length == 0)
            {
                return false;
            }
            strList = new List<string>(type.GetAttribute("Replace").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            return true;
        }
    }
}
