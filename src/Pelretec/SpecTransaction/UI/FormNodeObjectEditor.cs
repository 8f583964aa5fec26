/*
 * Abstract editor form. Subclasses supply the parent list, the sub-node type and the new parent.
 * Choosing a parent in the combo box binds the grid editor to that parent's sub-nodes, using the
 * edit service registered for GetSubNodeType(). First load, a config change and a catalogue change
 * all clear the grid and refill the list. A new parent is created through one
 * ComboMultiTransaction and is then selected. When shown modally, an OK/Cancel strip appears, and
 * OK closes the form only when the grid has a current sub-node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
using Pelretec.SpecTransaction.EditService;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// Base of the section editors: a list of parent nodes (GetParentNodeList), the sub-nodes of
    /// type GetSubNodeType() of the chosen parent in an editable grid, and a button that creates a
    /// new parent (NewParentNode) through one transaction. Shown with ShowDialog it is a browser:
    /// OK returns with SelectedNode, the sub-node of the current row.
    /// </summary>
    public abstract class FormNodeObjectEditor : FormEventHandler
    {
        private ComboBox m_cBoxParent;
        private Button m_btnNewParent;
        private Panel m_panelTop;
        private Panel m_panelDialog;
        private Button m_btnOK;
        private Button m_btnCancel;
        /// <summary>
        /// The grid editor. Its modified event drives ContextModified, and its current row is what
        /// SelectedNode reads.
        /// </summary>
        private ControlObjectDataGridViewEditor m_Editor;

        public FormNodeObjectEditor()
        {
            m_panelTop = new Panel();
            m_panelTop.Dock = DockStyle.Top;
            m_panelTop.Height = 28;

            m_btnNewParent = new Button();
            m_btnNewParent.Name = "m_btnNewParent";
            m_btnNewParent.Text = "新建(&N)";
            m_btnNewParent.Dock = DockStyle.Right;
            m_btnNewParent.Click += new EventHandler(m_btnNewParent_Click);

            m_cBoxParent = new ComboBox();
            m_cBoxParent.Name = "m_cBoxParent";
            m_cBoxParent.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cBoxParent.Dock = DockStyle.Fill;
            m_cBoxParent.SelectedIndexChanged += new EventHandler(m_cBoxParent_SelectedIndexChanged);

            m_panelTop.Controls.Add(m_cBoxParent);
            m_panelTop.Controls.Add(m_btnNewParent);

            m_panelDialog = new Panel();
            m_panelDialog.Dock = DockStyle.Bottom;
            m_panelDialog.Height = 32;
            // Hidden at first. The Shown handler makes it visible only for modal display.
            m_panelDialog.Visible = false;

            m_btnOK = new Button();
            m_btnOK.Name = "m_btnOK";
            m_btnOK.Text = "确定";
            m_btnOK.Dock = DockStyle.Right;
            m_btnOK.Click += new EventHandler(m_btnOK_Click);

            m_btnCancel = new Button();
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.Text = "取消";
            m_btnCancel.Dock = DockStyle.Right;
            // Cancel is also the form's CancelButton, so Escape or Cancel closes a modal display.
            // OK has no DialogResult and goes through m_btnOK_Click instead.
            m_btnCancel.DialogResult = DialogResult.Cancel;

            m_panelDialog.Controls.Add(m_btnOK);
            m_panelDialog.Controls.Add(m_btnCancel);

            m_Editor = new ControlObjectDataGridViewEditor();
            m_Editor.Name = "m_Editor";
            m_Editor.Dock = DockStyle.Fill;
            m_Editor.ShowApplyButton = true;
            m_Editor.eContentModified += new dContentModified(m_Editor_eContentModified);

            // WinForms docks controls in reverse order of adding. Adding the fill control first
            // lets the top and bottom panels claim their edges before the grid takes the rest.
            this.Controls.Add(m_Editor);
            this.Controls.Add(m_panelDialog);
            this.Controls.Add(m_panelTop);
            this.CancelButton = m_btnCancel;
            this.Shown += new EventHandler(FormNodeObjectEditor_Shown);
        }

        #region 子类提供
        /// <summary>
        /// 子节点类型
        /// </summary>
        public abstract string GetSubNodeType();

        /// <summary>
        /// 新建的父节点（未保存）
        /// </summary>
        protected abstract NodeObject NewParentNode();

        protected abstract NodeObject NewSubNode();

        /// <summary>
        /// 可编辑的父节点
        /// </summary>
        protected abstract List<NodeObject> GetParentNodeList();

        /// <summary>
        /// By default a new parent goes under the current catalogue.
        /// </summary>
        protected virtual void OnNewParentItem()
        {
            // Without a current catalogue nothing is created, and the reason is written as a
            // status message.
            if (CurrentConfigService == null || CurrentConfigService.CurrentCata == null)
            {
                ApplicationService.WriteMessageToStatus("没有当前元件库，无法新建！");
                return;
            }
            CreateParentItem(CurrentConfigService.CurrentCata);
        }
        #endregion

        /// <summary>
        /// The sub-node of the grid's current row; null when there is none.
        /// </summary>
        public NodeObject SelectedNode
        {
            get
            {
                DataGridViewRow row = m_Editor.DataGridViewEx.CurrentRow;
                // A missing row, or the grid's blank new-row placeholder, gives null.
                if (row == null || row.IsNewRow)
                {
                    return null;
                }
                // A row whose Tag is not a TagOfRow also gives null.
                TagOfRow tag = row.Tag as TagOfRow;
                return tag == null ? null : tag.Node;
            }
        }

        /// <summary>
        /// Creates NewParentNode() under owner and shows it.
        /// </summary>
        protected void CreateParentItem(NodeObject owner)
        {
            NodeObject parent = NewParentNode();
            // A subclass may return null to skip creation without any message.
            if (parent == null)
            {
                return;
            }
            ComboMultiTransaction trans = new ComboMultiTransaction();
            trans.AddCreated(parent, owner);
            // On failure only a status message is written and the list stays as it was. On success
            // the list is rebuilt with the new parent selected.
            if (trans.Execute() != ComboMultiTransaction.ExecuteResulte.eSeccessful)
            {
                ApplicationService.WriteMessageToStatus("新建'" + parent.GetNavigationName() + "'失败。");
                return;
            }
            RefreshParentList(parent);
        }

        protected override void OnFirstLoad()
        {
            RefreshParentList(null);
        }

        protected override void OnConfigChanged(ConfigService configService)
        {
            RefreshParentList(null);
        }

        protected override void OnCurrentCataChanged(NodeObject cata)
        {
            RefreshParentList(null);
        }

        /// <summary>
        /// Lists the parents again and selects toSelect (or the first).
        /// </summary>
        private void RefreshParentList(NodeObject toSelect)
        {
            // The grid is emptied before the list is refilled, so a null parent list leaves both
            // empty.
            m_cBoxParent.Items.Clear();
            m_Editor.SetContentNull();
            List<NodeObject> parents = GetParentNodeList();
            if (parents == null)
            {
                return;
            }
            ComboBoxItem itemToSelect = null;
            foreach (NodeObject parent in parents)
            {
                ComboBoxItem item = new ComboBoxItem(parent.GetNavigationName(), parent);
                m_cBoxParent.Items.Add(item);
                // The first item is kept as a fallback, and a later item that == toSelect replaces
                // it. With parents A, B, C and toSelect B, B is selected; with toSelect null, A
                // is.
                if (parent == toSelect || itemToSelect == null)
                {
                    itemToSelect = item;
                }
            }
            if (itemToSelect != null)
            {
                // Setting SelectedItem on the freshly cleared list raises SelectedIndexChanged,
                // which loads the grid for that parent.
                m_cBoxParent.SelectedItem = itemToSelect;
            }
        }

        private void m_cBoxParent_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBoxItem item = m_cBoxParent.SelectedItem as ComboBoxItem;
                NodeObject parent = item == null ? null : item.Tag as NodeObject;
                // The edit service is looked up by sub-node type on every change. A null parent or
                // a missing service just clears the grid.
                EditServiceBase editService = EditServiceManager.Instance.GetEditService(GetSubNodeType());
                if (parent == null || editService == null)
                {
                    m_Editor.SetContentNull();
                    return;
                }
                // The editor is initialized again with the current config each time, before the
                // parent's content is set.
                m_Editor.Initialize(ApplicationService.ConfigService.Config, editService);
                m_Editor.SetContent(parent, GetSubNodeType(), true);
            }
            catch (Exception ex)
            {
                // Errors while loading are reported rather than thrown out of the event handler.
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        private void m_btnNewParent_Click(object sender, EventArgs e)
        {
            try
            {
                OnNewParentItem();
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        private void m_Editor_eContentModified(bool bModified)
        {
            // Mirrors the grid's modified state onto the base form's ContextModified.
            ContextModified = bModified;
        }

        private void FormNodeObjectEditor_Shown(object sender, EventArgs e)
        {
            // Modal is true only under ShowDialog, so a non-modal display never shows OK/Cancel.
            m_panelDialog.Visible = this.Modal;
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            // With no sub-node selected, OK writes a status message and leaves the dialog open.
            // Otherwise, setting DialogResult closes the modal form.
            if (SelectedNode == null)
            {
                ApplicationService.WriteMessageToStatus("没有选定项目。");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
