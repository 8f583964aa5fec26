/*
 * Builds a tree of material report nodes and writes it to XML by reflection. Each node keeps its
 * children in Container, with Add setting the child's Owner, plus an open Properties dictionary;
 * the subclasses mark levels of the tree or add fields. WriteXml turns every public read-write
 * property not marked XmlIgnore into output. Properties marked XmlAttribute become attributes,
 * with lists numbered and dictionary entries flattened, and the rest become child elements written
 * after all attributes, recursing into child nodes. Find, GetSpcos and MaterialSpcos.Find scan
 * only direct children.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 材料节点
    /// </summary>
    [Serializable]
    public class MaterialNode : IXmlSerializable
    {
        #region Owner
        /// <summary>
        /// 所属
        /// </summary>
        [XmlIgnore]
        public MaterialNode Owner
        {
            // Owner carries XmlIgnore, which keeps WriteXml from writing the parent back inside
            // each child and recursing without end.
            get { return m_Owner; }
            set { m_Owner = value; }
        }
        private MaterialNode m_Owner;
        #endregion // Owner

        #region Type
        /// <summary>
        /// 节点类型
        /// </summary>
        [XmlAttribute]
        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }
        private string m_strType;
        #endregion

        #region Name
        /// <summary>
        /// 名字名字
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        private string m_strName;
        #endregion // Name

        #region Id
        /// <summary>
        /// 唯一标识号标识
        /// </summary>
        [XmlAttribute]
        public string Id
        {
            get { return m_strId; }
            set { m_strId = value; }
        }
        private string m_strId;
        #endregion // Id

        /// <summary>
        /// 添加一个子节点
        /// </summary>
        /// <param name="node">子节点</param>
        public void Add(MaterialNode node)
        {
            if (node != null)
            {
                // The child's Owner is overwritten, so a node added to a second parent points to
                // the latest parent while still sitting in the first parent's Container.
                node.Owner = this;
                // Duplicates are not checked; adding the same node twice lists it twice, and
                // WriteXml writes it twice.
                m_Container.Add(node);
            }
        }
        /// <summary>
        /// 查找某个子节点
        /// </summary>
        /// <param name="childId">子节点Id</param>
        /// <returns>子节点，MaterialNode</returns>
        public MaterialNode Find(string childId)
        {
            // Compares Id with ordinal, case-sensitive string equality and returns the first
            // direct child that matches. Grandchildren are not searched, and null is returned when
            // nothing matches.
            foreach (MaterialNode node in Container)
            {
                if (node.Id == childId)
                {
                    return node;
                }
            }
            return null;
        }
        #region 子类集合
        /// <summary>
        /// 容器
        /// </summary>
        [XmlElement(Type = typeof(MaterialComponent))]
        [XmlElement(Type = typeof(MaterialWorld))]
        [XmlElement(Type = typeof(MaterialSite))]
        [XmlElement(Type = typeof(MaterialZone))]
        [XmlElement(Type = typeof(MaterialBranch))]
        [XmlElement(Type = typeof(MaterialSpco))]
        [XmlElement(Type = typeof(MaterialPipe))]
        [XmlElement(Type = typeof(MaterialSpcos))]
        public List<Report.MaterialNode> Container
        {
            get { return m_Container; }
            set { m_Container = value; }
        }
        /// <summary>
        /// Protected so subclasses such as MaterialSpcos can reach the children. The Container
        /// setter swaps the whole list, after which Add appends to the new list.
        /// </summary>
        protected List<MaterialNode> m_Container = new List<MaterialNode>();
        #endregion // 子类集合

        #region 属性
        /// <summary>
        /// 属性
        /// </summary>
        [XmlAttribute]
        public Dictionary<string, object> Properties
        {
            // WriteXml writes each entry of this dictionary as its own attribute on the node,
            // rather than one attribute named Properties.
            get { return m_Properties; }
            set { m_Properties = value; }
        }
        private Dictionary<string, object> m_Properties = new Dictionary<string, object>();
        #endregion // Properties

        #region IXmlSerializable 成员

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
        }

        /// <summary>
        /// Rebuilt from the current property values on every call. m_Elements belongs to each
        /// instance, so the recursive calls for child nodes do not disturb the parent's queue.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            m_Elements.Clear();
            // GetProperties returns the public instance properties of the runtime type, so
            // subclass fields such as those of MaterialSpco are written along with the base ones.
            System.Reflection.PropertyInfo[] infos = this.GetType().GetProperties();
            foreach (System.Reflection.PropertyInfo info in infos)
            {
                // Only public properties with both a getter and a setter pass. The parameter-count
                // checks let ordinary properties through (the getter takes none, the setter one)
                // and keep out an indexer, whose setter takes two, so GetValue below never needs
                // index arguments.
                if (info.GetGetMethod() != null && info.GetSetMethod() != null &&
                    info.GetCustomAttributes(typeof(XmlIgnoreAttribute), true).Length <= 0 &&
                    info.GetGetMethod().GetParameters().Length <= 1 && info.GetSetMethod().GetParameters().Length <= 1)
                {
                    object value = null;
                 
                    value = info.GetValue(this, null);
                    // A null value writes nothing at all, neither an attribute nor an element.
                    if (value != null)
                    {
                        string strLocalName = info.Name;
                        // An XmlElement attribute supplies the element name, and only the first
                        // one is read. For Container, each list item is named after its runtime
                        // type further down, so this name is not used there.
                        object[] ss = info.GetCustomAttributes(typeof(XmlElementAttribute), true);
                        if(ss.Length > 0 )
                        {
                            strLocalName = (ss[0] as XmlElementAttribute).ElementName;
                        }

                        if (info.GetCustomAttributes(typeof(XmlAttributeAttribute), true).Length > 0)
                        {
                            // A list under XmlAttribute becomes numbered attributes. For example,
                            // MaterialSpco.Bores holding 50 and 80 gives Bores1="50" Bores2="80".
                            // The list case is checked before the dictionary case.
                            if (value is System.Collections.IList)
                            {
                                WriteListAttribute(writer, strLocalName, value as System.Collections.IList);
                            }
                            else if (value is IDictionary<string, object>)
                            {
                                // Each dictionary entry becomes an attribute named after its key.
                                // A key with a colon, such as a:b, becomes UDAa_b, since a colon
                                // in the name would read as a namespace prefix.
                                string strUDA = "UDA";
                                foreach (KeyValuePair<string, object> p in value as IDictionary<string, object>)
                                {
                                    string strName = p.Key.ToString();
                                    if (strName.Contains(":"))
                                    {
                                        strName = strUDA + strName.Replace(":", "_");
                                    }

                                    object oValue = p.Value;
                                    // List values inside the dictionary are numbered in the same
                                    // way as list properties.
                                    if (oValue is System.Collections.IList)
                                    {
                                        WriteListAttribute(writer, strName, oValue as System.Collections.IList);
                                    }
                                    else
                                    {
                                        WirteAttribute(writer, strName, oValue);
                                    }
                                }
                            }
                            else
                            {
                                WirteAttribute(writer, strLocalName, value);
                            }
                        }
                        else
                        {
                            // Everything not marked XmlAttribute is queued rather than written
                            // now, because XmlWriter accepts attributes only before any child
                            // element of the same start tag.
                            if (value is System.Collections.IList)
                            {
                                foreach (object obj in value as System.Collections.IList)
                                {
                                    // Each list item becomes its own element named after its
                                    // runtime type, such as MaterialSpco, not after the property.
                                    m_Elements.Add(new KeyValuePair<string, object>(obj.GetType().Name, obj));
                                }
                            }
                            else
                            {
                                // A single non-list value becomes one element, named after the
                                // property or its XmlElement name.
                                m_Elements.Add(new KeyValuePair<string, object>(strLocalName, value));
                            }
                        }
                    }
                }

            }

            foreach (KeyValuePair<string, object> obj in m_Elements)
            {
                // Elements are written in the order their properties were met, and each list's
                // items in list order.
                WirteElement(writer, obj.Key, obj.Value);
            }
        }
        /// <summary>
        /// This list is cleared at the start of each WriteXml call, so every call writes each
        /// child element once.
        /// </summary>
        List<KeyValuePair<string, object>> m_Elements = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// Numbering starts at 1 for each list. An empty list writes nothing, and a null item
        /// writes an empty numbered attribute.
        /// </summary>
        protected virtual void WriteListAttribute(System.Xml.XmlWriter writer, string strLocalName, System.Collections.IList list)
        {
            int i = 0;
            foreach (object obj in list)
            {
                WirteAttribute(writer, strLocalName + (++i).ToString(), obj);
            }
        }

        /// <summary>
        /// A null value writes the attribute with empty content instead of skipping it. Other
        /// values use ToString; for example, a true Shop gives "True" and the default Quantity
        /// gives "1".
        /// </summary>
        protected virtual void WirteAttribute(System.Xml.XmlWriter writer, string strLocalName, object obj)
        {
            if (obj == null)
            {
                writer.WriteStartAttribute(strLocalName);
                writer.WriteEndAttribute();
                return;
            }
            writer.WriteAttributeString(strLocalName, obj.ToString());
        }

        protected virtual void WirteElement(System.Xml.XmlWriter writer, string strLocalName, object obj)
        {
            writer.WriteStartElement(strLocalName);
            // A MaterialNode child writes its own attributes and children inside the start tag
            // just opened, which recurses through its whole subtree.
            if (obj is MaterialNode)
            {
                (obj as MaterialNode).WriteXml(writer);
            }
            else
            {
                // Any other value goes through WriteRaw, which does not escape, so its ToString
                // text enters the document as markup.
                writer.WriteRaw(obj.ToString());
            }

            writer.WriteEndElement();
        }
        #endregion //IXmlSerializable 成员
    }

    /// <summary>
    /// 世界
    /// </summary>
    public class MaterialWorld : MaterialNode
    {
    }
    /// <summary>
    /// 厂
    /// </summary>
    public class MaterialSite : MaterialNode
    {
    }
    /// <summary>
    /// 装置
    /// </summary>
    public class MaterialZone : MaterialNode
    {
    }
    /// <summary>
    /// 管线
    /// </summary>
    public class MaterialPipe : MaterialNode
    {
    }
    /// <summary>
    /// 管段
    /// </summary>
    public class MaterialBranch : MaterialNode
    {
        public MaterialSpcos GetSpcos()
        {
            // Returns the first direct child of type MaterialSpcos, or null when there is none.
            foreach (MaterialNode node in Container)
            {
                if (node is MaterialSpcos)
                {
                    return node as MaterialSpcos;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 螺栓信息
    /// </summary>
    public class BoltItem
    {
        /// <summary>
        /// 螺栓的ID
        /// </summary>
        public string BoltId
        {
            get { return m_strBoltId; }
            set { m_strBoltId = value; }
        }
        /// <summary>
        /// 数量

        /// </summary>
        public int BoltCount
        {
            get { return m_nBoltCount; }
            set { m_nBoltCount = value; }
        }
        /// <summary>
        /// Bolt entries are plain data, not nodes. MaterialComponent keeps them in BoltItems, which
        /// WriteXml skips as XmlIgnore.
        /// </summary>
        private string m_strBoltId;
        private int m_nBoltCount;
    }

    /// <summary>
    /// 保温节点
    /// </summary>
    public class MaterialInslatedNode : MaterialNode
    {
        /// <summary>
        /// 保温SpcoId
        /// </summary>
        public string SpcoId
        {
            get { return m_strSpcoId; }
            set { m_strSpcoId = value; }
        }
        /// <summary>
        /// 保温长度
        /// </summary>
        public double Length
        {
            get { return m_dLength; }
            set { m_dLength = value; }
        }
        /// <summary>
        /// 保温直径
        /// </summary>
        public double Diamter
        {
            get { return m_dDiamter; }
            set { m_dDiamter = value; }
        }
        /// <summary>
        /// 保温面积
        /// </summary>
        public double[] Areas
        {
            get { return m_dAreas; }
            set { m_dAreas = value; }
        }
        /// <summary>
        /// None of these properties carries XmlAttribute, so when WriteXml writes this node each
        /// one becomes a child element: Length as raw text, and Areas as one element per value
        /// named after its runtime type. The component's reference to this node is XmlIgnore, so it
        /// is written only when placed in some Container.
        /// </summary>
        private string m_strSpcoId;
        private double m_dLength;
        private double m_dDiamter;
        private double[] m_dAreas;
    }

    /// <summary>
    /// 管件单元
    /// </summary>
    public class MaterialComponent : MaterialNode
    {
        /// <summary>
        /// Type hides MaterialNode.Type with a separate field. Reading Type through a MaterialNode
        /// reference gives the base value, not this one.
        /// </summary>
        private string m_strType;
        private string m_strSpcoId;
        /// <summary>
        /// 管件的类别,英文的，如Pipe/Valve
        /// </summary>
        [XmlAttribute]
        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }
        /// <summary>
        /// 管件的类别Id
        /// </summary>
        [XmlAttribute]
        public string SpcoId
        {
            get { return m_strSpcoId; }
            set { m_strSpcoId = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        [XmlAttribute]
        public double Quantity
        {
            get { return m_dQuantity; }
            set { m_dQuantity = value; }
        }
        /// <summary>
        /// Shop
        /// </summary>
        [XmlAttribute]
        public bool Shop
        {
            get { return m_bShop; }
            set { m_bShop = value; }
        }
        /// <summary>
        /// 螺栓
        /// </summary>
        [XmlIgnore]
        public List<BoltItem> BoltItems
        {
            get { return m_BoltItems; }
            set { m_BoltItems = value; }
        }
        /// <summary>
        /// The XmlIgnore placed before the doc comment still applies to this property, so the
        /// insulation node is not written with the component.
        /// </summary>
        [XmlIgnore]
        /// <summary>
        /// 保温节点
        /// </summary>
        public MaterialInslatedNode MaterialInslatedNode
        {
            get { return m_MaterialInslatedNode; }
            set { m_MaterialInslatedNode = value; }
        }
        /// <summary>
        /// A component counts as one item and as shop material until set otherwise.
        /// </summary>
        private double m_dQuantity = 1;
        private bool m_bShop = true;
        /// <summary>
        /// BoltItems starts as an empty list, so items can be added without creating one.
        /// </summary>
        private List<BoltItem> m_BoltItems = new List<BoltItem>();

        private MaterialInslatedNode m_MaterialInslatedNode;
    }

    /// <summary>
    /// 规格节点列表
    /// </summary>
    public class MaterialSpcos : MaterialNode
    {
        public MaterialSpco Find(string strId)
        {
            // Every child must be a MaterialSpco: the foreach casts each one and throws
            // InvalidCastException on any other node type. Returns the first Id match, or null.
            foreach (MaterialSpco spco in Container)
            {
                if (spco.Id == strId)
                {
                    return spco;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 材料规格节点
    /// </summary>
    public class MaterialSpco : MaterialNode
    {
        /// <summary>
        /// 口径列表
        /// </summary>
        [XmlAttribute]
        public List<double> Bores
        {
            get { return m_dBores; }
            set { m_dBores = value; }
        }
        /// <summary>
        /// 口径明细
        /// </summary>
        [XmlAttribute]
        public string Bore
        {
            get { return m_strBore; }
            set { m_strBore = value; }
        }
        /// <summary>
        /// 部件代码
        /// </summary>
        [XmlAttribute]
        public string ItemCode
        {
            get { return m_strItemCode; }
            set { m_strItemCode = value; }
        }
        /// <summary>
        /// 标准
        /// </summary>
        [XmlAttribute]
        public string Standard
        {
            get { return m_strStandard; }
            set { m_strStandard = value; }
        }
        /// <summary>
        /// 管件小类
        /// </summary>
        [XmlAttribute]
        public string SubType
        {
            get { return m_strSType; }
            set { m_strSType = value; }
        }
        /// <summary>
        /// 管件大类
        /// </summary>
        [XmlAttribute]
        public string GlobalType
        {
            get { return m_strGType; }
            set { m_strGType = value; }
        }
        /// <summary>
        /// 符号键
        /// </summary>
        [XmlAttribute]
        public string SymbolKey
        {
            get { return m_strSymbolKey; }
            set { m_strSymbolKey = value; }
        }
        /// <summary>
        /// 定压
        /// </summary>
        [XmlAttribute]
        public string RText
        {
            get { return m_strRText; }
            set { m_strRText = value; }
        }
        /// <summary>
        /// 定温
        /// </summary>
        [XmlAttribute]
        public string SText
        {
            get { return m_strSText; }
            set { m_strSText = value; }
        }
        /// <summary>
        /// 防腐层
        /// </summary>
        [XmlAttribute]
        public string TText
        {
            get { return m_strTText; }
            set { m_strTText = value; }
        }
        /// <summary>
        /// 短代码
        /// </summary>
        [XmlAttribute]
        public string ShortCode
        {
            get { return m_strShortCode; }
            set { m_strShortCode = value; }
        }
        /// <summary>
        /// 规格代码
        /// </summary>
        [XmlAttribute]
        public string Spec
        {
            get { return m_strSpec; }
            set { m_strSpec = value; }
        }

        /// <summary>
        /// 规格名
        /// </summary>
        [XmlAttribute]
        public string SpecName
        {
            get { return m_strSpecName; }
            set { m_strSpecName = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [XmlAttribute]
        public string Remark
        {
            get { return m_strRemark; }
            set { m_strRemark = value; }
        }

        /// <summary>
        /// X方向标识
        /// </summary>
        [XmlAttribute]
        public string XText
        {
            get { return m_strXText; }
            set { m_strXText = value; }
        }

        /// <summary>
        /// Y方向标识
        /// </summary>
        [XmlAttribute]
        public string YText
        {
            get { return m_strYText; }
            set { m_strYText = value; }
        }

        /// <summary>
        /// Z方向标识
        /// </summary>
        [XmlAttribute]
        public string ZText
        {
            get { return m_strZText; }
            set { m_strZText = value; }
        }

        /// <summary>
        /// 重量
        /// </summary>
        [XmlAttribute]
        public double Weight
        {
            get { return m_dWeight; }
            set { m_dWeight = value; }
        }

        /// <summary>
        /// 保温重量
        /// </summary>
        [XmlAttribute]
        public double IWeight
        {
            get { return m_dIWeight; }
            set { m_dIWeight = value; }
        }

        /// <summary>
        /// 壁厚1
        /// </summary>
        [XmlAttribute]
        public double Thickness1
        {
            get { return m_dThickness1; }
            set { m_dThickness1 = value; }
        }
        /// <summary>
        /// 壁厚2
        /// </summary>
        [XmlAttribute]
        public double Thickness2
        {
            get { return m_dThickness2; }
            set { m_dThickness2 = value; }
        }
        /// <summary>
        /// 壁厚3
        /// </summary>
        [XmlAttribute]
        public double Thickness3
        {
            get { return m_dThickness3; }
            set { m_dThickness3 = value; }
        }

        /// <summary>
        /// 总数量
        /// </summary>
        [XmlAttribute]
        public double TotalQuantity
        {
            get { return m_dTotalQuantity; }
            set { m_dTotalQuantity = value; }
        }
        

        /// <summary>
        /// Bores starts as an empty list, which WriteXml writes as no attributes. The string fields
        /// start null and are then skipped entirely.
        /// </summary>
        private List<double> m_dBores = new List<double>();
        private string m_strBore;
        private string m_strSymbolKey;
        private string m_strSType;
        private string m_strGType;
        private string m_strRText;
        private string m_strSText;
        private string m_strTText;
        private string m_strSpecName;
        private string m_strSpec;
        private string m_strShortCode;
        private string m_strItemCode;
        private string m_strStandard;
        private string m_strRemark;
        private string m_strXText;
        private string m_strYText;
        private string m_strZText;
        /// <summary>
        /// Numeric fields default to 0 and, being non-null, are always written, for example
        /// Weight="0".
        /// </summary>
        private double m_dWeight;
        private double m_dIWeight;
        private double m_dThickness1;
        private double m_dThickness2;
        private double m_dThickness3;
        private double m_dTotalQuantity;
    }

}
