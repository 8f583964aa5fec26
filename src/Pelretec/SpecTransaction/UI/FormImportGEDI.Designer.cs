namespace Pelretec.SpecTransaction.UI
{
    partial class FormImportGEDI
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ComboBox_ImportType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_Apply = new System.Windows.Forms.Button();
            this.m_RichTextBox_ErrorMsg = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_ExcelFile = new System.Windows.Forms.FilePathTextBox();
            this.button_BrowseExcel = new System.Windows.Forms.Button();
            this.button_BrowseCata = new System.Windows.Forms.Button();
            this.button_BrowseCMPD = new System.Windows.Forms.Button();
            this.textBox_OutputCata = new System.Windows.Forms.TextBox();
            this.textBox_OutputCmpd = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button_Config = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_ComboBox_ImportType
            // 
            this.m_ComboBox_ImportType.FormattingEnabled = true;
            this.m_ComboBox_ImportType.Location = new System.Drawing.Point(116, 21);
            this.m_ComboBox_ImportType.Name = "m_ComboBox_ImportType";
            this.m_ComboBox_ImportType.Size = new System.Drawing.Size(128, 20);
            this.m_ComboBox_ImportType.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "导入类型：";
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(17, 160);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(69, 23);
            this.button_Apply.TabIndex = 2;
            this.button_Apply.Text = "导入";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // m_RichTextBox_ErrorMsg
            // 
            this.m_RichTextBox_ErrorMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_RichTextBox_ErrorMsg.Location = new System.Drawing.Point(365, 41);
            this.m_RichTextBox_ErrorMsg.Name = "m_RichTextBox_ErrorMsg";
            this.m_RichTextBox_ErrorMsg.Size = new System.Drawing.Size(281, 300);
            this.m_RichTextBox_ErrorMsg.TabIndex = 3;
            this.m_RichTextBox_ErrorMsg.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(367, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "导入信息:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 58);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label5.Size = new System.Drawing.Size(95, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "导入的EXCEL文件";
            // 
            // textBox_ExcelFile
            // 
            this.textBox_ExcelFile.Location = new System.Drawing.Point(116, 53);
            this.textBox_ExcelFile.Name = "textBox_ExcelFile";
            this.textBox_ExcelFile.ShowError = false;
            this.textBox_ExcelFile.Size = new System.Drawing.Size(177, 21);
            this.textBox_ExcelFile.TabIndex = 7;
            this.textBox_ExcelFile.Value = "";
            this.textBox_ExcelFile.TextChanged += new System.EventHandler(this.textBox_ExcelFile_TextChanged);
            // 
            // button_BrowseExcel
            // 
            this.button_BrowseExcel.Location = new System.Drawing.Point(299, 51);
            this.button_BrowseExcel.Name = "button_BrowseExcel";
            this.button_BrowseExcel.Size = new System.Drawing.Size(27, 23);
            this.button_BrowseExcel.TabIndex = 8;
            this.button_BrowseExcel.Text = "...";
            this.button_BrowseExcel.UseVisualStyleBackColor = true;
            this.button_BrowseExcel.Click += new System.EventHandler(this.button_BrowseExcel_Click);
            // 
            // button_BrowseCata
            // 
            this.button_BrowseCata.Location = new System.Drawing.Point(299, 117);
            this.button_BrowseCata.Name = "button_BrowseCata";
            this.button_BrowseCata.Size = new System.Drawing.Size(27, 23);
            this.button_BrowseCata.TabIndex = 14;
            this.button_BrowseCata.Text = "...";
            this.button_BrowseCata.UseVisualStyleBackColor = true;
            this.button_BrowseCata.Click += new System.EventHandler(this.button_BrowseCata_Click);
            // 
            // button_BrowseCMPD
            // 
            this.button_BrowseCMPD.Location = new System.Drawing.Point(299, 84);
            this.button_BrowseCMPD.Name = "button_BrowseCMPD";
            this.button_BrowseCMPD.Size = new System.Drawing.Size(27, 23);
            this.button_BrowseCMPD.TabIndex = 13;
            this.button_BrowseCMPD.Text = "...";
            this.button_BrowseCMPD.UseVisualStyleBackColor = true;
            this.button_BrowseCMPD.Click += new System.EventHandler(this.button_BrowseCMPD_Click);
            // 
            // textBox_OutputCata
            // 
            this.textBox_OutputCata.Location = new System.Drawing.Point(117, 119);
            this.textBox_OutputCata.Name = "textBox_OutputCata";
            this.textBox_OutputCata.Size = new System.Drawing.Size(176, 21);
            this.textBox_OutputCata.TabIndex = 12;
            // 
            // textBox_OutputCmpd
            // 
            this.textBox_OutputCmpd.Location = new System.Drawing.Point(117, 86);
            this.textBox_OutputCmpd.Name = "textBox_OutputCmpd";
            this.textBox_OutputCmpd.Size = new System.Drawing.Size(176, 21);
            this.textBox_OutputCmpd.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 124);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "元件模块导出宏";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 91);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "特性库的导出宏";
            // 
            // button_Config
            // 
            this.button_Config.Location = new System.Drawing.Point(250, 18);
            this.button_Config.Name = "button_Config";
            this.button_Config.Size = new System.Drawing.Size(76, 23);
            this.button_Config.TabIndex = 17;
            this.button_Config.Text = "更新配置";
            this.button_Config.UseVisualStyleBackColor = true;
            this.button_Config.Click += new System.EventHandler(this.button_Config_Click);
            // 
            // FormImportGEDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 369);
            this.Controls.Add(this.button_Config);
            this.Controls.Add(this.button_BrowseCata);
            this.Controls.Add(this.button_BrowseCMPD);
            this.Controls.Add(this.textBox_OutputCata);
            this.Controls.Add(this.textBox_OutputCmpd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button_BrowseExcel);
            this.Controls.Add(this.textBox_ExcelFile);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_RichTextBox_ErrorMsg);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_ComboBox_ImportType);
            this.HideOnClose = true;
            this.Name = "FormImportGEDI";
            this.TabText = "导入元件库";
            this.Text = "导入元件库";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox m_ComboBox_ImportType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_Apply;
        private System.Windows.Forms.RichTextBox m_RichTextBox_ErrorMsg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.FilePathTextBox textBox_ExcelFile;
        private System.Windows.Forms.Button button_BrowseExcel;
        private System.Windows.Forms.Button button_BrowseCata;
        private System.Windows.Forms.Button button_BrowseCMPD;
        private System.Windows.Forms.TextBox textBox_OutputCata;
        private System.Windows.Forms.TextBox textBox_OutputCmpd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button_Config;
    }
}
