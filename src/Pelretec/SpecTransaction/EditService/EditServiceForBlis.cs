/*
 * Edits BLIS rows, flagging rows whose node appears in the config service's BLIS-refer-spec list
 * with a shared Spco marker. Every row carries a TagOfRowCanInSpec tag. UpdateRow sets the marker
 * when a row is filled. After a save, UpdateRowStatus reads the marker along with each row's save
 * status to drop deleted rows, commit or discard temporary nodes, and reset error texts and
 * background colours. EditServiceForBlisInSpec serves the Spec module: it rebuilds the grid from a
 * given list of sub nodes and lets the user neither add nor delete rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.CommonTransaction;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Windows.Forms;


namespace Pelretec.SpecTransaction.EditService
{
    /// <summary>
    /// BLIS 表的编辑服务类
    /// </summary>
    [EditServiceAttribute("BLIS")]
    public class EditServiceForBlis : EditServiceForSubEditable
    {
        #region 覆盖基类

        /// <summary>
        /// 创建行头的标志值
        /// </summary>
        /// <param name="obj">该行的节点</param>
        /// <returns>返回创建后的值</returns>
        public override TagOfRow CreateRowTag(NodeObject obj)
        {
            // Every row gets a TagOfRowCanInSpec, so UpdateRow and UpdateRowStatus can cast
            // row.Tag to that type and read or set Spco.
            return new TagOfRowCanInSpec(obj, null);
        }

        /// <summary>
        /// 更新一个行对象
        /// </summary>
        /// <param name="row">需要更新的行</param>
        /// <param name="obj">数据库对象</param>
        protected override void UpdateRow(DataGridViewRow row, NodeObject obj)
        {
            base.UpdateRow(row, obj);

            // After the base fill, the row is marked only when its node is in the config service's
            // list; a null list marks nothing.
            List<NodeObject> allBlisReferSpec = ApplicationService.ConfigService.AllBlisReferSpec;
            if (allBlisReferSpec != null && allBlisReferSpec.Contains(obj))
            {
                TagOfRowCanInSpec tag = row.Tag as TagOfRowCanInSpec;
                // All marked rows share the one static SPCOTAG instance; UpdateRowStatus only
                // checks whether Spco is non-null to choose the in-spec colour.
                tag.Spco = SPCOTAG;
            }
        }

        /// <summary>
        /// 更新行的状态
        /// </summary>
        /// <param name="ret">保存操作的状态，是否保存成功</param>
        public override void UpdateRowStatus(
            ComboMultiTransaction.ExecuteResulte ret)
        {
            // 遍历所有行
            for (int i = 0; i < DataGridView.Rows.Count; ++i)
            {
                DataGridViewRow row = DataGridView.Rows[i];
                if (!row.IsNewRow)
                {
                    // 删除行
                    TagOfRowCanInSpec tag = (TagOfRowCanInSpec)row.Tag;
                    if (tag.eSaveStatus == TagOfRow.SaveStatus.eDelete)
                    {
                        // The post-decrement makes the loop revisit the same index, which now
                        // holds the next row. For example, removing row 2 of 5 leaves i at 1, and
                        // ++i then visits the former row 3.
                        DataGridView.Rows.RemoveAt(i--);
                        continue;
                    }

                    // 维护 NodeTemp 的值
                    if (tag.NodeTemp != null)
                    {
                        // NodeTemp replaces Node only on a successful save of a row that was not
                        // ignored; otherwise the temporary node is dropped, so NodeTemp is null
                        // for every remaining row after this pass.
                        if (ret == ComboMultiTransaction.ExecuteResulte.eSeccessful &&
                            tag.eSaveStatus != TagOfRow.SaveStatus.eIgnore)
                        {
                            tag.Node = tag.NodeTemp;
                        }

                        tag.NodeTemp = null;
                    }

                    // 维护行头上的修改标志
                    row.ErrorText = tag.eSaveStatus == TagOfRow.SaveStatus.eIgnore ?
                        "该行数据因填写不合法，保存修改时已被忽略。" : string.Empty;

                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        string strError = null;
                        // An invalid cell only gets its error text; its colour and TagOfCell are
                        // left as they were.
                        if (!IsCellValid(cell, out strError))
                        {
                            cell.ErrorText = strError;
                        }
                        else
                        {
                            cell.ErrorText = string.Empty;

                            // 从 Value 属性维护 ValueImme
                            TagOfCell cellTag = (TagOfCell)cell.Tag;
                            // Colours are chosen in order. A saved row with a changed value
                            // commits the value and restores the pre-edit colour. Otherwise a
                            // marked row takes ColorScomInSpec. Otherwise the column's NotNull
                            // flag decides. ColorBeforModified is updated at the same time, so a
                            // later commit restores the new colour.
                            if (tag.eSaveStatus == TagOfRow.SaveStatus.eSaved
                                && cellTag.IsCellValueChanged() )
                            {
                                cellTag.Value = cell.Value;
                                cell.Style.BackColor = cellTag.ColorBeforModified;
                                cell.ToolTipText = string.Empty;
                            }
                            else if (tag.Spco != null)
                            {
                                cellTag.ColorBeforModified = cell.Style.BackColor = 
                                    Config.ColorScomInSpec;
                            }
                            else
                            {
                                TagOfColumn columnTag = cell.OwningColumn.Tag as TagOfColumn;
                                // Cells in columns without a TagOfColumn keep their current
                                // colour.
                                if (columnTag != null)
                                {
                                    cellTag.ColorBeforModified = cell.Style.BackColor =
                                        columnTag.NotNull ?
                                        Config.ColorCellNotNull : Config.ColorCellDefault;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 类常量

        /// <summary>
        /// The single marker instance shared by every flagged row.
        /// </summary>
        static readonly Spco SPCOTAG = new Spco();

        #endregion
    }

    /// <summary>
    /// BLIS 表的编辑服务类By/规范编辑专用
    /// 编辑的时候不允许添加新行
    /// </summary>
    [EditServiceAttribute("BLIS", "SPEC")]//Spec编制模块
    public class EditServiceForBlisInSpec : EditServiceForBlis
    {
        /// <summary>
        /// 使用传入的元件重新初始化数据表和绑定的 DataGridView 中的表格
        /// 重新填入数据，不允许添加！
        /// </summary>
        /// <param name="owner">拥有子节点的节点</param>
        /// <param name="strSubNodeType">子节点的类型</param>
        /// <param name="subNodes">子节点集合</param>
        /// <param name="bRefreshColumns">
        /// 是否在初始化表格的行的同时，重新初始化表格的列</param>
        public override void SetContent(NodeObject owner,string strSubNodeType, List<NodeObject> subNodes, bool bRefreshColumns)
        {
            // With no grid attached, nothing is changed, not even the owner.
            if (DataGridView == null)
                return;
            // Deleting is tied to the same false value, so the user can neither add nor delete
            // rows in this editor.
            AllowUserCreateItem = false;//不允许添加！
            DataGridView.AllowUserToDeleteRows = AllowUserCreateItem;

            m_theEditionOwner = owner;

            // Old rows are cleared before the columns may be rebuilt, and the owner is stored
            // before InitializeDataGridViewColumns runs.
            DataGridView.Rows.Clear();

            // 在规范编辑器中，可能动态的创建行，与动态的刷新列的操作存在竞争
            if (bRefreshColumns || DataGridView.Columns.Count == 0)
                InitializeDataGridViewColumns(owner, ObjType);

            // 添加行
            foreach (NodeObject obj in subNodes)
            {
                int rowIndex = -1;
                rowIndex = DataGridView.Rows.Add();
                DataGridViewRow row = DataGridView.Rows[rowIndex];
                // Cell tags are created only after UpdateRow has filled the row and possibly
                // marked it, so each TagOfCell is built from an already filled cell.
                UpdateRow(row, obj);

                foreach (DataGridViewCell cell in row.Cells)
                {
                    //建立设计库中的数据到DataGridVIew的视图缓存的关联
                    cell.Tag = new TagOfCell(cell);
                }
            }
        }
    }
}
