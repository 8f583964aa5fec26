/*
 * Edits a GTBody or a GeometrySet. Header combo boxes bind its purpose, generic type and symbol
 * key, and a grid lists its primitive children, with each row's Tag holding its primitive. A panel
 * of 11 caption and box pairs is set up per primitive type by the nested PrimitiveUI classes. The
 * constructors build the controls, wire handlers in InitializeComponent2 and fill the view through
 * UpdateViewByModel, UpdateDataGridViewFromElement and LoadDataToDataGridView. Edits go back into
 * the element through the grid and text box handlers. The hole button opens a second grid over the
 * first for one primitive's sub-objects, and ActiveRow then follows that grid.
 */
namespace Pelretec.Catalogue.Transaction.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Pelretec.FrameWork;
    using Pelretec.FrameWork.ClassRelation;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Catalogue.CatalogueDomain;
    using Pelretec.Catalogue.CatalogueDomain.GM;
    using Pelretec.Forms;

    /// <summary>
    /// The form keeps no separate copy of the model. Each grid's Tag holds the parent element and
    /// each row's Tag holds a primitive. The handlers write straight into those objects, so the
    /// element changes while the user edits.
    /// </summary>
    public class Form_GeometrySetDefinition : Form_DescendantElementsEditor
    {
        #region 域 
        /// <summary>
        /// Read-only TextBoxes used as captions, one per parameter row. The PrimitiveUI subclasses
        /// reach this array through their own AllLabels property.
        /// </summary>
        private TextBox[] AllLabels;
        /// <summary>
        /// The editable expression boxes, matched by index to AllLabels. Both arrays stay null
        /// until InitializeTextBoxes runs, and DisablePrimitiveTypeSpecifiedUI iterates over both.
        /// </summary>
        private TextBox[] AllTextBoxes;

        /// <summary>
        /// The hole-button cell in the main grid whose nested set is open. It keeps its value after
        /// the set is closed, but DGV_CellContentClick reads it only while
        /// DGV_ExtendedGeometrySet.Tag is set. It is compared by reference to tell a second click
        /// on the same button from a click on another row.
        /// </summary>
        private DataGridViewCell LastClickedCell;

        /// <summary>
        /// Three port buttons are created here rather than in InitializeComponent.
        /// DisablePrimitiveTypeSpecifiedUI, EnableTextBoxesIndexLessThan and the Show method of
        /// each PrimitiveUI subclass switch their visibility.
        /// </summary>
        private Button Button_PortID1 = new Button();
        private Button Button_PortID2 = new Button();
        private Button Button_PortID3 = new Button();
        #endregion
			
        #region 构造
		public Form_GeometrySetDefinition(NodeObject aSrcElement) : base(aSrcElement)
		{
            // C# runs the base constructor before this body, so the base has already received
            // aSrcElement by the time the null and type checks run.
            if (aSrcElement == null)
            {
                throw new ArgumentNullException();
            }
			
            // Only a GTBody or a GeometrySet can be edited here. Any other element type is
            // rejected before any controls are built.
            if (!(aSrcElement is GTBody) && !(aSrcElement is GeometrySet))
            {
                throw new ArgumentOutOfRangeException();
            }
			
			// The order matters. The designer controls must exist before InitializeTextBoxes
			// gathers them into arrays. Both arrays must be filled before UpdateViewByModel,
			// because that method hides them through DisablePrimitiveTypeSpecifiedUI.
			InitializeComponent();
			InitializeTextBoxes();
			InitializeComponent2();

			UpdateViewByModel();
		}

		/// <summary>
		/// This works like the single-argument constructor, except that the parent element is
		/// handed to the base explicitly. UpdateViewByModel later reads
		/// ElementModel.SourceParentElement to find the purposes that are permitted.
		/// </summary>
		public Form_GeometrySetDefinition(NodeObject theSourceOperatingElement, NodeObject theParentElement) : base(theSourceOperatingElement, theParentElement)
		{
            if (theSourceOperatingElement == null)
            {
                throw new ArgumentNullException();
            }
			
            if (!(theSourceOperatingElement is GTBody) && !(theSourceOperatingElement is GeometrySet))
            {
                throw new ArgumentOutOfRangeException();
            }
			
			// This uses the same initialisation order as the single-argument constructor, for the
			// same reason.
			InitializeComponent();
			InitializeTextBoxes();
			InitializeComponent2();

			UpdateViewByModel();
		}
        #endregion

        /// <summary>
        /// Rebuilds the header combos and the main grid from ElementModel. The whole body sits in
        /// one try block. An exception from any step is reported through ErrorManager, and every
        /// step after it is skipped, including the reattachment of the generic type handler at the
        /// end.
        /// </summary>
        protected override void UpdateViewByModel()
        {
            try
            {
                // Hiding the nested grid makes ActiveRow read the main grid again. The nested
                // grid's Tag is not reset here.
                DGV_ExtendedGeometrySet.Visible = false;

                // The handler is detached while the combo boxes are rebound. Otherwise rebinding
                // the generic type would fire it, which replaces the symbol key list and clears
                // the stored key before its own binding is set up.
                ComboBox_GenericType.SelectedValueChanged -= new EventHandler(ComboBox_GenericType_SelectedValueChanged);

                // Two inputs narrow the purpose list: the purpose of the source parent element,
                // and the element type of the operating element. The same element can therefore be
                // offered different purposes under a different parent.
                ElementType EleType = ElementTypeManager.Instance.GetElementType(ElementModel.OperatingElement);
                var PurposeMgr = ParagonConfiguration.Instance.ElementPurposeMgr;
                var Purposes = PurposeMgr.GetPermissiblePurposes(PurposeMgr.GetPurpose(ElementModel.SourceParentElement), EleType);
                BindingSource list = new BindingSource(Purposes, "");
                ComboBox_Purpose.DataSource = Purposes;
                ComboBox_Purpose.ValueMember = "PurposeName";
                // The bindings are cleared before Add because Windows Forms throws when a second
                // binding targets the same control property. That would happen on any repeated
                // call.
                ComboBox_Purpose.DataBindings.Clear();
                // Text is bound rather than SelectedValue, so a stored purpose name is shown as
                // text even if it is not among the permitted entries. With the default update
                // mode, the combo's text is written back to the set when the control is validated.
                ComboBox_Purpose.DataBindings.Add(new Binding("Text", OperatingGeometrySet, ElementPurposeManager.PurposePropertyName));

                // The generic types come from the piping group of the configuration. Each entry's
                // Name is what the combo matches against the set's GType text.
                var GenericTypeList = ParagonConfiguration.Instance.GenericGroupForPiping.GenericTypeList;
                ComboBox_GenericType.DataSource = GenericTypeList;
                ComboBox_GenericType.ValueMember = "Name";
                ComboBox_GenericType.DataBindings.Clear();
                ComboBox_GenericType.DataBindings.Add(new Binding("Text", OperatingGeometrySet, "GType"));

                // The symbol key choices depend on the generic type selected by the binding above.
                // If no generic type matches, the symbol key combo keeps its earlier list and
                // binding.
                GenericType SelectedGeneri = ComboBox_GenericType.SelectedItem as GenericType;
                if (SelectedGeneri != null)
                {
                    // Here the symbol key list is wrapped in a BindingSource. The change handler
                    // assigns the list directly instead. In both cases ValueMember is Name, and
                    // the combo offers only the keys of the chosen generic type.
                    ComboBox_SymbolKey.DataSource = new BindingSource(SelectedGeneri.SymbolKeyList, "");
                    ComboBox_SymbolKey.ValueMember = "Name";
                    ComboBox_SymbolKey.DataBindings.Clear();
                    ComboBox_SymbolKey.DataBindings.Add(new Binding("Text", OperatingGeometrySet, "Skey"));
                }

                // The main grid is filled from the operating element itself, so the grid's Tag
                // becomes that element and its SubObjects become the rows. The call also rebinds
                // the ID and name boxes to this element.
                UpdateDataGridViewFromElement(DGV_GeometrySet, ElementModel.OperatingElement);

                // The handler is reattached only after all bindings are in place, so only changes
                // the user makes reset the symbol key.
                ComboBox_GenericType.SelectedValueChanged += new EventHandler(ComboBox_GenericType_SelectedValueChanged);
            }
            catch (Exception e)
            {
                // The error is reported and swallowed, so the constructor still completes and the
                // form can open with a partly built view.
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// Nothing is copied here. Grid cells, parameter boxes and header combos each write into
        /// the model through their own handlers or bindings while the form is in use.
        /// </summary>
        protected override void UpdateModelByView()
        {
        }

        /// <summary>
        /// Both arrays have 11 entries. This matches the 11 rows of TLP_Parameters and the upper
        /// bound of 11 in EnableTextBoxesIndexLessThan.
        /// </summary>
        private void InitializeTextBoxes()
        {
            // Index k in both arrays is one row of the parameter table. Label k names the
            // expression in TextBox k, and every PrimitiveUI relies on this pairing.
            AllTextBoxes = new TextBox[] { TextBox_0, TextBox_1, TextBox_2, TextBox_3, TextBox_4, TextBox_5, TextBox_6, TextBox_7, TextBox_8, TextBox_9, TextBox_10 };
            AllLabels = new TextBox[] { Label_0, Label_1, Label_2, Label_3, Label_4, Label_5, Label_6, Label_7, Label_8, Label_9, Label_10 };
        }

        /// <summary>
        /// Called once from each constructor, after the designer controls exist. It sets column
        /// value types and choice lists for both grids, adds the hole column to the main grid, and
        /// attaches the grid, text box and combo handlers. Later code detaches and reattaches some
        /// of these handlers in pairs. That keeps a single subscription as long as each detach is
        /// matched by one attach.
        /// </summary>
        private void InitializeComponent2()
        {
            try
            {
                #region DGV_GeometrySet
                // ValueType makes the grid parse edited text into these types. Text in a level
                // column that is not an integer fails that conversion and raises DataError, and
                // DGV_DataError handles it by clearing the cell.
                Column_Type.ValueType = typeof(PrimitiveType);
                Column_Name.ValueType = typeof(string);
                Column_LowerDrawingLevel.ValueType = typeof(int);
                Column_UpperDrawingLevel.ValueType = typeof(int);
                Column_Obstruction.ValueType = typeof(Obstruction);
                Column_TubeFlag.ValueType = typeof(bool);
                Column_CentrelineFlag.ValueType = typeof(bool);

                // These 17 types are the same 17 that GetPrimitiveUI maps to a PrimitiveUI. A
                // combo cell whose value is not among its Items raises DataError, so the list must
                // cover every type that UpdateRowFromElement can write into column 0.
                Column_Type.Items.AddRange(new object[]{PrimitiveType.Box, 
                                                        PrimitiveType.CircularTorus,
                                                        PrimitiveType.Cone,
                                                        PrimitiveType.Disc,
                                                        PrimitiveType.Dish,
                                                        PrimitiveType.Extrusion,
                                                        PrimitiveType.ImpliedBoxing,
                                                        PrimitiveType.LCylinder,
                                                        PrimitiveType.Pyramid,
                                                        PrimitiveType.RectangularTorus,
                                                        PrimitiveType.Revolution,
                                                        PrimitiveType.SCylinder,
                                                        PrimitiveType.SlopeEndCylinder,
                                                        PrimitiveType.Snout,
                                                        PrimitiveType.Sphere,
                                                        PrimitiveType.Tubing,
                                                        PrimitiveType.Line});

                // The rule list shows each rule's Keyword.
                // SetValueForPredefinedDrawingRepresentationColumn writes a Keyword string into
                // this column to show which predefined rule, if any, the row's settings match.
                Column_Representation.DataSource = ParagonConfiguration.Instance.DrawingRepresentationConfig.DrawingRepresentationList;
                Column_Representation.DisplayMember = "Keyword";


                // The obstruction column offers exactly these three values. The nested grid copies
                // the same set below.
                Column_Obstruction.Items.AddRange(Obstruction.eNo, Obstruction.eSoft, Obstruction.eHard);

                // This must run after the designer columns are added, so the hole button column
                // lands at index 8. Handlers test for index 8 to find it.
                AddOrRemoveGoDownColumn();

                // These are the main grid's handlers. Several are removed and re-added elsewhere
                // around bulk work. RowEnter and RowsAdded are removed during loading, and
                // CellValueChanged during clearing and rule application. RowEnter and
                // CellValueChanged are also removed while a nested set is open.
                DGV_GeometrySet.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(DGV_EditingControlShowing);
                DGV_GeometrySet.CellLeave += new DataGridViewCellEventHandler(DGV_CellLeave);
                DGV_GeometrySet.RowEnter += new DataGridViewCellEventHandler(DGV_RowEnter);
                DGV_GeometrySet.RowsAdded += new DataGridViewRowsAddedEventHandler(DGV_RowsAdded);
                DGV_GeometrySet.UserDeletedRow += new DataGridViewRowEventHandler(DGV_UserDeletedRow);
                DGV_GeometrySet.CellContentClick += new DataGridViewCellEventHandler(DGV_CellContentClick);
                DGV_GeometrySet.CellValueChanged += new DataGridViewCellEventHandler(DGV_CellValueChanged);
                DGV_GeometrySet.DataError += new DataGridViewDataErrorEventHandler(DGV_DataError);
                #endregion

                #region DGV_ExtendedGeometrySet
                // The nested grid gets the same column value types as the main grid, so the shared
                // handlers treat cells at equal indexes alike. It has no hole column, and
                // DGV_RowsAdded and LoadDataToDataGridView tell the two grids apart by cell count.
                Column_ExType.ValueType = typeof(PrimitiveType);
                Column_ExName.ValueType = typeof(string);
                Column_ExLowerDrawingLevel.ValueType = typeof(int);
                Column_ExUpperDrawingLevel.ValueType = typeof(int);
                Column_ExObstruction.ValueType = typeof(Obstruction);
                Column_ExTubeFlag.ValueType = typeof(bool);
                Column_ExCentrelineFlag.ValueType = typeof(bool);

                // Both grids offer the same type and obstruction choices, so a nested set is
                // edited with the same vocabulary as its parent.
                Column_ExType.Items.AddRange(Column_Type.Items);

                Column_ExRepresentation.DataSource = ParagonConfiguration.Instance.DrawingRepresentationConfig.DrawingRepresentationList;
                Column_ExRepresentation.DisplayMember = "Keyword";


                Column_ExObstruction.Items.AddRange(Column_Obstruction.Items);

                // With its own header hidden, the nested grid is placed just below the main grid's
                // header. That single header then labels the columns of both sets.
                DGV_ExtendedGeometrySet.ColumnHeadersVisible = false;

                // Both grids share one set of handlers. Each handler tells the grids apart by
                // comparing the sender, and uses the grid's Tag as the parent element.
                DGV_ExtendedGeometrySet.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(DGV_EditingControlShowing);
                DGV_ExtendedGeometrySet.CellLeave += new DataGridViewCellEventHandler(DGV_CellLeave);
                DGV_ExtendedGeometrySet.RowEnter += new DataGridViewCellEventHandler(DGV_RowEnter);
                DGV_ExtendedGeometrySet.RowsAdded += new DataGridViewRowsAddedEventHandler(DGV_RowsAdded);
                DGV_ExtendedGeometrySet.UserDeletedRow += new DataGridViewRowEventHandler(DGV_UserDeletedRow);
                DGV_ExtendedGeometrySet.CellContentClick += new DataGridViewCellEventHandler(DGV_CellContentClick);
                DGV_ExtendedGeometrySet.CellValueChanged += new DataGridViewCellEventHandler(DGV_CellValueChanged);
                DGV_ExtendedGeometrySet.DataError += new DataGridViewDataErrorEventHandler(DGV_DataError);
                #endregion

                // Validated is raised after focus leaves a box and validation succeeds. Setting
                // Text from code does not raise it. One handler serves all 11 boxes, because the
                // write-back copies the whole panel rather than only the sender's box.
                TextBox_0.Validated += new EventHandler(TextBox_Validated);
                TextBox_1.Validated += new EventHandler(TextBox_Validated);
                TextBox_2.Validated += new EventHandler(TextBox_Validated);
                TextBox_3.Validated += new EventHandler(TextBox_Validated);
                TextBox_4.Validated += new EventHandler(TextBox_Validated);
                TextBox_5.Validated += new EventHandler(TextBox_Validated);
                TextBox_6.Validated += new EventHandler(TextBox_Validated);
                TextBox_7.Validated += new EventHandler(TextBox_Validated);
                TextBox_8.Validated += new EventHandler(TextBox_Validated);
                TextBox_9.Validated += new EventHandler(TextBox_Validated);
                TextBox_10.Validated += new EventHandler(TextBox_Validated);

                TextBox_CEName.Validated += new EventHandler(TextBox_CEName_Validated);

                // UpdateViewByModel removes and re-adds this subscription around its rebinding, so
                // the count stays at one.
                ComboBox_GenericType.SelectedValueChanged += new EventHandler(ComboBox_GenericType_SelectedValueChanged);
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// A new generic type has a different set of symbol keys. The selection is cleared so that
        /// a key from the previous type is not kept.
        /// </summary>
        private void ComboBox_GenericType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                GenericType SelectedGeneri = ComboBox_GenericType.SelectedItem as GenericType;
                // When no generic type is selected, for example after typing text that names no
                // entry, the symbol key list and its selection stay as they were.
                if (SelectedGeneri != null)
                {
                    ComboBox_SymbolKey.DataSource = SelectedGeneri.SymbolKeyList;
                    ComboBox_SymbolKey.ValueMember = "Name";
                    // The Skey binding set up in UpdateViewByModel stays attached, so the symbol
                    // key combo is still tied to the set after its list is replaced.
                    ComboBox_SymbolKey.SelectedItem = null;
                }
            }
            catch (Exception exp)
            {
            	ErrorManager.Error(exp);
            }
        }

        private void AddOrRemoveGoDownColumn()
        {
            // The column is created only once, so repeated calls only toggle its visibility. Holes
            // can be opened only when the element being edited is a GeometrySet.
            if (Column_GoDown == null)
            {
                // Column_GoDown is declared with the designer fields, but InitializeComponent does
                // not create it. The first call therefore takes this branch and appends the column
                // after the eight designer columns.
                Column_GoDown = new DataGridViewButtonColumn();
                DGV_GeometrySet.Columns.Add(Column_GoDown);
                Column_GoDown.HeaderText = "定义孔";
                Column_GoDown.Name = "Column_GoDown";
                Column_GoDown.ToolTipText = "在该基本图形对象上打孔。";
                Column_GoDown.Width = 50;
            }
            // For a GTBody the column still exists and is only hidden. Rows still get a cell at
            // index 8, and LoadDataToDataGridView still labels it.
            if (ElementModel.OperatingElement is GeometrySet)
            {
                Column_GoDown.Visible = true;
            }
            else
            {
                Column_GoDown.Visible = false;
            }
        }

        #region also both used for DGV_GeometrySet and DGV_ExtendedGeometrySet
        /// <summary>
        /// Columns 0, 2 and 5 are combo columns (type, predefined representation, obstruction).
        /// Columns 3 and 4 are the text columns for the drawing levels. The grid reuses its editing
        /// controls, so each handler added here is removed again in DGV_CellLeave. Without that,
        /// handlers would pile up and run several times per change.
        /// </summary>
        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridView currentDGV = sender as DataGridView;
                if (currentDGV == null)
                {
                    return;
                }

                // CurrentCellAddress.X is the column's index in the Columns collection, not its
                // display position. AllowUserToOrderColumns is on, so a user can drag columns to
                // new places without changing which case handles them.
                switch (currentDGV.CurrentCellAddress.X)
                {
                    case 0:
                    case 2:
                    case 5:
                        // The editing control is cast to match the column kind. Columns 0, 2 and 5
                        // are combo columns and 3 and 4 are text columns in the designer layout.
                        // Columns 1, 6, 7 and 8 attach nothing here.
                        DataGridViewComboBoxEditingControl cbec = currentDGV.EditingControl as DataGridViewComboBoxEditingControl;
                        if (currentDGV == DGV_GeometrySet)
                        {
                            cbec.SelectedValueChanged += DGV_GeometrySet_CurrentEditingContral_SelectedValueChanged;
                        }
                        else if (currentDGV == DGV_ExtendedGeometrySet)
                        {
                            cbec.SelectedValueChanged += DGV_ExtendedGeometrySet_CurrentEditingContral_SelectedValueChanged;
                        }
                        break;

                    case 3:
                    case 4:
                        DataGridViewTextBoxEditingControl tbec = currentDGV.EditingControl as DataGridViewTextBoxEditingControl;
                        if (currentDGV == DGV_GeometrySet)
                        {
                            tbec.TextChanged += DGV_GeometrySet_CurrentEditingContral_TextChanged;
                        }
                        else
                        {
                            tbec.TextChanged += DGV_ExtendedGeometrySet_CurrentEditingContral_TextChanged;
                        }
                        break;
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// This mirrors DGV_EditingControlShowing and detaches exactly what it attached. It returns
        /// early when no editing control exists, because then nothing was attached.
        /// </summary>
        private void DGV_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView currentDGV = sender as DataGridView;
                if (currentDGV == null)
                {
                    return;
                }
                if (currentDGV.EditingControl == null)
                {
                    return;
                }

                // The same column test as in DGV_EditingControlShowing chooses which handler to
                // remove, using the cell being left. If the tests ever differ, a handler stays
                // attached to the reused editing control and fires for later cells.
                switch (currentDGV.CurrentCellAddress.X)
                {
                    case 0:
                    case 2:
                    case 5:
                        DataGridViewComboBoxEditingControl cbec = currentDGV.EditingControl as DataGridViewComboBoxEditingControl;
                        if (currentDGV == DGV_GeometrySet)
                        {
                            cbec.SelectedValueChanged -= DGV_GeometrySet_CurrentEditingContral_SelectedValueChanged;
                        }
                        else if (currentDGV == DGV_ExtendedGeometrySet)
                        {
                            cbec.SelectedValueChanged -= DGV_ExtendedGeometrySet_CurrentEditingContral_SelectedValueChanged;
                        }
                        break;

                    case 3:
                    case 4:
                        DataGridViewTextBoxEditingControl tbec = currentDGV.EditingControl as DataGridViewTextBoxEditingControl;
                        if (currentDGV == DGV_GeometrySet)
                        {
                            tbec.TextChanged -= DGV_GeometrySet_CurrentEditingContral_TextChanged;
                        }
                        else
                        {
                            tbec.TextChanged -= DGV_ExtendedGeometrySet_CurrentEditingContral_TextChanged;
                        }
                        break;
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        private void DGV_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The row comes from e.RowIndex, which is the row being entered. During RowEnter,
                // CurrentRow can still name the row being left.
                DataGridView currentDGV = sender as DataGridView;
                // The row's Tag holds the primitive, and the parameter panel is rebuilt from it. A
                // row with no primitive tag leaves the panel hidden.
                DataGridViewRow row = currentDGV.Rows[e.RowIndex];

                UpdatePrimitiveTypeSpecifiedUIFromElement(row.Tag);
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// Every committed cell change is written straight back to the active primitive. Code that
        /// fills cells in bulk must therefore detach this handler first.
        /// </summary>
        private void DGV_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The row written is ActiveRow, not the row in e. A change in the new-row placeholder,
            // or in a row whose Tag is not a GTPrimitive, therefore writes nothing. Value writes
            // from code also raise CellValueChanged, which is why bulk fills detach this handler.
            UpdateActiveElementFromRow();
        }

        private void DGV_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                DataGridView currentDGV = sender as DataGridView;
                // A row that the user adds starts with a null Tag, so its button reads "创建". Rows
                // loaded by code skip this handler and are labelled in LoadDataToDataGridView.
                DataGridViewRow row = currentDGV.Rows[e.RowIndex];
                if (row == null)
                {
                    return;
                }
                DataGridViewCellCollection cells = row.Cells;
                // Only the main grid has the hole button at index 8. The nested grid has 8 columns
                // and is skipped. The label reads "修改" when the primitive already has sub-objects,
                // and "创建" when it has none.
                if (cells.Count > 8)
                {
                    NodeObject theRowTag = row.Tag as NodeObject;
                    if (theRowTag == null || theRowTag.SubObjects.Count < 1)
                    {
                        cells[8].Value = "创建";
                    }
                    else
                    {
                        cells[8].Value = "修改";
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        private void DGV_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                DataGridView currentDGV = sender as DataGridView;
                if (currentDGV == null)
                {
                    return;
                }
                // The grid's Tag is the parent whose SubObjects fill the grid, so the deleted
                // row's primitive is removed from that parent.
                NodeObject father = currentDGV.Tag as NodeObject;
                // UserDeletedRow is raised after the row has left the grid. The primitive in its
                // Tag is then detached from the parent recorded in the grid's Tag. For the nested
                // grid, that parent is the primitive whose holes are being edited.
                NodeObject child = e.Row.Tag as NodeObject;
                Util.RemoveChild(father, child);
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        private void DGV_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks from both grids arrive here. The sender decides which grid's rows and Tag
                // are used.
                DataGridView currentDGV = sender as DataGridView;
                // Clicks on the header row (index -1) are ignored.
                if (e.RowIndex == -1 || e.RowIndex == currentDGV.RowCount)
                {
                    return;
                }

                // Columns 6 and 7 are the tube and centreline check boxes. EditedFormattedValue is
                // read because the clicked value is not yet committed to Value at content-click
                // time. The rule is then matched again against the predefined representations.
                if (e.ColumnIndex == 6 || e.ColumnIndex == 7)
                {
                    DrawingRepresentation newRule = Util.GetRepresentationRule(currentDGV.CurrentRow);
                    if (e.ColumnIndex == 6)
                    {
                        newRule.TubeFlag = (bool)currentDGV.CurrentRow.Cells[6].EditedFormattedValue;
                    }
                    else
                    {
                        newRule.CentreLineFlag = (bool)currentDGV.CurrentRow.Cells[7].EditedFormattedValue;
                    }

                    // FindItemMatch returns the predefined rule equal to the edited one, or null,
                    // and the representation cell is set to its Keyword or cleared. For example,
                    // clicking column 6 on a row whose TubeFlag is true gives a rule with TubeFlag
                    // false, and only a predefined rule with that flag can match.
                    DrawingRepresentation dr = ParagonConfiguration.Instance.DrawingRepresentationConfig.FindItemMatch(newRule);

                    SetValueForPredefinedDrawingRepresentationColumn(currentDGV.CurrentRow, dr);
                }
                else if (e.ColumnIndex == 8)
                {
                    #region open the inner for editing sub geometry set
                    // The hole button does nothing on an empty grid, on the new-row placeholder,
                    // or on a row without a primitive.
                    if (currentDGV.RowCount <= 1)
                    {
                        return;
                    }
                    if (e.RowIndex == currentDGV.RowCount - 1)
                    {
                        return;
                    }
                    DataGridViewRow aRow = currentDGV.Rows[e.RowIndex];
                    if (aRow.Tag == null)
                    {
                        return;
                    }
                    // This cell is stored below as LastClickedCell and shows "退出" while its set is
                    // open.
                    DataGridViewButtonCell currentCell = aRow.Cells[8] as DataGridViewButtonCell;

                    // A nested set is already open, so it is closed first. Its button label is
                    // restored to reflect whether holes now exist, and the main grid becomes
                    // editable again.
                    NodeObject lastTag = DGV_ExtendedGeometrySet.Tag as NodeObject;
                    if (lastTag != null)
                    {
                        DGV_ExtendedGeometrySet.Visible = false;
                        if (lastTag.SubObjects == null || lastTag.SubObjects.Count < 1)
                        {
                            LastClickedCell.Value = "创建";
                        }
                        else
                        {
                            LastClickedCell.Value = "修改";
                        }

                        DGV_ExtendedGeometrySet.Tag = null;
                        currentDGV.ReadOnly = false;
                        // Opening a set removed one RowEnter and one CellValueChanged
                        // subscription. Adding one of each back here restores the count to one, as
                        // long as opens and closes alternate.
                        currentDGV.RowEnter += new DataGridViewCellEventHandler(DGV_RowEnter);
                        currentDGV.CellValueChanged += new DataGridViewCellEventHandler(DGV_CellValueChanged);
                        // Clicking the same button that opened the nested set only closes it. The
                        // panel and the name box then show the main set again.
                        if (LastClickedCell == currentCell)
                        {
                            UpdatePrimitiveTypeSpecifiedUIFromElement(lastTag);
                            NodeObject mainSet = currentDGV.Tag as NodeObject;
                            // The ID and name boxes were rebound to the nested primitive when it
                            // opened, so they are pointed back at the main set here.
                            TextBox_CEID.DataBindings.Clear();
                            TextBox_CEID.DataBindings.Add(new Binding("Text", mainSet, "Id"));
                            TextBox_CEName.DataBindings.Clear();
                            TextBox_CEName.DataBindings.Add(new Binding("Text", mainSet, "Name"));
                            return;
                        }
                    }
                    // A click on another row's button while a set is open reaches this point after
                    // the close above. One click therefore closes the old set and opens the new
                    // one. LoadDataToDataGridView sets this Tag again while filling.
                    DGV_ExtendedGeometrySet.Tag = aRow.Tag;
                    NodeObject theNextSubGeometrySet = aRow.Tag as NodeObject;

                    #region adjust the DGV_ExtendedGeometrySet's size and location
                    // The nested grid is a child control of the main grid, so its location is in
                    // the main grid's coordinates, starting just below the column header.
                    Point point = new Point();
                    // X stays 0, so the nested grid starts at the main grid's left edge.
                    point.Y += currentDGV.ColumnHeadersHeight;

                    int rowsTotalHeight = 0;
                    int theCurrentCellRectangleHeight = 0;
                    DataGridViewRowCollection theRows = currentDGV.Rows;
                    // This sums the heights of the visible rows from the first displayed row down
                    // to and including the clicked row.
                    for (int i = currentDGV.FirstDisplayedScrollingRowIndex; i <= aRow.Index; i++)
                    {
                        rowsTotalHeight += theRows[i].Height;
                    }
                    // This is the height of the displayed rows above the clicked row. It is the
                    // space the nested grid fills when it opens above that row.
                    theCurrentCellRectangleHeight = rowsTotalHeight - aRow.Height;

                    // At least 100 pixels must be free below the clicked row. Otherwise the nested
                    // grid covers the rows above the clicked row instead. For example, take a
                    // 256-pixel grid with a 23-pixel header, leaving 233, and rows of 23 pixels.
                    // If the clicked row is the 5th visible row, the rows sum to 115. That leaves
                    // 118, so the nested grid opens below at Y=138 with height 118. If it is the
                    // 7th visible row, the rows sum to 161. That leaves 72, so it opens at Y=23
                    // with height 138 and leaves the clicked row uncovered.
                    int aNumOfRow = 100;
                    int maxAvailiableRowSpace = currentDGV.Height - currentDGV.ColumnHeadersHeight;
                    // The first test sends small grids to the open-below branch. For example, a
                    // main grid with 80 pixels of row space fails the 100-pixel test, so the
                    // nested grid opens below the clicked row however little room is left there.
                    if (maxAvailiableRowSpace >= aNumOfRow && maxAvailiableRowSpace - rowsTotalHeight < aNumOfRow)
                    {
                        // Without Bottom in the anchor, the nested grid keeps its height when the
                        // form is resized, so it does not grow down over the clicked row. The
                        // open-below branch adds Bottom so the grid stretches with the main grid's
                        // lower edge.
                        DGV_ExtendedGeometrySet.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                        DGV_ExtendedGeometrySet.Height = theCurrentCellRectangleHeight;
                    }
                    else
                    {
                        DGV_ExtendedGeometrySet.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
                        point.Y += rowsTotalHeight;
                        DGV_ExtendedGeometrySet.Height = maxAvailiableRowSpace - rowsTotalHeight;
                    }

                    // The designer location is replaced on every open, because the grid is placed
                    // relative to the clicked row.
                    DGV_ExtendedGeometrySet.Location = point;
                    #endregion

                    DGV_ExtendedGeometrySet.Visible = true;

                    // This refills the nested grid and sets its Tag to the clicked primitive. It
                    // also rebinds the ID and name boxes to that primitive, which is why the close
                    // path rebinds them to the main set.
                    UpdateDataGridViewFromElement(DGV_ExtendedGeometrySet, theNextSubGeometrySet);
                    currentCell.Value = "退出";
                    // While a nested set is open, the main grid is read-only and stops reacting to
                    // row changes. This makes the parameter panel and all write-backs follow only
                    // the nested grid, through ActiveRow.
                    currentDGV.ReadOnly = true;
                    // Removing with a new delegate works because two delegates are equal when they
                    // wrap the same method on the same target.
                    currentDGV.RowEnter -= new DataGridViewCellEventHandler(DGV_RowEnter);
                    currentDGV.CellValueChanged -= new DataGridViewCellEventHandler(DGV_CellValueChanged);
                    // The cell is remembered so the next click can restore its label, and so a
                    // click on the same cell can be recognised as "exit".
                    LastClickedCell = currentCell;
                    #endregion
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// Handling DataError stops the grid from showing its default error dialog. The bad value
        /// is dropped rather than reported through ErrorManager.
        /// </summary>
        private void DGV_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                DataGridView currentDGV = sender as DataGridView;
                if (currentDGV == null)
                {
                    return;
                }
                // The cell that failed conversion is cleared, so the grid does not keep the bad
                // value and raise the error again.
                currentDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }
        #endregion

        #region for DGV_GeometrySet
        /// <summary>
        /// One wrapper per grid gives each grid its own delegate, so DGV_CellLeave removes exactly
        /// the handler that DGV_EditingControlShowing added for that grid. The grid is passed as an
        /// argument because the sender is the editing control, not the grid.
        /// </summary>
        private void DGV_GeometrySet_CurrentEditingContral_SelectedValueChanged(object sender, EventArgs e)
        {
            CurrentEditingContral_SelectedValueChanged(DGV_GeometrySet, sender, e);
        }
        #endregion

        #region for DGV_ExtendedGeometrySet
        private void DGV_ExtendedGeometrySet_CurrentEditingContral_SelectedValueChanged(object sender, EventArgs e)
        {
            CurrentEditingContral_SelectedValueChanged(DGV_ExtendedGeometrySet, sender, e);
        }
        #endregion

        #region used for both DGV_GeometrySet and DGV_ExtendedGeometrySet
        private void CurrentEditingContral_SelectedValueChanged(DataGridView currentDGV, object sender, EventArgs e)
        {
            try
            {
                // Both values are read from the grid passed in by the wrapper. The sender is the
                // combo editing control, whose SelectedItem is the value just chosen.
                DataGridViewRow currentRow = currentDGV.CurrentRow;
                DataGridViewCell currentCell = currentDGV.CurrentCell;
                if (currentCell == null)
                {
                    return;
                }
                // Only the combo columns left of the check boxes are handled, and the name column
                // is excluded.
                if (currentCell.ColumnIndex < 6 && currentCell.ColumnIndex != (int)Util.CEGMSEDGVColumnIndexs.Name)
                {
                    #region 设置预定义表述对象
                    DataGridViewComboBoxEditingControl editingContr = sender as DataGridViewComboBoxEditingControl;
                    if (editingContr == null)
                    {
                        return;
                    }
                    // A null SelectedItem, as when the selection is cleared, changes nothing in
                    // the row or the model.
                    if (editingContr.SelectedItem == null)
                    {
                        return;
                    }

                    // Changing the type replaces the element instead of converting it. The old
                    // child is removed, and a new primitive of the chosen type is created with the
                    // row's current representation. It is then added to the same parent, and the
                    // row is re-tagged. The parameter expressions of the old primitive are not
                    // carried over.
                    if (currentCell.ColumnIndex == (int)Util.CEGMSEDGVColumnIndexs.Type)
                    {
                        // For the main grid the parent is the set being edited. For the nested
                        // grid it is the primitive that owns the holes.
                        NodeObject theFather = currentDGV.Tag as NodeObject;
                        NodeObject theChild = currentDGV.CurrentRow.Tag as NodeObject;
                        if (theChild != null)
                        {
                            #region 根据DGV行取得原来绑定的element 将其从model中删除
                            Util.RemoveChild(theFather, theChild);
                            #endregion
                        }

                        #region Construct the selected type of GeometryElement
                        // The type column's Items are PrimitiveType values, so the selected item
                        // unboxes directly to the enum.
                        PrimitiveType pt = (PrimitiveType)editingContr.SelectedItem;
                        var theNew = Util.NewPrimitive(pt);
                        // The representation is read from the row's cells. The levels, obstruction
                        // and flags therefore survive the type change, while the type-specific
                        // expressions start afresh on the new primitive.
                        Util.SetRepresentationRule(theNew, Util.GetRepresentationRule(currentRow));
                        #endregion

                        #region 将新的element 添加到model中合适的位置
                        Util.AddChild(theFather, theNew);
                        #endregion

                        #region 更新ChangedElement与DGV数据行的对应关系
                        // Re-tagging points later write-backs, the parameter panel and row
                        // deletion at the new primitive. Without it they would act on the child
                        // that was just removed.
                        currentDGV.CurrentRow.Tag = theNew;
                        #endregion

                        #region 更新UI
                        // The panel switches straight to the new type's captions and rows, showing
                        // the new primitive's expressions.
                        UpdatePrimitiveTypeSpecifiedUIFromElement(theNew);
                        #endregion
                    }
                    else if (currentCell.ColumnIndex == (int)Util.CEGMSEDGVColumnIndexs.Representation)
                    {
                        DrawingRepresentation predefinedRepresentationRule = editingContr.SelectedItem as DrawingRepresentation; ;
                        // Applying a predefined rule fills several cells at once. Detaching the
                        // handler stops each cell write from triggering a write-back partway
                        // through.
                        currentDGV.CellValueChanged -= new DataGridViewCellEventHandler(DGV_CellValueChanged);
                        Util.SetRepresentationRule(ref currentRow, predefinedRepresentationRule);
                        // The handler is reattached right after the rule is applied. The next
                        // committed user edit then writes the whole row back, including the cells
                        // that were filled from the rule.
                        currentDGV.CellValueChanged += new DataGridViewCellEventHandler(DGV_CellValueChanged);
                    }
                    else if (currentCell.ColumnIndex == (int)Util.CEGMSEDGVColumnIndexs.Obstruction)
                    {
                        var RepresentationRule = Util.GetRepresentationRule(currentRow);
                        if (currentCell.ColumnIndex == (int)Util.CEGMSEDGVColumnIndexs.LowerLevel)
                        {
                            RepresentationRule.LowerDrawingLevel = (int)editingContr.SelectedItem;
                        }
                        else if (currentCell.ColumnIndex == (int)Util.CEGMSEDGVColumnIndexs.UpperLevel)
                        {
                            RepresentationRule.UpperDrawingLevel = (int)editingContr.SelectedItem;
                        }
                        else if (currentCell.ColumnIndex == (int)Util.CEGMSEDGVColumnIndexs.Obstruction)
                        {
                            RepresentationRule.Obstruction = (Obstruction)editingContr.SelectedItem;
                        }
                        // As with the check boxes, the edited rule is matched against the
                        // predefined rules. The representation cell then shows the match or is
                        // cleared.
                        var dr = ParagonConfiguration.Instance.DrawingRepresentationConfig.FindItemMatch(RepresentationRule);
                        SetValueForPredefinedDrawingRepresentationColumn(currentRow, dr);
                    }
                    #endregion
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }
        #endregion

        #region for DGV_GeometrySet
        /// <summary>
        /// This follows the same pattern as the SelectedValueChanged wrappers. Each grid has its
        /// own delegate, so the matching removal in DGV_CellLeave takes out the right one.
        /// </summary>
        private void DGV_GeometrySet_CurrentEditingContral_TextChanged(object sender, EventArgs e)
        {
            CurrentEditingContral_TextChanged(DGV_GeometrySet, sender, e);
        }
        #endregion

        #region for DGV_ExtendedGeometrySet
        private void DGV_ExtendedGeometrySet_CurrentEditingContral_TextChanged(object sender, EventArgs e)
        {
            CurrentEditingContral_TextChanged(DGV_ExtendedGeometrySet, sender, e);
        }
        #endregion

        #region used for both DGV_GeometrySet and DGV_ExtendedGeometrySet
        /// <summary>
        /// Text in the level columns is parsed on every keystroke so the predefined-representation
        /// cell follows the typed levels. Text that is not an integer, such as an empty box or a
        /// lone "-", makes int.Parse throw. The exception is reported through ErrorManager, and the
        /// representation cell is left unchanged.
        /// </summary>
        private void CurrentEditingContral_TextChanged(DataGridView currentDGV, object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = currentDGV.CurrentRow;
                DataGridViewCell currentCell = currentDGV.CurrentCell;
                if (currentCell == null)
                {
                    return;
                }
                DataGridViewTextBoxEditingControl editingContr = sender as DataGridViewTextBoxEditingControl;
                if (editingContr == null)
                {
                    return;
                }
                // The rule starts from the committed cell values, and the typed text replaces one
                // level. For example, committed levels 0 and 10 with "3" typed in the lower column
                // give a rule with levels 3 and 10, which is then matched.
                DrawingRepresentation newRule = Util.GetRepresentationRule(currentRow);

                if (currentCell.ColumnIndex == (int)Util.CEGMSEDGVColumnIndexs.LowerLevel)
                {
                    // EditingControlFormattedValue is the text as typed, before the grid converts
                    // it to int on commit.
                    newRule.LowerDrawingLevel = int.Parse(editingContr.EditingControlFormattedValue as string);
                }
                else if (currentCell.ColumnIndex == (int)Util.CEGMSEDGVColumnIndexs.UpperLevel)
                {
                    newRule.UpperDrawingLevel = int.Parse(editingContr.EditingControlFormattedValue as string);
                }

                // Only the representation cell changes here. The grid converts and commits the
                // level cell itself when editing ends.
                DrawingRepresentation dr = ParagonConfiguration.Instance.DrawingRepresentationConfig.FindItemMatch(newRule);

                SetValueForPredefinedDrawingRepresentationColumn(currentRow, dr);
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }
        #endregion

        /// <summary>
        /// Index 2 is the predefined representation column. It is cleared when the row's levels,
        /// obstruction and flags match no predefined rule.
        /// </summary>
        private void SetValueForPredefinedDrawingRepresentationColumn(DataGridViewRow row, DrawingRepresentation dr)
        {
            if (dr == null)
            {
                row.Cells[(int)Util.CEGMSEDGVColumnIndexs.Representation].Value = null;
                return;
            }
            // Setting Value from code raises CellValueChanged. When that handler is attached, this
            // write also copies the row into the active primitive.
            row.Cells[(int)Util.CEGMSEDGVColumnIndexs.Representation].Value = dr.Keyword;
        }

        /// <summary>
        /// Each parameter box writes back to the active primitive when focus leaves it. Edits made
        /// while no row is active are discarded.
        /// </summary>
        private void TextBox_Validated(object sender, EventArgs e)
        {
            // Any of the 11 boxes can raise this. The sender is not used, because the whole panel
            // is copied back.
            UpdateActiveElementFromPrimitiveTypeSpecifiedUI();
        }

        private void TextBox_CEName_Validated(object sender, EventArgs e)
        {

        }

        #region read from dataGridViewRow to element and vice versa

        #region update model from view
        private void UpdateActiveElementFromRow()
        {
            try
            {
                #region Update the GeometryElement
                // This is the row in the nested grid if that grid is visible, otherwise the row in
                // the main grid. The new-row placeholder yields null.
                DataGridViewRow currentRow = this.ActiveRow;
                if (currentRow == null)
                {
                    return;
                }
                // A row whose Tag is not a GTPrimitive, such as a null Tag, writes nothing.
                GTPrimitive theCurrentGE = currentRow.Tag as GTPrimitive;
                if (theCurrentGE == null)
                {
                    return;
                }

                // theCurrentGE is a local copy of the reference, so the row's Tag still points at
                // the same object after this call, whatever the ref argument becomes.
                UpdateElementFromRow(ref theCurrentGE, currentRow);
                #endregion
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        private void UpdateActiveElementFromPrimitiveTypeSpecifiedUI()
        {
            try
            {
                DataGridViewRow currentRow = this.ActiveRow;
                if (currentRow == null)
                {
                    return;
                }
                GTPrimitive theCurrentGE = currentRow.Tag as GTPrimitive;
                if (theCurrentGE == null)
                {
                    return;
                }
                PrimitiveType priType = Util.GetPrimitiveType(theCurrentGE);
                // The PrimitiveUI is chosen from the element's actual type, not from the type
                // cell, so the boxes map onto properties the element really has. The whole panel
                // for that type is copied back, not just the box that lost focus. For example,
                // leaving TextBox_1 on a Box writes all six Box expressions.
                PrimitiveUI theCurUI = GetPrimitiveUI(priType);
                if (theCurUI != null)
                {
                    theCurUI.UpdateData(ref theCurrentGE);
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }
        #endregion

        #region update view from model
        /// <summary>
        /// All parameter controls are hidden first, so boxes unused by the new type keep no stale
        /// text. The picture is shown only if a bitmap named after the type exists under
        /// PrimitivePicturePath, for example "...\\Config\\Default\\Primitive\\Box.bmp".
        /// </summary>
        private void UpdatePrimitiveTypeSpecifiedUIFromElement(object elmt)
        {
            try
            {
                //disable all UI
                DisablePrimitiveTypeSpecifiedUI();

                //activate the expected UI
                GTPrimitive theGE = elmt as GTPrimitive;
                if (theGE == null)
                {
                    return;
                }
                PrimitiveType priType = Util.GetPrimitiveType(theGE);
                PrimitiveUI theCurUI = GetPrimitiveUI(priType);
                // GetPrimitiveUI returns null for types outside its switch. In that case the
                // resulting exception is reported through ErrorManager and the panel stays hidden.
                theCurUI.Show();
                // Show sets visibility and captions first, then UpdateUI fills the boxes.
                // DisablePrimitiveTypeSpecifiedUI cleared the text beforehand, so boxes the type
                // does not use stay empty.
                theCurUI.UpdateUI(theGE);
                string imgPath = PrimitivePicturePath + theCurUI.ImageName + ".bmp";
                // If the bitmap is missing, the picture box stays hidden from the disable step,
                // while the parameters are still shown.
                if (File.Exists(imgPath))
                {
                    PictureBox_Primitive.Visible = true;
                    PictureBox_Primitive.Load(imgPath);
                }

                GroupBox_Parameters.Visible = true;
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        private void DisablePrimitiveTypeSpecifiedUI()
        {
            try
            {
                GroupBox_Parameters.Visible = false;
                // Before InitializeTextBoxes these arrays are null, so the loop throws and the
                // catch reports the error.
                foreach (TextBox TB in this.AllTextBoxes)
                {
                    // Clearing Text here does not reach the primitive. The boxes write back only
                    // on Validated, and setting Text does not raise it.
                    TB.Text = "";
                    TB.Visible = false;
                }
                foreach (TextBox TB in this.AllLabels)
                {
                    TB.Text = "";
                    TB.Visible = false;
                }

                Button_PortID1.Visible = false;
                Button_PortID2.Visible = false;
                Button_PortID3.Visible = false;

                PictureBox_Primitive.Visible = false;
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// The ID and name boxes are rebound to whichever set the grid is now showing, the main set
        /// or the opened nested set.
        /// </summary>
        private void UpdateDataGridViewFromElement(DataGridView theGeometrySetDGV, NodeObject father)
        {
            try
            {
                // Clearing before adding avoids a second Text binding on the same control, which
                // Windows Forms rejects.
                TextBox_CEID.DataBindings.Clear();
                TextBox_CEID.DataBindings.Add(new Binding("Text", father, "Id"));

                TextBox_CEName.DataBindings.Clear();
                TextBox_CEName.DataBindings.Add(new Binding("Text", father, "Name"));

                // The rows are cleared with write-back detached, so clearing does not push
                // anything into the model.
                Clear(theGeometrySetDGV);

                // The panel is hidden before loading, so a set with no children shows no
                // parameters left over from an earlier row.
                DisablePrimitiveTypeSpecifiedUI();

                LoadDataToDataGridView(theGeometrySetDGV, father);

                // RowEnter is detached while rows load, so the panel for the current row is built
                // here directly. In a grid with no children the current row can be the
                // placeholder, whose null Tag leaves the panel hidden.
                if (theGeometrySetDGV.CurrentRow != null)
                {
                    UpdatePrimitiveTypeSpecifiedUIFromElement(theGeometrySetDGV.CurrentRow.Tag);
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        private void LoadDataToDataGridView(DataGridView theGeometrySetDGV, NodeObject father)
        {
            try
            {
                // A null parent leaves the grid empty, since it was cleared by the caller, and
                // leaves its Tag unchanged.
                if (father == null)
                {
                    return;
                }
                // The grid's Tag records the parent. Deletions, type changes and the hole button
                // all add to or remove from this element.
                theGeometrySetDGV.Tag = father;

                // Row events are detached during the bulk fill. Without this, every added row
                // would rebuild the parameter panel, and DGV_RowsAdded would relabel buttons
                // before each row's Tag is set. The labels are set here directly instead.
                theGeometrySetDGV.RowEnter -= DGV_RowEnter;
                theGeometrySetDGV.RowsAdded -= DGV_RowsAdded;

                DataGridViewRow newRow = null;
                // Every sub-object is cast to GTPrimitive. A child of any other type makes the
                // foreach throw, and filling stops at that child.
                foreach (GTPrimitive theCE in father.SubObjects)
                {
                    newRow = new DataGridViewRow();
                    newRow.Tag = theCE;
                    // CreateCells takes the cell types from the grid's columns. This gives 9 cells
                    // in the main grid, because of the hole column, and 8 in the nested grid.
                    newRow.CreateCells(theGeometrySetDGV);
                    // The row is passed by ref, but UpdateRowFromElement only sets cell values, so
                    // newRow is the same object afterwards.
                    UpdateRowFromElement(ref newRow, theCE);
                    // This is the same labelling rule as in DGV_RowsAdded. It is applied here
                    // because RowsAdded is detached during the fill.
                    if (newRow.Cells.Count > 8)
                    {
                        if (theCE.SubObjects != null && theCE.SubObjects.Count > 0)
                        {
                            newRow.Cells[8].Value = "修改";
                        }
                        else
                        {
                            newRow.Cells[8].Value = "创建";
                        }
                    }

                    // The cells are filled before the row joins the grid, so those writes raise no
                    // grid events.
                    theGeometrySetDGV.Rows.Add(newRow);
                }

                // Adding one of each back matches the removal above, so each grid keeps a single
                // RowEnter and RowsAdded subscription.
                theGeometrySetDGV.RowEnter += new DataGridViewCellEventHandler(DGV_RowEnter);
                theGeometrySetDGV.RowsAdded += new DataGridViewRowsAddedEventHandler(DGV_RowsAdded);
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        private void UpdateRowFromElement(ref DataGridViewRow row, GTPrimitive elmt)
        {
            try
            {
                DataGridViewCellCollection cells = row.Cells;
                // The type cell receives an enum value, which must be among the type column's
                // Items to display without a DataError.
                cells[0].Value = Util.GetPrimitiveType(elmt);
                cells[1].Value = elmt.Name;
                DrawingRepresentation RepresentationRule = Util.GetRepresentationRule(elmt);
                // The representation is written into the row's cells through a ref, and then
                // matched against the predefined list to fill column 2.
                Util.SetRepresentationRule(ref row, RepresentationRule);
                // The element's own rule is compared with the predefined list. A null result
                // leaves the representation cell empty.
                DrawingRepresentation dr = ParagonConfiguration.Instance.DrawingRepresentationConfig.FindItemMatch(RepresentationRule);
                SetValueForPredefinedDrawingRepresentationColumn(row, dr);
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }
        #endregion

        /// <summary>
        /// A cell with no type leaves the element unchanged. If the row's type differs, a new
        /// primitive is created and assigned only to the ref argument. Name and representation are
        /// then copied from the cells.
        /// </summary>
        private void UpdateElementFromRow(ref GTPrimitive elmt, DataGridViewRow row)
        {
            try
            {
                #region Update the CatalogueElement
                DataGridViewCellCollection cells = row.Cells;
                if (cells[0].Value == null)
                {
                    return;
                }
                // Parsing the string form accepts both an enum value and its name as text. A name
                // that is not a PrimitiveType throws, and the error is reported through
                // ErrorManager before anything on the element has changed.
                PrimitiveType priType = (PrimitiveType)Enum.Parse(typeof(PrimitiveType), cells[0].Value.ToString());
                if (priType != Util.GetPrimitiveType(elmt))
                {
                    elmt = Util.NewPrimitive(priType);
                }

                // A name cell whose value is not a string, such as null, sets Name to null.
                elmt.Name = cells[1].Value as string;
                DrawingRepresentation RepresentationRule = Util.GetRepresentationRule(row);
                Util.SetRepresentationRule(elmt, RepresentationRule);
                #endregion
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// This uses the same event detaching as LoadDataToDataGridView, so adding a row by code
        /// does not refresh the panel or relabel buttons.
        /// </summary>
        private void AddRow(DataGridView theGeometrySetDGV, DataGridViewRow row)
        {
            try
            {
                // A null grid is ignored and nothing is added.
                if (theGeometrySetDGV != null)
                {
                    theGeometrySetDGV.RowEnter -= DGV_RowEnter;
                    theGeometrySetDGV.RowsAdded -= DGV_RowsAdded;

                    theGeometrySetDGV.Rows.Add(row);

                    theGeometrySetDGV.RowEnter += new DataGridViewCellEventHandler(DGV_RowEnter);
                    theGeometrySetDGV.RowsAdded += new DataGridViewRowsAddedEventHandler(DGV_RowsAdded);
                } 
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        private void Clear(DataGridView theGeometrySetDGV)
        {
            try
            {
                if (theGeometrySetDGV != null)
                {
                    // CellValueChanged is detached for the clear and reattached once afterwards,
                    // so the grid keeps a single subscription.
                    theGeometrySetDGV.CellValueChanged -= new DataGridViewCellEventHandler(DGV_CellValueChanged);

                    // With user row adding enabled, the new-row placeholder survives Clear. That
                    // is why a loaded grid ends with a row that has no Tag.
                    theGeometrySetDGV.Rows.Clear();

                    theGeometrySetDGV.CellValueChanged += new DataGridViewCellEventHandler(DGV_CellValueChanged);
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// The argument i must be between 0 and 11. Rows 0..i-1 are shown and the rest are hidden.
        /// For example, i = 3 shows three label and box pairs. A value above 11 would index past
        /// the arrays.
        /// </summary>
        private void EnableTextBoxesIndexLessThan(int i)
        {
            // i is a count of rows, not an index. For example, i = 1 shows only row 0.
            int j = 0;
            for (j = 0; j < i; j++)
            {
                this.AllLabels[j].Visible = true;
                this.AllTextBoxes[j].Visible = true;
            }
            // The second loop stops at 11, the array length. With i = 11 it does not run, and
            // every row is shown.
            for (j = i; j < 11; j++)
            {
                this.AllLabels[j].Visible = false;
                this.AllTextBoxes[j].Visible = false;
            }
            Button_PortID1.Visible = false;
            Button_PortID2.Visible = false;
            Button_PortID3.Visible = false;
        }
        #endregion

        #region properties
        private DataGridViewRow ActiveRow
        {
            get
            {
                // RowCount > Index + 1 excludes the last row, which is the new-row placeholder
                // that has no primitive. For example, with 4 rows and the current row at index 3,
                // the result is null.
                if (DGV_ExtendedGeometrySet.Visible)
                {
                    // When the nested grid is visible, only its rows are considered. If its
                    // current row is the placeholder the result is null, and the main grid is not
                    // consulted.
                    if (DGV_ExtendedGeometrySet.RowCount > DGV_ExtendedGeometrySet.CurrentRow.Index + 1)
                    {
                        return DGV_ExtendedGeometrySet.CurrentRow;
                    }
                }
                else if (DGV_GeometrySet.RowCount > DGV_GeometrySet.CurrentRow.Index + 1)
                {
                    return DGV_GeometrySet.CurrentRow;
                }
                return null;
            }
        }

        private GTPrimitive ActiveElement
        {
            get
            {
                // The result is null when ActiveRow is null or its Tag is not a GTPrimitive.
                DataGridViewRow row = ActiveRow;
                if (row == null)
                {
                    return null;
                }
                return row.Tag as GTPrimitive;
            }
        }

        /// <summary>
        /// The path ends in a backslash, so callers append the file name directly, for example
        /// ImageName plus ".bmp".
        /// </summary>
        public string PrimitivePicturePath
        {
            get
            {
                // Primitive bitmaps are looked up under the application's install folder.
                return Pelretec.FrameWork.Application.Instance().PelretecPath + "\\Config\\Default\\Primitive\\";
            }
        }

        private GeometrySet OperatingGeometrySet
        {
            get
            {
                // The result is null unless the operating element is a GeometrySet. The header
                // bindings in UpdateViewByModel use it as their data source.
                return ElementModel.OperatingElement as GeometrySet;
            }
        }
        #endregion

        #region change according to primitive type
        /// <summary>
        /// A new PrimitiveUI is created on every call. These objects hold no state of their own,
        /// only the host form.
        /// </summary>
        private PrimitiveUI GetPrimitiveUI(PrimitiveType priType)
        {
            switch (priType)
            {
                case PrimitiveType.Box:
                    {
                        return new BoxUI(this);
                    }
                case PrimitiveType.CircularTorus:
                    {
                        return new CircularTorusUI(this);
                    }
                case PrimitiveType.Cone:
                    {
                        return new ConeUI(this);
                    }
                case PrimitiveType.LCylinder:
                    {
                        return new LCylinderUI(this);
                    }
                case PrimitiveType.SCylinder:
                    {
                        return new SCylinderUI(this);
                    }
                case PrimitiveType.Disc:
                    {
                        return new DiscUI(this);
                    }
                case PrimitiveType.Dish:
                    {
                        return new DishUI(this);
                    }
                case PrimitiveType.Extrusion:
                    {
                        return new ExtrusionUI(this);
                    }
                case PrimitiveType.ImpliedBoxing:
                    {
                        return new ImpliedBoxingUI(this);
                    }
                case PrimitiveType.Pyramid:
                    {
                        return new PyramidUI(this);
                    }
                case PrimitiveType.RectangularTorus:
                    {
                        return new RectangularTorusUI(this);
                    }
                case PrimitiveType.Revolution:
                    {
                        return new RevolutionUI(this);
                    }
                case PrimitiveType.SlopeEndCylinder:
                    {
                        return new SlopeEndCylinderUI(this);
                    }
                case PrimitiveType.Snout:
                    {
                        return new SnoutUI(this);
                    }
                case PrimitiveType.Sphere:
                    {
                        return new SphereUI(this);
                    }
                // Tubing maps to TubeUI, whose ImageName is "Tube", so its picture file is
                // Tube.bmp, not Tubing.bmp.
                case PrimitiveType.Tubing:
                    {
                        return new TubeUI(this);
                    }
                case PrimitiveType.Line:
                    {
                        return new LineUI(this);
                    }
                // A null result makes UpdatePrimitiveTypeSpecifiedUIFromElement throw on Show.
                // UpdateActiveElementFromPrimitiveTypeSpecifiedUI checks for null instead and
                // writes nothing.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// This is the per-type mapping between a primitive's parameter expressions and the shared
        /// label and box pairs. Show sets which rows are visible and their captions. UpdateUI
        /// copies expressions into the boxes. UpdateData copies them back. UpdateUI and UpdateData
        /// must use the same box for each property, or the values would swap between properties on
        /// a round trip. Each method does nothing when the primitive is not of its type.
        /// </summary>
        public abstract class PrimitiveUI
        {
            /// <summary>
            /// A nested class can reach the host's private members. Through this reference the
            /// subclasses set the host's TextBox_n, Label_n and port buttons by name.
            /// </summary>
            protected Form_GeometrySetDefinition HostUI;
            /// <summary>
            /// The subclasses shown address boxes by name rather than through these arrays. The
            /// arrays still expose the same 11 pairs in row order.
            /// </summary>
            protected TextBox[] AllLabels { get { return HostUI.AllLabels; } }
            protected TextBox[] AllTextBoxes { get { return HostUI.AllTextBoxes; } }

            protected PrimitiveUI(Form_GeometrySetDefinition theHostUI)
            {
                this.HostUI = theHostUI;
            }
            public abstract void Show();
            public abstract void UpdateUI(GTPrimitive prim);
            /// <summary>
            /// The ref would let an override replace the primitive, but
            /// UpdateActiveElementFromPrimitiveTypeSpecifiedUI does not store a replacement
            /// anywhere. The overrides shown only set properties on the object passed in.
            /// </summary>
            public abstract void UpdateData(ref GTPrimitive prim);
            /// <summary>
            /// This is the bitmap name without folder or extension.
            /// UpdatePrimitiveTypeSpecifiedUIFromElement adds PrimitivePicturePath in front and
            /// ".bmp" after.
            /// </summary>
            public abstract string ImageName { get; }

        }

        public class BoxUI : PrimitiveUI
        {
            public BoxUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = false;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                // Six rows are used: the position and the length along X, Y and Z.
                HostUI.EnableTextBoxesIndexLessThan(6);
                HostUI.Label_0.Text = "坐标X（PX）";
                HostUI.Label_1.Text = "坐标Y（PY）";
                HostUI.Label_2.Text = "坐标Z（PZ）";
                HostUI.Label_3.Text = "长度X（PXLE）";
                HostUI.Label_4.Text = "长度Y（PYLE）";
                HostUI.Label_5.Text = "长度Z（PZLE）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTBox theElmt = prim as GTBox;
                if (theElmt == null)
                {
                    return;
                }
                // Box expressions are strings copied unchanged in both directions. Px, Py and Pz
                // go to boxes 0 to 2, and the three lengths go to boxes 3 to 5.
                HostUI.TextBox_0.Text = theElmt.Px;
                HostUI.TextBox_1.Text = theElmt.Py;
                HostUI.TextBox_2.Text = theElmt.Pz;
                HostUI.TextBox_3.Text = theElmt.Pxlength;
                HostUI.TextBox_4.Text = theElmt.Pylength;
                HostUI.TextBox_5.Text = theElmt.Pzlength;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTBox theElmt = prim as GTBox;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Px = HostUI.TextBox_0.Text;
                theElmt.Py = HostUI.TextBox_1.Text;
                theElmt.Pz = HostUI.TextBox_2.Text;
                theElmt.Pxlength = HostUI.TextBox_3.Text;
                theElmt.Pylength = HostUI.TextBox_4.Text;
                theElmt.Pzlength = HostUI.TextBox_5.Text;
            }

            public override string ImageName
            {
                get { return "Box"; }
            }
        }

        public class CircularTorusUI : PrimitiveUI
        {
            public CircularTorusUI(Form_GeometrySetDefinition theHostUI)
                : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = true;
                HostUI.Button_PortID3.Visible = false;

                // Three rows are used. Boxes 0 and 1 hold the two axes Paaxis and Pbaxis, and box
                // 2 holds Pdiameter, with the same boxes in UpdateData.
                HostUI.EnableTextBoxesIndexLessThan(3);
                HostUI.Label_0.Text = "A轴（PAAX）";
                HostUI.Label_1.Text = "B轴（PBAX）";
                HostUI.Label_2.Text = "截面直径（PDIA）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTCircularTorus theElmt = prim as GTCircularTorus;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paaxis;
                HostUI.TextBox_1.Text = theElmt.Pbaxis;
                HostUI.TextBox_2.Text = theElmt.Pdiameter;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTCircularTorus theElmt = prim as GTCircularTorus;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paaxis = HostUI.TextBox_0.Text;
                theElmt.Pbaxis = HostUI.TextBox_1.Text;
                theElmt.Pdiameter = HostUI.TextBox_2.Text;
            }

            public override string ImageName
            {
                get { return "CircularTorus"; }
            }
        }

        public class ConeUI : PrimitiveUI
        {
            public ConeUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                // Cone, Disc and Sphere all put Paxis, Pdistance and Pdiameter in boxes 0 to 2.
                // They differ in the element class they cast to, some captions and the picture.
                HostUI.EnableTextBoxesIndexLessThan(3);
                HostUI.Label_0.Text = "轴（PAXI）";
                HostUI.Label_1.Text = "高度（PDIS）";
                HostUI.Label_2.Text = "底面直径（PDIA）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTCone theElmt = prim as GTCone;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paxis;
                HostUI.TextBox_1.Text = theElmt.Pdistance;
                HostUI.TextBox_2.Text = theElmt.Pdiameter;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTCone theElmt = prim as GTCone;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paxis = HostUI.TextBox_0.Text;
                theElmt.Pdistance = HostUI.TextBox_1.Text;
                theElmt.Pdiameter = HostUI.TextBox_2.Text;
            }

            public override string ImageName
            {
                get { return "Cone"; }
            }
        }

        public class DiscUI : PrimitiveUI
        {
            public DiscUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                HostUI.EnableTextBoxesIndexLessThan(3);
                HostUI.Label_0.Text = "轴（PAXI）";
                HostUI.Label_1.Text = "标高（PDIS）";
                HostUI.Label_2.Text = "直径（PDIA）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTDisc theElmt = prim as GTDisc;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paxis;
                HostUI.TextBox_1.Text = theElmt.Pdistance;
                HostUI.TextBox_2.Text = theElmt.Pdiameter;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTDisc theElmt = prim as GTDisc;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paxis = HostUI.TextBox_0.Text;
                theElmt.Pdistance = HostUI.TextBox_1.Text;
                theElmt.Pdiameter = HostUI.TextBox_2.Text;
            }

            public override string ImageName
            {
                get { return "Disc"; }
            }
        }

        public class DishUI : PrimitiveUI
        {
            public DishUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                // Five rows are used. Here the diameter is in box 3 and the radius in box 4, while
                // Cone and Disc keep the diameter in box 2.
                HostUI.EnableTextBoxesIndexLessThan(5);
                HostUI.Label_0.Text = "轴（PAXI）";
                HostUI.Label_1.Text = "底面标高（PDIS）";
                HostUI.Label_2.Text = "高度（PHEI）";
                HostUI.Label_3.Text = "底面直径（PDIA）";
                HostUI.Label_4.Text = "角半径（PRAD）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTDish theElmt = prim as GTDish;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paxis;
                HostUI.TextBox_1.Text = theElmt.Pdistance;
                HostUI.TextBox_2.Text = theElmt.Pheight;
                HostUI.TextBox_3.Text = theElmt.Pdiameter;
                HostUI.TextBox_4.Text = theElmt.Pradius;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTDish theElmt = prim as GTDish;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paxis = HostUI.TextBox_0.Text;
                theElmt.Pdistance = HostUI.TextBox_1.Text;
                theElmt.Pheight = HostUI.TextBox_2.Text;
                theElmt.Pdiameter = HostUI.TextBox_3.Text;
                theElmt.Pradius = HostUI.TextBox_4.Text;
            }

            public override string ImageName
            {
                get { return "Dish"; }
            }
        }

        public class ExtrusionUI : PrimitiveUI
        {
            public ExtrusionUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = true;
                HostUI.Button_PortID3.Visible = false;

                // Six rows are used, with the axes and height first and the point coordinates in
                // boxes 3 to 5. Box puts its coordinates in boxes 0 to 2.
                HostUI.EnableTextBoxesIndexLessThan(6);
                HostUI.Label_0.Text = "A轴（PAAX）";
                HostUI.Label_1.Text = "B轴（PBAX）";
                HostUI.Label_2.Text = "高度（PHEI）";
                HostUI.Label_3.Text = "坐标X（PX）";
                HostUI.Label_4.Text = "坐标Y（PY）";
                HostUI.Label_5.Text = "坐标Z（PZ）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTExtrusion theElmt = prim as GTExtrusion;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paaxis;
                HostUI.TextBox_1.Text = theElmt.Pbaxis;
                HostUI.TextBox_2.Text = theElmt.Pheight;
                HostUI.TextBox_3.Text = theElmt.Px;
                HostUI.TextBox_4.Text = theElmt.Py;
                HostUI.TextBox_5.Text = theElmt.Pz;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTExtrusion theElmt = prim as GTExtrusion;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paaxis = HostUI.TextBox_0.Text;
                theElmt.Pbaxis = HostUI.TextBox_1.Text;
                theElmt.Pheight = HostUI.TextBox_2.Text;
                theElmt.Px = HostUI.TextBox_3.Text;
                theElmt.Py = HostUI.TextBox_4.Text;
                theElmt.Pz = HostUI.TextBox_5.Text;
            }

            public override string ImageName
            {
                get { return "Extrusion"; }
            }
        }

        public class ImpliedBoxingUI : PrimitiveUI
        {
            public ImpliedBoxingUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                HostUI.EnableTextBoxesIndexLessThan(3);
                HostUI.Label_0.Text = "轴（PAXI）";
                HostUI.Label_1.Text = "长度X（PXLE）";
                HostUI.Label_2.Text = "长度Z（PZLE）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                // The class checked is GTBoxing. A primitive of another class leaves the boxes as
                // DisablePrimitiveTypeSpecifiedUI left them, which is empty.
                GTBoxing theElmt = prim as GTBoxing;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paxis;
                HostUI.TextBox_1.Text = theElmt.Pxlength;
                HostUI.TextBox_2.Text = theElmt.Pzlength;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTBoxing theElmt = prim as GTBoxing;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paxis = HostUI.TextBox_0.Text;
                theElmt.Pxlength = HostUI.TextBox_1.Text;
                theElmt.Pzlength = HostUI.TextBox_2.Text;
            }

            public override string ImageName
            {
                get { return "ImpliedBoxing"; }
            }
        }

        public class LCylinderUI : PrimitiveUI
        {
            public LCylinderUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                HostUI.EnableTextBoxesIndexLessThan(4);
                HostUI.Label_0.Text = "轴（PAXI）";
                HostUI.Label_1.Text = "下底面标高（PBDI）";
                HostUI.Label_2.Text = "上底面标高（PTDI）";
                HostUI.Label_3.Text = "底面直径（PDIA）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTLCylinder theElmt = prim as GTLCylinder;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paxis;
                HostUI.TextBox_1.Text = theElmt.Pbdistance;
                HostUI.TextBox_2.Text = theElmt.Ptdistance;
                HostUI.TextBox_3.Text = theElmt.Pdiameter;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTLCylinder theElmt = prim as GTLCylinder;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paxis = HostUI.TextBox_0.Text;
                theElmt.Pbdistance = HostUI.TextBox_1.Text;
                theElmt.Ptdistance = HostUI.TextBox_2.Text;
                theElmt.Pdiameter = HostUI.TextBox_3.Text;
            }

            public override string ImageName
            {
                get { return "LCylinder"; }
            }
        }

        public class PyramidUI : PrimitiveUI
        {
            public PyramidUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = true;
                HostUI.Button_PortID3.Visible = true;

                // All 11 rows are used. This is the only type that fills the whole table.
                HostUI.EnableTextBoxesIndexLessThan(11);
                HostUI.Label_0.Text = "X轴（PBAX）";
                HostUI.Label_1.Text = "Y轴（PCAX）";
                HostUI.Label_2.Text = "Z轴（PAAX）";
                HostUI.Label_3.Text = "上底面长度X（PBTP）";
                HostUI.Label_4.Text = "上底面长度Y（PCTP）";
                HostUI.Label_5.Text = "下底面长度X（PBBT）";
                HostUI.Label_6.Text = "下底面长度Y（PCBT）";
                HostUI.Label_7.Text = "上底面标高（PTDI）";
                HostUI.Label_8.Text = "下底面标高（PBDI）";
                HostUI.Label_9.Text = "中心偏移X（PBOF）";
                HostUI.Label_10.Text = "中心偏移Y（PCOF）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTPyramid theElmt = prim as GTPyramid;
                if (theElmt == null)
                {
                    return;
                }
                // The axes are not in name order. Box 0 holds Pbaxis, box 1 Pcaxis and box 2
                // Paaxis, and UpdateData reads them back in that same order. Any change must be
                // made in both methods together.
                HostUI.TextBox_0.Text = theElmt.Pbaxis;
                HostUI.TextBox_1.Text = theElmt.Pcaxis;
                HostUI.TextBox_2.Text = theElmt.Paaxis;
                HostUI.TextBox_3.Text = theElmt.Pbtplength;
                HostUI.TextBox_4.Text = theElmt.Pctplength;
                HostUI.TextBox_5.Text = theElmt.Pbbtlength;
                HostUI.TextBox_6.Text = theElmt.Pcbtlength;
                HostUI.TextBox_7.Text = theElmt.Ptdistance;
                HostUI.TextBox_8.Text = theElmt.Pbdistance;
                HostUI.TextBox_9.Text = theElmt.Pboffset;
                HostUI.TextBox_10.Text = theElmt.Pcoffset;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTPyramid theElmt = prim as GTPyramid;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Pbaxis = HostUI.TextBox_0.Text;
                theElmt.Pcaxis = HostUI.TextBox_1.Text;
                theElmt.Paaxis = HostUI.TextBox_2.Text;
                theElmt.Pbtplength = HostUI.TextBox_3.Text;
                theElmt.Pctplength = HostUI.TextBox_4.Text;
                theElmt.Pbbtlength = HostUI.TextBox_5.Text;
                theElmt.Pcbtlength = HostUI.TextBox_6.Text;
                theElmt.Ptdistance = HostUI.TextBox_7.Text;
                theElmt.Pbdistance = HostUI.TextBox_8.Text;
                theElmt.Pboffset = HostUI.TextBox_9.Text;
                theElmt.Pcoffset = HostUI.TextBox_10.Text;
            }

            public override string ImageName
            {
                get { return "Pyramid"; }
            }
        }

        public class RectangularTorusUI : PrimitiveUI
        {
            public RectangularTorusUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = true;
                HostUI.Button_PortID3.Visible = false;

                // Four rows are used. Box 2 is stored in Pdiameter and box 3 in Pheight.
                HostUI.EnableTextBoxesIndexLessThan(4);
                HostUI.Label_0.Text = "A轴（PAAX）";
                HostUI.Label_1.Text = "B轴（PBAX）";
                HostUI.Label_2.Text = "截面宽度（PDIA）";
                HostUI.Label_3.Text = "截面高度（PHEI）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTRectangularTorus theElmt = prim as GTRectangularTorus;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paaxis;
                HostUI.TextBox_1.Text = theElmt.Pbaxis;
                HostUI.TextBox_2.Text = theElmt.Pdiameter;
                HostUI.TextBox_3.Text = theElmt.Pheight;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTRectangularTorus theElmt = prim as GTRectangularTorus;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paaxis = HostUI.TextBox_0.Text;
                theElmt.Pbaxis = HostUI.TextBox_1.Text;
                theElmt.Pdiameter = HostUI.TextBox_2.Text;
                theElmt.Pheight = HostUI.TextBox_3.Text;
            }

            public override string ImageName
            {
                get { return "RectangularTorus"; }
            }
        }

        public class RevolutionUI : PrimitiveUI
        {
            public RevolutionUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = true;
                HostUI.Button_PortID3.Visible = false;

                // The layout matches Extrusion except for box 2, which holds Pangle instead of
                // Pheight.
                HostUI.EnableTextBoxesIndexLessThan(6);
                HostUI.Label_0.Text = "A轴（PAAX）";
                HostUI.Label_1.Text = "B轴（PBAX）";
                HostUI.Label_2.Text = "角度（PANG）";
                HostUI.Label_3.Text = "坐标X（PX）";
                HostUI.Label_4.Text = "坐标Y（PY）";
                HostUI.Label_5.Text = "坐标Z（PZ）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTRevolution theElmt = prim as GTRevolution;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paaxis;
                HostUI.TextBox_1.Text = theElmt.Pbaxis;
                HostUI.TextBox_2.Text = theElmt.Pangle;
                HostUI.TextBox_3.Text = theElmt.Px;
                HostUI.TextBox_4.Text = theElmt.Py;
                HostUI.TextBox_5.Text = theElmt.Pz;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTRevolution theElmt = prim as GTRevolution;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paaxis = HostUI.TextBox_0.Text;
                theElmt.Pbaxis = HostUI.TextBox_1.Text;
                theElmt.Pangle = HostUI.TextBox_2.Text;
                theElmt.Px = HostUI.TextBox_3.Text;
                theElmt.Py = HostUI.TextBox_4.Text;
                theElmt.Pz = HostUI.TextBox_5.Text;
            }

            public override string ImageName
            {
                get { return "Revolution"; }
            }
        }

        public class SCylinderUI : PrimitiveUI
        {
            public SCylinderUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                // LCylinder uses a bottom and a top distance, Pbdistance and Ptdistance. This type
                // instead uses one distance, Pdistance, plus Pheight.
                HostUI.EnableTextBoxesIndexLessThan(4);
                HostUI.Label_0.Text = "轴（PAXI）";
                HostUI.Label_1.Text = "下底面标高（PDIS）";
                HostUI.Label_2.Text = "高度（PHEI）";
                HostUI.Label_3.Text = "底面直径（PDIA）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTSCylinder theElmt = prim as GTSCylinder;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paxis;
                HostUI.TextBox_1.Text = theElmt.Pdistance;
                HostUI.TextBox_2.Text = theElmt.Pheight;
                HostUI.TextBox_3.Text = theElmt.Pdiameter;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTSCylinder theElmt = prim as GTSCylinder;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paxis = HostUI.TextBox_0.Text;
                theElmt.Pdistance = HostUI.TextBox_1.Text;
                theElmt.Pheight = HostUI.TextBox_2.Text;
                theElmt.Pdiameter = HostUI.TextBox_3.Text;
            }

            public override string ImageName
            {
                get { return "SCylinder"; }
            }
        }

        public class SlopeEndCylinderUI : PrimitiveUI
        {
            public SlopeEndCylinderUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                // Eight rows are used. Boxes 0 to 3 hold the same four expressions as SCylinder,
                // in the same order, and boxes 4 to 7 hold the four shear values.
                HostUI.EnableTextBoxesIndexLessThan(8);
                HostUI.Label_0.Text = "轴（PAXI）";
                HostUI.Label_1.Text = "下底面标高（PDIS）";
                HostUI.Label_2.Text = "高度（PHEI）";
                HostUI.Label_3.Text = "直径（PDIA）";
                HostUI.Label_4.Text = "上底面倾斜X（PXTS）";
                HostUI.Label_5.Text = "上底面倾斜Y（PYTS）";
                HostUI.Label_6.Text = "下底面倾斜X（PXBS）";
                HostUI.Label_7.Text = "下底面倾斜Y（PYBS）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTSlopeEndCylinder theElmt = prim as GTSlopeEndCylinder;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paxis;
                HostUI.TextBox_1.Text = theElmt.Pdistance;
                HostUI.TextBox_2.Text = theElmt.Pheight;
                HostUI.TextBox_3.Text = theElmt.Pdiameter;
                HostUI.TextBox_4.Text = theElmt.Pxtshear;
                HostUI.TextBox_5.Text = theElmt.Pytshear;
                HostUI.TextBox_6.Text = theElmt.Pxbshear;
                HostUI.TextBox_7.Text = theElmt.Pybshear;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTSlopeEndCylinder theElmt = prim as GTSlopeEndCylinder;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paxis = HostUI.TextBox_0.Text;
                theElmt.Pdistance = HostUI.TextBox_1.Text;
                theElmt.Pheight = HostUI.TextBox_2.Text;
                theElmt.Pdiameter = HostUI.TextBox_3.Text;
                theElmt.Pxtshear = HostUI.TextBox_4.Text;
                theElmt.Pytshear = HostUI.TextBox_5.Text;
                theElmt.Pxbshear = HostUI.TextBox_6.Text;
                theElmt.Pybshear = HostUI.TextBox_7.Text;
            }

            public override string ImageName
            {
                get { return "SlopeEndCylinder"; }
            }
        }

        public class SnoutUI : PrimitiveUI
        {
            public SnoutUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = true;
                HostUI.Button_PortID3.Visible = false;

                // Seven rows are used. Boxes 2 to 5 pair top and bottom values, and box 6 holds
                // the single offset Poffset.
                HostUI.EnableTextBoxesIndexLessThan(7);
                HostUI.Label_0.Text = "A轴（PAAX）";
                HostUI.Label_1.Text = "B轴（PBAX）";
                HostUI.Label_2.Text = "上底面标高（PTDI）";
                HostUI.Label_3.Text = "下底面标高（PBDI）";
                HostUI.Label_4.Text = "上底面直径（PTDM）";
                HostUI.Label_5.Text = "下底面直径（PBDM）";
                HostUI.Label_6.Text = "中心偏移（POFF）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTSnout theElmt = prim as GTSnout;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paaxis;
                HostUI.TextBox_1.Text = theElmt.Pbaxis;
                HostUI.TextBox_2.Text = theElmt.Ptdistance;
                HostUI.TextBox_3.Text = theElmt.Pbdistance;
                HostUI.TextBox_4.Text = theElmt.Ptdiameter;
                HostUI.TextBox_5.Text = theElmt.Pbdiameter;
                HostUI.TextBox_6.Text = theElmt.Poffset;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTSnout theElmt = prim as GTSnout;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paaxis = HostUI.TextBox_0.Text;
                theElmt.Pbaxis = HostUI.TextBox_1.Text;
                theElmt.Ptdistance = HostUI.TextBox_2.Text;
                theElmt.Pbdistance = HostUI.TextBox_3.Text;
                theElmt.Ptdiameter = HostUI.TextBox_4.Text;
                theElmt.Pbdiameter = HostUI.TextBox_5.Text;
                theElmt.Poffset = HostUI.TextBox_6.Text;
            }

            public override string ImageName
            {
                get { return "Snout"; }
            }
        }

        public class SphereUI : PrimitiveUI
        {
            public SphereUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = true;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                HostUI.EnableTextBoxesIndexLessThan(3);
                HostUI.Label_0.Text = "轴（PAXI）";
                HostUI.Label_1.Text = "标高（PDIS）";
                HostUI.Label_2.Text = "直径（PDIA）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTSphere theElmt = prim as GTSphere;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Paxis;
                HostUI.TextBox_1.Text = theElmt.Pdistance;
                HostUI.TextBox_2.Text = theElmt.Pdiameter;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTSphere theElmt = prim as GTSphere;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Paxis = HostUI.TextBox_0.Text;
                theElmt.Pdistance = HostUI.TextBox_1.Text;
                theElmt.Pdiameter = HostUI.TextBox_2.Text;
            }

            public override string ImageName
            {
                get { return "Sphere"; }
            }
        }

        public class TubeUI : PrimitiveUI
        {
            public TubeUI(Form_GeometrySetDefinition theHostUI) : base(theHostUI)
            {
            }

            public override void Show()
            {
                // Like Box and Line, this type turns all three port buttons off.
                HostUI.Button_PortID1.Visible = false;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                // One row is used: the diameter.
                HostUI.EnableTextBoxesIndexLessThan(1);
                HostUI.Label_0.Text = "直径（PDIA）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTTube theElmt = prim as GTTube;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Pdiameter;
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTTube theElmt = prim as GTTube;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Pdiameter = HostUI.TextBox_0.Text;
            }

            public override string ImageName
            {
                get { return "Tube"; }
            }
        }

        public class LineUI : PrimitiveUI
        {
            public LineUI(Form_GeometrySetDefinition theHostUI): base(theHostUI)
            {
            }

            public override void Show()
            {
                HostUI.Button_PortID1.Visible = false;
                HostUI.Button_PortID2.Visible = false;
                HostUI.Button_PortID3.Visible = false;

                // Two rows are used: box 0 holds the point list as an expression string, and box 1
                // holds the numeric diameter.
                HostUI.EnableTextBoxesIndexLessThan(2);
                HostUI.Label_0.Text = "点序列（PTS）";
                HostUI.Label_1.Text = "直径（DIA）";
            }

            public override void UpdateUI(GTPrimitive prim)
            {
                GTLine theElmt = prim as GTLine;
                if (theElmt == null)
                {
                    return;
                }
                HostUI.TextBox_0.Text = theElmt.Pts;
                // The diameter is a number, not an expression. It is shown with ToString and read
                // back with double.Parse.
                HostUI.TextBox_1.Text = theElmt.Diameter.ToString();
            }

            public override void UpdateData(ref GTPrimitive prim)
            {
                GTLine theElmt = prim as GTLine;
                if (theElmt == null)
                {
                    return;
                }
                theElmt.Pts = HostUI.TextBox_0.Text;
                try
                {
                    // Text that does not parse as a double is stored as a diameter of 0, not
                    // rejected.
                    theElmt.Diameter = double.Parse(HostUI.TextBox_1.Text);
                }
                catch
                {
                    // ToString and double.Parse both use the current culture, so a diameter shown
                    // in the box reads back as the same value.
                    theElmt.Diameter = 0;
                }
            }

            public override string ImageName
            {
                get { return "Line"; }
            }
        }
        #endregion

        /// <summary>
        /// components starts as null and InitializeComponent does not assign it, so only
        /// base.Dispose does work here. That call disposes the form's child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// In this designer layout the nested grid is added to the main grid's Controls, which is
        /// why its Location is in the main grid's coordinates. The designer location and size of
        /// the nested grid are replaced when a set is opened. Row k of TLP_Parameters holds Label_k
        /// in column 0 and TextBox_k in column 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.DGV_GeometrySet = new System.Windows.Forms.DataGridView();
            this.Column_Type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Representation = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_LowerDrawingLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_UpperDrawingLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Obstruction = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_TubeFlag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_CentrelineFlag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DGV_ExtendedGeometrySet = new System.Windows.Forms.DataGridView();
            this.Column_ExType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_ExName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ExRepresentation = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_ExLowerDrawingLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ExUpperDrawingLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ExObstruction = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_ExTubeFlag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_ExCentrelineFlag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PictureBox_Primitive = new System.Windows.Forms.PictureBox();
            this.TextBox_0 = new System.Windows.Forms.TextBox();
            this.TextBox_1 = new System.Windows.Forms.TextBox();
            this.TextBox_2 = new System.Windows.Forms.TextBox();
            this.TextBox_3 = new System.Windows.Forms.TextBox();
            this.TextBox_4 = new System.Windows.Forms.TextBox();
            this.TextBox_5 = new System.Windows.Forms.TextBox();
            this.TextBox_6 = new System.Windows.Forms.TextBox();
            this.TextBox_7 = new System.Windows.Forms.TextBox();
            this.TextBox_8 = new System.Windows.Forms.TextBox();
            this.TextBox_9 = new System.Windows.Forms.TextBox();
            this.TextBox_10 = new System.Windows.Forms.TextBox();
            this.Label_0 = new System.Windows.Forms.TextBox();
            this.Label_1 = new System.Windows.Forms.TextBox();
            this.Label_2 = new System.Windows.Forms.TextBox();
            this.Label_3 = new System.Windows.Forms.TextBox();
            this.Label_4 = new System.Windows.Forms.TextBox();
            this.Label_5 = new System.Windows.Forms.TextBox();
            this.Label_6 = new System.Windows.Forms.TextBox();
            this.Label_7 = new System.Windows.Forms.TextBox();
            this.Label_8 = new System.Windows.Forms.TextBox();
            this.Label_9 = new System.Windows.Forms.TextBox();
            this.Label_10 = new System.Windows.Forms.TextBox();
            this.TextBox_CEName = new System.Windows.Forms.TextBox();
            this.GroupBox_Parameters = new System.Windows.Forms.GroupBox();
            this.TLP_Parameters = new System.Windows.Forms.TableLayoutPanel();
            this.ComboBox_SymbolKey = new System.Windows.Forms.ComboBox();
            this.ComboBox_Purpose = new System.Windows.Forms.ComboBox();
            this.ComboBox_GenericType = new System.Windows.Forms.ComboBox();
            this.Label_GenericType = new System.Windows.Forms.Label();
            this.Label_SymbolKey = new System.Windows.Forms.Label();
            this.Label_Purpose = new System.Windows.Forms.Label();
            this.TextBox_CEID = new System.Windows.Forms.TextBox();
            this.GroupBox_Parent = new System.Windows.Forms.GroupBox();
            this.Label_ID = new System.Windows.Forms.Label();
            this.Label_Name = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_GeometrySet)).BeginInit();
            this.DGV_GeometrySet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_ExtendedGeometrySet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Primitive)).BeginInit();
            this.GroupBox_Parameters.SuspendLayout();
            this.TLP_Parameters.SuspendLayout();
            this.GroupBox_Parent.SuspendLayout();
            this.SuspendLayout();
            // 
            // Button_Apply
            // 
            this.Button_Apply.Location = new System.Drawing.Point(785, 591);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Location = new System.Drawing.Point(704, 591);
            // 
            // Button_OK
            // 
            this.Button_OK.Location = new System.Drawing.Point(623, 591);
            // 
            // DGV_GeometrySet
            // 
            this.DGV_GeometrySet.AllowUserToOrderColumns = true;
            this.DGV_GeometrySet.AllowUserToResizeColumns = false;
            this.DGV_GeometrySet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DGV_GeometrySet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_GeometrySet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Type,
            this.Column_Name,
            this.Column_Representation,
            this.Column_LowerDrawingLevel,
            this.Column_UpperDrawingLevel,
            this.Column_Obstruction,
            this.Column_TubeFlag,
            this.Column_CentrelineFlag});
            this.DGV_GeometrySet.Controls.Add(this.DGV_ExtendedGeometrySet);
            this.DGV_GeometrySet.Location = new System.Drawing.Point(12, 320);
            this.DGV_GeometrySet.Name = "DGV_GeometrySet";
            this.DGV_GeometrySet.RowTemplate.Height = 23;
            this.DGV_GeometrySet.Size = new System.Drawing.Size(848, 256);
            this.DGV_GeometrySet.TabIndex = 2;
            // 
            // Column_Type
            // 
            this.Column_Type.HeaderText = "类型";
            this.Column_Type.Name = "Column_Type";
            this.Column_Type.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_Type.ToolTipText = "该基本图形对象的类型。";
            this.Column_Type.Width = 120;
            // 
            // Column_Name
            // 
            this.Column_Name.HeaderText = "名字";
            this.Column_Name.Name = "Column_Name";
            // 
            // Column_Representation
            // 
            this.Column_Representation.HeaderText = "预定义表示规则";
            this.Column_Representation.Name = "Column_Representation";
            this.Column_Representation.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Representation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_Representation.ToolTipText = "该值为该基本图形对象的图形级别、空间占有特性、实体标记、中心线标记提供了模板。";
            this.Column_Representation.Width = 150;
            // 
            // Column_LowerDrawingLevel
            // 
            this.Column_LowerDrawingLevel.FillWeight = 10F;
            this.Column_LowerDrawingLevel.HeaderText = "最小图形级别";
            this.Column_LowerDrawingLevel.Name = "Column_LowerDrawingLevel";
            this.Column_LowerDrawingLevel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_LowerDrawingLevel.ToolTipText = "图形级别（范围[0,10]）的下界，用于控制该基本图形对象的显示。";
            this.Column_LowerDrawingLevel.Width = 80;
            // 
            // Column_UpperDrawingLevel
            // 
            this.Column_UpperDrawingLevel.HeaderText = "最大图形级别";
            this.Column_UpperDrawingLevel.Name = "Column_UpperDrawingLevel";
            this.Column_UpperDrawingLevel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_UpperDrawingLevel.ToolTipText = "图形级别（范围[0,10]）的上界，用于控制该基本图形对象的显示。";
            this.Column_UpperDrawingLevel.Width = 80;
            // 
            // Column_Obstruction
            // 
            this.Column_Obstruction.HeaderText = "空间占有特性";
            this.Column_Obstruction.Name = "Column_Obstruction";
            this.Column_Obstruction.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Obstruction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_Obstruction.ToolTipText = "表明该基本图形对象占据的几何空间是否允许其他图形对象占据。当该值为No时，允许，为Soft时，其他图形对象的占据解释为软碰撞，为Hard时，则解释为硬碰撞。";
            this.Column_Obstruction.Width = 80;
            // 
            // Column_TubeFlag
            // 
            this.Column_TubeFlag.HeaderText = "实体标记";
            this.Column_TubeFlag.Name = "Column_TubeFlag";
            this.Column_TubeFlag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_TubeFlag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_TubeFlag.ToolTipText = "确定在实体模式下是否显示该基本图形对象。";
            this.Column_TubeFlag.Width = 60;
            // 
            // Column_CentrelineFlag
            // 
            this.Column_CentrelineFlag.HeaderText = "中心线标记";
            this.Column_CentrelineFlag.Name = "Column_CentrelineFlag";
            this.Column_CentrelineFlag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_CentrelineFlag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_CentrelineFlag.ToolTipText = "确定中心线模式下是否显示该基本图形对象。";
            this.Column_CentrelineFlag.Width = 70;
            // 
            // DGV_ExtendedGeometrySet
            // 
            this.DGV_ExtendedGeometrySet.AllowUserToOrderColumns = true;
            this.DGV_ExtendedGeometrySet.AllowUserToResizeColumns = false;
            this.DGV_ExtendedGeometrySet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DGV_ExtendedGeometrySet.BackgroundColor = System.Drawing.SystemColors.ControlDark;
            this.DGV_ExtendedGeometrySet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_ExtendedGeometrySet.ColumnHeadersVisible = false;
            this.DGV_ExtendedGeometrySet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_ExType,
            this.Column_ExName,
            this.Column_ExRepresentation,
            this.Column_ExLowerDrawingLevel,
            this.Column_ExUpperDrawingLevel,
            this.Column_ExObstruction,
            this.Column_ExTubeFlag,
            this.Column_ExCentrelineFlag});
            this.DGV_ExtendedGeometrySet.Location = new System.Drawing.Point(12, 363);
            this.DGV_ExtendedGeometrySet.Name = "DGV_ExtendedGeometrySet";
            this.DGV_ExtendedGeometrySet.RowTemplate.Height = 23;
            this.DGV_ExtendedGeometrySet.Size = new System.Drawing.Size(848, 256);
            this.DGV_ExtendedGeometrySet.TabIndex = 32;
            this.DGV_ExtendedGeometrySet.Visible = false;
            // 
            // Column_ExType
            // 
            this.Column_ExType.HeaderText = "类型";
            this.Column_ExType.Name = "Column_ExType";
            this.Column_ExType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_ExType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_ExType.ToolTipText = "该基本图形对象的类型。";
            this.Column_ExType.Width = 120;
            // 
            // Column_ExName
            // 
            this.Column_ExName.HeaderText = "名字";
            this.Column_ExName.Name = "Column_ExName";
            // 
            // Column_ExRepresentation
            // 
            this.Column_ExRepresentation.HeaderText = "预定义表示规则";
            this.Column_ExRepresentation.Name = "Column_ExRepresentation";
            this.Column_ExRepresentation.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_ExRepresentation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_ExRepresentation.ToolTipText = "该值为该基本图形对象的图形级别、空间占有特性、实体标记、中心线标记提供了模板。";
            this.Column_ExRepresentation.Width = 150;
            // 
            // Column_ExLowerDrawingLevel
            // 
            this.Column_ExLowerDrawingLevel.FillWeight = 10F;
            this.Column_ExLowerDrawingLevel.HeaderText = "最小图形级别";
            this.Column_ExLowerDrawingLevel.Name = "Column_ExLowerDrawingLevel";
            this.Column_ExLowerDrawingLevel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_ExLowerDrawingLevel.ToolTipText = "图形级别（范围[0,10]）的下界，用于控制该基本图形对象的显示。";
            this.Column_ExLowerDrawingLevel.Width = 80;
            // 
            // Column_ExUpperDrawingLevel
            // 
            this.Column_ExUpperDrawingLevel.HeaderText = "最大图形级别";
            this.Column_ExUpperDrawingLevel.Name = "Column_ExUpperDrawingLevel";
            this.Column_ExUpperDrawingLevel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_ExUpperDrawingLevel.ToolTipText = "图形级别（范围[0,10]）的上界，用于控制该基本图形对象的显示。";
            this.Column_ExUpperDrawingLevel.Width = 80;
            // 
            // Column_ExObstruction
            // 
            this.Column_ExObstruction.HeaderText = "空间占有特性";
            this.Column_ExObstruction.Name = "Column_ExObstruction";
            this.Column_ExObstruction.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_ExObstruction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_ExObstruction.ToolTipText = "表明该基本图形对象占据的几何空间是否允许其他图形对象占据。当该值为No时，允许，为Soft时，其他图形对象的占据解释为软碰撞，为Hard时，则解释为硬碰撞。";
            this.Column_ExObstruction.Width = 80;
            // 
            // Column_ExTubeFlag
            // 
            this.Column_ExTubeFlag.HeaderText = "实体标记";
            this.Column_ExTubeFlag.Name = "Column_ExTubeFlag";
            this.Column_ExTubeFlag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_ExTubeFlag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_ExTubeFlag.ToolTipText = "确定在实体模式下是否显示该基本图形对象。";
            this.Column_ExTubeFlag.Width = 60;
            // 
            // Column_ExCentrelineFlag
            // 
            this.Column_ExCentrelineFlag.HeaderText = "中心线标记";
            this.Column_ExCentrelineFlag.Name = "Column_ExCentrelineFlag";
            this.Column_ExCentrelineFlag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_ExCentrelineFlag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_ExCentrelineFlag.ToolTipText = "确定中心线模式下是否显示该基本图形对象。";
            this.Column_ExCentrelineFlag.Width = 70;
            // 
            // PictureBox_Primitive
            // 
            this.PictureBox_Primitive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureBox_Primitive.Location = new System.Drawing.Point(505, 12);
            this.PictureBox_Primitive.Name = "PictureBox_Primitive";
            this.PictureBox_Primitive.Size = new System.Drawing.Size(337, 232);
            this.PictureBox_Primitive.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox_Primitive.TabIndex = 4;
            this.PictureBox_Primitive.TabStop = false;
            // 
            // TextBox_0
            // 
            this.TextBox_0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_0.Location = new System.Drawing.Point(133, 3);
            this.TextBox_0.Name = "TextBox_0";
            this.TextBox_0.Size = new System.Drawing.Size(348, 21);
            this.TextBox_0.TabIndex = 1;
            // 
            // TextBox_1
            // 
            this.TextBox_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_1.Location = new System.Drawing.Point(133, 28);
            this.TextBox_1.Name = "TextBox_1";
            this.TextBox_1.Size = new System.Drawing.Size(348, 21);
            this.TextBox_1.TabIndex = 3;
            // 
            // TextBox_2
            // 
            this.TextBox_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_2.Location = new System.Drawing.Point(133, 53);
            this.TextBox_2.Name = "TextBox_2";
            this.TextBox_2.Size = new System.Drawing.Size(348, 21);
            this.TextBox_2.TabIndex = 5;
            // 
            // TextBox_3
            // 
            this.TextBox_3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_3.Location = new System.Drawing.Point(133, 78);
            this.TextBox_3.Name = "TextBox_3";
            this.TextBox_3.Size = new System.Drawing.Size(348, 21);
            this.TextBox_3.TabIndex = 7;
            // 
            // TextBox_4
            // 
            this.TextBox_4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_4.Location = new System.Drawing.Point(133, 103);
            this.TextBox_4.Name = "TextBox_4";
            this.TextBox_4.Size = new System.Drawing.Size(348, 21);
            this.TextBox_4.TabIndex = 9;
            // 
            // TextBox_5
            // 
            this.TextBox_5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_5.Location = new System.Drawing.Point(133, 128);
            this.TextBox_5.Name = "TextBox_5";
            this.TextBox_5.Size = new System.Drawing.Size(348, 21);
            this.TextBox_5.TabIndex = 11;
            // 
            // TextBox_6
            // 
            this.TextBox_6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_6.Location = new System.Drawing.Point(133, 153);
            this.TextBox_6.Name = "TextBox_6";
            this.TextBox_6.Size = new System.Drawing.Size(348, 21);
            this.TextBox_6.TabIndex = 13;
            // 
            // TextBox_7
            // 
            this.TextBox_7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_7.Location = new System.Drawing.Point(133, 178);
            this.TextBox_7.Name = "TextBox_7";
            this.TextBox_7.Size = new System.Drawing.Size(348, 21);
            this.TextBox_7.TabIndex = 15;
            // 
            // TextBox_8
            // 
            this.TextBox_8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_8.Location = new System.Drawing.Point(133, 203);
            this.TextBox_8.Name = "TextBox_8";
            this.TextBox_8.Size = new System.Drawing.Size(348, 21);
            this.TextBox_8.TabIndex = 17;
            // 
            // TextBox_9
            // 
            this.TextBox_9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_9.Location = new System.Drawing.Point(133, 228);
            this.TextBox_9.Name = "TextBox_9";
            this.TextBox_9.Size = new System.Drawing.Size(348, 21);
            this.TextBox_9.TabIndex = 19;
            // 
            // TextBox_10
            // 
            this.TextBox_10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_10.Location = new System.Drawing.Point(133, 253);
            this.TextBox_10.Name = "TextBox_10";
            this.TextBox_10.Size = new System.Drawing.Size(348, 21);
            this.TextBox_10.TabIndex = 21;
            // 
            // Label_0
            // 
            this.Label_0.Location = new System.Drawing.Point(3, 3);
            this.Label_0.Name = "Label_0";
            this.Label_0.ReadOnly = true;
            this.Label_0.Size = new System.Drawing.Size(124, 21);
            this.Label_0.TabIndex = 0;
            this.Label_0.TabStop = false;
            // 
            // Label_1
            // 
            this.Label_1.Location = new System.Drawing.Point(3, 28);
            this.Label_1.Name = "Label_1";
            this.Label_1.ReadOnly = true;
            this.Label_1.Size = new System.Drawing.Size(124, 21);
            this.Label_1.TabIndex = 2;
            this.Label_1.TabStop = false;
            // 
            // Label_2
            // 
            this.Label_2.Location = new System.Drawing.Point(3, 53);
            this.Label_2.Name = "Label_2";
            this.Label_2.ReadOnly = true;
            this.Label_2.Size = new System.Drawing.Size(124, 21);
            this.Label_2.TabIndex = 4;
            this.Label_2.TabStop = false;
            // 
            // Label_3
            // 
            this.Label_3.Location = new System.Drawing.Point(3, 78);
            this.Label_3.Name = "Label_3";
            this.Label_3.ReadOnly = true;
            this.Label_3.Size = new System.Drawing.Size(124, 21);
            this.Label_3.TabIndex = 6;
            this.Label_3.TabStop = false;
            // 
            // Label_4
            // 
            this.Label_4.Location = new System.Drawing.Point(3, 103);
            this.Label_4.Name = "Label_4";
            this.Label_4.ReadOnly = true;
            this.Label_4.Size = new System.Drawing.Size(124, 21);
            this.Label_4.TabIndex = 8;
            this.Label_4.TabStop = false;
            // 
            // Label_5
            // 
            this.Label_5.Location = new System.Drawing.Point(3, 128);
            this.Label_5.Name = "Label_5";
            this.Label_5.ReadOnly = true;
            this.Label_5.Size = new System.Drawing.Size(124, 21);
            this.Label_5.TabIndex = 10;
            this.Label_5.TabStop = false;
            // 
            // Label_6
            // 
            this.Label_6.Location = new System.Drawing.Point(3, 153);
            this.Label_6.Name = "Label_6";
            this.Label_6.ReadOnly = true;
            this.Label_6.Size = new System.Drawing.Size(124, 21);
            this.Label_6.TabIndex = 12;
            this.Label_6.TabStop = false;
            // 
            // Label_7
            // 
            this.Label_7.Location = new System.Drawing.Point(3, 178);
            this.Label_7.Name = "Label_7";
            this.Label_7.ReadOnly = true;
            this.Label_7.Size = new System.Drawing.Size(124, 21);
            this.Label_7.TabIndex = 14;
            this.Label_7.TabStop = false;
            // 
            // Label_8
            // 
            this.Label_8.Location = new System.Drawing.Point(3, 203);
            this.Label_8.Name = "Label_8";
            this.Label_8.ReadOnly = true;
            this.Label_8.Size = new System.Drawing.Size(124, 21);
            this.Label_8.TabIndex = 16;
            this.Label_8.TabStop = false;
            // 
            // Label_9
            // 
            this.Label_9.Location = new System.Drawing.Point(3, 228);
            this.Label_9.Name = "Label_9";
            this.Label_9.ReadOnly = true;
            this.Label_9.Size = new System.Drawing.Size(124, 21);
            this.Label_9.TabIndex = 18;
            this.Label_9.TabStop = false;
            // 
            // Label_10
            // 
            this.Label_10.Location = new System.Drawing.Point(3, 253);
            this.Label_10.Name = "Label_10";
            this.Label_10.ReadOnly = true;
            this.Label_10.Size = new System.Drawing.Size(124, 21);
            this.Label_10.TabIndex = 20;
            this.Label_10.TabStop = false;
            // 
            // TextBox_CEName
            // 
            this.TextBox_CEName.Location = new System.Drawing.Point(174, 20);
            this.TextBox_CEName.Name = "TextBox_CEName";
            this.TextBox_CEName.Size = new System.Drawing.Size(140, 21);
            this.TextBox_CEName.TabIndex = 3;
            // 
            // GroupBox_Parameters
            // 
            this.GroupBox_Parameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBox_Parameters.Controls.Add(this.TLP_Parameters);
            this.GroupBox_Parameters.Controls.Add(this.PictureBox_Primitive);
            this.GroupBox_Parameters.Location = new System.Drawing.Point(12, 69);
            this.GroupBox_Parameters.Name = "GroupBox_Parameters";
            this.GroupBox_Parameters.Size = new System.Drawing.Size(848, 245);
            this.GroupBox_Parameters.TabIndex = 1;
            this.GroupBox_Parameters.TabStop = false;
            this.GroupBox_Parameters.Text = "参数表达式";
            // 
            // TLP_Parameters
            // 
            this.TLP_Parameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.TLP_Parameters.AutoScroll = true;
            this.TLP_Parameters.ColumnCount = 2;
            this.TLP_Parameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.TLP_Parameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TLP_Parameters.Controls.Add(this.TextBox_10, 1, 10);
            this.TLP_Parameters.Controls.Add(this.TextBox_4, 1, 4);
            this.TLP_Parameters.Controls.Add(this.TextBox_9, 1, 9);
            this.TLP_Parameters.Controls.Add(this.Label_9, 0, 9);
            this.TLP_Parameters.Controls.Add(this.TextBox_5, 1, 5);
            this.TLP_Parameters.Controls.Add(this.TextBox_8, 1, 8);
            this.TLP_Parameters.Controls.Add(this.Label_8, 0, 8);
            this.TLP_Parameters.Controls.Add(this.TextBox_6, 1, 6);
            this.TLP_Parameters.Controls.Add(this.TextBox_7, 1, 7);
            this.TLP_Parameters.Controls.Add(this.TextBox_3, 1, 3);
            this.TLP_Parameters.Controls.Add(this.Label_7, 0, 7);
            this.TLP_Parameters.Controls.Add(this.TextBox_2, 1, 2);
            this.TLP_Parameters.Controls.Add(this.TextBox_1, 1, 1);
            this.TLP_Parameters.Controls.Add(this.TextBox_0, 1, 0);
            this.TLP_Parameters.Controls.Add(this.Label_6, 0, 6);
            this.TLP_Parameters.Controls.Add(this.Label_1, 0, 1);
            this.TLP_Parameters.Controls.Add(this.Label_3, 0, 3);
            this.TLP_Parameters.Controls.Add(this.Label_4, 0, 4);
            this.TLP_Parameters.Controls.Add(this.Label_5, 0, 5);
            this.TLP_Parameters.Controls.Add(this.Label_2, 0, 2);
            this.TLP_Parameters.Controls.Add(this.Label_0, 0, 0);
            this.TLP_Parameters.Controls.Add(this.Label_10, 0, 10);
            this.TLP_Parameters.Location = new System.Drawing.Point(6, 20);
            this.TLP_Parameters.Name = "TLP_Parameters";
            this.TLP_Parameters.RowCount = 11;
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TLP_Parameters.Size = new System.Drawing.Size(484, 219);
            this.TLP_Parameters.TabIndex = 0;
            // 
            // ComboBox_SymbolKey
            // 
            this.ComboBox_SymbolKey.FormattingEnabled = true;
            this.ComboBox_SymbolKey.Location = new System.Drawing.Point(709, 20);
            this.ComboBox_SymbolKey.Name = "ComboBox_SymbolKey";
            this.ComboBox_SymbolKey.Size = new System.Drawing.Size(130, 20);
            this.ComboBox_SymbolKey.TabIndex = 9;
            // 
            // ComboBox_Purpose
            // 
            this.ComboBox_Purpose.FormattingEnabled = true;
            this.ComboBox_Purpose.Location = new System.Drawing.Point(355, 20);
            this.ComboBox_Purpose.Name = "ComboBox_Purpose";
            this.ComboBox_Purpose.Size = new System.Drawing.Size(130, 20);
            this.ComboBox_Purpose.TabIndex = 5;
            // 
            // ComboBox_GenericType
            // 
            this.ComboBox_GenericType.FormattingEnabled = true;
            this.ComboBox_GenericType.Location = new System.Drawing.Point(526, 20);
            this.ComboBox_GenericType.Name = "ComboBox_GenericType";
            this.ComboBox_GenericType.Size = new System.Drawing.Size(130, 20);
            this.ComboBox_GenericType.TabIndex = 7;
            // 
            // Label_GenericType
            // 
            this.Label_GenericType.AutoSize = true;
            this.Label_GenericType.Location = new System.Drawing.Point(491, 23);
            this.Label_GenericType.Name = "Label_GenericType";
            this.Label_GenericType.Size = new System.Drawing.Size(29, 12);
            this.Label_GenericType.TabIndex = 6;
            this.Label_GenericType.Text = "属型";
            // 
            // Label_SymbolKey
            // 
            this.Label_SymbolKey.AutoSize = true;
            this.Label_SymbolKey.Location = new System.Drawing.Point(662, 23);
            this.Label_SymbolKey.Name = "Label_SymbolKey";
            this.Label_SymbolKey.Size = new System.Drawing.Size(41, 12);
            this.Label_SymbolKey.TabIndex = 8;
            this.Label_SymbolKey.Text = "符号键";
            // 
            // Label_Purpose
            // 
            this.Label_Purpose.AutoSize = true;
            this.Label_Purpose.Location = new System.Drawing.Point(320, 23);
            this.Label_Purpose.Name = "Label_Purpose";
            this.Label_Purpose.Size = new System.Drawing.Size(29, 12);
            this.Label_Purpose.TabIndex = 4;
            this.Label_Purpose.Text = "用途";
            // 
            // TextBox_CEID
            // 
            this.TextBox_CEID.Location = new System.Drawing.Point(33, 20);
            this.TextBox_CEID.Name = "TextBox_CEID";
            this.TextBox_CEID.ReadOnly = true;
            this.TextBox_CEID.Size = new System.Drawing.Size(100, 21);
            this.TextBox_CEID.TabIndex = 1;
            // 
            // GroupBox_Parent
            // 
            this.GroupBox_Parent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBox_Parent.Controls.Add(this.TextBox_CEID);
            this.GroupBox_Parent.Controls.Add(this.TextBox_CEName);
            this.GroupBox_Parent.Controls.Add(this.ComboBox_SymbolKey);
            this.GroupBox_Parent.Controls.Add(this.Label_ID);
            this.GroupBox_Parent.Controls.Add(this.Label_Name);
            this.GroupBox_Parent.Controls.Add(this.Label_Purpose);
            this.GroupBox_Parent.Controls.Add(this.ComboBox_Purpose);
            this.GroupBox_Parent.Controls.Add(this.Label_SymbolKey);
            this.GroupBox_Parent.Controls.Add(this.ComboBox_GenericType);
            this.GroupBox_Parent.Controls.Add(this.Label_GenericType);
            this.GroupBox_Parent.Location = new System.Drawing.Point(12, 12);
            this.GroupBox_Parent.Name = "GroupBox_Parent";
            this.GroupBox_Parent.Size = new System.Drawing.Size(848, 51);
            this.GroupBox_Parent.TabIndex = 0;
            this.GroupBox_Parent.TabStop = false;
            this.GroupBox_Parent.Text = "父元素";
            // 
            // Label_ID
            // 
            this.Label_ID.AutoSize = true;
            this.Label_ID.Location = new System.Drawing.Point(10, 23);
            this.Label_ID.Name = "Label_ID";
            this.Label_ID.Size = new System.Drawing.Size(17, 12);
            this.Label_ID.TabIndex = 0;
            this.Label_ID.Text = "ID";
            // 
            // Label_Name
            // 
            this.Label_Name.AutoSize = true;
            this.Label_Name.Location = new System.Drawing.Point(139, 24);
            this.Label_Name.Name = "Label_Name";
            this.Label_Name.Size = new System.Drawing.Size(29, 12);
            this.Label_Name.TabIndex = 2;
            this.Label_Name.Text = "名字";
            // 
            // Form_GeometrySetDefinition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 626);
            this.Controls.Add(this.GroupBox_Parent);
            this.Controls.Add(this.GroupBox_Parameters);
            this.Controls.Add(this.DGV_GeometrySet);
            this.Name = "Form_GeometrySetDefinition";
            this.Text = "型集 ( GMSE )";
            this.Controls.SetChildIndex(this.Button_OK, 0);
            this.Controls.SetChildIndex(this.Button_Cancel, 0);
            this.Controls.SetChildIndex(this.Button_Apply, 0);
            this.Controls.SetChildIndex(this.DGV_GeometrySet, 0);
            this.Controls.SetChildIndex(this.GroupBox_Parameters, 0);
            this.Controls.SetChildIndex(this.GroupBox_Parent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_GeometrySet)).EndInit();
            this.DGV_GeometrySet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_ExtendedGeometrySet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Primitive)).EndInit();
            this.GroupBox_Parameters.ResumeLayout(false);
            this.TLP_Parameters.ResumeLayout(false);
            this.TLP_Parameters.PerformLayout();
            this.GroupBox_Parent.ResumeLayout(false);
            this.GroupBox_Parent.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// This is the main grid of the set's primitives. Its Tag is the element whose SubObjects
        /// it shows.
        /// </summary>
        private System.Windows.Forms.DataGridView DGV_GeometrySet;
        private System.Windows.Forms.PictureBox PictureBox_Primitive;
        private System.Windows.Forms.TextBox TextBox_0;
        private System.Windows.Forms.TextBox TextBox_1;
        private System.Windows.Forms.TextBox TextBox_2;
        private System.Windows.Forms.TextBox TextBox_3;
        private System.Windows.Forms.TextBox TextBox_4;
        private System.Windows.Forms.TextBox TextBox_5;
        private System.Windows.Forms.TextBox TextBox_6;
        private System.Windows.Forms.TextBox TextBox_7;
        private System.Windows.Forms.TextBox TextBox_8;
        private System.Windows.Forms.TextBox TextBox_9;
        private System.Windows.Forms.TextBox TextBox_10;
        /// <summary>
        /// The caption fields named Label_n are TextBox controls that are ReadOnly with TabStop
        /// off. Their caption text can be selected but not edited or tabbed into.
        /// </summary>
        private System.Windows.Forms.TextBox Label_0;
        private System.Windows.Forms.TextBox Label_1;
        private System.Windows.Forms.TextBox Label_2;
        private System.Windows.Forms.TextBox Label_3;
        private System.Windows.Forms.TextBox Label_4;
        private System.Windows.Forms.TextBox Label_5;
        private System.Windows.Forms.TextBox Label_6;
        private System.Windows.Forms.TextBox Label_7;
        private System.Windows.Forms.TextBox Label_8;
        private System.Windows.Forms.TextBox Label_9;
        private System.Windows.Forms.TextBox Label_10;
        /// <summary>
        /// This column is created in AddOrRemoveGoDownColumn, not in InitializeComponent, and sits
        /// at column index 8 of the main grid.
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn Column_GoDown;
        private System.Windows.Forms.TextBox TextBox_CEName;
        /// <summary>
        /// This grid shows one primitive's sub-objects. It is hidden unless a set is open, and its
        /// visibility decides which grid ActiveRow reads.
        /// </summary>
        private System.Windows.Forms.DataGridView DGV_ExtendedGeometrySet;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column_ExType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ExName;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column_ExRepresentation;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ExLowerDrawingLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ExUpperDrawingLevel;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column_ExObstruction;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_ExTubeFlag;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_ExCentrelineFlag;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Name;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column_Representation;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_LowerDrawingLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_UpperDrawingLevel;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column_Obstruction;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_TubeFlag;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_CentrelineFlag;
        private System.Windows.Forms.GroupBox GroupBox_Parameters;
        private System.Windows.Forms.TableLayoutPanel TLP_Parameters;
        /// <summary>
        /// Its list follows the selected generic type. ComboBox_GenericType_SelectedValueChanged
        /// replaces the list when the user picks another type.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboBox_SymbolKey;
        private System.Windows.Forms.ComboBox ComboBox_Purpose;
        private System.Windows.Forms.ComboBox ComboBox_GenericType;
        private System.Windows.Forms.Label Label_GenericType;
        private System.Windows.Forms.Label Label_SymbolKey;
        private System.Windows.Forms.Label Label_Purpose;
        /// <summary>
        /// This box is read-only. It is bound to the Id of whichever set the main or nested grid is
        /// showing.
        /// </summary>
        private System.Windows.Forms.TextBox TextBox_CEID;
        private System.Windows.Forms.GroupBox GroupBox_Parent;
        private System.Windows.Forms.Label Label_Name;
        private System.Windows.Forms.Label Label_ID;
    }
}
