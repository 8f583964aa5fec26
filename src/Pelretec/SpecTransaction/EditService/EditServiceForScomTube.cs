/*
 * Adds two editable grid columns, wall thickness and unit weight, for tube components of SCOM, and
 * moves values between those cells and a TubeData object. Each column's Tag carries a property
 * type, and the same type is passed to FindCell to reach that column's cell in a row. UpdateRowEx
 * fills the cells from the TubeData held in the row tag. CreatePropconData builds a new TubeData
 * from the cell values, and ModifyPropconData returns either the given object or an edited clone.
 * A cell value that is not a double is read as 0, and thickness lives in element 0 of
 * SdthicknessArray.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Propcon.PropconDomain;

namespace Pelretec.SpecTransaction.EditService
{
    /// <summary>
    /// handle the creation and modification of the [Propcom] object
    /// for Tube attribute of SCOM
    /// </summary>
    [EditServiceAttribute("SCOM", "TUBE")]
    public class EditServiceForScomTube : EditServiceForScom
    {
        /// <summary>
        /// the ConnectionType of [Propcom] object for Tube attribute
        /// </summary>
        public const double TUBE_CONNECTIONTYPE = 533486;
        /// <summary>
        /// create the columns to display and modify the Tube attribute of SCOM in the specification component catalogue
        /// </summary>
        protected override List<DataGridViewColumn> CreateColumnEx(Category cate)
        {
            List<DataGridViewColumn> columnSet = new List<DataGridViewColumn>();

            DataGridViewTextBoxColumn thickCol = new DataGridViewTextBoxColumn();
            // With a double ValueType, committed edits are held as doubles, which the later `is
            // double` tests depend on.
            thickCol.ValueType = typeof(double);
            thickCol.SortMode = DataGridViewColumnSortMode.Programmatic;
            thickCol.Resizable = DataGridViewTriState.True;
            thickCol.HeaderText = "壁厚";
            thickCol.Width = 100;

            // Tagging with eThickness1 is what lets the FindCell calls below locate this column's
            // cell.
            thickCol.Tag = TagOfColumnScom.CreateAdditionalPropertyTag(TagOfColumnScom.PropertyType.eThickness1, "管子壁厚");
            thickCol.ToolTipText = base.CreateToolTip(thickCol);

            // With no Config, the grid's default back colour is kept.
            if ( this.Config != null)
            {
                thickCol.DefaultCellStyle.BackColor = this.Config.ColorCellDefault;
            }

            columnSet.Add(thickCol);

            DataGridViewTextBoxColumn weightCol = new DataGridViewTextBoxColumn();
            weightCol.ValueType = typeof(double);
            weightCol.SortMode = DataGridViewColumnSortMode.Programmatic;
            weightCol.Resizable = DataGridViewTriState.True;
            weightCol.HeaderText = "单位重量";
            weightCol.Width = 100;
            weightCol.Tag = TagOfColumnScom.CreateAdditionalPropertyTag(TagOfColumnScom.PropertyType.eWeight, "管子的单位重量");

            weightCol.ToolTipText = base.CreateToolTip(weightCol);

            if (this.Config != null)
            {
                weightCol.DefaultCellStyle.BackColor = this.Config.ColorCellDefault;
            }

            columnSet.Add(weightCol);

            return columnSet;
        }
        /// <summary>
        /// update the Tube attribute in the specification component catalogue item
        /// </summary>
        protected override void UpdateRowEx(DataGridViewRow row, CatalogueComponent scom)
        {
            TagOfRowScom rowTag = row.Tag as TagOfRowScom;

            if (rowTag != null)
            {
                TubeData propcomData = rowTag.Propcon as TubeData;
                if (propcomData != null)
                {
                    // FindCell's result is used without a null check, so the row is expected to
                    // have the columns built by CreateColumnEx.
                    DataGridViewCell cell = FindCell(row, TagOfColumnScom.PropertyType.eWeight);

                    // Tag receives the same loaded value as Value.
                    cell.Tag = cell.Value = propcomData.Weight;

                    cell = FindCell(row, TagOfColumnScom.PropertyType.eThickness1);

                    // Only the first thickness entry is shown, and a null or empty array leaves
                    // the cell null.
                    cell.Tag = cell.Value = (propcomData.SdthicknessArray != null && propcomData.SdthicknessArray.Count > 0 ? propcomData.SdthicknessArray[0] : null);
                }
            }
        }
        /// <summary>
        /// create new [Propcom] based on the modified values
        /// </summary>
        protected override bool CreatePropconData(CatalogueComponent scom, DataGridViewRow row, out NodeObject propconData)
        {
            propconData = null;
            object objectWeight = FindCell(row, TagOfColumnScom.PropertyType.eWeight).Value;
            object objectThick = FindCell(row, TagOfColumnScom.PropertyType.eThickness1).Value;
 
            // A TubeData is built only if at least one cell holds a double. For example, thickness
            // 5.0 with an empty weight gives thickness 5.0 and weight 0. If both cells are empty,
            // propconData stays null while the method still returns true.
            if(objectThick is double || objectWeight is double)
            {
                TubeData newPropcon = new TubeData();
                newPropcon.Type = "TUBD";
                // A null component name yields "TUBE-WT".
                newPropcon.Name = (scom.Name ?? "TUBE") + "-WT";

                newPropcon.SdthicknessArray = new StdArrayList();

                // Three zero entries are added, and only index 0 is then set.
                newPropcon.SdthicknessArray.Add(0.0);
                newPropcon.SdthicknessArray.Add(0.0);
                newPropcon.SdthicknessArray.Add(0.0);

                newPropcon.SdthicknessArray[0] = (objectThick is double ? (double)objectThick : 0);

                newPropcon.Weight = (objectWeight is double ? (double)objectWeight : 0);

                propconData = newPropcon;
            }

            return true;
        }
        /// <summary>
        /// modify the [Propcom] with new weight and wall thickness 
        /// </summary>
        protected override NodeObject ModifyPropconData(NodeObject propconData, DataGridViewRow row )
        {

            TubeData td = propconData as TubeData;

            if ( null == td)
            {
                // Anything that is not a TubeData gives null.
                return null;
            }

             object weightOb = FindCell(row, TagOfColumnScom.PropertyType.eWeight).Value;
             object thickOb = FindCell(row, TagOfColumnScom.PropertyType.eThickness1).Value;

            double thick = ( thickOb is double ? (double)thickOb : 0), 
                    weight = ( weightOb is double ? (double)weightOb : 0);

            // A new object is made only on a difference, and a missing, empty or non-double first
            // thickness entry also counts as one. For example, stored weight 12.5 and thickness 4
            // with cells 12.5 and 4 return td itself, while cells 12.5 and 5 produce a clone.
            if (td.Weight != weight || null == td.SdthicknessArray || td.SdthicknessArray.Count == 0 || !(td.SdthicknessArray[0] is double) || (double)(td.SdthicknessArray[0]) != thick)
            {
                // Edits go to the object returned by Clone rather than to td.
                TubeData newPropcon = (TubeData)propconData.Clone();

                newPropcon.Weight = weight;

                if (newPropcon.SdthicknessArray == null )
                {
                    newPropcon.SdthicknessArray = new StdArrayList();
                }

                // Pads the array to at least three entries so index 0 exists, as in
                // CreatePropconData. Longer arrays keep their extra entries.
                while (newPropcon.SdthicknessArray.Count < 3)
                {
                    newPropcon.SdthicknessArray.Add(0.0);
                }

                newPropcon.SdthicknessArray[0] = thick;

                return newPropcon;
            }
            else
            {
                return td;
            }
        }
    }
}
