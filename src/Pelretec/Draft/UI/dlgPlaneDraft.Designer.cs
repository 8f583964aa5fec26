namespace Pelretec.Draft.UI
{
    partial class dlgPlaneDraft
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TabPage tabPage3;
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label9 = new System.Windows.Forms.Label();
            this.m_p2tBoxGotoNode = new System.Windows.Forms.TextBox();
            this.m_simpleNavigation = new Pelretec.Forms.SimpleNavigation();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.m_tBoxViewScale = new System.Windows.Forms.DoubleTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.m_p22CBoxDirection = new System.Windows.Forms.ComboBox();
            this.m_tBoxPaperScale = new System.Windows.Forms.DoubleTextBox();
            this.label_PaperScale = new System.Windows.Forms.Label();
            this.m_p2ListBoxNodes = new System.Windows.Forms.ListBox();
            this.m_p2BtnRemoveAll = new System.Windows.Forms.Button();
            this.m_p2BtnRemoveNode = new System.Windows.Forms.Button();
            this.m_p2BtnAddNode = new System.Windows.Forms.Button();
            this.m_p2TabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.m_p22GroupBox = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.m_btnAddPlanFast = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_p22CBoxPlanDirection = new System.Windows.Forms.ComboBox();
            this.m_dTBoxSlicenPos = new System.Windows.Forms.DoubleTextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.m_btnSelection = new System.Windows.Forms.Button();
            this.m_tBoxDirinput = new System.Windows.Forms.TextBox();
            this.m_p22dbTBoxZ = new System.Windows.Forms.DoubleTextBox();
            this.m_p22dbTBoxY = new System.Windows.Forms.DoubleTextBox();
            this.m_p22dbTBoxX = new System.Windows.Forms.DoubleTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_btnRemovePlan = new System.Windows.Forms.Button();
            this.m_btnAddPlan = new System.Windows.Forms.Button();
            this.m_p22listViewPlans = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_p2ListBoxViews = new System.Windows.Forms.ListBox();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.m_lBoxSpecFiles = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.m_tBoxSpecDirectory = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_wndFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            tabPage3 = new System.Windows.Forms.TabPage();
            tabPage3.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.m_p2TabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.m_p22GroupBox.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(this.splitContainer2);
            tabPage3.Location = new System.Drawing.Point(4, 21);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new System.Windows.Forms.Padding(3);
            tabPage3.Size = new System.Drawing.Size(434, 233);
            tabPage3.TabIndex = 0;
            tabPage3.Text = "出图内容";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label9);
            this.splitContainer2.Panel1.Controls.Add(this.m_p2tBoxGotoNode);
            this.splitContainer2.Panel1.Controls.Add(this.m_simpleNavigation);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer2.Panel2.Controls.Add(this.m_p2ListBoxNodes);
            this.splitContainer2.Panel2.Controls.Add(this.m_p2BtnRemoveAll);
            this.splitContainer2.Panel2.Controls.Add(this.m_p2BtnRemoveNode);
            this.splitContainer2.Panel2.Controls.Add(this.m_p2BtnAddNode);
            this.splitContainer2.Size = new System.Drawing.Size(428, 227);
            this.splitContainer2.SplitterDistance = 219;
            this.splitContainer2.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "查找";
            // 
            // m_p2tBoxGotoNode
            // 
            this.m_p2tBoxGotoNode.AcceptsReturn = true;
            this.m_p2tBoxGotoNode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_p2tBoxGotoNode.Location = new System.Drawing.Point(46, 5);
            this.m_p2tBoxGotoNode.Name = "m_p2tBoxGotoNode";
            this.m_p2tBoxGotoNode.Size = new System.Drawing.Size(170, 21);
            this.m_p2tBoxGotoNode.TabIndex = 1;
            this.toolTip1.SetToolTip(this.m_p2tBoxGotoNode, "输入域对象名称或Id，回车");
            this.m_p2tBoxGotoNode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_p2tBoxGotoNode_KeyUp);
            // 
            // m_simpleNavigation
            // 
            this.m_simpleNavigation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_simpleNavigation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_simpleNavigation.FullRowSelect = true;
            this.m_simpleNavigation.HideSelection = false;
            this.m_simpleNavigation.ImageIndex = 0;
            this.m_simpleNavigation.Location = new System.Drawing.Point(0, 29);
            this.m_simpleNavigation.Name = "m_simpleNavigation";
            this.m_simpleNavigation.RootNode = null;
            this.m_simpleNavigation.SelectedImageIndex = 0;
            this.m_simpleNavigation.ShowLines = false;
            this.m_simpleNavigation.Size = new System.Drawing.Size(216, 195);
            this.m_simpleNavigation.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.m_tBoxViewScale);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.m_p22CBoxDirection);
            this.groupBox3.Controls.Add(this.m_tBoxPaperScale);
            this.groupBox3.Controls.Add(this.label_PaperScale);
            this.groupBox3.Location = new System.Drawing.Point(3, 118);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(199, 106);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "投影方向和比例";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(71, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "1:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(155, 76);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(11, 12);
            this.label10.TabIndex = 12;
            this.label10.Text = "%";
            // 
            // m_tBoxViewScale
            // 
            this.m_tBoxViewScale.AcceptsReturn = true;
            this.m_tBoxViewScale.Location = new System.Drawing.Point(94, 73);
            this.m_tBoxViewScale.MaxValue = 100D;
            this.m_tBoxViewScale.MinValue = 1E-06D;
            this.m_tBoxViewScale.Name = "m_tBoxViewScale";
            this.m_tBoxViewScale.ShowError = false;
            this.m_tBoxViewScale.Size = new System.Drawing.Size(55, 21);
            this.m_tBoxViewScale.TabIndex = 11;
            this.m_tBoxViewScale.Text = "10";
            this.toolTip1.SetToolTip(this.m_tBoxViewScale, "图区域显示大小相对于原来的图形百分比");
            this.m_tBoxViewScale.Value = 10D;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "观测视图";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 76);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "图形百分比";
            // 
            // m_p22CBoxDirection
            // 
            this.m_p22CBoxDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_p22CBoxDirection.FormattingEnabled = true;
            this.m_p22CBoxDirection.Location = new System.Drawing.Point(94, 20);
            this.m_p22CBoxDirection.Name = "m_p22CBoxDirection";
            this.m_p22CBoxDirection.Size = new System.Drawing.Size(99, 20);
            this.m_p22CBoxDirection.TabIndex = 2;
            // 
            // m_tBoxPaperScale
            // 
            this.m_tBoxPaperScale.AcceptsReturn = true;
            this.m_tBoxPaperScale.Location = new System.Drawing.Point(94, 46);
            this.m_tBoxPaperScale.MaxValue = 10000D;
            this.m_tBoxPaperScale.MinValue = 0.1D;
            this.m_tBoxPaperScale.Name = "m_tBoxPaperScale";
            this.m_tBoxPaperScale.ShowError = false;
            this.m_tBoxPaperScale.Size = new System.Drawing.Size(55, 21);
            this.m_tBoxPaperScale.TabIndex = 8;
            this.m_tBoxPaperScale.Text = "50";
            this.toolTip1.SetToolTip(this.m_tBoxPaperScale, "模型与图纸的转换比例");
            this.m_tBoxPaperScale.Value = 50D;
            // 
            // label_PaperScale
            // 
            this.label_PaperScale.AutoSize = true;
            this.label_PaperScale.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.label_PaperScale.Location = new System.Drawing.Point(6, 49);
            this.label_PaperScale.Name = "label_PaperScale";
            this.label_PaperScale.Size = new System.Drawing.Size(53, 12);
            this.label_PaperScale.TabIndex = 7;
            this.label_PaperScale.Text = "图纸比例";
            this.label_PaperScale.UseWaitCursor = true;
            // 
            // m_p2ListBoxNodes
            // 
            this.m_p2ListBoxNodes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_p2ListBoxNodes.ItemHeight = 12;
            this.m_p2ListBoxNodes.Location = new System.Drawing.Point(49, 3);
            this.m_p2ListBoxNodes.Name = "m_p2ListBoxNodes";
            this.m_p2ListBoxNodes.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.m_p2ListBoxNodes.Size = new System.Drawing.Size(153, 100);
            this.m_p2ListBoxNodes.TabIndex = 1;
            this.toolTip1.SetToolTip(this.m_p2ListBoxNodes, "要在当前视图中显示的模型节点");
            // 
            // m_p2BtnRemoveAll
            // 
            this.m_p2BtnRemoveAll.Location = new System.Drawing.Point(3, 66);
            this.m_p2BtnRemoveAll.Name = "m_p2BtnRemoveAll";
            this.m_p2BtnRemoveAll.Size = new System.Drawing.Size(40, 23);
            this.m_p2BtnRemoveAll.TabIndex = 0;
            this.m_p2BtnRemoveAll.Text = "清除";
            this.m_p2BtnRemoveAll.UseVisualStyleBackColor = true;
            this.m_p2BtnRemoveAll.Click += new System.EventHandler(this.m_p2BtnRemoveNode_Click);
            // 
            // m_p2BtnRemoveNode
            // 
            this.m_p2BtnRemoveNode.Location = new System.Drawing.Point(3, 37);
            this.m_p2BtnRemoveNode.Name = "m_p2BtnRemoveNode";
            this.m_p2BtnRemoveNode.Size = new System.Drawing.Size(40, 23);
            this.m_p2BtnRemoveNode.TabIndex = 0;
            this.m_p2BtnRemoveNode.Text = "←";
            this.m_p2BtnRemoveNode.UseVisualStyleBackColor = true;
            this.m_p2BtnRemoveNode.Click += new System.EventHandler(this.m_p2BtnRemoveNode_Click);
            // 
            // m_p2BtnAddNode
            // 
            this.m_p2BtnAddNode.Location = new System.Drawing.Point(3, 8);
            this.m_p2BtnAddNode.Name = "m_p2BtnAddNode";
            this.m_p2BtnAddNode.Size = new System.Drawing.Size(40, 23);
            this.m_p2BtnAddNode.TabIndex = 0;
            this.m_p2BtnAddNode.Text = "→";
            this.m_p2BtnAddNode.UseVisualStyleBackColor = true;
            this.m_p2BtnAddNode.Click += new System.EventHandler(this.m_p2BtnAddNode_Click);
            // 
            // m_p2TabControl
            // 
            this.m_p2TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_p2TabControl.Controls.Add(tabPage3);
            this.m_p2TabControl.Controls.Add(this.tabPage1);
            this.m_p2TabControl.Location = new System.Drawing.Point(12, 164);
            this.m_p2TabControl.Name = "m_p2TabControl";
            this.m_p2TabControl.SelectedIndex = 0;
            this.m_p2TabControl.Size = new System.Drawing.Size(442, 258);
            this.m_p2TabControl.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.m_p22GroupBox);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(434, 233);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "剖切面";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // m_p22GroupBox
            // 
            this.m_p22GroupBox.Controls.Add(this.button3);
            this.m_p22GroupBox.Controls.Add(this.groupBox8);
            this.m_p22GroupBox.Controls.Add(this.groupBox4);
            this.m_p22GroupBox.Controls.Add(this.m_btnRemovePlan);
            this.m_p22GroupBox.Controls.Add(this.m_btnAddPlan);
            this.m_p22GroupBox.Controls.Add(this.m_p22listViewPlans);
            this.m_p22GroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_p22GroupBox.Location = new System.Drawing.Point(0, 0);
            this.m_p22GroupBox.Name = "m_p22GroupBox";
            this.m_p22GroupBox.Size = new System.Drawing.Size(434, 233);
            this.m_p22GroupBox.TabIndex = 3;
            this.m_p22GroupBox.TabStop = false;
            this.m_p22GroupBox.Text = "剖切面";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(172, 160);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(44, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "清除";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.m_btnClearSliencePlan_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.m_btnAddPlanFast);
            this.groupBox8.Controls.Add(this.label2);
            this.groupBox8.Controls.Add(this.m_p22CBoxPlanDirection);
            this.groupBox8.Controls.Add(this.m_dTBoxSlicenPos);
            this.groupBox8.Location = new System.Drawing.Point(6, 20);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(422, 54);
            this.groupBox8.TabIndex = 7;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "快速添加";
            // 
            // m_btnAddPlanFast
            // 
            this.m_btnAddPlanFast.Location = new System.Drawing.Point(308, 16);
            this.m_btnAddPlanFast.Name = "m_btnAddPlanFast";
            this.m_btnAddPlanFast.Size = new System.Drawing.Size(66, 23);
            this.m_btnAddPlanFast.TabIndex = 2;
            this.m_btnAddPlanFast.Text = "↓添加";
            this.m_btnAddPlanFast.UseVisualStyleBackColor = true;
            this.m_btnAddPlanFast.Click += new System.EventHandler(this.m_btnAddPlanFast_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "类型";
            // 
            // m_p22CBoxPlanDirection
            // 
            this.m_p22CBoxPlanDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_p22CBoxPlanDirection.FormattingEnabled = true;
            this.m_p22CBoxPlanDirection.Location = new System.Drawing.Point(41, 19);
            this.m_p22CBoxPlanDirection.Name = "m_p22CBoxPlanDirection";
            this.m_p22CBoxPlanDirection.Size = new System.Drawing.Size(119, 20);
            this.m_p22CBoxPlanDirection.TabIndex = 0;
            // 
            // m_dTBoxSlicenPos
            // 
            this.m_dTBoxSlicenPos.AcceptsReturn = true;
            this.m_dTBoxSlicenPos.Location = new System.Drawing.Point(207, 16);
            this.m_dTBoxSlicenPos.MaxLength = 32;
            this.m_dTBoxSlicenPos.MaxValue = 5000000D;
            this.m_dTBoxSlicenPos.MinValue = -5000000D;
            this.m_dTBoxSlicenPos.Name = "m_dTBoxSlicenPos";
            this.m_dTBoxSlicenPos.ShowError = false;
            this.m_dTBoxSlicenPos.Size = new System.Drawing.Size(95, 21);
            this.m_dTBoxSlicenPos.TabIndex = 1;
            this.m_dTBoxSlicenPos.Text = "0";
            this.m_dTBoxSlicenPos.Value = 0D;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.m_btnSelection);
            this.groupBox4.Controls.Add(this.m_tBoxDirinput);
            this.groupBox4.Controls.Add(this.m_p22dbTBoxZ);
            this.groupBox4.Controls.Add(this.m_p22dbTBoxY);
            this.groupBox4.Controls.Add(this.m_p22dbTBoxX);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Location = new System.Drawing.Point(6, 80);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(160, 147);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "自定义剖切面";
            // 
            // m_btnSelection
            // 
            this.m_btnSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnSelection.Location = new System.Drawing.Point(41, 120);
            this.m_btnSelection.Name = "m_btnSelection";
            this.m_btnSelection.Size = new System.Drawing.Size(112, 23);
            this.m_btnSelection.TabIndex = 4;
            this.m_btnSelection.Text = "屏幕选取(&S)";
            this.m_btnSelection.UseVisualStyleBackColor = true;
            this.m_btnSelection.Click += new System.EventHandler(this.m_btnSelection_Click);
            // 
            // m_tBoxDirinput
            // 
            this.m_tBoxDirinput.Location = new System.Drawing.Point(41, 22);
            this.m_tBoxDirinput.Name = "m_tBoxDirinput";
            this.m_tBoxDirinput.Size = new System.Drawing.Size(112, 21);
            this.m_tBoxDirinput.TabIndex = 0;
            this.toolTip1.SetToolTip(this.m_tBoxDirinput, "(x,y,z)值表示的方向");
            // 
            // m_p22dbTBoxZ
            // 
            this.m_p22dbTBoxZ.AcceptsReturn = true;
            this.m_p22dbTBoxZ.Location = new System.Drawing.Point(41, 95);
            this.m_p22dbTBoxZ.MaxValue = double.MaxValue;
            this.m_p22dbTBoxZ.MinValue = double.MinValue;
            this.m_p22dbTBoxZ.Name = "m_p22dbTBoxZ";
            this.m_p22dbTBoxZ.ShowError = false;
            this.m_p22dbTBoxZ.Size = new System.Drawing.Size(112, 21);
            this.m_p22dbTBoxZ.TabIndex = 3;
            this.m_p22dbTBoxZ.Text = "0";
            this.toolTip1.SetToolTip(this.m_p22dbTBoxZ, "剖切面经过点Z坐标分量");
            this.m_p22dbTBoxZ.Value = 0D;
            // 
            // m_p22dbTBoxY
            // 
            this.m_p22dbTBoxY.AcceptsReturn = true;
            this.m_p22dbTBoxY.Location = new System.Drawing.Point(41, 72);
            this.m_p22dbTBoxY.MaxValue = double.MaxValue;
            this.m_p22dbTBoxY.MinValue = double.MinValue;
            this.m_p22dbTBoxY.Name = "m_p22dbTBoxY";
            this.m_p22dbTBoxY.ShowError = false;
            this.m_p22dbTBoxY.Size = new System.Drawing.Size(112, 21);
            this.m_p22dbTBoxY.TabIndex = 2;
            this.m_p22dbTBoxY.Text = "0";
            this.toolTip1.SetToolTip(this.m_p22dbTBoxY, "剖切面经过点Y坐标分量");
            this.m_p22dbTBoxY.Value = 0D;
            // 
            // m_p22dbTBoxX
            // 
            this.m_p22dbTBoxX.AcceptsReturn = true;
            this.m_p22dbTBoxX.Location = new System.Drawing.Point(41, 49);
            this.m_p22dbTBoxX.MaxValue = double.MaxValue;
            this.m_p22dbTBoxX.MinValue = double.MinValue;
            this.m_p22dbTBoxX.Name = "m_p22dbTBoxX";
            this.m_p22dbTBoxX.ShowError = false;
            this.m_p22dbTBoxX.Size = new System.Drawing.Size(112, 21);
            this.m_p22dbTBoxX.TabIndex = 1;
            this.m_p22dbTBoxX.Text = "0";
            this.toolTip1.SetToolTip(this.m_p22dbTBoxX, "剖切面经过点X坐标分量");
            this.m_p22dbTBoxX.Value = 0D;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "法向";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "X";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "Y";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 98);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = "Z";
            // 
            // m_btnRemovePlan
            // 
            this.m_btnRemovePlan.Location = new System.Drawing.Point(172, 131);
            this.m_btnRemovePlan.Name = "m_btnRemovePlan";
            this.m_btnRemovePlan.Size = new System.Drawing.Size(44, 23);
            this.m_btnRemovePlan.TabIndex = 1;
            this.m_btnRemovePlan.Text = "←";
            this.m_btnRemovePlan.UseVisualStyleBackColor = true;
            this.m_btnRemovePlan.Click += new System.EventHandler(this.m_btnRemovePlan_Click);
            // 
            // m_btnAddPlan
            // 
            this.m_btnAddPlan.Location = new System.Drawing.Point(172, 102);
            this.m_btnAddPlan.Name = "m_btnAddPlan";
            this.m_btnAddPlan.Size = new System.Drawing.Size(44, 23);
            this.m_btnAddPlan.TabIndex = 0;
            this.m_btnAddPlan.Text = "→";
            this.m_btnAddPlan.UseVisualStyleBackColor = true;
            this.m_btnAddPlan.Click += new System.EventHandler(this.m_btnAddPlan_Click_1);
            // 
            // m_p22listViewPlans
            // 
            this.m_p22listViewPlans.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_p22listViewPlans.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.m_p22listViewPlans.FullRowSelect = true;
            this.m_p22listViewPlans.GridLines = true;
            this.m_p22listViewPlans.Location = new System.Drawing.Point(222, 80);
            this.m_p22listViewPlans.Name = "m_p22listViewPlans";
            this.m_p22listViewPlans.Size = new System.Drawing.Size(206, 147);
            this.m_p22listViewPlans.TabIndex = 3;
            this.m_p22listViewPlans.UseCompatibleStateImageBehavior = false;
            this.m_p22listViewPlans.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "描述";
            this.columnHeader1.Width = 91;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "剖切面";
            this.columnHeader2.Width = 139;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.m_p2ListBoxViews);
            this.groupBox2.Location = new System.Drawing.Point(277, 47);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(159, 93);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "规则定义的视图";
            // 
            // m_p2ListBoxViews
            // 
            this.m_p2ListBoxViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_p2ListBoxViews.FormattingEnabled = true;
            this.m_p2ListBoxViews.ItemHeight = 12;
            this.m_p2ListBoxViews.Location = new System.Drawing.Point(3, 17);
            this.m_p2ListBoxViews.Name = "m_p2ListBoxViews";
            this.m_p2ListBoxViews.Size = new System.Drawing.Size(153, 64);
            this.m_p2ListBoxViews.TabIndex = 3;
            this.toolTip1.SetToolTip(this.m_p2ListBoxViews, "视图列表");
            this.m_p2ListBoxViews.SelectedIndexChanged += new System.EventHandler(this.m_p2ListBoxViews_SelectedIndexChanged);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(369, 422);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "关闭(&X)";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.Location = new System.Drawing.Point(188, 422);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "提交(&C)";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_lBoxSpecFiles
            // 
            this.m_lBoxSpecFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lBoxSpecFiles.ItemHeight = 12;
            this.m_lBoxSpecFiles.Location = new System.Drawing.Point(3, 17);
            this.m_lBoxSpecFiles.Name = "m_lBoxSpecFiles";
            this.m_lBoxSpecFiles.Size = new System.Drawing.Size(259, 64);
            this.m_lBoxSpecFiles.TabIndex = 0;
            this.toolTip1.SetToolTip(this.m_lBoxSpecFiles, "双击编辑出图规则");
            this.m_lBoxSpecFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_lBoxSpecFiles_MouseDoubleClick);
            this.m_lBoxSpecFiles.SelectedIndexChanged += new System.EventHandler(this.m_lBoxSpecFiles_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(11, 229);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(327, 81);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "规则文件";
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.groupBox7);
            this.groupBox6.Controls.Add(this.button1);
            this.groupBox6.Controls.Add(this.m_tBoxSpecDirectory);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.groupBox2);
            this.groupBox6.Location = new System.Drawing.Point(12, 12);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(442, 146);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "出图规则";
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.Controls.Add(this.m_lBoxSpecFiles);
            this.groupBox7.Location = new System.Drawing.Point(6, 47);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(265, 92);
            this.groupBox7.TabIndex = 9;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "可用的规则";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(367, 18);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(69, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "浏览(&B)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // m_tBoxSpecDirectory
            // 
            this.m_tBoxSpecDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tBoxSpecDirectory.Location = new System.Drawing.Point(54, 20);
            this.m_tBoxSpecDirectory.Name = "m_tBoxSpecDirectory";
            this.m_tBoxSpecDirectory.ReadOnly = true;
            this.m_tBoxSpecDirectory.Size = new System.Drawing.Size(307, 21);
            this.m_tBoxSpecDirectory.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "文件夹";
            // 
            // dlgPlaneDraft
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 457);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.m_p2TabControl);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(470, 490);
            this.Name = "dlgPlaneDraft";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pdmax平断面图";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgPlaneDraft_FormClosing);
            tabPage3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.m_p2TabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.m_p22GroupBox.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private Pelretec.Forms.SimpleNavigation m_simpleNavigation;
        private System.Windows.Forms.ListBox m_p2ListBoxNodes;
        private System.Windows.Forms.Button m_p2BtnRemoveAll;
        private System.Windows.Forms.Button m_p2BtnRemoveNode;
        private System.Windows.Forms.Button m_p2BtnAddNode;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox m_p2ListBoxViews;
        private System.Windows.Forms.TabControl m_p2TabControl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox m_p2tBoxGotoNode;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox m_lBoxSpecFiles;
        private System.Windows.Forms.FolderBrowserDialog m_wndFolderBrowser;
        private System.Windows.Forms.TextBox m_tBoxSpecDirectory;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox m_p22GroupBox;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DoubleTextBox m_p22dbTBoxZ;
        private System.Windows.Forms.DoubleTextBox m_p22dbTBoxY;
        private System.Windows.Forms.DoubleTextBox m_p22dbTBoxX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox m_p22CBoxPlanDirection;
        private System.Windows.Forms.Button m_btnRemovePlan;
        private System.Windows.Forms.Button m_btnAddPlan;
        private System.Windows.Forms.ListView m_p22listViewPlans;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DoubleTextBox m_dTBoxSlicenPos;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button m_btnAddPlanFast;
        private System.Windows.Forms.TextBox m_tBoxDirinput;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DoubleTextBox m_tBoxViewScale;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox m_p22CBoxDirection;
        private System.Windows.Forms.DoubleTextBox m_tBoxPaperScale;
        private System.Windows.Forms.Label label_PaperScale;
        private System.Windows.Forms.Button m_btnSelection;
    }
}
