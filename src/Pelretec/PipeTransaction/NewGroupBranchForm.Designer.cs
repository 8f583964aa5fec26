namespace Pelretec.PipeTransaction
{
    partial class NewGroupBranchForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox m_TypeListBox;
        private System.Windows.Forms.Button m_btnCreate;
        private System.Windows.Forms.Button m_btnApplyToOther;
        private System.Windows.Forms.Button m_btnEnd;
        private System.Windows.Forms.ComboBox m_cmdRotate;
        private System.Windows.Forms.ComboBox m_cmbThrough;
        private System.Windows.Forms.ComboBox m_cmbMove;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Pelretec.Forms.PelretecTextBox m_txtDistance;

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
            this.m_TypeListBox = new System.Windows.Forms.ListBox();
            this.m_btnCreate = new System.Windows.Forms.Button();
            this.m_btnApplyToOther = new System.Windows.Forms.Button();
            this.m_btnEnd = new System.Windows.Forms.Button();
            this.m_cmdRotate = new System.Windows.Forms.ComboBox();
            this.m_cmbThrough = new System.Windows.Forms.ComboBox();
            this.m_cmbMove = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_txtDistance = new Pelretec.Forms.PelretecTextBox();
            this.SuspendLayout();
            // 
            // m_TypeListBox
            // 
            this.m_TypeListBox.FormattingEnabled = true;
            this.m_TypeListBox.ItemHeight = 12;
            this.m_TypeListBox.Location = new System.Drawing.Point(12, 12);
            this.m_TypeListBox.Name = "m_TypeListBox";
            this.m_TypeListBox.Size = new System.Drawing.Size(102, 136);
            this.m_TypeListBox.TabIndex = 0;
            // 
            // m_btnCreate
            // 
            this.m_btnCreate.Location = new System.Drawing.Point(123, 12);
            this.m_btnCreate.Name = "m_btnCreate";
            this.m_btnCreate.Size = new System.Drawing.Size(76, 23);
            this.m_btnCreate.TabIndex = 1;
            this.m_btnCreate.Text = "创  建";
            this.m_btnCreate.UseVisualStyleBackColor = true;
            this.m_btnCreate.Click += new System.EventHandler(Button_Create_Click);
            // 
            // m_btnApplyToOther
            // 
            this.m_btnApplyToOther.Location = new System.Drawing.Point(123, 67);
            this.m_btnApplyToOther.Name = "m_btnApplyToOther";
            this.m_btnApplyToOther.Size = new System.Drawing.Size(76, 23);
            this.m_btnApplyToOther.TabIndex = 1;
            this.m_btnApplyToOther.Text = "应用到其它";
            this.m_btnApplyToOther.UseVisualStyleBackColor = true;
            this.m_btnApplyToOther.Click += new System.EventHandler(Button_ApplyToOther_Click);
            // 
            // m_btnEnd
            // 
            this.m_btnEnd.Location = new System.Drawing.Point(123, 125);
            this.m_btnEnd.Name = "m_btnEnd";
            this.m_btnEnd.Size = new System.Drawing.Size(76, 23);
            this.m_btnEnd.TabIndex = 2;
            this.m_btnEnd.Text = "收  尾";
            this.m_btnEnd.UseVisualStyleBackColor = true;
            this.m_btnEnd.Click += new System.EventHandler(Button_End_Click);
            // 
            // m_cmdRotate
            // 
            this.m_cmdRotate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmdRotate.FormattingEnabled = true;
            this.m_cmdRotate.Location = new System.Drawing.Point(56, 167);
            this.m_cmdRotate.Name = "m_cmdRotate";
            this.m_cmdRotate.Size = new System.Drawing.Size(143, 20);
            this.m_cmdRotate.TabIndex = 3;
            this.m_cmdRotate.SelectedIndexChanged += new System.EventHandler(this.Rotate_SelectedIndexChanged);
            // 
            // m_cmbThrough
            // 
            this.m_cmbThrough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbThrough.FormattingEnabled = true;
            this.m_cmbThrough.Location = new System.Drawing.Point(56, 195);
            this.m_cmbThrough.Name = "m_cmbThrough";
            this.m_cmbThrough.Size = new System.Drawing.Size(143, 20);
            this.m_cmbThrough.TabIndex = 3;
            this.m_cmbThrough.SelectedIndexChanged += new System.EventHandler(this.Through_SelectedIndexChanged);
            // 
            // m_cmbMove
            // 
            this.m_cmbMove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbMove.FormattingEnabled = true;
            this.m_cmbMove.Location = new System.Drawing.Point(56, 224);
            this.m_cmbMove.Name = "m_cmbMove";
            this.m_cmbMove.Size = new System.Drawing.Size(65, 20);
            this.m_cmbMove.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 172);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "旋转：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 199);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "投影：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 228);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "移动：";
            // 
            // m_txtDistance
            // 
            this.m_txtDistance.AcceptsReturn = true;
            this.m_txtDistance.InputType = Pelretec.Forms.TextType.eDouble;
            this.m_txtDistance.Location = new System.Drawing.Point(127, 223);
            this.m_txtDistance.Name = "m_txtDistance";
            this.m_txtDistance.Size = new System.Drawing.Size(72, 21);
            this.m_txtDistance.TabIndex = 5;
            this.m_txtDistance.Text = "0";
            this.m_txtDistance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_Distance_KeyPress);
            // 
            // NewGroupBranchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(212, 256);
            this.MaximizeBox = false;
            this.Controls.Add(this.m_txtDistance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_cmbMove);
            this.Controls.Add(this.m_cmbThrough);
            this.Controls.Add(this.m_cmdRotate);
            this.Controls.Add(this.m_btnEnd);
            this.Controls.Add(this.m_btnApplyToOther);
            this.Controls.Add(this.m_btnCreate);
            this.Controls.Add(this.m_TypeListBox);
            this.Name = "NewGroupBranchForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "基准管线布管";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
