/*
 * Holds a cell's alignment settings as plain properties and renders them as one Alignment XML
 * element with ss-prefixed attributes, indented by tabs to a given nesting depth. Each setting is
 * written only when it differs from its skip value: Automatic for both alignments, Context for
 * reading order, and zero or false for the rest.
 */
using System.Text;

namespace Pelretec.Excel
{
    /// <summary>
    /// Cell alignment. Only values that differ from the defaults are written, which keeps the
    /// element short.
    /// </summary>
    public class Alignment : Tag
    {

        AlignType m_eVertical;
        AlignType m_eHorizontal;
        /// <summary>
        /// Context is both the initial value and the value ToXML skips, so reading order is left
        /// out unless it is changed.
        /// </summary>
        ReadOrder m_eReadingOrder = ReadOrder.Context;
        /// <summary>
        /// Zero means no indent, and no Indent attribute is written.
        /// </summary>
        ulong m_ulIndent;
        double m_dbRotate;
        bool m_bShrinkToFit;
        bool m_bVerticalText;
        bool m_bWrapText;


        public AlignType Vertical
        {
            get { return m_eVertical; }
            set { m_eVertical = value; }
        }
        public AlignType Horizontal
        {
            get { return m_eHorizontal; }
            set { m_eHorizontal = value; }
        }
        public ReadOrder ReadingOrder
        {
            get { return m_eReadingOrder; }
            set { m_eReadingOrder = value; }
        }

        public ulong Indent
        {
            get { return m_ulIndent; }
            set { m_ulIndent = value; }
        }
        public double Rotate
        {
            get { return m_dbRotate; }
            set { m_dbRotate = value; }
        }
        public bool ShrinkToFit
        {
            get { return m_bShrinkToFit; }
            set { m_bShrinkToFit = value; }
        }
        public bool VerticalText
        {
            get { return m_bVerticalText; }
            set { m_bVerticalText = value; }
        }
        public bool WrapText
        {
            get { return m_bWrapText; }
            set { m_bWrapText = value; }
        }

        /// <summary>
        /// nLayer is the number of leading tab characters, so 2 gives two tabs before
        /// "&lt;Alignment". No newline is appended.
        /// </summary>
        protected override string ToXML(int nLayer)
        {
            // 128 is only the starting capacity, and the builder grows if more is needed.
            StringBuilder sb = new StringBuilder(128);
            sb.Append('\t', nLayer);

            sb.Append("<Alignment");
            // Automatic (the default) marks an unset alignment, and the attribute is then left out.
            if (m_eVertical != AlignType.Automatic)
                sb.AppendFormat(" ss:Vertical=\"{0}\"", m_eVertical);

            if (m_eHorizontal != AlignType.Automatic)
                sb.AppendFormat(" ss:Horizontal=\"{0}\"", m_eHorizontal);

            if (m_eReadingOrder != Pelretec.Excel.ReadOrder.Context)
                sb.AppendFormat(" ss:ReadingOrder=\"{0}\"", m_eReadingOrder);

            if (m_ulIndent != 0)
                sb.AppendFormat(" ss:Indent=\"{0}\"", m_ulIndent);

            // Rotation is written unless it is zero.
            if (m_dbRotate != 0)
                sb.AppendFormat(" ss:Rotate=\"{0}\"", m_dbRotate);

            if (m_bShrinkToFit)
                sb.Append(" ss:ShrinkToFit=\"1\"");

            if (m_bVerticalText)
                sb.Append(" ss:VerticalText=\"1\"");

            if (m_bWrapText)
                sb.Append(" ss:WrapText=\"1\"");

            // Always written as a self-closing element with no children.
            sb.AppendFormat("/>");

            return sb.ToString();
        }
    }
}
