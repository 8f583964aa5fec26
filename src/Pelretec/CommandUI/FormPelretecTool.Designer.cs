namespace Pelretec.CommandUI
{
    partial class FormPelretecTool
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.m_btnSave = new System.Windows.Forms.Button();
            this.m_btnRefresh = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_tBoxSearch = new System.Windows.Forms.TextBox();
            this.m_tBoxMain = new System.Windows.Forms.TextBox();
            this.m_cBoxNoCase = new System.Windows.Forms.CheckBox();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.m_tBoxCommand = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.m_textBoxNodeInfo = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_cBoxIncludeBaseMember = new System.Windows.Forms.CheckBox();
            this.m_tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnSave
            // 
            this.m_btnSave.Location = new System.Drawing.Point(79, 7);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(75, 32);
            this.m_btnSave.TabIndex = 3;
            this.m_btnSave.Text = "保存(&S)";
            this.m_toolTip.SetToolTip(this.m_btnSave, "保存选择的报告到文件");
            this.m_btnSave.UseVisualStyleBackColor = true;
            this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
            // 
            // m_btnRefresh
            // 
            this.m_btnRefresh.Location = new System.Drawing.Point(3, 7);
            this.m_btnRefresh.Name = "m_btnRefresh";
            this.m_btnRefresh.Size = new System.Drawing.Size(75, 32);
            this.m_btnRefresh.TabIndex = 2;
            this.m_btnRefresh.Text = "刷新(&R)";
            this.m_toolTip.SetToolTip(this.m_btnRefresh, "刷新当前选中的报告");
            this.m_btnRefresh.UseVisualStyleBackColor = true;
            this.m_btnRefresh.Click += new System.EventHandler(this.m_btnRefresh_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(157, 7);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 32);
            this.m_btnClose.TabIndex = 5;
            this.m_btnClose.Text = "关闭(&X)";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(238, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "搜索:";
            // 
            // m_tBoxSearch
            // 
            this.m_tBoxSearch.AcceptsReturn = true;
            this.m_tBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tBoxSearch.Location = new System.Drawing.Point(279, 7);
            this.m_tBoxSearch.Name = "m_tBoxSearch";
            this.m_tBoxSearch.Size = new System.Drawing.Size(161, 21);
            this.m_tBoxSearch.TabIndex = 0;
            this.m_toolTip.SetToolTip(this.m_tBoxSearch, "F3键或回车开始搜索;F3键继续下一次搜索");
            this.m_tBoxSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_tBoxSearch_KeyUp);
            // 
            // m_tBoxMain
            // 
            this.m_tBoxMain.AcceptsReturn = true;
            this.m_tBoxMain.BackColor = System.Drawing.SystemColors.Window;
            this.m_tBoxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tBoxMain.Location = new System.Drawing.Point(3, 3);
            this.m_tBoxMain.MaxLength = 262144;
            this.m_tBoxMain.Multiline = true;
            this.m_tBoxMain.Name = "m_tBoxMain";
            this.m_tBoxMain.ReadOnly = true;
            this.m_tBoxMain.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tBoxMain.Size = new System.Drawing.Size(520, 357);
            this.m_tBoxMain.TabIndex = 4;
            this.m_tBoxMain.WordWrap = false;
            this.m_tBoxMain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_tBoxReport_KeyUp);
            // 
            // m_cBoxNoCase
            // 
            this.m_cBoxNoCase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cBoxNoCase.AutoSize = true;
            this.m_cBoxNoCase.Checked = true;
            this.m_cBoxNoCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cBoxNoCase.Location = new System.Drawing.Point(443, 9);
            this.m_cBoxNoCase.Name = "m_cBoxNoCase";
            this.m_cBoxNoCase.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.m_cBoxNoCase.Size = new System.Drawing.Size(84, 16);
            this.m_cBoxNoCase.TabIndex = 1;
            this.m_cBoxNoCase.Text = "忽略大小写";
            this.m_toolTip.SetToolTip(this.m_cBoxNoCase, "是否忽略大小写");
            this.m_cBoxNoCase.UseVisualStyleBackColor = true;
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabPage1);
            this.m_tabControl.Controls.Add(this.tabPage2);
            this.m_tabControl.Controls.Add(this.tabPage3);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(0, 45);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(534, 388);
            this.m_tabControl.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.m_tBoxMain);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(526, 363);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "消息报告";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.m_tBoxCommand);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(526, 363);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "命令报告";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // m_tBoxCommand
            // 
            this.m_tBoxCommand.BackColor = System.Drawing.SystemColors.Window;
            this.m_tBoxCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tBoxCommand.Location = new System.Drawing.Point(3, 3);
            this.m_tBoxCommand.Multiline = true;
            this.m_tBoxCommand.Name = "m_tBoxCommand";
            this.m_tBoxCommand.ReadOnly = true;
            this.m_tBoxCommand.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tBoxCommand.Size = new System.Drawing.Size(520, 357);
            this.m_tBoxCommand.TabIndex = 0;
            this.m_tBoxCommand.WordWrap = false;
            this.m_tBoxCommand.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_tBoxReport_KeyUp);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.m_cBoxIncludeBaseMember);
            this.tabPage3.Controls.Add(this.m_textBoxNodeInfo);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(526, 363);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "节点信息报告";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // m_textBoxNodeInfo
            // 
            this.m_textBoxNodeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textBoxNodeInfo.BackColor = System.Drawing.SystemColors.Window;
            this.m_textBoxNodeInfo.Location = new System.Drawing.Point(3, 28);
            this.m_textBoxNodeInfo.Multiline = true;
            this.m_textBoxNodeInfo.Name = "m_textBoxNodeInfo";
            this.m_textBoxNodeInfo.ReadOnly = true;
            this.m_textBoxNodeInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_textBoxNodeInfo.Size = new System.Drawing.Size(520, 332);
            this.m_textBoxNodeInfo.TabIndex = 0;
            this.m_textBoxNodeInfo.WordWrap = false;
            this.m_textBoxNodeInfo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_tBoxReport_KeyUp);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_btnRefresh);
            this.panel1.Controls.Add(this.m_cBoxNoCase);
            this.panel1.Controls.Add(this.m_btnSave);
            this.panel1.Controls.Add(this.m_tBoxSearch);
            this.panel1.Controls.Add(this.m_btnClose);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(534, 45);
            this.panel1.TabIndex = 7;
            // 
            // m_cBoxIncludeBaseMember
            // 
            this.m_cBoxIncludeBaseMember.AutoSize = true;
            this.m_cBoxIncludeBaseMember.Checked = true;
            this.m_cBoxIncludeBaseMember.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cBoxIncludeBaseMember.Location = new System.Drawing.Point(3, 6);
            this.m_cBoxIncludeBaseMember.Name = "m_cBoxIncludeBaseMember";
            this.m_cBoxIncludeBaseMember.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxIncludeBaseMember.TabIndex = 1;
            this.m_cBoxIncludeBaseMember.Text = "包含继承成员";
            this.m_cBoxIncludeBaseMember.UseVisualStyleBackColor = true;
            this.m_cBoxIncludeBaseMember.CheckedChanged += new System.EventHandler(this.m_cBoxIncludeBaseMember_CheckedChanged);
            // 
            // FormPelretecTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 433);
            this.Controls.Add(this.m_tabControl);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "FormPelretecTool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pdmax系统工具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MessageReportsForm_FormClosing);
            this.Load += new System.EventHandler(this.MessageReportsForm_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button m_btnSave;
        private System.Windows.Forms.Button m_btnRefresh;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_tBoxSearch;
        private System.Windows.Forms.TextBox m_tBoxMain;
        private System.Windows.Forms.CheckBox m_cBoxNoCase;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.TabControl m_tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox m_tBoxCommand;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox m_textBoxNodeInfo;
        private System.Windows.Forms.CheckBox m_cBoxIncludeBaseMember;
    }
}
