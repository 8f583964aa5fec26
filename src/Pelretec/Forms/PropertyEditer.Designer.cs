namespace Pelretec.Forms
{
    partial class PropertyEditer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyEditer));
            this.m_tSBtnLockToCurrent = new System.Windows.Forms.ToolStripButton();
            this.m_tSBtnCommit = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSBtnLastRef = new System.Windows.Forms.ToolStripButton();
            this.m_tSBtnNextRef = new System.Windows.Forms.ToolStripButton();
            this.m_tSBtnGotoRef = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSBtnExpand = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.控制CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.展开收缩ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.提交更改UToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.关闭CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.显示VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.工具栏TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.锁定当前节点CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.转到GToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tsMItemLast = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tsMItemNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSMenuItemGotoRefrence = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tSBtnLockToCurrent
            // 
            this.m_tSBtnLockToCurrent.Checked = true;
            this.m_tSBtnLockToCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_tSBtnLockToCurrent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnLockToCurrent.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnLockToCurrent.Image")));
            this.m_tSBtnLockToCurrent.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_tSBtnLockToCurrent.Name = "m_tSBtnLockToCurrent";
            this.m_tSBtnLockToCurrent.Size = new System.Drawing.Size(24, 23);
            this.m_tSBtnLockToCurrent.Click += new System.EventHandler(this.m_tSBtnLockToCurrent_Click);
            // 
            // m_tSBtnCommit
            // 
            this.m_tSBtnCommit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnCommit.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnCommit.Image")));
            this.m_tSBtnCommit.ImageTransparentColor = System.Drawing.Color.White;
            this.m_tSBtnCommit.Name = "m_tSBtnCommit";
            this.m_tSBtnCommit.Size = new System.Drawing.Size(24, 23);
            this.m_tSBtnCommit.ToolTipText = "提交属性修改";
            this.m_tSBtnCommit.Click += new System.EventHandler(this.m_tSBtnCommit_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 19);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSBtnLockToCurrent,
            this.toolStripSeparator2,
            this.m_tSBtnLastRef,
            this.m_tSBtnNextRef,
            this.m_tSBtnGotoRef,
            this.toolStripSeparator7,
            this.m_tSBtnExpand,
            this.toolStripSeparator3,
            this.m_tSBtnCommit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(292, 26);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.MouseEnterToThis);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // m_tSBtnLastRef
            // 
            this.m_tSBtnLastRef.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnLastRef.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnLastRef.Image")));
            this.m_tSBtnLastRef.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnLastRef.Name = "m_tSBtnLastRef";
            this.m_tSBtnLastRef.Size = new System.Drawing.Size(24, 23);
            this.m_tSBtnLastRef.Text = "toolStripButton1";
            this.m_tSBtnLastRef.ToolTipText = "上一个引用";
            this.m_tSBtnLastRef.Click += new System.EventHandler(this.m_tSBtnLastRef_Click);
            // 
            // m_tSBtnNextRef
            // 
            this.m_tSBtnNextRef.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnNextRef.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnNextRef.Image")));
            this.m_tSBtnNextRef.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnNextRef.Name = "m_tSBtnNextRef";
            this.m_tSBtnNextRef.Size = new System.Drawing.Size(24, 23);
            this.m_tSBtnNextRef.Text = "toolStripButton2";
            this.m_tSBtnNextRef.ToolTipText = "下一个引用";
            this.m_tSBtnNextRef.Click += new System.EventHandler(this.m_tSBtnNextRef_Click);
            // 
            // m_tSBtnGotoRef
            // 
            this.m_tSBtnGotoRef.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnGotoRef.Enabled = false;
            this.m_tSBtnGotoRef.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnGotoRef.Image")));
            this.m_tSBtnGotoRef.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnGotoRef.Name = "m_tSBtnGotoRef";
            this.m_tSBtnGotoRef.Size = new System.Drawing.Size(24, 23);
            this.m_tSBtnGotoRef.Text = "toolStripButton1";
            this.m_tSBtnGotoRef.ToolTipText = "转到引用节点";
            this.m_tSBtnGotoRef.Click += new System.EventHandler(this.m_tSBtnGotoRef_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 26);
            // 
            // m_tSBtnExpand
            // 
            this.m_tSBtnExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnExpand.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnExpand.Image")));
            this.m_tSBtnExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnExpand.Name = "m_tSBtnExpand";
            this.m_tSBtnExpand.Size = new System.Drawing.Size(24, 23);
            this.m_tSBtnExpand.Text = "toolStripButton1";
            this.m_tSBtnExpand.ToolTipText = "定位到导航栏";
            this.m_tSBtnExpand.Click += new System.EventHandler(this.m_tSBtnGotoNavigation_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 26);
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyGrid.Location = new System.Drawing.Point(0, 50);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.SelectedObject = this.m_propertyGrid;
            this.m_propertyGrid.Size = new System.Drawing.Size(292, 376);
            this.m_propertyGrid.TabIndex = 4;
            this.m_propertyGrid.ToolbarVisible = false;
            this.m_propertyGrid.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.m_propertyGrid_SelectedGridItemChanged);
            this.m_propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.m_propertyGrid_PropertyValueChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.控制CToolStripMenuItem,
            this.显示VToolStripMenuItem,
            this.转到GToolStripMenuItem,
            this.帮助HToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(292, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.MouseEnter += new System.EventHandler(this.MouseEnterToThis);
            // 
            // 控制CToolStripMenuItem
            // 
            this.控制CToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.展开收缩ToolStripMenuItem,
            this.toolStripSeparator6,
            this.提交更改UToolStripMenuItem,
            this.toolStripSeparator4,
            this.关闭CToolStripMenuItem});
            this.控制CToolStripMenuItem.Name = "控制CToolStripMenuItem";
            this.控制CToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.控制CToolStripMenuItem.Text = "操作(&C)";
            // 
            // 展开收缩ToolStripMenuItem
            // 
            this.展开收缩ToolStripMenuItem.Name = "展开收缩ToolStripMenuItem";
            this.展开收缩ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.展开收缩ToolStripMenuItem.Text = "定位到导航栏(&G)";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(157, 6);
            // 
            // 提交更改UToolStripMenuItem
            // 
            this.提交更改UToolStripMenuItem.Name = "提交更改UToolStripMenuItem";
            this.提交更改UToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.提交更改UToolStripMenuItem.Text = "提交更改(&U)";
            this.提交更改UToolStripMenuItem.Click += new System.EventHandler(this.提交更改UToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(157, 6);
            // 
            // 关闭CToolStripMenuItem
            // 
            this.关闭CToolStripMenuItem.Name = "关闭CToolStripMenuItem";
            this.关闭CToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.关闭CToolStripMenuItem.Text = "关闭(&C)";
            this.关闭CToolStripMenuItem.Click += new System.EventHandler(this.关闭CToolStripMenuItem_Click);
            // 
            // 显示VToolStripMenuItem
            // 
            this.显示VToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.工具栏TToolStripMenuItem,
            this.toolStripSeparator5,
            this.锁定当前节点CToolStripMenuItem});
            this.显示VToolStripMenuItem.Name = "显示VToolStripMenuItem";
            this.显示VToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.显示VToolStripMenuItem.Text = "显示(&V)";
            // 
            // 工具栏TToolStripMenuItem
            // 
            this.工具栏TToolStripMenuItem.Checked = true;
            this.工具栏TToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.工具栏TToolStripMenuItem.Name = "工具栏TToolStripMenuItem";
            this.工具栏TToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.工具栏TToolStripMenuItem.Text = "工具栏(&T)";
            this.工具栏TToolStripMenuItem.Click += new System.EventHandler(this.工具栏TToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(157, 6);
            // 
            // 锁定当前节点CToolStripMenuItem
            // 
            this.锁定当前节点CToolStripMenuItem.Checked = true;
            this.锁定当前节点CToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.锁定当前节点CToolStripMenuItem.Name = "锁定当前节点CToolStripMenuItem";
            this.锁定当前节点CToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.锁定当前节点CToolStripMenuItem.Text = "锁定当前节点(&L)";
            this.锁定当前节点CToolStripMenuItem.Click += new System.EventHandler(this.锁定当前节点CToolStripMenuItem_Click);
            // 
            // 转到GToolStripMenuItem
            // 
            this.转到GToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsMItemLast,
            this.m_tsMItemNext,
            this.toolStripSeparator1,
            this.m_tSMenuItemGotoRefrence});
            this.转到GToolStripMenuItem.Name = "转到GToolStripMenuItem";
            this.转到GToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.转到GToolStripMenuItem.Text = "引用(&R)";
            // 
            // m_tsMItemLast
            // 
            this.m_tsMItemLast.Name = "m_tsMItemLast";
            this.m_tsMItemLast.Size = new System.Drawing.Size(160, 22);
            this.m_tsMItemLast.Text = "前一个引用(&P)";
            this.m_tsMItemLast.Click += new System.EventHandler(this.m_tsMItemLast_Click);
            // 
            // m_tsMItemNext
            // 
            this.m_tsMItemNext.Name = "m_tsMItemNext";
            this.m_tsMItemNext.Size = new System.Drawing.Size(160, 22);
            this.m_tsMItemNext.Text = "后一个引用(&N)";
            this.m_tsMItemNext.Click += new System.EventHandler(this.m_tsMItemNext_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // m_tSMenuItemGotoRefrence
            // 
            this.m_tSMenuItemGotoRefrence.Name = "m_tSMenuItemGotoRefrence";
            this.m_tSMenuItemGotoRefrence.Size = new System.Drawing.Size(160, 22);
            this.m_tSMenuItemGotoRefrence.Text = "转到引用节点(&G)";
            this.m_tSMenuItemGotoRefrence.Click += new System.EventHandler(this.m_tSMenuItemGotoRefrence_Click);
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuItem1.Text = "帮助(&H)...";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // PropertyEditer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 426);
            this.Controls.Add(this.m_propertyGrid);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "PropertyEditer";
            this.ShowInTaskbar = false;
            this.Text = "Pdmax属性编辑器";
            this.VisibleChanged += new System.EventHandler(this.PropertyEditer_VisibleChanged);
            this.Click += new System.EventHandler(this.m_tSBtnLockToCurrent_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PropertyEditer_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripButton m_tSBtnLockToCurrent;
        private System.Windows.Forms.ToolStripButton m_tSBtnCommit;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.PropertyGrid m_propertyGrid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton m_tSBtnExpand;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton m_tSBtnLastRef;
        private System.Windows.Forms.ToolStripButton m_tSBtnNextRef;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 控制CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 显示VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 转到GToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_tsMItemLast;
        private System.Windows.Forms.ToolStripMenuItem m_tsMItemNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem 关闭CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工具栏TToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem 提交更改UToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 锁定当前节点CToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton m_tSBtnGotoRef;
        private System.Windows.Forms.ToolStripMenuItem 展开收缩ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemGotoRefrence;
    }
}
