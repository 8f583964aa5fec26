using System.Text;

namespace Pelretec.Excel
{
    /// <summary>
    /// 样式的数字格式（NumberFormat节点）
    /// </summary>
    public class NumberFormat : Tag
    {
        string m_strFormat;

        public string Format
        {
            get { return m_strFormat; }
            set { m_strFormat = value; }
        }

        protected override string ToXML(int nLayer)
        {
            StringBuilder sb = new StringBuilder(64);
            sb.Append('\t', nLayer);
            sb.Append("<NumberFormat");
            // An unset format is left out, so the cell keeps the General format.
            if (!string.IsNullOrEmpty(m_strFormat))
            {
                sb.AppendFormat(" ss:Format=\"{0}\"", ConvertToXmlValueString(m_strFormat));
            }
            sb.Append("/>");
            return sb.ToString();
        }
    }
}
