namespace Pelretec.CommandUI.GlobalConfig
{
    partial class GlobalColorConfigForm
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
            this.m_globalColorConfigControl = new Pelretec.CommandUI.GlobalConfig.GlobalColorConfigControl();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_globalColorConfigControl
            // 
            this.m_globalColorConfigControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_globalColorConfigControl.Location = new System.Drawing.Point(12, 12);
            this.m_globalColorConfigControl.Name = "m_globalColorConfigControl";
            this.m_globalColorConfigControl.Size = new System.Drawing.Size(416, 329);
            this.m_globalColorConfigControl.TabIndex = 0;
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnClose.Location = new System.Drawing.Point(326, 348);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(102, 23);
            this.m_btnClose.TabIndex = 1;
            this.m_btnClose.Text = "关闭(&C)";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // GlobalColorConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 383);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_globalColorConfigControl);
            this.MaximizeBox = false;
            this.Name = "GlobalColorConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "颜色配置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GlobalColorConfigForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private GlobalColorConfigControl m_globalColorConfigControl;
        private System.Windows.Forms.Button m_btnClose;
    }
}
