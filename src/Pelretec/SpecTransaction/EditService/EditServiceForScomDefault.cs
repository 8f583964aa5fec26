/*
 * Adds four numeric columns to the SCOM edit grid: unit weight and three wall thicknesses. It also
 * fills those cells from a row's component data and builds or updates that data from what the user
 * typed. CreateColumnEx tags each column with its property type. UpdateRowEx, CreatePropconData
 * and ModifyPropconData then locate cells by that type rather than by position, except for the
 * change check in ModifyPropconData. Empty or non-double cells are stored as 0 when data is
 * written back.
 */
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Propcon.PropconDomain;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelretec.SpecTransaction.EditService
{
    [EditService("SCOM")]
    public class EditServiceForScomDefault : EditServiceForScom
    {
        #region 填充表格
        protected override List<DataGridViewColumn> CreateColumnEx(Category cate)
        {
            var cols = new List<DataGridViewColumn>();
            // The types, headers and tips arrays are parallel: index i of each describes the same
            // column, so they must stay equal in length and order.
            var types = new[]
            {
                TagOfColumnScom.PropertyType.eWeight,
                TagOfColumnScom.PropertyType.eThickness1,
                TagOfColumnScom.PropertyType.eThickness2,
                TagOfColumnScom.PropertyType.eThickness3
            };
            var headers = new[] { "单重", "壁厚1", "壁厚2", "壁厚3" };
            var tips = new[] { "单个元件的重量", "元件壁厚1", "元件壁厚2", "元件壁厚3" };
            for (int i = 0; i < types.Length; i++)
            {
                var col = new DataGridViewTextBoxColumn();
                col.ValueType = typeof(double);
                col.SortMode = DataGridViewColumnSortMode.Programmatic;
                col.Resizable = DataGridViewTriState.True;
                col.HeaderText = headers[i];
                col.Width = 100;
                col.Tag = TagOfColumnScom.CreateAdditionalPropertyTag(types[i], tips[i]);
                col.ToolTipText = CreateToolTip(col);
                // The default background colour is applied only when a configuration is present;
                // otherwise the column keeps the grid's default style.
                if (Config != null)
                    col.DefaultCellStyle.BackColor = Config.ColorCellDefault;
                cols.Add(col);
            }
            return cols;
        }

        protected override void UpdateRowEx(DataGridViewRow row, CatalogueComponent scom)
        {
            var tag = row.Tag as TagOfRowScom;
            var data = tag.Propcon as PropconComponentData;
            // Rows whose attached data is not a PropconComponentData are left untouched.
            if (data != null)
            {
                foreach (DataGridViewCell c in row.Cells)
                {
                    var t = c.OwningColumn.Tag as TagOfColumnScom;
                    switch (t.DataType)
                    {
                        case TagOfColumnScom.PropertyType.eWeight:
                            // Both the cell's Tag and its Value receive the loaded value.
                            c.Tag = c.Value = data.Weight;
                            break;

                        case TagOfColumnScom.PropertyType.eThickness1:
                            // Thickness n is read from index n-1 only when the array has that many
                            // entries. For example, a two-element array leaves the Thickness3 cell
                            // null.
                            c.Tag = c.Value = data.SdthicknessArray != null && data.SdthicknessArray.Count > 0 ? data.SdthicknessArray[0] : null;
                            break;

                        case TagOfColumnScom.PropertyType.eThickness2:
                            c.Tag = c.Value = data.SdthicknessArray != null && data.SdthicknessArray.Count > 1 ? data.SdthicknessArray[1] : null;
                            break;

                        case TagOfColumnScom.PropertyType.eThickness3:
                            c.Tag = c.Value = data.SdthicknessArray != null && data.SdthicknessArray.Count > 2 ? data.SdthicknessArray[2] : null;
                            break;
                    }
                }
            }
        }

        #endregion 填充表格

        #region 添加新元件

        protected override bool CreatePropconData(CatalogueComponent scom, DataGridViewRow row, out NodeObject propconData)
        {
            propconData = null;
            var wtCell = FindCell(row, TagOfColumnScom.PropertyType.eWeight);
            var th1Cell = FindCell(row, TagOfColumnScom.PropertyType.eThickness1);
            var th2Cell = FindCell(row, TagOfColumnScom.PropertyType.eThickness2);
            var th3Cell = FindCell(row, TagOfColumnScom.PropertyType.eThickness3);
            var wt = wtCell.Value;
            var th1 = th1Cell.Value;
            var th2 = th2Cell.Value;
            var th3 = th3Cell.Value;
            // A record is created only if at least one of the four cells holds a double. Otherwise
            // propconData stays null, but true is still returned.
            if (wt is double || th1 is double || th2 is double || th3 is double)
            {
                var d = new PropconComponentData();
                d.Type = "CMPD";
                // The name is the component name plus "-WT", falling back to "CMPD-WT" when the
                // component has no name.
                d.Name = (scom.Name == null ? "CMPD" : scom.Name) + "-WT";
                d.SdthicknessArray = new StdArrayList();
                // Three zero slots are added first so that the indexed assignments below have
                // entries to overwrite. For example, weight 12.5 with blank thicknesses gives
                // Weight 12.5 and thicknesses [0, 0, 0].
                d.SdthicknessArray.Add(0.0); d.SdthicknessArray.Add(0.0); d.SdthicknessArray.Add(0.0);
                d.Weight = wt is double ? (double)wt : 0;
                d.SdthicknessArray[0] = th1 is double ? (double)th1 : 0;
                d.SdthicknessArray[1] = th2 is double ? (double)th2 : 0;
                d.SdthicknessArray[2] = th3 is double ? (double)th3 : 0;
                propconData = d;
            }
            return true;
        }
        protected override NodeObject ModifyPropconData(NodeObject propconData, DataGridViewRow row)
        {
            bool b = false;
            // Only the last four cells are checked, scanning backward and stopping at the first
            // changed one. This relies on the four added columns being the row's final cells: with
            // 10 cells, indices 9 down to 6 are examined.
            for (int i = row.Cells.Count - 1; !b && i >= row.Cells.Count - 4; i--)
            {
                if (((TagOfCell)row.Cells[i].Tag).IsCellValueChanged())
                {
                    b = true;
                }
            }
            if (!b)
            {
                // With no edits in those cells, the original object is returned as is.
                return propconData;
            }

            var wtCell = FindCell(row, TagOfColumnScom.PropertyType.eWeight);
            var th1Cell = FindCell(row, TagOfColumnScom.PropertyType.eThickness1);
            var th2Cell = FindCell(row, TagOfColumnScom.PropertyType.eThickness2);
            var th3Cell = FindCell(row, TagOfColumnScom.PropertyType.eThickness3);
            var wt = wtCell.Value;
            var th1 = th1Cell.Value;
            var th2 = th2Cell.Value;
            var th3 = th3Cell.Value;
            {
                // Writes go to the object returned by Clone, and that object is the result.
                var d = (PropconComponentData)propconData.Clone();
                d.Weight = wt is double ? (double)wt : 0;
                if (d.SdthicknessArray == null)
                    d.SdthicknessArray = new StdArrayList();
                // The array is padded to at least three entries so that index 2 is valid; any
                // entries beyond the third are kept.
                while (d.SdthicknessArray.Count < 3)
                    d.SdthicknessArray.Add((double)0);
                d.SdthicknessArray[0] = th1 is double ? (double)th1 : 0;
                d.SdthicknessArray[1] = th2 is double ? (double)th2 : 0;
                d.SdthicknessArray[2] = th3 is double ? (double)th3 : 0;
                return d;
            }
        }
        #endregion 添加新元件
    }
}
