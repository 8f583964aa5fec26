namespace Pelretec.Admin.Transaction
{
  partial class AdminMainForm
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
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage_db = new System.Windows.Forms.TabPage();
      this.button_db_ref = new System.Windows.Forms.Button();
      this.listView_db = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
      this.button_deleteDb = new System.Windows.Forms.Button();
      this.button_modifyDB = new System.Windows.Forms.Button();
      this.button_CreateDB = new System.Windows.Forms.Button();
      this.tabPage_user = new System.Windows.Forms.TabPage();
      this.groupbox2 = new System.Windows.Forms.GroupBox();
      this.button_modifyPassword = new System.Windows.Forms.Button();
      this.listView_user = new System.Windows.Forms.ListView();
      this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
      this.button_deleteUser = new System.Windows.Forms.Button();
      this.button_createUser = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label8 = new System.Windows.Forms.Label();
      this.textBox_userDesc = new System.Windows.Forms.TextBox();
      this.button_applyUser = new System.Windows.Forms.Button();
      this.textBox_userName = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.comboBox_user_type = new System.Windows.Forms.ComboBox();
      this.tabPage_mdb = new System.Windows.Forms.TabPage();
      this.button_deleteMdb = new System.Windows.Forms.Button();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.dataGridView_mdb_db = new System.Windows.Forms.DataGridView();
      this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemAll = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItemReverse = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
      this.button_ApplyMdb = new System.Windows.Forms.Button();
      this.textBox_mdbDesc = new System.Windows.Forms.TextBox();
      this.textBox_mdbName = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.comboBox_curMdb = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.button_createMdb = new System.Windows.Forms.Button();
      this.tabControl1.SuspendLayout();
      this.tabPage_db.SuspendLayout();
      this.tabPage_user.SuspendLayout();
      this.groupbox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.tabPage_mdb.SuspendLayout();
      this.groupBox3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView_mdb_db)).BeginInit();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl1.Controls.Add(this.tabPage_db);
      this.tabControl1.Controls.Add(this.tabPage_user);
      this.tabControl1.Controls.Add(this.tabPage_mdb);
      this.tabControl1.Location = new System.Drawing.Point(7, 5);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(348, 377);
      this.tabControl1.TabIndex = 0;
      // 
      // tabPage_db
      // 
      this.tabPage_db.Controls.Add(this.button_db_ref);
      this.tabPage_db.Controls.Add(this.listView_db);
      this.tabPage_db.Controls.Add(this.button_deleteDb);
      this.tabPage_db.Controls.Add(this.button_modifyDB);
      this.tabPage_db.Controls.Add(this.button_CreateDB);
      this.tabPage_db.Location = new System.Drawing.Point(4, 21);
      this.tabPage_db.Name = "tabPage_db";
      this.tabPage_db.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage_db.Size = new System.Drawing.Size(340, 352);
      this.tabPage_db.TabIndex = 0;
      this.tabPage_db.Text = "数据库";
      this.tabPage_db.UseVisualStyleBackColor = true;
      // 
      // button_db_ref
      // 
      this.button_db_ref.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.button_db_ref.Location = new System.Drawing.Point(93, 326);
      this.button_db_ref.Name = "button_db_ref";
      this.button_db_ref.Size = new System.Drawing.Size(72, 22);
      this.button_db_ref.TabIndex = 7;
      this.button_db_ref.Text = "外部引用";
      this.button_db_ref.UseVisualStyleBackColor = true;
      this.button_db_ref.Click += new System.EventHandler(this.button_db_ref_Click);
      // 
      // listView_db
      // 
      this.listView_db.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.listView_db.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
      this.listView_db.FullRowSelect = true;
      this.listView_db.HideSelection = false;
      this.listView_db.Location = new System.Drawing.Point(6, 17);
      this.listView_db.Name = "listView_db";
      this.listView_db.Size = new System.Drawing.Size(328, 306);
      this.listView_db.TabIndex = 6;
      this.listView_db.UseCompatibleStateImageBehavior = false;
      this.listView_db.View = System.Windows.Forms.View.Details;
      this.listView_db.DoubleClick += new System.EventHandler(this.button_modifyDB_Click);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "工程";
      this.columnHeader1.Width = 64;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "数据库名";
      this.columnHeader2.Width = 68;
      // 
      // columnHeader3
      // 
      this.columnHeader3.Text = "类型";
      this.columnHeader3.Width = 54;
      // 
      // columnHeader4
      // 
      this.columnHeader4.Text = "编号";
      this.columnHeader4.Width = 50;
      // 
      // columnHeader5
      // 
      this.columnHeader5.Text = "描述";
      this.columnHeader5.Width = 99;
      // 
      // button_deleteDb
      // 
      this.button_deleteDb.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.button_deleteDb.Location = new System.Drawing.Point(249, 326);
      this.button_deleteDb.Name = "button_deleteDb";
      this.button_deleteDb.Size = new System.Drawing.Size(72, 22);
      this.button_deleteDb.TabIndex = 5;
      this.button_deleteDb.Text = "删除";
      this.button_deleteDb.UseVisualStyleBackColor = true;
      this.button_deleteDb.Click += new System.EventHandler(this.button_delete_Click);
      // 
      // button_modifyDB
      // 
      this.button_modifyDB.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.button_modifyDB.Location = new System.Drawing.Point(171, 326);
      this.button_modifyDB.Name = "button_modifyDB";
      this.button_modifyDB.Size = new System.Drawing.Size(72, 22);
      this.button_modifyDB.TabIndex = 4;
      this.button_modifyDB.Text = "修改";
      this.button_modifyDB.UseVisualStyleBackColor = true;
      this.button_modifyDB.Click += new System.EventHandler(this.button_modifyDB_Click);
      // 
      // button_CreateDB
      // 
      this.button_CreateDB.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.button_CreateDB.Location = new System.Drawing.Point(15, 326);
      this.button_CreateDB.Name = "button_CreateDB";
      this.button_CreateDB.Size = new System.Drawing.Size(72, 22);
      this.button_CreateDB.TabIndex = 3;
      this.button_CreateDB.Text = "创建";
      this.button_CreateDB.UseVisualStyleBackColor = true;
      this.button_CreateDB.Click += new System.EventHandler(this.button_CreateDB_Click);
      // 
      // tabPage_user
      // 
      this.tabPage_user.Controls.Add(this.groupbox2);
      this.tabPage_user.Controls.Add(this.groupBox1);
      this.tabPage_user.Location = new System.Drawing.Point(4, 21);
      this.tabPage_user.Name = "tabPage_user";
      this.tabPage_user.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage_user.Size = new System.Drawing.Size(340, 352);
      this.tabPage_user.TabIndex = 1;
      this.tabPage_user.Text = "用户管理";
      this.tabPage_user.UseVisualStyleBackColor = true;
      // 
      // groupbox2
      // 
      this.groupbox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.groupbox2.Controls.Add(this.button_modifyPassword);
      this.groupbox2.Controls.Add(this.listView_user);
      this.groupbox2.Controls.Add(this.button_deleteUser);
      this.groupbox2.Controls.Add(this.button_createUser);
      this.groupbox2.Location = new System.Drawing.Point(6, 6);
      this.groupbox2.Name = "groupbox2";
      this.groupbox2.Size = new System.Drawing.Size(328, 166);
      this.groupbox2.TabIndex = 16;
      this.groupbox2.TabStop = false;
      this.groupbox2.Text = "用户列表";
      // 
      // button_modifyPassword
      // 
      this.button_modifyPassword.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.button_modifyPassword.Location = new System.Drawing.Point(215, 138);
      this.button_modifyPassword.Name = "button_modifyPassword";
      this.button_modifyPassword.Size = new System.Drawing.Size(72, 22);
      this.button_modifyPassword.TabIndex = 16;
      this.button_modifyPassword.Text = "修改密码";
      this.button_modifyPassword.UseVisualStyleBackColor = true;
      this.button_modifyPassword.Click += new System.EventHandler(this.button_modifyPassword_Click);
      // 
      // listView_user
      // 
      this.listView_user.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.listView_user.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
      this.listView_user.FullRowSelect = true;
      this.listView_user.HideSelection = false;
      this.listView_user.Location = new System.Drawing.Point(6, 20);
      this.listView_user.MultiSelect = false;
      this.listView_user.Name = "listView_user";
      this.listView_user.Size = new System.Drawing.Size(316, 115);
      this.listView_user.TabIndex = 11;
      this.listView_user.UseCompatibleStateImageBehavior = false;
      this.listView_user.View = System.Windows.Forms.View.Details;
      this.listView_user.SelectedIndexChanged += new System.EventHandler(this.listview_User_SelectedIndexChanged);
      // 
      // columnHeader6
      // 
      this.columnHeader6.Text = "用户名";
      this.columnHeader6.Width = 85;
      // 
      // columnHeader7
      // 
      this.columnHeader7.Text = "用户类型";
      this.columnHeader7.Width = 90;
      // 
      // columnHeader8
      // 
      this.columnHeader8.Text = "描述";
      this.columnHeader8.Width = 116;
      // 
      // button_deleteUser
      // 
      this.button_deleteUser.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.button_deleteUser.Location = new System.Drawing.Point(131, 138);
      this.button_deleteUser.Name = "button_deleteUser";
      this.button_deleteUser.Size = new System.Drawing.Size(72, 22);
      this.button_deleteUser.TabIndex = 5;
      this.button_deleteUser.Text = "删除";
      this.button_deleteUser.UseVisualStyleBackColor = true;
      this.button_deleteUser.Click += new System.EventHandler(this.button_delete_Click);
      // 
      // button_createUser
      // 
      this.button_createUser.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.button_createUser.Location = new System.Drawing.Point(46, 138);
      this.button_createUser.Name = "button_createUser";
      this.button_createUser.Size = new System.Drawing.Size(72, 22);
      this.button_createUser.TabIndex = 3;
      this.button_createUser.Text = "创建";
      this.button_createUser.UseVisualStyleBackColor = true;
      this.button_createUser.Click += new System.EventHandler(this.button_createUser_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.groupBox1.Controls.Add(this.label8);
      this.groupBox1.Controls.Add(this.textBox_userDesc);
      this.groupBox1.Controls.Add(this.button_applyUser);
      this.groupBox1.Controls.Add(this.textBox_userName);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.label6);
      this.groupBox1.Controls.Add(this.comboBox_user_type);
      this.groupBox1.Location = new System.Drawing.Point(6, 184);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(203, 154);
      this.groupBox1.TabIndex = 15;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "基本信息";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(15, 81);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(29, 12);
      this.label8.TabIndex = 12;
      this.label8.Text = "类型";
      // 
      // textBox_userDesc
      // 
      this.textBox_userDesc.Location = new System.Drawing.Point(62, 50);
      this.textBox_userDesc.Name = "textBox_userDesc";
      this.textBox_userDesc.Size = new System.Drawing.Size(124, 21);
      this.textBox_userDesc.TabIndex = 13;
      // 
      // button_applyUser
      // 
      this.button_applyUser.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.button_applyUser.Location = new System.Drawing.Point(114, 114);
      this.button_applyUser.Name = "button_applyUser";
      this.button_applyUser.Size = new System.Drawing.Size(72, 22);
      this.button_applyUser.TabIndex = 4;
      this.button_applyUser.Text = "修改";
      this.button_applyUser.UseVisualStyleBackColor = true;
      this.button_applyUser.Click += new System.EventHandler(this.button_applyUser_Click);
      // 
      // textBox_userName
      // 
      this.textBox_userName.Location = new System.Drawing.Point(62, 23);
      this.textBox_userName.Name = "textBox_userName";
      this.textBox_userName.Size = new System.Drawing.Size(124, 21);
      this.textBox_userName.TabIndex = 14;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(15, 53);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(29, 12);
      this.label4.TabIndex = 12;
      this.label4.Text = "描述";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(15, 26);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(41, 12);
      this.label6.TabIndex = 11;
      this.label6.Text = "用户名";
      // 
      // comboBox_user_type
      // 
      this.comboBox_user_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox_user_type.FormattingEnabled = true;
      this.comboBox_user_type.Items.AddRange(new object[] {
            "管理员",
            "普通用户"});
      this.comboBox_user_type.Location = new System.Drawing.Point(62, 77);
      this.comboBox_user_type.Name = "comboBox_user_type";
      this.comboBox_user_type.Size = new System.Drawing.Size(124, 20);
      this.comboBox_user_type.TabIndex = 9;
      // 
      // tabPage_mdb
      // 
      this.tabPage_mdb.Controls.Add(this.button_deleteMdb);
      this.tabPage_mdb.Controls.Add(this.groupBox3);
      this.tabPage_mdb.Controls.Add(this.comboBox_curMdb);
      this.tabPage_mdb.Controls.Add(this.label3);
      this.tabPage_mdb.Controls.Add(this.button_createMdb);
      this.tabPage_mdb.Location = new System.Drawing.Point(4, 21);
      this.tabPage_mdb.Name = "tabPage_mdb";
      this.tabPage_mdb.Size = new System.Drawing.Size(340, 352);
      this.tabPage_mdb.TabIndex = 2;
      this.tabPage_mdb.Text = "数据库组";
      this.tabPage_mdb.UseVisualStyleBackColor = true;
      // 
      // button_deleteMdb
      // 
      this.button_deleteMdb.Location = new System.Drawing.Point(245, 33);
      this.button_deleteMdb.Name = "button_deleteMdb";
      this.button_deleteMdb.Size = new System.Drawing.Size(72, 22);
      this.button_deleteMdb.TabIndex = 6;
      this.button_deleteMdb.Text = "删除";
      this.button_deleteMdb.UseVisualStyleBackColor = true;
      this.button_deleteMdb.Click += new System.EventHandler(this.button_delete_Click);
      // 
      // groupBox3
      // 
      this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox3.Controls.Add(this.dataGridView_mdb_db);
      this.groupBox3.Controls.Add(this.button_ApplyMdb);
      this.groupBox3.Controls.Add(this.textBox_mdbDesc);
      this.groupBox3.Controls.Add(this.textBox_mdbName);
      this.groupBox3.Controls.Add(this.label2);
      this.groupBox3.Controls.Add(this.label1);
      this.groupBox3.Location = new System.Drawing.Point(5, 51);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(332, 319);
      this.groupBox3.TabIndex = 9;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "数据库组信息";
      // 
      // dataGridView_mdb_db
      // 
      this.dataGridView_mdb_db.AllowUserToAddRows = false;
      this.dataGridView_mdb_db.AllowUserToDeleteRows = false;
      this.dataGridView_mdb_db.AllowUserToResizeRows = false;
      this.dataGridView_mdb_db.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.dataGridView_mdb_db.ColumnHeadersHeight = 20;
      this.dataGridView_mdb_db.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridView_mdb_db.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
      this.dataGridView_mdb_db.ContextMenuStrip = this.contextMenuStrip1;
      this.dataGridView_mdb_db.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
      this.dataGridView_mdb_db.Location = new System.Drawing.Point(4, 69);
      this.dataGridView_mdb_db.MultiSelect = false;
      this.dataGridView_mdb_db.Name = "dataGridView_mdb_db";
      this.dataGridView_mdb_db.RowHeadersWidth = 4;
      this.dataGridView_mdb_db.RowTemplate.Height = 23;
      this.dataGridView_mdb_db.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridView_mdb_db.Size = new System.Drawing.Size(322, 229);
      this.dataGridView_mdb_db.TabIndex = 10;
      this.dataGridView_mdb_db.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_mdb_db_CellValueChanged);
      this.dataGridView_mdb_db.DoubleClick += new System.EventHandler(this.dataGridView_mdb_db_DoubleClick);
      this.dataGridView_mdb_db.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView_mdb_db_CurrentCellDirtyStateChanged);
      // 
      // Column1
      // 
      this.Column1.HeaderText = "包含";
      this.Column1.Name = "Column1";
      this.Column1.Width = 35;
      // 
      // Column2
      // 
      this.Column2.HeaderText = "名称";
      this.Column2.Name = "Column2";
      this.Column2.ReadOnly = true;
      this.Column2.Width = 60;
      // 
      // Column3
      // 
      this.Column3.HeaderText = "编号";
      this.Column3.Name = "Column3";
      this.Column3.ReadOnly = true;
      this.Column3.Width = 40;
      // 
      // Column4
      // 
      this.Column4.HeaderText = "类型";
      this.Column4.Name = "Column4";
      this.Column4.ReadOnly = true;
      this.Column4.Width = 55;
      // 
      // Column5
      // 
      this.Column5.HeaderText = "描述";
      this.Column5.Name = "Column5";
      this.Column5.ReadOnly = true;
      this.Column5.Width = 120;
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAll,
            this.ToolStripMenuItemReverse,
            this.ToolStripMenuItemClear});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(95, 70);
      // 
      // toolStripMenuItemAll
      // 
      this.toolStripMenuItemAll.Name = "toolStripMenuItemAll";
      this.toolStripMenuItemAll.Size = new System.Drawing.Size(94, 22);
      this.toolStripMenuItemAll.Text = "全选";
      this.toolStripMenuItemAll.Click += new System.EventHandler(this.ToolStripMenuItemAll_Click);
      // 
      // ToolStripMenuItemReverse
      // 
      this.ToolStripMenuItemReverse.Name = "ToolStripMenuItemReverse";
      this.ToolStripMenuItemReverse.Size = new System.Drawing.Size(94, 22);
      this.ToolStripMenuItemReverse.Text = "反选";
      this.ToolStripMenuItemReverse.Click += new System.EventHandler(this.ToolStripMenuItemReverse_Click);
      // 
      // ToolStripMenuItemClear
      // 
      this.ToolStripMenuItemClear.Name = "ToolStripMenuItemClear";
      this.ToolStripMenuItemClear.Size = new System.Drawing.Size(94, 22);
      this.ToolStripMenuItemClear.Text = "清空";
      this.ToolStripMenuItemClear.Click += new System.EventHandler(this.ToolStripMenuItemClear_Click);
      // 
      // button_ApplyMdb
      // 
      this.button_ApplyMdb.Location = new System.Drawing.Point(240, 18);
      this.button_ApplyMdb.Name = "button_ApplyMdb";
      this.button_ApplyMdb.Size = new System.Drawing.Size(72, 22);
      this.button_ApplyMdb.TabIndex = 5;
      this.button_ApplyMdb.Text = "确定";
      this.button_ApplyMdb.UseVisualStyleBackColor = true;
      this.button_ApplyMdb.Click += new System.EventHandler(this.button_ApplyMdb_Click);
      // 
      // textBox_mdbDesc
      // 
      this.textBox_mdbDesc.Location = new System.Drawing.Point(46, 42);
      this.textBox_mdbDesc.Name = "textBox_mdbDesc";
      this.textBox_mdbDesc.Size = new System.Drawing.Size(163, 21);
      this.textBox_mdbDesc.TabIndex = 8;
      // 
      // textBox_mdbName
      // 
      this.textBox_mdbName.Location = new System.Drawing.Point(46, 15);
      this.textBox_mdbName.Name = "textBox_mdbName";
      this.textBox_mdbName.Size = new System.Drawing.Size(163, 21);
      this.textBox_mdbName.TabIndex = 8;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(11, 45);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(29, 12);
      this.label2.TabIndex = 7;
      this.label2.Text = "描述";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(11, 18);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(29, 12);
      this.label1.TabIndex = 7;
      this.label1.Text = "名字";
      // 
      // comboBox_curMdb
      // 
      this.comboBox_curMdb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox_curMdb.FormattingEnabled = true;
      this.comboBox_curMdb.Location = new System.Drawing.Point(95, 9);
      this.comboBox_curMdb.Name = "comboBox_curMdb";
      this.comboBox_curMdb.Size = new System.Drawing.Size(122, 20);
      this.comboBox_curMdb.TabIndex = 3;
      this.comboBox_curMdb.SelectedIndexChanged += new System.EventHandler(this.comboBox_curMdb_SelectedIndexChanged);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(12, 12);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(77, 12);
      this.label3.TabIndex = 7;
      this.label3.Text = "选择数据库组";
      // 
      // button_createMdb
      // 
      this.button_createMdb.Location = new System.Drawing.Point(245, 7);
      this.button_createMdb.Name = "button_createMdb";
      this.button_createMdb.Size = new System.Drawing.Size(72, 22);
      this.button_createMdb.TabIndex = 4;
      this.button_createMdb.Text = "创建";
      this.button_createMdb.UseVisualStyleBackColor = true;
      this.button_createMdb.Click += new System.EventHandler(this.button_createMdb_Click);
      // 
      // AdminMainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(362, 386);
      this.Controls.Add(this.tabControl1);
      this.MinimumSize = new System.Drawing.Size(370, 420);
      this.Name = "AdminMainForm";
      this.Text = "管理模块";
      this.Load += new System.EventHandler(this.AdminMainForm_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdminMainForm_FormClosing);
      this.tabControl1.ResumeLayout(false);
      this.tabPage_db.ResumeLayout(false);
      this.tabPage_user.ResumeLayout(false);
      this.groupbox2.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.tabPage_mdb.ResumeLayout(false);
      this.tabPage_mdb.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView_mdb_db)).EndInit();
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage_db;
    private System.Windows.Forms.TabPage tabPage_user;
    private System.Windows.Forms.TabPage tabPage_mdb;
    private System.Windows.Forms.ComboBox comboBox_curMdb;
    private System.Windows.Forms.Button button_deleteDb;
    private System.Windows.Forms.Button button_modifyDB;
    private System.Windows.Forms.Button button_CreateDB;
    private System.Windows.Forms.Button button_deleteUser;
    private System.Windows.Forms.Button button_applyUser;
    private System.Windows.Forms.Button button_createUser;
    private System.Windows.Forms.Button button_deleteMdb;
    private System.Windows.Forms.Button button_ApplyMdb;
    private System.Windows.Forms.Button button_createMdb;
    private System.Windows.Forms.TextBox textBox_mdbDesc;
    private System.Windows.Forms.TextBox textBox_mdbName;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ListView listView_db;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private System.Windows.Forms.ColumnHeader columnHeader5;
    private System.Windows.Forms.Button button_db_ref;
    private System.Windows.Forms.TextBox textBox_userDesc;
    private System.Windows.Forms.TextBox textBox_userName;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.ComboBox comboBox_user_type;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupbox2;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.ListView listView_user;
    private System.Windows.Forms.ColumnHeader columnHeader6;
    private System.Windows.Forms.ColumnHeader columnHeader7;
    private System.Windows.Forms.ColumnHeader columnHeader8;
    private System.Windows.Forms.DataGridView dataGridView_mdb_db;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAll;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemReverse;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemClear;
    private System.Windows.Forms.Button button_modifyPassword;
  }
}
