namespace Pelretec.Catalogue.Transaction.UI
{
    partial class Form_CategoryDefinition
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

        private void InitializeComponent()
        {
            this.Button_OK = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Button_Apply = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.GroupBox_DataGridView = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.GroupBox_Properties = new System.Windows.Forms.GroupBox();
            this.ComboBox_SymbolKey = new System.Windows.Forms.ComboBox();
            this.ComboBox_Purpose = new System.Windows.Forms.ComboBox();
            this.ComboBox_GenericType = new System.Windows.Forms.ComboBox();
            this.Label_Standard = new System.Windows.Forms.Label();
            this.TextBox_ConnectionType = new System.Windows.Forms.TextBox();
            this.Label_ConnectionType = new System.Windows.Forms.Label();
            this.TextBox_Standard = new System.Windows.Forms.TextBox();
            this.Label_GenericType = new System.Windows.Forms.Label();
            this.TextBox_Name = new System.Windows.Forms.TextBox();
            this.Label_SymbolKey = new System.Windows.Forms.Label();
            this.Label_Name = new System.Windows.Forms.Label();
            this.ComboBox_DetailText = new System.Windows.Forms.ComboBox();
            this.Label_Purpose = new System.Windows.Forms.Label();
            this.Label_DetailText = new System.Windows.Forms.Label();
            this.Label_Description = new System.Windows.Forms.Label();
            this.TextBox_DetailText = new System.Windows.Forms.TextBox();
            this.TextBox_Description = new System.Windows.Forms.TextBox();
            this.ComboBox_DataSet = new System.Windows.Forms.ComboBox();
            this.Label_DataSet = new System.Windows.Forms.Label();
            this.TextBox_DataSet = new System.Windows.Forms.TextBox();
            this.ComboBox_GeometryModelSet = new System.Windows.Forms.ComboBox();
            this.Label_GeometryModelSet = new System.Windows.Forms.Label();
            this.TextBox_GeometryModelSet = new System.Windows.Forms.TextBox();
            this.ComboBox_PortSet = new System.Windows.Forms.ComboBox();
            this.Label_PortSet = new System.Windows.Forms.Label();
            this.TextBox_PortSet = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_tmpl_name = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_tmpl_desc = new System.Windows.Forms.TextBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.DGV_DataReferences = new System.Windows.Forms.DataGridView();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.GroupBox_DataGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.GroupBox_Properties.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_DataReferences)).BeginInit();
            this.SuspendLayout();
            // 
            // Button_OK
            // 
            this.Button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_OK.Location = new System.Drawing.Point(351, 382);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(75, 23);
            this.Button_OK.TabIndex = 1;
            this.Button_OK.Text = "确定";
            this.Button_OK.UseVisualStyleBackColor = true;
            this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(432, 382);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Button_Cancel.TabIndex = 2;
            this.Button_Cancel.Text = "取消";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // Button_Apply
            // 
            this.Button_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Apply.Location = new System.Drawing.Point(513, 382);
            this.Button_Apply.Name = "Button_Apply";
            this.Button_Apply.Size = new System.Drawing.Size(75, 23);
            this.Button_Apply.TabIndex = 3;
            this.Button_Apply.Text = "应用";
            this.Button_Apply.UseVisualStyleBackColor = true;
            this.Button_Apply.Click += new System.EventHandler(this.Button_Apply_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(6, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(598, 364);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.GroupBox_DataGridView);
            this.tabPage1.Controls.Add(this.GroupBox_Properties);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(590, 339);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "自定义类别";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // GroupBox_DataGridView
            // 
            this.GroupBox_DataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBox_DataGridView.Controls.Add(this.dataGridView1);
            this.GroupBox_DataGridView.Location = new System.Drawing.Point(294, 3);
            this.GroupBox_DataGridView.Name = "GroupBox_DataGridView";
            this.GroupBox_DataGridView.Size = new System.Drawing.Size(290, 325);
            this.GroupBox_DataGridView.TabIndex = 29;
            this.GroupBox_DataGridView.TabStop = false;
            this.GroupBox_DataGridView.Text = "可供选择的数据引用";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 19);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(278, 300);
            this.dataGridView1.TabIndex = 0;
            // 
            // GroupBox_Properties
            // 
            this.GroupBox_Properties.Controls.Add(this.ComboBox_SymbolKey);
            this.GroupBox_Properties.Controls.Add(this.ComboBox_Purpose);
            this.GroupBox_Properties.Controls.Add(this.ComboBox_GenericType);
            this.GroupBox_Properties.Controls.Add(this.Label_Standard);
            this.GroupBox_Properties.Controls.Add(this.TextBox_ConnectionType);
            this.GroupBox_Properties.Controls.Add(this.Label_ConnectionType);
            this.GroupBox_Properties.Controls.Add(this.TextBox_Standard);
            this.GroupBox_Properties.Controls.Add(this.Label_GenericType);
            this.GroupBox_Properties.Controls.Add(this.TextBox_Name);
            this.GroupBox_Properties.Controls.Add(this.Label_SymbolKey);
            this.GroupBox_Properties.Controls.Add(this.Label_Name);
            this.GroupBox_Properties.Controls.Add(this.ComboBox_DetailText);
            this.GroupBox_Properties.Controls.Add(this.Label_Purpose);
            this.GroupBox_Properties.Controls.Add(this.Label_DetailText);
            this.GroupBox_Properties.Controls.Add(this.Label_Description);
            this.GroupBox_Properties.Controls.Add(this.TextBox_DetailText);
            this.GroupBox_Properties.Controls.Add(this.TextBox_Description);
            this.GroupBox_Properties.Controls.Add(this.ComboBox_DataSet);
            this.GroupBox_Properties.Controls.Add(this.Label_DataSet);
            this.GroupBox_Properties.Controls.Add(this.TextBox_DataSet);
            this.GroupBox_Properties.Controls.Add(this.ComboBox_GeometryModelSet);
            this.GroupBox_Properties.Controls.Add(this.Label_GeometryModelSet);
            this.GroupBox_Properties.Controls.Add(this.TextBox_GeometryModelSet);
            this.GroupBox_Properties.Controls.Add(this.ComboBox_PortSet);
            this.GroupBox_Properties.Controls.Add(this.Label_PortSet);
            this.GroupBox_Properties.Controls.Add(this.TextBox_PortSet);
            this.GroupBox_Properties.Location = new System.Drawing.Point(6, 6);
            this.GroupBox_Properties.Name = "GroupBox_Properties";
            this.GroupBox_Properties.Size = new System.Drawing.Size(282, 322);
            this.GroupBox_Properties.TabIndex = 28;
            this.GroupBox_Properties.TabStop = false;
            this.GroupBox_Properties.Text = "属性";
            // 
            // ComboBox_SymbolKey
            // 
            this.ComboBox_SymbolKey.FormattingEnabled = true;
            this.ComboBox_SymbolKey.Location = new System.Drawing.Point(72, 125);
            this.ComboBox_SymbolKey.Name = "ComboBox_SymbolKey";
            this.ComboBox_SymbolKey.Size = new System.Drawing.Size(201, 20);
            this.ComboBox_SymbolKey.TabIndex = 9;
            // 
            // ComboBox_Purpose
            // 
            this.ComboBox_Purpose.FormattingEnabled = true;
            this.ComboBox_Purpose.Location = new System.Drawing.Point(72, 71);
            this.ComboBox_Purpose.Name = "ComboBox_Purpose";
            this.ComboBox_Purpose.Size = new System.Drawing.Size(201, 20);
            this.ComboBox_Purpose.TabIndex = 5;
            // 
            // ComboBox_GenericType
            // 
            this.ComboBox_GenericType.FormattingEnabled = true;
            this.ComboBox_GenericType.Location = new System.Drawing.Point(72, 97);
            this.ComboBox_GenericType.Name = "ComboBox_GenericType";
            this.ComboBox_GenericType.Size = new System.Drawing.Size(201, 20);
            this.ComboBox_GenericType.TabIndex = 7;
            // 
            // Label_Standard
            // 
            this.Label_Standard.AutoSize = true;
            this.Label_Standard.Location = new System.Drawing.Point(6, 182);
            this.Label_Standard.Name = "Label_Standard";
            this.Label_Standard.Size = new System.Drawing.Size(53, 12);
            this.Label_Standard.TabIndex = 12;
            this.Label_Standard.Text = "标    准";
            // 
            // TextBox_ConnectionType
            // 
            this.TextBox_ConnectionType.Location = new System.Drawing.Point(72, 152);
            this.TextBox_ConnectionType.Name = "TextBox_ConnectionType";
            this.TextBox_ConnectionType.Size = new System.Drawing.Size(201, 21);
            this.TextBox_ConnectionType.TabIndex = 11;
            // 
            // Label_ConnectionType
            // 
            this.Label_ConnectionType.AutoSize = true;
            this.Label_ConnectionType.Location = new System.Drawing.Point(6, 155);
            this.Label_ConnectionType.Name = "Label_ConnectionType";
            this.Label_ConnectionType.Size = new System.Drawing.Size(53, 12);
            this.Label_ConnectionType.TabIndex = 10;
            this.Label_ConnectionType.Text = "连接类型";
            // 
            // TextBox_Standard
            // 
            this.TextBox_Standard.Location = new System.Drawing.Point(72, 179);
            this.TextBox_Standard.Name = "TextBox_Standard";
            this.TextBox_Standard.Size = new System.Drawing.Size(201, 21);
            this.TextBox_Standard.TabIndex = 13;
            // 
            // Label_GenericType
            // 
            this.Label_GenericType.AutoSize = true;
            this.Label_GenericType.Location = new System.Drawing.Point(6, 100);
            this.Label_GenericType.Name = "Label_GenericType";
            this.Label_GenericType.Size = new System.Drawing.Size(53, 12);
            this.Label_GenericType.TabIndex = 6;
            this.Label_GenericType.Text = "类    型";
            // 
            // TextBox_Name
            // 
            this.TextBox_Name.Location = new System.Drawing.Point(72, 19);
            this.TextBox_Name.Name = "TextBox_Name";
            this.TextBox_Name.Size = new System.Drawing.Size(201, 21);
            this.TextBox_Name.TabIndex = 1;
            // 
            // Label_SymbolKey
            // 
            this.Label_SymbolKey.AutoSize = true;
            this.Label_SymbolKey.Location = new System.Drawing.Point(6, 128);
            this.Label_SymbolKey.Name = "Label_SymbolKey";
            this.Label_SymbolKey.Size = new System.Drawing.Size(53, 12);
            this.Label_SymbolKey.TabIndex = 8;
            this.Label_SymbolKey.Text = "符 号 键";
            // 
            // Label_Name
            // 
            this.Label_Name.AutoSize = true;
            this.Label_Name.Location = new System.Drawing.Point(6, 21);
            this.Label_Name.Name = "Label_Name";
            this.Label_Name.Size = new System.Drawing.Size(53, 12);
            this.Label_Name.TabIndex = 0;
            this.Label_Name.Text = "名    字";
            // 
            // ComboBox_DetailText
            // 
            this.ComboBox_DetailText.FormattingEnabled = true;
            this.ComboBox_DetailText.Items.AddRange(new object[] {
            "使用",
            "创建",
            "当前元素",
            "不指定"});
            this.ComboBox_DetailText.Location = new System.Drawing.Point(213, 288);
            this.ComboBox_DetailText.Name = "ComboBox_DetailText";
            this.ComboBox_DetailText.Size = new System.Drawing.Size(60, 20);
            this.ComboBox_DetailText.TabIndex = 25;
            // 
            // Label_Purpose
            // 
            this.Label_Purpose.AutoSize = true;
            this.Label_Purpose.Location = new System.Drawing.Point(6, 74);
            this.Label_Purpose.Name = "Label_Purpose";
            this.Label_Purpose.Size = new System.Drawing.Size(53, 12);
            this.Label_Purpose.TabIndex = 4;
            this.Label_Purpose.Text = "用    途";
            // 
            // Label_DetailText
            // 
            this.Label_DetailText.AutoSize = true;
            this.Label_DetailText.Location = new System.Drawing.Point(6, 291);
            this.Label_DetailText.Name = "Label_DetailText";
            this.Label_DetailText.Size = new System.Drawing.Size(53, 12);
            this.Label_DetailText.TabIndex = 23;
            this.Label_DetailText.Text = "详细文本";
            // 
            // Label_Description
            // 
            this.Label_Description.AutoSize = true;
            this.Label_Description.Location = new System.Drawing.Point(6, 47);
            this.Label_Description.Name = "Label_Description";
            this.Label_Description.Size = new System.Drawing.Size(53, 12);
            this.Label_Description.TabIndex = 2;
            this.Label_Description.Text = "描    述";
            // 
            // TextBox_DetailText
            // 
            this.TextBox_DetailText.Location = new System.Drawing.Point(72, 288);
            this.TextBox_DetailText.Name = "TextBox_DetailText";
            this.TextBox_DetailText.Size = new System.Drawing.Size(136, 21);
            this.TextBox_DetailText.TabIndex = 24;
            // 
            // TextBox_Description
            // 
            this.TextBox_Description.Location = new System.Drawing.Point(72, 44);
            this.TextBox_Description.Name = "TextBox_Description";
            this.TextBox_Description.Size = new System.Drawing.Size(201, 21);
            this.TextBox_Description.TabIndex = 3;
            // 
            // ComboBox_DataSet
            // 
            this.ComboBox_DataSet.FormattingEnabled = true;
            this.ComboBox_DataSet.Items.AddRange(new object[] {
            "使用",
            "创建",
            "当前元素",
            "不指定"});
            this.ComboBox_DataSet.Location = new System.Drawing.Point(213, 207);
            this.ComboBox_DataSet.Name = "ComboBox_DataSet";
            this.ComboBox_DataSet.Size = new System.Drawing.Size(60, 20);
            this.ComboBox_DataSet.TabIndex = 16;
            // 
            // Label_DataSet
            // 
            this.Label_DataSet.AutoSize = true;
            this.Label_DataSet.Location = new System.Drawing.Point(6, 210);
            this.Label_DataSet.Name = "Label_DataSet";
            this.Label_DataSet.Size = new System.Drawing.Size(65, 12);
            this.Label_DataSet.TabIndex = 14;
            this.Label_DataSet.Text = "属性定义集";
            // 
            // TextBox_DataSet
            // 
            this.TextBox_DataSet.Location = new System.Drawing.Point(72, 207);
            this.TextBox_DataSet.Name = "TextBox_DataSet";
            this.TextBox_DataSet.Size = new System.Drawing.Size(135, 21);
            this.TextBox_DataSet.TabIndex = 15;
            // 
            // ComboBox_GeometryModelSet
            // 
            this.ComboBox_GeometryModelSet.FormattingEnabled = true;
            this.ComboBox_GeometryModelSet.Items.AddRange(new object[] {
            "使用",
            "创建",
            "当前元素",
            "不指定"});
            this.ComboBox_GeometryModelSet.Location = new System.Drawing.Point(213, 261);
            this.ComboBox_GeometryModelSet.Name = "ComboBox_GeometryModelSet";
            this.ComboBox_GeometryModelSet.Size = new System.Drawing.Size(60, 20);
            this.ComboBox_GeometryModelSet.TabIndex = 22;
            // 
            // Label_GeometryModelSet
            // 
            this.Label_GeometryModelSet.AutoSize = true;
            this.Label_GeometryModelSet.Location = new System.Drawing.Point(6, 264);
            this.Label_GeometryModelSet.Name = "Label_GeometryModelSet";
            this.Label_GeometryModelSet.Size = new System.Drawing.Size(53, 12);
            this.Label_GeometryModelSet.TabIndex = 20;
            this.Label_GeometryModelSet.Text = "型    集";
            // 
            // TextBox_GeometryModelSet
            // 
            this.TextBox_GeometryModelSet.Location = new System.Drawing.Point(72, 261);
            this.TextBox_GeometryModelSet.Name = "TextBox_GeometryModelSet";
            this.TextBox_GeometryModelSet.Size = new System.Drawing.Size(136, 21);
            this.TextBox_GeometryModelSet.TabIndex = 21;
            // 
            // ComboBox_PortSet
            // 
            this.ComboBox_PortSet.FormattingEnabled = true;
            this.ComboBox_PortSet.Items.AddRange(new object[] {
            "使用",
            "创建",
            "当前元素",
            "不指定"});
            this.ComboBox_PortSet.Location = new System.Drawing.Point(213, 234);
            this.ComboBox_PortSet.Name = "ComboBox_PortSet";
            this.ComboBox_PortSet.Size = new System.Drawing.Size(60, 20);
            this.ComboBox_PortSet.TabIndex = 19;
            // 
            // Label_PortSet
            // 
            this.Label_PortSet.AutoSize = true;
            this.Label_PortSet.Location = new System.Drawing.Point(6, 237);
            this.Label_PortSet.Name = "Label_PortSet";
            this.Label_PortSet.Size = new System.Drawing.Size(53, 12);
            this.Label_PortSet.TabIndex = 17;
            this.Label_PortSet.Text = "端 口 集";
            // 
            // TextBox_PortSet
            // 
            this.TextBox_PortSet.Location = new System.Drawing.Point(72, 234);
            this.TextBox_PortSet.Name = "TextBox_PortSet";
            this.TextBox_PortSet.Size = new System.Drawing.Size(135, 21);
            this.TextBox_PortSet.TabIndex = 18;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.treeView1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(590, 339);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "通过模板创建";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.textBox_tmpl_name);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_tmpl_desc);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(578, 89);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "属性";
            this.groupBox1.Visible = false;
            // 
            // textBox_tmpl_name
            // 
            this.textBox_tmpl_name.Location = new System.Drawing.Point(72, 15);
            this.textBox_tmpl_name.Name = "textBox_tmpl_name";
            this.textBox_tmpl_name.Size = new System.Drawing.Size(177, 21);
            this.textBox_tmpl_name.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "名    字";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "描    述";
            // 
            // textBox_tmpl_desc
            // 
            this.textBox_tmpl_desc.Location = new System.Drawing.Point(72, 40);
            this.textBox_tmpl_desc.Name = "textBox_tmpl_desc";
            this.textBox_tmpl_desc.Size = new System.Drawing.Size(177, 21);
            this.textBox_tmpl_desc.TabIndex = 7;
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.Location = new System.Drawing.Point(6, 3);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(578, 326);
            this.treeView1.TabIndex = 29;
            // 
            // DGV_DataReferences
            // 
            this.DGV_DataReferences.AllowUserToAddRows = false;
            this.DGV_DataReferences.AllowUserToDeleteRows = false;
            this.DGV_DataReferences.AllowUserToOrderColumns = true;
            this.DGV_DataReferences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DGV_DataReferences.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_DataReferences.Location = new System.Drawing.Point(6, 19);
            this.DGV_DataReferences.Name = "DGV_DataReferences";
            this.DGV_DataReferences.ReadOnly = true;
            this.DGV_DataReferences.RowTemplate.Height = 23;
            this.DGV_DataReferences.Size = new System.Drawing.Size(278, 300);
            this.DGV_DataReferences.TabIndex = 0;
            // 
            // Form_CategoryDefinition
            // 
            this.AcceptButton = this.Button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(616, 417);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.Button_Apply);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_OK);
            this.MinimumSize = new System.Drawing.Size(624, 451);
            this.Name = "Form_CategoryDefinition";
            this.Text = "创建类别 ( CATE )";
            this.Load += new System.EventHandler(this.Form_CategoryDefinition_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.GroupBox_DataGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.GroupBox_Properties.ResumeLayout(false);
            this.GroupBox_Properties.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_DataReferences)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button Button_OK;
        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.Button Button_Apply;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox GroupBox_DataGridView;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox GroupBox_Properties;
        private System.Windows.Forms.ComboBox ComboBox_SymbolKey;
        private System.Windows.Forms.ComboBox ComboBox_Purpose;
        private System.Windows.Forms.ComboBox ComboBox_GenericType;
        private System.Windows.Forms.Label Label_Standard;
        private System.Windows.Forms.TextBox TextBox_ConnectionType;
        private System.Windows.Forms.Label Label_ConnectionType;
        private System.Windows.Forms.TextBox TextBox_Standard;
        private System.Windows.Forms.Label Label_GenericType;
        private System.Windows.Forms.TextBox TextBox_Name;
        private System.Windows.Forms.Label Label_SymbolKey;
        private System.Windows.Forms.Label Label_Name;
        private System.Windows.Forms.ComboBox ComboBox_DetailText;
        private System.Windows.Forms.Label Label_Purpose;
        private System.Windows.Forms.Label Label_DetailText;
        private System.Windows.Forms.Label Label_Description;
        private System.Windows.Forms.TextBox TextBox_DetailText;
        private System.Windows.Forms.TextBox TextBox_Description;
        private System.Windows.Forms.ComboBox ComboBox_DataSet;
        private System.Windows.Forms.Label Label_DataSet;
        private System.Windows.Forms.TextBox TextBox_DataSet;
        private System.Windows.Forms.ComboBox ComboBox_GeometryModelSet;
        private System.Windows.Forms.Label Label_GeometryModelSet;
        private System.Windows.Forms.TextBox TextBox_GeometryModelSet;
        private System.Windows.Forms.ComboBox ComboBox_PortSet;
        private System.Windows.Forms.Label Label_PortSet;
        private System.Windows.Forms.TextBox TextBox_PortSet;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox_tmpl_name;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_tmpl_desc;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.DataGridView DGV_DataReferences;
    }
}
