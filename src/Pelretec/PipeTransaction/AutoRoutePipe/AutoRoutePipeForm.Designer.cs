namespace Pelretec.PipeTransaction.AutoRoutePipe
{
    partial class AutoRoutePipeForm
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
            this.m_btnCE = new System.Windows.Forms.Button();
            this.m_btnDefaultRoute = new System.Windows.Forms.Button();
            this.m_btnOtherRoutes = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_btnCE
            // 
            this.m_btnCE.Location = new System.Drawing.Point(158, 37);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(111, 27);
            this.m_btnCE.TabIndex = 0;
            this.m_btnCE.Text = "当前节点";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += Button_CE_Click;
            // 
            // m_btnDefaultRoute
            // 
            this.m_btnDefaultRoute.Location = new System.Drawing.Point(23, 37);
            this.m_btnDefaultRoute.Name = "m_btnDefaultRoute";
            this.m_btnDefaultRoute.Size = new System.Drawing.Size(111, 27);
            this.m_btnDefaultRoute.TabIndex = 0;
            this.m_btnDefaultRoute.Text = "默认路线布管";
            this.m_btnDefaultRoute.UseVisualStyleBackColor = true;
            this.m_btnDefaultRoute.Click += Button_DefaultRoute_Click;
            // 
            // m_btnOtherRoutes
            // 
            this.m_btnOtherRoutes.Location = new System.Drawing.Point(23, 70);
            this.m_btnOtherRoutes.Name = "m_btnOtherRoutes";
            this.m_btnOtherRoutes.Size = new System.Drawing.Size(111, 27);
            this.m_btnOtherRoutes.TabIndex = 0;
            this.m_btnOtherRoutes.Text = "选择其它路线";
            this.m_btnOtherRoutes.UseVisualStyleBackColor = true;
            this.m_btnOtherRoutes.Click += Button_OtherRoutes_Click;
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(158, 70);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(111, 27);
            this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = "关    闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += Button_Close_Click;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "名字：";
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(73, 9);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(0, 12);
            this.m_lblName.TabIndex = 1;
            // 
            // AutoRoutePipeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(300, 111);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnOtherRoutes);
            this.Controls.Add(this.m_btnDefaultRoute);
            this.Controls.Add(this.m_btnCE);
            this.Name = "AutoRoutePipeForm";
            this.Text = "自动布管";            
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_btnCE;
        private System.Windows.Forms.Button m_btnDefaultRoute;
        private System.Windows.Forms.Button m_btnOtherRoutes;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblName;
    }
}
