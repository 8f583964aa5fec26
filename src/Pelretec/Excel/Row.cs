/*
 * Models a spreadsheet row that owns an ordered linked list of cells. Parsed child cells receive
 * implicit column indexes when attached and are returned to SubTags for detaching and writing.
 * Height falls back to the owning table's default until a value is set. HeightMergeDown sums this
 * row and the rows below it for vertically merged cells. Clone gives the copy its own cell list
 * and cloned cells.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Pelretec.Excel
{
    public class Row : Tag
    {
        string m_strCaption = "";
        string m_strStyleID = "Default";
        bool m_bAutoFitHeight = true;
        bool m_bHidden = false;
        ulong m_ulIndex;
        ulong m_ulSpan;
        /// <summary>
        /// A negative value means no explicit height, so the table default is used and no Height
        /// attribute is written.
        /// </summary>
        double m_dbHeight = -1;
        bool m_bHeardRow;
        LinkedList<Cell> m_linkCells = new LinkedList<Cell>();

        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value; }
        }

        public string StyleID
        {
            get { return m_strStyleID; }
            set { m_strStyleID = value; }
        }

        public bool AutoFitHeight
        {
            get { return m_bAutoFitHeight; }
            set { m_bAutoFitHeight = value; }
        }

        public bool Hidden
        {
            get { return m_bHidden; }
            set { m_bHidden = value; }
        }

        public UInt64 Index
        {
            get { return m_ulIndex; }
            set { m_ulIndex = value; }
        }

        public UInt64 Span
        {
            get { return m_ulSpan; }
            set { m_ulSpan = value; }
        }

        public double Height
        {
            // Requires the row to belong to a Table whenever no height has been set.
            get { return m_dbHeight < 0 ? OwnerTable.DefaultRowHeight : m_dbHeight; }
            set { m_dbHeight = value; }
        }

        public bool HeardRow
        {
            get { return m_bHeardRow; }
            set { m_bHeardRow = value; }
        }

        public LinkedList<Cell> Cells
        {
            get { return m_linkCells; }
        }

        public Table OwnerTable { get { return Owner as Table; } }

        /// <summary>
        /// Hidden rows add 0, and merges that run past the last row add the table default for each
        /// missing row. For example, with a row of 15, a hidden next row, then a row of 12 and no
        /// more rows, a merge of 3 with a default of 13.5 gives 15 + 0 + 12 + 13.5 = 40.5.
        /// </summary>
        public double HeightMergeDown(UInt64 uMergeDown)
        {
            double dbHeight = Hidden ? 0 : Height;
            LinkedListNode<Row> node = OwnerTable.Rows.Find(this).Next;
            while (node != null && uMergeDown > 0) 
            {
                dbHeight += node.Value.Hidden ? 0 : node.Value.Height; 
                node = node.Next;
                uMergeDown--;
            }
            while (uMergeDown > 0)
            {
                dbHeight += OwnerTable.DefaultRowHeight;
                uMergeDown--;
            }
            return dbHeight;
        }

        protected override void AttachAttribute()
        {
            AttachChildren();
            Cell cell;
            foreach (Tag tag in SubTags)
            {
                cell = tag as Cell;
                if (cell.Index == 0)
                {
                    // A cell without an index follows the previous cell and its merged span: the
                    // first cell gets 1, and after a cell at index 3 merging 2 across the next
                    // gets 6.
                    cell.Index = m_linkCells.Count == 0 ? 1 : m_linkCells.Last.Value.Index + m_linkCells.Last.Value.MergeAcross + 1;
                }
                m_linkCells.AddLast(cell); 
            }
            SubTags.Clear();
        }

        protected override void DettachAttribute()
        {
            foreach (Cell cell in m_linkCells)
            {
                SubTags.Add(cell);
            }
            m_linkCells.Clear();
            DettachChildren();
        }

        protected override string ToXML(int nLayer)
        {
            StringBuilder builder = new StringBuilder(256);
            builder.Append('\t', nLayer);
            builder.Append("<Row");
            if (m_strCaption != "")
                builder.AppendFormat(" c:Caption=\"{0}\"", System.Security.SecurityElement.Escape(m_strCaption));
            if (m_strStyleID != "Default")
                builder.AppendFormat(" ss:StyleID=\"{0}\"", System.Security.SecurityElement.Escape(m_strStyleID));
            if (m_bAutoFitHeight == false)
                builder.Append(" ss:AutoFitHeight=\"0\"");
            if (m_bHidden == true)
                builder.Append(" ss:Hidden=\"1\"");
            if (m_ulSpan > 0)
                builder.AppendFormat(" ss:Span=\"{0}\"", m_ulSpan);
            // Written with the invariant culture so a decimal point is used whatever the machine
            // locale.
            if (m_dbHeight >= 0)
                builder.AppendFormat(" ss:Height=\"{0}\"", m_dbHeight.ToString(System.Globalization.CultureInfo.InvariantCulture));
            builder.Append(">");
            builder.Append(ChildrenToXML(nLayer));
            builder.Append('\t', nLayer);
            builder.Append("</Row>");
            return builder.ToString();
        }
        public Row Clone()
        {
            // MemberwiseClone would share m_SubTags and the cell list with the original, so both
            // are replaced, and each cell is cloned and reparented to the new row.
            Row row = (Row)MemberwiseClone();
            row.m_SubTags = new List<Tag>();
            row.m_linkCells = new LinkedList<Cell>();
            Cell cell;
            foreach (Cell tag in m_linkCells)
            {
                cell = tag.Clone();
                cell.Owner = row;
                row.m_linkCells.AddLast(cell);
            }
            return row;
        }
    }
}
