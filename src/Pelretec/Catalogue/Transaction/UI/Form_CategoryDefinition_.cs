/*
 * Shows a dialog that either creates a category under a parent or edits an existing one, and can
 * also copy a category from a template database. On the custom tab, text boxes and combo boxes
 * bind to the element being built. For an edit, that element is a clone, so the project node
 * changes only when Apply runs. The dialog has four reference pickers: property definition set,
 * port set, geometry set and detail text. Each picker has four modes (use, create, current
 * element, not specified) and they all share one grid, driven by whichever picker was entered
 * last. Apply first runs UpdateModel to turn the picker state into references or new sub-objects,
 * then creates or modifies the node through CommonTransInterface. Project change events rebuild
 * the clone while the dialog is open.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using NHibernate;
using NHibernate.Cfg;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using NodeChangeEvent = Pelretec.FrameWork.NodeChangeEvent;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.CommonTransaction;

namespace Pelretec.Catalogue.Transaction.UI
{
    /// <summary>
    /// 设置各种属性引用
    /// </summary>
    public partial class Form_CategoryDefinition : Form
    {
        /// <summary>
        /// 设置操作元素对话框
        /// </summary>
        /// <param name="theOperatingElement">操作目标</param>
        /// <param name="theParentElement">操作目标的父对象</param>
        public Form_CategoryDefinition(
            NodeObject theOperatingElement, 
            NodeObject theParentElement)
        {
            InitializeComponent();
            SetOperatingElement(theOperatingElement, theParentElement);//初始化对话框

            // This must run after SetOperatingElement, because the bindings it makes read
            // OperatingCategory, which stays null until OperatingElement is set.
            InitializeComponent2();
            AttachNodeChangedEvent();//注册属性修改事件
            // Detaching on close pairs with the attach above, so the project's change event stops
            // calling into a closed form.
            FormClosing += new FormClosingEventHandler(Form_CategoryDefinition_FormClosing);
        }

        void Form_CategoryDefinition_FormClosing(object sender, FormClosingEventArgs e)
        {
            DettachNodeChangedEvent(); //注销属性修改事件
        }
        #region 初始化对话框：
        /// <summary>
        /// 初始化OperatingElement的克隆体
        /// </summary>
        /// <param name="theOperatingElement"></param>
        private void SetOperatingElement(
            NodeObject theOperatingElement,
            NodeObject theParentElement)
        {
            // A node with no owner is treated as new and is edited directly, then created under
            // theParentElement. An owned node is being modified: its owner becomes the parent,
            // theParentElement is ignored, and the form works on a clone.
            if (theOperatingElement.Owner == null)//这是新建情形
            {
                IsEditMode = false;
                ParentElement = theParentElement;
                OperatingElement = theOperatingElement;
            }
            else//这是修改情形
            {
                IsEditMode = true;
                ParentElement = theOperatingElement.Owner;
                SourceOperatingElement = theOperatingElement;
                OperatingElement = SourceOperatingElement.Clone() as NodeObject;
            }
            // The controls bound to the previous clone are bound to this one (none are bound yet
            // on the first call), so edits reach the source only through Apply.
            foreach (Control control in new Control[] { TextBox_Name, TextBox_Description, TextBox_ConnectionType, TextBox_Standard, TextBox_DataSet,
                TextBox_PortSet, TextBox_GeometryModelSet, TextBox_DetailText, ComboBox_Purpose, ComboBox_GenericType, ComboBox_SymbolKey })
            {
                // The bindings are copied into a new list first, because the loop removes items
                // from control.DataBindings while it walks them.
                foreach (Binding binding in new ArrayList(control.DataBindings))
                {
                    // Mono's Remove leaves the binding on the control's Validating event: it writes no more.
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                    control.DataBindings.Remove(binding);
                    // The new binding keeps the old control property, data member and null value,
                    // and changes only the data source. For example, TextBox_Name's Text-to-Name
                    // binding is rebuilt against the new OperatingCategory.
                    control.DataBindings.Add(new Binding(binding.PropertyName, OperatingCategory, binding.BindingMemberInfo.BindingField) { DataSourceNullValue = binding.DataSourceNullValue });
                }
            }
        }

        public void AttachNodeChangedEvent()
        {
            FrameWork.Application.Instance().ActiveProject.ChangedEvent.Attach(
                new NodeChangeEvent.NotifyNodeChanged(OnPropertyChanged)); //注册属性修改事件
        }

        public void DettachNodeChangedEvent()
        {
            FrameWork.Application.Instance().ActiveProject.ChangedEvent.Dettach(
                new NodeChangeEvent.NotifyNodeChanged(OnPropertyChanged)); //注销属性修改事件
        }

        /// <summary>
        /// 当某些属性发生改变时重新获取该操作对象并初始化对话框
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="list"></param>
        public void OnPropertyChanged(NodeChangeEvent.NodeChangedEventType eventType, IList<NodeObject> list)
        {
            try
            {
                // SourceOperatingElement is the project node the clone was taken from. If it is
                // among the changed nodes, a delete closes the dialog, and any other change takes
                // a fresh clone, which discards edits not yet applied.
                if (list.IndexOf(SourceOperatingElement) >= 0) //如果当前对象包含在更改集合当中
                {
                    if (eventType == NodeChangeEvent.NodeChangedEventType.DELETE_NODE)
                    {
                        this.Close();
                    }
                    else
                    {
                        SetOperatingElement(SourceOperatingElement, null);
                    }
                }
                else
                {
                    // Otherwise each changed node is matched by Id against the clone's direct
                    // sub-objects. The first match re-clones and returns, so one event causes at
                    // most one rebuild.
                    foreach (NodeObject nodeObj in list)
                    {
                        foreach (NodeObject obj in OperatingElement.SubObjects)
                        {
                            if (obj.Id == nodeObj.Id)
                            {
                                SetOperatingElement(SourceOperatingElement, null);
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

/// <summary>
/// 在OperatingElement的克隆体上进行操作
/// </summary>
        private void InitializeComponent2()
        {
            try
            {
                // All four reference boxes start at index 1, the create mode. Their items are 0
                // use from the grid, 1 create, 2 current element and 3 not specified. No handler
                // runs here, because the handlers are attached at the end of this method and
                // ActiveComboBox is still null.
                ComboBox_DataSet.SelectedIndex = 1;
                ComboBox_PortSet.SelectedIndex = 1;
                ComboBox_GeometryModelSet.SelectedIndex = 1;
                ComboBox_DetailText.SelectedIndex = 1;

                // These bindings use the default update mode, so each text box writes its value
                // into the named OperatingCategory property when the control validates.
                TextBox_Name.DataBindings.Add(new Binding("Text", OperatingCategory, "Name"));
                TextBox_Description.DataBindings.Add(new Binding("Text", OperatingCategory, "Description"));
                TextBox_ConnectionType.DataBindings.Add(new Binding("Text", OperatingCategory, "Cconnect"));
                TextBox_Standard.DataBindings.Add(new Binding("Text", OperatingCategory, "Cstandard"));
                TextBox_DataSet.DataBindings.Add(new Binding("Text", OperatingCategory, "Dtref"));
                TextBox_PortSet.DataBindings.Add(new Binding("Text", OperatingCategory, "Ptref"));
                TextBox_GeometryModelSet.DataBindings.Add(new Binding("Text", OperatingCategory, "Gmref"));
                TextBox_DetailText.DataBindings.Add(new Binding("Text", OperatingCategory, "Cdetail"));

                // The purposes offered depend on two things: the purpose of the parent element and
                // the element type of the element being edited.
                ElementType originalElementType = ElementTypeManager.Instance.GetElementType(OperatingElement);
                ElementPurposeManager mgr = ParagonConfiguration.Instance.ElementPurposeMgr;
                ElementPurpose parentElementPurpose = mgr.GetPurpose(ParentElement);

                //查询得到RuleList
                List<ElementPurpose> purposeList = mgr.GetPermissiblePurposes(parentElementPurpose, originalElementType);
                // If no purpose is permitted, the Purpose box gets no data source and no binding,
                // so the category's purpose is not edited here.
                if (purposeList.Count > 0)
                {
                    this.ComboBox_Purpose.DataSource = purposeList;
                    this.ComboBox_Purpose.ValueMember = "PurposeName";
                    // The binding is added after DataSource and ValueMember, so SelectedValue
                    // carries the chosen item's PurposeName. DataSourceNullValue writes null back
                    // when nothing is selected.
                    this.ComboBox_Purpose.DataBindings.Add(new Binding("SelectedValue", OperatingCategory, ElementPurposeManager.PurposePropertyName) { DataSourceNullValue = null });
                }
                //查询得到GenericTypes
                List<GenericType> genericTypes = ParagonConfiguration.Instance.GenericGroupForPiping.GenericTypeList;
                if (genericTypes.Count > 0)
                {
                    ComboBox_GenericType.DataSource = genericTypes;
                    ComboBox_GenericType.ValueMember = "Name";
                    ComboBox_GenericType.DataBindings.Add(new Binding("SelectedValue", OperatingCategory, "GType") { DataSourceNullValue = null });
                }

                // The symbol key list is filled from whichever generic type is selected at this
                // point. If no type is selected, or the type has no keys, the box stays unbound.
                GenericType genericType = ComboBox_GenericType.SelectedItem as GenericType;
                if (genericType != null && genericType.SymbolKeyList.Count > 0)
                {
                    ComboBox_SymbolKey.DataSource = genericType.SymbolKeyList;
                    ComboBox_SymbolKey.ValueMember = "Name";
                    ComboBox_SymbolKey.DataBindings.Add(new Binding("SelectedValue", OperatingCategory, "Skey") { DataSourceNullValue = null });
                }

                // These handlers are attached only after the initial SelectedIndex assignments
                // above, so those assignments never trigger them.
                ComboBox_GenericType.SelectedValueChanged+=
                    new EventHandler(ComboBox_GenericType_SelectedValueChanged);
                ComboBox_DataSet.Enter += new EventHandler(ComboBox_DataSet_Enter);
                ComboBox_PortSet.Enter += new EventHandler(ComboBox_PortSet_Enter);
                ComboBox_GeometryModelSet.Enter += new EventHandler(ComboBox_GeometryModelSet_Enter);
                ComboBox_DetailText.Enter += new EventHandler(ComboBox_DetailText_Enter);
                ComboBox_DataSet.SelectedIndexChanged += new EventHandler(ComboBox_DataSet_SelectedIndexChanged);
                ComboBox_PortSet.SelectedIndexChanged += new EventHandler(ComboBox_PortSet_SelectedIndexChanged);
                ComboBox_GeometryModelSet.SelectedIndexChanged += new EventHandler(ComboBox_GeometryModelSet_SelectedIndexChanged);
                ComboBox_DetailText.SelectedIndexChanged += new EventHandler(ComboBox_DetailText_SelectedIndexChanged);
                // RowEnter copies the grid's current row into whichever reference box is active.
                DGV_DataReferences.RowEnter += new DataGridViewCellEventHandler(DGV_DataReferences_RowEnter);
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// Only the symbol key list is swapped, and the Skey binding made at startup stays in
        /// place. When the new type has no keys, or nothing is selected, the previous list remains.
        /// </summary>
        void ComboBox_GenericType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                GenericType genericType = ComboBox_GenericType.SelectedItem as GenericType;
                if (genericType != null && genericType.SymbolKeyList.Count > 0)
                {
                    ComboBox_SymbolKey.DataSource = genericType.SymbolKeyList;
                    ComboBox_SymbolKey.ValueMember = "Name";
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// Entering a box makes it the target for the shared grid and the handlers, and records its
        /// index as the point to revert to. In use mode the grid is reloaded with this box's list.
        /// The id is saved first because loading the grid can move the current row, and RowEnter
        /// would then overwrite CurrentDataSet. SetCurrentRow puts the saved id back.
        /// </summary>
        void ComboBox_DataSet_Enter(object sender, EventArgs e)
        {
            ActiveComboBox = ComboBox_DataSet;
            LastSelectedIndex = ActiveComboBox.SelectedIndex;
            if (ActiveComboBox.SelectedIndex == 0)
            {
                ObjectId curElementId = CurrentDataSet;
                ComboBox_DataSet_SelectedIndexChanged(ActiveComboBox, EventArgs.Empty);
                SetCurrentRow(curElementId);
            }
        }

        /// <summary>
        /// This follows the same steps as ComboBox_DataSet_Enter, but for the detail-text reference
        /// and its id.
        /// </summary>
        void ComboBox_DetailText_Enter(object sender, EventArgs e)
        {
            ActiveComboBox = ComboBox_DetailText;
            LastSelectedIndex = ActiveComboBox.SelectedIndex;
            if (ActiveComboBox.SelectedIndex == 0)
            {
                ObjectId curElementId = CurrentDetailText;
                ComboBox_DetailText_SelectedIndexChanged(ActiveComboBox, EventArgs.Empty);
                SetCurrentRow(curElementId);
            }
        }

        /// <summary>
        /// This follows the same steps as ComboBox_DataSet_Enter, but for the geometry-set
        /// reference and its id.
        /// </summary>
        void ComboBox_GeometryModelSet_Enter(object sender, EventArgs e)
        {
            ActiveComboBox = ComboBox_GeometryModelSet;
            LastSelectedIndex = ActiveComboBox.SelectedIndex;
            if (ActiveComboBox.SelectedIndex == 0)
            {
                ObjectId curElementId = CurrentGeometryModelSet;
                ComboBox_GeometryModelSet_SelectedIndexChanged(ActiveComboBox, EventArgs.Empty);
                SetCurrentRow(curElementId);
            }
        }

        /// <summary>
        /// This follows the same steps as ComboBox_DataSet_Enter, but for the port-set reference
        /// and its id.
        /// </summary>
        void ComboBox_PortSet_Enter(object sender, EventArgs e)
        {
            ActiveComboBox = ComboBox_PortSet;
            LastSelectedIndex = ActiveComboBox.SelectedIndex;
            if (ActiveComboBox.SelectedIndex == 0)
            {
                ObjectId curElementId = CurrentPortSet;
                ComboBox_PortSet_SelectedIndexChanged(ActiveComboBox, EventArgs.Empty);
                SetCurrentRow(curElementId);
            }
        }


        /// <summary>
        /// The handler reads ActiveComboBox rather than sender, so it does nothing until some
        /// reference box has been entered. Each case sets three things: the grid's data source, the
        /// chosen id and whether the text box can be edited.
        /// </summary>
        void ComboBox_DataSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ActiveComboBox == null)
                {
                    return;
                }

                MaterialText materialText;
                ObjectId curElementId;
                switch (ActiveComboBox.SelectedIndex)
                {
                    // In use mode the grid lists the property definition sets. The text box is
                    // read-only because its name comes from whichever row is entered.
                    case 0:
                        curElementId = CurrentDataSet;
                        DGV_DataReferences.DataSource = ParagonConfiguration.Instance.ReferenceData.PropertyDefinitionSets;
                        TextBox_DataSet.ReadOnly = true;

                        // The flag is set only after a failed current-element choice. For example,
                        // the box is in use mode with id X and the user picks index 2 while the
                        // active object is not a MaterialText. The revert sets index 0, which
                        // re-enters this handler, reloads the grid, clears the flag and reselects
                        // the row for X.
                        if (Reenter_ComboBox_DataSet)
                        {
                            Reenter_ComboBox_DataSet = false;
                            if (curElementId != null)
                            {
                                SetCurrentRow(curElementId);
                            }
                        }
                        break;
                    // Create mode clears the chosen id and makes the text box editable. Whatever
                    // name is typed there becomes the name of the new set that UpdateModel adds.
                    case 1:
                        DGV_DataReferences.DataSource = null;
                        CurrentDataSet = null;
                        TextBox_DataSet.Text = null;
                        TextBox_DataSet.ReadOnly = false;
                        break;
                    // Current-element mode takes the application's active object, but only if it
                    // is a MaterialText.
                    case 2:
                        DGV_DataReferences.DataSource = null;
                        materialText = FrameWork.Application.Instance().ActiveObject as MaterialText;
                        if (materialText == null)
                        {
                            MessageBox.Show(this,
                                "当前元素不是一个属性定义集。要进行此操作，请选择一个属性定义集作为当前元素。",
                                "错误",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                            // Assigning the previous index below fires this handler again for that
                            // index, so the old mode's grid and text box come back before this
                            // outer call continues.
                            Reenter_ComboBox_DataSet = true;

                            // LastSelectedIndex still holds this box's index from before this
                            // change, because it is set when the box is entered and updated only
                            // at the end of the handler.
                            ActiveComboBox.SelectedIndex = LastSelectedIndex;
                        }
                        else
                        {
                            CurrentDataSet = materialText.Id;
                            TextBox_DataSet.Text = materialText.Name;
                            TextBox_DataSet.ReadOnly = true;
                        }
                        break;
                    // Not-specified mode clears the id, which makes UpdateModel write a null
                    // reference, and locks the text box.
                    case 3:
                        DGV_DataReferences.DataSource = null;
                        CurrentDataSet = null;
                        TextBox_DataSet.Text = null;
                        TextBox_DataSet.ReadOnly = true;
                        break;
                }

                // After a revert this holds the restored index, not the rejected one, so a second
                // failure goes back to the same place.
                LastSelectedIndex = ActiveComboBox.SelectedIndex;
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// This handler follows the same four-mode pattern as the data-set handler. Use mode lists
        /// the point port sets, and current-element mode accepts only a GTPortSet.
        /// </summary>
        void ComboBox_PortSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ActiveComboBox == null)
                {
                    return;
                }

                GTPortSet portSet;
                ObjectId curElementId;
                switch (ActiveComboBox.SelectedIndex)
                {
                    case 0:
                        curElementId = CurrentPortSet;
                        DGV_DataReferences.DataSource = ParagonConfiguration.Instance.ReferenceData.PointPortSets;
                        TextBox_PortSet.ReadOnly = true;

                        if (Reenter_ComboBox_PortSet)
                        {
                            Reenter_ComboBox_PortSet = false;
                            if (curElementId != null)
                            {
                                SetCurrentRow(curElementId);
                            }
                        }
                        break;
                    case 1:
                        DGV_DataReferences.DataSource = null;
                        CurrentPortSet = null;
                        TextBox_PortSet.Text = null;
                        TextBox_PortSet.ReadOnly = false;
                        break;
                    case 2:
                        DGV_DataReferences.DataSource = null;
                        portSet = FrameWork.Application.Instance().ActiveObject as GTPortSet;
                        if (portSet == null)
                        {
                            System.Windows.Forms.MessageBox.Show(this,
                                "当前元素不是一个端口集。要进行此操作，请选择一个端口集作为当前元素。",
                                "错误",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                            // As in the data-set handler, the revert below re-enters this handler
                            // with the old index, and case 0 then clears this flag and reselects
                            // the saved port set.
                            Reenter_ComboBox_PortSet = true;

                            ActiveComboBox.SelectedIndex = LastSelectedIndex;
                        }
                        else
                        {
                            CurrentPortSet = portSet.Id;
                            TextBox_PortSet.Text = portSet.Name;
                            TextBox_PortSet.ReadOnly = true;
                        }
                        break;
                    case 3:
                        DGV_DataReferences.DataSource = null;
                        CurrentPortSet = null;
                        TextBox_PortSet.Text = null;
                        TextBox_PortSet.ReadOnly = true;
                        break;
                }

                LastSelectedIndex = ActiveComboBox.SelectedIndex;
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// This handler follows the same four-mode pattern for the geometry-set reference. Use mode
        /// lists PlusGeometrySets, and current-element mode accepts only a GeometrySet.
        /// </summary>
        void ComboBox_GeometryModelSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ActiveComboBox == null)
                {
                    return;
                }

                GeometrySet geometryModelSet;
                ObjectId curElementId;
                switch (ActiveComboBox.SelectedIndex)
                {
                    case 0:
                        curElementId = CurrentGeometryModelSet;
                        DGV_DataReferences.DataSource = ParagonConfiguration.Instance.ReferenceData.PlusGeometrySets;
                        TextBox_GeometryModelSet.ReadOnly = true;

                        if (Reenter_ComboBox_GeometryModelSet)
                        {
                            Reenter_ComboBox_GeometryModelSet = false;
                            if (curElementId != null)
                            {
                                SetCurrentRow(curElementId);
                            }
                        }
                        break;
                    case 1:
                        DGV_DataReferences.DataSource = null;
                        CurrentGeometryModelSet = null;
                        TextBox_GeometryModelSet.Text = null;
                        TextBox_GeometryModelSet.ReadOnly = false;
                        break;
                    case 2:
                        DGV_DataReferences.DataSource = null;
                        geometryModelSet = FrameWork.Application.Instance().ActiveObject as GeometrySet;
                        if (geometryModelSet == null)
                        {
                            MessageBox.Show(this,
                                "当前元素不是一个型集。要进行此操作，请选择一个型集作为当前元素。",
                                "错误",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                            Reenter_ComboBox_GeometryModelSet = true;

                            ActiveComboBox.SelectedIndex = LastSelectedIndex;
                        }
                        else
                        {
                            CurrentGeometryModelSet = geometryModelSet.Id;
                            TextBox_GeometryModelSet.Text = geometryModelSet.Name;
                            TextBox_GeometryModelSet.ReadOnly = true;
                        }
                        break;
                    case 3:
                        DGV_DataReferences.DataSource = null;
                        CurrentGeometryModelSet = null;
                        TextBox_GeometryModelSet.Text = null;
                        TextBox_GeometryModelSet.ReadOnly = true;
                        break;
                }

                LastSelectedIndex = ActiveComboBox.SelectedIndex;
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// This handler follows the same four-mode pattern for the detail-text reference. Use mode
        /// lists DetailTexts, and current-element mode accepts only a DetailText.
        /// </summary>
        void ComboBox_DetailText_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ActiveComboBox == null)
                {
                    return;
                }

                DetailText detailText;
                ObjectId curElementId;
                switch (ActiveComboBox.SelectedIndex)
                {
                    case 0:
                        curElementId = CurrentDetailText;
                        DGV_DataReferences.DataSource = ParagonConfiguration.Instance.ReferenceData.DetailTexts;
                        TextBox_DetailText.ReadOnly = true;

                        if (Reenter_ComboBox_DetailText)
                        {
                            Reenter_ComboBox_DetailText = false;
                            if (curElementId != null)
                            {
                                SetCurrentRow(curElementId);
                            }
                        }
                        break;
                    case 1:
                        DGV_DataReferences.DataSource = null;
                        CurrentDetailText = null;
                        TextBox_DetailText.Text = null;
                        TextBox_DetailText.ReadOnly = false;
                        break;
                    case 2:
                        DGV_DataReferences.DataSource = null;
                        detailText = FrameWork.Application.Instance().ActiveObject as DetailText;
                        if (detailText == null)
                        {
                            MessageBox.Show(this,
                                "当前元素不是一个详细文本。要进行此操作，请选择一个详细文本作为当前元素。",
                                "错误",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                            Reenter_ComboBox_DetailText = true;

                            ActiveComboBox.SelectedIndex = LastSelectedIndex;
                        }
                        else
                        {
                            CurrentDetailText = detailText.Id;
                            TextBox_DetailText.Text = detailText.Name;
                            TextBox_DetailText.ReadOnly = true;
                        }
                        break;
                    case 3:
                        DGV_DataReferences.DataSource = null;
                        CurrentDetailText = null;
                        TextBox_DetailText.Text = null;
                        TextBox_DetailText.ReadOnly = true;
                        break;
                }
                LastSelectedIndex = ActiveComboBox.SelectedIndex;
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// A row change matters only while the active box is in use mode. In that case the row's
        /// node id and name go to whichever reference that box controls.
        /// </summary>
        void DGV_DataReferences_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (ActiveComboBox == null)
                {
                    return;
                }
                if (ActiveComboBox.SelectedIndex != 0)
                {
                    return;
                }

                // Every grid source set in this file is a reference collection, and its rows are
                // read here as NodeObject for their Id and Name.
                DataGridViewRow row = DGV_DataReferences.Rows[e.RowIndex];
                if (ActiveComboBox == ComboBox_DataSet)
                {
                    CurrentDataSet = (row.DataBoundItem as NodeObject).Id;
                    TextBox_DataSet.Text = (row.DataBoundItem as NodeObject).Name;
                }
                else if (ActiveComboBox == ComboBox_PortSet)
                {
                    CurrentPortSet = (row.DataBoundItem as NodeObject).Id;
                    TextBox_PortSet.Text = (row.DataBoundItem as NodeObject).Name;
                }
                else if (ActiveComboBox == ComboBox_GeometryModelSet)
                {
                    CurrentGeometryModelSet = (row.DataBoundItem as NodeObject).Id;
                    TextBox_GeometryModelSet.Text = (row.DataBoundItem as NodeObject).Name;
                }
                else if (ActiveComboBox == ComboBox_DetailText)
                {
                    CurrentDetailText = (row.DataBoundItem as NodeObject).Id;
                    TextBox_DetailText.Text = (row.DataBoundItem as NodeObject).Name;
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        private void UpdateModel()
        {
            try
            {
                // In "create" mode a new set, named from the text box and given its type code, is
                // added as a sub-object of the category when it is created. Otherwise the
                // reference is set from the chosen id, which is null in "none" mode and so clears it.
                if (ComboBox_DataSet.SelectedIndex == 1 && ShouldCreateElement)//创建
                {
                    DataSet newDataSet = new DataSet();
                    newDataSet.Type = "DTSE";
                    newDataSet.Name = TextBox_DataSet.Text;
                    OperatingCategory.AddSub(newDataSet);
                }
                else
                {
                    // In edit mode, or after the first Apply, ShouldCreateElement is false. Index
                    // 1 then lands here with the id that case 1 set to null, so the reference is
                    // cleared and no set is created.
                    OperatingCategory.Dtref = CurrentDataSet;
                }

                if (ComboBox_PortSet.SelectedIndex == 1 && ShouldCreateElement)//创建
                {
                    GTPortSet newGTPortSet = new GTPortSet();
                    newGTPortSet.Type = "PTSE";
                    newGTPortSet.Name = TextBox_PortSet.Text;
                    OperatingCategory.AddSub(newGTPortSet);
                }
                else
                {
                    OperatingCategory.Ptref = CurrentPortSet;
                }

                if (ComboBox_GeometryModelSet.SelectedIndex == 1 && ShouldCreateElement)//创建
                {
                    GeometrySet newGeometrySet = new GeometrySet();
                    newGeometrySet.Type = "GMSE";
                    newGeometrySet.Name = TextBox_GeometryModelSet.Text;
                    OperatingCategory.AddSub(newGeometrySet);
                }
                else
                {
                    OperatingCategory.Gmref = CurrentGeometryModelSet;
                }

                if (ComboBox_DetailText.SelectedIndex == 1 && ShouldCreateElement)//创建
                {
                    DetailText newDetailText = new DetailText();
                    newDetailText.Type = "SDTE";
                    newDetailText.Name = TextBox_DetailText.Text;
                    OperatingCategory.AddSub(newDetailText);
                }
                else
                {
                    OperatingCategory.Cdetail = CurrentDetailText;
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }
        /// <summary>
        /// Apply works in one of two ways depending on the open tab. On the custom tab it creates
        /// or modifies the category. On the template tab it copies the selected template category.
        /// </summary>
        private void Button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                // Index 1 is the custom-category page, because the designer adds tabPage2, the
                // template page, first. That also makes the template page the one shown when the
                // form opens.
                if (this.tabControl1.SelectedIndex == 1)
                {
                    this.UpdateModel();
                    if (ShouldCreateElement)//创建
                    {
                        CommonTransInterface.CreateNodeToParent(OperatingElement, ParentElement, false);
                        // Setting this makes ShouldCreateElement false, so a later Apply goes
                        // through ModifyNodeBy and does not create a second node.
                        IsElementSaved = true;
                        SetOperatingElement(OperatingElement, null);//防止被第二次点击
                    }
                    else
                    {
                        CommonTransInterface.ModifyNodeBy(SourceOperatingElement, OperatingElement, false);
                    }
                }
                else
                {
                    //通过模板创建
                    TreeNode selectedNode = this.treeView1.SelectedNode;
                    // Only category nodes carry the CATE tag, so selecting a section, or selecting
                    // nothing, leads to the message below.
                    if(selectedNode != null && selectedNode.Tag as string == PdmsTypeManager.CATE)
                    {
                        NodeObject cate = cateDict[selectedNode];
                        NodeObject theParent = Pelretec.FrameWork.Application.Instance().ActiveObject;
                        if(theParent!= null && theParent.Type == PdmsTypeManager.SECT)
                        {
                            // The template category is copied under the active section, passing
                            // the section's current sub-object count as the position. For example,
                            // a section with 3 sub-objects gives position 3.
                            CommonTransInterface.CopyNodeToParent(cate, theParent, theParent.SubObjects.Count);
                        }
                        else
                        {
                            //弹出提示框让用户选中具体的结构
                            MessageBox.Show("xxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
                        }
                    }
                    else
                    {
                        MessageBox.Show("请选择具体的类别");
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors here are reported at the eAssert level, unlike the plain
                // ErrorManager.Error calls elsewhere in this form.
                ErrorManager.Error(exp, ErrorManager.eAssert);
            }
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Apply catches its own exceptions, so the form closes even when applying has reported an
        /// error.
        /// </summary>
        private void Button_OK_Click(object sender, EventArgs e)
        {
            this.Button_Apply_Click(sender, e);
            this.Button_Cancel_Click(sender, e);
        }
        #endregion

        /// <summary>
        /// The rows are scanned in order, and the first row whose node Id equals the given id
        /// becomes current through its first cell, which raises RowEnter and writes that id back.
        /// If no row matches, the grid is left as it was.
        /// </summary>
        void SetCurrentRow(ObjectId curElementId)
        {
            foreach (DataGridViewRow row in DGV_DataReferences.Rows)
            {
                if ((row.DataBoundItem as NodeObject).Id == curElementId)
                {
                    DGV_DataReferences.CurrentCell = row.Cells[0];
                    break;
                }
            }
        }

        #region 数据成员及属性
        /// <summary>
        /// This is static, so every instance of the form shares one accessor to the template
        /// database. It is built on the first Load and reused from then on.
        /// </summary>
        private static PelretecAccessor m_acc;
        /// <summary>
        /// Maps each category node in the template tree to the template Category it shows. Apply
        /// uses it to find what to copy, and it is filled once per form instance.
        /// </summary>
        Dictionary<TreeNode, NodeObject> cateDict = new Dictionary<TreeNode,NodeObject>();
        private NodeObject ParentElement;			//记录创建当前元素或者被操作元素的父元素
        private NodeObject SourceOperatingElement;	//记录被修改对象
        private NodeObject OperatingElement;		//记录克隆体
        /// <summary>
        /// The reference box entered most recently. All four SelectedIndexChanged handlers, and
        /// RowEnter, act on this box rather than on their sender.
        /// </summary>
        private ComboBox ActiveComboBox=null;		//刚刚入口的ComboBox
        /// <summary>
        /// A single value for all four boxes, set to the entered box's index on Enter and updated at
        /// the end of each SelectedIndexChanged handler.
        /// </summary>
        private int LastSelectedIndex = -1;			//记录上次处于激活的ComboBox中的选择索引

        /// <summary>
        /// These ids are set by use mode (from grid rows) and by current-element mode. Create and
        /// not-specified modes set them to null, and UpdateModel writes them to the category's
        /// references.
        /// </summary>
        private ObjectId CurrentDataSet = null;		//记录当前元素是否属于用户的DataSet
        private ObjectId CurrentPortSet = null;		//记录当前元素是否属于用户的PortSet
        private ObjectId CurrentGeometryModelSet = null;//记录当前元素是否属于用户的GeometrySet
        private ObjectId CurrentDetailText = null;	//记录当前元素是否属于用户的DetailText

        /// <summary>
        /// Each flag is set when a current-element choice fails and its box reverts. Case 0 of the
        /// matching handler consumes it once to reselect the saved row.
        /// </summary>
        private bool Reenter_ComboBox_DataSet = false;//是否重新进入ComboBox_DataSet
        private bool Reenter_ComboBox_PortSet = false;//是否重新进入ComboBox_PortSet
        private bool Reenter_ComboBox_GeometryModelSet = false;//是否重新进入ComboBox_GeometryModelSet
        private bool Reenter_ComboBox_DetailText = false;//是否重新进入ComboBox_DetailText

        /// <summary>
        /// Edit mode holds an owned node that was cloned, and Apply modifies it. Otherwise the
        /// element is new, and the first Apply creates it.
        /// </summary>
        private bool IsEditMode = false;			//是否处于属性编辑模式
        private bool IsElementSaved = false;		//记录OperatingElement是否已经创建到当前项目中

        /// <summary>
        /// This is null when OperatingElement is not a Category. It is the data source of every
        /// property binding and the target of UpdateModel.
        /// </summary>
        private Category OperatingCategory
        {
            get { return OperatingElement as Category; }
        }
		
        /// <summary>
        /// True only for a new element before its first successful Apply. It decides both
        /// UpdateModel's create branches and which transaction Apply calls.
        /// </summary>
        private bool ShouldCreateElement
        {
            get { return !IsElementSaved && !IsEditMode; }
        }
        #endregion

        /// <summary>
        /// On load the form opens the template database once per process and fills the template
        /// tree once per form.
        /// </summary>
        private void Form_CategoryDefinition_Load(object sender, EventArgs e)
        {
            try
            {
                if (m_acc == null)
                {
                    // The template database is a Category.mdb file under the application path, and
                    // NHibernate is configured for it through DbConfig.
                    string categoryDbPath = FrameWork.Application.Instance().PelretecPath + "\\Project\\TemplateDatabase\\Category.mdb";
                    Configuration con = (new Configuration()).Configure(DbConfig.BuildXmlReader(categoryDbPath));
                    // The DomainFrame and CatalogueDomain mappings are resources of the one assembly.
                    foreach (string strRes in typeof(NodeObject).Assembly.GetManifestResourceNames())
                    {
                        // Only embedded resources in the NodeObject assembly that end in .hbm.xml
                        // and start with either domain prefix are added as mappings.
                        if ((strRes.StartsWith("DomainFrame.") || strRes.StartsWith("CatalogueDomain.")) && strRes.EndsWith(".hbm.xml"))
                        {
                            con = con.AddResource(strRes, typeof(NodeObject).Assembly);
                        }
                    }
                    ISessionFactory sessionFactory = con.BuildSessionFactory();

                    ISession theSession = sessionFactory.OpenSession();
                    // With FlushMode.Never, changes to objects loaded from the template database
                    // are not written back unless the session is flushed explicitly.
                    theSession.FlushMode = FlushMode.Never;
                    m_acc = new PelretecAccessor();
                    m_acc.AddSession(theSession);
                    // A module of its own (no project) gives the accessor the root its world reads.
                    new FrameWork.Module(null, FrameWork.Module.CataModule, new CATAWorld(m_acc), m_acc);
                }
                // The guard keeps repeated Load events from adding the tree nodes twice.
                if (cateDict.Count == 0)
                {
                    CATAWorld theCATAWorld = new CATAWorld(m_acc);
                    foreach (CatalogueDomain.Catalogue cateNode in theCATAWorld.SubObjects)
                    {
                        TreeNode nodeCatalog = new TreeNode(GetTreeNodeName(cateNode));
                        foreach (Section sectionNode in cateNode.SubObjects)
                        {
                            // Sections are added as root nodes of the tree, and their categories
                            // are added as children. The catalogue node is built for its name but
                            // is not added to the tree.
                            TreeNode nodeSection = new TreeNode(GetTreeNodeName(sectionNode));
                            this.treeView1.Nodes.Add(nodeSection);
                            foreach (Category categoryNode in sectionNode.SubObjects)
                            {
                                TreeNode nodeCate = new TreeNode(GetTreeNodeName(categoryNode));
                                // This tag is what Apply checks to accept a selected node as a
                                // template category.
                                nodeCate.Tag = PdmsTypeManager.CATE;
                                nodeSection.Nodes.Add(nodeCate);
                                cateDict.Add(nodeCate, categoryNode);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp, ErrorManager.eAssert);
            }
        }
        /// <summary>
        /// Uses the Description property if it is set, otherwise the Name.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        string GetTreeNodeName(NodeObject node)
        {
            // For example, a node named A whose Description is an empty string or null is shown as
            // A. A Description that is a non-empty string replaces the name.
            string name = node.Name;
            PropertyInfo prop = node.GetProperty("Description");
            if (prop != null)
            {
                string val = prop.GetValue(node, null) as string;
                if (val != null && val.Length > 0)
                {
                    name = val;
                }
            }
            return name;
        }

        /// <summary>
        /// Switching tabs needs no action here, because Apply reads tabControl1.SelectedIndex when
        /// it is clicked.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
