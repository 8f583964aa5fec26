/*
 * Writes one spreadsheet-XML Border element as a single self-closing tag. Each attribute is
 * emitted only when it differs from its default, so a Border left at its defaults writes just the
 * bare tag.
 */
using System.Text;

namespace Pelretec.Excel
{
    public class Border : Tag
    {
        /// <summary>
        /// The text Automatic marks the default colour and is never written out.
        /// </summary>
        string m_strColor = "Automatic";
        BorderPosition m_ePosition;
        LineStyle m_eLineStyle;
        double m_dbWeight;

        public BorderPosition Position
        {
            get { return m_ePosition; }
            set { m_ePosition = value; }
        }

        public string Color
        {
            get { return m_strColor; }
            set { m_strColor = value; }
        }

        public LineStyle LineStyle
        {
            get { return m_eLineStyle; }
            set { m_eLineStyle = value; }
        }

        public double Weight
        {
            get { return m_dbWeight; }
            set { m_dbWeight = value; }
        }

        protected override string ToXML(int nLayer)
        {
            StringBuilder builder = new StringBuilder(64);
            builder.Append('\t', nLayer);
            builder.Append("<Border");
            if (m_ePosition != BorderPosition.None)
            {
                // Enum values are written by name through their ToString.
                builder.AppendFormat(" ss:Position=\"{0}\"", m_ePosition);
            }
            if (m_eLineStyle != LineStyle.None)
            {
                builder.AppendFormat(" ss:LineStyle=\"{0}\"", m_eLineStyle);
            }
            if (m_strColor != "Automatic")
            {
                builder.AppendFormat(" ss:Color=\"{0}\"", m_strColor);
            }
            // A zero or negative weight is treated as unset and left out; the number is formatted
            // with the current culture.
            if (m_dbWeight > 0)
            {
                builder.AppendFormat(" ss:Weight=\"{0}\"", m_dbWeight);
            }
            builder.Append("/>");
            return builder.ToString();
        }
    }
}
