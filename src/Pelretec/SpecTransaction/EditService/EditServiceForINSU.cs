/*
 * Edit service for insulation components in the catalogue grid, built on EditServiceForScom. Each
 * row shows a name in column 0 and parameter columns after it, and cell edits, row changes and new
 * rows map column n to Param[n-1] of a CatalogueComponent. Adding rows to a spec first checks that
 * the spec is an insulation spec. FormAddINSUToSPEC then collects temperature and bore ranges, one
 * SELE with one SPCO is built per chosen unit, and all of them run as one transaction, with each
 * new SPCO recorded on its row tag before row status is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using Pelretec.SpecTransaction.ValueTypes;
using Pelretec.SpecTransaction.UI;

namespace Pelretec.SpecTransaction.EditService
{
    [EditServiceAttribute("SCOM","INSU")]
    public class EditServiceForINSU : EditServiceForScom
    {
        #region Public Methods

        public override TagOfColumn CreateColumnTag(string strDes, bool bNotNull)
        {
            return TagOfColumnScom.CreateStandardPropertyTag(strDes, bNotNull);
        }

        public override List<DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
        {
            List<DataGridViewColumn> listColumn = new List<DataGridViewColumn>();

            // The Name column is always added first, so later code can treat column index 0 as the
            // name and every other index as a parameter.
            listColumn.Add(CreateColumnFromProperty(typeof(NodeObject), "Name", false, 80));

            if (owner != null)
            {
                // Parameter columns are added only when an owner is given; with a null owner the
                // grid has just the Name column.
                listColumn.AddRange(this.CreateColumnForScomParam(owner as Category));
            }

            return listColumn;
        }

        #endregion
        
        #region Implement Abstract Method

        /// <summary>
        /// Copies one cell in either direction: bToCell true reads from the node into the cell, and
        /// false writes the cell back into the node. It always reports the edit as handled and
        /// returns no transaction, so the change is made directly on obj.
        /// </summary>
        protected override ComboMultiTransaction UpdateCell(DataGridViewCell cell, NodeObject obj, bool bToCell, ref bool bHandled)
        {
            if (bToCell)
            {
                if (cell.OwningColumn.DataPropertyName == "Name")
                    cell.Value = obj.Name;
                else
                {
                    CatalogueComponent scom = obj as CatalogueComponent;
                    // Every non-Name column shows only Param[0], and a component with no
                    // parameters leaves the cell unchanged.
                    if (scom.Param != null && scom.Param.Count > 0)
                        cell.Value = (double)scom.Param[0];
                }
            }
            else
            {
                if (cell.OwningColumn.DataPropertyName == "Name")
                    obj.Name = (string)cell.Value;
                else
                {
                    CatalogueComponent scom = obj as CatalogueComponent;
                    // Param is created and padded to one element before the write, so writing to
                    // an empty list stays in range. The cell value must be a boxed double for the
                    // cast to succeed.
                    if (scom.Param == null) scom.Param = new StdArrayList();
                    if (scom.Param.Count ==0) scom.Param.Add(0.0);
                    scom.Param[0] = (double)cell.Value;
                }
            }

            bHandled = true;
            return null;
        }

        protected override List<DataGridViewColumn> CreateColumnEx(Category cate)
        {
            return null;
        }

        protected override void UpdateRowEx(DataGridViewRow row, CatalogueComponent scom)
        {
            row.Cells[0].Value = scom.Name;
        }

        protected override ComboMultiTransaction ApplyRowModify(DataGridViewRow row, NodeObject owner)
        {
            ComboMultiTransaction comboMulti = new ComboMultiTransaction();

            TagOfRow tag = row.Tag as TagOfRow;
            // Edits go to a clone, so the original node stays unchanged until the transaction
            // records the swap from tag.Node to the clone.
            CatalogueComponent scomToModify = tag.Node.Clone() as CatalogueComponent;

            if (scomToModify.Param == null) scomToModify.Param = new StdArrayList();

            foreach (DataGridViewCell cell in row.Cells)
            {
                int nIndex = cell.ColumnIndex;
                if (nIndex == 0)
                    scomToModify.Name = cell.Value as string;
                else
                {
                    ParamValue pv = cell.Value as ParamValue;
                    double dValue = pv == null ? 0 : pv.Value;
                    // Column n maps to Param[n-1]. When the list is shorter, the value is
                    // appended, which lands at n-1 only if columns arrive in ascending order. For
                    // example, with an empty list, column 1 appends at index 0 and column 2 then
                    // appends at index 1. A cell without a ParamValue contributes 0.
                    if (scomToModify.Param.Count < nIndex)
                        scomToModify.Param.Add(dValue);
                    else
                        scomToModify.Param[nIndex - 1] = dValue;
                }
            }

            comboMulti.AddModify(tag.Node, scomToModify);

            return comboMulti;
        }

        protected override ComboMultiTransaction ApplyRowNew(string strNodeType, DataGridViewRow row, NodeObject owner)
        {
            ComboMultiTransaction comboMulti = new ComboMultiTransaction();

            // If the node type does not create a CatalogueComponent, nothing is built and an empty
            // transaction is returned.
            CatalogueComponent scomToNew = NodeObject.CreateInstance(strNodeType) as CatalogueComponent;
            if (scomToNew != null)
            {
                scomToNew.Param = new StdArrayList();

                foreach (DataGridViewCell cell in row.Cells)
                {
                    int nIndex = cell.ColumnIndex;
                    if (nIndex == 0)
                        scomToNew.Name = cell.Value as string;
                    else
                    {
                        ParamValue pv = cell.Value as ParamValue;
                        double dValue = pv == null ? 0 : pv.Value;
                        if (scomToNew.Param.Count < nIndex)
                            scomToNew.Param.Add(dValue);
                        else
                            scomToNew.Param[nIndex - 1] = dValue;
                    }
                }

                comboMulti.AddCreated(scomToNew, owner);

                // The row tag is switched from its old component to the new, unsaved one held in
                // ScomTemp.
                TagOfRowScom tag = (TagOfRowScom)row.Tag;
                tag.Scom = null;
                tag.ScomTemp = scomToNew;
            }

            return comboMulti;
        }

        protected override bool CreatePropconData(CatalogueComponent scom, DataGridViewRow row, out NodeObject propconData)
        {
            // Insulation components have no property-connection data here: creation reports false
            // and modification returns its input unchanged.
            propconData = null;
            return false;
        }

        protected override NodeObject ModifyPropconData(NodeObject propconData, DataGridViewRow row)
        {
            return propconData;
        }
        #endregion

        #region Abstract Method Implementation

        protected override string GetComponentName() { return "保温元件"; }
        protected override void AddToSpec(DataGridViewRow[] rows, Spec specToAdd)
        {
            // A null spec skips this check, but the later listScom test then fails as well, so
            // nothing is added.
            if (specToAdd != null && !specToAdd.IsType(PelretecEnum.INSU))
            {
                string strErrMsg = String.Format("  给定的{0}不是隔热等级。要求当前选中的等级为隔热等级！\n\n", specToAdd.GetNavigationName());
                strErrMsg += "  隔热等级节点要求：\n";
                strErrMsg += "1. 等级用途属性为'INSUL';\n";
                strErrMsg += "2. 等级提问1属性为'TEMP'。";
                MessageBox.Show(this.DataGridView, strErrMsg, "添加保温元件到等级",
                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<CatalogueComponent> listScom = this.GetScomList(rows);

            if (specToAdd != null && listScom.Count>0)
            {
                FormAddINSUToSPEC frm = new FormAddINSUToSPEC();
                frm.Initialize(specToAdd, this.CurrentCate, this.DataGridView, listScom);
                if (frm.ShowDialog(this.DataGridView) == DialogResult.OK)
                {

                    string strOperation = "添加保温元件到" + specToAdd.GetNavigationName();
                    Dictionary<NodeObject, Spco> dicScomToSpco;
                    ComboMultiTransaction comboMulti =
                        this.AddToSpec(specToAdd, frm.InfoUnits, frm.SelectedMaterialText, frm.SelectedDetailText,out dicScomToSpco);

                    //update row tag for UpdateRowStatus method
                    foreach (DataGridViewRow row in rows)
                    {
                        TagOfRowCanInSpec tag = row.Tag as TagOfRowCanInSpec;
                        tag.SpcoTemp = dicScomToSpco[tag.Node];
                    }

                    // Only a successful execution notifies listeners and refreshes row status; the
                    // outcome message is written in both cases.
                    ComboMultiTransaction.ExecuteResulte result = comboMulti.Execute();
                    if (result == ComboMultiTransaction.ExecuteResulte.eSeccessful)
                    {
                        strOperation += "成功！";
                        this.InvokeSpecTransactionOccurred();

                        this.UpdateRowStatus(result);
                    }
                    else
                    {
                        strOperation += "失败！";
                    }
                    ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, strOperation);
                }
            }
        }

        /// <summary>
        /// For each unit from the form, builds a SELE that answers question "PBOR" with the unit's
        /// temperature range and holds one SPCO. The SPCO carries the bore range, the component id
        /// and the optional material and detail text ids. Each SELE is attached to the spec in
        /// memory and given ids, then queued on one shared MultiCreateOperate with the spec as
        /// parent. The returned map gives the SPCO made for each component; a component listed
        /// twice keeps the last one.
        /// </summary>
        private ComboMultiTransaction AddToSpec(
            Spec specToAdd, List<FormAddINSUToSPEC.InfoUnit> scomUnits, MaterialText mText, DetailText dText, out Dictionary<NodeObject, Spco> dicScomToSpco)
        {
            ComboMultiTransaction comboMulti = new ComboMultiTransaction();
            dicScomToSpco = new Dictionary<NodeObject, Spco>();
            MultiCreateOperate multi = new MultiCreateOperate();

            foreach (FormAddINSUToSPEC.InfoUnit unit in scomUnits)
            {
                Sele sele = NodeObject.CreateInstance("SELE") as Sele;
                Spco spco = NodeObject.CreateInstance("SPCO") as Spco;

                sele.AddSub(spco);
                sele.Question = "PBOR";
                sele.Answer = unit.MinTemp;
                sele.Maxanswer = unit.MaxTemp;

                spco.Answer = unit.MinBore;
                spco.Maxanswer = unit.MaxBore;
                spco.Catref = unit.Scom.Id;
                if (mText != null) spco.Matxt = mText.Id;
                if (dText != null) spco.Detref = dText.Id;

                specToAdd.AddSub(sele);
                specToAdd.Accessor.BuildObjectsId(sele);
                multi.Add(sele, specToAdd);

                dicScomToSpco[unit.Scom] = spco;
            }

            comboMulti.Add(multi);

            return comboMulti;
        }
        #endregion

        /// <summary>
        /// Collects the component behind each row in row order, skipping rows whose tag is not a
        /// TagOfRow or whose node is not a CatalogueComponent.
        /// </summary>
        private List<CatalogueComponent> GetScomList(DataGridViewRow[] rows)
        {
            List<CatalogueComponent> listResult = new List<CatalogueComponent>();
            foreach (DataGridViewRow row in rows)
            {
                TagOfRow tag = row.Tag as TagOfRow;
                if (tag != null && tag.Node is CatalogueComponent)
                    listResult.Add(tag.Node as CatalogueComponent);
            }
            return listResult;
        }
    }
}
