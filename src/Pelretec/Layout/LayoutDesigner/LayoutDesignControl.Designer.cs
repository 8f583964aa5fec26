namespace Pelretec.Layout.LayoutDesigner
{
    partial class LayoutDesignControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutDesignControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.m_panelMain = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.m_richTextBox = new System.Windows.Forms.RichTextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.m_tSBtnDeleteAll = new System.Windows.Forms.ToolStripButton();
            this.m_tSBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSBtnLefts = new System.Windows.Forms.ToolStripButton();
            this.m_tSBtnMiddles = new System.Windows.Forms.ToolStripButton();
            this.m_tSBtnTops = new System.Windows.Forms.ToolStripButton();
            this.m_tSBtnCenters = new System.Windows.Forms.ToolStripButton();
            this.m_tSBtnBottoms = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSBtnSelectParent = new System.Windows.Forms.ToolStripButton();
            this.m_tSBtnBringTop = new System.Windows.Forms.ToolStripButton();
            this.m_tSSeparatorForSave = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSBtnSave = new System.Windows.Forms.ToolStripButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.m_toolbox = new ToolboxLibrary.Toolbox();
            this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.m_menuStrip = new System.Windows.Forms.MenuStrip();
            this.文件FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSMenuItemLoadFrom = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.全部删除CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemSelectParent = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItem1Lefts = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemMiddles = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemRights = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSMenuItemTops = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemCenters = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemBottoms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSMenuItemBringTop = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.m_tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.m_menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.m_tabControl);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(463, 296);
            this.splitContainer1.SplitterDistance = 335;
            this.splitContainer1.TabIndex = 0;
            // 
            // m_tabControl
            // 
            this.m_tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.m_tabControl.Controls.Add(this.tabPage1);
            this.m_tabControl.Controls.Add(this.tabPage2);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(0, 25);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(335, 271);
            this.m_tabControl.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.m_panelMain);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(327, 246);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "设计";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // m_panelMain
            // 
            this.m_panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelMain.Location = new System.Drawing.Point(3, 3);
            this.m_panelMain.Name = "m_panelMain";
            this.m_panelMain.Size = new System.Drawing.Size(321, 240);
            this.m_panelMain.TabIndex = 5;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.m_richTextBox);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(327, 246);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "信息";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // m_richTextBox
            // 
            this.m_richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_richTextBox.Location = new System.Drawing.Point(3, 3);
            this.m_richTextBox.Name = "m_richTextBox";
            this.m_richTextBox.Size = new System.Drawing.Size(321, 240);
            this.m_richTextBox.TabIndex = 0;
            this.m_richTextBox.Text = "";
            this.m_richTextBox.WordWrap = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSBtnDeleteAll,
            this.m_tSBtnDelete,
            this.toolStripSeparator1,
            this.m_tSBtnLefts,
            this.m_tSBtnMiddles,
            this.m_tSBtnTops,
            this.m_tSBtnCenters,
            this.m_tSBtnBottoms,
            this.toolStripSeparator5,
            this.m_tSBtnSelectParent,
            this.m_tSBtnBringTop,
            this.m_tSSeparatorForSave,
            this.m_tSBtnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(335, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // m_tSBtnDeleteAll
            // 
            this.m_tSBtnDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnDeleteAll.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnDeleteAll.Image")));
            this.m_tSBtnDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnDeleteAll.Name = "m_tSBtnDeleteAll";
            this.m_tSBtnDeleteAll.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnDeleteAll.Tag = "deleteall";
            this.m_tSBtnDeleteAll.Text = "toolStripButton2";
            this.m_tSBtnDeleteAll.ToolTipText = "全部删除";
            this.m_tSBtnDeleteAll.Visible = false;
            this.m_tSBtnDeleteAll.Click += new System.EventHandler(this.CommandsBtn_Click);
            // 
            // m_tSBtnDelete
            // 
            this.m_tSBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnDelete.Image")));
            this.m_tSBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnDelete.Name = "m_tSBtnDelete";
            this.m_tSBtnDelete.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnDelete.Tag = "delete";
            this.m_tSBtnDelete.Text = "toolStripButton1";
            this.m_tSBtnDelete.ToolTipText = "删除当前选中的所有组件";
            this.m_tSBtnDelete.Click += new System.EventHandler(this.CommandsBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tSBtnLefts
            // 
            this.m_tSBtnLefts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnLefts.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnLefts.Image")));
            this.m_tSBtnLefts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnLefts.Name = "m_tSBtnLefts";
            this.m_tSBtnLefts.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnLefts.Tag = "lefts";
            this.m_tSBtnLefts.Text = "toolStripButton4";
            this.m_tSBtnLefts.ToolTipText = "左对齐";
            this.m_tSBtnLefts.Click += new System.EventHandler(this.CommandsBtn_Click);
            // 
            // m_tSBtnMiddles
            // 
            this.m_tSBtnMiddles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnMiddles.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnMiddles.Image")));
            this.m_tSBtnMiddles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnMiddles.Name = "m_tSBtnMiddles";
            this.m_tSBtnMiddles.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnMiddles.Tag = "middles";
            this.m_tSBtnMiddles.Text = "toolStripButton7";
            this.m_tSBtnMiddles.ToolTipText = "居中对齐";
            this.m_tSBtnMiddles.Click += new System.EventHandler(this.CommandsBtn_Click);
            // 
            // m_tSBtnTops
            // 
            this.m_tSBtnTops.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnTops.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnTops.Image")));
            this.m_tSBtnTops.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnTops.Name = "m_tSBtnTops";
            this.m_tSBtnTops.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnTops.Tag = "tops";
            this.m_tSBtnTops.Text = "toolStripButton6";
            this.m_tSBtnTops.ToolTipText = "顶端对齐";
            this.m_tSBtnTops.Click += new System.EventHandler(this.CommandsBtn_Click);
            // 
            // m_tSBtnCenters
            // 
            this.m_tSBtnCenters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnCenters.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnCenters.Image")));
            this.m_tSBtnCenters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnCenters.Name = "m_tSBtnCenters";
            this.m_tSBtnCenters.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnCenters.Tag = "centers";
            this.m_tSBtnCenters.Text = "toolStripButton5";
            this.m_tSBtnCenters.ToolTipText = "中间对齐";
            this.m_tSBtnCenters.Click += new System.EventHandler(this.CommandsBtn_Click);
            // 
            // m_tSBtnBottoms
            // 
            this.m_tSBtnBottoms.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnBottoms.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnBottoms.Image")));
            this.m_tSBtnBottoms.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnBottoms.Name = "m_tSBtnBottoms";
            this.m_tSBtnBottoms.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnBottoms.Tag = "bottoms";
            this.m_tSBtnBottoms.Text = "toolStripButton8";
            this.m_tSBtnBottoms.ToolTipText = "底部对齐";
            this.m_tSBtnBottoms.Click += new System.EventHandler(this.CommandsBtn_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tSBtnSelectParent
            // 
            this.m_tSBtnSelectParent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnSelectParent.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnSelectParent.Image")));
            this.m_tSBtnSelectParent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnSelectParent.Name = "m_tSBtnSelectParent";
            this.m_tSBtnSelectParent.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnSelectParent.Tag = "selectparent";
            this.m_tSBtnSelectParent.Text = "toolStripButton3";
            this.m_tSBtnSelectParent.ToolTipText = "选择父组件";
            this.m_tSBtnSelectParent.Click += new System.EventHandler(this.CommandsBtn_Click);
            // 
            // m_tSBtnBringTop
            // 
            this.m_tSBtnBringTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnBringTop.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnBringTop.Image")));
            this.m_tSBtnBringTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnBringTop.Name = "m_tSBtnBringTop";
            this.m_tSBtnBringTop.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnBringTop.Tag = "bringtop";
            this.m_tSBtnBringTop.Text = "toolStripButton9";
            this.m_tSBtnBringTop.ToolTipText = "将选中的组件置前";
            this.m_tSBtnBringTop.Click += new System.EventHandler(this.CommandsBtn_Click);
            // 
            // m_tSSeparatorForSave
            // 
            this.m_tSSeparatorForSave.Name = "m_tSSeparatorForSave";
            this.m_tSSeparatorForSave.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tSBtnSave
            // 
            this.m_tSBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnSave.Image")));
            this.m_tSBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnSave.Name = "m_tSBtnSave";
            this.m_tSBtnSave.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnSave.Text = "toolStripButton1";
            this.m_tSBtnSave.ToolTipText = "保存当前设计的布局";
            this.m_tSBtnSave.Click += new System.EventHandler(this.m_tSBtnSave_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.m_toolbox);
            this.splitContainer2.Panel2.Controls.Add(this.m_propertyGrid);
            this.splitContainer2.Size = new System.Drawing.Size(124, 296);
            this.splitContainer2.SplitterDistance = 119;
            this.splitContainer2.TabIndex = 0;
            // 
            // m_toolbox
            // 
            this.m_toolbox.BackColor = System.Drawing.SystemColors.Control;
            this.m_toolbox.DesignerHost = null;
            this.m_toolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_toolbox.FilePath = null;
            this.m_toolbox.Location = new System.Drawing.Point(0, 0);
            this.m_toolbox.Name = "m_toolbox";
            this.m_toolbox.SelectedCategory = null;
            this.m_toolbox.Size = new System.Drawing.Size(124, 119);
            this.m_toolbox.TabIndex = 0;
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.Size = new System.Drawing.Size(124, 173);
            this.m_propertyGrid.TabIndex = 0;
            // 
            // m_menuStrip
            // 
            this.m_menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件FToolStripMenuItem,
            this.m_tSMenuItemEdit,
            this.m_tSMenuItemFormat});
            this.m_menuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_menuStrip.Name = "m_menuStrip";
            this.m_menuStrip.Size = new System.Drawing.Size(463, 24);
            this.m_menuStrip.TabIndex = 3;
            this.m_menuStrip.Text = "menuStrip2";
            // 
            // 文件FToolStripMenuItem
            // 
            this.文件FToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSMenuItemSave,
            this.m_tSMenuItemSaveAs,
            this.toolStripMenuItem1,
            this.m_tSMenuItemLoadFrom});
            this.文件FToolStripMenuItem.Name = "文件FToolStripMenuItem";
            this.文件FToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.文件FToolStripMenuItem.Text = "文件(&F)";
            // 
            // m_tSMenuItemSave
            // 
            this.m_tSMenuItemSave.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItemSave.Image")));
            this.m_tSMenuItemSave.Name = "m_tSMenuItemSave";
            this.m_tSMenuItemSave.Size = new System.Drawing.Size(166, 22);
            this.m_tSMenuItemSave.Text = "保存(&S)";
            this.m_tSMenuItemSave.Click += new System.EventHandler(this.m_tSBtnSave_Click);
            // 
            // m_tSMenuItemSaveAs
            // 
            this.m_tSMenuItemSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItemSaveAs.Image")));
            this.m_tSMenuItemSaveAs.Name = "m_tSMenuItemSaveAs";
            this.m_tSMenuItemSaveAs.Size = new System.Drawing.Size(166, 22);
            this.m_tSMenuItemSaveAs.Tag = "saveas";
            this.m_tSMenuItemSaveAs.Text = "保存到文件(&A)...";
            this.m_tSMenuItemSaveAs.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(163, 6);
            // 
            // m_tSMenuItemLoadFrom
            // 
            this.m_tSMenuItemLoadFrom.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItemLoadFrom.Image")));
            this.m_tSMenuItemLoadFrom.Name = "m_tSMenuItemLoadFrom";
            this.m_tSMenuItemLoadFrom.Size = new System.Drawing.Size(166, 22);
            this.m_tSMenuItemLoadFrom.Tag = "loadfrom";
            this.m_tSMenuItemLoadFrom.Text = "从文件加载(&L)...";
            this.m_tSMenuItemLoadFrom.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // m_tSMenuItemEdit
            // 
            this.m_tSMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSMenuItemDelete,
            this.全部删除CToolStripMenuItem,
            this.toolStripSeparator2,
            this.m_tSMenuItemSelectAll,
            this.m_tSMenuItemSelectParent});
            this.m_tSMenuItemEdit.Name = "m_tSMenuItemEdit";
            this.m_tSMenuItemEdit.Size = new System.Drawing.Size(59, 20);
            this.m_tSMenuItemEdit.Tag = "eidt";
            this.m_tSMenuItemEdit.Text = "编辑(&E)";
            // 
            // m_tSMenuItemDelete
            // 
            this.m_tSMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItemDelete.Image")));
            this.m_tSMenuItemDelete.Name = "m_tSMenuItemDelete";
            this.m_tSMenuItemDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_tSMenuItemDelete.Size = new System.Drawing.Size(154, 22);
            this.m_tSMenuItemDelete.Tag = "delete";
            this.m_tSMenuItemDelete.Text = "删除(&D)";
            this.m_tSMenuItemDelete.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // 全部删除CToolStripMenuItem
            // 
            this.全部删除CToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("全部删除CToolStripMenuItem.Image")));
            this.全部删除CToolStripMenuItem.Name = "全部删除CToolStripMenuItem";
            this.全部删除CToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.全部删除CToolStripMenuItem.Tag = "deleteall";
            this.全部删除CToolStripMenuItem.Text = "全部删除(&C)...";
            this.全部删除CToolStripMenuItem.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(151, 6);
            // 
            // m_tSMenuItemSelectAll
            // 
            this.m_tSMenuItemSelectAll.Name = "m_tSMenuItemSelectAll";
            this.m_tSMenuItemSelectAll.Size = new System.Drawing.Size(154, 22);
            this.m_tSMenuItemSelectAll.Tag = "selectall";
            this.m_tSMenuItemSelectAll.Text = "全选(&A)";
            this.m_tSMenuItemSelectAll.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // m_tSMenuItemSelectParent
            // 
            this.m_tSMenuItemSelectParent.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItemSelectParent.Image")));
            this.m_tSMenuItemSelectParent.Name = "m_tSMenuItemSelectParent";
            this.m_tSMenuItemSelectParent.Size = new System.Drawing.Size(154, 22);
            this.m_tSMenuItemSelectParent.Tag = "selectparent";
            this.m_tSMenuItemSelectParent.Text = "选择父容器(&O)";
            this.m_tSMenuItemSelectParent.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // m_tSMenuItemFormat
            // 
            this.m_tSMenuItemFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSMenuItem1Lefts,
            this.m_tSMenuItemMiddles,
            this.m_tSMenuItemRights,
            this.toolStripSeparator3,
            this.m_tSMenuItemTops,
            this.m_tSMenuItemCenters,
            this.m_tSMenuItemBottoms,
            this.toolStripSeparator4,
            this.m_tSMenuItemBringTop});
            this.m_tSMenuItemFormat.Name = "m_tSMenuItemFormat";
            this.m_tSMenuItemFormat.Size = new System.Drawing.Size(59, 20);
            this.m_tSMenuItemFormat.Tag = "format";
            this.m_tSMenuItemFormat.Text = "布局(&L)";
            // 
            // m_tSMenuItem1Lefts
            // 
            this.m_tSMenuItem1Lefts.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItem1Lefts.Image")));
            this.m_tSMenuItem1Lefts.Name = "m_tSMenuItem1Lefts";
            this.m_tSMenuItem1Lefts.Size = new System.Drawing.Size(136, 22);
            this.m_tSMenuItem1Lefts.Tag = "lefts";
            this.m_tSMenuItem1Lefts.Text = "左对齐(&L)";
            this.m_tSMenuItem1Lefts.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // m_tSMenuItemMiddles
            // 
            this.m_tSMenuItemMiddles.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItemMiddles.Image")));
            this.m_tSMenuItemMiddles.Name = "m_tSMenuItemMiddles";
            this.m_tSMenuItemMiddles.Size = new System.Drawing.Size(136, 22);
            this.m_tSMenuItemMiddles.Tag = "middles";
            this.m_tSMenuItemMiddles.Text = "居中对齐(&M)";
            this.m_tSMenuItemMiddles.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // m_tSMenuItemRights
            // 
            this.m_tSMenuItemRights.Name = "m_tSMenuItemRights";
            this.m_tSMenuItemRights.Size = new System.Drawing.Size(136, 22);
            this.m_tSMenuItemRights.Tag = "rights";
            this.m_tSMenuItemRights.Text = "右对齐(&R)";
            this.m_tSMenuItemRights.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(133, 6);
            // 
            // m_tSMenuItemTops
            // 
            this.m_tSMenuItemTops.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItemTops.Image")));
            this.m_tSMenuItemTops.Name = "m_tSMenuItemTops";
            this.m_tSMenuItemTops.Size = new System.Drawing.Size(136, 22);
            this.m_tSMenuItemTops.Tag = "tops";
            this.m_tSMenuItemTops.Text = "顶端对其(&T)";
            this.m_tSMenuItemTops.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // m_tSMenuItemCenters
            // 
            this.m_tSMenuItemCenters.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItemCenters.Image")));
            this.m_tSMenuItemCenters.Name = "m_tSMenuItemCenters";
            this.m_tSMenuItemCenters.Size = new System.Drawing.Size(136, 22);
            this.m_tSMenuItemCenters.Tag = "centers";
            this.m_tSMenuItemCenters.Text = "中间对齐(&C)";
            this.m_tSMenuItemCenters.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // m_tSMenuItemBottoms
            // 
            this.m_tSMenuItemBottoms.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItemBottoms.Image")));
            this.m_tSMenuItemBottoms.Name = "m_tSMenuItemBottoms";
            this.m_tSMenuItemBottoms.Size = new System.Drawing.Size(136, 22);
            this.m_tSMenuItemBottoms.Tag = "bottoms";
            this.m_tSMenuItemBottoms.Text = "底部对齐(&B)";
            this.m_tSMenuItemBottoms.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(133, 6);
            // 
            // m_tSMenuItemBringTop
            // 
            this.m_tSMenuItemBringTop.Image = ((System.Drawing.Image)(resources.GetObject("m_tSMenuItemBringTop.Image")));
            this.m_tSMenuItemBringTop.Name = "m_tSMenuItemBringTop";
            this.m_tSMenuItemBringTop.Size = new System.Drawing.Size(136, 22);
            this.m_tSMenuItemBringTop.Tag = "bringtop";
            this.m_tSMenuItemBringTop.Text = "置于顶层(&B)";
            this.m_tSMenuItemBringTop.Click += new System.EventHandler(this.CommandsMenuItem_Click);
            // 
            // LayoutDesignControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.m_menuStrip);
            this.Name = "LayoutDesignControl";
            this.Size = new System.Drawing.Size(463, 320);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.m_tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.m_menuStrip.ResumeLayout(false);
            this.m_menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.PropertyGrid m_propertyGrid;
        private ToolboxLibrary.Toolbox m_toolbox;
        private System.Windows.Forms.MenuStrip m_menuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemSelectParent;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemFormat;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemCenters;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemTops;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemMiddles;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemBottoms;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Panel m_panelMain;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItem1Lefts;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemRights;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemBringTop;
        private System.Windows.Forms.ToolStripMenuItem 全部删除CToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton m_tSBtnDelete;
        private System.Windows.Forms.ToolStripButton m_tSBtnDeleteAll;
        private System.Windows.Forms.ToolStripButton m_tSBtnSelectParent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_tSBtnLefts;
        private System.Windows.Forms.ToolStripButton m_tSBtnCenters;
        private System.Windows.Forms.ToolStripButton m_tSBtnTops;
        private System.Windows.Forms.ToolStripButton m_tSBtnMiddles;
        private System.Windows.Forms.ToolStripButton m_tSBtnBottoms;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton m_tSBtnBringTop;
        private System.Windows.Forms.TabControl m_tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RichTextBox m_richTextBox;
        private System.Windows.Forms.ToolStripMenuItem 文件FToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemLoadFrom;
        private System.Windows.Forms.ToolStripSeparator m_tSSeparatorForSave;
        private System.Windows.Forms.ToolStripButton m_tSBtnSave;
        private System.Windows.Forms.ToolStripMenuItem m_tSMenuItemSave;
    }
}
