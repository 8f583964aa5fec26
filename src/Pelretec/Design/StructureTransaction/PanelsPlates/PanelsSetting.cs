/*
 * Edits the static defaults PanelCreateTrans.Height and PanelCreateTrans.Just. The constructor
 * loads them into the controls. OK writes them back only when the thickness box holds a valid
 * value. Cancel closes without changing them.
 */
namespace Pelretec.Design.StructureTransaction.PanelsPlates
{
    using System;
    using System.Windows.Forms;

    using Pelretec.CommandUI;
    using Pelretec.Design.StructDomain;

    /// <summary>
    /// 板缺省参数: the thickness and alignment that PanelCreateTrans uses for the next panels.
    /// </summary>
    class PanelsSetting : PelretecBaseForm
    {
        private Label m_lblHeight;
        private DoubleTextBox m_dtxtHeight;
        private Label m_lblJust;
        private ComboBox m_cmbJust;
        private Button m_btnOK;
        private Button m_btnCancel;

        /// <summary>
        /// The alignments in the order of the list: 上, 中, 下.
        /// </summary>
        private static readonly PaneAlignment[] m_justs = new PaneAlignment[] { PaneAlignment.Top, PaneAlignment.Center, PaneAlignment.Bottom };

        public PanelsSetting()
        {
            InitializeComponent();
            m_dtxtHeight.Value = PanelCreateTrans.Height;
            // An alignment that is not in m_justs gives IndexOf -1, which Math.Max turns into 0,
            // so the list shows 上 (Top).
            m_cmbJust.SelectedIndex = Math.Max(0, Array.IndexOf(m_justs, PanelCreateTrans.Just));
        }

        private void InitializeComponent()
        {
            this.m_lblHeight = new Label();
            this.m_dtxtHeight = new DoubleTextBox();
            this.m_lblJust = new Label();
            this.m_cmbJust = new ComboBox();
            this.m_btnOK = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            // 
            // m_lblHeight
            // 
            this.m_lblHeight.AutoSize = true;
            this.m_lblHeight.Location = new System.Drawing.Point(12, 15);
            this.m_lblHeight.Name = "m_lblHeight";
            this.m_lblHeight.Text = "板厚:";
            // 
            // m_dtxtHeight
            // 
            this.m_dtxtHeight.Location = new System.Drawing.Point(80, 12);
            this.m_dtxtHeight.MinValue = 0;
            this.m_dtxtHeight.MaxValue = double.MaxValue;
            this.m_dtxtHeight.Name = "m_dtxtHeight";
            this.m_dtxtHeight.Size = new System.Drawing.Size(150, 21);
            // 
            // m_lblJust
            // 
            this.m_lblJust.AutoSize = true;
            this.m_lblJust.Location = new System.Drawing.Point(12, 42);
            this.m_lblJust.Name = "m_lblJust";
            this.m_lblJust.Text = "对齐方式:";
            // 
            // m_cmbJust
            // 
            this.m_cmbJust.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cmbJust.Items.AddRange(new object[] { "上", "中", "下" });
            this.m_cmbJust.Location = new System.Drawing.Point(80, 39);
            this.m_cmbJust.Name = "m_cmbJust";
            this.m_cmbJust.Size = new System.Drawing.Size(150, 20);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(74, 72);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.Text = "确定";
            this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(155, 72);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            // 
            // PanelsSetting
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 108);
            this.Controls.Add(this.m_lblHeight);
            this.Controls.Add(this.m_dtxtHeight);
            this.Controls.Add(this.m_lblJust);
            this.Controls.Add(this.m_cmbJust);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PanelsSetting";
            this.Text = "板缺省参数";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            if (!m_dtxtHeight.IsValid)
            {
                // An invalid thickness leaves the dialog open and both defaults unchanged.
                return;
            }
            PanelCreateTrans.Height = m_dtxtHeight.Value;
            // The list items and m_justs are in the same order, so the index maps straight to an
            // alignment. The list is drop-down only, so after the constructor there is always a
            // selection.
            PanelCreateTrans.Just = m_justs[m_cmbJust.SelectedIndex];
            this.Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
