/*
 * Models one spreadsheet cell inside a row of a table, within an XML tree whose nodes derive from
 * Tag. While in use, the cell keeps its data, comment and named-cell children in private fields.
 * AttachAttribute moves them there out of SubTags, and DettachAttribute hands them back. The
 * geometry properties walk up through the owning row and table to turn row heights and column
 * widths into absolute coordinates. UnderCell, InsertCell and Insert move cells by editing the
 * rows' linked lists of cells, and they expect each row to list its cells in ascending Index.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Pelretec.Excel
{
    public class Cell : Tag
    {
        #region 成员及属性

        /// <summary>
        /// New cells refer to the style ID "Default"; the Style property looks this ID up in the
        /// workbook's Styles, and ToXML always writes it.
        /// </summary>
        private string m_strStyleID = "Default";

        private string m_strPasteFormula;
        public string PasteFormula
        {
            get { return m_strPasteFormula; }
            set { m_strPasteFormula = value; }
        }

        private string m_strArrayRange;
        public string ArrayRange
        {
            get { return m_strArrayRange; }
            set { m_strArrayRange = value; }
        }

        private string m_strFormula;
        public string Formula
        {
            get { return m_strFormula; }
            set { m_strFormula = value; }
        }

        private string m_strHRef;
        public string HRef
        {
            get { return m_strHRef; }
            set { m_strHRef = value; }
        }

        private ulong m_ulIndex;
        public ulong Index
        {
            get { return m_ulIndex; }
            set { m_ulIndex = value; }
        }

        /// <summary>
        /// Number of extra columns the cell spans to its right, 0 for none; Right passes it to
        /// GetColumnWidth, and UnderCell counts a cell at Index 2 with MergeAcross 2 as covering
        /// columns 2 to 4.
        /// </summary>
        private ulong m_ulMergeAcross;
        public ulong MergeAcross
        {
            get { return m_ulMergeAcross; }
            set { m_ulMergeAcross = value; }
        }

        private ulong m_ulMergeDown;
        public ulong MergeDown
        {
            get { return m_ulMergeDown; }
            set { m_ulMergeDown = value; }
        }

        public string StyleID
        {
            get { return m_strStyleID; }
            set { m_strStyleID = value; }
        }

        private string m_strHRefScreenTip;
        public string HRefScreenTip
        {
            get { return m_strHRefScreenTip; }
            set { m_strHRefScreenTip = value; }
        }

        public Row OwnerRow
        {
            get
            {
                return (Owner as Row);
            }
        }
                
        private Data m_tagData;
        private Comment m_tagComment;
        private NamedCell m_tagNamedCell;

        public Comment Comment
        {
            get 
            {
                return m_tagComment; 
            }
        }

        /// <summary>
        /// Resolved on every read through Row, Table, Worksheet and Workbook, so the cell must
        /// already sit in a row of a table of a worksheet of a workbook.
        /// </summary>
        public Style Style
        {
            get
            {
                Workbook owner = OwnerRow.OwnerTable.OwnerWorksheet.OwnerWorkBook;
                return owner.Styles[StyleID];
            }
        }

        public NamedCell NamedCell
        {
            get
            {
                return m_tagNamedCell;
            }
        }
        #endregion
        
        #region 相关操作

        /// <summary>
        /// MemberwiseClone copies every field, including those inherited from Tag, so the clone
        /// starts with the same owner and property values. It then gets its own SubTags list and
        /// its own copies of the data, named-cell and comment children, each re-owned by the clone,
        /// so editing the clone's text leaves the source unchanged.
        /// </summary>
        public Cell Clone()
        {
            Cell cell = this.MemberwiseClone() as Cell;
            cell.m_SubTags = new List<Tag>();
            if (m_tagData != null)
            {
                cell.m_tagData = m_tagData.Clone();
                cell.m_tagData.Owner = cell;
            }
            if (m_tagNamedCell != null)
            {
                cell.m_tagNamedCell = m_tagNamedCell.Clone();
                cell.m_tagNamedCell.Owner = cell;
            }
            if (m_tagComment != null)
            {
                cell.m_tagComment = m_tagComment.Clone();
                cell.m_tagComment.Owner = cell;
            }
            return cell;
        }

        /// <summary>
        /// 单元格内容，包括中文字符，如果无内容，返回空串
        /// </summary>
        public string Value
        {
            get
            {
                if (!HasValue())
                {
                    return string.Empty;
                }
                return m_tagData.Text;                
            }
            set
            {
                // Assigning null drops the data child instead of storing empty text; any other
                // value creates the child on first use, owned by this cell.
                if (value == null)
                {
                    m_tagData = null;
                    return;
                }
                if (m_tagData == null)
                {
                    m_tagData = new Data();
                    m_tagData.Owner = this;
                }
                m_tagData.Text = value;
            }
        }

        /// <summary>
        /// 单元格是否有有效内容
        /// </summary>
        public bool HasValue()
        {
            if (m_tagData == null)
            {
                return false;
            }
            if (m_tagData.Text == null || m_tagData.Text == string.Empty)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// 源单元格右下方的第一个单元格
        /// </summary>
        public Cell UnderCell()
        {
            // Searches the rows after the owner row, top to bottom, for the first cell in this
            // cell's column: one with the same Index or one merged across it. Each row is scanned
            // only until a larger Index appears, which relies on ascending order. Returns null
            // when no later row has such a cell.
            Row findRow;
            LinkedListNode<Row> theNextRow = OwnerRow.OwnerTable.Rows.Find(OwnerRow).Next;
            while (theNextRow != null)
            {
                findRow = theNextRow.Value;
                foreach (Cell findCell in findRow.Cells)
                {
                    if (findCell.Index == this.Index)
                    {
                        return findCell;
                    }

                    // Example: this.Index is 3 and a later row has a cell at Index 2 with
                    // MergeAcross 2; 2 ≤ 3 and 2 + 2 = 4 ≥ 3, so that merged cell counts as the
                    // one underneath.
                    if (findCell.Index <= this.Index && findCell.Index + findCell.MergeAcross >= this.Index && findCell.MergeAcross > 0)
                    {
                        return findCell;
                    }

                    if (findCell.Index > this.Index)
                    {
                        break;
                    }
                }
                theNextRow = theNextRow.Next;
            }
            return null;
        }

        /// <summary>
        /// 插入单元格到源单元格的右下方，源单元格左上方原位置为空单元格，
        /// 如果源单元格右下方有单元格，依次向下位移一个单元格的位置
        /// </summary>
        /// <param name="strContent">单元格内容，为Null时表示不设置内容</param>
        /// <returns>插入的单元格为原单元格的克隆，如果返回Null表示插入失败</returns>
        public Cell InsertCell(string strContent, bool bKeepTopPos)
        {
            // Merged cells and cells not placed in a row get null, and nothing is changed.
            if (MergeAcross != 0 || MergeDown != 0 || OwnerRow == null)
            {
                return null;
            }
            // The clone still reports this cell's row as its owner, and both the table lookup
            // below and the case with no cell underneath depend on that.
            Cell cell = this.Clone();
            Cell returnCell = cell;
            if (strContent != null)
            {
                #region 设置单元格内容
                if (cell.m_tagData == null)
                {
                    cell.m_tagData = new Data();
                }
                cell.m_tagData.Text = strContent;
                cell.m_tagData.AllText = "";
                #endregion
            }
            LinkedList<Row> ListRows = cell.OwnerRow.OwnerTable.Rows;
            Row findRow = null;
            Cell findCell = UnderCell();
            LinkedListNode<Cell> findPosData;
            Row theSourceRow = null;
            // Each pass drops the carried cell into the place of the cell underneath, then picks
            // up the displaced cell and carries it further down. Example in column 2: source A is
            // in row 0, B is in row 1, and row 2 has no cell in that column. A's clone replaces B
            // in row 1, the loop ends carrying B, and B is then placed in row 2.
            while (findCell != null)
            {
                findRow = findCell.OwnerRow;
                findPosData = findRow.Cells.Find(findCell);
                cell.Owner = findRow;
                findRow.Cells.AddAfter(findPosData, cell);
                // The displaced cell is taken before its node is removed; its Owner stays findRow,
                // so its UnderCell search starts below that row.
                cell = findPosData.Value;
                findRow.Cells.Remove(findPosData);
                findCell = cell.UnderCell();
            }
            theSourceRow = cell.OwnerRow;
            LinkedListNode<Row> theNextRow = ListRows.Find(theSourceRow).Next;
            // The carried cell goes one row below the row it last occupied. When there is no such
            // row, a row is appended at the table's end. Unless bKeepTopPos is set, the table's
            // Top is then reduced by the source row's height. Because Top adds row heights
            // downward from Table.Top, this shifts every row up by that amount.
            if (theNextRow == null)
            {
                findRow = cell.OwnerRow.OwnerTable.InsertRowAfter(ListRows.Last.Value);
                findRow.Cells.AddLast(cell);
                cell.Owner = findRow;
                if (!bKeepTopPos)
                {
                    OwnerRow.OwnerTable.Top -= OwnerRow.Height;
                }
            }
            else
            {
                cell.Owner = theNextRow.Value;
                // Placing the cell before the first cell with a larger Index keeps the row in
                // ascending order; if no cell is larger, it goes last.
                LinkedListNode<Cell> findCellPos = theNextRow.Value.Cells.First;
                while (findCellPos != null)
                {
                    if (findCellPos.Value.Index > cell.Index)
                    {
                        theNextRow.Value.Cells.AddBefore(findCellPos, cell);
                        break;
                    }
                    findCellPos = findCellPos.Next;
                }
                if (findCellPos == null)
                {
                    theNextRow.Value.Cells.AddLast(cell);
                }
            }
            return returnCell;
        }

        /// <summary>
        ///插入单元格到源单元格的右下方，位置为整行下移，
        ///原位置的整行位置上移一行，一开始本行的整行数据为空
        /// </summary>
        /// <param name="strContent">内容为中文字符，为Null时表示不设置内容</param>
        /// <returns>插入的单元格为原单元格的克隆，如果返回Null表示插入失败</returns>
        public Cell Insert(string strContent, bool bKeepTopPos)
        {
            // A new row is inserted only when this is the first cell of its row; for any other
            // cell, the clone goes into the row that already follows. Calling Insert on a row's
            // cells from first to last therefore fills a single new row. Nothing in the target row
            // is shifted, and a cell already there with the same Index ends up after the new one.
            Row theRow = null;
            LinkedListNode<Row> otherRow;
            if (this == OwnerRow.Cells.First.Value)
            {
                theRow = OwnerRow.OwnerTable.InsertRowAfter(OwnerRow);
            }
            else
            {
                otherRow = OwnerRow.OwnerTable.Rows.Find(OwnerRow).Next;
                theRow = otherRow.Value;
            }

            LinkedListNode<Cell> findCellPos = theRow.Cells.First;
            while (findCellPos != null)
            {
                if (findCellPos.Value.Index >= this.Index)
                {
                    break;
                }
                findCellPos = findCellPos.Next;
            }
            Cell cell = Clone();
            cell.Owner = theRow;
            // Dropping the copied data makes a null strContent give an empty cell instead of a
            // copy of the source text.
            cell.m_tagData = null;
            if (strContent != null)
            {
                cell.m_tagData = new Data();
                cell.m_tagData.Text = strContent;
                cell.m_tagData.AllText = "";
            }
            if (findCellPos == null)
            {
                theRow.Cells.AddLast(cell);
            }
            else
            {
                theRow.Cells.AddBefore(findCellPos, cell);
            }

            return cell;
        }

        /// <summary>
        /// 绝对位置顶部坐标
        /// </summary>
        public double Top
        {
            // Starts from the table's Top and adds the height of every row above the owner row,
            // skipping hidden rows. Example: Table.Top 10 and rows above of height 15 and a hidden
            // 20 give 25.
            get
            {
                Table theTable = OwnerRow.OwnerTable;
                LinkedListNode<Row> theRow = theTable.Rows.Find(OwnerRow);
                double dist = theTable.Top;
                while (theRow.Previous != null)
                {
                    theRow = theRow.Previous;
                    dist += theRow.Value.Hidden ? 0 : theRow.Value.Height;
                }                
                return dist;
            }
        }

        /// <summary>
        /// 绝对位置的左侧坐标
        /// </summary>
        public double Left
        {
            get
            {
                Table theTable = OwnerRow.OwnerTable;
                ulong nMinColIndex = theTable.MinColumnIndex;
                double dist = theTable.Left;
                // Adds the widths of the columns from the table's first column up to the one
                // before this cell, passing an extra-column count in the same way Right passes
                // MergeAcross. Example: MinColumnIndex 1 and Index 4 call GetColumnWidth(1, 2).
                // The check stops the unsigned Index - nMinColIndex - 1 from wrapping when Index
                // is the first column.
                if (Index > nMinColIndex)
                {
                    dist += theTable.Columns.GetColumnWidth(nMinColIndex, Index - nMinColIndex - 1);
                }
                return dist;
            }
        }

        /// <summary>
        /// 绝对位置的右侧坐标
        /// </summary>
        public double Right
        {
            get
            {
                double right = OwnerRow.OwnerTable.Columns.GetColumnWidth(this.Index, this.MergeAcross);
                right += Left;
                return right;
            }
        }

        /// <summary>
        /// 绝对位置的底端坐标
        /// </summary>
        public double Bottom
        {
            get
            {
                // Adds to Top the height that the owner row's HeightMergeDown reports for this
                // cell's MergeDown span.
                double bottom = OwnerRow.HeightMergeDown(MergeDown);
                bottom += Top;
                return bottom;
            }
        }
        
        #endregion        

        #region 序列化

        /// <summary>
        /// After AttachChildren, each Data, Comment or NamedCell child moves from SubTags into its
        /// field. If there are several of one kind, the last one wins, and the final Clear drops
        /// children of any other kind.
        /// </summary>
        protected override void AttachAttribute()
        {
            AttachChildren();
            foreach (Tag tagSub in SubTags)
            {
                if (tagSub is Data)
                {
                    m_tagData = tagSub as Data;
                }
                else if (tagSub is Comment)
                {
                    m_tagComment = tagSub as Comment;
                }
                else if (tagSub is NamedCell)
                {
                    m_tagNamedCell = tagSub as NamedCell;
                }
            }
            SubTags.Clear();            
        }

        /// <summary>
        /// Reverses AttachAttribute: it pushes the children back into SubTags in the order data,
        /// comment, named cell, then nulls the fields. Until AttachAttribute runs again, Value
        /// reads as empty and Comment and NamedCell as null.
        /// </summary>
        protected override void DettachAttribute()
        {
            if (m_tagData != null)
            {
                SubTags.Add(m_tagData);
            }
            if (m_tagComment != null)
            {
                SubTags.Add(m_tagComment);
            }
            if (m_tagNamedCell != null)
            {
                SubTags.Add(m_tagNamedCell);
            }
            m_tagComment = null;
            m_tagData = null;
            m_tagNamedCell = null;
            DettachChildren();
        }

        protected override string ToXML(int nLayer)
        {
            StringBuilder sb = new StringBuilder(256);
            sb.Append('\t', nLayer);
            sb.Append("<Cell");
            sb.AppendFormat(" ss:Index=\"{0}\"", m_ulIndex);
            // Merge and optional string attributes are written only when set, so zero spans and
            // empty strings leave no attribute. The strings are escaped: a formula may hold quotes.
            if (m_ulMergeAcross > 0)
            {
                sb.AppendFormat(" ss:MergeAcross=\"{0}\"", m_ulMergeAcross);
            }
            if (m_ulMergeDown > 0)
            {
                sb.AppendFormat(" ss:MergeDown=\"{0}\"", m_ulMergeDown);
            }
            // StyleID is written on every call, escaped with SecurityElement.Escape instead of
            // ConvertToXmlValueString.
            sb.AppendFormat(" ss:StyleID=\"{0}\"", System.Security.SecurityElement.Escape(m_strStyleID));
            if (!string.IsNullOrEmpty(m_strPasteFormula))
            {
                sb.AppendFormat(" ss:PasteFormula=\"{0}\"", ConvertToXmlValueString(m_strPasteFormula));
            }
            if (!string.IsNullOrEmpty(m_strArrayRange))
            {
                sb.AppendFormat(" ss:ArrayRange=\"{0}\"", ConvertToXmlValueString(m_strArrayRange));
            }
            if (!string.IsNullOrEmpty(m_strFormula))
            {
                sb.AppendFormat(" ss:Formula=\"{0}\"", ConvertToXmlValueString(m_strFormula));
            }
            if (!string.IsNullOrEmpty(m_strHRef))
            {
                sb.AppendFormat(" ss:HRef=\"{0}\"", ConvertToXmlValueString(m_strHRef));
            }
            if (!string.IsNullOrEmpty(m_strHRefScreenTip))
            {
                sb.AppendFormat(" ss:HRefScreenTip=\"{0}\"", ConvertToXmlValueString(m_strHRefScreenTip));
            }
            sb.Append(">");
            sb.Append(ChildrenToXML(nLayer));
            sb.Append('\t', nLayer);
            sb.Append("</Cell>");

            return sb.ToString();
        }
        #endregion
    }
}
