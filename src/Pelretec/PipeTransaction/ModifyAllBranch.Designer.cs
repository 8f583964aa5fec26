namespace Pelretec.PipeTransaction
{
    partial class ModifyAllBranch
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
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmbTailBore = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cmbSpecSelect = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cmbIspecSelect = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_cmbTspecSelect = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_cmbHeadBore = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_gSpec = new System.Windows.Forms.GroupBox();
            this.m_rdManul = new System.Windows.Forms.RadioButton();
            this.m_rdAuto = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_btnCE = new System.Windows.Forms.Button();
            this.m_lblName = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.m_gSpec.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(14, 289);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(63, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "确　定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(167, 289);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(63, 23);
            this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = "关　闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "分支尾：";
            // 
            // m_cmbTailBore
            // 
            this.m_cmbTailBore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbTailBore.FormattingEnabled = true;
            this.m_cmbTailBore.Location = new System.Drawing.Point(76, 44);
            this.m_cmbTailBore.Name = "m_cmbTailBore";
            this.m_cmbTailBore.Size = new System.Drawing.Size(129, 20);
            this.m_cmbTailBore.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "管道等级：";
            // 
            // m_cmbSpecSelect
            // 
            this.m_cmbSpecSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbSpecSelect.FormattingEnabled = true;
            this.m_cmbSpecSelect.Location = new System.Drawing.Point(77, 17);
            this.m_cmbSpecSelect.Name = "m_cmbSpecSelect";
            this.m_cmbSpecSelect.Size = new System.Drawing.Size(129, 20);
            this.m_cmbSpecSelect.TabIndex = 2;
            this.m_cmbSpecSelect.SelectedIndexChanged += new System.EventHandler(this.SpecSelect_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "保温等级：";
            // 
            // m_cmbIspecSelect
            // 
            this.m_cmbIspecSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbIspecSelect.FormattingEnabled = true;
            this.m_cmbIspecSelect.Location = new System.Drawing.Point(76, 44);
            this.m_cmbIspecSelect.Name = "m_cmbIspecSelect";
            this.m_cmbIspecSelect.Size = new System.Drawing.Size(129, 20);
            this.m_cmbIspecSelect.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "伴热等级：";
            // 
            // m_cmbTspecSelect
            // 
            this.m_cmbTspecSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbTspecSelect.FormattingEnabled = true;
            this.m_cmbTspecSelect.Location = new System.Drawing.Point(76, 74);
            this.m_cmbTspecSelect.Name = "m_cmbTspecSelect";
            this.m_cmbTspecSelect.Size = new System.Drawing.Size(129, 20);
            this.m_cmbTspecSelect.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "分支头：";
            // 
            // m_cmbHeadBore
            // 
            this.m_cmbHeadBore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbHeadBore.FormattingEnabled = true;
            this.m_cmbHeadBore.Location = new System.Drawing.Point(76, 18);
            this.m_cmbHeadBore.Name = "m_cmbHeadBore";
            this.m_cmbHeadBore.Size = new System.Drawing.Size(129, 20);
            this.m_cmbHeadBore.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_cmbHeadBore);
            this.groupBox1.Controls.Add(this.m_cmbTailBore);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 124);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(217, 78);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "公称直径";
            // 
            // m_gSpec
            // 
            this.m_gSpec.Controls.Add(this.m_cmbTspecSelect);
            this.m_gSpec.Controls.Add(this.m_cmbIspecSelect);
            this.m_gSpec.Controls.Add(this.m_cmbSpecSelect);
            this.m_gSpec.Controls.Add(this.label4);
            this.m_gSpec.Controls.Add(this.label3);
            this.m_gSpec.Controls.Add(this.label2);
            this.m_gSpec.Location = new System.Drawing.Point(13, 10);
            this.m_gSpec.Name = "m_gSpec";
            this.m_gSpec.Size = new System.Drawing.Size(217, 106);
            this.m_gSpec.TabIndex = 5;
            this.m_gSpec.TabStop = false;
            this.m_gSpec.Text = "等级选择";
            // 
            // m_rdManul
            // 
            this.m_rdManul.AutoSize = true;
            this.m_rdManul.Location = new System.Drawing.Point(42, 20);
            this.m_rdManul.Name = "m_rdManul";
            this.m_rdManul.Size = new System.Drawing.Size(47, 16);
            this.m_rdManul.TabIndex = 6;
            this.m_rdManul.TabStop = true;
            this.m_rdManul.Text = "手动";
            this.m_rdManul.UseVisualStyleBackColor = true;
            // 
            // m_rdAuto
            // 
            this.m_rdAuto.AutoSize = true;
            this.m_rdAuto.Location = new System.Drawing.Point(137, 20);
            this.m_rdAuto.Name = "m_rdAuto";
            this.m_rdAuto.Size = new System.Drawing.Size(47, 16);
            this.m_rdAuto.TabIndex = 6;
            this.m_rdAuto.TabStop = true;
            this.m_rdAuto.Text = "自动";
            this.m_rdAuto.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_rdAuto);
            this.groupBox3.Controls.Add(this.m_rdManul);
            this.groupBox3.Location = new System.Drawing.Point(14, 209);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(216, 45);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "管件选择";
            // 
            // m_btnCE
            // 
            this.m_btnCE.Location = new System.Drawing.Point(14, 260);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(63, 23);
            this.m_btnCE.TabIndex = 0;
            this.m_btnCE.Text = "当前节点";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += new System.EventHandler(this.Button_CE_Click);
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(83, 265);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(0, 12);
            this.m_lblName.TabIndex = 1;
            // 
            // ModifyAllBranch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(244, 320);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.m_gSpec);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnCE);
            this.Controls.Add(this.m_btnOK);
            this.MaximizeBox = false;
            this.Name = "ModifyAllBranch";
            this.Text = "重新选择";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.m_gSpec.ResumeLayout(false);
            this.m_gSpec.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_cmbTailBore;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox m_cmbSpecSelect;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox m_cmbIspecSelect;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox m_cmbTspecSelect;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox m_cmbHeadBore;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox m_gSpec;
        private System.Windows.Forms.RadioButton m_rdManul;
        private System.Windows.Forms.RadioButton m_rdAuto;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button m_btnCE;
        private System.Windows.Forms.Label m_lblName;


    }
}
