/*
 * Carries a worksheet's page setup, print and pane settings as Tag objects, and writes the Excel
 * office XML namespace as its properties text.
 */
using System.Text;

namespace Pelretec.Excel
{
    public class WorksheetOptions : Tag
    {
        protected PageSetup m_PageSetup;
        public PageSetup PageSetup
        {
            get { return m_PageSetup; }
            set { m_PageSetup = value; }
        }
        protected Print m_Print;
        public Print Print
        {
            get { return m_Print; }
            set { m_Print = value; }
        }

        #region FreezePanes

        private Panes m_Panes;

        public Panes Panes
        {
            get { return m_Panes; }
            set {m_Panes = value; }
        }

        #endregion

        /// <summary>
        /// The namespace is the only property written; the PageSetup, Print and Panes values do not
        /// appear in it.
        /// </summary>
        protected override string ToProperties()
        {
            StringBuilder sb = new StringBuilder(64);
            sb.AppendFormat(" xmlns=\"urn:schemas-microsoft-com:office:excel\"");
            return sb.ToString();
        }
    }

    public class DisplayCustomHeaders : Tag
    {}
}
