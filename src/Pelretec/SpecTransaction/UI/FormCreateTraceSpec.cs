/*
 * A fixed-size dialog that collects a spec name, a tracer bore and a tracer count, which the
 * caller reads through the three properties after OK. Neither button runs any checks.
 */
using System;
using System.Windows.Forms;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 伴热等级: the name of a tracing spec and its tracer pipes, bore and count (the spec's
    /// description is "BORExCOUNT").
    /// </summary>
    public class FormCreateTraceSpec : Form
    {
        private Label m_labelName;
        private TextBox m_tBoxName;
        private Label m_labelBore;
        private NumericUpDown m_numBore;
        private Label m_labelCount;
        private NumericUpDown m_numCount;
        private Button m_btnOK;
        private Button m_btnCancel;

        public FormCreateTraceSpec()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 等级名称, trimmed.
        /// </summary>
        public string SpecName
        {
            // Spaces are trimmed only when the name is read, so a name of only spaces reads back
            // empty. The setter stores the value as given.
            get { return m_tBoxName.Text.Trim(); }
            set { m_tBoxName.Text = value; }
        }

        /// <summary>
        /// 伴热管管径
        /// </summary>
        public int PipeBore
        {
            // The up-down accepts 0 to 10000. Assigning a value outside that range through the
            // setter throws.
            get { return (int)m_numBore.Value; }
            set { m_numBore.Value = value; }
        }

        /// <summary>
        /// 伴热管根数
        /// </summary>
        public int PipeCount
        {
            // The range here is 0 to 100, so setting 150 throws rather than clamping.
            get { return (int)m_numCount.Value; }
            set { m_numCount.Value = value; }
        }

        private void InitializeComponent()
        {
            this.m_labelName = new System.Windows.Forms.Label();
            this.m_tBoxName = new System.Windows.Forms.TextBox();
            this.m_labelBore = new System.Windows.Forms.Label();
            this.m_numBore = new System.Windows.Forms.NumericUpDown();
            this.m_labelCount = new System.Windows.Forms.Label();
            this.m_numCount = new System.Windows.Forms.NumericUpDown();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_numBore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numCount)).BeginInit();
            this.SuspendLayout();
            // 
            // m_labelName
            // 
            this.m_labelName.AutoSize = true;
            this.m_labelName.Location = new System.Drawing.Point(12, 15);
            this.m_labelName.Name = "m_labelName";
            this.m_labelName.Text = "等级名称:";
            // 
            // m_tBoxName
            // 
            this.m_tBoxName.Location = new System.Drawing.Point(100, 12);
            this.m_tBoxName.Name = "m_tBoxName";
            this.m_tBoxName.Size = new System.Drawing.Size(160, 21);
            this.m_tBoxName.TabIndex = 0;
            // 
            // m_labelBore
            // 
            this.m_labelBore.AutoSize = true;
            this.m_labelBore.Location = new System.Drawing.Point(12, 42);
            this.m_labelBore.Name = "m_labelBore";
            this.m_labelBore.Text = "伴热管管径:";
            // 
            // m_numBore
            // 
            this.m_numBore.Location = new System.Drawing.Point(100, 39);
            this.m_numBore.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.m_numBore.Name = "m_numBore";
            this.m_numBore.Size = new System.Drawing.Size(160, 21);
            this.m_numBore.TabIndex = 1;
            // 
            // m_labelCount
            // 
            this.m_labelCount.AutoSize = true;
            this.m_labelCount.Location = new System.Drawing.Point(12, 69);
            this.m_labelCount.Name = "m_labelCount";
            this.m_labelCount.Text = "伴热管根数:";
            // 
            // m_numCount
            // 
            this.m_numCount.Location = new System.Drawing.Point(100, 66);
            this.m_numCount.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.m_numCount.Name = "m_numCount";
            this.m_numCount.Size = new System.Drawing.Size(160, 21);
            this.m_numCount.TabIndex = 2;
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(104, 98);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 3;
            this.m_btnOK.Text = "确定";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(185, 98);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "取消";
            // 
            // FormCreateTraceSpec
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(274, 133);
            this.Controls.Add(this.m_labelName);
            this.Controls.Add(this.m_tBoxName);
            this.Controls.Add(this.m_labelBore);
            this.Controls.Add(this.m_numBore);
            this.Controls.Add(this.m_labelCount);
            this.Controls.Add(this.m_numCount);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateTraceSpec";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.m_numBore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
