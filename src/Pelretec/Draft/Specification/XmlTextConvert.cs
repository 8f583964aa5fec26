namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// Text of an XML attribute value: BaseNode writes its property values through
    /// ConvertToXmlValueString, so that any text reads back as the same text.
    /// </summary>
    public static class XmlTextConvert
    {
        /// <summary>
        /// Escapes the characters that may not stand as they are in a double-quoted attribute
        /// value. Null gives the empty string.
        /// </summary>
        public static string ConvertToXmlValueString(string strValue)
        {
            if (strValue == null)
            {
                return "";
            }
            return strValue.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
                .Replace("\"", "&quot;").Replace("'", "&apos;")
                .Replace("\r", "&#13;").Replace("\n", "&#10;").Replace("\t", "&#9;");
        }

        /// <summary>
        /// The reverse of ConvertToXmlValueString, for text that still holds the escapes.
        /// </summary>
        public static string ConvertFromXmlValueString(string strValue)
        {
            if (strValue == null)
            {
                return "";
            }
            return strValue.Replace("&#9;", "\t").Replace("&#10;", "\n").Replace("&#13;", "\r")
                .Replace("&apos;", "'").Replace("&quot;", "\"").Replace("&gt;", ">").Replace("&lt;", "<")
                .Replace("&amp;", "&");
        }
    }
}
