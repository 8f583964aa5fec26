/*
 * Extends the default component edit service for the SCOM type pairs listed in its attributes by
 * adding a bolt-set reference column in front of the base columns. The static constructor looks up
 * the display name used in that column's header, tooltip, tag and cell text. UpdateRowEx fills
 * each row's cell with a count of references. A click on the cell opens a selector dialog and
 * writes the chosen ObjectIds back. A component with no Accessor and no Owner is changed in place;
 * any other component is changed through a transaction on a clone. Typed edits to the column are
 * cancelled, so the dialog is the only way to change it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.SpecTransaction.UI;

namespace Pelretec.SpecTransaction.EditService
{
    [EditService("SCOM", "OLET")]
    [EditService("SCOM", "CROS")]
    [EditService("SCOM", "CLOS")]
    [EditService("SCOM", "CAP")]
    [EditService("SCOM", "UNIO")]
    [EditService("SCOM", "FILT")]
    [EditService("SCOM", "FBLI")]
    [EditService("SCOM", "SHU")]
    [EditService("SCOM", "LJSE")]
    [EditService("SCOM", "FTUB")]
    [EditService("SCOM", "PCOM")]
    [EditService("SCOM", "COUP")]
    [EditService("SCOM", "FLAN")]
    [EditService("SCOM", "VALV")]
    [EditService("SCOM", "INST")]
    [EditService("SCOM", "ELBO")]
    [EditService("SCOM", "REDU")]
    [EditService("SCOM", "TEE")]
    [EditService("SCOM", "TESO")]
    public class EditServiceForScomCanWithBolt : EditServiceForScomDefault
    {
        public static readonly string BOLTSET_NAME;
        /// <summary>
        /// Runs once, before the class is first used; BOLTSET_NAME is the name registered for type
        /// code "BTSE" and becomes part of every string this class shows.
        /// </summary>
        static EditServiceForScomCanWithBolt()
        {
            BOLTSET_NAME = string.Empty;
            BOLTSET_NAME = ClassRelationManager.Instance.GetNameByType("BTSE");
        }
        protected override List<DataGridViewColumn> CreateColumnEx(Category cate)
        {
            List<DataGridViewColumn> lst = base.CreateColumnEx(cate);
            //引用的螺栓
            DataGridViewButtonColumn colRef = new DataGridViewButtonColumn();
            colRef.HeaderText = BOLTSET_NAME + "引用";
            colRef.ToolTipText = "元件的" + BOLTSET_NAME + "引用";
            colRef.ValueType = typeof(string);
            colRef.SortMode = DataGridViewColumnSortMode.Programmatic;
            // The eBoltSetRef tag type is how OnCellContentClicked, OnCellValueChanging and
            // FindCell recognise this column.
            colRef.Tag = TagOfColumnScom.CreateAdditionalPropertyTag(TagOfColumnScom.PropertyType.eBoltSetRef, BOLTSET_NAME + "引用");
            // Inserting at index 0 makes the bolt column the first column, ahead of all columns
            // from the base service.
            lst.Insert(0, colRef);

            return lst;
        }
        //设置螺栓引用时的处理方法，重载无螺栓的判断
        public override void OnCellContentClicked(int nColumnIndex, int nRowIndex)
        {
            // Negative indexes come from clicks on header cells, which have no component behind
            // them.
            if (nColumnIndex >= 0 && nRowIndex >= 0)
            {
                // The placeholder new row has no row tag or component yet.
                if (DataGridView.Rows[nRowIndex].IsNewRow)
                {
                    return;
                }
                DataGridViewCell cell = DataGridView[nColumnIndex, nRowIndex];
                TagOfColumnScom tagCol = cell.OwningColumn.Tag as TagOfColumnScom;
                // Clicks in any other column are ignored here and are not passed to the base
                // class.
                if (tagCol.DataType != TagOfColumnScom.PropertyType.eBoltSetRef)
                {
                    return;
                }
                TagOfRowScom tagRow = cell.OwningRow.Tag as TagOfRowScom;
                Component component = tagRow.Node as Component;
                Category category = m_theEditionOwner as Category;

                FormScomBoltRefSelector dlg = new FormScomBoltRefSelector();
                dlg.SetContent(component, category);
                DialogResult r = dlg.ShowDialog(DataGridView);
                if (r == DialogResult.OK)
                {
                    List<ObjectId> lstBoltRef = dlg.GetSelection();
                    //对于新增的元件则只更新元件
                    if (component.Accessor == null && component.Owner == null)
                    {
                        if (component.Blrfarray == null)
                        {
                            component.Blrfarray = new Pelretec.FrameWork.BaseType.StdArrayList();
                        }
                        component.Blrfarray.Clear();
                        component.Blrfarray.AddRange(lstBoltRef);
                    }
                    else
                    {
                        // The clone takes the new list, and the transaction swaps it in for the
                        // original, so the original is not edited directly on this path.
                        Component newC = component.Clone() as Component;
                        if (newC.Blrfarray == null)
                        {
                            newC.Blrfarray = new Pelretec.FrameWork.BaseType.StdArrayList();
                        }
                        newC.Blrfarray.Clear();
                        newC.Blrfarray.AddRange(lstBoltRef);

                        ComboMultiTransaction ct = new ComboMultiTransaction();
                        ct.AddModify(component, newC);
                        ComboMultiTransaction.ExecuteResulte r2 = ct.Execute();
                        if (r2 == ComboMultiTransaction.ExecuteResulte.eSeccessful)
                        {
                            ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("修改'{0}(ID{1})'的{2}引用成功！", component.GetNavigationName(), component.Id, BOLTSET_NAME));
                        }
                        else
                        {
                            ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("修改'{0}(ID{1})'的{2}引用失败，详细信息请查看Pdmax日志记录(命令'OpenLog')！", component.GetNavigationName(), component.Id, BOLTSET_NAME));
                        }
                    }
                    // On the transaction path the count is read from the original component, not
                    // the clone, so the text shows whatever the transaction left on it. For
                    // example, 3 selected references give "3个" + BOLTSET_NAME + "引用".
                    cell.Value = component.Blrfarray.Count + "个" + BOLTSET_NAME + "引用";
                }
            }
        }

        //设置螺栓引用时的处理方法
        public override void OnCellValueChanging(DataGridViewCell cell, ref bool bCancel)
        {
            TagOfColumnScom tagCol = cell.OwningColumn.Tag as TagOfColumnScom;
            if (tagCol.DataType == TagOfColumnScom.PropertyType.eBoltSetRef)
            {
                // Cancelling every change keeps typed text out of the bolt column.
                bCancel = true;
            }
        }

        protected override void UpdateRowEx(DataGridViewRow row, CatalogueComponent scom)
        {
            Component component = scom as Component;

            // A null or empty list shows a count of 0; otherwise the text carries the list's
            // count.
            string valueBlrf = "0个" + BOLTSET_NAME + "引用";
            if (component.Blrfarray != null && component.Blrfarray.Count > 0)
            {
                valueBlrf = component.Blrfarray.Count + "个" + BOLTSET_NAME + "引用";
            }
            DataGridViewCell cellBolts = FindCell(row, TagOfColumnScom.PropertyType.eBoltSetRef);
            // Value and Tag get the same string, so the cell's tag also holds the displayed text.
            cellBolts.Value = cellBolts.Tag = valueBlrf;

            // The bolt cell is filled before the base class fills the remaining columns.
            base.UpdateRowEx(row, scom);
        }
    }
}
