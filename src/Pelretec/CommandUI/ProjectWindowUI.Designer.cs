namespace Pelretec.CommandUI
{
    partial class ProjectWindowUI
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 菜单栏。
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        /// <summary>
        /// “模块”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 模块ToolStripMenuItem;
        /// <summary>
        /// “元件库”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 元件库ToolStripMenuItem;
        /// <summary>
        /// 第一个菜单栏的分隔符。
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// “设计库”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 设计库ToolStripMenuItem;
        /// <summary>
        /// 第二人菜单栏分隔符。
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// 基于Windows.Forms的停靠工具。
        /// </summary>
        private Pelretec.Windows.Forms.DockPanel dockPanel1;
        /// <summary>
        /// “视图”菜单。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 视图ToolStripMenuItem;
        /// <summary>
        /// “窗口模式”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 停靠模式ToolStripMenuItem;
        /// <summary>
        /// “多文档”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 多文档ToolStripMenuItem;
        /// <summary>
        /// “单文档”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 单文档ToolStripMenuItem;
        /// <summary>
        /// “窗口”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 窗口ToolStripMenuItem;
        /// <summary>
        /// “总在最上面”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        /// <summary>
        /// 窗口菜单分隔符。
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// “不透明度”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        /// <summary>
        /// “不透菜单框”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox apacityToolItem;
        /// <summary>
        /// “帮助”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        /// <summary>
        /// “帮助”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        /// <summary>
        /// “词典库”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Lexicon;
        /// <summary>
        /// 菜单项的分隔符。
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// “出图模块”菜单项。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem__Draft;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pelretec.CommandUI.ProjectWindowUI));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.模块ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.元件库ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.设计库ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Lexicon = new System.Windows.Forms.ToolStripMenuItem();
            this.视图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.停靠模式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.多文档ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.单文档ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.窗口ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.apacityToolItem = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockPanel1 = new Pelretec.Windows.Forms.DockPanel();
            this.ToolStripMenuItem__Draft = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.模块ToolStripMenuItem,
            this.视图ToolStripMenuItem,
            this.窗口ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.MdiWindowListItem = this.窗口ToolStripMenuItem;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(220, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.MouseEnter += new System.EventHandler(this.MouseEnterToThis);
            // 
            // 模块ToolStripMenuItem
            // 
            this.模块ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.元件库ToolStripMenuItem,
            this.toolStripSeparator2,
            this.设计库ToolStripMenuItem,
            this.toolStripSeparator3,
            this.ToolStripMenuItem_Lexicon,
            this.toolStripSeparator1,
            this.ToolStripMenuItem__Draft});
            this.模块ToolStripMenuItem.Name = "模块ToolStripMenuItem";
            this.模块ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.模块ToolStripMenuItem.Text = "模块";
            // 
            // 元件库ToolStripMenuItem
            // 
            this.元件库ToolStripMenuItem.Name = "元件库ToolStripMenuItem";
            this.元件库ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.元件库ToolStripMenuItem.Text = "元件库";
            this.元件库ToolStripMenuItem.Click += new System.EventHandler(this.元件库ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // 设计库ToolStripMenuItem
            // 
            this.设计库ToolStripMenuItem.Name = "设计库ToolStripMenuItem";
            this.设计库ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.设计库ToolStripMenuItem.Text = "设计库";
            this.设计库ToolStripMenuItem.Click += new System.EventHandler(this.设计库ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // ToolStripMenuItem_Lexicon
            // 
            this.ToolStripMenuItem_Lexicon.Name = "ToolStripMenuItem_Lexicon";
            this.ToolStripMenuItem_Lexicon.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItem_Lexicon.Text = "词典库";
            this.ToolStripMenuItem_Lexicon.Click += new System.EventHandler(this.ToolStripMenuItem_Lexicon_Click);
            // 
            // 视图ToolStripMenuItem
            // 
            this.视图ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.停靠模式ToolStripMenuItem});
            this.视图ToolStripMenuItem.Name = "视图ToolStripMenuItem";
            this.视图ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.视图ToolStripMenuItem.Text = "视图";
            // 
            // 停靠模式ToolStripMenuItem
            // 
            this.停靠模式ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.多文档ToolStripMenuItem,
            this.单文档ToolStripMenuItem});
            this.停靠模式ToolStripMenuItem.Name = "停靠模式ToolStripMenuItem";
            this.停靠模式ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.停靠模式ToolStripMenuItem.Text = "窗口模式　";
            // 
            // 多文档ToolStripMenuItem
            // 
            this.多文档ToolStripMenuItem.Checked = true;
            this.多文档ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.多文档ToolStripMenuItem.Name = "多文档ToolStripMenuItem";
            this.多文档ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.多文档ToolStripMenuItem.Text = "多文档: &MDI";
            this.多文档ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 单文档ToolStripMenuItem
            // 
            this.单文档ToolStripMenuItem.Name = "单文档ToolStripMenuItem";
            this.单文档ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.单文档ToolStripMenuItem.Text = "单文档: &SDI";
            this.单文档ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 窗口ToolStripMenuItem
            // 
            this.窗口ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripSeparator6});
            this.窗口ToolStripMenuItem.Name = "窗口ToolStripMenuItem";
            this.窗口ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.窗口ToolStripMenuItem.Text = "窗口";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItem1.Text = "总在上面";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.apacityToolItem});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItem2.Text = "不透明度";
            // 
            // apacityToolItem
            // 
            this.apacityToolItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.apacityToolItem.Items.AddRange(new object[] {
            "100%",
            "90%",
            "80%",
            "70%",
            "60%",
            "50%",
            "40%",
            "30%"});
            this.apacityToolItem.Name = "apacityToolItem";
            this.apacityToolItem.Size = new System.Drawing.Size(75, 20);
            this.apacityToolItem.SelectedIndexChanged += new System.EventHandler(this.apacityToolItem_SelectedIndexChanged);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(115, 6);
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.帮助HToolStripMenuItem});
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.帮助ToolStripMenuItem.Text = "帮助";
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)...";
            this.帮助HToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_Click);
            // 
            // dockPanel1
            // 
            this.dockPanel1.ActiveAutoHideContent = null;
            this.dockPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1.Font = new System.Drawing.Font("宋体", 9F);
            this.dockPanel1.Location = new System.Drawing.Point(0, 24);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Size = new System.Drawing.Size(220, 413);
            this.dockPanel1.TabIndex = 3;
            this.dockPanel1.SizeChanged += new System.EventHandler(this.ProjectWindowUI_Resize);
            // 
            // ToolStripMenuItem__Draft
            // 
            this.ToolStripMenuItem__Draft.Name = "ToolStripMenuItem__Draft";
            this.ToolStripMenuItem__Draft.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItem__Draft.Text = "出图模块";
            this.ToolStripMenuItem__Draft.Click += new System.EventHandler(this.ToolStripMenuItem__Draft_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // ProjectWindowUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(220, 437);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "ProjectWindowUI";
            this.ShowInTaskbar = false;
            this.Text = "ProjectWindowUI";
            this.Load += new System.EventHandler(this.ProjectWindowUI_Load);
            this.Activated += new System.EventHandler(this.ProjectWindowUI_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectUI_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
