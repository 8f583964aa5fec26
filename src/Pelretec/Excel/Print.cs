/*
 * Describes print settings as XML tags: Print exposes seven settable child tags, one per setting,
 * and each setting type is a SimpleTag subclass with no members of its own. SimpleTag writes its
 * element on one line indented by nLayer tabs. The element is named after the runtime class, so a
 * FitHeight object writes a FitHeight element, and it carries whatever ToProperties returns plus
 * the escaped Text.
 */
using System.Text;

namespace Pelretec.Excel
{
    public class Print : Tag
    {
        private FitHeight m_FitHeight;
        public FitHeight FitHeight
        {
            get { return m_FitHeight; }
            set { m_FitHeight = value; }
        }

        private LeftToRight m_LeftToRight;
        public LeftToRight LeftToRight
        {
            get { return m_LeftToRight; }
            set { m_LeftToRight = value; }
        }

        private ValidPrinterInfo m_ValidPrinterInfo;
        public ValidPrinterInfo ValidPrinterInfo
        {
            get { return m_ValidPrinterInfo; }
            set { m_ValidPrinterInfo = value; }
        }

        private PaperSizeIndex m_PaperSizeIndex;
        public PaperSizeIndex PaperSizeIndex
        {
            get { return m_PaperSizeIndex; }
            set { m_PaperSizeIndex = value; }
        }

        private Scale m_Scale;
        public Scale Scale
        {
            get { return m_Scale; }
            set { m_Scale = value; }
        }

        private HorizontalResolution m_HorizontalResolution;
        public HorizontalResolution HorizontalResolution
        {
            get { return m_HorizontalResolution; }
            set { m_HorizontalResolution = value; }
        }

        private VerticalResolution m_VerticalResolution;
        public VerticalResolution VerticalResolution
        {
            get { return m_VerticalResolution; }
            set { m_VerticalResolution = value; }
        }
    }

    public class SimpleTag : Tag
    {
        /// <summary>
        /// Text starts out empty instead of null, so a tag that is never set writes an element with
        /// no content.
        /// </summary>
        protected string m_strText = "";
        public string Text
        {
            get { return m_strText; }
            set { m_strText = value; }
        }

        protected override string ToXML(int nLayer)
        {
            StringBuilder sb = new StringBuilder(64);
            sb.Append('\t', nLayer);
            // The element name comes from GetType().Name, so renaming a subclass changes the XML
            // it writes.
            sb.AppendFormat("<{0}{1 }>", GetType().Name, ToProperties());
            sb.Append(Tag.ConvertToXmlValueString(Text));
            sb.AppendFormat("</{0}>", GetType().Name);

            return sb.ToString();
        }
    }

    public class FitHeight : SimpleTag
    {
    }
    public class LeftToRight : SimpleTag
    {
    }
    public class ValidPrinterInfo : SimpleTag
    {        
    }
    public class PaperSizeIndex : SimpleTag
    {        
    }
    public class Scale : SimpleTag
    {        
    }
    public class HorizontalResolution : SimpleTag
    {        
    }
    public class VerticalResolution : SimpleTag
    {
    }
}
