/*
 * Holds the node tree that ExcelXmlDocument builds and writes. Each Tag keeps its name, owner,
 * sub-tags, raw attribute string and plain text. Attaching and detaching walk the tree
 * depth-first, children before their parent. ToXML writes a node as tab-indented lines with its
 * children one level deeper, and the static converters escape text for XML and turn entity
 * references back into characters.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Pelretec.Excel
{
    /// <summary>
    /// 表示Excel XML（SpreadsheetML）文档中的一个节点。
    /// 读入时节点的属性按名称写入同名的属性，子节点放在SubTags中；
    /// AttachAttribute把子节点取到各子类自己的字段里，DettachAttribute再把它们放回SubTags以便输出。
    /// 没有自己的ToXML的节点按读入时的名称和属性原样输出。
    /// </summary>
    public class Tag
    {
        #region inner data

        /// <summary>
        /// 子节点
        /// </summary>
        protected List<Tag> m_SubTags = new List<Tag>();

        /// <summary>
        /// 父节点
        /// </summary>
        private Tag m_tagOwner;

        /// <summary>
        /// 节点名称（读入时为带前缀的名称，如"x:Print"）
        /// </summary>
        private string m_strTagName;

        /// <summary>
        /// 读入时的属性串，如 " ss:Name=\"abc\""
        /// </summary>
        private string m_strProperties = "";

        /// <summary>
        /// 读入时的文本内容（只有文本、没有子节点的节点）
        /// </summary>
        private string m_strInnerText;

        #endregion

        #region Constructors

        public Tag()
        {
            // The default name is the runtime class name, so a subclass made without a name is
            // written under its class name; CreateTag replaces it with the name read.
            m_strTagName = GetType().Name;
        }

        public Tag(string strTagName)
        {
            m_strTagName = strTagName;
        }

        #endregion

        #region Fields

        /// <summary>
        /// 获取或设置节点的名称
        /// </summary>
        public string TagName
        {
            get { return m_strTagName; }
            set { m_strTagName = value; }
        }

        /// <summary>
        /// 获取或设置父节点
        /// </summary>
        public Tag Owner
        {
            get { return m_tagOwner; }
            set { m_tagOwner = value; }
        }

        /// <summary>
        /// 获取子节点列表
        /// </summary>
        public List<Tag> SubTags
        {
            get { return m_SubTags; }
        }

        /// <summary>
        /// 获取或设置读入时的属性串
        /// </summary>
        internal string RawProperties
        {
            get { return m_strProperties; }
            set { m_strProperties = value; }
        }

        /// <summary>
        /// 获取或设置读入时的文本内容
        /// </summary>
        internal string InnerText
        {
            get { return m_strInnerText; }
            set { m_strInnerText = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 添加子节点，并设置其父节点
        /// </summary>
        public void AddSubTag(Tag tag)
        {
            // The tag is appended, so sub-tags keep their insertion order, which is also their
            // output order.
            tag.Owner = this;
            m_SubTags.Add(tag);
        }

        /// <summary>
        /// 基于Xml文档模型附加相关属性：子节点先附加，
        /// 再把类型相符的子节点赋给子类中可写的同类型属性（子节点仍留在SubTags中）
        /// </summary>
        protected virtual void AttachAttribute()
        {
            // Children are attached first, so their own fields are filled before this node picks
            // them up.
            AttachChildren();
            foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
            {
                // Properties declared on Tag are skipped; without that test the writable Owner,
                // typed Tag, would be set to a child.
                if (!property.CanWrite || !typeof(Tag).IsAssignableFrom(property.PropertyType)
                    || property.GetIndexParameters().Length > 0 || property.DeclaringType == typeof(Tag))
                {
                    continue;
                }
                // Each matching sub-tag is assigned in turn, so with several matches the last one
                // in SubTags wins; with no match the property keeps its value.
                foreach (Tag tag in m_SubTags)
                {
                    if (property.PropertyType.IsInstanceOfType(tag))
                    {
                        property.SetValue(this, tag, null);
                    }
                }
            }
        }

        /// <summary>
        /// 基于Xml文档模型解除相关属性
        /// </summary>
        protected virtual void DettachAttribute()
        {
            DettachChildren();
        }

        /// <summary>
        /// 附加所有子节点
        /// </summary>
        protected void AttachChildren()
        {
            foreach (Tag tag in m_SubTags)
            {
                // Owner is set again so every child points to this node, even one put into the
                // list directly.
                tag.Owner = this;
                tag.AttachAttribute();
            }
        }

        /// <summary>
        /// 解除所有子节点
        /// </summary>
        protected void DettachChildren()
        {
            foreach (Tag tag in m_SubTags)
            {
                // As in AttachChildren, each child's Owner is reset to this node before it
                // detaches.
                tag.Owner = this;
                tag.DettachAttribute();
            }
        }

        /// <summary>
        /// 获取节点属性对应的xml字符串（以空格开头）
        /// </summary>
        protected virtual string ToProperties()
        {
            // Returns the attributes exactly as read; subclasses such as MapInfo add to them.
            return m_strProperties;
        }

        /// <summary>
        /// 获取当前对象对应的Xml字符串
        /// </summary>
        /// <param name="nLayer">当前对象所位于的层数</param>
        protected virtual string ToXML(int nLayer)
        {
            StringBuilder sb = new StringBuilder(64);
            sb.Append('\t', nLayer);
            sb.AppendFormat("<{0}{1}", m_strTagName, ToProperties());
            // Sub-tags take precedence, so a node with children never writes its InnerText; e.g.
            // at layer 1, a Row with one empty Cell gives a tab and <Row>, a newline, two tabs and
            // <Cell/>, a newline, then a tab and </Row>.
            if (m_SubTags.Count > 0)
            {
                sb.Append(">");
                sb.Append(ChildrenToXML(nLayer));
                sb.Append('\t', nLayer);
                sb.AppendFormat("</{0}>", m_strTagName);
            }
            else if (!string.IsNullOrEmpty(m_strInnerText))
            {
                // A text-only node is written on one line, with the text escaped.
                sb.Append(">");
                sb.Append(ConvertToXmlValueString(m_strInnerText));
                sb.AppendFormat("</{0}>", m_strTagName);
            }
            else
            {
                // No children and no text gives a self-closing element.
                sb.Append("/>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取子节点对应的Xml字符串：换行后每个子节点一行，子节点比当前层深一层
        /// </summary>
        /// <param name="nLayer">当前对象所位于的层数</param>
        protected string ChildrenToXML(int nLayer)
        {
            // An empty list gives an empty string, so no newline is written.
            if (m_SubTags.Count == 0)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder(256);
            // The result starts with a newline and ends with one after the last child, so the
            // caller's closing tag starts its own line.
            sb.Append(Environment.NewLine);
            foreach (Tag tag in m_SubTags)
            {
                sb.Append(tag.ToXML(nLayer + 1));
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 把文本转为可写入xml的文本：转义xml的特殊字符，已是实体引用的部分保持不变
        /// </summary>
        public static string ConvertToXmlValueString(string strValue)
        {
            if (strValue == null)
            {
                // Null becomes an empty string.
                return "";
            }
            StringBuilder sb = new StringBuilder(strValue.Length + 16);
            for (int i = 0; i < strValue.Length; i++)
            {
                char ch = strValue[i];
                switch (ch)
                {
                    case '&':
                        // An existing reference is copied as-is: a&amp;b stays a&amp;b, while a&b
                        // becomes a&amp;b. Only the & is appended here; the rest follows character
                        // by character.
                        sb.Append(IsEntityAt(strValue, i) ? "&" : "&amp;");
                        break;
                    case '<':
                        sb.Append("&lt;");
                        break;
                    case '>':
                        sb.Append("&gt;");
                        break;
                    // Quotes are escaped because the result is also used inside double-quoted
                    // attribute values.
                    case '"':
                        sb.Append("&quot;");
                        break;
                    case '\'':
                        sb.Append("&apos;");
                        break;
                    // Line breaks become character references, which keeps them in attribute
                    // values, where an XML parser turns a raw line break into a space.
                    case '\r':
                        sb.Append("&#13;");
                        break;
                    case '\n':
                        sb.Append("&#10;");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 把xml文本转为界面显示的文本：还原实体引用
        /// </summary>
        public static string ConvertXmlValueStringToUI(string strValue)
        {
            if (strValue == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder(strValue.Length);
            for (int i = 0; i < strValue.Length; i++)
            {
                char ch = strValue[i];
                // nEnd is used only when the & starts an entity, and IsEntityAt has then found a
                // semicolon there.
                int nEnd = strValue.IndexOf(';', i);
                // An & that does not start an entity is copied as-is.
                if (ch != '&' || !IsEntityAt(strValue, i))
                {
                    sb.Append(ch);
                    continue;
                }
                string strEntity = strValue.Substring(i + 1, nEnd - i - 1);
                switch (strEntity)
                {
                    case "amp":
                        sb.Append('&');
                        break;
                    case "lt":
                        sb.Append('<');
                        break;
                    case "gt":
                        sb.Append('>');
                        break;
                    case "quot":
                        sb.Append('"');
                        break;
                    case "apos":
                        sb.Append('\'');
                        break;
                    default:
                        // Numeric references: &#x41; parses 41 as hex, 65, and gives A; &#65;
                        // parses 65 as decimal and gives the same.
                        if (strEntity.StartsWith("#x"))
                        {
                            sb.Append((char)Convert.ToInt32(strEntity.Substring(2), 16));
                        }
                        else
                        {
                            sb.Append((char)int.Parse(strEntity.Substring(1)));
                        }
                        break;
                }
                // Jumps to the semicolon; the loop's i++ then moves past it.
                i = nEnd;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 判断位置nIndex处的'&amp;'是否开始一个实体引用（&amp;amp; &amp;lt; &amp;gt; &amp;quot; &amp;apos; &amp;#NN; &amp;#xNN;）
        /// </summary>
        private static bool IsEntityAt(string strValue, int nIndex)
        {
            // Only the first semicolon after the & counts; in "a & b; c" the candidate is " b",
            // which is not an entity.
            int nEnd = strValue.IndexOf(';', nIndex);
            if (nEnd < 0)
            {
                return false;
            }
            string strEntity = strValue.Substring(nIndex + 1, nEnd - nIndex - 1);
            switch (strEntity)
            {
                case "amp":
                case "lt":
                case "gt":
                case "quot":
                case "apos":
                    return true;
            }
            // Any other name must be numeric: a # and at least one more character.
            if (strEntity.Length < 2 || strEntity[0] != '#')
            {
                return false;
            }
            if (strEntity[1] == 'x')
            {
                int nHex;
                // &#x; is rejected; the text after the x must parse as hex digits.
                return strEntity.Length > 2 && int.TryParse(strEntity.Substring(2),
                    System.Globalization.NumberStyles.HexNumber, null, out nHex);
            }
            uint nDec;
            // In the decimal form the text after # must parse as an unsigned integer, e.g. &#13;.
            return uint.TryParse(strEntity.Substring(1), out nDec);
        }

        #endregion
    }
}
