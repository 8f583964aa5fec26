/*
 * Holds one Style element of a spreadsheet XML document: an ID, an optional name and up to six
 * formatting child tags. AttachAttribute calls AttachChildren, moves the resulting sub-tags into
 * typed fields by runtime type and clears SubTags. DettachAttribute puts the non-null fields back
 * as sub-tags before calling DettachChildren. ToXML writes the escaped ID and Name and wraps the
 * children's XML.
 */
using System.Text;

namespace Pelretec.Excel
{
    /// <summary>
    /// 样式，表的样式格式。
    /// </summary>
    public class Style : Tag
    {
        /// <summary>
        /// 默认构造函数。
        /// </summary>
        public Style()
        {
        }

        /// <summary>
        /// 样式的ID。
        /// </summary>
        private string m_strId;
        /// <summary>
        /// 样式设置或获取样式的ID。
        /// </summary>
        public string ID
        {
            get
            {
                return m_strId;
            }
            set
            {
                // The ID is also the key under which Styles stores this object; assigning it here
                // does not re-key that dictionary, whereas Styles.Rename changes both.
                m_strId = value;
            }
        }

        /// <summary>
        /// 样式的名称。
        /// </summary>
        private string m_strName;
        /// <summary>
        /// 样式设置或获取样式名。
        /// </summary>
        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        /// <summary>
        /// 标记，对齐。
        /// </summary>
        private Alignment m_tagAlignment;
        /// <summary>
        /// 样式获取对齐。
        /// </summary>
        public Alignment Alignment
        {
            get
            {
                // Alignment and the other five formatting properties have no setter; they are
                // filled only by AttachAttribute and stay null when the parsed element had no such
                // child.
                return m_tagAlignment;
            }
        }

        /// <summary>
        /// 标记，边框。
        /// </summary>
        private Borders m_tagBorders;
        /// <summary>
        /// 样式获取边框。
        /// </summary>
        public Borders Borders
        {
            get
            {
                return m_tagBorders;
            }
        }

        /// <summary>
        /// 标记，字体。
        /// </summary>
        private Font m_tagFont;
        /// <summary>
        /// 样式获取字体。
        /// </summary>
        public Font Font
        {
            get
            {
                return m_tagFont;
            }
        }

        /// <summary>
        /// 标记，背景。
        /// </summary>
        private Interior m_tagInterior;
        /// <summary>
        /// 样式获取背景。
        /// </summary>
        public Interior Interior
        {
            get
            {
                return m_tagInterior;
            }
        }

        /// <summary>
        /// 标记，数字格式。
        /// </summary>
        private NumberFormat m_tagNumberFormat;
        /// <summary>
        /// 样式获取数字格式。
        /// </summary>
        public NumberFormat NumberFormat
        {
            get
            {
                return m_tagNumberFormat;
            }
        }

        /// <summary>
        /// 标记，保护。
        /// </summary>
        private Protection m_tagProtection;
        /// <summary>
        /// 样式获取保护。
        /// </summary>
        public Protection Protection
        {
            get
            {
                return m_tagProtection;
            }
        }


        protected override void AttachAttribute()
        {
            //添加子级
            AttachChildren();

            //添加附属
            foreach (Tag tag in this.SubTags)
            {
                // Tags are matched by runtime type. When two tags share a type, the later one
                // overwrites the field, and a tag of none of these six types is not kept by this
                // class once SubTags is cleared.
                if (tag is Alignment)
                {
                    m_tagAlignment = tag as Alignment;
                }
                else if (tag is Borders)
                {
                    m_tagBorders = tag as Borders;
                }
                else if (tag is Font)
                {
                    m_tagFont = tag as Font;
                }
                else if (tag is Interior)
                {
                    m_tagInterior = tag as Interior;
                }
                else if (tag is NumberFormat)
                {
                    m_tagNumberFormat = tag as NumberFormat;
                }
                else if (tag is Protection)
                {
                    m_tagProtection = tag as Protection;
                }
            }

            //为了省内存而清除引用
            this.SubTags.Clear();
        }

        protected override void DettachAttribute()
        {
            //添加附属
            if (m_tagAlignment != null)
            {
                // Sub-tags are restored in the fixed order Alignment, Borders, Font, Interior,
                // NumberFormat, Protection, whatever their order in the source; the fields
                // themselves are not reset.
                AddSubTag(m_tagAlignment);
            }
            if (m_tagBorders != null)
            {
                AddSubTag(m_tagBorders);
            }
            if (m_tagFont != null)
            {
                AddSubTag(m_tagFont);
            }
            if (m_tagInterior != null)
            {
                AddSubTag(m_tagInterior);
            }
            if (m_tagNumberFormat != null)
            {
                AddSubTag(m_tagNumberFormat);
            }
            if (m_tagProtection != null)
            {
                AddSubTag(m_tagProtection);
            }

            // DettachChildren runs only after all six fields are back in SubTags.
            DettachChildren();
        }

        //<Style ss:ID="m24837904">
        //<Alignment ss:Vertical="Center"/>
        //<Borders>
        //<Border ss:Position="Left" ss:LineStyle="Continuous" ss:Weight="1"/>
        //<Border ss:Position="Top" ss:LineStyle="Continuous" ss:Weight="1"/>
        //<Border ss:Position="Right" ss:LineStyle="Continuous" ss:Weight="1"/>
        //<Border ss:Position="Bottom" ss:LineStyle="Continuous" ss:Weight="1"/>
        //</Borders>
        //<Font x:Family="Swiss" ss:Size="16" ss:Bold="1"/>
        //</Style>

        protected override string ToXML(int nLayer)
        {
            StringBuilder sb = new StringBuilder(64);
            sb.Append('\t', nLayer);
            // SecurityElement.Escape turns ampersands, angle brackets, quotes and apostrophes into
            // entities, so an ID of a<b is written as a&lt;b.
            sb.AppendFormat("<Style ss:ID=\"{0}\"", System.Security.SecurityElement.Escape(m_strId));
            // ss:Name is emitted only when a name is set; a null name omits the attribute.
            if (m_strName != null)
                sb.AppendFormat(" ss:Name=\"{0}\"", System.Security.SecurityElement.Escape(m_strName));
            sb.Append(">");
            sb.Append(ChildrenToXML(nLayer));
            // No line break is added, so the closing tag follows the children's XML directly after
            // nLayer tabs.
            sb.Append('\t', nLayer);
            sb.Append("</Style>");
            return sb.ToString();
        }
    }
}
