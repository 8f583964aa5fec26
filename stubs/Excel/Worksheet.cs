using System.Collections.Generic;

// Stand-in for Excel's COM interop: a worksheet holding the cell values read from the file.
namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        private readonly List<object[]> m_rows;

        internal Worksheet(List<object[]> rows)
        {
            m_rows = rows;
        }

        public Range Cells
        {
            get { return new Range(this, 0, 0); }
        }

        internal object GetValue(int nRow, int nCol)
        {
            if (nRow < 1 || nRow > m_rows.Count)
            {
                return null;
            }
            object[] values = m_rows[nRow - 1];
            if (nCol < 1 || nCol > values.Length)
            {
                return null;
            }
            return values[nCol - 1];
        }
    }
}
