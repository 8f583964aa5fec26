/*
 * A resizable dialog that puts one node in a property grid and records whether any value was
 * edited. OK and Cancel only set DialogResult.
 */
using System;
using System.Windows.Forms;

using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// Edits one node's properties in a property grid (the caller passes a clone, or a new node,
    /// and saves it after OK). IsEditionModified tells whether any value was changed.
    /// </summary>
    public class FormSingleNodeEditor : Form
    {
        private PropertyGrid m_pGridNode;
        private Button m_btnOK;
        private Button m_btnCancel;
        private Panel m_panelButtons;
        private bool m_bModified = false;

        public FormSingleNodeEditor()
        {
            InitializeComponent();
        }

        public void SetEdition(NodeObject node)
        {
            m_pGridNode.SelectedObject = node;
            // Binding a node resets the flag, so it covers only edits since the latest SetEdition.
            m_bModified = false;
        }

        public bool IsEditionModified
        {
            get { return m_bModified; }
        }

        private void m_pGridNode_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Once set, the flag stays true even if a value is edited back to its old value.
            m_bModified = true;
        }

        private void InitializeComponent()
        {
            this.m_pGridNode = new System.Windows.Forms.PropertyGrid();
            this.m_panelButtons = new System.Windows.Forms.Panel();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_pGridNode
            // 
            this.m_pGridNode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pGridNode.Name = "m_pGridNode";
            this.m_pGridNode.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.m_pGridNode_PropertyValueChanged);
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.Text = "确定";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.Text = "取消";
            // 
            // m_panelButtons
            // 
            this.m_panelButtons.Controls.Add(this.m_btnOK);
            this.m_panelButtons.Controls.Add(this.m_btnCancel);
            this.m_panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panelButtons.Height = 28;
            this.m_panelButtons.Name = "m_panelButtons";
            // 
            // FormSingleNodeEditor
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 420);
            this.Controls.Add(this.m_pGridNode);
            this.Controls.Add(this.m_panelButtons);
            this.MinimizeBox = false;
            this.Name = "FormSingleNodeEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
