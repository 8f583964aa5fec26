/*
 * Models a worksheet table: rows in a linked list, columns in a Columns collection, row and column
 * counts, default sizes, a style ID and a position in millimetres on the paper. AttachAttribute
 * builds the rows and columns from parsed sub-tags, filling gaps and expanding spans.
 * DettachAttribute moves them back into SubTags and drops both containers, so Rows and Columns are
 * null outside that attached state. Width and Height are derived from visible columns and rows,
 * and their setters rescale them proportionally. InsertRowAfter and RemoveRow renumber rows and
 * shift row references in the owning workbook's maps through SetIncreasement.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Pelretec.Excel.Mapping;

namespace Pelretec.Excel
{
    /// <summary>
    /// 表格。
    /// </summary>
    public class Table : Tag
    {
        /// <summary>
        /// 默认构造函数。
        /// </summary>
        public Table()
        {
        }
        /// <summary>
        /// 表格顶部是否包含一个完整的行。
        /// </summary>
        private bool m_bFullRows = true;
        /// <summary>
        /// 表格获取或设置一个值，该值指示表格顶部是否包含一个完整的行。
        /// </summary>
        public bool FullRows
        {
            get
            {
                return m_bFullRows;
            }
            set
            {
                m_bFullRows = value;
            }
        }

        /// <summary>
        /// 表格顶部是否包含一个完整的列。
        /// </summary>
        private bool m_bFullColumns = true;
        /// <summary>
        /// 表格获取或设置一个值，该值指示表格顶部是否包含完整的列。
        /// </summary>
        public bool FullColumns
        {
            get
            {
                return m_bFullColumns;
            }
            set
            {
                m_bFullColumns = value;
            }
        }

        /// <summary>
        /// 顶部单元格的行索引，从1开始。
        /// </summary>
        private ulong m_ulTopCell = 1;
        /// <summary>
        /// 表格获取或设置顶部单元格的行索引。
        /// </summary>
        public ulong TopCell
        {
            get
            {
                return m_ulTopCell;
            }
            set
            {
                m_ulTopCell = value;
            }
        }

        /// <summary>
        /// 左边单元格的列索引，从1开始。
        /// </summary>
        private ulong m_ulLeftCell = 1;
        /// <summary>
        /// 表格获取或设置左边单元格的列索引。
        /// </summary>
        public ulong LeftCell
        {
            get
            {
                return m_ulLeftCell;
            }
            set
            {
                m_ulLeftCell = value;
            }
        }

        /// <summary>
        /// 包含的行数。
        /// </summary>
        private ulong m_ulExpandedRowCount = 0;
        /// <summary>
        ///  表格获取或设置包含的行数。
        /// </summary>
        public ulong ExpandedRowCount
        {
            get
            {
                return m_ulExpandedRowCount;
            }
            set
            {
                m_ulExpandedRowCount = value;
            }
        }


        /// <summary>
        /// 包含的列数。
        /// </summary>
        private ulong m_ulExpandedColumnCount = 0;
        /// <summary>
        /// 表格获取或设置包含的列数。
        /// </summary>
        public ulong ExpandedColumnCount
        {
            get
            {
                return m_ulExpandedColumnCount;
            }
            set
            {
                m_ulExpandedColumnCount = value;
            }
        }


        /// <summary>
        /// 默认行高。
        /// </summary>
        private double m_dbDefaultRowHeight = 15;
        /// <summary>
        /// 表格获取或设置默认行高。
        /// </summary> 
        public double DefaultRowHeight
        {
            get
            {
                return m_dbDefaultRowHeight;
            }
            set
            {
                m_dbDefaultRowHeight = value;
            }
        }


        /// <summary>
        /// 默认列宽。
        /// </summary>
        private double m_dbDefaultColumnWidth = 54;
        /// <summary>
        /// 表格获取或设置默认列宽。
        /// </summary>
        public double DefaultColumnWidth
        {
            get
            {
                return m_dbDefaultColumnWidth;
            }
            set
            {
                m_dbDefaultColumnWidth = value;
            }
        }


        /// <summary>
        /// 样式ID。
        /// </summary>
        private string m_strStyleID = "Default";
        /// <summary>
        /// 表格获取或设置样式ID。
        /// </summary>
        public string StyleID
        {
            get
            {
                return m_strStyleID;
            }
            set
            {
                m_strStyleID = value;
            }
        }
        /// <summary>
        /// 行。
        /// </summary>
        private LinkedList<Row> m_linkRows;
        /// <summary>
        /// 表格获取行。
        /// </summary>
        public LinkedList<Row> Rows
        {
            get
            {
                return m_linkRows;
            }
        }

        /// <summary>
        /// 列。
        /// </summary>
        private Columns m_objColumns;
        /// <summary>
        /// 表格获取列。
        /// </summary>
        public Columns Columns
        {
            get
            {
                return m_objColumns;
            }
        }


        /// <summary>
        /// 表格获取隶属的工作簿。
        /// </summary>
        public Worksheet OwnerWorksheet
        {
            get
            {
                // Null when Owner is not a Worksheet; the Height setter and SetIncreasement
                // dereference it.
                return Owner as Worksheet;
            }
        }

        /// <summary> 
        /// 索引器。 
        /// </summary>
        /// <param name="row">行，从1开始。</param>
        /// <param name="column">列，从1开始。</param>
        /// <returns>单元格。</returns>
        public Cell this[ulong row, ulong column]
        {
            get
            {
                // Both indices are 1-based. The row is checked against the list length, but the
                // column's upper bound is found only by the cell scan below.
                if (row < 1 || column < 1 || row > (ulong)Rows.Count)
                    throw new IndexOutOfRangeException("Excel.Table[int, int]索引非法：["
                        + row + ',' + column + "]。");
                ulong uTempRow = row;
                ulong uTempColumn = column;
                LinkedListNode<Row> linkNodeRow = m_linkRows.First;
                // The empty-body loop takes row - 1 steps from the first node, so row 3 reaches
                // the third node; this is list position, not Row.Index.
                for (; row > 1 && linkNodeRow != null; row--, linkNodeRow = linkNodeRow.Next) ;
                Cell cell = null;
                // Cells are scanned in order, and the scan stops at the first Index above the
                // column, which relies on ascending Index. With cells at 1, 2 and 5, column 3
                // breaks at 5 and throws even within ExpandedColumnCount.
                foreach (Cell tempCell in linkNodeRow.Value.Cells)
                {
                    if (tempCell.Index == column)
                    {
                        cell = tempCell;
                        return cell;
                    }
                    if (tempCell.Index > column)
                    {
                        break;
                    }
                }
                // The message uses the saved copies because the walk above decremented row.
                throw new IndexOutOfRangeException("Excel.Table[int, int]列索引非法：["
                    + uTempRow + ',' + uTempColumn + "]。");
            }
        }
		/// <summary>
		/// 最小单元索引
		/// </summary>
        public ulong MinColumnIndex
        {
            get
            {
                // Starts at ExpandedColumnCount and is lowered by the first cell of each non-empty
                // row, taken as that row's lowest column. ExpandedColumnCount 8 with first cells
                // at 3 and 2 gives 2; with no cells at all the result stays 8.
                ulong index = ExpandedColumnCount;
                foreach (var row in this.Rows)
                {
                    if (row.Cells.Count > 0 && row.Cells.First.Value.Index < index)
                    {
                        index = row.Cells.First.Value.Index;
                    }
                }
                return index;
            }
        }

        /// <summary>
        /// 表格获取Worksheet内的第一个插入行的索引,如果不存在，为0
        /// </summary>
        private ulong m_nlFristInsertedRowIndex;
        /// <summary>
        /// 表格读取或设置Worksheet里的第一个插入行的索引，如果不存在，为0
        /// </summary>
        public ulong FristInsertedRowIndex
        {
            get
            {
                return m_nlFristInsertedRowIndex;
            }
            set
            {
                m_nlFristInsertedRowIndex = value;
            }
        }

        /// <summary>
        /// 表格上边距的位置（相对于画纸），单位：mm。
        /// </summary>
        private double m_dTop;
        /// <summary>
        /// 表格获取或设置上边距的位置（相对于画纸），单位：mm。
        /// </summary>
        public double Top
        {
            get
            {
                return m_dTop;
            }
            set
            {
                m_dTop = value;
            }
        }

        /// <summary>
        /// 表格左边距的位置（相对于画纸），单位：mm。
        /// </summary>
        private double m_dLeft;
        /// <summary>
        /// 表格获取或设置左边距的位置（相对于画纸），单位：mm。
        /// </summary>
        public double Left
        {
            get
            {
                return m_dLeft;
            }
            set
            {
                m_dLeft = value;
            }
        }

        /// <summary>
        /// 表格下边距的位置（相对于画纸）。
        /// </summary>
        public double Bottom
        {
            get
            {
                return Top + Height;
            }
            set
            {
                // Moving the bottom keeps Height and shifts Top: Height 50 and Bottom 200 give Top
                // 150.
                Top = value - Height;
            }
        }


        /// <summary>
        /// 表格获取或设置宽。
        /// </summary>
        public double Width
        {
            get
            {
                double dSum = 0;
                foreach (Column col in Columns)
                {
                    dSum += col.Hidden ? 0 : col.Width;
                }
                // Column slots counted by ExpandedColumnCount but having no Column object each add
                // DefaultColumnWidth. For example, visible widths 60 and 50, one hidden column of
                // 40, ExpandedColumnCount 5 and a default of 54 give 110 + 2 × 54 = 218.
                dSum += ((int)ExpandedColumnCount - Columns.Count) * DefaultColumnWidth;
                return dSum;
            }
            set
            {
                if (value <= 0)
                    throw new ArgumentException("设置表格的宽，参数非法！");

                double dOldWidth = Width;
                double dNewWidth = value;
                // Every column, hidden ones included, and DefaultColumnWidth are scaled by new
                // over old; resizing 218 to 327 gives a ratio of 1.5.
                double dRatio = dNewWidth / dOldWidth;
                double dSum = 0;
                Column colLast = null;
                foreach (Column col in Columns)
                {
                    col.Width *= dRatio;
                    // Hidden columns add nothing to the width, as in the getter.
                    dSum += col.Hidden ? 0 : col.Width;
                    colLast = col;
                }
                DefaultColumnWidth = dRatio * DefaultColumnWidth;
                dSum += ((int)ExpandedColumnCount - Columns.Count) * DefaultColumnWidth;
                // The last column absorbs whatever difference remains between the requested width
                // and the scaled sum, such as floating-point rounding, so the sum matches the
                // request when that column is visible.
                colLast.Width += dNewWidth - dSum;
            }
        }


        /// <summary>
        /// 表格获取或设置高。
        /// </summary>
        public double Height
        {
            get
            {
                double dSum = 0;
                foreach (Row row in Rows)
                {
                    // Unlike Width, rows missing from the list add no default height; only visible
                    // rows in Rows count.
                    dSum += row.Hidden ? 0 : row.Height;
                }
                return dSum;
            }
            set
            {
                if (value <= 0)
                    throw new ArgumentException("设置表格的高，参数非法！");
                // When the worksheet's HasMutiSchema is true, the value is validated but nothing
                // changes.
                if (!OwnerWorksheet.HasMutiSchema)
                {
                    double dOldHeight = Height;
                    double dNewHeight = value;
                    // Example: visible rows of 15, 15 and 20 (total 50) set to 100 give ratio 2
                    // and heights 30, 30 and 40; hidden rows are scaled too.
                    double dRatio = dNewHeight / dOldHeight;
                    double dSum = 0;
                    Row rowLast = null;
                    foreach (Row row in Rows)
                    {
                        row.Height *= dRatio;
                        // Hidden rows add nothing to the height, as in the getter.
                        dSum += row.Hidden ? 0 : row.Height;
                        rowLast = row;
                    }
                    // The last row takes any leftover difference so the total matches the
                    // requested height.
                    rowLast.Height += dNewHeight - dSum;
                }
            }
        }

        protected override void AttachAttribute()
        {
            // Fresh containers are created on each attach, so rows and columns from an earlier
            // attach are discarded.
            m_linkRows = new LinkedList<Row>();
            m_objColumns = new Columns(this);
            //添加子级
            AttachChildren();
             //添加行列信息
            foreach (Tag tag in this.SubTags)
            {
                // Sub-tags are handled in document order; tags other than Column and Row are not
                // kept by this class once SubTags is cleared.
                if (tag is Column)
                {
                    AttachAddColumn((Column)tag);
                }
                else if (tag is Row)
                {
                    AttachAddRow((Row)tag);
                }
            }

            //规整指定范围内的行列到内部链表
            {
                //补全缺失的列对象
                if (m_objColumns.Count == 0)
                {
                    //补全缺失的列对象
                    for (ulong ulIndex = 1; ulIndex <= ExpandedColumnCount; ulIndex++)
                    {
                        // Default columns 1..ExpandedColumnCount are created only when no Column
                        // tag was read. If some were read but fewer than ExpandedColumnCount, the
                        // missing slots are covered by the DefaultColumnWidth term in Width.
                        Column col = new Column();
                        col.Index = ulIndex;
                        col.Owner = this;
                        col.Width = DefaultColumnWidth;
                        m_objColumns.Add(col);
                    }
                }
            }

            //为了省内存而清除引用
            this.SubTags.Clear();
        }

        private void AttachAddRow(Row row)
        {
            //规整行索引
            if (row.Index == 0)
            {
                // An Index of 0 means the row carried no explicit index, so it takes the next
                // position: with 2 rows already present it becomes 3.
                row.Index = (ulong)m_linkRows.Count + 1;
            }

            //补全缺失的行对象
            ulong ulCurrentRowCount = (ulong)m_linkRows.Count;
            // Rows skipped by an explicit index are created with DefaultRowHeight, so adding Index
            // 5 after 2 rows inserts rows 3 and 4 first.
            for (ulong uIndex = ulCurrentRowCount + 1; uIndex < row.Index; uIndex++)
            {
                Row currentRow = new Row();
                currentRow.Index = uIndex;
                currentRow.Height = DefaultRowHeight;
                currentRow.Owner = this;
                m_linkRows.AddLast(currentRow);
            }
            m_linkRows.AddLast(row);

            //根据重复数寻找对应的Row/Cell
            ulong ulRepeatCount = row.Index + row.Span;
            // Span counts extra copies: Index 4 with Span 2 gives ulRepeatCount 6 and clones
            // numbered 5 and 6. Span is zeroed before the clones are made.
            row.Span = 0;
            for (ulong uIndex = row.Index + 1; uIndex <= ulRepeatCount; uIndex++)
            {
                Row newRow = row.Clone();
                newRow.Index = uIndex;
                m_linkRows.AddLast(newRow);
            }
            row.Span = 0;
        }

        private void AttachAddColumn(Column column)
        {
            //规整列索引
            if (column.Index == 0)
            {
                // Columns follow the same rules as rows: Index 0 takes the next position, gaps get
                // DefaultColumnWidth, and Span adds numbered clones. Index 2 with Span 1 and no
                // earlier columns yields columns 1, 2 and 3.
                column.Index = (ulong)m_objColumns.Count + 1;
            }
            //补全缺失的列对象
            ulong ulCurrentColumnCount = (ulong)m_objColumns.Count;
            for (ulong uIndex = ulCurrentColumnCount + 1; uIndex < column.Index; uIndex++)
            {
                Column currentColumn = new Column();
                currentColumn.Index = uIndex;
                currentColumn.Width = DefaultColumnWidth;
                currentColumn.Owner = this;
                m_objColumns.Add(currentColumn);
            }
            m_objColumns.Add(column);
            //根据重复数寻找对应的Row/Cell
            ulong ulRepeatCount = column.Index + column.Span;
            column.Span = 0;
            for (ulong uIndex = column.Index + 1; uIndex <= ulRepeatCount; uIndex++)
            {
                Column newcolumn = column.Clone();
                newcolumn.Index = uIndex;
                m_objColumns.Add(newcolumn);
            }
        }

        protected override void DettachAttribute()
        {
            
            // Each column is inserted before the first Column sub-tag with a larger Index, or
            // appended when there is none; with Column 1 and Column 3 present, Column 2 goes
            // between them.
            foreach (Column col in m_objColumns)
            {
                int count = 0;
                foreach (Tag tag in this.SubTags)
                {
                    if (tag is Column && (tag as Column).Index > col.Index)
                        break;
                    count++;
                }
                if (count >= this.SubTags.Count)
                {
                    this.SubTags.Add(col);
                }
                else
                {
                    this.SubTags.Insert(count, col);
                }
            }
            //正式Tag清理
            foreach (Row row in m_linkRows)
            {
                // Rows are appended after the columns in list order; gap-filled and span-cloned
                // rows are written back as separate rows.
                this.SubTags.Add(row);
            }
            m_linkRows.Clear();
            // Rows and Columns are null from here until the next AttachAttribute.
            m_linkRows = null;
            m_objColumns = null;

            DettachChildren();
        }

        protected override string ToXML(int nLayer)
        {
            StringBuilder sb = new StringBuilder(1024);
            sb.Append('\t', nLayer);
            sb.Append("<Table");
            // The stored ExpandedColumnCount and ExpandedRowCount are written as they are, not
            // recounted from Columns and Rows.
            sb.AppendFormat(" ss:ExpandedColumnCount=\"{0}\"", m_ulExpandedColumnCount);
            sb.AppendFormat(" ss:ExpandedRowCount=\"{0}\"", m_ulExpandedRowCount);
            sb.AppendFormat(" x:FullColumns=\"{0}\"", m_bFullColumns ? "1" : "0");
            sb.AppendFormat(" x:FullRows=\"{0}\"", m_bFullRows ? "1" : "0");
            // Invariant culture keeps the decimal point a period, so 13.5 is written as 13.5 under
            // any current culture.
            sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, " ss:DefaultColumnWidth=\"{0}\"", m_dbDefaultColumnWidth);
            sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, " ss:DefaultRowHeight=\"{0}\"", m_dbDefaultRowHeight);
            // StyleID is omitted when it equals Default, and LeftCell and TopCell are omitted
            // unless above 1.
            if (m_strStyleID != "Default")
            {
                sb.AppendFormat(" ss:StyleID=\"{0}\"", System.Security.SecurityElement.Escape(m_strStyleID));
            }
            if (m_ulLeftCell > 1)
            {
                sb.AppendFormat(" ss:LeftCell=\"{0}\"", m_ulLeftCell);
            }
            if (m_ulTopCell > 1)
            {
                sb.AppendFormat(" ss:TopCell=\"{0}\"", m_ulTopCell);
            }
            sb.Append(">");
            sb.Append(ChildrenToXML(nLayer));
            sb.Append('\t', nLayer);
            sb.Append("</Table>");
            return sb.ToString();
        }

        /// <summary>
        /// 修剪表格，删除nIndexMin之前和nIndexMax之后的行。
        /// 注：输入的索引值是从1开始编址
        /// </summary>
        /// <param name="nIndexMin">保留的最小索引值</param>
        /// <param name="nIndexMax">保留的最大索引值</param>
        public void Trim(int nIndexMin, int nIndexMax)
        {
            // node moves FristInsertedRowIndex - 1 steps, landing on the row at that 1-based
            // position; 0 or 1 leaves it on the first row, and rows before it are kept.
            LinkedListNode<Pelretec.Excel.Row> node = Rows.First;
            for (ulong k = 1; k < this.FristInsertedRowIndex; k++)
            {
                node = node.Next;
            }

            //裁剪头部
            for (int i = (int)Math.Max(this.FristInsertedRowIndex, 1); i < nIndexMin; i++)
            {
                // Removes rows from FristInsertedRowIndex up to nIndexMin - 1, an index of 0
                // counting as 1 as above. Example: FristInsertedRowIndex 1 and nIndexMin 3 remove
                // rows 1 and 2.
                var nextNode = node.Next;
                Rows.Remove(node);
                node = nextNode;
            }
            //裁剪尾部
            // 跳过保留的行
            for (int i = nIndexMin; i <= nIndexMax; i++)
            {
                // This advances nIndexMax - nIndexMin + 1 times, leaving node on the first row
                // after the kept range, or null when the list ends first. Example: with 10 rows,
                // FristInsertedRowIndex 1 and range 3..5, rows 1 and 2 go, node moves from old row
                // 3 to old row 6, and rows 6 to 10 are removed.
                node = node.Next;
                if (node == null)
                {
                    break;
                }
            }
            //删除其它行
            while (node != null)
            {
                // The next node is saved before removal, since a removed node no longer links into
                // the list.
                var nextNode = node.Next;
                Rows.Remove(node);
                node = nextNode;
            }
        }

        /// <summary>
        /// 删除行。
        /// </summary>
        /// <param name="row">要删除的行。</param>
        public void RemoveRow(Row row)
        {
            RemoveRow(row.Index);
        }

        /// <summary>
        /// 删除行。
        /// </summary>
        /// <param name="uIndex">行的索引,从1开始。</param>
        public void RemoveRow(ulong uIndex)
        {
            // ulong.MaxValue marks that no row with uIndex was found, which skips the map update.
            ulong ulCurrent = ulong.MaxValue;
            LinkedListNode<Row> rowNode = Rows.First;
            while (rowNode != null)
            {
                // Rows are matched by Index, not position. After removal the following rows are
                // renumbered from uIndex upward, so removing 4 of rows 1..6 turns 5 and 6 into 4
                // and 5. The inner loop runs to the end, which also ends the outer loop.
                if (rowNode.Value.Index == uIndex)
                {
                    LinkedListNode<Row> rowNextNode = rowNode.Next;
                    Rows.Remove(rowNode);
                    ExpandedRowCount--;
                    rowNode = rowNextNode;
                    ulCurrent = uIndex;
                    while (rowNode != null)
                    {
                        rowNode.Value.Index = ulCurrent++;
                        rowNode = rowNode.Next;
                    }
                }
                if (rowNode != null)
                {
                    rowNode = rowNode.Next;
                }
            }
            if (ulCurrent != ulong.MaxValue)
            {
                // Map references on this sheet at or after uIndex move up one row, so IndexRow 6
                // becomes 5.
                SetIncreasement(uIndex, -1);
            }
        }

        /// <summary>
        /// 插入行。
        /// </summary>
        /// <param name="row">新行插入到该行的后面，需要读取它的index属性。</param>
        /// <returns>如果操作成功则返回新插入的行，否则返回null。</returns>
        public Row InsertRowAfter(Row row)
        {
            return InsertRowAfter(row.Index);
        }

        /// <summary>
        /// 插入行。
        /// </summary>
        /// <param name="uIndex">新行插入到该索引的行的后面，从1开始。</param>
        /// <returns>如果操作成功则返回新插入的行，否则返回null。</returns>
        public Row InsertRowAfter(ulong uIndex)
        {
            Row newRow = null;

            for (LinkedListNode<Row> rowNode = Rows.First; rowNode != null; rowNode = rowNode.Next)
            {
                if (rowNode.Value.Index == uIndex)
                {
                    // The new row copies only the height of the row it follows; its Index is set
                    // by the renumbering below.
                    newRow = new Row();
                    newRow.Owner = this;
                    newRow.Height = rowNode.Value.Height;
                    Rows.AddAfter(rowNode, newRow);
                    ExpandedRowCount++;
                    // rowNode now points at the new row, so numbering starts there: inserting
                    // after 3 in rows 1..5 makes the new row 4, and old rows 4 and 5 become 5 and
                    // 6.
                    rowNode = rowNode.Next;
                    ulong ulIndex = uIndex;
                    while (rowNode != null)
                    {
                        rowNode.Value.Index = ++ulIndex;
                        rowNode = rowNode.Next;
                    }
                    break;
                }
            }
            // When no row has uIndex, null is returned and neither ExpandedRowCount nor the maps
            // change.
            if (newRow != null)
            {
                SetIncreasement(uIndex, 1);
            }
            return newRow;
        }

        /// <summary>
        /// 所有映射引用的行+1或-1
        /// </summary>
        /// <param name="uIndex">行号</param>
        /// <param name="nIncreasement">+1/-1</param>
        private void SetIncreasement(ulong uIndex, int nIncreasement)
        {
            // A zero step is a no-op.
            if (nIncreasement == 0)
            {
                return;
            }
            // 调节所有引用的行
            foreach (var map in this.OwnerWorksheet.OwnerWorkBook.MapInfo.Maps)
            {
                foreach (var en in map.Entrys)
                {
                    // Only entries whose range names this worksheet are adjusted, and uIndex is
                    // compared as an int.
                    if (en.Range.SheetName != this.OwnerWorksheet.Name)
                        continue;

                    if (en.Range.IndexRow >= (int)uIndex)
                    {
                        en.Range.IndexRow += nIncreasement;
                        // A table-type entry moves its header range by the same amount, decided by
                        // its data range's row alone.
                        if (en.Type == EntryType.table)
                        {
                            en.HeaderRange.IndexRow += nIncreasement;
                        }
                    }
                }
            }
        }

        public Table Clone()
        {
            // MemberwiseClone copies every field, including Owner. SubTags, Columns and Rows are
            // then replaced with new containers, so the copy does not share those containers with
            // this table. Clone needs the attached state, since both containers are read here.
            Table newTable = (Table)this.MemberwiseClone();
            newTable.m_SubTags = new List<Tag>();
            newTable.m_objColumns = this.m_objColumns.Clone();
            newTable.m_objColumns.Owner = newTable;
            foreach (Column col in newTable.m_objColumns)
            {
                // Each cloned column, and below each cloned row, is re-owned by the new table; the
                // table's own Owner still points to the same worksheet.
                col.Owner = newTable;
            }
            newTable.m_linkRows = new LinkedList<Row>();
            foreach (Row row in this.m_linkRows)
            {
                Row newRow = row.Clone();
                newRow.Owner = newTable;
                newTable.m_linkRows.AddLast(newRow);
            }
            return newTable;
        }
    }
}
