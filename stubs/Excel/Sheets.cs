using System;
using System.Collections.Generic;

// Stand-in for Excel's COM interop: a workbook's sheets, indexed from 1 as in Excel.
namespace Microsoft.Office.Interop.Excel
{
    public class Sheets
    {
        private readonly List<Worksheet> m_sheets = new List<Worksheet>();

        public int Count
        {
            get { return m_sheets.Count; }
        }

        public object this[object Index]
        {
            get { return m_sheets[Convert.ToInt32(Index) - 1]; }
        }

        internal void Add(Worksheet sheet)
        {
            m_sheets.Add(sheet);
        }
    }
}
