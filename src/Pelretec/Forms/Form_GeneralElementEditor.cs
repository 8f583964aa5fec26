/*
 * Shows a grid editor for the children of one element, and keeps at most one open window per
 * source element in a static registry that the Show methods fill and OnClosed empties. Children
 * are split into groups by type, and the combo box, or a fixed child type given at construction,
 * picks the group shown. A group whose item type has a browsable list property is edited through a
 * DataGridViewExchanger, with menu items to add or remove indexed list columns; any other group is
 * bound as a plain data source. Column order, header text and visibility go back into the stored
 * element style when the group changes or the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using System.Reflection;

namespace Pelretec.Forms
{
    public class Form_GeneralElementEditor : Form_ChildElementsEditor
    {
        /// <summary>
        /// One open editor per source element; the Show methods look up this map before creating a
        /// form, and OnClosed removes the entry so the next call builds a fresh window.
        /// </summary>
        private static Dictionary<NodeObject, Form_GeneralElementEditor> AllInstances = new Dictionary<NodeObject, Form_GeneralElementEditor>();

        private IContainer components;
        protected SimpleDataGridView SDGV_Children;
        protected ComboBox ComboBox_ChildrenType;
        protected TextBox TextBox_CEID;
        protected TextBox TextBox_CEName;
        private Label Label_ID;
        private Label label1;
        private GroupBox GroupBox_Parent;
        private Label Label_Name;
        private ToolStripSeparator MenuItem_Separator;
        private ToolStripMenuItem MenuItem_InsertColumn;
        private ToolStripMenuItem MenuItem_RemoveColumn;

        /// <summary>
        /// Rebuilt from the model's children every time the view is refreshed, and written back in
        /// full by UpdateModelByView.
        /// </summary>
        private ElementGroupList ChildrenGroups = null;

        private bool ReadOnly = false;

        /// <summary>
        /// The group now shown in the grid, or null when none is; a non-null value means the grid's
        /// layout is saved before the group is replaced and again on close.
        /// </summary>
        private ElementGroup CurrentChildrenGroup = null;
        /// <summary>
        /// Set only for groups whose item type has a list property, and cleared whenever the grid
        /// switches group, so a null value marks plain data-source binding.
        /// </summary>
        private DataGridViewExchanger Exchanger = null;

        /// <summary>
        /// When set, the grid is locked to the child group of this type's DomainType and the combo
        /// box is disabled.
        /// </summary>
        public ElementType UsedElementType = null;

        private Form_GeneralElementEditor(NodeObject theSourceOperatingElement, bool isReadOnly)
            : base(theSourceOperatingElement)
        {
            this.InitializeComponent();
            this.SDGV_Children.RowHeadersWidth = 32;

            this.ReadOnly = isReadOnly;

            this.AttachComponentEventHandlers();
            UpdateViewByModel();
        }

        private Form_GeneralElementEditor(NodeObject theSourceOperatingElement, ElementType theUsedChildElementType, bool isReadOnly)
            : base(theSourceOperatingElement)
        {
            // Both fields are assigned before UpdateViewByModel runs, because the view refresh
            // reads them to pick the group and to set grid editing.
            this.UsedElementType = theUsedChildElementType;
            this.ReadOnly = isReadOnly;

            this.InitializeComponent();
            this.SDGV_Children.RowHeadersWidth = 32;

            this.AttachComponentEventHandlers();
            UpdateViewByModel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer layout
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ComboBox_ChildrenType = new System.Windows.Forms.ComboBox();
            this.TextBox_CEID = new System.Windows.Forms.TextBox();
            this.TextBox_CEName = new System.Windows.Forms.TextBox();
            this.Label_ID = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.GroupBox_Parent = new System.Windows.Forms.GroupBox();
            this.Label_Name = new System.Windows.Forms.Label();
            this.SDGV_Children = new SimpleDataGridView();
            this.GroupBox_Parent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SDGV_Children)).BeginInit();
            this.SuspendLayout();
            // 
            // ComboBox_ChildrenType
            // 
            this.ComboBox_ChildrenType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBox_ChildrenType.FormattingEnabled = true;
            this.ComboBox_ChildrenType.Location = new System.Drawing.Point(426, 20);
            this.ComboBox_ChildrenType.Name = "ComboBox_ChildrenType";
            this.ComboBox_ChildrenType.Size = new System.Drawing.Size(250, 20);
            this.ComboBox_ChildrenType.TabIndex = 5;
            // 
            // TextBox_CEID
            // 
            this.TextBox_CEID.Location = new System.Drawing.Point(32, 20);
            this.TextBox_CEID.Name = "TextBox_CEID";
            this.TextBox_CEID.ReadOnly = true;
            this.TextBox_CEID.Size = new System.Drawing.Size(100, 21);
            this.TextBox_CEID.TabIndex = 1;
            this.TextBox_CEID.TabStop = false;
            // 
            // TextBox_CEName
            // 
            this.TextBox_CEName.Location = new System.Drawing.Point(173, 20);
            this.TextBox_CEName.Name = "TextBox_CEName";
            this.TextBox_CEName.ReadOnly = true;
            this.TextBox_CEName.Size = new System.Drawing.Size(150, 21);
            this.TextBox_CEName.TabIndex = 3;
            this.TextBox_CEName.TabStop = false;
            // 
            // Label_ID
            // 
            this.Label_ID.AutoSize = true;
            this.Label_ID.Location = new System.Drawing.Point(9, 25);
            this.Label_ID.Name = "Label_ID";
            this.Label_ID.Size = new System.Drawing.Size(17, 12);
            this.Label_ID.TabIndex = 0;
            this.Label_ID.Text = "ID";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(355, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "子元素类型";
            // 
            // GroupBox_Parent
            // 
            this.GroupBox_Parent.Controls.Add(this.TextBox_CEName);
            this.GroupBox_Parent.Controls.Add(this.label1);
            this.GroupBox_Parent.Controls.Add(this.ComboBox_ChildrenType);
            this.GroupBox_Parent.Controls.Add(this.Label_Name);
            this.GroupBox_Parent.Controls.Add(this.Label_ID);
            this.GroupBox_Parent.Controls.Add(this.TextBox_CEID);
            this.GroupBox_Parent.Location = new System.Drawing.Point(12, 12);
            this.GroupBox_Parent.Name = "GroupBox_Parent";
            this.GroupBox_Parent.Size = new System.Drawing.Size(688, 52);
            this.GroupBox_Parent.TabIndex = 0;
            this.GroupBox_Parent.TabStop = false;
            this.GroupBox_Parent.Text = "父元素";
            // 
            // Label_Name
            // 
            this.Label_Name.AutoSize = true;
            this.Label_Name.Location = new System.Drawing.Point(138, 25);
            this.Label_Name.Name = "Label_Name";
            this.Label_Name.Size = new System.Drawing.Size(29, 12);
            this.Label_Name.TabIndex = 2;
            this.Label_Name.Text = "名字";
            // 
            // SDGV_Children
            // 
            this.SDGV_Children.AllowUserToOrderColumns = true;
            this.SDGV_Children.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SDGV_Children.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SDGV_Children.CommitMode = SimpleDataGridView.DataCommitMode.Table;
            this.SDGV_Children.DynamicDefaultTag = null;
            this.SDGV_Children.Location = new System.Drawing.Point(12, 70);
            this.SDGV_Children.Name = "SDGV_Children";
            this.SDGV_Children.RowTemplate.Height = 23;
            this.SDGV_Children.Size = new System.Drawing.Size(688, 256);
            this.SDGV_Children.TabIndex = 1;
            // 
            // Form_GeneralElementEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 371);
            this.Controls.Add(this.GroupBox_Parent);
            this.Controls.Add(this.SDGV_Children);
            this.Name = "Form_GeneralElementEditor";
            this.Text = "编辑子元素";
            this.GroupBox_Parent.ResumeLayout(false);
            this.GroupBox_Parent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SDGV_Children)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Returns the existing window for the element, restored and focused, instead of creating a
        /// second one; otherwise it creates, registers and shows a new editor owned by the main
        /// window.
        /// </summary>
        public static Form_GeneralElementEditor ShowGeneralChildElementsEditor(NodeObject theSourceOperatingElement, bool isReadOnly)
        {
            Form_GeneralElementEditor theInstance = null;
            if (AllInstances.TryGetValue(theSourceOperatingElement, out theInstance))
            {
                if (theInstance.MinimizeBox)
                    theInstance.WindowState = FormWindowState.Normal;
                theInstance.Focus();
                return theInstance;
            }
            theInstance = new Form_GeneralElementEditor(theSourceOperatingElement, isReadOnly);
            AllInstances.Add(theSourceOperatingElement, theInstance);
            theInstance.Show(Form_ElementEditor.MainWindow);
            return theInstance;
        }

        /// <summary>
        /// If a window for the element is already open, it is returned as it is, and the given
        /// child type does not change what that window shows.
        /// </summary>
        public static Form_GeneralElementEditor ShowGeneralChildElementsEditor(NodeObject theSourceOperatingElement, ElementType theUsedChildElementType, bool isReadOnly)
        {
            Form_GeneralElementEditor theInstance = null;
            if (AllInstances.TryGetValue(theSourceOperatingElement, out theInstance))
            {
                // The window state is reset to Normal only when the form has a minimize box.
                if (theInstance.MinimizeBox)
                    theInstance.WindowState = FormWindowState.Normal;
                theInstance.Focus();
                return theInstance;
            }
            theInstance = new Form_GeneralElementEditor(theSourceOperatingElement, theUsedChildElementType, isReadOnly);
            AllInstances.Add(theSourceOperatingElement, theInstance);
            theInstance.Show(Form_ElementEditor.MainWindow);
            return theInstance;
        }

        #region Update model/view
        protected override void UpdateViewByModel()
        {
            try
            {
                UpdateUIOnOperatingElementChanged();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        protected override void UpdateModelByView()
        {
            try
            {
                // The grid's rows are pushed into the shown group first; then every group, not just
                // the visible one, is written back into the model's children.
                this.SDGV_Children.UpdateModel();
                this.ChildrenGroups.WriteTo(this.ElementModel.Children);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        #endregion

        #region helper functions
        /// <summary>
        /// Picks between the exchanger path and plain binding: true when any public instance
        /// property that is not marked Browsable(false) is enumerable, the property named
        /// SubObjects being ignored.
        /// </summary>
        protected static bool DoesTypeHaveListProperty(Type theType)
        {
            PropertyInfo[] properties = theType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (PropertyInfo property in properties)
            {
                object[] attrs = property.GetCustomAttributes(typeof(BrowsableAttribute), true);
                if (attrs != null && attrs.Length > 0)
                {
                    BrowsableAttribute attr = attrs[0] as BrowsableAttribute;
                    if (!attr.Browsable)
                        continue;
                }

                if (PropertyColumnMapping.IsEnumerable(property) && property.Name != "SubObjects")
                    return true;
            }

            return false;
        }
        #endregion

        #region AttachEventHandlers

        /// <summary>
        /// Kept separate from InitializeComponent so the combo box handler is attached once, before
        /// the first view refresh.
        /// </summary>
        private void AttachComponentEventHandlers()
        {
            try
            {
                this.ComboBox_ChildrenType.SelectedValueChanged += this.ComboBox_ChildrenType_SelectedValueChanged;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        #endregion

        #region Form events
        /// <summary>
        /// The layout is saved only when a group is shown.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (this.CurrentChildrenGroup != null)
                SaveColumnOrder();

            AllInstances.Remove(this.ElementModel.SourceOperatingElement);
        }
        #endregion

        #region MenuItems
        /// <summary>
        /// Builds or refreshes the column menu items for the group now shown; nothing changes for a
        /// read-only editor or a grid without a column menu.
        /// </summary>
        private void UpdateContextMenuStripOnOperatingElementChanged()
        {
            if (this.ReadOnly)
                return;

            if (this.SDGV_Children.ColumnContextMenuStrip == null)
                return;

            // Without an exchanger the group is plainly bound, so the list-column items are hidden
            // rather than removed and can be shown again later.
            if (this.Exchanger == null)
            {
                if (this.MenuItem_Separator != null)
                    this.MenuItem_Separator.Visible = false;
                if (this.MenuItem_InsertColumn != null)
                    this.MenuItem_InsertColumn.Visible = false;
                if (this.MenuItem_RemoveColumn != null)
                    this.MenuItem_RemoveColumn.Visible = false;
            }
            else
            {
                // The separator and remove item are created once and then only made visible again;
                // the insert item's submenu is cleared and rebuilt for each group.
                if (!DoesTypeHaveListProperty(this.CurrentChildrenGroup.ItemType))
                    return;

                if (this.MenuItem_Separator == null)
                {
                    this.MenuItem_Separator = new ToolStripSeparator();
                    this.SDGV_Children.ColumnContextMenuStrip.Items.Add(this.MenuItem_Separator);
                }
                else
                    this.MenuItem_Separator.Visible = true;

                if (this.MenuItem_InsertColumn == null)
                    this.MenuItem_InsertColumn = new ToolStripMenuItem("添加列(&I)");
                else
                {
                    this.MenuItem_InsertColumn.DropDownItems.Clear();
                    this.MenuItem_InsertColumn.Visible = true;
                }

                this.SDGV_Children.ColumnContextMenuStrip.Items.Add(this.MenuItem_InsertColumn);

                ToolStripMenuItem aMenuItem = null;
                // One submenu entry per enumerable property in the exchanger's map, with the
                // PropertyInfo kept in Tag for the click handler.
                foreach (KeyValuePair<PropertyInfo, List<PropertyColumnPair>> kvMap in this.Exchanger.PropertyColumnMap)
                {
                    if (PropertyColumnMapping.IsEnumerable(kvMap.Key))
                    {
                        aMenuItem = new ToolStripMenuItem(kvMap.Key.Name);
                        aMenuItem.Tag = kvMap.Key;
                        aMenuItem.Click += this.MenuItem_InsertColumn_Click;
                        this.MenuItem_InsertColumn.DropDownItems.Add(aMenuItem);
                    }
                }

                if (this.MenuItem_RemoveColumn == null)
                {
                    this.MenuItem_RemoveColumn = new ToolStripMenuItem("删除列(&I)");
                    this.MenuItem_RemoveColumn.Click += MenuItem_RemoveColumn_Click;
                    this.SDGV_Children.ColumnContextMenuStrip.Items.Add(this.MenuItem_RemoveColumn);
                }
                else
                    this.MenuItem_RemoveColumn.Visible = true;
            }
        }

        /// <summary>
        /// Only selected columns whose map entry has a ListPropertyIndex of 0 or more can be
        /// removed; each is taken out of the exchanger's map first and then out of the grid.
        /// </summary>
        private void MenuItem_RemoveColumn_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Exchanger == null)
                    return;
                PropertyColumnPair columnPair = null;
                List<DataGridViewColumn> colsToRemove = new List<DataGridViewColumn>();
                foreach (DataGridViewColumn col in this.SDGV_Children.SelectedColumns)
                {
                    columnPair = this.Exchanger.PropertyColumnMap.GetPropertyColumnPair(col);
                    if (columnPair != null && columnPair.ListPropertyIndex >= 0)
                        colsToRemove.Add(col);
                }

                DialogResult result = DialogResult.None;
                // When nothing is removable, the OK-only box can never return Yes, so the method
                // stops after the message.
                if (colsToRemove.Count > 0)
                     result = MessageBox.Show(this, "是否永久删除选中的参数列（非参数列不会被删除）及其所有数据？\n如要永久删除参数列，请选择”是“。", "您将删除选中的参数列", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                else
                    result = MessageBox.Show(this, "您选中的列都不是参数列，只有参数列可以被删除", "没有可以删除的参数列", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                if (result != DialogResult.Yes)
                    return;

                foreach (DataGridViewColumn col in colsToRemove)
                {
                    this.Exchanger.PropertyColumnMap.RemoveColumn(col);
                    this.SDGV_Children.Columns.Remove(col);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Adds one more indexed column for the tagged list property, and needs exactly one
        /// selected column to set where it goes.
        /// </summary>
        private void MenuItem_InsertColumn_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Exchanger == null)
                    return;

                if (this.SDGV_Children.SelectedColumns.Count != 1)
                    return;

                ToolStripMenuItem aMenuItem = sender as ToolStripMenuItem;
                if (aMenuItem == null)
                    return;

                if (aMenuItem.Tag == null)
                    return;

                PropertyInfo theProperty = aMenuItem.Tag as PropertyInfo;
                if (theProperty == null)
                    return;
                PropertyColumnPair newPair = this.Exchanger.PropertyColumnMap.AddIndexedColumn(theProperty);
                // The new column takes the selected column's display index, so it appears at that
                // position and the columns after it move right.
                newPair.Column.DisplayIndex = this.SDGV_Children.SelectedColumns[0].DisplayIndex;
                this.SDGV_Children.Columns.Add(newPair.Column);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        #endregion

        #region ComboBox
        /// <summary>
        /// A selection that is not an ElementGroup arrives as null, which leaves the grid empty.
        /// </summary>
        private void ComboBox_ChildrenType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetDataModelForSDGV_Children(this.ComboBox_ChildrenType.SelectedItem as ElementGroup);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        #endregion

        #region Control refresh and update
        /// <summary>
        /// The combo box handler is detached while its data source and text are reset, so those
        /// changes do not load a group twice; the finally block attaches it again even when the
        /// refresh fails.
        /// </summary>
        private void UpdateUIOnOperatingElementChanged()
        {
            try
            {
                this.ComboBox_ChildrenType.SelectedValueChanged -= this.ComboBox_ChildrenType_SelectedValueChanged;
                
                this.TextBox_CEID.Text = this.ElementModel.OperatingElement.Id.ToString();
                this.TextBox_CEName.Text = this.ElementModel.OperatingElement.Name;

                this.ChildrenGroups = new ElementGroupList(this.ElementModel.OperatingElement, this.ElementModel.Children);
                if (this.UsedElementType != null)
                {
                    this.ComboBox_ChildrenType.DataSource = null;
                    this.ComboBox_ChildrenType.ValueMember = string.Empty;
                    this.ComboBox_ChildrenType.DisplayMember = string.Empty;
                    // The group is looked up by the type's DomainType; if no child group matches,
                    // the combo box is cleared and disabled nowhere, and the grid is left as it
                    // was.
                    ElementGroup theGroup = this.ChildrenGroups[this.UsedElementType.DomainType];
                    if (theGroup != null)
                    {
                        this.ComboBox_ChildrenType.Text = theGroup.Description;
                        this.ComboBox_ChildrenType.Enabled = false;
                        SetDataModelForSDGV_Children(theGroup);
                    }
                }
                else
                {
                    this.ComboBox_ChildrenType.DataSource = this.ChildrenGroups;
                    this.ComboBox_ChildrenType.ValueMember = "ItemType";
                    this.ComboBox_ChildrenType.DisplayMember = "Description";
                    // With a data source set, the combo box's first group is selected by default,
                    // and it is loaded here directly because the handler is detached.
                    SetDataModelForSDGV_Children(this.ComboBox_ChildrenType.SelectedItem as ElementGroup);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            finally
            {
                this.ComboBox_ChildrenType.SelectedValueChanged += this.ComboBox_ChildrenType_SelectedValueChanged;
            }
        }

        /// <summary>
        /// Switches the grid to another group: the old group's layout is saved and, on the
        /// exchanger path, its edits are pushed into the model before the grid is cleared.
        /// </summary>
        private void SetDataModelForSDGV_Children(ElementGroup aChildrenGroup)
        {
            try
            {
                // Editing, adding and deleting rows all follow the editor's read-only flag, set
                // again on each switch.
                this.SDGV_Children.ReadOnly = this.ReadOnly;
                this.SDGV_Children.AllowUserToAddRows = !this.ReadOnly;
                this.SDGV_Children.AllowUserToDeleteRows = !this.ReadOnly;

                if (this.CurrentChildrenGroup != null)
                {
                    SaveColumnOrder();

                    if (DoesTypeHaveListProperty(this.CurrentChildrenGroup.ItemType))
                    {
                        // UpdateModel runs before Model is cleared, so edits made in the grid
                        // reach the group before it is replaced.
                        this.SDGV_Children.UpdateModel();
                        this.SDGV_Children.Model = null;
                        this.SDGV_Children.ClearColumns();
                    }
                    else
                    {
                        this.SDGV_Children.ClearColumns();
                        this.SDGV_Children.DataSource = null;
                    }

                    this.Exchanger = null;
                    this.CurrentChildrenGroup = null;
                }

                // A null group leaves an empty grid and no current group, so no layout is saved
                // for it later.
                if (aChildrenGroup == null)
                    return;

                this.CurrentChildrenGroup = aChildrenGroup;

                // Exchanger path: columns come from the exchanger, rows are filled from the group
                // by UpdateView, and the stored style then sets order and headers.
                if (DoesTypeHaveListProperty(aChildrenGroup.ItemType))
                {
                    this.Exchanger = new DataGridViewExchanger(aChildrenGroup.ElementType, aChildrenGroup);
                    this.SDGV_Children.Exchanger = this.Exchanger;
                    this.SDGV_Children.SetColumns(this.SDGV_Children.Exchanger.Columns);

                    this.SDGV_Children.Model = aChildrenGroup;
                    this.SDGV_Children.UpdateView();

                    ReorderColumns();
                }
                else
                {
                    SetDataSourceForSDGV_Children();
                }

                // In a read-only editor every column gets the control background color, including
                // columns the style left editable.
                if (this.ReadOnly)
                {
                    foreach (DataGridViewColumn col in this.SDGV_Children.Columns)
                        col.DefaultCellStyle.BackColor = Color.FromKnownColor(KnownColor.Control);
                }

                UpdateContextMenuStripOnOperatingElementChanged();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Binds the current group as a plain data source and builds one text column per property
        /// in its stored style, in the style's order.
        /// </summary>
        private void SetDataSourceForSDGV_Children()
        {
            this.SDGV_Children.AutoGenerateColumns = false;
            this.SDGV_Children.WouldChangeSchema();

            if (this.CurrentChildrenGroup != null)
            {
                // An empty group is given its item type as DataSource before it is bound to the
                // grid.
                if (this.CurrentChildrenGroup.Count == 0)
                    this.CurrentChildrenGroup.DataSource = this.CurrentChildrenGroup.ItemType;

                this.SDGV_Children.DataSource = this.CurrentChildrenGroup;

                List<string> listReadOnyColumn = new List<string>();
                // These four names are always read-only, whatever the style says, and like any
                // read-only column they get the control background color.
                listReadOnyColumn.AddRange(new string[] { "OwnerId", "Owner", "Type", "Id" });

                ElementStyle theElementStyle = ElementStyleManager.Instance.GetElementStyle(this.CurrentChildrenGroup.ElementType);
                foreach (PropertyStyle pStyle in theElementStyle.Properties)
                {
                    DataGridViewColumn aColumn = new DataGridViewTextBoxColumn();
                    aColumn.Name = pStyle.PropertyName;
                    aColumn.DataPropertyName = pStyle.PropertyName;
                    aColumn.HeaderText = pStyle.ColumnHeaderText;
                    aColumn.ToolTipText = pStyle.ColumnTooltip;
                    aColumn.ReadOnly = pStyle.ReadOnly;
                    if (listReadOnyColumn.IndexOf(aColumn.Name) >= 0)
                        aColumn.ReadOnly = true;

                    if (aColumn.ReadOnly)
                        aColumn.DefaultCellStyle.BackColor = Color.FromKnownColor(KnownColor.Control);

                    this.SDGV_Children.Columns.Add(aColumn);
                    // Visibility is applied after the column is added to the grid.
                    aColumn.Visible = pStyle.Visible;
                }
            }
        }

        /// <summary>
        /// Hides the OwnerId, Owner and Type columns and makes those three and Id read-only with
        /// the control background.
        /// </summary>
        private void HideUnusualColumns()
        {
            List<string> listUnusedColumn = new List<string>();
            List<string> listReadOnlyColumn = new List<string>();
            listUnusedColumn.AddRange(new string[] { "OwnerId", "Owner", "Type" });
            listReadOnlyColumn.AddRange(new string[] { "OwnerId", "Owner", "Type", "Id" });

            foreach (DataGridViewColumn aColumn in this.SDGV_Children.Columns)
            {
                if (listUnusedColumn.IndexOf(aColumn.Name) >= 0)
                {
                    aColumn.Visible = false;
                }
                if (listReadOnlyColumn.IndexOf(aColumn.Name) >= 0)
                {
                    aColumn.ReadOnly = true;
                    aColumn.DefaultCellStyle.BackColor = Color.FromKnownColor(KnownColor.Control);
                }
            }
        }

        /// <summary>
        /// Walks the style's properties in stored order and gives each matching column the next
        /// display index, 0, 1, 2 and so on; grid columns the style does not name keep their index.
        /// </summary>
        private void ReorderColumns()
        {
            ElementStyle theElementStyle = ElementStyleManager.Instance.GetElementStyle(this.CurrentChildrenGroup.ElementType);
            int columnIndex = 0;
            foreach (PropertyStyle pStyle in theElementStyle.Properties)
            {
                DataGridViewColumn aColumn = this.SDGV_Children.Columns[pStyle.PropertyName];
                if (aColumn != null)
                {
                    // For example, style order Name, Id, Value gives those columns display indexes
                    // 0, 1 and 2, and the header, tooltip, visibility and read-only settings are
                    // copied from the style as well.
                    aColumn.DisplayIndex = columnIndex++;
                    aColumn.HeaderText = pStyle.ColumnHeaderText;
                    aColumn.ToolTipText = pStyle.ColumnTooltip;
                    aColumn.Visible = pStyle.Visible;
                    aColumn.ReadOnly = pStyle.ReadOnly;
                }
            }

            List<string> listReadOnlyColumn = new List<string>();
            listReadOnlyColumn.AddRange(new string[] { "OwnerId", "Owner", "Type", "Id" });

            foreach (DataGridViewColumn aColumn in this.SDGV_Children.Columns)
            {
                if (listReadOnlyColumn.IndexOf(aColumn.Name) >= 0)
                {
                    aColumn.ReadOnly = true;
                    aColumn.DefaultCellStyle.BackColor = Color.FromKnownColor(KnownColor.Control);
                }
            }
        }

        /// <summary>
        /// Rebuilds the style's property list from the grid: one column per base name, ordered by
        /// display index, with header text and visibility copied back before the style is saved.
        /// </summary>
        private void SaveColumnOrder()
        {
            ElementStyle theElementStyle = ElementStyleManager.Instance.GetElementStyle(this.CurrentChildrenGroup.ElementType);
            List<PropertyStyle> properties = new List<PropertyStyle>();

            List<DataGridViewColumn> aList = new List<DataGridViewColumn>();

            // For example, columns Name (display 2), Id (0), Values (1) and Values[1] (3) give the
            // list Name, Id and Values, because Values[1] has the base name Values; sorting then
            // gives Id, Values, Name.
            foreach (DataGridViewColumn aColumn in this.SDGV_Children.Columns)
            {
                if (!DoesExist(aList, aColumn))
                    aList.Add(aColumn);
            }

            aList.Sort(DisplayIndexComparison);

            PropertyStyle aStyle = null;
            foreach (DataGridViewColumn aColumn in aList)
            {
                aStyle = theElementStyle.GetProperty(aColumn.Name);
                if (aStyle != null)
                {
                    aStyle.ColumnHeaderText = aColumn.HeaderText;
                    aStyle.Visible = aColumn.Visible;

                    properties.Add(aStyle);
                }
            }

            // Style properties with no matching grid column are left out of the new list, so they
            // are dropped from the saved style.
            theElementStyle.Properties = properties;

            ElementStyleManager.Instance.SaveElementStyle(theElementStyle);
        }

        /// <summary>
        /// Orders by DisplayIndex, returning -1 when the first column comes before the second and 1
        /// in every other case.
        /// </summary>
        private static int DisplayIndexComparison(DataGridViewColumn colx, DataGridViewColumn coly)
        {
            if (colx.DisplayIndex < coly.DisplayIndex)
                return -1;

            return 1;
        }

        /// <summary>
        /// Compares the column's name up to the first '[' against the names already listed, so
        /// Values[2] counts as present once a column named Values is in the list; a name beginning
        /// with '[' is compared whole.
        /// </summary>
        private bool DoesExist(List<DataGridViewColumn> theColumns, DataGridViewColumn aColumn)
        {
            int index = aColumn.Name.IndexOf('[');
            string theName = null;
            if (index > 0)
                theName = aColumn.Name.Substring(0, index);
            else
                theName = aColumn.Name;

            foreach (DataGridViewColumn col in theColumns)
            {
                if (col.Name == theName)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True when the exchanger maps the property named by the column to more than one column
        /// pair; with no exchanger it is false.
        /// </summary>
        private bool IsListPropertyColumn(DataGridViewColumn col)
        {
            if (this.Exchanger == null)
                return false;

            PropertyInfo property = this.CurrentChildrenGroup.ItemType.GetProperty(col.Name);
            List<PropertyColumnPair> pairs = null;
            return (this.Exchanger.PropertyColumnMap.TryGetValue(property, out pairs) && pairs.Count > 1);
        }
        #endregion
    }
}
