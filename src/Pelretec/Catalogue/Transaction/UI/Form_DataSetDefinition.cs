/*
 * Edits the property definitions of a data-set element in a grid, with one row per child Data
 * element, above header fields for the element's id, name, purpose and generic type. Each
 * constructor builds the controls, then applies extra grid settings and hooks the event handlers,
 * and only then fills the view from the model. UpdateModelByView writes the grid back to the
 * children. Each row keeps its Data element in Tag, which is what links loading to saving. Kind
 * converts between the grid's kind names and the stored codes in both directions.
 */
namespace Pelretec.Catalogue.Transaction.UI
{
    using Pelretec.Catalogue.CatalogueDomain;
    using Pelretec.FrameWork;
    using Pelretec.FrameWork.ClassRelation;
    using Pelretec.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Inherits ElementModel and the OK, Cancel and Apply buttons that the layout code reorders,
    /// and overrides the two methods that copy between view and model.
    /// </summary>
    public class Form_DataSetDefinition : Form_ChildElementsEditor
    {
        private GroupBox groupBox1;
        private IContainer components;
        private DataGridView DataGridView_CataloguePropertyDefinitions;
        private Label Label_CEName;
        private DataGridViewTextBoxColumn Column_Number;
        private DataGridViewTextBoxColumn Column_Title;
        private DataGridViewTextBoxColumn Column_Key;
        private DataGridViewComboBoxColumn Column_Definition;
        private DataGridViewCheckBoxColumn Column_Display;
        private DataGridViewComboBoxColumn Column_DataType;
        private DataGridViewTextBoxColumn Column_Expression;
        private DataGridViewTextBoxColumn Column_Default;
        private ComboBox ComboBox_Purpose;
        private ComboBox ComboBox_GenericType;
        private Label Label_GenericType;
        private Label Label_Purpose;
        private TextBox TextBox_CEName;
        private Label Label_ID;
        private TextBox TextBox_ID;
        private Label Label_Name;
        // The property kinds as the grid names them and as the catalogue keeps them (DESP is read
        // as a design parameter, PARA as a parameter, PLOT as a plot file).
        private static readonly string[] ms_kindNames = { "Design Parameter", "Parameter", "Plotfile" };
        /// <summary>
        /// Parallel to ms_kindNames by index, so the name at index i maps to the code at index i;
        /// both arrays must keep the same length and order.
        /// </summary>
        private static readonly string[] ms_kindCodes = { "DESP", "PARA", "PLOT" };

        /// <summary>
        /// The order is required: UpdateViewByModel fills the grid and combo boxes, so the controls
        /// and columns must already exist from the two initializers.
        /// </summary>
        public Form_DataSetDefinition(NodeObject theSourceOperatingElement, NodeObject theParentElement)
            : base(theSourceOperatingElement, theParentElement)
        {
            this.InitializeComponent();
            this.InitializeComponent2();
            this.UpdateViewByModel();
        }

        /// <summary>
        /// Runs the same three steps as the other constructor, but passes only the operating
        /// element to the base.
        /// </summary>
        public Form_DataSetDefinition(NodeObject theSourceOperatingElement)
            : base(theSourceOperatingElement)
        {
            this.InitializeComponent();
            this.InitializeComponent2();
            this.UpdateViewByModel();
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, and the base then
        /// releases the rest of the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DataGridView_CataloguePropertyDefinitions_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Column index 3 is Column_Definition in the order the columns are added; reordering
            // columns changes which edit triggers this.
            if (e.ColumnIndex == 3)
            {
                // The current cell is used rather than e.ColumnIndex and e.RowIndex, so this
                // relies on the change coming from the cell being edited.
                DataGridViewComboBoxCell currentCell = this.DataGridView_CataloguePropertyDefinitions.CurrentCell as DataGridViewComboBoxCell;
                // The data-type cell is found by column name, so this lookup does not depend on
                // the column's position.
                DataGridViewComboBoxCell dataTypeCell = this.DataGridView_CataloguePropertyDefinitions.CurrentRow.Cells["Column_DataType"] as DataGridViewComboBoxCell;
                if (currentCell != null)
                {
                    // EditedFormattedValue is the text shown in the cell, including a choice not
                    // yet committed, for example "Plotfile" just picked from the list.
                    string str = currentCell.EditedFormattedValue.ToString();
                    // Each property kind narrows the data types offered in the same row; an
                    // unlisted kind leaves the list as it was.
                    if ((str == "Expression") || (str == "Null"))
                    {
                        // Clearing before adding keeps the list from growing each time the kind
                        // changes.
                        dataTypeCell.Items.Clear();
                        dataTypeCell.Items.AddRange(new object[] { "Distance", "Bore", "Numeric", "Integer", "Logical", "String", "Word" });
                        // The cell is unlocked again because an earlier Attribute choice may have
                        // locked it.
                        dataTypeCell.ReadOnly = false;
                    }
                    else if ((str == "Design Parameter") || (str == "Parameter"))
                    {
                        dataTypeCell.Items.Clear();
                        dataTypeCell.Items.AddRange(new object[] { "Distance", "Bore", "Numeric", "Integer", "Word" });
                        dataTypeCell.ReadOnly = false;
                    }
                    else if (str == "Attribute")
                    {
                        // An Attribute takes no data type, so the list is emptied and the cell
                        // locked.
                        dataTypeCell.Items.Clear();
                        dataTypeCell.ReadOnly = true;
                    }
                    else if (str == "Plotfile")
                    {
                        // After a switch from Parameter to Plotfile, a stored type such as
                        // "Numeric" is no longer in the list, so the grid raises DataError for
                        // that cell.
                        dataTypeCell.Items.Clear();
                        dataTypeCell.Items.AddRange(new object[] { "Portrait", "Landscape" });
                        dataTypeCell.ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// A value the cell cannot show, such as a data type missing from a narrowed list, is
        /// cleared rather than raising an error dialog.
        /// </summary>
        private void DataGridView_CataloguePropertyDefinitions_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A cleared value is read by UpdateElementFromRow as -1 for the number, null for the
            // text fields and hidden for the display box.
            this.DataGridView_CataloguePropertyDefinitions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
        }

        /// <summary>
        /// The order of the columns in AddRange sets the indices that the CellValueChanged check on
        /// index 3 and the value array in UpdateRowFromElement depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGridView_CataloguePropertyDefinitions = new DataGridView();
            this.Column_Number = new DataGridViewTextBoxColumn();
            this.Column_Title = new DataGridViewTextBoxColumn();
            this.Column_Key = new DataGridViewTextBoxColumn();
            this.Column_Definition = new DataGridViewComboBoxColumn();
            this.Column_Display = new DataGridViewCheckBoxColumn();
            this.Column_DataType = new DataGridViewComboBoxColumn();
            this.Column_Expression = new DataGridViewTextBoxColumn();
            this.Column_Default = new DataGridViewTextBoxColumn();
            this.Label_CEName = new Label();
            this.ComboBox_Purpose = new ComboBox();
            this.ComboBox_GenericType = new ComboBox();
            this.Label_GenericType = new Label();
            this.Label_Purpose = new Label();
            this.TextBox_CEName = new TextBox();
            this.Label_ID = new Label();
            this.TextBox_ID = new TextBox();
            this.Label_Name = new Label();
            this.groupBox1 = new GroupBox();
            ((ISupportInitialize) this.DataGridView_CataloguePropertyDefinitions).BeginInit();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.DataGridView_CataloguePropertyDefinitions.AllowUserToOrderColumns = true;
            this.DataGridView_CataloguePropertyDefinitions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.DataGridView_CataloguePropertyDefinitions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_CataloguePropertyDefinitions.Columns.AddRange(new DataGridViewColumn[] { this.Column_Number, this.Column_Title, this.Column_Key, this.Column_Definition, this.Column_Display, this.Column_DataType, this.Column_Expression, this.Column_Default });
            this.DataGridView_CataloguePropertyDefinitions.EditMode = DataGridViewEditMode.EditOnEnter;
            this.DataGridView_CataloguePropertyDefinitions.Location = new Point(12, 0x43);
            this.DataGridView_CataloguePropertyDefinitions.Name = "DataGridView_CataloguePropertyDefinitions";
            this.DataGridView_CataloguePropertyDefinitions.RowTemplate.Height = 0x17;
            this.DataGridView_CataloguePropertyDefinitions.Size = new Size(0x2b0, 0xfd);
            this.DataGridView_CataloguePropertyDefinitions.TabIndex = 1;
            this.Column_Number.HeaderText = "编号";
            this.Column_Number.Name = "Column_Number";
            this.Column_Title.HeaderText = "名字";
            this.Column_Title.Name = "Column_Title";
            this.Column_Key.HeaderText = "键";
            this.Column_Key.Name = "Column_Key";
            this.Column_Definition.HeaderText = "属性类型";
            this.Column_Definition.Items.AddRange(new object[] { "Null", "Design Parameter", "Parameter", "Attribute", "Expression", "Plotfile" });
            this.Column_Definition.Name = "Column_Definition";
            this.Column_Definition.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column_Display.HeaderText = "是否显示";
            this.Column_Display.Name = "Column_Display";
            this.Column_Display.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column_DataType.HeaderText = "数据类型";
            this.Column_DataType.Items.AddRange(new object[] { "Distance", "Bore", "Numeric", "Integer", "Logical", "String", "Word" });
            this.Column_DataType.Name = "Column_DataType";
            this.Column_DataType.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column_Expression.HeaderText = "表达式";
            this.Column_Expression.Name = "Column_Expression";
            this.Column_Expression.Resizable = DataGridViewTriState.True;
            this.Column_Expression.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Default.HeaderText = "默认值";
            this.Column_Default.Name = "Column_Default";
            this.Column_Default.Resizable = DataGridViewTriState.True;
            this.Column_Default.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Label_CEName.AutoSize = true;
            this.Label_CEName.Location = new Point(0x65, 0x11);
            this.Label_CEName.Name = "Label_CEName";
            this.Label_CEName.Size = new Size(0, 12);
            this.Label_CEName.TabIndex = 4;
            this.ComboBox_Purpose.FormattingEnabled = true;
            this.ComboBox_Purpose.Location = new Point(0x156, 20);
            this.ComboBox_Purpose.Name = "ComboBox_Purpose";
            this.ComboBox_Purpose.Size = new Size(0x92, 20);
            this.ComboBox_Purpose.TabIndex = 5;
            this.ComboBox_GenericType.FormattingEnabled = true;
            this.ComboBox_GenericType.Location = new Point(0x209, 20);
            this.ComboBox_GenericType.Name = "ComboBox_GenericType";
            this.ComboBox_GenericType.Size = new Size(0x92, 20);
            this.ComboBox_GenericType.TabIndex = 7;
            this.Label_GenericType.AutoSize = true;
            this.Label_GenericType.Location = new Point(0x1ee, 0x17);
            this.Label_GenericType.Name = "Label_GenericType";
            this.Label_GenericType.Size = new Size(0x1d, 12);
            this.Label_GenericType.TabIndex = 6;
            this.Label_GenericType.Text = "属型";
            this.Label_Purpose.AutoSize = true;
            this.Label_Purpose.Location = new Point(0x133, 0x17);
            this.Label_Purpose.Name = "Label_Purpose";
            this.Label_Purpose.Size = new Size(0x1d, 12);
            this.Label_Purpose.TabIndex = 4;
            this.Label_Purpose.Text = "用途";
            this.TextBox_CEName.Location = new Point(170, 20);
            this.TextBox_CEName.Name = "TextBox_CEName";
            this.TextBox_CEName.Size = new Size(130, 0x15);
            this.TextBox_CEName.TabIndex = 3;
            this.Label_ID.AutoSize = true;
            this.Label_ID.Location = new Point(6, 0x16);
            this.Label_ID.Name = "Label_ID";
            this.Label_ID.Size = new Size(0x11, 12);
            this.Label_ID.TabIndex = 0;
            this.Label_ID.Text = "ID";
            this.TextBox_ID.Location = new Point(0x1d, 0x13);
            this.TextBox_ID.Name = "TextBox_ID";
            this.TextBox_ID.ReadOnly = true;
            this.TextBox_ID.Size = new Size(100, 0x15);
            this.TextBox_ID.TabIndex = 1;
            this.Label_Name.AutoSize = true;
            this.Label_Name.Location = new Point(0x87, 0x17);
            this.Label_Name.Name = "Label_Name";
            this.Label_Name.Size = new Size(0x1d, 12);
            this.Label_Name.TabIndex = 2;
            this.Label_Name.Text = "名字";
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.TextBox_CEName);
            this.groupBox1.Controls.Add(this.Label_Name);
            this.groupBox1.Controls.Add(this.Label_Purpose);
            this.groupBox1.Controls.Add(this.Label_ID);
            this.groupBox1.Controls.Add(this.Label_GenericType);
            this.groupBox1.Controls.Add(this.TextBox_ID);
            this.groupBox1.Controls.Add(this.ComboBox_GenericType);
            this.groupBox1.Controls.Add(this.ComboBox_Purpose);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x2b0, 0x31);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "父元素";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2c8, 0x173);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.Label_CEName);
            base.Controls.Add(this.DataGridView_CataloguePropertyDefinitions);
            base.KeyPreview = true;
            base.Name = "Form_DataSetDefinition";
            this.Text = "属性定义集 ( DTSE )";
            base.Controls.SetChildIndex(this.DataGridView_CataloguePropertyDefinitions, 0);
            base.Controls.SetChildIndex(this.Label_CEName, 0);
            base.Controls.SetChildIndex(this.groupBox1, 0);
            base.Controls.SetChildIndex(this.Button_OK, 0);
            base.Controls.SetChildIndex(this.Button_Cancel, 0);
            base.Controls.SetChildIndex(this.Button_Apply, 0);
            ((ISupportInitialize) this.DataGridView_CataloguePropertyDefinitions).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Settings applied after the designer code; the edit mode set here overrides the
        /// designer's EditOnEnter.
        /// </summary>
        private void InitializeComponent2()
        {
            // A failure here is reported through ErrorManager and does not stop construction, so
            // the constructor still goes on to load the data.
            try
            {
                // With an int value type, non-numeric input fails in the grid and is cleared by
                // the DataError handler.
                this.Column_Number.ValueType = typeof(int);
                this.Column_Number.ToolTipText = "属性编号";
                this.Column_Title.ToolTipText = "属性名字（不能包含引号）";
                this.Column_Key.ToolTipText = "由四个字母构成的代码，用于在报表或规则中标识此参数";
                this.Column_Definition.ToolTipText = "属性类型";
                this.Column_Display.ToolTipText = "控制当本属性定义集实例化时（例如用户界面上）是否显示本属性";
                this.Column_DataType.ToolTipText = "属性的数据（值）类型";
                this.Column_Expression.ToolTipText = "值或表达式，当属性类型为Plotfile时则为文件名";
                this.Column_Default.ToolTipText = "默认值，当属性类型为Plotfile时则为子目录（不能包含空格）";
                // Deleting a row drops its tagged element from the grid, so the next
                // UpdateModelByView removes that child from the model.
                this.DataGridView_CataloguePropertyDefinitions.AllowUserToDeleteRows = true;
                this.DataGridView_CataloguePropertyDefinitions.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                // The handlers are hooked here rather than in the designer code.
                this.DataGridView_CataloguePropertyDefinitions.CellValueChanged += new DataGridViewCellEventHandler(this.DataGridView_CataloguePropertyDefinitions_CellValueChanged);
                this.DataGridView_CataloguePropertyDefinitions.DataError += new DataGridViewDataErrorEventHandler(this.DataGridView_CataloguePropertyDefinitions_DataError);
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        /// <summary>
        /// The list overload below is the one UpdateViewByModel calls; this one reads the rows from
        /// a DataSet's SubObjects.
        /// </summary>
        [Obsolete]
        private void LoadDataToDataGridView(DataSet elmtDataSet)
        {
            try
            {
                // The grid is cleared first, so a reload replaces every row rather than adding to
                // the old ones.
                this.DataGridView_CataloguePropertyDefinitions.Rows.Clear();
                // A null set leaves the grid empty without raising an error.
                if (elmtDataSet != null)
                {
                    foreach (Data data in elmtDataSet.SubObjects)
                    {
                        DataGridViewRow row = new DataGridViewRow();
                        this.UpdateRowFromElement(ref row, data);
                        this.DataGridView_CataloguePropertyDefinitions.Rows.Add(row);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        /// <summary>
        /// Each row's Tag holds its Data element, which UpdateModelByView uses to tell existing
        /// rows from new ones. An element that is not Data throws, and the rows already added stay.
        /// </summary>
        private void LoadDataToDataGridView(IList<NodeObject> elmtDataSet)
        {
            try
            {
                this.DataGridView_CataloguePropertyDefinitions.Rows.Clear();
                if (elmtDataSet != null)
                {
                    foreach (Data data in elmtDataSet)
                    {
                        // A new row has no cells yet, so UpdateRowFromElement takes its
                        // CreateCells branch.
                        DataGridViewRow row = new DataGridViewRow();
                        this.UpdateRowFromElement(ref row, data);
                        this.DataGridView_CataloguePropertyDefinitions.Rows.Add(row);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        /// <summary>
        /// Writes the grid back to the children: removes children with no row, updates rows tagged
        /// with an element, and adds a new Data for each untagged row.
        /// </summary>
        protected override void UpdateModelByView()
        {
            try
            {
                DataGridViewRowCollection rows = this.DataGridView_CataloguePropertyDefinitions.Rows;
                // The count includes the trailing placeholder row, so with three data rows the
                // count is 4 and the loops visit indices 0 to 2.
                int count = rows.Count;
                int nRow = 0;
                DataGridViewRow row = null;
                Data data = null;
                bool bHasRow = false;
                IList<NodeObject> lst = new List<NodeObject>();
                // A child and a row are matched by reference, comparing the child with the row's
                // Tag.
                foreach (NodeObject child in base.ElementModel.Children)
                {
                    bHasRow = false;
                    // The last row is skipped as the grid's new-row placeholder; this assumes user
                    // row adding is enabled.
                    for (nRow = 0; nRow < (count - 1); nRow++)
                    {
                        row = rows[nRow];
                        if (child == row.Tag)
                        {
                            bHasRow = true;
                            break;
                        }
                    }
                    // Collected first and removed afterwards, so the children list is not changed
                    // while it is enumerated.
                    if (!bHasRow)
                    {
                        lst.Add(child);
                    }
                }
                // The removal runs before the new rows are added, so the elements created below
                // are never in the removal list.
                base.ElementModel.Children.SubstractById(lst);
                for (nRow = 0; nRow < (count - 1); nRow++)
                {
                    row = rows[nRow];
                    // An untagged row was entered by the user and has no element yet.
                    if (row.Tag == null)
                    {
                        data = new Data();
                        this.UpdateElementFromRow(ref data, row);
                        base.ElementModel.Children.Add(data);
                    }
                    else
                    {
                        // A tagged row is written back into its existing element, so that element
                        // keeps its place among the children.
                        data = row.Tag as Data;
                        this.UpdateElementFromRow(ref data, row);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        /// <summary>
        /// Binds the header fields and reloads the grid, discarding any unsaved row edits.
        /// </summary>
        protected override void UpdateViewByModel()
        {
            try
            {
                // Clearing before adding lets this method run again, because WinForms rejects a
                // second binding to the same property.
                this.TextBox_ID.DataBindings.Clear();
                this.TextBox_ID.DataBindings.Add(new Binding("Text", this.ElementModel.OperatingElement, "Id"));
                this.TextBox_CEName.DataBindings.Clear();
                this.TextBox_CEName.DataBindings.Add(new Binding("Text", this.ElementModel.OperatingElement, "Name"));
                // Both the element's type and the purpose of its source parent are needed to
                // filter the purposes offered.
                ElementType elementType = ElementTypeManager.Instance.GetElementType(this.ElementModel.OperatingElement);
                ElementPurposeManager elementPurposeMgr = ParagonConfiguration.Instance.ElementPurposeMgr;
                // Only purposes permitted for this element type under the parent's purpose are
                // offered.
                List<ElementPurpose> permissiblePurposes = elementPurposeMgr.GetPermissiblePurposes(elementPurposeMgr.GetPurpose(this.ElementModel.SourceParentElement), elementType);
                // The data source is set before ValueMember, and ValueMember names the field of
                // each list item that holds its value.
                this.ComboBox_Purpose.DataSource = permissiblePurposes;
                this.ComboBox_Purpose.ValueMember = "PurposeName";
                this.ComboBox_Purpose.DataBindings.Clear();
                // Binding Text rather than SelectedValue means a stored purpose missing from the
                // list still shows as text.
                this.ComboBox_Purpose.DataBindings.Add(new Binding("Text", this.OperatingDataSet, ElementPurposeManager.PurposePropertyName));
                List<GenericType> genericTypeList = ParagonConfiguration.Instance.GenericGroupForPiping.GenericTypeList;
                this.ComboBox_GenericType.DataSource = genericTypeList;
                this.ComboBox_GenericType.ValueMember = "Name";
                this.ComboBox_GenericType.DataBindings.Clear();
                this.ComboBox_GenericType.DataBindings.Add(new Binding("Text", this.OperatingDataSet, "GType"));
                // The grid is reloaded last, after the header bindings are in place.
                this.LoadDataToDataGridView(this.ElementModel.Children);
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        /// <summary>
        /// An empty or missing number is stored as -1. A non-numeric value makes int.Parse throw,
        /// so that error is reported and the remaining fields of this element keep their old
        /// values.
        /// </summary>
        private void UpdateElementFromRow(ref Data elmt, DataGridViewRow row)
        {
            try
            {
                DataGridViewCellCollection cells = row.Cells;
                // A cleared or never-filled number cell arrives here as null.
                if (cells["Column_Number"].Value == null)
                {
                    elmt.Number = -1;
                }
                else
                {
                    string str = cells["Column_Number"].Value.ToString();
                    if (str.Length > 0)
                    {
                        elmt.Number = int.Parse(str);
                    }
                    else
                    {
                        elmt.Number = -1;
                    }
                }
                // A value that is not a string is stored as null, as is an empty cell.
                elmt.Dtitle = cells["Column_Title"].Value as string;
                elmt.DKey = cells["Column_Key"].Value as string;
                // Kind turns the display name into the stored code, so "Design Parameter" becomes
                // "DESP". Names not in the table, such as "Expression", "Attribute" or "Null", are
                // stored unchanged, and a null cell stays null.
                elmt.Purpose = Kind(cells["Column_Definition"].Value as string, ms_kindNames, ms_kindCodes);
                // An unset check box counts as hidden; the grid shows the inverse of Lhide.
                if (cells["Column_Display"].Value != null)
                {
                    // A checked box gives true, so Lhide is stored as false.
                    elmt.Lhide = !((bool) cells["Column_Display"].Value);
                }
                else
                {
                    elmt.Lhide = true;
                }
                // The type is stored as the text shown, with no check against the list of types
                // that the row's kind allows.
                elmt.Ptype = cells["Column_DataType"].Value as string;
                elmt.Pproperty = cells["Column_Expression"].Value as string;
                elmt.Dproperty = cells["Column_Default"].Value as string;
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        /// <summary>
        /// Finds kind in from and returns the entry at the same index in to, or kind itself when it
        /// is not found; matching is exact and case-sensitive. For example, Kind("PLOT",
        /// ms_kindCodes, ms_kindNames) gives "Plotfile", Kind("Attribute", ...) gives "Attribute",
        /// and a null kind is returned as null.
        /// </summary>
        private static string Kind(string kind, string[] from, string[] to)
        {
            int i = Array.IndexOf(from, kind);
            return i < 0 ? kind : to[i];
        }

        /// <summary>
        /// A new row has no cells and gets them from the grid's columns in column order, so the
        /// value array must match the order the columns are added. An existing row is updated by
        /// column name.
        /// </summary>
        private void UpdateRowFromElement(ref DataGridViewRow row, Data elmt)
        {
            // The Tag is set first, in both branches, so that UpdateModelByView can match this row
            // to its element.
            row.Tag = elmt;
            DataGridViewCellCollection cells = row.Cells;
            if (cells.Count == 0)
            {
                // The codes are translated back to names, so "PARA" shows as "Parameter". The
                // display box shows the inverse of Lhide.
                row.CreateCells(this.DataGridView_CataloguePropertyDefinitions, new object[] { elmt.Number, elmt.Dtitle, elmt.DKey, Kind(elmt.Purpose, ms_kindCodes, ms_kindNames), !elmt.Lhide, elmt.Ptype, elmt.Pproperty, elmt.Dproperty });
            }
            else
            {
                // Existing cells are addressed by column name, so this branch does not depend on
                // the column order.
                cells["Column_Number"].Value = elmt.Number;
                cells["Column_Title"].Value = elmt.Dtitle;
                cells["Column_Key"].Value = elmt.DKey;
                cells["Column_Definition"].Value = Kind(elmt.Purpose, ms_kindCodes, ms_kindNames);
                cells["Column_Display"].Value = !elmt.Lhide;
                cells["Column_DataType"].Value = elmt.Ptype;
                cells["Column_Expression"].Value = elmt.Pproperty;
                cells["Column_Default"].Value = elmt.Dproperty;
            }
        }

        /// <summary>
        /// Null when the operating element is not a DataSet; the purpose and generic type bindings
        /// then have no source.
        /// </summary>
        private DataSet OperatingDataSet
        {
            get
            {
                // The cast gives null for any operating element that is not a DataSet.
                return (base.ElementModel.OperatingElement as DataSet);
            }
        }
    }
}
