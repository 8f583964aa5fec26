/*
 * A named range tag that writes its name, its reference and its hidden flag as ss: attributes.
 */
using System.Collections.Generic;

namespace Pelretec.Excel
{
    public class NamedRange : Tag
    {
        string m_strName;
        string m_strRefersTo;
        bool m_bHidden;

        public string  Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        public string RefersTo
        {
            get { return m_strRefersTo; }
            set { m_strRefersTo = value; }
        }
        public bool Hidden
        {
            get { return m_bHidden; }
            set { m_bHidden = value; }
        }

        protected override string ToProperties()
        {
            string properties = "";
            // Name is written as given, while RefersTo first passes through
            // Tag.ConvertToXmlValueString. Hidden true becomes ss:Hidden="1".
            properties += string.Format(" ss:Name=\"{0}\"", Name);
            properties += string.Format(" ss:RefersTo=\"{0}\"", Tag.ConvertToXmlValueString(RefersTo));
            properties += string.Format(" ss:Hidden=\"{0}\"", Hidden ? 1 : 0);
            return properties;
        }

        public NamedRange Clone()
        {
            NamedRange tag = (NamedRange)this.MemberwiseClone();
            // The copy gets a new, empty child list, so it does not share sub tags with the
            // original.
            tag.m_SubTags = new List<Tag>();
            return tag;
        }
    }
}
