/*
 * Tag describing a font, whose ToXML writes a single self-closing Font element. It adds an
 * attribute only where a setting differs from its default, so a font with every default writes
 * just a Size attribute. Properties are plain get/set over the fields, and ToXML reads those
 * fields each time it runs.
 */
using System.Globalization;
using System.Text;

namespace Pelretec.Excel
{
    public class Font : Tag
    {
        /// <summary>
        /// These defaults are what ToXML compares against. Color "Automatic", FontName "Arial",
        /// charset 0, Family Automatic, VerticalAlign None and Underline None leave their
        /// attributes out. The string comparisons are exact and case-sensitive, so "arial" is
        /// written.
        /// </summary>
        string m_strColor = "Automatic";
        string m_strFontName = "Arial";
        double m_dbSize = 10;
        bool m_bBold = false;
        bool m_bItalic = false;
        bool m_bOutline = false;
        bool m_bShadow = false;
        bool m_bStrikeThrough = false;
        UnderlineType m_eUnderline = UnderlineType.None;
        VerticalAlign m_eVerticalAlign = VerticalAlign.None;
        ulong m_ulCharSet = 0;
        Family m_eFamily = Family.Automatic;

        protected override string ToXML(int nLayer)
        {
            StringBuilder strbTag = new StringBuilder(128);
            // nLayer tab characters indent the element; e.g. nLayer 2 puts two tabs before
            // "<Font".
            strbTag.Append('\t', nLayer);
            strbTag.Append("<Font");

            // Attributes always appear in this fixed order: font name, charset, family, size,
            // vertical align, color, then the flags and underline.
            if (m_strFontName != "Arial")
            {
                strbTag.AppendFormat(" ss:FontName=\"{0}\"", m_strFontName);
            }

            if (m_ulCharSet != 0)
            {
                strbTag.AppendFormat(" x:CharSet=\"{0}\"", m_ulCharSet);
            }

            if (m_eFamily != Family.Automatic)
            {
                // Enum values are written by their member name through AppendFormat.
                strbTag.AppendFormat(" x:Family=\"{0}\"", m_eFamily);
            }

            // Size is not compared with its default of 10: any positive size is written, and zero
            // or negative sizes are left out.
            if (m_dbSize > 0)
            {
                // The number is written with the invariant culture, so the decimal separator is
                // always a period, for example "10.5".
                strbTag.AppendFormat(CultureInfo.InvariantCulture, " ss:Size=\"{0}\"", m_dbSize);
            }

            if (m_eVerticalAlign != VerticalAlign.None)
            {
                strbTag.AppendFormat(" ss:VerticalAlign=\"{0}\"", m_eVerticalAlign);
            }

            if (m_strColor != "Automatic")
            {
                strbTag.AppendFormat(" ss:Color=\"{0}\"", m_strColor);
            }

            // Each true flag is written as "1"; false flags are left out rather than written as
            // "0".
            if (m_bBold)
            {
                strbTag.Append(" ss:Bold=\"1\"");
            }

            if (m_bItalic)
            {
                strbTag.Append(" ss:Italic=\"1\"");
            }

            if (m_bOutline)
            {
                strbTag.Append(" ss:Outline=\"1\"");
            }

            if (m_bShadow)
            {
                strbTag.Append(" ss:Shadow=\"1\"");
            }

            if (m_bStrikeThrough)
            {
                strbTag.Append(" ss:StrikeThrough=\"1\"");
            }

            if (m_eUnderline != UnderlineType.None)
            {
                strbTag.AppendFormat(" ss:Underline=\"{0}\"", m_eUnderline);
            }

            // E.g. nLayer 1 with Bold and size 12 gives a tab, then <Font ss:Size="12"
            // ss:Bold="1"/>.
            strbTag.Append("/>");

            return strbTag.ToString();
        }

        public string Color
        {
            get
            {
                return m_strColor;
            }
            set
            {
                m_strColor = value;
            }
        }

        public string FontName
        {
            get
            {
                return m_strFontName;
            }
            set
            {
                m_strFontName = value;
            }
        }

        /// <summary>
        /// Not checked; a value of 0 or below removes the Size attribute from ToXML's output.
        /// </summary>
        public double Size
        {
            get
            {
                return m_dbSize;
            }
            set
            {
                m_dbSize = value;
            }
        }

        public VerticalAlign VerticalAlign
        {
            get
            {
                return m_eVerticalAlign;
            }
            set
            {
                m_eVerticalAlign = value;
            }
        }

        public ulong CharSet
        {
            get
            {
                return m_ulCharSet;
            }
            set
            {
                m_ulCharSet = value;
            }
        }

        public Family Family
        {
            get
            {
                return m_eFamily;
            }
            set
            {
                m_eFamily = value;
            }
        }

        public bool Bold
        {
            get
            {
                return m_bBold;
            }
            set
            {
                m_bBold = value;
            }
        }

        public bool Italic
        {
            get
            {
                return m_bItalic;
            }
            set
            {
                m_bItalic = value;
            }
        }

        public bool Outline
        {
            get
            {
                return m_bOutline;
            }
            set
            {
                m_bOutline = value;
            }
        }

        public bool Shadow
        {
            get
            {
                return m_bShadow;
            }
            set
            {
                m_bShadow = value;
            }
        }

        public bool StrikeThrough
        {
            get
            {
                return m_bStrikeThrough;
            }
            set
            {
                m_bStrikeThrough = value;
            }
        }

        public UnderlineType Underline
        {
            get
            {
                return m_eUnderline;
            }
            set
            {
                m_eUnderline = value;
            }
        }
    }
}
