namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    partial class HvacSelectSpecControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_cmbTspec = new System.Windows.Forms.ComboBox();
            this.m_lstTrade = new System.Windows.Forms.ListBox();
            this.m_specListBox = new System.Windows.Forms.ListBox();
            this.m_cmbIspec = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_ckTspec = new System.Windows.Forms.CheckBox();
            this.m_ckIspec = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_cmbTspec
            // 
            this.m_cmbTspec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbTspec.FormattingEnabled = true;
            this.m_cmbTspec.Location = new System.Drawing.Point(61, 112);
            this.m_cmbTspec.Name = "m_cmbTspec";
            this.m_cmbTspec.Size = new System.Drawing.Size(113, 20);
            this.m_cmbTspec.TabIndex = 8;
            // 
            // m_lstTrade
            // 
            this.m_lstTrade.FormattingEnabled = true;
            this.m_lstTrade.ItemHeight = 12;
            this.m_lstTrade.Location = new System.Drawing.Point(3, 18);
            this.m_lstTrade.Name = "m_lstTrade";
            this.m_lstTrade.Size = new System.Drawing.Size(105, 64);
            this.m_lstTrade.TabIndex = 15;
            this.m_lstTrade.SelectedIndexChanged += new System.EventHandler(this.m_lstTrade_SelectedIndexChanged);
            // 
            // m_specListBox
            // 
            this.m_specListBox.FormattingEnabled = true;
            this.m_specListBox.ItemHeight = 12;
            this.m_specListBox.Location = new System.Drawing.Point(114, 17);
            this.m_specListBox.Name = "m_specListBox";
            this.m_specListBox.Size = new System.Drawing.Size(112, 64);
            this.m_specListBox.TabIndex = 6;
            this.m_specListBox.SelectedIndexChanged += new System.EventHandler(this.m_specListBox_SelectedIndexChanged);
            // 
            // m_cmbIspec
            // 
            this.m_cmbIspec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbIspec.FormattingEnabled = true;
            this.m_cmbIspec.Location = new System.Drawing.Point(61, 87);
            this.m_cmbIspec.Name = "m_cmbIspec";
            this.m_cmbIspec.Size = new System.Drawing.Size(113, 20);
            this.m_cmbIspec.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(2, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 14;
            this.label7.Text = "行    业：";
            // 
            // m_ckTspec
            // 
            this.m_ckTspec.AutoSize = true;
            this.m_ckTspec.Location = new System.Drawing.Point(186, 115);
            this.m_ckTspec.Name = "m_ckTspec";
            this.m_ckTspec.Size = new System.Drawing.Size(15, 14);
            this.m_ckTspec.TabIndex = 12;
            this.m_ckTspec.UseVisualStyleBackColor = true;
            this.m_ckTspec.CheckedChanged += new System.EventHandler(this.m_ckTspec_CheckedChanged);
            // 
            // m_ckIspec
            // 
            this.m_ckIspec.AutoSize = true;
            this.m_ckIspec.Location = new System.Drawing.Point(186, 90);
            this.m_ckIspec.Name = "m_ckIspec";
            this.m_ckIspec.Size = new System.Drawing.Size(15, 14);
            this.m_ckIspec.TabIndex = 13;
            this.m_ckIspec.UseVisualStyleBackColor = true;
            this.m_ckIspec.CheckedChanged += new System.EventHandler(this.m_ckIspec_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "伴热等级：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(117, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "管道等级：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "保温等级：";
            // 
            // HvacSelectSpecControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_cmbTspec);
            this.Controls.Add(this.m_lstTrade);
            this.Controls.Add(this.m_specListBox);
            this.Controls.Add(this.m_cmbIspec);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.m_ckTspec);
            this.Controls.Add(this.m_ckIspec);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Name = "HvacSelectSpecControl";
            this.Size = new System.Drawing.Size(229, 137);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ComboBox m_cmbTspec;
        public System.Windows.Forms.ListBox m_lstTrade;
        public System.Windows.Forms.ListBox m_specListBox;
        public System.Windows.Forms.ComboBox m_cmbIspec;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.CheckBox m_ckTspec;
        public System.Windows.Forms.CheckBox m_ckIspec;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label1;
    }
}
