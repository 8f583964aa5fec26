/*
 * Lists a table's columns and sums their widths by 1-based index. Positions past the last defined
 * column use the owner table's default width, and hidden columns count as 0.
 */
using System;
using System.Collections.Generic;

namespace Pelretec.Excel
{
    public class Columns:List<Column>
    {
        Table m_tagOwnerTable;
        public Table Owner
        {
            get { return m_tagOwnerTable; }
            set { m_tagOwnerTable = value; }
        }

        public Columns(Table ownerTable)
        {
            m_tagOwnerTable = ownerTable;
        }

        public double GetColumnWidth(ulong uIndex)
        {
            // Indexes are 1-based: a uIndex of 0 wraps to -1 and throws, and an index past Count
            // gives the default width.
            int nIndex = (int)(uIndex - 1);
            if (nIndex < 0) throw new ArgumentOutOfRangeException("uIndex");
            if (nIndex >= this.Count) return m_tagOwnerTable.DefaultColumnWidth;
            Column objCol = this[nIndex];
            if (objCol.Hidden) return 0;
            return objCol.Width;
        }
        public double GetColumnWidth(ulong uIndex, ulong uMergeAcross)
        {
            int nBegin = (int)(uIndex - 1);
            // Covers uMergeAcross + 1 columns, with nEnd as the exclusive 0-based end. Example:
            // Count 3, uIndex 2 and uMergeAcross 3 span columns 1 to 4, where 1 and 2 are defined
            // and 3 and 4 use the default width.
            int nEnd = (int)(uIndex + uMergeAcross);

            if(nBegin < 0) throw new ArgumentOutOfRangeException();
            double dbCols = 0;
            if (nEnd > this.Count)
            {
                if(nBegin >= Count)
                    dbCols = (nEnd - nBegin) * m_tagOwnerTable.DefaultColumnWidth;
                else
                    dbCols = m_tagOwnerTable.DefaultColumnWidth * (nEnd - this.Count);
                nEnd = this.Count;
            }

            
            double dbWidths = 0;
            for (int nIndex = nBegin; nIndex < nEnd; nIndex++)
            {
                Column objCol = this[nIndex];
                dbWidths += objCol.Hidden ? 0 : objCol.Width;
            }
            return dbWidths + dbCols;
        }

        /// <summary>
        /// Each column is cloned, but the copy keeps the same owner table.
        /// </summary>
        public Columns Clone()
        {
            Columns columns = new Columns(m_tagOwnerTable);
            foreach (Column cl in this)
            {
                columns.Add(cl.Clone());
            }
            return columns;
        }
    }
}
