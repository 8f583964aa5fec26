namespace Pelretec.PipeTransaction
{
    partial class PipeSpecification
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PipeSpecification));
            this.m_listBoxSpec = new System.Windows.Forms.ListBox();
            this.m_cmbInsulation = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmbTracing = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_lstboxTrade = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_listBoxSpec
            // 
            this.m_listBoxSpec.FormattingEnabled = true;
            this.m_listBoxSpec.ItemHeight = 12;
            this.m_listBoxSpec.Location = new System.Drawing.Point(136, 28);
            this.m_listBoxSpec.Name = "m_listBoxSpec";
            this.m_listBoxSpec.Size = new System.Drawing.Size(123, 160);
            this.m_listBoxSpec.TabIndex = 0;
            // 
            // m_cmbInsulation
            // 
            this.m_cmbInsulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbInsulation.FormattingEnabled = true;
            this.m_cmbInsulation.Location = new System.Drawing.Point(9, 126);
            this.m_cmbInsulation.Name = "m_cmbInsulation";
            this.m_cmbInsulation.Size = new System.Drawing.Size(123, 20);
            this.m_cmbInsulation.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 111);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "保温等级：";
            // 
            // m_cmbTracing
            // 
            this.m_cmbTracing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbTracing.FormattingEnabled = true;
            this.m_cmbTracing.Location = new System.Drawing.Point(9, 168);
            this.m_cmbTracing.Name = "m_cmbTracing";
            this.m_cmbTracing.Size = new System.Drawing.Size(123, 20);
            this.m_cmbTracing.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 151);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "伴热等级：";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(196, 194);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(63, 23);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "取  消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(9, 194);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(63, 23);
            this.m_btnOK.TabIndex = 3;
            this.m_btnOK.Text = "确  定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // m_lstboxTrade
            // 
            this.m_lstboxTrade.FormattingEnabled = true;
            this.m_lstboxTrade.ItemHeight = 12;
            this.m_lstboxTrade.Location = new System.Drawing.Point(9, 28);
            this.m_lstboxTrade.Name = "m_lstboxTrade";
            this.m_lstboxTrade.Size = new System.Drawing.Size(123, 76);
            this.m_lstboxTrade.TabIndex = 7;
            this.m_lstboxTrade.SelectedIndexChanged += new System.EventHandler(this.m_lstboxTrade_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "行业：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(136, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "等级：";
            // 
            // PipeSpecification
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(267, 222);
            this.Controls.Add(this.m_cmbInsulation);
            this.Controls.Add(this.m_cmbTracing);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_lstboxTrade);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_listBoxSpec);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "PipeSpecification";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "等级选择";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListBox m_listBoxSpec;
        private System.Windows.Forms.ComboBox m_cmbInsulation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_cmbTracing;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.ListBox m_lstboxTrade;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
