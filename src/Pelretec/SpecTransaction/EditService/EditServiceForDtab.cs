/*
 * Edits BoltDiameterTable nodes in two columns: a required name and the bolt length series.
 * CreateColumns defines both columns. UpdateCell converts only the length column, in both
 * directions, between a comma-separated string in the cell and the node's StdArrayList of doubles.
 * Every other column is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Windows.Forms;
using Pelretec.CommonTransaction;

namespace Pelretec.SpecTransaction.EditService
{
    [EditServiceAttribute("LTAB")]
    public class EditServiceForDtab : EditServiceBase
    {
        public override System.Collections.Generic.List<System.Windows.Forms.DataGridViewColumn> CreateColumns(NodeObject owner, Type dimSubType)
        {
            // The name column is tagged as not-null and the length column as optional; the
            // background colours are applied only when Config is set.
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();

            DataGridViewColumn col = new DataGridViewTextBoxColumn();
            col.HeaderText = "名称";
            col.DataPropertyName = "Name";
            col.ValueType = typeof(string);
            // The second TagOfColumn argument is the not-null flag, as TagOfColumnScom's
            // constructor passes it to the base class.
            col.Tag = new TagOfColumn("节点的名称", true);
            col.ToolTipText = CreateToolTip(col);
            if (Config != null) 
                col.DefaultCellStyle.BackColor = Config.ColorCellNotNull;
            columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.Width = 360;
            col.HeaderText = "长度表";
            col.DataPropertyName = "BoltLengthArray";
            col.ValueType = typeof(string);
            col.Tag = new TagOfColumn("螺栓的长度系列");
            col.ToolTipText = CreateToolTip(col);
            if(Config != null)
                col.DefaultCellStyle.BackColor = Config.ColorCellDefault;
            columns.Add(col);

            return columns;
        }

        /// <summary>
        /// Only the BoltLengthArray column sets bHandled; for any other column bHandled is left
        /// unchanged. The method returns null in every case.
        /// </summary>
        protected override ComboMultiTransaction UpdateCell(DataGridViewCell cell, NodeObject obj, bool bToCell, ref bool bHandled)
        {
            string strDataSource = cell.OwningColumn.DataPropertyName;
            switch (strDataSource)
            {
                case "BoltLengthArray":

                    bHandled = true;

                    BoltDiameterTable comp = (BoltDiameterTable)obj;
                    if (bToCell)
                    {
                        // Only double entries are written, joined by commas, and the trailing
                        // comma is trimmed. For example, [30, 35.5] gives "30,35.5", and an empty
                        // list gives "".
                        string values = "";
                        foreach (object value in comp.BoltLengthArray)
                        {
                            if (value is double)
                                values += value.ToString() + ",";
                        }
                        cell.Value = values.TrimEnd(',');
                        cell.ValueType = typeof(string);
                    }
                    else
                    {
                        // A missing list is created and attached to the node before being cleared
                        // and refilled. Pieces that fail double.TryParse are dropped, so
                        // "30,abc,40" stores [30, 40].
                        StdArrayList thickStd = comp.BoltLengthArray;
                        if (thickStd == null)
                        {
                            thickStd = new StdArrayList();
                            comp.BoltLengthArray = thickStd;
                        }
                        thickStd.Clear();
                        string thickValues = cell.Value.ToString();
                        string[] thickValueArray = thickValues.Split(',');
                        foreach (string str in thickValueArray)
                        {
                            double thicknessValue = 0;
                            if (double.TryParse(str, out thicknessValue))
                            {
                                thickStd.Add(thicknessValue);
                            }
                        }
                    }

                    break;
            }

            return null;
        }
    }
}
