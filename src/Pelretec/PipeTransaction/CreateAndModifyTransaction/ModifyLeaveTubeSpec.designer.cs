namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    partial class ModifyLeaveTubeSpec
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
            this.m_cmbSpec = new System.Windows.Forms.ComboBox();
            this.m_btnApply = new System.Windows.Forms.Button();
            this.m_btnCe = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_cmbSpec
            // 
            this.m_cmbSpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbSpec.FormattingEnabled = true;
            this.m_cmbSpec.Location = new System.Drawing.Point(99, 60);
            this.m_cmbSpec.Name = "m_cmbSpec";
            this.m_cmbSpec.Size = new System.Drawing.Size(147, 20);
            this.m_cmbSpec.TabIndex = 0;
            // 
            // m_btnApply
            // 
            this.m_btnApply.Location = new System.Drawing.Point(17, 96);
            this.m_btnApply.Name = "m_btnApply";
            this.m_btnApply.Size = new System.Drawing.Size(76, 23);
            this.m_btnApply.TabIndex = 1;
            this.m_btnApply.Text = "应　用";
            this.m_btnApply.UseVisualStyleBackColor = true;
            this.m_btnApply.Click += new System.EventHandler(this.Button_Apply_Click);
            // 
            // m_btnCe
            // 
            this.m_btnCe.Location = new System.Drawing.Point(17, 27);
            this.m_btnCe.Name = "m_btnCe";
            this.m_btnCe.Size = new System.Drawing.Size(76, 23);
            this.m_btnCe.TabIndex = 1;
            this.m_btnCe.Text = "当前节点";
            this.m_btnCe.UseVisualStyleBackColor = true;
            this.m_btnCe.Click += new System.EventHandler(this.Button_Ce_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(170, 96);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(76, 23);
            this.m_btnClose.TabIndex = 1;
            this.m_btnClose.Text = "关　闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "管道等级：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "名字：";
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(62, 9);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(0, 12);
            this.m_lblName.TabIndex = 3;
            // 
            // ModifyLeaveTubeSpec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(265, 135);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnCe);
            this.Controls.Add(this.m_btnApply);
            this.Controls.Add(this.m_cmbSpec);
            this.MaximizeBox = false;
            this.Name = "ModifyLeaveTubeSpec";
            this.Text = "修改管件管子等级";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox m_cmbSpec;
        private System.Windows.Forms.Button m_btnApply;
        private System.Windows.Forms.Button m_btnCe;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label m_lblName;
    }
}
