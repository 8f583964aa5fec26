namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    partial class AutofillWithBends
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutofillWithBends));
            this.m_radAutofillWithElbow = new System.Windows.Forms.RadioButton();
            this.m_radAutofillWithBend = new System.Windows.Forms.RadioButton();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_radAutofillWithElbow
            // 
            this.m_radAutofillWithElbow.AutoSize = true;
            this.m_radAutofillWithElbow.Checked = true;
            this.m_radAutofillWithElbow.Location = new System.Drawing.Point(10, 24);
            this.m_radAutofillWithElbow.Name = "m_radAutofillWithElbow";
            this.m_radAutofillWithElbow.Size = new System.Drawing.Size(47, 16);
            this.m_radAutofillWithElbow.TabIndex = 0;
            this.m_radAutofillWithElbow.TabStop = true;
            this.m_radAutofillWithElbow.Text = "弯头";
            this.m_radAutofillWithElbow.UseVisualStyleBackColor = true;
            // 
            // m_radAutofillWithBend
            // 
            this.m_radAutofillWithBend.AutoSize = true;
            this.m_radAutofillWithBend.Location = new System.Drawing.Point(141, 24);
            this.m_radAutofillWithBend.Name = "m_radAutofillWithBend";
            this.m_radAutofillWithBend.Size = new System.Drawing.Size(47, 16);
            this.m_radAutofillWithBend.TabIndex = 0;
            this.m_radAutofillWithBend.TabStop = true;
            this.m_radAutofillWithBend.Text = "弯管";
            this.m_radAutofillWithBend.UseVisualStyleBackColor = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(154, 73);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(54, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(12, 73);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(58, 23);
            this.m_btnOK.TabIndex = 2;
            this.m_btnOK.Text = "确定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_radAutofillWithElbow);
            this.groupBox1.Controls.Add(this.m_radAutofillWithBend);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(196, 55);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "自动填充";
            // 
            // AutofillWithBends
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(218, 104);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "AutofillWithBends";
            this.Text = "自动填充弯曲件";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton m_radAutofillWithElbow;
        private System.Windows.Forms.RadioButton m_radAutofillWithBend;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
