/*
 * Extends DataGridView with programmatic sorting on one or more columns, row filtering by selected
 * cell values or by a regular expression, clipboard copy and paste, and right-click menus for row
 * headers, column headers and cells. Behaviour depends on whether DataSource is set. In bound
 * mode, sorting, copying and pasting go through the IBindingList or IBindingListView of the
 * source. In unbound mode, rows get a RowTag holding a creation index and a linked item from
 * Model, and Exchanger copies values between rows and items. The row event overrides keep Model in
 * step with the rows, gated by the Turn_*_Monitor_On flags, which UpdateView and ClearColumns
 * switch off while they rebuild rows or columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Pelretec.Forms
{
    /// <summary>
    /// 简单的 DataGridView。
    /// </summary>
    /// <remarks>
    /// <list type="number">
    /// <item><description>提供了为列排序的功能（根据 Columns 的 SortMode 属性而定）。</description></item>
    /// <item><description>允许用户自定义绑定数据源或者绑定静态数据到数据表中，并且允许用户自定义各项参数。</description></item>
    /// <item><description>重新定义了 RowsAdded 和 ValidateRow 事件的，用于同步数据表中数据项与实际数据项的值（如果绑定了数据源则不需要同步）。</description></item>
    /// <item><description>可以显示数据的类型并支持连续输入一整行数据。</description></item>
    /// <item><description>支持使用快捷键实现复制和粘贴。</description></item>
    /// <item><description>支持通过右键菜单实现对当前选中的行进行增、删、改等操作。</description></item>
    /// </list>
    /// </remarks>
    public class SimpleDataGridView : DataGridView
    {
        #region RowTag Class

        /// <summary>
        /// 为 DataGridViewRow 类内嵌的附加内部信息，能方便实现数据的管理。
        /// </summary>
        /// <remarks>
        /// <para>Index 属性主要用于排序。</para>
        /// <para>Tag 属性用于关联数据行对象。</para>
        /// </remarks>
        public class RowTag
        {
            /// <summary>
            /// Leaves Index at -1 and Tag null, so the write-once Index can still be assigned later
            /// by AttachTagToRow.
            /// </summary>
            public RowTag()
            {
            }

            /// <summary>
            /// Binds an item without an index; AttachTagToRow later gives such a tag its index
            /// because Index is still -1.
            /// </summary>
            public RowTag(object aTag)
            {
                Tag = aTag;
            }

            /// <summary>
            /// Used by NewRowTag(item), which binds the item and the next creation index in one
            /// step.
            /// </summary>
            public RowTag(object aTag, int aIndex)
            {
                Tag = aTag;
                Index = aIndex;
            }

            /// <summary>
            /// Used by NewRowTag() for rows that have no item yet; Tag stays null until UpdateModel
            /// or OnRowsAdded links one.
            /// </summary>
            public RowTag(int aIndex)
            {
                Index = aIndex;
            }

            /// <summary>
            /// 返回 RowTag 类内部保存了的 Tag。
            /// </summary>
            /// <param name="row">包含在数据项集合中的数据行。</param>
            public static object GetUserTag(DataGridViewRow row)
            {
                // Returns null both when the row carries no RowTag and when its RowTag holds no
                // item, so callers cannot tell the two cases apart.
                RowTag tag = GetInternalTag(row);
                if (tag != null)
                    return tag.Tag;
                else
                    return null;
            }

            /// <summary>
            /// 获取 RowTag 对象。
            /// </summary>
            public static RowTag GetInternalTag(DataGridViewRow row)
            {
                // The as-cast turns a null Tag or a Tag of any other type into null instead of
                // throwing.
                return row.Tag as RowTag;
            }

            /// <summary>
            /// 附着 Tag 对象到数据行。
            /// </summary>
            /// <param name="row">数据行。</param>
            /// <param name="theTag">需要附着的对象。</param>
            public static void AttachUserTag(DataGridViewRow row, object theTag)
            {
                // Precondition: the row must already carry a RowTag, as set by AttachTagToRow or
                // AddRow; otherwise GetInternalTag yields null and this line throws
                // NullReferenceException.
                GetInternalTag(row).Tag = theTag;
            }

            /// <summary>
            /// 行索引（只读）。
            /// </summary>
            public int Index
            {
                // Returns -1 until a value is assigned.
                get { return m_Index; }
                // Write-once: the first assignment sticks and any later one throws
                // InvalidOperationException, even with the same value. Assigning -1 leaves the
                // slot open, so another assignment is still allowed after it.
                set
                {
                    if (m_Index == -1)
                        m_Index = value;
                    else
                        throw new InvalidOperationException();
                }
            }
            /// <summary>
            /// -1 marks an unassigned index. AttachTagToRow tests Index &lt; 0 to fill it from the
            /// grid's LastIndex counter, so real indices start at 0.
            /// </summary>
            private int m_Index = -1;
            /// <summary>
            /// The linked item. In unbound mode this is the object Exchanger reads from and writes
            /// to; it may be null until UpdateModel or OnRowsAdded creates one.
            /// </summary>
            public object Tag;
        }
        #endregion

        #region ColumnTag Class

        /// <summary>
        /// 为 DataGridViewColumn 类内嵌的附加内部信息，主要用于辅助实现数据的管理。
        /// </summary>
        public class ColumnTag
        {
            public ColumnTag()
            {
            }

            public ColumnTag(bool userAddedOrNot, bool allowUserToDeleteMe)
            {
                IsUserAdded = userAddedOrNot;
                AllowUserToDelete = allowUserToDeleteMe;
            }

            /// <summary>
            /// 新建包含 ColumnTag 的文本框列。
            /// </summary>
            public static DataGridViewTextBoxColumn NewTextBoxColumn()
            {
                // Neither user-added nor deletable, so MenuItem_RemoveColumns_Click leaves such
                // columns in place.
                return NewTextBoxColumn(false, false);
            }

            /// <summary>
            /// 新建包含 ColumnTag 的文本框列。
            /// </summary>
            /// <param name="userAddedOrNot">是否是用户添加的列。</param>
            /// <param name="allowUserToDeleteIt">允许用户删除此列。</param>
            public static DataGridViewTextBoxColumn NewTextBoxColumn(bool userAddedOrNot, bool allowUserToDeleteIt)
            {
                DataGridViewTextBoxColumn aColumn = new DataGridViewTextBoxColumn();
                // Replaces any existing Tag on the new column with a fresh ColumnTag.
                aColumn.Tag = new ColumnTag(userAddedOrNot, allowUserToDeleteIt);
                // Programmatic mode shows no built-in sort on a header click; rows are sorted only
                // through the context menus. OnColumnAdded enforces the same mode for every
                // column.
                aColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                return aColumn;
            }

            /// <summary>
            /// 新建包含 ColumnTag 的组合框列。
            /// </summary>
            public static DataGridViewComboBoxColumn NewComboBoxColumn()
            {
                return NewComboBoxColumn(false, false);
            }

            /// <summary>
            /// 新建包含 ColumnTag 的组合框列。
            /// </summary>
            /// <param name="userAddedOrNot">是否是用户添加的列。</param>
            /// <param name="allowUserToDeleteIt">允许用户删除此列。</param>
            public static DataGridViewComboBoxColumn NewComboBoxColumn(bool userAddedOrNot, bool allowUserToDeleteIt)
            {
                DataGridViewComboBoxColumn aColumn = new DataGridViewComboBoxColumn();
                aColumn.Tag = new ColumnTag(userAddedOrNot, allowUserToDeleteIt);
                aColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                return aColumn;
            }

            /// <summary>
            /// 新建包含 ColumnTag 的复选框列。
            /// </summary>
            public static DataGridViewCheckBoxColumn NewCheckBoxColumn()
            {
                return NewCheckBoxColumn(false, false);
            }

            /// <summary>
            /// 新建包含 ColumnTag 的复选框列。
            /// </summary>
            /// <param name="userAddedOrNot">是否是用户添加的列。</param>
            /// <param name="allowUserToDeleteIt">允许用户删除此列。</param>
            public static DataGridViewCheckBoxColumn NewCheckBoxColumn(bool userAddedOrNot, bool allowUserToDeleteIt)
            {
                DataGridViewCheckBoxColumn aColumn = new DataGridViewCheckBoxColumn();
                aColumn.Tag = new ColumnTag(userAddedOrNot, allowUserToDeleteIt);
                aColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                return aColumn;
            }

            /// <summary>
            /// 判断列是否是由用户允许添加的。
            /// </summary>
            /// <param name="aColumn">要判断的列。</param>
            /// <returns>是用户添加的则返回 true。</returns>
            public static bool IsColumnUserAdded(DataGridViewColumn aColumn)
            {
                // Columns without a ColumnTag, such as those generated for a data source, count as
                // not user-added.
                ColumnTag Tag = GetColumnTag(aColumn);
                if (Tag == null)
                    return false;
                else
                    return Tag.IsUserAdded;
            }

            /// <summary>
            /// 判断是否允许用户删除列。
            /// </summary>
            /// <param name="aColumn">要判断的列。</param>
            /// <returns>允许用户删除则返回 true。</returns>
            public static bool DoesColumnAllowUserToDelete(DataGridViewColumn aColumn)
            {
                // A missing ColumnTag counts as not deletable, so only columns built through the
                // factories with allowUserToDeleteIt true can be removed from the menu.
                ColumnTag Tag = GetColumnTag(aColumn);
                if (Tag == null)
                    return false;
                else
                    return Tag.AllowUserToDelete;
            }

            /// <summary>
            /// 返回附加到列上的 ColumnTag 对象。
            /// </summary>
            /// <param name="aColumn">要返回 ColumnTag 对象的列。</param>
            /// <returns>附加的 ColumnTag 对象。</returns>
            /// <remarks>
            /// <para>如果没有附加的 ColumnTag 对象则返回null</para>
            /// </remarks>
            public static ColumnTag GetColumnTag(DataGridViewColumn aColumn)
            {
                // The as-cast returns null for a null Tag or a Tag of another type, which the two
                // predicates above treat as false.
                return aColumn.Tag as ColumnTag;
            }

            /// <summary>
            /// 附加 ColumnTag 到指定的列。
            /// </summary>
            /// <param name="aColumn">要附加 ColumnTag 对象的列。</param>
            public void AttachToColumn(DataGridViewColumn aColumn)
            {
                // Overwrites whatever the column's Tag held before.
                aColumn.Tag = this;
            }

            /// <summary>
            /// Set only through the constructor or by direct field access; nothing in this class
            /// changes it afterwards.
            /// </summary>
            public bool IsUserAdded;
            /// <summary>
            /// Read by DoesColumnAllowUserToDelete, which MenuItem_RemoveColumns_Click checks for
            /// each selected column.
            /// </summary>
            public bool AllowUserToDelete;
            /// <summary>
            /// Extra slot for caller data; nothing in this class reads it.
            /// </summary>
            public object Tag;
        }
        #endregion

        #region RowComparer Class

        /// <summary>
        /// 行比较器。
        /// </summary>
        public class RowComparer : SimpleDataGridViewColumnCollection, IComparer
        {
            #region Constructor/Destructor

            /// <summary>
            /// Starts with no key columns and an ascending modifier of 1. With no key columns,
            /// Compare returns 0 for any two distinct rows.
            /// </summary>
            public RowComparer()
                : base()
            {
            }

            /// <summary>
            /// A null collection throws InvalidOperationException. The key columns are the selected
            /// columns in reversed enumeration order, and the list order decides which column is
            /// the primary key.
            /// </summary>
            public RowComparer(DataGridViewSelectedColumnCollection aCriterion, SortOrder theSortOrder)
            {
                if (aCriterion == null)
                    throw new InvalidOperationException();
                // The base list is filled before SortOrder is set; the two steps are independent.
                SetBySelectedColumns(aCriterion);
                SortOrder = theSortOrder;
            }

            /// <summary>
            /// Builds the key list from the distinct owning columns of the selected cells, which
            /// MenuItem_CellSortAscending_Click and MenuItem_CellSortDescending_Click rely on.
            /// </summary>
            public RowComparer(DataGridViewSelectedCellCollection aCriterion, SortOrder theSortOrder)
            {
                if (aCriterion == null)
                    throw new InvalidOperationException();
                SetBySelectedCells(aCriterion);
                SortOrder = theSortOrder;
            }
            #endregion

            #region IComparer Members

            /// <summary>
            /// DataGridView.Sort(IComparer) calls this for pairs of rows. Columns are tried in list
            /// order and the first nonzero result wins. Example: keys [A, B], ascending, rows (1,
            /// "x") and (1, "y"): A ties at 0, B compares "x" with "y", which is negative, so the
            /// first row goes first.
            /// </summary>
            public virtual int Compare(object x, object y)
            {
                // Same reference, including both null, is equal.
                if (x == y)
                    return 0;
                // A null sorts before a non-null when ascending and after it when descending; with
                // modifier 0 both branches return 0.
                if (x == null)
                    return -SortOrderModifier;
                if (y == null)
                    return SortOrderModifier;

                // Anything other than two DataGridViewRow objects throws ArgumentException.
                DataGridViewRow rowThis = x as DataGridViewRow;
                DataGridViewRow rowThat = y as DataGridViewRow;
                if (rowThis == null || rowThat == null)
                    throw new ArgumentException();

                int nSortOrderResult = 0;
                // One ValueComparer carries the modifier, so the direction is applied to each cell
                // comparison rather than to the final result.
                ValueComparer cmp = new ValueComparer(SortOrderModifier);
                foreach (DataGridViewColumn aColumn in this)
                {
                    // Cells are looked up by column Index, so every key column must belong to the
                    // grid whose rows are compared.
                    nSortOrderResult = cmp.Compare(rowThis.Cells[aColumn.Index].Value, rowThat.Cells[aColumn.Index].Value);
                    if (nSortOrderResult != 0)
                        return nSortOrderResult;
                }
                return 0;
            }
            #endregion


            /// <summary>
            /// Maps the modifier back: 1 is Ascending, -1 is Descending, and anything else is None.
            /// </summary>
            public SortOrder SortOrder
            {
                get
                {
                    if (SortOrderModifier == 1)
                        return SortOrder.Ascending;
                    else if (SortOrderModifier == -1)
                        return SortOrder.Descending;
                    else
                        return SortOrder.None;
                }
                // SortOrder.None sets modifier 0. ValueComparer then multiplies every result by 0,
                // so all rows compare equal and the sort has no effect on their relative order.
                set
                {
                    if (value == SortOrder.Ascending)
                        SortOrderModifier = 1;
                    else if (value == SortOrder.Descending)
                        SortOrderModifier = -1;
                    else
                        SortOrderModifier = 0;
                }
            }

            /// <summary>
            /// 1, -1 or 0; it is multiplied into every comparison result and also decides which
            /// glyph SortOnUnbindingMode shows.
            /// </summary>
            protected int SortOrderModifier = 1;
        }

        /// <summary>
        /// Adds a tie-break to RowComparer: rows whose key values are equal are ordered by their
        /// RowTag creation index, in the same direction as the sort.
        /// </summary>
        private class PrivateRowComparer : RowComparer
        {
            public PrivateRowComparer(DataGridViewSelectedColumnCollection aCriterion, SortOrder theSortOrder)
                : base(aCriterion, theSortOrder)
            {
            }

            public PrivateRowComparer(DataGridViewSelectedCellCollection aCriterion, SortOrder theSortOrder)
                : base(aCriterion, theSortOrder)
            {
            }

            public override int Compare(object x, object y)
            {
                // The base has already handled nulls, identical references and non-row arguments,
                // so only rows with equal key values go on to the tie-break.
                int nSortOrderResult = base.Compare(x, y);
                if (nSortOrderResult != 0)
                    return nSortOrderResult;

                // Safe casts: the base has thrown for non-row arguments, and reached this point
                // for nulls only when it returned nonzero.
                DataGridViewRow rowThis = x as DataGridViewRow;
                DataGridViewRow rowThat = y as DataGridViewRow;
                RowTag tagThis = RowTag.GetInternalTag(rowThis);
                RowTag tagThat = RowTag.GetInternalTag(rowThat);

                // The same tag object, or no tag on either row, counts as a tie.
                if (tagThis == tagThat)
                    return 0;
                if (tagThis == null)
                    return -SortOrderModifier;
                if (tagThat == null)
                    return SortOrderModifier;

                // Indices come from the grid's LastIndex counter and reflect creation order.
                // Example, descending: indices 3 and 7 give -(-1) = 1, so the row created later
                // comes first.
                int indexThis = tagThis.Index;
                int indexThat = tagThat.Index;
                if (indexThis < indexThat)
                    return -SortOrderModifier;
                else if (indexThis > indexThat)
                    return SortOrderModifier;
                else
                    return 0;
            }
        }

        #endregion

        /// <summary>
        /// 值比较器。
        /// </summary>
        private class ValueComparer : IComparer
        {
            /// <summary>
            /// Any order other than Descending, None included, gives modifier 1 here, unlike
            /// RowComparer.SortOrder, which maps None to 0.
            /// </summary>
            public ValueComparer(SortOrder theSortOrder)
            {
                if (theSortOrder == SortOrder.Descending)
                    SortOrderModifier = -1;
                else
                    SortOrderModifier = 1;
            }

            /// <summary>
            /// Takes the modifier as it is, so RowComparer's 0 passes through and turns every
            /// result into 0.
            /// </summary>
            public ValueComparer(int theSortOrderModifier)
            {
                SortOrderModifier = theSortOrderModifier;
            }
            #region IComparer Members

            /// <summary>
            /// Fallback chain: same reference, nulls, Equals, the IComparable of x, the IComparable
            /// of y with the sign reversed, and finally the ToString texts. Example: the strings
            /// "5" and "12" compare as text, so "12" sorts before "5" ascending, while the ints 5
            /// and 12 sort numerically.
            /// </summary>
            public int Compare(object x, object y)
            {
                if (x == y)
                    return 0;
                if (x == null)
                    return -SortOrderModifier;
                if (y == null)
                    return SortOrderModifier;
                // Values that are equal by Equals return 0 before any CompareTo is tried.
                if (x.Equals(y))
                    return 0;

                // CompareTo receives y as it is. Built-in types such as int throw
                // ArgumentException for an argument of another type, and the exception passes
                // through Sort to the menu handler's catch.
                IComparable cmpThis = x as IComparable;
                if (cmpThis != null)
                    return SortOrderModifier * cmpThis.CompareTo(y);

                // Reached only when x is not IComparable; the sign is flipped so that the result
                // still means x compared with y.
                IComparable cmpThat = y as IComparable;
                if (cmpThat != null)
                    return -SortOrderModifier * cmpThat.CompareTo(x);

                // Culture-aware string comparison of the two ToString results, used when neither
                // value is IComparable.
                return SortOrderModifier * x.ToString().CompareTo(y.ToString());
            }
            #endregion

            /// <summary>
            /// Overwritten by both constructors.
            /// </summary>
            private int SortOrderModifier = 1;
        }

        #region SimpleDataGridViewColumnCollection Class
        /// <summary>
        /// Ordered list of grid columns used as sort keys; the list order is the key priority that
        /// RowComparer walks.
        /// </summary>
        public class SimpleDataGridViewColumnCollection : List<DataGridViewColumn>
        {
            public SimpleDataGridViewColumnCollection()
            {
            }

            /// <summary>
            /// A null collection throws InvalidOperationException, as in RowComparer.
            /// </summary>
            public SimpleDataGridViewColumnCollection(DataGridViewSelectedColumnCollection aCriterion)
            {
                if (aCriterion == null)
                    throw new InvalidOperationException();
                SetBySelectedColumns(aCriterion);
            }

            public SimpleDataGridViewColumnCollection(DataGridViewSelectedCellCollection aCriterion)
            {
                if (aCriterion == null)
                    throw new InvalidOperationException();
                SetBySelectedCells(aCriterion);
            }

            /// <summary>
            /// Comparison helper shaped for List.Sort, ordering columns by their position in
            /// Columns.
            /// </summary>
            public static int CompareColumnIndex(DataGridViewColumn colThis, DataGridViewColumn colThat)
            {
                return colThis.Index.CompareTo(colThat.Index);
            }

            public static int CompareColumnDisplayIndex(DataGridViewColumn colThis, DataGridViewColumn colThat)
            {
                return colThis.DisplayIndex.CompareTo(colThat.DisplayIndex);
            }

            /// <summary>
            /// Clears the list, then adds each selected cell's owning column once, checked with a
            /// linear IndexOf, so the cost grows with cells times columns. Example: cells in
            /// columns C, A, C give [C, A], then [A, C] after the reversal.
            /// </summary>
            public void SetBySelectedCells(DataGridViewSelectedCellCollection theSelectedCells)
            {
                this.Clear();
                foreach (DataGridViewCell aCell in theSelectedCells)
                {
                    // Several selected cells in one column must yield a single key.
                    if (this.IndexOf(aCell.OwningColumn) < 0)
                        this.Add(aCell.OwningColumn);
                }
                // Flips the collected order; the resulting first column becomes RowComparer's
                // primary key.
                Reverse();
            }

            /// <summary>
            /// Replaces the previous content; each selected column is added as it is enumerated,
            /// then the order is reversed as in SetBySelectedCells.
            /// </summary>
            public void SetBySelectedColumns(DataGridViewSelectedColumnCollection theSelectedColumns)
            {
                this.Clear();
                foreach (DataGridViewColumn aColumn in theSelectedColumns)
                {
                    this.Add(aColumn);
                }

                Reverse();
            }
            /// <summary>
            /// 根据指定的列来获得某行，取出该行中相应列上的数据。
            /// </summary>
            /// <param name="row">想要获得某些数据的行。</param>
            /// <returns>返回相应列集合中的所有数据。</returns>
            public System.Collections.Generic.List<DataGridViewCell> GetValues(DataGridViewRow row)
            {
                // Collects the cells in the row's own Cells order, not in this list's key order,
                // so the result does not follow key priority.
                System.Collections.Generic.List<DataGridViewCell> theValues = new System.Collections.Generic.List<DataGridViewCell>();
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (IndexOf(cell.OwningColumn) >= 0)
                        theValues.Add(cell);
                }
                return theValues;
            }
        }

        #endregion

        #region SubView

        /// <summary>
        /// 单元格过滤准则类型。
        /// </summary>
        class RowCriterion : List<DataGridViewCell>
        {
            /// <summary>
            /// One template row: a tested row matches when, for each template cell, its cell in the
            /// same column index holds an equal value. An empty criterion matches every row.
            /// </summary>
            public bool IsMatchedBy(DataGridViewRow inputRow)
            {
                foreach (DataGridViewCell aCell in this)
                {
                    // Matching goes by ColumnIndex, so template cells and tested rows must come
                    // from the same column layout.
                    if (!IsCellValueEqual(inputRow.Cells[aCell.ColumnIndex].Value, aCell.Value))
                        return false;
                }
                return true;
            }

            /// <summary>
            /// Both null, or the same reference, is equal; exactly one null is not. Otherwise
            /// Equals decides, so boxed values of different types, such as int 1 and long 1, do not
            /// match.
            /// </summary>
            static bool IsCellValueEqual(object thisCellValue, object thatCellValue)
            {
                if(thisCellValue == thatCellValue)
                    return true;
                if (thisCellValue == null || thatCellValue == null)
                    return false;
                return thisCellValue.Equals(thatCellValue);
            }
        }

        /// <summary>
        /// 单元格过滤准则集合类型。
        /// </summary>
        class RowCriterionList : List<RowCriterion>
        {
            /// <summary>
            /// Adds one criterion for each distinct row touched by the selection, holding that
            /// row's cells in every distinct selected column. Example: cells (row 2, col 0) and
            /// (row 5, col 1) give criteria row2[0,1] and row5[0,1], the cross product rather than
            /// only the two cells. Nothing here clears earlier entries first.
            /// </summary>
            public void SetFromSelectedCells(SimpleDataGridViewRowCollection selectionSource, DataGridViewSelectedCellCollection theSelectedCells)
            {
                try
                {
                    List<int> rowIndices = new List<int>();
                    List<int> colIndices = new List<int>();


                    // The ref lists are filled in place; duplicates are kept out by IsExist.
                    GetRowsAndColumnsFromSelectedCells(ref rowIndices, ref colIndices, theSelectedCells);

                    SetFromRowsAndColumns(selectionSource, rowIndices, colIndices);
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                }
            }


            /// <summary>
            /// Each row index costs a linear scan over selectionSource, so a row that is not in the
            /// source, for example one hidden by an earlier filter, gets no criterion.
            /// </summary>
            public void SetFromRowsAndColumns(SimpleDataGridViewRowCollection selectionSource, List<int> rowIndices, List<int> colIndices)
            {
                RowCriterion aRowCriterion = null;
                DataGridViewRow row = null;
                // Rows are looked up by their grid index. Indices of rows that are not in the
                // source are skipped instead of throwing.
                foreach(int rowIndex in rowIndices)
                {
                    // Reset for each index so a miss is not mistaken for the previous iteration's
                    // row.
                    row = null;
                    foreach (DataGridViewRow sourceRow in selectionSource)
                    {
                        if (sourceRow.Index == rowIndex)
                        {
                            row = sourceRow;
                            break;
                        }
                    }
                    if (row == null)
                        continue;
                    aRowCriterion = new RowCriterion();
                    foreach (int colIndex in colIndices)
                    {
                        // Stores the cell itself, not a copy of its value, so editing that cell
                        // later changes what the criterion matches.
                        aRowCriterion.Add(row.Cells[colIndex]);
                    }
                    this.Add(aRowCriterion);
                }
            }

            /// <summary>
            /// Rebuilds the criteria from the selection, then hides each non-new row whose match
            /// result differs from selectOrDeselect: true keeps matching rows visible, false hides
            /// them.
            /// </summary>
            public void SubViewFor(SimpleDataGridViewRowCollection selectionSource, DataGridViewSelectedCellCollection theSelectedCells, bool selectOrDeselect)
            {
                SetFromSelectedCells(selectionSource, theSelectedCells);

                SimpleDataGridViewRowCollection collector = new SimpleDataGridViewRowCollection();
                foreach (DataGridViewRow row in selectionSource)
                {
                    // The new-row placeholder is left visible so rows can still be added while
                    // filtered.
                    if ( this.IsMatchedBy(row) != selectOrDeselect
                        && !row.IsNewRow)
                        collector.Add(row);
                }

                // Hiding happens after the scan, so visibility changes cannot disturb the
                // enumeration of selectionSource.
                foreach (DataGridViewRow row in collector)
                {
                    row.Visible = false;
                }
            }

            /// <summary>
            /// Returns the rows whose match result equals selectOrDeselect, or null when none
            /// match, so callers must check for null rather than for an empty list.
            /// </summary>
            public SimpleDataGridViewRowCollection Select(SimpleDataGridViewRowCollection selectionSource, bool selectOrDeselect)
            {
                SimpleDataGridViewRowCollection collector = new SimpleDataGridViewRowCollection();
                {
                    foreach (DataGridViewRow row in selectionSource)
                    {
                        if (this.IsMatchedBy(row) == selectOrDeselect)
                            collector.Add(row);
                    }
                }

                // An empty result becomes null rather than an empty collection.
                if (collector.Count == 0)
                    return null;

                return collector;
            }

            /// <summary>
            /// A row matches when any criterion matches (OR across selected rows); inside one
            /// criterion all cells must match (AND). An empty list matches no row.
            /// </summary>
            public bool IsMatchedBy(DataGridViewRow inputRow)
            {
                foreach (RowCriterion cri in this)
                {
                    if (cri.IsMatchedBy(inputRow))
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Collects distinct row and column indexes in the order the cells are enumerated; the
            /// lists may already hold entries, which are kept.
            /// </summary>
            public static void GetRowsAndColumnsFromSelectedCells(ref List<int> rowIndices, ref List<int> colIndices, DataGridViewSelectedCellCollection theSelectedCells)
            {
                foreach (DataGridViewCell cell in theSelectedCells)
                {
                    if (!SimpleDataGridView.IsExist(rowIndices, cell.RowIndex))
                    {
                        rowIndices.Add(cell.RowIndex);
                    }
                    if (!SimpleDataGridView.IsExist(colIndices, cell.ColumnIndex))
                    {
                        colIndices.Add(cell.ColumnIndex);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Menus are created before InitializeContextMenuStrip; exceptions go to ErrorManager.Error
        /// rather than out of the constructor.
        /// </summary>
        public SimpleDataGridView()
        {
            try
            {
                // Sets the field directly instead of the property, so Turn_RowValidated_Monitor_On
                // keeps its initial true, which matches Row mode.
                m_CommitMode = DataCommitMode.Row;
                InitializeRowContextMenuStrip();
                InitializeColumnContextMenuStrip();
                InitializeCellContextMenuStrip();
                InitializeContextMenuStrip();
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// 释放资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Cleared before base.Dispose so that any RowsRemoved raised while the base tears down
            // rows finds no Model to edit.
            this.Model = null;
            // OnRowsRemoved checks this flag and skips the model update, though it still calls the
            // base.
            IsOnDisposing = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every added column, from any source, gets Programmatic sorting. This also keeps
        /// ColumnHeaderSelect usable, which OnCellMouseDown switches to and which the grid does not
        /// allow while any column is set to Automatic.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            try
            {
                //不要用户排列列头！
                e.Column.SortMode = DataGridViewColumnSortMode.Programmatic;
            }

            catch(Exception ex)
            {
                ErrorManager.Error(ex);
            }

            base.OnColumnAdded(e);
        }

        /// <summary>
        /// Drops the cached property descriptors, which belong to the previous source's item type;
        /// the getter rebuilds them from the new source on first use.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            // Goes through the setter, which just stores null.
            ValueDescriptorsForBindingColumns = null;

            foreach (DataGridViewColumn column in this.Columns)
            {
                //不要用户排列列头！
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
            }

            base.OnDataSourceChanged(e);
        }

        /// <remarks>
        /// <para>设置行选择模式下，看起来界面变化很明显，显示一点提示</para>
        /// </remarks>
        public void WouldChangeSchema()
        {
            // Leaves the column-select modes before SetColumns adds columns, because the grid
            // rejects columns whose SortMode is Automatic while ColumnHeaderSelect is active and
            // new columns can arrive with that default.
            this.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
        }

        /// <summary>
        /// Ctrl+C and Ctrl+V return before base.OnKeyDown, so the grid's built-in copy does not run
        /// for them. An exception is swallowed silently and the key then falls through to the base
        /// handler.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                if(e.Control)
                {
                    if(e.KeyCode == Keys.C)
                    {
                        CopyToClipboard();
                        return;
                    }
                    else if(e.KeyCode == Keys.V)
                    {
                        PasteFromClipboard();
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Reached for every other key, and for Ctrl+C or Ctrl+V when their handler threw.
            base.OnKeyDown(e);

        }

        /// <summary>
        /// Builds the grid's clipboard content and then replaces it with a DataObject holding only
        /// Unicode text, dropping the HTML and CSV formats GetClipboardContent also produces.
        /// </summary>
        private void CopyToClipboard()
        {
            DataObject aObject = null;
            if (SelectedRows.Count > 0)
            {
                // With whole rows selected, the copy mode is switched to EnableWithoutHeaderText
                // so header text stays out of the copy; the old mode is restored right after.
                DataGridViewClipboardCopyMode oldCopyMode = this.ClipboardCopyMode;
                this.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                aObject = GetClipboardContent();
                this.ClipboardCopyMode = oldCopyMode;
            }
            else
                aObject = GetClipboardContent();

            if (aObject != null)
            {
                // GetClipboardContent returns null when nothing is selected, which the check above
                // skips.
                string NoHeaderText = aObject.GetText(TextDataFormat.UnicodeText);
                aObject = new DataObject(DataFormats.UnicodeText, NoHeaderText);
                Clipboard.SetDataObject(aObject);
            }
        }

        /// <summary>
        /// Pastes clipboard text into the rectangle spanned by the current selection: tab-separated
        /// fields go into visible columns in display order, lines go into rows from the top
        /// selected row down, and pasted cells end up selected. Conversion errors stop the paste at
        /// that cell, leaving earlier cells written.
        /// </summary>
        private void PasteFromClipboard()
        {
            try
            {
                DataObject aObject = Clipboard.GetDataObject() as DataObject;
                if (aObject == null)
                    return;

                if (!aObject.GetDataPresent(DataFormats.Text))
                    return;

                // The minimum starts past any real index and the maximum at -1, so the first
                // selected cell sets both. With no selection the row count below is negative and
                // nothing is pasted.
                Point minPt = new Point(this.ColumnCount + 1, this.RowCount + 1);
                Point maxPt = new Point(-1, -1);

                int nDisplayIndex = -1;
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    nDisplayIndex = cell.OwningColumn.DisplayIndex;
                    if (nDisplayIndex < minPt.X)
                        minPt.X = nDisplayIndex;
                    if (cell.RowIndex < minPt.Y)
                        minPt.Y = cell.RowIndex;
                    if (nDisplayIndex > maxPt.X)
                        maxPt.X = nDisplayIndex;
                    if (cell.RowIndex > maxPt.Y)
                        maxPt.Y = cell.RowIndex;

                    // The old selection is cleared while it is measured; the cells actually pasted
                    // into are reselected below.
                    cell.Selected = false;
                }

                List<int> theColumnIndices = new List<int>();
                // Hidden columns inside the span are skipped. Example: a selection over display
                // indexes 1 to 3 with display 2 hidden sends the first field to display 1 and the
                // second to display 3.
                for (nDisplayIndex = minPt.X; nDisplayIndex <= maxPt.X; nDisplayIndex++)
                {
                    DataGridViewColumn column = Columns[GetColumnIndexByDisplayIndex(nDisplayIndex)];
                    if (column.Visible)
                        theColumnIndices.Add(column.Index);
                }

                string strClipboard = aObject.GetText();
                // Lines are split on CRLF only and empty lines are dropped, so a blank clipboard
                // line never clears a row.
                string[] theRows = strClipboard.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // The paste never goes past the selection's height. Example: five clipboard lines
                // into rows 3 to 5 fill three rows.
                int numRows = Math.Min(theRows.Length, maxPt.Y - minPt.Y + 1);
                int numColumns = 0;
                DataGridViewRow row = null;
                DataGridViewCell aCell = null;
                for (int x = 0; x < numRows; x++)
                {
                    string[] theValues = theRows[x].Split(new char[] { '\t' }, StringSplitOptions.None);
                    // Extra fields on a line, or extra visible columns, are ignored.
                    numColumns = Math.Min(theValues.Length, theColumnIndices.Count);
                    // Rows are addressed from the top selected row, so a selection reaching the
                    // placeholder row pastes into it.
                    row = Rows[minPt.Y + x];
                    // In unbound mode with an Exchanger, the placeholder is replaced by a real row
                    // from AddRow. With the RowsAdded monitor on, OnRowsAdded then also runs for
                    // that row and links it to a further item added to Model.
                    if (DataSource == null && Exchanger != null && row.IsNewRow)
                        row = AddRow(Exchanger.NewItem());
                    for (int y = 0; y < numColumns; y++)
                    {
                        aCell = row.Cells[theColumnIndices[y]];
                        aCell.Selected = true;
                        if (!aCell.ReadOnly)
                        {
                            // An empty field sets null rather than an empty string.
                            if (theValues[y] == null || theValues[y] == string.Empty)
                                aCell.Value = null;
                            else
                            {
                                // Converts the text with the converter for the cell's ValueType,
                                // for example "42" into an int; when it cannot convert from
                                // string, the text itself is stored.
                                TypeConverter cvt = TypeDescriptor.GetConverter(aCell.ValueType);
                                if (cvt != null && cvt.CanConvertFrom(typeof(string)))
                                    aCell.Value = cvt.ConvertFrom(theValues[y]);
                                else
                                    aCell.Value = theValues[y];
                            }
                        }
                    }
                    // Each pasted row is written to its linked item at once, whatever the
                    // CommitMode.
                    if (DataSource == null && Exchanger != null)
                    {
                        RowTag tag = RowTag.GetInternalTag(row);
                        Exchanger.RowToItem(row, tag.Tag);
                    }
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// Linear search by DisplayIndex; returns -1 when no column holds that display position.
        /// </summary>
        private int GetColumnIndexByDisplayIndex(int aDisplayIndex)
        {
            foreach (DataGridViewColumn aColumn in Columns)
            {
                if (aColumn.DisplayIndex == aDisplayIndex)
                    return aColumn.Index;
            }
            return -1;
        }

        /// <summary>
        /// Only in unbound mode with the monitor on: each added row gets a RowTag and, with an
        /// Exchanger, a fresh item that is appended to Model and copied into the row. UpdateView
        /// turns this monitor off so that the items AddRow links from Model are kept.
        /// </summary>
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            if (DataSource == null && Turn_RowsAdded_Monitor_On)
            {
                try
                {
                    int offset = 0;
                    DataGridViewRowCollection theRows = Rows;
                    DataGridViewRow aRow = null;

                    // A single event can cover several consecutive rows starting at e.RowIndex.
                    for (offset = 0; offset < e.RowCount; offset++)
                    {
                        aRow = theRows[e.RowIndex + offset];

                        if (!aRow.IsNewRow)
                            AttachTagToRow(aRow);

                        if (this.Exchanger != null)
                        {
                            // When the user starts typing in the placeholder, the grid adds a
                            // fresh placeholder below it, so the row above is the one being
                            // filled. Example: data rows 0 to 2, user types in row 3, a new
                            // placeholder appears at 4 and row 3 gets the item. The first
                            // placeholder of an empty grid, at index 0, has no row above and is
                            // skipped.
                            if (aRow.IsNewRow && e.RowIndex + offset > 0)
                            {
                                object anItem = Exchanger.NewItem();
                                if (Model != null)
                                    Model.Add(anItem);

                                // That row above is tagged here because, as a placeholder, it was
                                // skipped when it was added.
                                aRow = Rows[e.RowIndex + offset - 1];
                                AttachTagToRow(aRow);
                                RowTag.AttachUserTag(aRow, anItem);
                                Exchanger.ItemToRow(anItem, aRow);
                            }
                            else if (!aRow.IsNewRow)
                            {
                                // Rows added in code also get a fresh item, which replaces any
                                // item AddRow had already attached through the RowTag.
                                object anItem = Exchanger.NewItem();
                                if (Model != null)
                                    Model.Add(anItem);

                                RowTag.AttachUserTag(aRow, anItem);
                                Exchanger.ItemToRow(anItem, aRow);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                }
            }

            base.OnRowsAdded(e);
        }

        /// <summary>
        /// Three cases: no Tag gets a new RowTag with the next index; a Tag of another type is
        /// wrapped as the item of a new RowTag; a RowTag without an index is given one. An indexed
        /// RowTag is left alone, so repeated calls are harmless.
        /// </summary>
        private void AttachTagToRow(DataGridViewRow row)
        {
            // NewRowTag pre-increments LastIndex, so the first row of the control gets index 0.
            if (row.Tag == null)
                row.Tag = NewRowTag();
            else
            {
                // A foreign Tag becomes the RowTag's item, so Exchanger later receives it as the
                // row's item.
                RowTag rowTag = row.Tag as RowTag;
                if (rowTag == null)
                    row.Tag = NewRowTag(row.Tag);
                else
                {
                    // Chained assignment: LastIndex is bumped first and the same value goes to the
                    // write-once Index.
                    if (rowTag.Index < 0)
                        rowTag.Index = LastIndex = LastIndex + 1;
                }
            }
        }

        /// <remarks>
        /// <list type="number">
        /// <item>如果绑定了数据源，那么这时 RowTag 中包含的 Tag 对象指向的是数据行对象而不是数据；</item>
        /// <item>如果绑定了静态数据，那么这时 RowTag 中包含的 Tag 对象指向的仍旧是数据行对象。</item>
        /// </list>
        /// </remarks>
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            // During disposal the model is left alone and only the base handler runs.
            if(!IsOnDisposing)
            {
                // With the row monitor off, the method returns before base.OnRowsRemoved, so
                // RowsRemoved subscribers are not notified during UpdateView's rebuild.
                if (!Turn_Row_Monitor_On)
                    return;

                //这里对数据表的删除操作只可能对 DataSource 为 null 的情况下才会有效。
                if (DataSource == null && Turn_RowsRemoved_Monitor_On && CommitMode == DataCommitMode.Row)
                    UpdateModelForRemovedRows();
            }
            // Reached only when the row monitor is on or the control is disposing.
            base.OnRowsRemoved(e);
        }

        /// <summary>
        /// In Row commit mode, a row that has passed validation has its cell values written to its
        /// linked item through Exchanger.RowToItem. With the row monitor off, the method returns
        /// before base.OnRowValidated.
        /// </summary>
        protected override void OnRowValidated(DataGridViewCellEventArgs e)
        {
            if(!Turn_Row_Monitor_On)
                return;

            if (DataSource == null && Turn_RowValidated_Monitor_On)
            {
                try
                {
                    // In Table mode nothing is written here; UpdateModel writes every row in one
                    // pass.
                    if (CommitMode == DataCommitMode.Row)
                    {
                        // Validation can also run for the placeholder when focus leaves it; it has
                        // no committed data, so it is skipped.
                        DataGridViewRow theRow = Rows[e.RowIndex];
                        if (theRow.IsNewRow)
                            return;
                        //unbinding 状态下才允许使用同步功能。
                        if (Exchanger == null)
                            return;
                        RowTag tag = RowTag.GetInternalTag(theRow);
                        Exchanger.RowToItem(theRow, tag.Tag);
                    }
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                }
            }

            base.OnRowValidated(e);
        }

        /// <summary>
        /// Fills the placeholder's cells from DynamicDefaultTag through Exchanger.ItemToRow when
        /// the user starts a new row. The template is only read; it does not become the row's
        /// linked item.
        /// </summary>
        protected override void OnDefaultValuesNeeded(DataGridViewRowEventArgs e)
        {
            if (DataSource == null && DynamicDefaultTag != null)
            {
                try
                {
                    if (Exchanger != null)
                        Exchanger.ItemToRow(DynamicDefaultTag, e.Row);
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                }
            }

            base.OnDefaultValuesNeeded(e);
        }

        /// <summary>
        /// Also skips base.OnRowEnter while the monitor is off, so RowEnter subscribers see nothing
        /// during a rebuild; OnRowLeave below does the same.
        /// </summary>
        protected override void OnRowEnter(DataGridViewCellEventArgs e)
        {
            if (!Turn_Row_Monitor_On)
                return;

            base.OnRowEnter(e);
        }

        protected override void OnRowLeave(DataGridViewCellEventArgs e)
        {
            if (!Turn_Row_Monitor_On)
                return;
            base.OnRowLeave(e);
        }

        /// <summary>
        /// The Exchanger sees CellParsing before the grid's own subscribers, and its exceptions are
        /// logged without stopping them.
        /// </summary>
        protected override void OnCellParsing(DataGridViewCellParsingEventArgs e)
        {
            try
            {
                if (Exchanger != null)
                    Exchanger.OnCellParsing(this, e);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            base.OnCellParsing(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (Exchanger != null)
                    Exchanger.OnCellFormatting(this, e);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            base.OnCellFormatting(e);
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if(Exchanger != null)
                    Exchanger.OnCellValidating(this, e);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            base.OnCellValidating(e);
        }

        /// <summary>
        /// 响应 ValidatingRow 事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnRowValidating(DataGridViewCellCancelEventArgs e)
        {
            // The Exchanger gets the cancelable args ahead of the subscribers. With the row
            // monitor off, neither it nor the base runs.
            if (!Turn_Row_Monitor_On)
                return;
            try
            {
                if (Exchanger != null)
                    Exchanger.OnRowValidating(this, e);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }

            base.OnRowValidating(e);
        }

        /// <summary>
        /// Shows the error text, cancels the failing commit and puts the current cell back on the
        /// failing cell. The base then runs with displayErrorDialogIfNoHandler false, so the grid's
        /// stock error dialog does not appear on top of this one.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                MessageBox.Show(this, e.Exception.Message, "单元格数据错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
                // The arguments set the anchor cell, skip validation of the current cell and mark
                // the move as not made by a mouse click; skipping validation avoids re-entering
                // the validation that just failed.
                this.SetCurrentCellAddressCore(e.ColumnIndex, e.RowIndex, true, false, false);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            // Runs even when the code above threw, so DataError subscribers are still called.
            base.OnDataError(false, e);
        }

        /// <summary>
        /// 单元格状态改变响应事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnCellStateChanged(DataGridViewCellStateChangedEventArgs e)
        {
            // Only changes of the Selected state are handled; other state changes go straight to
            // the base.
            try
            {
                if (e.StateChanged == DataGridViewElementStates.Selected)
                    OnCellSelectionStateChanged(e.Cell);
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }

            base.OnCellStateChanged(e);
        }

        /// <summary>
        /// 单元格选择状态改变时响应事件。
        /// </summary>
        /// <param name="cell">选择状态改变的单元格。</param>
        protected virtual void OnCellSelectionStateChanged(DataGridViewCell cell)
        {
            // Only selected cells carry the cell menu, so a right-click on an unselected cell
            // falls back to the column, row or grid menu.
            if (cell.Selected)
            {
                cell.ContextMenuStrip = this.CellContextMenuStrip;
            }
            else
                cell.ContextMenuStrip = null;
        }


        /// <summary>
        /// 列状态改变响应事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e)
        {
            // While a column drag is in progress, newly selected columns are recorded so
            // OnCellMouseUp can deselect them; the method then returns before
            // base.OnColumnStateChanged for every selection change. Outside a drag, only selected
            // column headers carry the column menu.
            try
            {
                if (e.StateChanged == DataGridViewElementStates.Selected)
                {
                    // IsReorderingColumns is set by OnCellMouseMove once the pointer leaves the
                    // pressed header's column.
                    if (IsReorderingColumns)
                    {
                        if (e.Column.Selected)
                            SelectedColumnsOnReorderingColumns.Add(e.Column);
                        return;
                    }
                    else
                    {
                        // The menu goes on the header cell, so it appears only when right-clicking
                        // a selected column header.
                        if (e.Column.Selected)
                            e.Column.HeaderCell.ContextMenuStrip = ColumnContextMenuStrip;
                        else
                            e.Column.HeaderCell.ContextMenuStrip = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            base.OnColumnStateChanged(e);
        }

        /// <summary>
        /// 行状态改变响应事件。
        /// </summary>
        /// <param name="rowIndex">行索引，从 0 开始。</param>
        /// <param name="e">事件参数。</param>
        protected override void OnRowStateChanged(int rowIndex, DataGridViewRowStateChangedEventArgs e)
        {
            // The row menu is attached only to selected row headers, and only when
            // EnableRowContextMenuStrip is true.
            try
            {
                if (e.StateChanged == DataGridViewElementStates.Selected)
                {
                    if (e.Row.Selected && EnableRowContextMenuStrip)
                        e.Row.HeaderCell.ContextMenuStrip = RowContextMenuStrip;
                    else
                        e.Row.HeaderCell.ContextMenuStrip = null;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            base.OnRowStateChanged(rowIndex, e);
        }

        /// <summary>
        /// 鼠标按下响应事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        /// <remarks>
        /// <list type="number">
        /// <item>
        /// <para>当要为行排序时（右键选择），因需要弹出快捷菜单，所以必须将鼠标按下响应事件的选择模式设置为区域（RowHeaderSelect）选择，</para>
        /// <para>以便解决因选择某单元格而触发的边框绘制导致的异常（行的标头存在一条宽度为 1 的边线）。</para>
        /// </item>
        /// <item>
        /// <para>当要为列排序时（右键选择），因需要弹出快捷菜单，所以可将选择模式设置为区域（ColumnHeaderSelect）选择，</para>
        /// <para>当要实现列重排，不要轻易改变设置。</para>
        /// </item>
        /// <item>
        /// <para>当要设置单元格的值时（右键选择），这时不能设置单元格的“要显示内容的宽度小于此列的宽度时则鼠标点击选择它是绘制边框”的设置。</para>
        /// </item>
        /// </list>
        /// <para>备注：可能微软对设置选择模式下绘制边框的方式有一些bug。</para>
        /// </remarks>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // Chooses SelectionMode from where the press landed, before base handling so the press
            // is processed under the new mode: the top-left corner (-1, -1) or a data cell gives
            // CellSelect, a row header gives RowHeaderSelect, and a column header gives
            // ColumnHeaderSelect and starts tracking a possible column drag.
            try
            {
                // Indexes of -1 mark header areas: both -1 is the corner cell, both non-negative
                // is a data cell.
                if ((e.ColumnIndex == -1 && e.RowIndex == -1) || (e.ColumnIndex != -1 && e.RowIndex != -1))
                {
                    //不能修改选择模式，否则右键菜单选择会出现严重错误。
                    if (SelectionMode != DataGridViewSelectionMode.CellSelect)
                    {
                        SelectionMode = DataGridViewSelectionMode.CellSelect;
                    }
                }
                else if (e.ColumnIndex == -1)
                {
                    //行排序
                    if (SelectionMode != DataGridViewSelectionMode.RowHeaderSelect)
                    {
                        SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                    }
                }
                else
                {
                    // Starts tracking: MayReorderColumns stays true until a completed header click
                    // or the mouse-up, and ClickedColumn is restored as the selection after a
                    // drag.
                    IsReorderingColumns = false;
                    MayReorderColumns = true;
                    ClickedColumn = Columns[e.ColumnIndex];

                    if (SelectionMode != DataGridViewSelectionMode.ColumnHeaderSelect)
                    {
                        SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }

            base.OnCellMouseDown(e);
        }

        /// <summary>
        /// A completed header click clears the drag flag that OnCellMouseMove and OnCellMouseUp
        /// test.
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            MayReorderColumns = false;

            base.OnColumnHeaderMouseClick(e);
        }

        /// <summary>
        /// 鼠标移动响应事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnCellMouseMove(DataGridViewCellMouseEventArgs e)
        {
            // While the flag is set, moving into a different column than the pressed one switches
            // to CellSelect once and marks a drag in progress.
            try
            {
                if (MayReorderColumns)
                {
                    // Moves inside the pressed column change nothing and also skip
                    // base.OnCellMouseMove.
                    if(ClickedColumn.Index == e.ColumnIndex)
                        return;
                    if (!IsReorderingColumns)
                    {
                        SelectionMode = DataGridViewSelectionMode.CellSelect;
                        IsReorderingColumns = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            base.OnCellMouseMove(e);
        }

        /// <summary>
        /// 鼠标弹起响应事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            // Ends any drag: IsReorderingColumns is cleared for every mouse-up, and after a press
            // on a column header the selection is reset. Example: press on column B's header and
            // drag over C and D; C and D were recorded as selected, are deselected here, and B
            // alone is selected.
            try
            {
                IsReorderingColumns = false;
                if (MayReorderColumns)
                {
                    SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
                    MayReorderColumns = false;
                    // These columns were gathered by OnColumnStateChanged during the drag.
                    foreach (DataGridViewColumn aColumn in SelectedColumnsOnReorderingColumns)
                    {
                        aColumn.Selected = false;
                    }
                    SelectedColumnsOnReorderingColumns.Clear();
                    // ClickedColumn is set by the column-header branch of OnCellMouseDown.
                    if (ClickedColumn != null)
                        ClickedColumn.Selected = true;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }

            base.OnCellMouseUp(e);
        }

        #region SortOnUnbindingMode

        /// <summary>
        /// 当数据源未绑定时，用于对表格进行排序。
        /// </summary>
        private void SortOnUnbindingMode(RowComparer theRowComparer)
        {
            // DataGridView.Sort(IComparer) works on unbound grids, which is why the menu handlers
            // send bound grids to SortOnDataBindingMode instead.
            Sort(theRowComparer);
            //Clear sorting glyphs
            SetSortGlyphDirection(this.Columns, SortOrder.None);
            // The comparer is also the list of key columns, so exactly those headers show the
            // glyph; SortOrder.None leaves no glyph.
            SetSortGlyphDirection(theRowComparer, theRowComparer.SortOrder);
        }
        #endregion


        #region SortOnDataBindingMode

        /// <summary>
        /// 当绑定了有效数据源时，用于屏蔽行数据更新事件，筛选隐藏本行数据。
        /// </summary>
        /// <param name="hidingRows">筛选隐藏指定的行。</param>
        void HideRows(List<DataGridViewRow> hidingRows)
        {
            // In bound mode binding is suspended around the hiding, because the grid refuses to
            // hide the row at the currency manager's current position while binding is active.
            try
            {
                if (DataSource != null)
                {
                    // Both BindingContext lookups use the same DataSource and so refer to the same
                    // manager.
                    this.BindingContext[DataSource].SuspendBinding();
                    foreach (DataGridViewRow aRow in hidingRows)
                    {
                        aRow.Visible = false;
                    }
                    this.BindingContext[DataSource].ResumeBinding();
                }
                else
                {
                    foreach (DataGridViewRow aRow in hidingRows)
                    {
                        aRow.Visible = false;
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Only IBindingListView sources, such as BindingSource, are sorted; any other source
        /// returns without a change. All key columns share one direction.
        /// </summary>
        private void SortOnDataBindingMode(SimpleDataGridViewColumnCollection theColumns, ListSortDirection theSortDir)
        {
            IBindingListView list = this.DataSource as IBindingListView;
            if (list == null)
                return;
            ListSortDescriptionCollection sorts = GetSortDescriptionsForBandingColumns(theColumns, theSortDir);
            list.ApplySort(sorts);
            SetSortGlyphDirection(this.Columns, SortOrder.None);
            // The cast relies on enum values: ListSortDirection Ascending 0 and Descending 1, plus
            // 1, give SortOrder Ascending 1 and Descending 2. The glyph also goes on key columns
            // that are not data-bound, although those add nothing to the sort.
            SetSortGlyphDirection(theColumns, (SortOrder)(theSortDir + 1));
        }

        /// <summary>
        /// Takes IEnumerable so that both Columns and a custom column list work; every item must be
        /// a DataGridViewColumn.
        /// </summary>
        private void SetSortGlyphDirection(System.Collections.IEnumerable theColumns, SortOrder theSortOrder)
        {
            foreach (DataGridViewColumn aColumn in theColumns)
            {
                aColumn.HeaderCell.SortGlyphDirection = theSortOrder;
            }
        }

        /// <summary>
        /// Lazily reads the property descriptors of the first item when DataSource is an IList. It
        /// returns null when there is no DataSource, when the source is not an IList, or while the
        /// list is empty; an empty list caches nothing, so a later call tries again.
        /// </summary>
        private PropertyDescriptorCollection ValueDescriptorsForBindingColumns
        {
            get
            {
                if (this.DataSource == null)
                    return null;
                if (m_ValueDescriptorsForBindingColumns == null)
                {
                    IList Bs = this.DataSource as IList;
                    if (Bs == null)
                        return null;
                    // Only the first item's type is examined, so every item should expose the same
                    // properties.
                    if (Bs.Count > 0)
                        m_ValueDescriptorsForBindingColumns = TypeDescriptor.GetProperties(Bs[0]);
                }
                return m_ValueDescriptorsForBindingColumns;
            }
            set
            {
                m_ValueDescriptorsForBindingColumns = value;
            }
        }
        /// <summary>
        /// Reset to null in OnDataSourceChanged.
        /// </summary>
        PropertyDescriptorCollection m_ValueDescriptorsForBindingColumns = null;

        /// <summary>
        /// 当绑定了数据源时获得 ListSortDescriptionCollection 对象，用以对实际的数据进行排列。
        /// </summary>
        /// <remarks>
        /// <list type="number">
        /// <item><description>使用后默认的绑定集合的列将不同步进行排序。</description></item>
        /// </list>
        /// </remarks>
        private ListSortDescriptionCollection GetSortDescriptionsForBandingColumns(SimpleDataGridViewColumnCollection theColumns, ListSortDirection theSortDir)
        {
            // Builds one sort description per data-bound key column, looked up by
            // DataPropertyName, in key order; columns that are not data-bound are skipped, so the
            // first bound key column becomes the primary sort.
            List<ListSortDescription> listSortDescriptions = new List<ListSortDescription>();
            ListSortDescription anItem = null;
            foreach (DataGridViewColumn aColumn in theColumns)
            {
                // IsDataBound columns have a DataPropertyName naming a property of the item type.
                if (aColumn.IsDataBound)
                {
                    anItem = new ListSortDescription(ValueDescriptorsForBindingColumns[aColumn.DataPropertyName], theSortDir);
                    listSortDescriptions.Add(anItem);
                }
            }
            return new ListSortDescriptionCollection(listSortDescriptions.ToArray());
        }

        #endregion
        /// <summary>
        /// 确保数据的**同步**。
        /// </summary>
        public void UpdateView()
        {
            // Rebuilds the rows from Model in unbound mode; a bound grid returns at once. Monitors
            // are switched off around each step so the rebuild does not feed back into Model.
            try
            {
                if (DataSource != null)
                    return;

                // Suppresses RowsRemoved, RowEnter, RowLeave and row validation for the whole
                // rebuild.
                Turn_Row_Monitor_On = false;

                Turn_RowsRemoved_Monitor_On = false;
                Rows.Clear();
                // When columns are not static they are rebuilt from Exchanger.Columns, so an
                // Exchanger must be set in that case.
                if (!IsColumnsStatic)
                    SetColumns(Exchanger.Columns);
                Turn_RowsRemoved_Monitor_On = true;

                // With this monitor on, OnRowsAdded would replace each row's item and append to
                // Model while this loop is enumerating Model.
                Turn_RowsAdded_Monitor_On = false;
                if (Model != null)
                {
                    foreach (object aModelItem in Model)
                    {
                        AddRow(aModelItem);
                    }
                }
                Turn_RowsAdded_Monitor_On = true;
                Turn_Row_Monitor_On = true;
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// 确保数据的**同步**。
        /// </summary>
        public void UpdateModel()
        {
            // Table commit mode only: brings Model into line with the grid by tagging rows,
            // dropping items that have no row, creating items for rows without one, and writing
            // every row back through Exchanger, which must be set.
            if (DataSource != null)
                return;
            if (CommitMode != DataCommitMode.Table)
                return;
            try
            {
                // A row the user added may have no tag yet (Mono raises no RowsAdded for it).
                foreach (DataGridViewRow aRow in Rows)
                    if (!aRow.IsNewRow)
                        AttachTagToRow(aRow);
                if (Model != null)
                    UpdateModelForRemovedRows();

                // Runs after tagging, so every non-new row's Tag is a RowTag here.
                RowTag rowTag;
                foreach (DataGridViewRow aRow in Rows)
                {
                    if (aRow.IsNewRow)
                        continue;

                    rowTag = aRow.Tag as RowTag;
                    // A row tagged without an item, for example through NewRowTag(), gets a new
                    // item that is filled from the row and appended to Model.
                    if (rowTag.Tag == null)
                    {
                        rowTag.Tag = Exchanger.NewItem();
                        Exchanger.RowToItem(aRow, rowTag.Tag);
                        if (Model != null)
                            Model.Add(rowTag.Tag);
                        continue;
                    }
                    Exchanger.RowToItem(aRow, rowTag.Tag);
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// Removes from Model every item that no grid row links to any more. Items are gathered
        /// first and removed afterwards, because removing from Model while enumerating it would
        /// invalidate the enumerator.
        /// </summary>
        private void UpdateModelForRemovedRows()
        {
            try
            {
                if (Model == null)
                    return;
                // Matching is by reference through DoRowsHaveItem, so the cost grows with items
                // times rows.
                IList listToRemove = new ArrayList();

                foreach (object item in Model)
                {
                    if (!DoRowsHaveItem(item))
                        listToRemove.Add(item);
                }

                foreach (object item in listToRemove)
                {
                    Model.Remove(item);
                }
            }

            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// Reference lookup of an item among the rows' RowTags; the placeholder is skipped. Every
        /// other row must carry a RowTag here.
        /// </summary>
        private bool DoRowsHaveItem(object item)
        {
            RowTag rowTag;
            foreach (DataGridViewRow aRow in Rows)
            {
                if (aRow.IsNewRow)
                    continue;

                rowTag = aRow.Tag as RowTag;
                // Reference comparison, so an equal but distinct object counts as missing.
                if (rowTag.Tag == item)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 仅仅针对当前表格而言已与实际数据项同步了的，清除所有列数据。
        /// </summary>
        public void ClearColumns()
        {
            // Clearing all columns also drops the rows, so the RowsRemoved and RowValidated
            // monitors are off meanwhile to keep Model untouched.
            try
            {
                Turn_RowValidated_Monitor_On = false;
                Turn_RowsRemoved_Monitor_On = false;

                // Leaves Model as it is; rows can be rebuilt later with UpdateView.
                Columns.Clear();

                Turn_RowsRemoved_Monitor_On = true;
                Turn_RowValidated_Monitor_On = true;
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// 仅仅针对当前表格而言已与实际数据项同步了的，按照先后顺序添加一系列列。
        /// </summary>
        /// <param name="theColumns">可添加列，且不允许有空项。</param>
        public void SetColumns(List<DataGridViewColumn> theColumns)
        {
            // Columns are cleared even when the list is null, so null leaves the grid with no
            // columns.
            ClearColumns();
            if (theColumns == null)
                return;
            // Leaves column-select mode before adding columns; see WouldChangeSchema.
            WouldChangeSchema();
            this.Columns.AddRange(theColumns.ToArray());
        }

        /// <summary>
        /// LastIndex only grows, so indices are unique for the control's lifetime and are not
        /// reused after UpdateView. Example: rows tagged 0, 1 and 2, then UpdateView with two
        /// items, gives the new rows 3 and 4.
        /// </summary>
        private RowTag NewRowTag()
        {
            return new RowTag(LastIndex = LastIndex + 1);
        }

        private RowTag NewRowTag(object item)
        {
            return new RowTag(item, LastIndex = LastIndex + 1);
        }

        /// <summary>
        /// Builds cells from the current columns' templates, so columns must be in place before
        /// rows are made.
        /// </summary>
        private DataGridViewRow NewRow()
        {
            DataGridViewRow aNewRow = new DataGridViewRow();
            // One cell per column of this grid.
            aNewRow.CreateCells(this);
            return aNewRow;
        }

        /// <summary>
        /// The tag and values are set before Rows.Add, so the row already carries its item and data
        /// when RowsAdded fires.
        /// </summary>
        private DataGridViewRow AddRow(object item)
        {
            DataGridViewRow newRow = NewRow();
            // The item goes into the RowTag, which is where Exchanger and UpdateModel look for it.
            newRow.Tag = NewRowTag(item);
            if (Exchanger != null)
                Exchanger.ItemToRow(item, newRow);
            this.Rows.Add(newRow);
            return newRow;
        }

        /// <summary>
        /// 新行需要默认值时，用于填充该行的数据对象。
        /// </summary>
        public object DynamicDefaultTag
        {
            // A template object for new rows; OnDefaultValuesNeeded reads it only in unbound mode
            // with an Exchanger set.
            get { return m_DynamicDefaultTag; }
            set { m_DynamicDefaultTag = value; }
        }
        private object m_DynamicDefaultTag = null;

        /// <summary>
        /// 数据的提交模式（影响到数据的同步）。
        /// </summary>
        public DataCommitMode CommitMode
        {
            // Switches the RowValidated monitor with the mode: Row turns it on and Table turns it
            // off. Setting the current value changes nothing.
            get { return m_CommitMode; }
            set
            {
                if (value == m_CommitMode)
                    return;

                // OnRowValidated and OnRowsRemoved also test CommitMode themselves, so the monitor
                // flag is a second guard.
                if (value == DataCommitMode.Row)
                {
                    Turn_RowValidated_Monitor_On = true;
                }
                else
                {
                    Turn_RowValidated_Monitor_On = false;
                }
                m_CommitMode = value;
            }
        }
        /// <summary>
        /// Row mode is the default; the constructor sets it again without going through the setter.
        /// </summary>
        DataCommitMode m_CommitMode = DataCommitMode.Row;

        #region Fields

        /// <summary>
        /// 数据提交方式。
        /// </summary>
        public enum DataCommitMode
        {
            /// <summary>
            /// 要求即时写入数据对象。
            /// </summary>
            Table,
            /// <summary>
            /// 要求每行在验证后写入数据对象；
            /// 如果每行验证正确，则整个数据对象也有效。
            /// </summary>
            Row
        };

        /// <summary>
        /// 列的类型。
        /// </summary>
        public enum ColumnType
        {
            TextBox,
            ComboBox,
            CheckBox
        }

        /// <summary>
        /// 列的数据数据类型。
        /// </summary>
        public enum ColumnValueType
        {
            Text,
            Boolean,
            Integer,
            Float
        }

        /// <summary>
        /// When true, UpdateView keeps the existing columns; when false it rebuilds them from
        /// Exchanger.Columns.
        /// </summary>
        public bool IsColumnsStatic = true;

        #endregion
        /// <summary>
        /// 控制绑定与非绑定模式，会影响数据的同步。
        /// </summary>
        public IList Model = new ArrayList();

        /// <summary>
        /// 同步的方法。
        /// </summary>
        public IDataGridViewRowExchanger Exchanger = null;

        /// <summary>
        /// Off during UpdateView; gates RowsRemoved, RowValidated, RowValidating, RowEnter and
        /// RowLeave, and each of those returns before its base call while it is off.
        /// </summary>
        private bool Turn_Row_Monitor_On = true;
        /// <summary>
        /// Off while UpdateView clears rows and while ClearColumns runs, so removals there are not
        /// mirrored into Model.
        /// </summary>
        private bool Turn_RowsRemoved_Monitor_On = true;
        /// <summary>
        /// Off while UpdateView adds rows from Model, so OnRowsAdded does not replace their items.
        /// </summary>
        private bool Turn_RowsAdded_Monitor_On = true;
        /// <summary>
        /// Follows CommitMode and is also switched off during ClearColumns.
        /// </summary>
        private bool Turn_RowValidated_Monitor_On = true;

        /// <summary>
        /// 复制和粘贴时保存数据行。
        /// </summary>
        private SimpleDataGridViewRowCollection RowCollector = new SimpleDataGridViewRowCollection();
        /// <summary>
        /// Snapshot of the rows visible when a filter starts; filters only consider these, so
        /// successive filters narrow the view further until it is cancelled.
        /// </summary>
        private SimpleDataGridViewRowCollection CurrentRowsView = new SimpleDataGridViewRowCollection();

        /// <summary>
        /// 最后一次生成的数据行的索引。
        /// </summary>
        private int LastIndex = -1;

        /// <summary>
        /// Set in Dispose before the base runs; OnRowsRemoved reads it.
        /// </summary>
        private bool IsOnDisposing = false;
        /// <summary>
        /// True from the first move out of the pressed header's column until the next mouse-up.
        /// </summary>
        private bool IsReorderingColumns = false;
        /// <summary>
        /// True from a press on a column header until a completed header click or the mouse-up.
        /// </summary>
        private bool MayReorderColumns = false;
        /// <summary>
        /// The column whose header was pressed, reselected at mouse-up after a drag.
        /// </summary>
        private DataGridViewColumn ClickedColumn;

        /// <summary>
        /// Filled during a drag by OnColumnStateChanged, then deselected and emptied at mouse-up.
        /// </summary>
        private List<DataGridViewColumn> SelectedColumnsOnReorderingColumns = new List<DataGridViewColumn>();

        #region Menus


        #region RowContext Menu
        /// <summary>
        /// 右键菜单选项列表。
        /// </summary>
        public ContextMenuStrip RowContextMenuStrip;


        /// <summary>
        /// 若启用本功能则使用 RowContextMenuStrip，否则取消使用 RowContextMenuStrip。
        /// </summary>
        /// <remarks>
        /// <para>关于单元格的 ContextMenuStrip 属性，DataGridView 控件按下列顺序确定要用于单元格的 ContextMenuStrip：</para>
        /// <list type="number">
        /// <item><description>如果已将一个 ContextMenuStrip 分配给单元格，将使用它。</description></item>
        /// <item><description>否则，如果已将一个 ContextMenuStrip 分配给所在列，将使用它。</description></item>
        /// <item><description>否则，如果已将一个 ContextMenuStrip 分配给所在行，将使用它。</description></item>
        /// <item><description>否则，如果已将一个 ContextMenuStrip 分配给 DataGridView 控件，将使用它。</description></item>
        /// </list>
        /// </remarks>
        public bool EnableRowContextMenuStrip = true;

        /// <summary>
        /// Order of items: new, delete, separator, copy, paste, cut; each handler catches its own
        /// exceptions.
        /// </summary>
        private void InitializeRowContextMenuStrip()
        {
            RowContextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem tsi = null;
            tsi = new ToolStripMenuItem("新记录(&N)");
            tsi.Click += new EventHandler(MenuItem_NewRow_Click);
            RowContextMenuStrip.Items.Add(tsi);
            tsi = new ToolStripMenuItem("删除记录(&D)");
            tsi.Click += new EventHandler(MenuItem_RemoveRows_Click);
            RowContextMenuStrip.Items.Add(tsi);
            RowContextMenuStrip.Items.Add(new ToolStripSeparator());
            tsi = new ToolStripMenuItem("复制(&C)");
            tsi.Click += new EventHandler(MenuItem_CopyRows_Click);
            RowContextMenuStrip.Items.Add(tsi);
            tsi = new ToolStripMenuItem("粘贴(&P)");
            tsi.Click += new EventHandler(MenuItem_PasteRows_Click);
            RowContextMenuStrip.Items.Add(tsi);
            tsi = new ToolStripMenuItem("剪切(&T)");
            tsi.Click += new EventHandler(MenuItem_CutRows_Click);
            RowContextMenuStrip.Items.Add(tsi);
        }

        /// <summary>
        /// 在用户控制模式下添加新行。
        /// </summary>
        private void MenuItem_NewRow_Click(object sender, EventArgs e)
        {
            // Bound: adds an item through the list when it allows new items. Unbound: puts the
            // current cell in the first column of the last row, which is the placeholder when
            // users can add rows.
            try
            {
                if(DataSource != null)
                {
                    IBindingList Bl = DataSource as IBindingList;
                    if (Bl == null)
                        return;
                    if (Bl.AllowNew)
                        Bl.AddNew();
                }
                else
                {
                    // Rows.Count - 1 is the last row.
                    int nRow = Rows.Count - 1;
                    this.SetCurrentCellAddressCore(0, nRow, true, true, false);
                }
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 删除行。
        /// </summary>
        private void MenuItem_RemoveRows_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks first, then works out the row to focus before removing, while the selection
                // still exists.
                if (!UserConfirmRemovingRows())
                    return;

                // Computed from the indexes before removal.
                int nIndex = NearestBlankIndexForSelectedRows();
                RemoveSelectedRows();
                if (DataSource == null && nIndex != -1)
                    this.SetCurrentCellAddressCore(0, nIndex, true, false, false);
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 复制行。
        /// </summary>
        private void MenuItem_CopyRows_Click(object sender, EventArgs e)
        {
            // Bound: stores clones of the selected rows' items in ObjectCollector and skips rows
            // without one. Unbound: hands the selected rows to RowCollector.CopyFrom. Both use the
            // reversed selection order.
            try
            {
                if (DataSource != null)
                {
                    ObjectCollector.Clear();
                    SimpleDataGridViewRowCollection rows = GetReversedSelectedRows();
                    object aValue = null;
                    foreach (DataGridViewRow aRow in rows)
                    {
                        // Cloned at copy time, so later edits to the source rows do not change
                        // what is pasted.
                        aValue = SimpleDataGridViewRowCollection.CloneObject(aRow.DataBoundItem);
                        if(aValue != null)
                            ObjectCollector.Add(aValue);
                    }
                    return;
                }
                // Reached only in unbound mode, because the bound branch returns.
                RowCollector.CopyFrom(GetReversedSelectedRows());
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 按表中可视行的反顺序获得所有已选择的行。
        /// </summary>
        /// <returns>返回符合条件的集合。</returns>
        /// <remarks>
        /// <para>已经按表中可视行的反顺序将行排列了。</para>
        /// </remarks>
        private SimpleDataGridViewRowCollection GetReversedSelectedRows()
        {
            // Returns a new list on each call, so callers may add to it or remove from it without
            // touching SelectedRows.
            SimpleDataGridViewRowCollection rows = new SimpleDataGridViewRowCollection();
            foreach (DataGridViewRow aRow in SelectedRows)
            {
                rows.Add(aRow);
            }
            rows.Reverse();
            return rows;
        }

        /// <summary>
        /// 粘贴行。
        /// </summary>
        private void MenuItem_PasteRows_Click(object sender, EventArgs e)
        {
            // Paste targets the selected rows. When the selection includes the last row and there
            // are more copied rows than selected rows, the extra rows are appended. Example: 3
            // copied rows with 2 selected rows including the last gives count = 3 - 2 + 1 = 2, so
            // one row is overwritten and two are added.
            try
            {
                int count = 0;

                bool hasNewlyAddedRow = false;

                if (DataSource != null)
                {
                    // Copied rows minus selected rows plus one: the number of rows to append after
                    // the selected rows other than the last are overwritten.
                    count = ObjectCollector.Count - SelectedRows.Count + 1;
                    // Appending happens only when the last row is selected and at least one row is
                    // left over.
                    hasNewlyAddedRow = Rows[Rows.Count - 1].Selected && count > 0;

                    IBindingList aBindingList;
                    if (hasNewlyAddedRow)
                    {
                        if (!UserConfirmPastingRows(ObjectCollector.Count))
                            return;
                        aBindingList = DataSource as IBindingList;
                        if (aBindingList == null)
                            return;

                        // The last row is moved to the end of the target list, so the rows before
                        // it are overwritten in order and the appends start after it.
                        List<DataGridViewRow> theRows = GetReversedSelectedRows();
                        int newRowIndex = Rows.Count - 1;
                        DataGridViewRow aNewRow = Rows[newRowIndex];
                        theRows.Remove(aNewRow);
                        theRows.Add(aNewRow);
                        object item = null;
                        List<object> ItemCollector = new List<object>();
                        int y;
                        for (y = 0; y < (theRows.Count - 1); y++)
                        {
                            item = SimpleDataGridViewRowCollection.CloneObject(ObjectCollector[y]);
                            // The grid row Index is used as the list position; the indexer
                            // replaces the item there with a fresh clone.
                            aBindingList[theRows[y].Index] = item;
                            ItemCollector.Add(item);
                        }
                        // When only the last row was selected and the list allows new items, the
                        // list's last entry is removed before appending.
                        if (aBindingList.AllowNew && theRows.Count == 1)
                            aBindingList.RemoveAt(aBindingList.Count - 1);
                        // Appends copied items from position theRows.Count - 1 onward, cloning
                        // each again so the same copy can be pasted repeatedly.
                        for (y = 0; y < count; y++)
                        {
                            item = SimpleDataGridViewRowCollection.CloneObject(ObjectCollector[theRows.Count - 1 + y]);
                            aBindingList.Add(item);
                            ItemCollector.Add(item);
                        }
                        // Reselects the rows whose bound items were written or appended.
                        foreach (DataGridViewRow row in Rows)
                        {
                            if (ItemCollector.IndexOf(row.DataBoundItem) >= 0)
                                row.Selected = true;
                        }
                        return;
                    }

                    // Without appending, pairs copied items with selected rows in reversed order,
                    // up to the shorter of the two.
                    List<DataGridViewRow> rows = GetReversedSelectedRows();
                    int numRows = Math.Min(ObjectCollector.Count, rows.Count);
                    if (!UserConfirmPastingRows(numRows))
                        return;
                    aBindingList = DataSource as IBindingList;
                    if (aBindingList == null)
                        return;
                    object anItem = null;
                    for (int x = 0; x < numRows; x++)
                    {
                        anItem = SimpleDataGridViewRowCollection.CloneObject(ObjectCollector[x]);
                        aBindingList[rows[x].Index] = anItem;
                    }
                    return;
                }

                // Same arithmetic as the bound branch, using RowCollector.
                count = RowCollector.Count - SelectedRows.Count + 1;
                hasNewlyAddedRow = Rows[Rows.Count - 1].Selected && count > 0;

                if (hasNewlyAddedRow)
                {
                    if (!UserConfirmPastingRows(RowCollector.Count))
                        return;

                    SimpleDataGridViewRowCollection rows = GetReversedSelectedRows();
                    rows.Remove(Rows[Rows.Count - 1]);
                    int i = 0;
                    DataGridViewRow row = null;
                    for (i = 0; i < count; i++)
                    {
                        // Each Rows.Add raises OnRowsAdded, which in unbound mode with an
                        // Exchanger and the monitor on links a fresh item and adds it to Model.
                        row = new DataGridViewRow();
                        row.CreateCells(this);
                        int nRow = Rows.Add(row);
                        rows.Add(Rows[nRow]);
                        Rows[nRow].Selected = true;
                    }
                    // After appending, the last row is the placeholder; it stays out of the
                    // selection.
                    Rows[Rows.Count - 1].Selected = false;
                    // The appended rows join the targets given to RowCollector.Replace.
                    RowCollector.Replace(rows);
                    return;
                }

                // Confirms the smaller of the selected and copied counts; UserConfirmPastingRows
                // does not ask for one row or fewer.
                if (!UserConfirmPastingRows(Math.Min(SelectedRows.Count, RowCollector.Count)))
                    return;

                SimpleDataGridViewRowCollection rs = GetReversedSelectedRows();
                RowCollector.Replace(rs);

                return;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 剪切行。
        /// </summary>
        private void MenuItem_CutRows_Click(object sender, EventArgs e)
        {
            // Same flow as removing rows, but the rows are kept for pasting; the focus index is
            // then clamped because rows are gone.
            try
            {
                if (!UserConfirmRemovingRows())
                    return;

                int nIndex = NearestBlankIndexForSelectedRows();

                CutSelectedRows();
                if (DataSource == null && nIndex != -1)
                {
                    // Example: data rows 0 to 4 plus the placeholder at 5, cutting row 4 gives
                    // index 5; afterwards Rows.Count is 5, so focus goes to row 4, the
                    // placeholder.
                    if (nIndex < Rows.Count)
                        this.SetCurrentCellAddressCore(0, nIndex, true, false, false);
                    else
                        this.SetCurrentCellAddressCore(0, Rows.Count - 1, true, false, false);
                }
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 要求用户确认删除。
        /// </summary>
        /// <returns>安全删除则返回 True。</returns>
        private bool UserConfirmRemovingRows()
        {
            // Asks for every removal, including a single row.
            string message = string.Format("您正准备删除 {0} 行。", SelectedRows.Count);
            string caption = "如果单击“是”，将无法撤销删除操作。\n确实要删除这些行吗？";
            // The string named caption is shown as the dialog text and the string named message,
            // with the count, as its title.
            DialogResult result = MessageBox.Show(this, caption, message, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// 要求用户确认复制。
        /// </summary>
        /// <param name="rowCount">要复制的行数。</param>
        /// <returns>安全复制则返回 True。</returns>
        private bool UserConfirmPastingRows(int rowCount)
        {
            // No prompt for one row or fewer.
            if (rowCount <= 1)
                return true;
            string message = string.Format("您正准备粘贴 {0} 行。", rowCount);
            string caption = "确实要粘贴这些行吗？";
            DialogResult result = MessageBox.Show(this, caption, message, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// 删除被选择的行。
        /// </summary>
        private void RemoveSelectedRows()
        {
            // The placeholder is skipped. Each removal raises OnRowsRemoved, which in Row commit
            // mode also drops the matching items from Model.
            foreach (DataGridViewRow row in SelectedRows)
            {
                if (!row.IsNewRow)
                    Rows.Remove(row);
            }
        }

        /// <summary>
        /// Bound-mode clipboard: clones after a copy, but the original items themselves after a
        /// cut.
        /// </summary>
        System.Collections.Generic.List<object> ObjectCollector = new List<object>();
        /// <summary>
        /// 剪切下被选择的行。
        /// </summary>
        private void CutSelectedRows()
        {
            // Bound: stores and removes the selected items through the list; sources that are not
            // an IBindingList are left untouched. Unbound: keeps the row objects in RowCollector,
            // then removes them from the grid.
            if (DataSource != null)
            {
                IBindingList aBindingList = DataSource as IBindingList;
                if (aBindingList == null)
                    return;
                ObjectCollector.Clear();
                List<DataGridViewRow> rows = GetReversedSelectedRows();
                foreach (DataGridViewRow aRow in rows)
                {
                    // Rows without a bound item, such as the placeholder, are skipped.
                    if(aRow.DataBoundItem != null)
                    {
                        ObjectCollector.Add(aRow.DataBoundItem);
                        aBindingList.Remove(aRow.DataBoundItem);
                    }
                }
                return;
            }
            // RowCollector is emptied and refilled with the selected rows in reversed order.
            RowCollector.Clear();
            RowCollector.AddRange(GetReversedSelectedRows());
            RemoveSelectedRows();
        }

        /// <summary>
        /// 为了删除行，自动决定接下来要选择的那一行。
        /// </summary>
        /// <returns>返回一个在行集合中的索引，如果不存在则返回 -1。</returns>
        /// <remarks>
        /// <para>当删除行后，首先考虑选择中间没有选择的行（例如选择了一些行的中间的某行没有选择），</para>
        /// <para>如果中间没有则考虑选择当前选择的最后一行的下面的行，</para>
        /// <para>否则考虑选择当前选择的首行的上面的行。</para>
        /// </remarks>
        private int NearestBlankIndexForSelectedRows()
        {
            int prevIndex = -1, nextIndex = -1, innerIndex = -1;
            NearestBlankIndicesForSelectedRows(out prevIndex, out nextIndex, out innerIndex);
            return NearestBlankIndex(prevIndex, nextIndex, innerIndex);
        }

        /// <summary>
        /// Priority: a gap inside the selection, then the row below it, then the row above it; -1
        /// when none applies.
        /// </summary>
        private int NearestBlankIndex(int prevIndex, int nextIndex, int innerIndex)
        {
            if (innerIndex != -1)
                return innerIndex;
            if (nextIndex != -1)
                return nextIndex;
            return prevIndex;
        }

        /// <summary>
        /// Passes Rows.Count - 1 as the last index, so the row just below the selection may be the
        /// placeholder.
        /// </summary>
        private void NearestBlankIndicesForSelectedRows(out int prevIndex, out int nextIndex, out int innerIndex)
        {
            List<int> indices = new List<int>();
            foreach (DataGridViewRow item in SelectedRows)
            {
                indices.Add(item.Index);
            }
            NearestBlankIndices(indices, this.Rows.Count - 1, out prevIndex, out nextIndex, out innerIndex);
        }

        /// <summary>
        /// Example: indices [4, 1, 2] and lastIndex 6 sort to [1, 2, 4], giving prev 0, next 5 and
        /// inner 3, so NearestBlankIndex picks 3. Only the first gap is reported. With the first
        /// selected row at 0, prev is -1.
        /// </summary>
        private void NearestBlankIndices(List<int> indices, int lastIndex, out int prevIndex, out int nextIndex, out int innerIndex)
        {
            prevIndex = -1;
            nextIndex = -1;
            innerIndex = -1;
            if (indices.Count < 1)
                return;
            // Sorts the caller's list in place.
            indices.Sort();
            prevIndex = indices[0] - 1;
            nextIndex = indices[indices.Count - 1] + 1;
            // A selection reaching the last row has no row below it.
            if (nextIndex > lastIndex)
                nextIndex = -1;
            // Adjacent indexes differ by 1; a larger step marks an unselected row inside the
            // selection.
            for (int i = 1; i < indices.Count; i++)
            {
                if (indices[i] - indices[i - 1] > 1)
                {
                    innerIndex = indices[i - 1] + 1;
                    return;
                }
            }
        }
        #endregion

        #region ColumnContext Menu
        /// <summary>
        /// 右键菜单选项列表。
        /// </summary>
        public ContextMenuStrip ColumnContextMenuStrip;

        /// <summary>
        /// Items: sort ascending and descending, hide and unhide, freeze and thaw, then a set-value
        /// box. This strip is attached to selected column headers by OnColumnStateChanged.
        /// </summary>
        private void InitializeColumnContextMenuStrip()
        {
            ColumnContextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem tsi = null;
            tsi = new ToolStripMenuItem("升序排列(&A)");
            tsi.Click += new EventHandler(MenuItem_SortAscending_Click);
            ColumnContextMenuStrip.Items.Add(tsi);
            tsi = new ToolStripMenuItem("降序排列(&D)");
            tsi.Click += new EventHandler(MenuItem_SortDescending_Click);
            ColumnContextMenuStrip.Items.Add(tsi);
            ColumnContextMenuStrip.Items.Add(new ToolStripSeparator());
            tsi = new ToolStripMenuItem("隐藏列(&H)");
            tsi.Click += new EventHandler(MenuItem_HideColumns_Click);
            ColumnContextMenuStrip.Items.Add(tsi);
            tsi = new ToolStripMenuItem("取消对所有列的隐藏(&V)");
            tsi.Click += new EventHandler(MenuItem_ShowColumns_Click);
            ColumnContextMenuStrip.Items.Add(tsi);

            tsi = new ToolStripMenuItem("冻结列(&Z)");
            tsi.Click += new EventHandler(MenuItem_FreezeColumns_Click);
            ColumnContextMenuStrip.Items.Add(tsi);
            tsi = new ToolStripMenuItem("取消对所有列的冻结(&A)");
            tsi.Click += new EventHandler(MenuItem_ThawColumns_Click);
            ColumnContextMenuStrip.Items.Add(tsi);

            ColumnContextMenuStrip.Items.Add(new ToolStripSeparator());

            // The combo box applies its text on Enter through ComboBox_SetValue_KeyDown.
            tsi = new ToolStripMenuItem("设置值(&S)");
            ToolStripComboBox aCmbItem = new ToolStripComboBox();
            aCmbItem.CausesValidation = true;
            aCmbItem.KeyDown += new KeyEventHandler(ComboBox_SetValue_KeyDown);
            tsi.DropDownItems.Add(aCmbItem);
            ColumnContextMenuStrip.Items.Add(tsi);
        }

        /// <summary>
        /// 删除离散的列。
        /// </summary>
        private void MenuItem_RemoveColumns_Click(object sender, EventArgs e)
        {
            // Asks once, then removes only selected columns whose ColumnTag allows deletion; the
            // others stay without notice.
            try
            {
                DialogResult result = MessageBox.Show(this, "是否永久删除选中的列及其所有数据？\n如要永久删除列，请选择”是“。", "您将删除选中的列", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (result != DialogResult.Yes)
                    return;

                // Columns without a ColumnTag count as not deletable.
                foreach (DataGridViewColumn aColumn in SelectedColumns)
                {
                    if (ColumnTag.DoesColumnAllowUserToDelete(aColumn))
                        Columns.Remove(aColumn);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 插入列。
        /// </summary>
        private void MenuItem_InsertColumns_Click(object sender, EventArgs e)
        {
            // Adds a deletable, user-added text column at the leftmost selected display position,
            // which shifts the columns from there to the right. Example: four columns with display
            // 2 and 3 selected gives header "列 5" at display index 2; with nothing selected, the
            // column stays last.
            try
            {
                int minDisplayIndex = Columns.Count;
                foreach (DataGridViewColumn aColumn in SelectedColumns)
                {
                    if(aColumn.DisplayIndex < minDisplayIndex)
                        minDisplayIndex = aColumn.DisplayIndex;
                }
                DataGridViewTextBoxColumn theColumn = SimpleDataGridView.ColumnTag.NewTextBoxColumn(true, true);
                // The number is the column count plus one, so it can repeat a header after columns
                // have been removed.
                theColumn.HeaderText = string.Format("列 {0}", Columns.Count + 1);
                Columns.Add(theColumn);
                // DisplayIndex is set after Add, because it is assigned within the grid's columns.
                theColumn.DisplayIndex = minDisplayIndex;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 解冻所有列。
        /// </summary>
        private void MenuItem_ThawColumns_Click(object sender, EventArgs e)
        {
            // Unfreezes every column, not only the selected ones.
            try
            {
                foreach (DataGridViewColumn aColumn in Columns)
                {
                    aColumn.Frozen = false;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 冻结选中的列。
        /// </summary>
        private void MenuItem_FreezeColumns_Click(object sender, EventArgs e)
        {
            // The grid also freezes the columns to the left of a frozen column in display order,
            // so more than the selection can end up frozen.
            try
            {
                foreach (DataGridViewColumn aColumn in SelectedColumns)
                {
                    aColumn.Frozen = true;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 取消隐藏所有列。
        /// </summary>
        private void MenuItem_ShowColumns_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewColumn aColumn in Columns)
                {
                    aColumn.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 隐藏选中的列。
        /// </summary>
        private void MenuItem_HideColumns_Click(object sender, EventArgs e)
        {
            try
            {
                // Counts visible columns and refuses when the selection is at least as large.
                // Example: with three visible columns, selecting all three is refused and
                // selecting two hides them.
                int num = 0;
                foreach (DataGridViewColumn aColumn in Columns)
                {
                    if (aColumn.Visible)
                        num++;
                }
                DataGridViewSelectedColumnCollection columns = SelectedColumns;
                // Selected columns are compared against visible ones by count only.
                if (num <= columns.Count)
                {
                    MessageBox.Show(this, "你将隐藏所有列，这将导致无法取消隐藏。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                foreach (DataGridViewColumn aColumn in columns)
                {
                    aColumn.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 行排序（降序排列）。
        /// </summary>
        private void MenuItem_SortDescending_Click(object sender, EventArgs e)
        {
            // Bound grids sort through the list's ApplySort; unbound grids sort their rows with a
            // RowComparer over the selected columns. The ascending handler below has the same
            // shape.
            try
            {
                if (DataSource != null)
                {
                    SimpleDataGridViewColumnCollection theCol = new SimpleDataGridViewColumnCollection(SelectedColumns);
                    SortOnDataBindingMode(theCol, ListSortDirection.Descending);
                    return;
                }
                SortOnUnbindingMode(new RowComparer(SelectedColumns, SortOrder.Descending));
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 行排序（升序排列）。
        /// </summary>
        private void MenuItem_SortAscending_Click(object sender, EventArgs e)
        {
            try
            {
                if (DataSource != null)
                {
                    SimpleDataGridViewColumnCollection theCol = new SimpleDataGridViewColumnCollection(SelectedColumns);
                    SortOnDataBindingMode(theCol, ListSortDirection.Ascending);
                    return;
                }
                SortOnUnbindingMode(new RowComparer(SelectedColumns, SortOrder.Ascending));
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        #endregion

        #region CellContext Menu
        /// <summary>
        /// 右键菜单选项列表。
        /// </summary>
        public ContextMenuStrip CellContextMenuStrip;

        /// <summary>
        /// Items: filter by selection, exclude by selection, regex filter box, cancel filter or
        /// sort, sort ascending and descending, and a set-value box. This strip is attached to
        /// selected cells by OnCellSelectionStateChanged.
        /// </summary>
        private void InitializeCellContextMenuStrip()
        {
            CellContextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem tsi = null;
            tsi = new ToolStripMenuItem("按选定内容筛选(&S)");
            tsi.Click += new EventHandler(MenuItem_SelectBySelectedCells_Click);
            CellContextMenuStrip.Items.Add(tsi);
            tsi = new ToolStripMenuItem("内容排除筛选(&X)");
            tsi.Click += new EventHandler(MenuItem_DeselectBySelectedCells_Click);
            CellContextMenuStrip.Items.Add(tsi);

            tsi = new ToolStripMenuItem("筛选目标(&F)");
            ToolStripComboBox aCmbItem = new ToolStripComboBox();
            aCmbItem.CausesValidation = true;
            aCmbItem.KeyDown += new KeyEventHandler(aCmbItem_KeyDown);
            tsi.DropDownItems.Add(aCmbItem);
            CellContextMenuStrip.Items.Add(tsi);

            tsi = new ToolStripMenuItem("取消筛选/排序(&R)");
            tsi.Click += new EventHandler(MenuItem_CancelFilteringOrSorting_Click);
            CellContextMenuStrip.Items.Add(tsi);

            CellContextMenuStrip.Items.Add(new ToolStripSeparator());

            tsi = new ToolStripMenuItem("升序排列(&A)");
            tsi.Click += new EventHandler(MenuItem_CellSortAscending_Click);
            CellContextMenuStrip.Items.Add(tsi);
            tsi = new ToolStripMenuItem("降序排列(&D)");
            tsi.Click += new EventHandler(MenuItem_CellSortDescending_Click);
            CellContextMenuStrip.Items.Add(tsi);

            CellContextMenuStrip.Items.Add(new ToolStripSeparator());

            tsi = new ToolStripMenuItem("设置值(&S)");
            aCmbItem = new ToolStripComboBox();
            aCmbItem.CausesValidation = true;
            aCmbItem.KeyDown += new KeyEventHandler(ComboBox_SetValue_KeyDown);
            tsi.DropDownItems.Add(aCmbItem);
            CellContextMenuStrip.Items.Add(tsi);
        }

        /// <summary>
        /// On Enter, adds the text to the box's history when it is new (exact, case-sensitive
        /// match), then writes it to each editable selected cell through OnSetCellValue.
        /// </summary>
        private void ComboBox_SetValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter applies the typed value.
                if (e.KeyValue == (int)Keys.Enter)
                {
                    ToolStripComboBox cmbBox = sender as ToolStripComboBox;
                    bool bExist = false;
                    // Each history entry is read as a string; this handler only adds strings.
                    foreach (string item in cmbBox.Items)
                    {
                        if (item == cmbBox.Text)
                        {
                            bExist = true;
                            break;
                        }
                    }
                    if (!bExist)
                        cmbBox.Items.Add(cmbBox.Text);
                    // Read-only cells are left unchanged; every other selected cell gets the same
                    // text.
                    foreach (DataGridViewCell cell in SelectedCells)
                    {
                        if (cell.ReadOnly)
                            continue;
                        OnSetCellValue(cell, cmbBox.Text);
                    }
                    this.CellContextMenuStrip.Close();
                }
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Same history handling as ComboBox_SetValue_KeyDown, but the text is used as a filter
        /// pattern.
        /// </summary>
        private void aCmbItem_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyValue == (int)Keys.Enter)
                {
                    ToolStripComboBox cmbBox = sender as ToolStripComboBox;
                    bool bExist = false;
                    foreach (string item in cmbBox.Items)
                    {
                        if (item == cmbBox.Text)
                        {
                            bExist = true;
                            break;
                        }
                    }
                    if (!bExist)
                        cmbBox.Items.Add(cmbBox.Text);
                    // Filters on the current cell's column; see SelectByRegularExpression.
                    SelectByRegularExpression(cmbBox.Text);
                    this.CellContextMenuStrip.Close();
                }
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        /// <summary>
        /// 按单元格排序（降序排列）。
        /// </summary>
        private void MenuItem_CellSortDescending_Click(object sender, EventArgs e)
        {
            // The keys are the distinct columns of the selected cells, and every row is sorted,
            // not only the selected ones. The ascending handler below differs only in direction.
            try
            {
                if (DataSource != null)
                {
                    SimpleDataGridViewColumnCollection theCol = new SimpleDataGridViewColumnCollection(SelectedCells);
                    SortOnDataBindingMode(theCol, ListSortDirection.Descending);
                    return;
                }

                RowComparer theRowComparer = new RowComparer(SelectedCells, SortOrder.Descending);
                SortOnUnbindingMode(theRowComparer);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 按单元格排序（升序排列）。
        /// </summary>
        private void MenuItem_CellSortAscending_Click(object sender, EventArgs e)
        {
            try
            {
                if (DataSource != null)
                {
                    SimpleDataGridViewColumnCollection theCol = new SimpleDataGridViewColumnCollection(SelectedCells);
                    SortOnDataBindingMode(theCol, ListSortDirection.Ascending);
                    return;
                }

                RowComparer theRowComparer = new RowComparer(SelectedCells, SortOrder.Ascending);
                SortOnUnbindingMode(theRowComparer);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 取消筛选/排序。
        /// </summary>
        private void MenuItem_CancelFilteringOrSorting_Click(object sender, EventArgs e)
        {
            // Makes every row visible and forgets the filter snapshot, then undoes sorting: bound
            // lists through RemoveSort, unbound rows by restoring their creation order.
            try
            {
                ClearCurrentRowsView();
                foreach (DataGridViewRow row in Rows)
                {
                    row.Visible = true;
                }

                // For a bound source that is not an IBindingList, this returns before the glyphs
                // are cleared.
                if (DataSource != null)
                {
                    IBindingList list = DataSource as IBindingList;
                    if (list == null)
                        return;
                    list.RemoveSort();
                }
                else
                {
                    // Restores creation order using the RowTag indexes.
                    this.Sort(new NeutralRowIndexComparer());
                }
                SetSortGlyphDirection(Columns, SortOrder.None);//Clear sorting glyphs
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Orders rows by RowTag creation index ascending and ignores cell values; rows without a
        /// RowTag come first. Example: rows created with indices 0, 1 and 2 and currently shown as
        /// 2, 0, 1 return to 0, 1, 2.
        /// </summary>
        private class NeutralRowIndexComparer : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                if (x == y)
                    return 0;
                if (x == null)
                    return -1;
                if (y == null)
                    return 1;
                DataGridViewRow rowThis = x as DataGridViewRow;
                DataGridViewRow rowThat = y as DataGridViewRow;
                if (rowThis == null || rowThat == null)
                    throw new ArgumentException();
                // Rows whose Tag is not a RowTag give null and sort first.
                RowTag tagX = rowThis.Tag as RowTag;
                RowTag tagY = rowThat.Tag as RowTag;
                if (tagX == tagY)
                    return 0;
                if (tagX == null)
                    return -1;
                if (tagY == null)
                    return 1;
                int i1 = tagX.Index;
                int i2 = tagY.Index;
                if (i1 == i2)
                    return 0;
                if (i1 < i2)
                    return -1;
                else
                    return 1;
            }
            #endregion
        }

        /// <summary>
        /// 屏蔽所有的选中行。
        /// </summary>
        private void MenuItem_DeselectBySelectedCells_Click(object sender, EventArgs e)
        {
            FilterBySelectedCells(false);
        }

        /// <summary>
        /// Linear membership test over the list.
        /// </summary>
        private static bool IsExist(List<int> indices, int aIndex)
        {
            foreach (int tmpIndex in indices)
            {
                if (tmpIndex == aIndex)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 屏蔽没有选中行。
        /// </summary>
        private void MenuItem_SelectBySelectedCells_Click(object sender, EventArgs e)
        {
            FilterBySelectedCells(true);
        }

        /// <summary>
        /// Filters the currently visible rows by the values of the selected cells: with true, rows
        /// equal to any selected row in the selected columns stay and the rest are hidden; with
        /// false, those rows are hidden. Example: selecting a cell holding "A" keeps only rows with
        /// "A" in that column, or hides them when excluding.
        /// </summary>
        private void FilterBySelectedCells(bool selectOrDeselect)
        {
            if (DataSource != null)
                this.BindingContext[this.DataSource].SuspendBinding();
            try
            {
                // Filtering starts from the rows visible now, so repeated filters combine.
                InitializeCurrentRowsView();

                RowCriterionList criterionList = new RowCriterionList();
                // Criteria are built from the snapshot, so only selected cells in visible rows
                // count.
                criterionList.SetFromSelectedCells(CurrentRowsView, SelectedCells);
                SimpleDataGridViewRowCollection collector = new SimpleDataGridViewRowCollection();
                foreach (DataGridViewRow row in CurrentRowsView)
                {
                    // The placeholder row is never hidden.
                    if (criterionList.IsMatchedBy(row) != selectOrDeselect
                        && !row.IsNewRow)
                        collector.Add(row);
                }


                foreach (DataGridViewRow row in collector)
                {
                    row.Visible = false;
                }
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }

            // Binding is resumed here, after the catch, so an exception in the filter still leaves
            // binding resumed.
            if (DataSource != null)
                this.BindingContext[this.DataSource].ResumeBinding();
        }

        /// <summary>
        /// Keeps only visible rows, which is how a new filter stacks on the previous one.
        /// </summary>
        private void InitializeCurrentRowsView()
        {
            CurrentRowsView.Clear();
            foreach (DataGridViewRow row in Rows)
            {
                if(row.Visible)
                    CurrentRowsView.Add(row);
            }
        }

        private void ClearCurrentRowsView()
        {
            CurrentRowsView.Clear();
        }


        /// <summary>
        /// 为指定的单元格赋值（必须查看虚函数）。
        /// </summary>
        /// <param name="cell">单元格。</param>
        /// <param name="strValue">字符串类型的值。</param>
        protected virtual void OnSetCellValue(DataGridViewCell cell, string strValue)
        {
            // Converts the text with the converter for the cell's ValueType, stores it, and then
            // writes the row to its item through the Exchanger. Example: ValueType int and "42"
            // store 42; "abc" makes the converter throw, the message is shown and the cell keeps
            // its old value.
            try
            {
                object aValue = strValue;
                
                // With no ValueType, the raw string is stored.
                if (cell.ValueType != null)
                {
                    TypeConverter aTypeConverter = TypeDescriptor.GetConverter(cell.ValueType);
                    if (aTypeConverter != null)
                    {
                        // Conversion failures are caught by this method's catch and reported with
                        // a message box.
                        aValue = aTypeConverter.ConvertFromString(strValue);
                    }
                }
                
                cell.Value = aValue;
                
                // Rows without a RowTag are not written back.
                RowTag rowTag = cell.OwningRow.Tag as RowTag;
                // The change is written straight to the row's business item, when there is one.
                if (Exchanger != null && rowTag != null)
                    Exchanger.RowToItem(cell.OwningRow, rowTag.Tag);
            }
            catch (Exception ex)
            {
                // Reports the error and returns; the caller goes on to the next selected cell.
                MessageBox.Show(this, ex.Message, "字符串格式错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }



        /// <summary>
        /// 筛选出当前列值符合正则表达式的行，隐藏不符合的行。
        /// </summary>
        protected void SelectByRegularExpression(string regExpContent)
        {
            // Hides visible rows whose value in the current cell's column is null or whose
            // ToString does not match the pattern. IsMatch searches anywhere in the text, so "ab"
            // matches "cab"; anchors such as "^1" keep "12" and hide "21".
            try
            {
                if (CurrentCell == null)
                    return;
                InitializeCurrentRowsView();
                // An invalid pattern makes the Regex constructor throw ArgumentException, which
                // the catch passes to ErrorManager.Error before any row is hidden.
                Regex aRegex = new Regex(regExpContent);
                object cellValue = null;
                int cellColumnIndex = CurrentCell.ColumnIndex;
                List<DataGridViewRow> theHidingRows = new List<DataGridViewRow>();
                string strCellValue;
                // The placeholder is skipped and stays visible.
                foreach (DataGridViewRow row in CurrentRowsView)
                {
                    if (row.IsNewRow)
                        continue;
                    cellValue = row.Cells[cellColumnIndex].Value;
                    if (cellValue == null)
                        theHidingRows.Add(row);
                    else
                    {
                        strCellValue = cellValue.ToString();
                        // Matching uses the stored value's ToString, not the formatted text shown
                        // in the cell.
                        if (!aRegex.IsMatch(strCellValue))
                            theHidingRows.Add(row);
                    }
                }
                // HideRows suspends binding for bound grids while it hides.
                HideRows(theHidingRows);
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        #endregion

        #region ClassContextMenu
        /// <summary>
        /// Creates a grid-wide fallback menu with unhide, thaw and cancel-filter only when none is
        /// assigned yet; a strip assigned after the constructor replaces it.
        /// </summary>
        private void InitializeContextMenuStrip()
        {
            if (this.ContextMenuStrip == null)
            {
                this.ContextMenuStrip = new ContextMenuStrip();
                ToolStripMenuItem tsi = null;
                tsi = new ToolStripMenuItem("取消对所有列的隐藏(&V)");
                tsi.Click += new EventHandler(MenuItem_ShowColumns_Click);
                this.ContextMenuStrip.Items.Add(tsi);
                tsi = new ToolStripMenuItem("取消对所有列的冻结(&A)");
                tsi.Click += new EventHandler(MenuItem_ThawColumns_Click);
                this.ContextMenuStrip.Items.Add(tsi);
                tsi = new ToolStripMenuItem("取消筛选/排序(&R)");
                tsi.Click += new EventHandler(MenuItem_CancelFilteringOrSorting_Click);
                this.ContextMenuStrip.Items.Add(tsi);
            }
        }
        #endregion
        #endregion
    }
}
