/*
 * Represents a spreadsheet cell's Data element. It stores text in its XML-escaped form and infers
 * a type from the value assigned. Text converts between UI and XML forms through base helpers, and
 * ToXML writes the stored form with its type attribute.
 */
using System;
using System.Text;

namespace Pelretec.Excel
{
    public class Data : Tag
    {
        DataType m_eType = DataType.String;
        string m_strText = string.Empty;
        string m_strAllText = string.Empty;
        bool m_bTicked;

        protected override string ToXML(int nLayer)
        {
            StringBuilder builder = new StringBuilder(64);
            builder.Append('\t', nLayer);
            builder.Append("<Data");
            // The type name is written as the enum's name, followed directly by the already
            // converted text.
            builder.AppendFormat(" ss:Type=\"{0}\">", m_eType);
            builder.Append(m_strText);
            builder.Append("</Data>");
            return builder.ToString();
        }

        public DataType Type
        {
            get { return m_eType; }
            set { m_eType = value; }
        }

        public bool Ticked
        {
            get { return m_bTicked; }
            set { m_bTicked = value; }
        }

        public string Text
        {
            get { return ConvertXmlValueStringToUI(m_strText); }
            set 
            {
                // The type is inferred from the raw value, not the converted one; numeric and
                // boolean text is trimmed, so " 12 " is stored as "12" with type Number.
                m_strText = ConvertToXmlValueString(value);
                m_eType = GetDataType(value);
                if (m_eType != DataType.String)
                {
                    m_strText = m_strText.Trim();
                }
            }
        }

        public string AllText
        {
            get { return m_strAllText; }
            set { m_strAllText = value; }
        }

        /// <summary>
        /// Null or empty text is String. Anything double.TryParse accepts in the current culture is
        /// Number. Then "true" or "false" in any letter case is Boolean.
        /// </summary>
        private DataType GetDataType(string strText)
        {
            if (strText != null && strText != string.Empty)
            {
                double dbl = 0;
                bool bIsNum = double.TryParse(strText, out dbl);
                if (bIsNum)
                {
                    return DataType.Number;
                }
                else
                {
                    strText = strText.ToLower();
                    if (strText == "true" || strText == "false")
                    {
                        return DataType.Boolean;
                    }
                }
            }
            return DataType.String;
        }
        public Data Clone()
        {
            // A shallow copy; all fields are strings, an enum and a bool, so the copy is
            // independent.
            return MemberwiseClone() as Data;
        }
    }
}
