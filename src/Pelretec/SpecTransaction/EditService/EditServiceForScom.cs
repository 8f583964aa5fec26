/*
 * Edits the catalogue components of one Category in a DataGridView and turns grid edits into
 * ComboMultiTransaction batches. CreateColumns builds one column per parameter index. UpdateRow
 * fills those cells from the component's Param list and stores the component and its Spco in a
 * TagOfRowScom. The ApplyRow methods rebuild components from the cells and add property-library
 * data through the abstract hooks. UpdateRowStatus then promotes or discards the pending
 * ScomTemp/SpcoTemp held in each row tag, depending on the execute result. AddToSpec hangs the
 * selected components under a Spec as chains of Sele nodes ending in a Spco, and builds and
 * executes its own transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using System.Drawing;
using Pelretec.Catalogue;
using Pelretec.SpecTransaction.UI;
using Pelretec.SpecTransaction.ValueTypes;
using Pelretec.Propcon.PropconDomain;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.SpecTransaction.EditService
{
    /// <summary>
    /// Subclasses fill four hooks. CreateColumnEx adds columns after the parameter columns, and
    /// UpdateRowEx fills them once the row tag has been replaced. CreatePropconData returns false
    /// to cancel a row's save. From ModifyPropconData, a null result or the same instance produces
    /// no property transaction.
    /// </summary>
    public abstract class EditServiceForScom : EditServiceForNodeObjectCanInSpec
    {
        #region 字段
        /// <summary>
        /// When true, the show-model action calls Update on the edited component and moves focus to
        /// the CAD editor instead of calling ApplicationService.ShowModel.
        /// </summary>
        private bool m_bGmEditing;//当前模型选中，在模型中查看
        /// <summary>
        /// Limits the "no current property node" message box in TryGetParentCMPT to one per save;
        /// ApplyModify clears it, while the log message is still written on every failed lookup.
        /// </summary>
        private bool m_bAlertPropWorldSelection;
        #endregion

        #region 需实现方法
        /// <summary>
        /// 按分类创建列
        /// </summary>
        /// <param name="cate"></param>
        /// <returns></returns>
        protected abstract List<DataGridViewColumn> CreateColumnEx(Category cate);
        /// <summary>
        /// 根据数据库数据更新行
        /// </summary>
        /// <param name="row"></param>
        /// <param name="scom"></param>
        protected abstract void UpdateRowEx(DataGridViewRow row, CatalogueComponent scom);
        /// <summary>
        /// 创建特性库-构件数据
        /// </summary>
        /// <param name="scom"></param>
        /// <param name="row"></param>
        /// <param name="propconData"></param>
        /// <returns>如果未检测出修改返回false，否则至少返回true</returns>
        protected abstract bool CreatePropconData(CatalogueComponent scom, DataGridViewRow row, out NodeObject propconData);
        /// <summary>
        /// 根据外部指定的特性库-构件数据修改
        /// </summary>
        /// <param name="propconData"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        protected abstract NodeObject ModifyPropconData(NodeObject propconData, DataGridViewRow row);
        #endregion

        #region 属性
        /// <summary>
        /// 指示是否在模型编辑器，是需设置
        /// </summary>
        public bool GmEditing
        {
            get { return m_bGmEditing; }
            set { m_bGmEditing = value; }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// Ignores obj and returns an empty TagOfRowScom; UpdateRowStatus relies on this to give
        /// untagged rows a tag before casting it.
        /// </summary>
        public override TagOfRow CreateRowTag(NodeObject obj)
        {
            return new TagOfRowScom();
        }
        public override TagOfColumn CreateColumnTag(string strDes, bool bNotNull)
        {
            return TagOfColumnScom.CreateStandardPropertyTag(strDes, bNotNull);
        }
        /// <summary>
        /// Returns null when owner is not a Category, when the category has no parameter columns,
        /// or on any exception, which is logged. Subclass columns from CreateColumnEx are appended
        /// only when at least one parameter column exists, so they always follow the parameter
        /// columns.
        /// </summary>
        public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimType)
        {
            try
            {
                if (!(owner is Category))
                {
                    return null;
                }
                Category cate = (Category)owner;

                List<DataGridViewColumn> columns = CreateColumnForScomParam(cate);
                if (columns == null)
                {
                    return null;
                }
                List<DataGridViewColumn> listEx = CreateColumnEx(cate);
                if (listEx != null)
                {
                    columns.AddRange(listEx);
                }
                if (columns.Count == 0)
                {
                    return null;
                }
                return columns;
            }
            catch (Exception ex) { ApplicationService.WriteMessageOfException(ex); }
            return null;
        }
        /// <summary>
        /// Parameter cells are filled first because UpdateRowForScomParam replaces row.Tag with a
        /// new TagOfRowScom, and UpdateRowEx then sees that fresh tag. Exceptions are logged, not
        /// rethrown.
        /// </summary>
        protected override void UpdateRow(DataGridViewRow row, NodeObject obj)
        {
            try
            {
                CatalogueComponent scom = obj as CatalogueComponent;
                UpdateRowForScomParam(row, scom);
                UpdateRowEx(row, scom);
            }
            catch (Exception ex) { ApplicationService.WriteMessageOfException(ex); }
        }
        /// <summary>
        /// Returns null, so nothing is created, when the cells yield no component, when
        /// ApplyRowNewEx returns null (for example CreatePropconData reporting no change), or when
        /// owner is not a Category and the cast throws. On success the created component is
        /// registered in the same combo as its property data.
        /// </summary>
        protected override ComboMultiTransaction ApplyRowNew(string strNodeType, DataGridViewRow row, NodeObject owner)
        {
            ComboMultiTransaction combo = null;
            try
            {
                Category cate = (Category)owner;

                CatalogueComponent createdScom = ApplyRowNewForScomParam(cate, row);
                if (createdScom != null)
                {
                    // The component temporarily gets the category's accessor while ApplyRowNewEx
                    // and the subclass hooks run.
                    createdScom.Accessor = owner.Accessor;
                    combo = ApplyRowNewEx(cate, createdScom, row);
                    if (combo != null)
                    {
                        createdScom.Accessor = null;//backSpecValuePair
                        combo.AddCreated(createdScom, cate);
                    }
                }
            }
            catch (Exception ex) { ApplicationService.WriteMessageOfException(ex); }
            return combo;
        }
        /// <summary>
        /// The result is null when neither the parameters nor the property data changed. A
        /// component modify entry is added only for a modified clone, so a row whose edits touch
        /// only property data produces just the property transaction.
        /// </summary>
        protected override ComboMultiTransaction ApplyRowModify(DataGridViewRow row, NodeObject owner)
        {
            ComboMultiTransaction combo = null;
            try
            {
                Category cate = (Category)owner;
                TagOfRowScom tagRow = (TagOfRowScom)row.Tag;

                CatalogueComponent modifiedScom = ApplyRowModifyForScomParam(cate, row);
                if (modifiedScom == null)
                {
                    modifiedScom = tagRow.Scom;//保证之后procon修改的正确性
                }
                combo = ApplyRowModifyEx(modifiedScom, row);
                // Reference comparison: ApplyRowModifyForScomParam returns the original instance
                // when no parameter differs, so inequality here means a changed clone.
                if (modifiedScom != tagRow.Scom)
                {
                    if (combo == null)
                    {
                        combo = new ComboMultiTransaction();
                    }
                    combo.AddModify(tagRow.Scom, modifiedScom);
                }
            }
            catch (Exception ex) { ApplicationService.WriteMessageOfException(ex); }
            return combo;
        }
        /// <summary>
        /// The component's preferred property data, when it has any, is deleted in the same combo
        /// as the component. Rows without a saved component, such as unsaved new rows, give null.
        /// </summary>
        protected override ComboMultiTransaction ApplyRowDelete(DataGridViewRow row)
        {
            try
            {
                TagOfRowScom tagScom = row.Tag as TagOfRowScom;
                if (tagScom != null && tagScom.Scom != null)
                {
                    ComboMultiTransaction combo = new ComboMultiTransaction();
                    NodeObject propconPreferScom = ConfigService.GetPropconPreferScom(tagScom.Scom);
                    if (propconPreferScom != null)
                    {
                        combo.AddDelete(propconPreferScom);
                    }
                    combo.AddDelete(tagScom.Scom);
                    return combo;
                }
            }
            catch (Exception ex) { ApplicationService.WriteMessageOfException(ex); }
            return null;
        }
        /// <summary>
        /// Runs after a transaction. It removes rows marked for deletion, resolves the pending
        /// ScomTemp/SpcoTemp of each row, and refreshes cell error text, saved values and
        /// background colours. The new-row placeholder is skipped.
        /// </summary>
        public override void UpdateRowStatus(ComboMultiTransaction.ExecuteResulte ret)
        {
            DataGridViewRow dgvRow = null;
            TagOfCell tagCell = null;
            TagOfRowScom tagScom = null;
            string strTooltip = null;
            bool bNotNull;
            for (int i = 0; i < this.DataGridView.Rows.Count; i++)
            {
                dgvRow = this.DataGridView.Rows[i];
                if (dgvRow.IsNewRow)
                {
                    continue;
                }
                if (dgvRow.Tag == null)
                {
                    dgvRow.Tag = CreateRowTag(null);
                }
                tagScom = (TagOfRowScom)dgvRow.Tag;
                if (tagScom.eSaveStatus == TagOfRow.SaveStatus.eDelete)
                {
                    // The post-decrement keeps i on the row that slides up into the removed row's
                    // place.
                    this.DataGridView.Rows.RemoveAt(i--);
                    continue;
                }
                // ScomTemp comes from ApplyRowNewForScomParam. It becomes the row's committed
                // component only on a successful execute for a row that was not ignored; otherwise
                // it is dropped and Scom keeps its previous value, which is null for a new row.
                if (tagScom.ScomTemp != null)
                {
                    if (ret == ComboMultiTransaction.ExecuteResulte.eSeccessful && tagScom.eSaveStatus != TagOfRow.SaveStatus.eIgnore)
                    {
                        tagScom.Scom = tagScom.ScomTemp;
                    }
                    tagScom.ScomTemp = null;
                }
                // SpcoTemp is set by AddToSpec and is promoted or dropped by the same rule as
                // ScomTemp.
                if (tagScom.SpcoTemp != null)
                {
                    if (ret == ComboMultiTransaction.ExecuteResulte.eSeccessful && tagScom.eSaveStatus != TagOfRow.SaveStatus.eIgnore)
                    {
                        tagScom.Spco = tagScom.SpcoTemp;
                    }
                    tagScom.SpcoTemp = null;
                }
                foreach (DataGridViewCell cell in dgvRow.Cells)
                {
                    strTooltip = null;
                    // Assumes every cell carries a TagOfCell, since a direct cast is used.
                    tagCell = (TagOfCell)cell.Tag;
                    if (!IsCellValid(cell, out strTooltip))
                    {
                        cell.ErrorText = strTooltip;
                    }
                    else
                    {
                        // Ignored rows, and every row when nothing was executed, keep their
                        // current error text, tooltip and colour.
                        if (tagScom.eSaveStatus == TagOfRow.SaveStatus.eIgnore || ret == ComboMultiTransaction.ExecuteResulte.eNoTransaction)
                        {
                            //trick 什么也不做
                        }
                        else
                        {
                            cell.ErrorText = string.Empty;
                            //brand new color
                            if (tagCell.IsCellValueChanged())
                            {
                                tagCell.Value = cell.Value;
                                cell.ToolTipText = string.Empty;
                            }
                            // A row whose component is used in a spec takes the spec colour. Other
                            // rows reset to the not-null or default colour of their column only
                            // when their save status is not eNone; eNone rows keep their colour.
                            if (tagScom.Spco != null)
                            {
                                tagCell.ColorBeforModified = cell.Style.BackColor = Config.ColorScomInSpec;
                            }
                            else
                            {
                                if (tagScom.eSaveStatus != TagOfRow.SaveStatus.eNone)
                                {
                                    bNotNull = ((TagOfColumn)cell.OwningColumn.Tag).NotNull;
                                    tagCell.ColorBeforModified = cell.Style.BackColor = bNotNull ? Config.ColorCellNotNull : Config.ColorCellDefault;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears the alert flag so that a save missing a current property node shows its message
        /// box once, however many rows reach TryGetParentCMPT.
        /// </summary>
        public override ComboMultiTransaction ApplyModify(out int nRowsIgnored, out int nNodeCreated, out int nNodeModified, out int nNodeDeleted)
        {
            m_bAlertPropWorldSelection = false;
            return base.ApplyModify(out nRowsIgnored, out nNodeCreated, out nNodeModified, out nNodeDeleted);
        }
        #region 鼠标事件
        /// <summary>
        /// Acts on the first selected row, not necessarily the row whose header was double-clicked.
        /// </summary>
        public override void OnRowHeadMouseDoubleClicked(DataGridViewRow row)
        {
            menuItemShowModel_Click(m_menuItemShowModel, null);
        }
        #endregion
        #endregion

        #region Scom参数列包含时，使用的虚拟方法
        /// <summary>
        /// Builds one text column per entry of the category's index-to-name map, keyed by the
        /// 1-based parameter index stored in the column tag. Header text comes from the title
        /// manager for this GType, and storage is updated once after all headers are fetched. Cells
        /// hold ParamValue objects. The result is null when the map is null or empty.
        /// </summary>
        protected virtual List<DataGridViewColumn> CreateColumnForScomParam(Category cate)
        {
            Dictionary<int, string> paramIndex2Title = ConfigService.GetParamIndexToTitleDic(cate);
            if (paramIndex2Title == null || paramIndex2Title.Count == 0)
            {
                return null;
            }
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            DataGridViewColumn column;
            foreach (KeyValuePair<int, string> pair in paramIndex2Title)
            {
                column = new DataGridViewTextBoxColumn();
                column.Width = 70;
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
                column.Resizable = DataGridViewTriState.True;
                column.HeaderText = DataDtitleManager.Instance.GetParamTitle(this.GType, pair.Value);
                column.Tag = TagOfColumnScom.CreateParamValueTag(pair.Key, pair.Value);
                column.ValueType = typeof(ParamValue);
                column.ToolTipText = CreateToolTip(column);
                column.DefaultCellStyle.BackColor = Config.ColorCellNotNull;
                columns.Add(column);
            }
            DataDtitleManager.Instance.UpdateStorage();
            return columns;
        }
        /// <summary>
        /// Replaces row.Tag, so any pending ScomTemp/SpcoTemp on the row is lost and the resident
        /// Spco is looked up again. Columns with ParamIndex 0 or less belong to the subclass and
        /// are skipped.
        /// </summary>
        protected virtual void UpdateRowForScomParam(DataGridViewRow row, CatalogueComponent scom)
        {
            TagOfRowScom tag = new TagOfRowScom();
            tag.Scom = scom;
            tag.Spco = ApplicationService.ConfigService.GetScomResideSpco(scom);
            row.Tag = tag;
            DataGridViewColumn column;
            TagOfColumnScom tagOfColumn;
            object objParamValue = null;
            foreach (DataGridViewCell cell in row.Cells)
            {
                column = cell.OwningColumn;
                tagOfColumn = (TagOfColumnScom)column.Tag;
                if (tagOfColumn.ParamIndex <= 0)
                {
                    continue;
                }
                objParamValue = null;
                // Parameter index 3 reads scom.Param[2]. An index beyond the list length gives a
                // ParamValue wrapping null rather than an exception.
                if (tagOfColumn.ParamIndex >= 1 && tagOfColumn.ParamIndex <= scom.Param.Count)
                {
                    objParamValue = scom.Param[tagOfColumn.ParamIndex - 1];
                }
                cell.Value = new ParamValue(objParamValue);
            }
        }
        /// <summary>
        /// Creates an unsaved component whose data, port and geometry references come from the
        /// category's sets, each null when that set is missing. Its parameters are read from the
        /// cells, and it is stored as ScomTemp, with Scom cleared, until UpdateRowStatus resolves
        /// it. Assumes row.Tag is already a TagOfRowScom.
        /// </summary>
        public virtual CatalogueComponent ApplyRowNewForScomParam(Category cate, DataGridViewRow row)
        {
            CatalogueComponent scom = new Pelretec.Catalogue.CatalogueDomain.Component();
            scom.Dtref = cate.GetDataSet()?.Id;
            scom.Ptref = cate.GetPortSet()?.Id;
            scom.Gmref = cate.GetGeometrySet()?.Id;
            scom.Param = new StdArrayList();
            int nParamIndex;
            foreach (DataGridViewCell cell in row.Cells)
            {
                nParamIndex = ((TagOfColumnScom)cell.OwningColumn.Tag).ParamIndex;
                if (nParamIndex <= 0)
                {
                    continue;
                }
                // The list is padded with 0.0 up to the column's index, so columns with indices 2
                // and 5 give [0, v2, 0, 0, v5].
                while (scom.Param.Count < nParamIndex)
                {
                    scom.Param.Add(0.0);
                }
                scom.Param[nParamIndex - 1] = (double)(ParamValue)cell.Value;
            }
            scom.Accessor = cate.Accessor;//Assign And BackSpecValuePair
            // One bore gives the category name plus one bore code; two or more use the first two
            // codes. With no bores the name falls back to "name rowIndex", for example a category
            // "A" on row 4 gives "A 4".
            List<double> boreList = scom.GetBoreList();
            if (boreList != null && boreList.Count > 0)
            {
                if (boreList.Count == 1)
                {
                    scom.Name = string.Format("{0}{1}", cate.Name, NominalSizeTable.GetBoreCode(boreList[0]));
                }
                else
                {
                    scom.Name = string.Format("{0}{1}{2}", cate.Name, NominalSizeTable.GetBoreCode(boreList[0]), NominalSizeTable.GetBoreCode(boreList[1]));
                }
            }
            else
            {
                scom.Name = string.Format("{0} {1}", cate.Name, row.Index);
            }
            scom.GType = cate.GType;

            TagOfRowScom tag = (TagOfRowScom)row.Tag;
            tag.Scom = null;
            tag.ScomTemp = scom;
            return scom;
        }
        /// <summary>
        /// Writes the cells into a clone of the row's saved component. It returns the clone only if
        /// the parameter count or some value differs, and otherwise returns the saved instance
        /// itself. Callers tell the two apart by reference, so the result is non-null whenever the
        /// row has a saved component.
        /// </summary>
        public virtual CatalogueComponent ApplyRowModifyForScomParam(Category cate, DataGridViewRow row)
        {
            TagOfRowScom tagRow = (TagOfRowScom)row.Tag;
            CatalogueComponent scom = (CatalogueComponent)tagRow.Scom.Clone();
            int nParamIndex;
            foreach (DataGridViewCell cell in row.Cells)
            {
                nParamIndex = ((TagOfColumnScom)cell.OwningColumn.Tag).ParamIndex;
                if (nParamIndex <= 0)
                {
                    continue;
                }
                while (scom.Param.Count < nParamIndex)
                {
                    scom.Param.Add(0.0);
                }
                scom.Param[nParamIndex - 1] = (double)(ParamValue)cell.Value;
            }
            // Padding only grows the list, so a count difference means a column index lies beyond
            // the original parameter list. Values are compared exactly as doubles.
            bool bModifyScom = scom.Param.Count != tagRow.Scom.Param.Count;
            if (!bModifyScom)
            {
                for (int i = 0; i < scom.Param.Count; ++i)
                {
                    if ((double)scom.Param[i] != (double)tagRow.Scom.Param[i])
                    {
                        bModifyScom = true;
                    }
                }
            }

            return bModifyScom ? scom : tagRow.Scom;
        }
        /// <summary>
        /// A false from CreatePropconData cancels creation by returning null. A true with no data
        /// returns an empty combo so the component is still created. With data, the property node
        /// is saved and linked as the component's preferred data. If the row's Spco has no property
        /// component data, a modified Spco pointing at the new data is added too.
        /// </summary>
        protected virtual ComboMultiTransaction ApplyRowNewEx(Category cate, CatalogueComponent createdScom, DataGridViewRow row)
        {
            //Propcon
            NodeObject propconData = null;
            if (!CreatePropconData(createdScom, row, out propconData))
            {
                return null;
            }
            if (propconData != null)
            {
                TagOfRowScom tagScom = (TagOfRowScom)row.Tag;
                // false: the preferred-data link is saved without adding a separate component
                // modify entry.
                ComboMultiTransaction combo = SavePropconData(propconData, createdScom, false);
                if (combo != null && tagScom.Spco != null && tagScom.Spco.PropconComponentData == null)
                {
                    Spco clonedSpco = (Spco)tagScom.Spco.Clone();
                    clonedSpco.Cmpref = propconData.Id;
                    combo.AddModify(tagScom.Spco, clonedSpco);
                }
                return combo;
            }
            return new ComboMultiTransaction();
        }
        /// <summary>
        /// A row that already has property data is modified through ModifyPropconData, and a null
        /// or identical result gives no transaction. A row without property data gets a new node
        /// built from modifiedScom. That node is linked as the component's preferred data only when
        /// the saved component has none. If the Spco lacks property data, it gets its own clone.
        /// </summary>
        protected virtual ComboMultiTransaction ApplyRowModifyEx(CatalogueComponent modifiedScom, DataGridViewRow row)
        {
            TagOfRowScom tagRow = (TagOfRowScom)row.Tag;//tagSCom.Scom一直是未经修改的
            if (tagRow.Propcon != null)
            {
                NodeObject clonedPropcon = ModifyPropconData(tagRow.Propcon, row);
                if (clonedPropcon == null)
                {
                    return null;
                }
                if (clonedPropcon != tagRow.Propcon)
                {
                    ComboMultiTransaction combo = new ComboMultiTransaction();
                    combo.AddModify(tagRow.Propcon, clonedPropcon);
                    return combo;
                }
            }
            else
            {
                NodeObject propconData = null;
                //使用新的scom
                if (!CreatePropconData(modifiedScom, row, out propconData))
                {
                    return null;
                }
                if (propconData != null)
                {
                    // Null here means no current property node is selected, and the whole row
                    // modification then yields no property transaction.
                    MultiCreateOperate createPropcon = CreatePropconData(propconData);
                    if (createPropcon == null)
                    {
                        return null;
                    }
                    ComboMultiTransaction combo = new ComboMultiTransaction();
                    combo.Add(createPropcon);
                    if (tagRow.Spco != null && tagRow.Spco.PropconComponentData == null)
                    {
                        // The Spco gets a separate clone placed beside the original under the same
                        // owner, with its own id, created in the same operation, so the Spco's
                        // Cmpref and the component's preferred link point to different nodes.
                        NodeObject clonedPropcon = (NodeObject)propconData.Clone();
                        propconData.Owner.AddSub(clonedPropcon);
                        propconData.Owner.Accessor.BuildObjectsId(clonedPropcon);
                        createPropcon.Add(clonedPropcon, propconData.Owner);
                        Spco clonedSpco = (Spco)tagRow.Spco.Clone();
                        clonedSpco.Cmpref = clonedPropcon.Id;
                        combo.AddModify(tagRow.Spco, clonedSpco);
                    }
                    if (tagRow.Scom != null && ConfigService.GetPropconPreferScom(tagRow.Scom) == null)
                    {
                        ComboMultiTransaction preferCombo = ConfigService.SavePropconPreferScom(modifiedScom, true, propconData.Id);
                        if (preferCombo != null)
                        {
                            combo.Add(preferCombo);
                        }
                    }
                    return combo;
                }
            }
            return null;
        }
        #endregion

        #region 特性库-构件-数据创建
        /// <summary>
        /// Finds or makes the ComponentType group that holds property data. Its name is the current
        /// property world's name without "WT", plus GType. A non-null prefix replaces the first
        /// character with prefix + "_". With a null world name, GType "X" and prefix "S", "/X"
        /// becomes "S_X". The first subobject whose name starts with this is reused. Otherwise a
        /// new unattached group named name + "WT" is returned.
        /// </summary>
        protected NodeObject TryGetParentCMPT(string strPrix)
        {
            if (ApplicationService.ConfigService.CurrentProp == null)
            {
                // Without a current property node, the box is shown once per save but the message
                // is logged on every call, and null makes every caller skip its property work.
                if (!m_bAlertPropWorldSelection)
                {
                    m_bAlertPropWorldSelection = true;
                    MessageBox.Show(DataGridView, "无法保存元件'壁厚''重量'等特性库信息，请先在'节点导航'中指定当前特性节点！", "保存修改", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, "无法保存元件'壁厚''重量'等特性库信息，请先在'节点导航'中指定当前特性节点！");
                return null;
            }
            ComponentWorld propWorld = ApplicationService.ConfigService.CurrentProp;
            string groupName = "/";
            if (propWorld.Name != null)
            {
                groupName = propWorld.Name.Replace("WT", "");
            }
            groupName = groupName + this.GType;
            if (strPrix != null)
            {
                groupName = strPrix + "_" + groupName.Substring(1);
            }
            foreach (NodeObject subObj in propWorld.SubObjects)
            {
                if (((subObj is ComponentType) && (subObj.Name != null)) && subObj.Name.StartsWith(groupName))
                {
                    return subObj;
                }
            }
            // The new group has no accessor, which is how callers know they must attach it to the
            // property world themselves.
            NodeObject nodeGroup = new ComponentType();
            nodeGroup.Type = "CMPT";
            nodeGroup.Name = groupName + "WT";
            return nodeGroup;
        }
        /// <summary>
        /// Places data under the property group and returns a save-only import create operation. A
        /// group that had to be created is attached to the current property world and becomes the
        /// created root, carrying data under it. Otherwise only data is registered under the
        /// existing group. Null when no property node is current.
        /// </summary>
        private MultiCreateOperate CreatePropconData(NodeObject data)
        {
            NodeObject nodeGroup = TryGetParentCMPT(null);
            if (nodeGroup == null)
            {
                return null;
            }
            MultiCreateOperate createPropcon = new MultiCreateOperate();
            createPropcon.IsImport = true;
            createPropcon.SaveOnly = true;

            if (nodeGroup.Accessor == null)
            {
                NodeObject owner = ApplicationService.ConfigService.CurrentProp;
                nodeGroup.AddSub(data);
                owner.AddSub(nodeGroup);
                owner.Accessor.BuildObjectsId(nodeGroup);
                createPropcon.Add(nodeGroup, owner);
            }
            else
            {
                nodeGroup.AddSub(data);
                nodeGroup.Accessor.BuildObjectsId(data);
                createPropcon.Add(data, nodeGroup);
            }
            return createPropcon;
        }
        /// <summary>
        /// Same attachment as the private CreatePropconData overload, then links scom to data's id
        /// as its preferred property data. The create operation is appended to that link's combo,
        /// and a null link result returns null.
        /// </summary>
        private ComboMultiTransaction SavePropconData(NodeObject data, CatalogueComponent scom, bool bAddScomModifyTrans)
        {
            NodeObject nodeGroup = TryGetParentCMPT(null);
            if (nodeGroup == null)
            {
                return null;
            }
            MultiCreateOperate createPropcon = new MultiCreateOperate();
            createPropcon.IsImport = true;
            createPropcon.SaveOnly = true;

            if (nodeGroup.Accessor == null)
            {
                NodeObject owner = ApplicationService.ConfigService.CurrentProp;
                nodeGroup.AddSub(data);
                owner.AddSub(nodeGroup);
                owner.Accessor.BuildObjectsId(nodeGroup);
                createPropcon.Add(nodeGroup, owner);
            }
            else
            {
                nodeGroup.AddSub(data);
                nodeGroup.Accessor.BuildObjectsId(data);
                createPropcon.Add(data, nodeGroup);
            }
            ComboMultiTransaction combo = ConfigService.SavePropconPreferScom(scom, bAddScomModifyTrans, data.Id);
            if (combo != null)
            {
                combo.Add(createPropcon);
            }
            return combo;
        }
        #endregion

        #region 右回键菜单
        /// <summary>
        /// Items are inserted at fixed indices 2, 9 and 10 of the base menu, so they depend on the
        /// base menu's item order and count. Show-model is bold because a row-header double-click
        /// runs the same handler.
        /// </summary>
        protected override void InitializeRowContextMenu()
        {
            base.InitializeRowContextMenu();
            m_menuItemBrowseProp = new ToolStripMenuItem("定位特性(&P)");
            m_menuItemBrowseProp.Click += new EventHandler(menuItemBrowseProp_Click);

            m_menuItemShowModel = new ToolStripMenuItem("显示模型(&M)");
            m_menuItemShowModel.Font = new Font(m_menuItemShowModel.Font, FontStyle.Bold);
            m_menuItemShowModel.Click += new EventHandler(menuItemShowModel_Click);

            m_contextMenuOfRow.Items.Insert(2, m_menuItemBrowseProp);
            m_contextMenuOfRow.Items.Insert(9, m_menuItemShowModel);
            m_contextMenuOfRow.Items.Insert(10, new ToolStripSeparator());
        }
        /// <summary>
        /// Both items stay disabled unless exactly one row is selected. Show-model then needs a
        /// saved component, and browse needs property data on the row.
        /// </summary>
        protected override void OnRowContextMenuOpening(CancelEventArgs e)
        {
            base.OnRowContextMenuOpening(e);
            if (e.Cancel) { return; }
            m_menuItemBrowseProp.Enabled = false;
            m_menuItemShowModel.Enabled = false;
            if (DataGridView.SelectedRows.Count == 1)
            {
                TagOfRowScom tagScom = DataGridView.SelectedRows[0].Tag as TagOfRowScom;
                m_menuItemShowModel.Enabled = tagScom != null && tagScom.Scom != null;
                m_menuItemBrowseProp.Enabled = tagScom != null && tagScom.Propcon != null;
            }
        }
        private ToolStripMenuItem m_menuItemBrowseProp;
        private ToolStripMenuItem m_menuItemShowModel;
        private ToolStripMenuItem m_menuItemSetBolt;
        private void menuItemSetBolt_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Previews the first selected row's current cell values: ApplyRowModifyForScomParam
        /// returns an unsaved clone when cells were edited, so the model shows edits before they
        /// are saved. Rows without a saved component only get a status message.
        /// </summary>
        private void menuItemShowModel_Click(object sender, EventArgs e)
        {
            try
            {
                Category cate = this.CurrentCate;
                DataGridViewRow row = DataGridView.SelectedRows[0];
                TagOfRowScom tagScom = (TagOfRowScom)row.Tag;
                if (tagScom == null || tagScom.Scom == null)
                {
                    ApplicationService.WriteMessageToStatus("必须是已有的元件，或保存过的元件。");
                    return;
                }
                CatalogueComponent modifiedScom = ApplyRowModifyForScomParam(cate, row);
                if (modifiedScom != null)
                {
                    if (m_bGmEditing)
                    {
                        modifiedScom.Update();
                        Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();
                    }
                    else
                    {
                        ApplicationService.ShowModel(modifiedScom);
                    }
                }
            }
            catch (Exception ex) { ApplicationService.WriteMessageOfException(ex); }
        }
        /// <summary>
        /// Opens the row's property data in the main form reached through its accessor's owner
        /// chain; nothing happens if the data is missing or unattached.
        /// </summary>
        private void menuItemBrowseProp_Click(object sender, EventArgs e)
        {
            try
            {
                TagOfRowScom tagScom = (TagOfRowScom)this.DataGridView.SelectedRows[0].Tag;
                NodeObject nodPropcon = tagScom.Propcon;
                if (nodPropcon != null && nodPropcon.Accessor != null)
                {
                    nodPropcon.Accessor.Owner.Owner.MainForm.Browse(nodPropcon);
                }
            }
            catch (Exception ex) { ApplicationService.WriteMessageOfException(ex); }
        }
        #endregion

        #region 添加选中行到等级
        /// <summary>
        /// Asks for spec options in a dialog and builds Sele/Spco nodes for each selected saved
        /// row. It then saves every new top-level node in one combo, reports full or partial
        /// success, and lets UpdateRowStatus promote each row's SpcoTemp only on success. Rows
        /// without a saved component, or already in the spec, are not counted.
        /// </summary>
        protected override void AddToSpec(DataGridViewRow[] rows, Spec spec)
        {
            if (rows == null || rows.Length == 0 || spec == null)
            {
                return;
            }
            FormAddSCOMToSPEC form = new FormAddSCOMToSPEC();
            form.Initialize(spec, CurrentCate, this.DataGridView);
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            bool bShop = form.Shop;
            string strSType = form.SType;
            MaterialText mText = form.MText;
            DetailText dText = form.DText;

            int nAddCount = 0;//实际添加到Spec中的行数
            Dictionary<NodeObject, NodeObject> mapTopCreatedNodes = new Dictionary<NodeObject, NodeObject>();
            TagOfRowScom tagScom;
            Spco spco;
            foreach (DataGridViewRow row in rows)
            {
                tagScom = row.Tag as TagOfRowScom;
                if (tagScom == null || tagScom.Scom == null)
                {
                    continue;
                }
                spco = AddScomToSpec(spec,
                              tagScom.Scom as Pelretec.Catalogue.CatalogueDomain.Component,
                              strSType,
                              bShop,
                              dText,
                              mText,
                              mapTopCreatedNodes);
                if (spco != null)
                {
                    tagScom.SpcoTemp = spco;
                    nAddCount++;
                }
            }

            MultiCreateOperate multi;
            ComboMultiTransaction combo = new ComboMultiTransaction();
            foreach (KeyValuePair<NodeObject, NodeObject> item in mapTopCreatedNodes)
            {
                //只调整Accessor绑定没有调整Owner绑定
                if (ObjectId.IsNull(item.Key.Id))
                {
                    // Sele chains and Spcos attached in AddScomToSpec have no id yet, so ids are
                    // built from the parent's accessor here. Property nodes already had
                    // BuildObjectsId called on them there.
                    item.Value.Accessor.BuildObjectsId(item.Key);
                }
                multi = new MultiCreateOperate();
                multi.SaveOnly = true;
                multi.IsImport = true;
                multi.Add(item.Key, item.Value);
                combo.Add(multi);
            }

            ComboMultiTransaction.ExecuteResulte ret = combo.Execute();
            switch (ret)
            {
                case ComboMultiTransaction.ExecuteResulte.eSeccessful:
                    // Partial success means fewer rows were added than given, for example 2 of 3
                    // when one component was already in the spec.
                    ApplicationService.WriteMessageToStatus(string.Format("添加元件到等级操作{0}成功。{1}", nAddCount < rows.Length ? "部分" : "", nAddCount < rows.Length ? "详情请查看信息输出。" : ""));
                    ApplicationService.WriteMessageToOutputForm(InfoType.eTransactionInfo, string.Format("添加元件到'{0}(ID{1})'，成功添加{2}个元件，总共指定{3}个元件。", spec.GetNavigationName(), spec.Id, nAddCount, rows.Length));
                    InvokeSpecTransactionOccurred();
                    break;
                case ComboMultiTransaction.ExecuteResulte.eUnsuccessful:
                    ApplicationService.WriteMessageToStatus("添加元件到等级失败，相信请查看信息输出。");
                    ApplicationService.WriteMessageWithPos(InfoType.eException, "添加元件到等级" + spec.GetNavigationName() + "执行失败");
                    break;
                case ComboMultiTransaction.ExecuteResulte.eNoTransaction:
                    ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("添加元件到'{0}(ID{1})'执行失败。详情请查看Pdmax日志记录(使用命令'OpenLog')。", spec.GetNavigationName(), spec.Id));
                    break;
            }
            UpdateRowStatus(ret);
        }
        /// <summary>
        /// 创建Sele和Spco，加入到Spec中
        /// </summary>
        /// <param name="ownerSpec"></param>
        /// <param name="scom"></param>
        /// <param name="strSType"></param>
        /// <param name="bShop"></param>
        /// <param name="dText"></param>
        /// <param name="mText"></param>
        /// <param name="mapTopCreatedNodes"> key此次操作创建的节点，value它们各自的父节点</param>
        /// <returns></returns>
        internal Spco AddScomToSpec(Spec ownerSpec, Pelretec.Catalogue.CatalogueDomain.Component scom, string strSType, bool bShop, DetailText dText, MaterialText mText, Dictionary<NodeObject, NodeObject> mapTopCreatedNodes)
        {
            // Builds the Sele path under the spec from the component's bore list. The first level
            // answers the category GType. A second level holds bore 0 when bore 1 is positive and
            // differs, and a third level is added when bore 2 differs from bore 0. A final pair of
            // levels follows. Existing levels are reused, so only the unmatched tail is new.
            // Returns null with a log entry when the bores are missing or the Spco exists.
            Category cate = scom.Owner as Category;
            List<double> listBore = scom.GetBoreList();
            if (listBore == null || listBore.Count == 0)
            {
                ApplicationService.WriteMessageToOutputForm(InfoType.eDatabaseError, string.Format("添加元件Name='{0}(ID='{1})'到等级时，获取其管径列表失败！", scom.Name, scom.Id));
                return null;
            }
            NodeObject ownerNode = ownerSpec;
            Sele firstSele = null;
            Sele lastSele = null;
            Sele newSele = new Sele();
            newSele.Tanswer = cate.GType;
            newSele.Question = "PBOR";
            newSele.Qualifier = 0;
            CreateSele(ref ownerNode, ref firstSele, ref lastSele, newSele);
            if (listBore.Count >= 2 && listBore[1] > 0.0 && !BoreEquals(listBore[0], listBore[1]))
            {
                newSele = new Sele();
                newSele.Answer = newSele.Maxanswer = listBore[0];
                newSele.Question = "PBOR";
                newSele.Qualifier = 1.0;
                CreateSele(ref ownerNode, ref firstSele, ref lastSele, newSele);
            }
            if (listBore.Count >= 3 && !BoreEquals(listBore[2], listBore[0]))
            {
                newSele = new Sele();
                // Uses the bore indexed by the previous level's qualifier. For newly built levels
                // with bores [100, 50, 80], the second level holds 100 with qualifier 1, so this
                // level holds 50.
                newSele.Answer = newSele.Maxanswer = listBore[(int)lastSele.Qualifier];
                newSele.Question = "PBOR";
                newSele.Qualifier = 2;
                CreateSele(ref ownerNode, ref firstSele, ref lastSele, newSele);
            }
            newSele = new Sele();
            // For bores [100] the previous qualifier is 0 and the answer is 100; for [100, 50] it
            // is 1 and the answer is 50.
            newSele.Answer = newSele.Maxanswer = listBore[(int)lastSele.Qualifier];
            newSele.Question = "SHOP";
            CreateSele(ref ownerNode, ref firstSele, ref lastSele, newSele);
            newSele = new Sele();
            newSele.Tanswer = bShop ? "TRUE" : "FALSE";
            newSele.Question = "STYP";
            CreateSele(ref ownerNode, ref firstSele, ref lastSele, newSele);

            string strName = ownerSpec.Name + cate.Name;
            if (listBore.Count >= 3 && !BoreEquals(listBore[2], listBore[0]))
            {
                // Bores are printed without decimals: spec "S1", category "C" and bores [100, 50,
                // 80] give "S1C:100x50x80"; [100, 50] gives "S1C:100x50" and [25] gives "S1C:25".
                strName += string.Format(":{0,1:###0}x{1,1:###0}x{2,1:###0}", listBore[0], listBore[1], listBore[2]);
            }
            else if (listBore.Count >= 2 && !BoreEquals(listBore[0], listBore[1]))
            {
                strName += string.Format(":{0,1:###0}x{1,1:###0}", listBore[0], listBore[1]);
            }
            else
            {
                strName += string.Format(":{0,1:###0}", listBore[0]);
            }
            Spco spco = new Spco();
            spco.Name = strName;
            spco.Tanswer = strSType;
            spco.Comment = scom.Description;
            spco.Catref = scom.Id;//元件ID
            spco.Matxt = mText?.Id;
            spco.Detref = dText?.Id;

            // The component's preferred property data is cloned into the spec-prefixed group, and
            // the Spco points at the clone. This is done only when the spec does not already hold
            // a Spco for this component.
            NodeObject propData = ConfigService.GetPropconPreferScom(scom);

            NodeObject propNode = TryGetParentCMPT(ownerSpec.Name);
            if (propData != null && propNode != null && !IsSpcoExist(spco, lastSele))
            {
                NodeObject propDataClone = (NodeObject)propData.Clone();
                // A new group is attached to the property world with the clone inside and recorded
                // as a created root; otherwise only the clone is recorded under the existing
                // group.
                if (propNode.Accessor == null)
                {
                    NodeObject owner = ApplicationService.ConfigService.CurrentProp;
                    owner.AddSub(propNode);
                    propNode.AddSub(propDataClone);
                    propNode.Accessor.BuildObjectsId(propNode);
                    mapTopCreatedNodes.Add(propNode, owner);
                }
                else
                {
                    propNode.AddSub(propDataClone);
                    propNode.Accessor.BuildObjectsId(propDataClone);
                    mapTopCreatedNodes.Add(propDataClone, propNode);
                }
                spco.Cmpref = propDataClone.Id;//特性值ID
            }
            //加入
            if (!IsSpcoExist(spco, lastSele))
            {
                NodeObject needAdd = null;
                // firstSele is null only when every level matched an existing Sele; then lastSele
                // is that existing node and the Spco goes under it directly, else the whole new
                // Sele chain with the Spco at its tail is hung below the deepest existing match.
                if (firstSele != null)
                {
                    lastSele.AddSub(spco);
                    needAdd = firstSele;
                }
                else
                {
                    needAdd = spco;
                }
                ownerNode.AddSub(needAdd);
                // A row whose new nodes sit below a node already recorded, such as a Sele chain
                // head created by an earlier row in this call, is not recorded again, because that
                // ancestor's create operation includes it.
                bool bParentAdded = false;
                for (NodeObject parent = needAdd.Owner; parent != null; parent = parent.Owner)
                {
                    if (mapTopCreatedNodes.ContainsKey(parent))
                    {
                        bParentAdded = true;
                        break;
                    }
                }
                if (!bParentAdded)
                {
                    mapTopCreatedNodes.Add(needAdd, ownerNode);
                }
                return spco;
            }
            ApplicationService.WriteMessageToOutputForm(InfoType.eTransactionInfo, string.Format("添加元件到等级，'{0}(ID{1})'下已存在元件'{2}(ID{3})'！", ownerSpec.GetNavigationName(), ownerSpec.Id, scom.GetNavigationName(), scom.Id));
            return null;
        }
        /// <summary>
        /// 查找owner节点下是否也newSele节点的新点
        /// </summary>
        /// <param name="ownerNode"></param>
        /// <param name="subSele"></param>
        /// <returns></returns>
        private Sele GetExistedSele(NodeObject ownerNode, Sele subSele)
        {
            if (ownerNode == null || subSele == null)
            {
                return null;
            }
            Sele sele;
            foreach (NodeObject subNode in ownerNode.SubObjects)
            {
                if (subNode is Sele)
                {
                    sele = subNode as Sele;
                    if (sele.IsEquals(subSele))
                    {
                        return sele;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 创建Sele节点
        /// </summary>
        /// <param name="theOwner"></param>
        /// <param name="theFirstSele"></param>
        /// <param name="theLastSele"></param>
        /// <param name="newSele"></param>
        private void CreateSele(ref NodeObject theOwner, ref Sele theFirstSele, ref Sele theLastSele, Sele newSele)
        {
            // Once a new chain has started, later levels cannot exist yet, so each is appended to
            // the chain's tail without a lookup.
            if (theFirstSele != null)
            {
                theLastSele.AddSub(newSele);
                theLastSele = newSele;
                return;
            }
            Sele sele = GetExistedSele(theOwner, newSele);
            if (sele == null)
            {
                theFirstSele = newSele;
                theLastSele = newSele;
                return;
            }
            // A matching Sele already exists, so it becomes the owner for the next level and no
            // new node is created; theFirstSele stays null until the first level that has no
            // match.
            theOwner = sele;
            theLastSele = sele;
        }
        /// <summary>
        /// Looks only at the direct children of the deepest Sele for a Spco with the same Catref,
        /// meaning the same component at the same selection path.
        /// </summary>
        private bool IsSpcoExist(Spco newSpco, Sele theLastSele)
        {
            foreach (NodeObject subNode in theLastSele.SubObjects)
            {
                if (subNode is Spco && (subNode as Spco).Catref == newSpco.Catref)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Bores within 0.1 of each other count as equal: 50.05 and 50.0 match, but 50.0 and 50.2
        /// do not.
        /// </summary>
        private bool BoreEquals(double dbBore1, double dbBore2)
        {
            return Math.Abs(dbBore1 - dbBore2) < 0.1;
        }
        #endregion

        #region 辅助方法
        protected Spec CurrentSpec
        {
            get { return ApplicationService.ConfigService.CurrentSpec; }
        }
        /// <summary>
        /// Null when the grid is not editing a Category.
        /// </summary>
        protected Category CurrentCate
        {
            get { return m_theEditionOwner as Category; }
        }
        /// <summary>
        /// Parameter columns get an extra tooltip line with their 1-based parameter index; other
        /// columns keep the base tooltip.
        /// </summary>
        protected override string CreateToolTip(DataGridViewColumn column)
        {
            TagOfColumnScom columnTag = (TagOfColumnScom)column.Tag;
            if (columnTag != null && columnTag.ParamIndex > 0)
            {
                StringBuilder builder = new StringBuilder(base.CreateToolTip(column));
                builder.Append("\n参数序号: " + columnTag.ParamIndex);

                return builder.ToString();
            }
            return base.CreateToolTip(column);
        }
        /// <summary>
        /// Returns the first cell whose column tag has the requested property type, or null when no
        /// column matches.
        /// </summary>
        protected DataGridViewCell FindCell(DataGridViewRow row, TagOfColumnScom.PropertyType eType)
        {
            TagOfColumnScom columnTag;
            foreach (DataGridViewCell cell in row.Cells)
            {
                columnTag = cell.OwningColumn.Tag as TagOfColumnScom;
                if (columnTag.DataType == eType)
                {
                    return cell;
                }
            }
            return null;
        }
        #endregion
    }
}
