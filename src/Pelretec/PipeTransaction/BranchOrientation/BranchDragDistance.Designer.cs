namespace Pelretec.PipeTransaction.BranchOrientation
{
    partial class BranchDragDistance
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_btnApply = new System.Windows.Forms.Button();
            this.m_btnCE = new System.Windows.Forms.Button();
            this.m_txtDirection = new Pelretec.Forms.PelretecTextBox();
            this.m_txtDistance = new Pelretec.Forms.PelretecTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_cmbHTSel = new System.Windows.Forms.ComboBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(159, 132);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(68, 23);
            this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = "关 闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // m_btnApply
            // 
            this.m_btnApply.Location = new System.Drawing.Point(12, 132);
            this.m_btnApply.Name = "m_btnApply";
            this.m_btnApply.Size = new System.Drawing.Size(68, 23);
            this.m_btnApply.TabIndex = 0;
            this.m_btnApply.Text = "应　用";
            this.m_btnApply.UseVisualStyleBackColor = true;
            this.m_btnApply.Click += new System.EventHandler(this.Button_Apply_Click);
            // 
            // m_btnCE
            // 
            this.m_btnCE.Location = new System.Drawing.Point(12, 102);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(68, 23);
            this.m_btnCE.TabIndex = 0;
            this.m_btnCE.Text = "当前节点";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += new System.EventHandler(this.Button_CE_Click);
            // 
            // m_txtDirection
            // 
            this.m_txtDirection.AcceptsReturn = true;
            this.m_txtDirection.InputType = Pelretec.Forms.TextType.eDirection;
            this.m_txtDirection.Location = new System.Drawing.Point(61, 45);
            this.m_txtDirection.Name = "m_txtDirection";
            this.m_txtDirection.Size = new System.Drawing.Size(166, 21);
            this.m_txtDirection.TabIndex = 1;
            // 
            // m_txtDistance
            // 
            this.m_txtDistance.AcceptsReturn = true;
            this.m_txtDistance.InputType = Pelretec.Forms.TextType.eDouble;
            this.m_txtDistance.Location = new System.Drawing.Point(61, 72);
            this.m_txtDistance.Name = "m_txtDistance";
            this.m_txtDistance.Size = new System.Drawing.Size(166, 21);
            this.m_txtDistance.TabIndex = 1;
            this.m_txtDistance.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "方向：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "距离：";
            // 
            // m_cmbHTSel
            // 
            this.m_cmbHTSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbHTSel.FormattingEnabled = true;
            this.m_cmbHTSel.Items.AddRange(new object[] {
            "Head",
            "Tail"});
            this.m_cmbHTSel.Location = new System.Drawing.Point(14, 9);
            this.m_cmbHTSel.Name = "m_cmbHTSel";
            this.m_cmbHTSel.Size = new System.Drawing.Size(54, 20);
            this.m_cmbHTSel.TabIndex = 3;
            this.m_cmbHTSel.SelectedIndexChanged += new System.EventHandler(this.HTSel_SelectedIndexChanged);
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(75, 14);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(0, 12);
            this.m_lblName.TabIndex = 2;
            // 
            // BranchDragDistance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(244, 165);
            this.Controls.Add(this.m_cmbHTSel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_txtDistance);
            this.Controls.Add(this.m_txtDirection);
            this.Controls.Add(this.m_btnCE);
            this.Controls.Add(this.m_btnApply);
            this.Controls.Add(this.m_btnClose);
            this.MaximizeBox = false;
            this.Name = "BranchDragDistance";
            this.Text = "分支-拖动距离";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.Button m_btnApply;
        private System.Windows.Forms.Button m_btnCE;
        private Pelretec.Forms.PelretecTextBox m_txtDirection;
        private Pelretec.Forms.PelretecTextBox m_txtDistance;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox m_cmbHTSel;
        private System.Windows.Forms.Label m_lblName;
    }
}
