namespace Pelretec.P3e
{
    partial class P3ecProjectForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(P3ecProjectForm));
            this.listBoxForModel = new System.Windows.Forms.ListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.p3ecTreeView = new P3ecTreeView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.CurTasksListBox = new System.Windows.Forms.ListBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.MilestoneListBox = new System.Windows.Forms.ListBox();
            this.dataGridViewForTask = new System.Windows.Forms.DataGridView();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ProjectManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeUserControl = new TimeUserControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_RealTimeShow = new System.Windows.Forms.CheckBox();
            this.button_ShowModel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewForTask)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxForModel
            // 
            this.listBoxForModel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxForModel.FormattingEnabled = true;
            this.listBoxForModel.ItemHeight = 12;
            this.listBoxForModel.Location = new System.Drawing.Point(5, 46);
            this.listBoxForModel.Name = "listBoxForModel";
            this.listBoxForModel.Size = new System.Drawing.Size(213, 232);
            this.listBoxForModel.TabIndex = 7;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(259, 228);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.p3ecTreeView);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(251, 203);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "项目信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // p3ecTreeView
            // 
            this.p3ecTreeView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.p3ecTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p3ecTreeView.FullRowSelect = true;
            this.p3ecTreeView.HideSelection = false;
            this.p3ecTreeView.Location = new System.Drawing.Point(3, 3);
            this.p3ecTreeView.Name = "p3ecTreeView";
            this.p3ecTreeView.RootNode = null;
            this.p3ecTreeView.Size = new System.Drawing.Size(245, 197);
            this.p3ecTreeView.TabIndex = 6;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.CurTasksListBox);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(251, 203);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "当前作业";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // CurTasksListBox
            // 
            this.CurTasksListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurTasksListBox.FormattingEnabled = true;
            this.CurTasksListBox.ItemHeight = 12;
            this.CurTasksListBox.Location = new System.Drawing.Point(3, 3);
            this.CurTasksListBox.Name = "CurTasksListBox";
            this.CurTasksListBox.Size = new System.Drawing.Size(245, 196);
            this.CurTasksListBox.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.MilestoneListBox);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(251, 203);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "里程碑";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // MilestoneListBox
            // 
            this.MilestoneListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MilestoneListBox.FormattingEnabled = true;
            this.MilestoneListBox.ItemHeight = 12;
            this.MilestoneListBox.Location = new System.Drawing.Point(3, 3);
            this.MilestoneListBox.Name = "MilestoneListBox";
            this.MilestoneListBox.Size = new System.Drawing.Size(245, 196);
            this.MilestoneListBox.TabIndex = 0;
            // 
            // dataGridViewForTask
            // 
            this.dataGridViewForTask.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewForTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewForTask.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewForTask.Name = "dataGridViewForTask";
            this.dataGridViewForTask.RowTemplate.Height = 23;
            this.dataGridViewForTask.Size = new System.Drawing.Size(259, 144);
            this.dataGridViewForTask.TabIndex = 9;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProjectManagerToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(516, 24);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ProjectManagerToolStripMenuItem
            // 
            this.ProjectManagerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LoginToolStripMenuItem,
            this.RefreshToolStripMenuItem});
            this.ProjectManagerToolStripMenuItem.Name = "ProjectManagerToolStripMenuItem";
            this.ProjectManagerToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.ProjectManagerToolStripMenuItem.Text = "项目连接";
            // 
            // LoginToolStripMenuItem
            // 
            this.LoginToolStripMenuItem.Name = "LoginToolStripMenuItem";
            this.LoginToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.LoginToolStripMenuItem.Text = "登录";
            this.LoginToolStripMenuItem.Click += new System.EventHandler(this.LoginToolStripMenuItem_Click);
            // 
            // RefreshToolStripMenuItem
            // 
            this.RefreshToolStripMenuItem.Name = "RefreshToolStripMenuItem";
            this.RefreshToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.RefreshToolStripMenuItem.Text = "更新";
            this.RefreshToolStripMenuItem.Click += new System.EventHandler(this.RefreshToolStripMenuItem_Click);
            // 
            // timeUserControl
            // 
            this.timeUserControl.CurDateTime = new System.DateTime(2009, 4, 22, 0, 0, 0, 0);
            this.timeUserControl.EndDateTime = new System.DateTime(2009, 5, 12, 0, 0, 0, 0);
            this.timeUserControl.Location = new System.Drawing.Point(10, 34);
            this.timeUserControl.Name = "timeUserControl";
            this.timeUserControl.Size = new System.Drawing.Size(494, 108);
            this.timeUserControl.StartDateTime = new System.DateTime(2009, 4, 22, 0, 0, 0, 0);
            this.timeUserControl.TabIndex = 5;
            this.timeUserControl.TimeSpan = 1;
            this.timeUserControl.TimeUnit = Pelretec.P3e.TimeUnit.Day;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewForTask);
            this.splitContainer1.Size = new System.Drawing.Size(259, 376);
            this.splitContainer1.SplitterDistance = 228;
            this.splitContainer1.TabIndex = 12;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Location = new System.Drawing.Point(12, 148);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.checkBox_RealTimeShow);
            this.splitContainer2.Panel2.Controls.Add(this.button_ShowModel);
            this.splitContainer2.Panel2.Controls.Add(this.listBoxForModel);
            this.splitContainer2.Size = new System.Drawing.Size(484, 376);
            this.splitContainer2.SplitterDistance = 259;
            this.splitContainer2.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "模型数据";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // checkBox_RealTimeShow
            // 
            this.checkBox_RealTimeShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_RealTimeShow.AutoSize = true;
            this.checkBox_RealTimeShow.Location = new System.Drawing.Point(94, 15);
            this.checkBox_RealTimeShow.Name = "checkBox_RealTimeShow";
            this.checkBox_RealTimeShow.Size = new System.Drawing.Size(72, 16);
            this.checkBox_RealTimeShow.TabIndex = 13;
            this.checkBox_RealTimeShow.Text = "实时显示";
            this.checkBox_RealTimeShow.UseVisualStyleBackColor = true;
            this.checkBox_RealTimeShow.CheckedChanged += new System.EventHandler(this.checkBox_RealTimeShow_CheckedChanged);
            // 
            // button_ShowModel
            // 
            this.button_ShowModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ShowModel.Location = new System.Drawing.Point(169, 11);
            this.button_ShowModel.Name = "button_ShowModel";
            this.button_ShowModel.Size = new System.Drawing.Size(46, 23);
            this.button_ShowModel.TabIndex = 12;
            this.button_ShowModel.Text = "显示";
            this.button_ShowModel.UseVisualStyleBackColor = true;
            this.button_ShowModel.Click += new System.EventHandler(this.button_RealTimeShowModel_Click);
            // 
            // P3ecProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 536);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.timeUserControl);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "P3ecProjectForm";
            this.Text = "项目进度信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.P3ecProjectForm_FormClosing);
            this.Load += new System.EventHandler(this.P3ecProjectForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewForTask)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private P3ecTreeView p3ecTreeView;
        private TimeUserControl timeUserControl;
        private System.Windows.Forms.ListBox listBoxForModel;        
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ListBox CurTasksListBox;
        private System.Windows.Forms.ListBox MilestoneListBox;
        private System.Windows.Forms.DataGridView dataGridViewForTask;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ProjectManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LoginToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RefreshToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button button_ShowModel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox_RealTimeShow;
    }
}
