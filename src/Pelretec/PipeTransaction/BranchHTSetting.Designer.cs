namespace Pelretec.PipeTransaction
{
    partial class BranchHTSetting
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
            this.m_cmbHTSelect = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_cmbBore = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.m_cmbConnetType = new System.Windows.Forms.ComboBox();
            this.m_btnApply = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_txtDirction = new Pelretec.Forms.PelretecTextBox();
            this.SelectPointControl_ForBranchend = new Pelretec.Design.DesignTransaction.SelectPointControl();
            this.SuspendLayout();
            // 
            // m_cmbHTSelect
            // 
            this.m_cmbHTSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbHTSelect.FormattingEnabled = true;
            this.m_cmbHTSelect.Items.AddRange(new object[] {
            "Head",
            "Tail"});
            this.m_cmbHTSelect.Location = new System.Drawing.Point(73, 17);
            this.m_cmbHTSelect.Name = "m_cmbHTSelect";
            this.m_cmbHTSelect.Size = new System.Drawing.Size(77, 20);
            this.m_cmbHTSelect.TabIndex = 0;
            this.m_cmbHTSelect.SelectedIndexChanged += new System.EventHandler(this.HTSelect_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "头/尾： ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 154);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "公称直径：";
            // 
            // m_cmbBore
            // 
            this.m_cmbBore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbBore.FormattingEnabled = true;
            this.m_cmbBore.Location = new System.Drawing.Point(89, 151);
            this.m_cmbBore.Name = "m_cmbBore";
            this.m_cmbBore.Size = new System.Drawing.Size(133, 20);
            this.m_cmbBore.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "方    向：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 208);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "连接类型：";
            // 
            // m_cmbConnetType
            // 
            this.m_cmbConnetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbConnetType.FormattingEnabled = true;
            this.m_cmbConnetType.Location = new System.Drawing.Point(89, 204);
            this.m_cmbConnetType.Name = "m_cmbConnetType";
            this.m_cmbConnetType.Size = new System.Drawing.Size(133, 20);
            this.m_cmbConnetType.TabIndex = 4;
            // 
            // m_btnApply
            // 
            this.m_btnApply.Location = new System.Drawing.Point(12, 241);
            this.m_btnApply.Name = "m_btnApply";
            this.m_btnApply.Size = new System.Drawing.Size(79, 25);
            this.m_btnApply.TabIndex = 5;
            this.m_btnApply.Text = "应   用";
            this.m_btnApply.UseVisualStyleBackColor = true;
            this.m_btnApply.Click += new System.EventHandler(this.Button_Apply_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(142, 241);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(79, 25);
            this.m_btnClose.TabIndex = 6;
            this.m_btnClose.Text = "关   闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // m_txtDirction
            // 
            this.m_txtDirction.AcceptsReturn = true;
            this.m_txtDirction.InputType = Pelretec.Forms.TextType.eDirection;
            this.m_txtDirction.Location = new System.Drawing.Point(89, 177);
            this.m_txtDirction.Name = "m_txtDirction";
            this.m_txtDirction.Size = new System.Drawing.Size(133, 21);
            this.m_txtDirction.TabIndex = 3;
            // 
            // SelectPointControl_ForBranchend
            // 
            this.SelectPointControl_ForBranchend.Location = new System.Drawing.Point(17, 50);
            this.SelectPointControl_ForBranchend.Name = "SelectPointControl_ForBranchend";
            this.SelectPointControl_ForBranchend.Size = new System.Drawing.Size(178, 95);
            this.SelectPointControl_ForBranchend.TabIndex = 11;
            // 
            // BranchHTSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(240, 275);
            this.Controls.Add(this.SelectPointControl_ForBranchend);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnApply);
            this.Controls.Add(this.m_txtDirction);
            this.Controls.Add(this.m_cmbConnetType);
            this.Controls.Add(this.m_cmbBore);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_cmbHTSelect);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BranchHTSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "分支头尾设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox m_cmbBore;
        private System.Windows.Forms.Label label6;
        private Pelretec.Forms.PelretecTextBox m_txtDirction;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox m_cmbConnetType;
        private System.Windows.Forms.Button m_btnApply;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.ComboBox m_cmbHTSelect;
        private Pelretec.Design.DesignTransaction.SelectPointControl SelectPointControl_ForBranchend;
    }
}
