namespace Pelretec.Stress.StressInterface
{
    partial class StressForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StressForm));
            this.SelectComt = new System.Windows.Forms.Button();
            this.ExportCii = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.textBox_folderPath = new System.Windows.Forms.TextBox();
            this.label_path = new System.Windows.Forms.Label();
            this.button_browsePath = new System.Windows.Forms.Button();
            this.button_glif3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SelectComt
            // 
            this.SelectComt.Location = new System.Drawing.Point(31, 39);
            this.SelectComt.Name = "SelectComt";
            this.SelectComt.Size = new System.Drawing.Size(88, 25);
            this.SelectComt.TabIndex = 0;
            this.SelectComt.Text = "选择当前管系";
            this.SelectComt.UseVisualStyleBackColor = true;
            this.SelectComt.Click += new System.EventHandler(this.SearchPipeComt);
            // 
            // ExportCii
            // 
            this.ExportCii.Enabled = false;
            this.ExportCii.Location = new System.Drawing.Point(138, 39);
            this.ExportCii.Name = "ExportCii";
            this.ExportCii.Size = new System.Drawing.Size(80, 25);
            this.ExportCii.TabIndex = 1;
            this.ExportCii.Text = "导出CII4.5";
            this.ExportCii.UseVisualStyleBackColor = true;
            this.ExportCii.Click += new System.EventHandler(this.ExportCii_Click);
            // 
            // textBox_folderPath
            // 
            this.textBox_folderPath.Location = new System.Drawing.Point(53, 12);
            this.textBox_folderPath.Name = "textBox_folderPath";
            this.textBox_folderPath.Size = new System.Drawing.Size(255, 21);
            this.textBox_folderPath.TabIndex = 2;
            // 
            // label_path
            // 
            this.label_path.AutoSize = true;
            this.label_path.Location = new System.Drawing.Point(6, 15);
            this.label_path.Name = "label_path";
            this.label_path.Size = new System.Drawing.Size(41, 12);
            this.label_path.TabIndex = 3;
            this.label_path.Text = "输出到";
            // 
            // button_browsePath
            // 
            this.button_browsePath.Location = new System.Drawing.Point(318, 16);
            this.button_browsePath.Name = "button_browsePath";
            this.button_browsePath.Size = new System.Drawing.Size(17, 17);
            this.button_browsePath.TabIndex = 4;
            this.button_browsePath.Text = ".";
            this.button_browsePath.UseVisualStyleBackColor = true;
            this.button_browsePath.Click += new System.EventHandler(this.button_browsePath_Click);
            // 
            // button_glif3
            // 
            this.button_glif3.Enabled = false;
            this.button_glif3.Location = new System.Drawing.Point(237, 39);
            this.button_glif3.Name = "button_glif3";
            this.button_glif3.Size = new System.Drawing.Size(80, 25);
            this.button_glif3.TabIndex = 1;
            this.button_glif3.Text = "导出Glif3.1";
            this.button_glif3.UseVisualStyleBackColor = true;
            this.button_glif3.Click += new System.EventHandler(this.button_glif3_Click);
            // 
            // StressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 73);
            this.Controls.Add(this.button_browsePath);
            this.Controls.Add(this.label_path);
            this.Controls.Add(this.textBox_folderPath);
            this.Controls.Add(this.button_glif3);
            this.Controls.Add(this.ExportCii);
            this.Controls.Add(this.SelectComt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "StressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "应力分析接口";
            this.Load += new System.EventHandler(this.StressForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button SelectComt;
        private System.Windows.Forms.Button ExportCii;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TextBox textBox_folderPath;
        private System.Windows.Forms.Label label_path;
        private System.Windows.Forms.Button button_browsePath;
        private System.Windows.Forms.Button button_glif3;
    }
}
