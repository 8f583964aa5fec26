using System;
using System.Globalization;

// Stand-in for Excel's COM interop: a range of cells. Cells is the whole sheet;
// Cells[row, column] (from 1) is one cell, whose Text is its value as text ("" when empty).
namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private readonly Worksheet m_sheet;
        private readonly int m_nRow;
        private readonly int m_nCol;

        internal Range(Worksheet sheet, int nRow, int nCol)
        {
            m_sheet = sheet;
            m_nRow = nRow;
            m_nCol = nCol;
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                return new Range(m_sheet, m_nRow + Convert.ToInt32(RowIndex) - (m_nRow > 0 ? 1 : 0),
                    m_nCol + Convert.ToInt32(ColumnIndex) - (m_nCol > 0 ? 1 : 0));
            }
        }

        public object Text
        {
            get
            {
                object value = m_sheet.GetValue(m_nRow, m_nCol);
                if (value == null)
                {
                    return "";
                }
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }
    }
}
