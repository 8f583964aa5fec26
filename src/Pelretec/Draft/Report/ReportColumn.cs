/*
 * Holds the settings of one report column: its name, expression, sort order, format and the
 * unique, add-up and global flags, all as plain get/set properties without validation.
 */
namespace Pelretec.Draft.Report
{
    public class ReportColumn
    {

        private string m_strColumnName;
        public string Name
        {
            get { return m_strColumnName; }
            set { m_strColumnName = value; }
        }
        private string m_strExpress;

        public string Express
        {
            get { return m_strExpress; }
            set { m_strExpress = value; }
        }
        private SortType m_Sort;

        public SortType Sort
        {
            get { return m_Sort; }
            set { m_Sort = value; }
        }
        /// <summary>
        /// IsUnique starts as true, so a new column counts as unique until it is set otherwise.
        /// </summary>
        private bool m_bIsUnique = true;
        public bool  IsUnique
        {
            get { return m_bIsUnique; }
            set { m_bIsUnique = value; }
        }
        private bool m_bIsAddUp;
        public bool  IsAddUp
        {
            get { return m_bIsAddUp; }
            set { m_bIsAddUp = value; }
        }

        /// <summary>
        /// ReportFormat.GetColumnNames leaves out columns with IsGlobal set, and GetGlobalNames
        /// collects only those columns.
        /// </summary>
        private bool m_bIsGlobal;
        public bool IsGlobal
        {
            get { return m_bIsGlobal; }
            set { m_bIsGlobal = value; }
        }

        private string m_strFormat;

        public string  Format
        {
            get { return m_strFormat; }
            set { m_strFormat = value; }
        }
    }
}
