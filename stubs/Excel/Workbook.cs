// Stand-in for Excel's COM interop: a workbook (its sheets, read by Workbooks.Open).
namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private readonly Sheets m_sheets = new Sheets();

        public Sheets Worksheets
        {
            get { return m_sheets; }
        }
    }
}
