/*
 * Holds a cell's fill settings and writes them as an Interior element of Excel XML markup.
 */
using System.Text;

namespace Pelretec.Excel
{
    /// <summary>
    /// 单元格内部填充
    /// </summary>
    public class Interior : Tag
    {
        #region 字段
        string m_strColor = "Automatic";
        string m_strPatternColor = "Automatic";
        Pattern m_ePattern;
        // 色彩
        public string Color
        {
            get { return m_strColor; }
            set { m_strColor = value; }
        }
        // 改变样式色彩
        public string PatternColor
        {
            get { return m_strPatternColor; }
            set { m_strPatternColor = value; }
        }
        // 改变样式
        public Pattern Pattern
        {
            get { return m_ePattern; }
            set { m_ePattern = value; }
        }
        #endregion

        /// <summary>
        /// Writes nLayer tabs of indentation, then a self-closing Interior tag with only the
        /// settings that differ from the tested values. Color and PatternColor are written when not
        /// "Automatic", and Pattern when not None. For example, nLayer 2 with Color "#FF0000" gives
        /// two tabs and &lt;Interior ss:Color="#FF0000"/&gt;; with both colours "Automatic" and
        /// Pattern None, it is just &lt;Interior/&gt;.
        /// </summary>
        protected override string ToXML(int nLayer)
        {
            StringBuilder stb = new StringBuilder(64);
            stb.Append('\t', nLayer);
            stb.Append("<Interior");
            if (m_strColor != "Automatic")
            {
                stb.AppendFormat(" ss:Color=\"{0}\"", m_strColor);
            }
            if (m_strPatternColor != "Automatic")
            {
                stb.AppendFormat(" ss:PatternColor=\"{0}\"", m_strPatternColor);
            }
            if (m_ePattern != Pattern.None)
            {
                // The enum value is formatted by its name.
                stb.AppendFormat(" ss:Pattern=\"{0}\"", m_ePattern);
            }
            stb.Append("/>");
            return stb.ToString();
        }
    }
}
