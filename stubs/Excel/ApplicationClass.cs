// Stand-in for Excel's COM interop: ApplicationClass, which starts Excel. Here it starts
// nothing: its Workbooks read the files themselves (see Workbooks.Open).
namespace Microsoft.Office.Interop.Excel
{
    public class ApplicationClass : Application
    {
        private bool m_bVisible;
        private bool m_bUserControl;
        private readonly Workbooks m_workbooks = new Workbooks();

        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; }
        }

        public bool UserControl
        {
            get { return m_bUserControl; }
            set { m_bUserControl = value; }
        }

        public Workbooks Workbooks
        {
            get { return m_workbooks; }
        }
    }
}
