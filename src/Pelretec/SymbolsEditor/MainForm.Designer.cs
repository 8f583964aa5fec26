namespace Pelretec.SymbolsEditor {
      partial class MainForm {
            /// <summary>
            /// 必需的设计器变量。
            /// </summary>
            private System.ComponentModel.IContainer components = null;

            private System.Windows.Forms.MenuStrip menuStrip1;
            private System.Windows.Forms.ToolStripMenuItem 文件FToolStripMenuItem;
            private System.Windows.Forms.ToolStripMenuItem m_TSMOpen;
            private System.Windows.Forms.ToolStripMenuItem m_TSMSave;
            private System.Windows.Forms.ToolStripMenuItem m_TSMSaveAs;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            private System.Windows.Forms.ToolStripMenuItem m_TSMExit;
            private System.Windows.Forms.ToolStripMenuItem 符号SToolStripMenuItem;
            private System.Windows.Forms.ToolStripMenuItem m_TSMNewSymbol;
            private System.Windows.Forms.ToolStripMenuItem m_TSMEditSymbol;
            private System.Windows.Forms.ToolStripMenuItem m_TSMDeleteSymbol;
            private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
            private System.Windows.Forms.ToolStripMenuItem 关于AToolStripMenuItem;
            private System.Windows.Forms.ToolStrip toolStrip1;
            private System.Windows.Forms.ToolStripContainer toolStripContainer1;
            private System.Windows.Forms.ToolStrip toolStrip2;
            private System.Windows.Forms.StatusStrip m_sSBar;
            private System.Windows.Forms.ToolStripStatusLabel m_tSSLabelInformation;
            private System.Windows.Forms.ToolStripStatusLabel m_tSSLabelPos;
            private Pelretec.PaintPanel.PaintPanel m_paintPanel;
            private System.Windows.Forms.ToolStripButton m_tSBtnForward;
            private System.Windows.Forms.ToolStripComboBox m_tSComboBoxSymbolType;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            private System.Windows.Forms.ToolStripButton m_tSBtnBackward;
            private System.Windows.Forms.ToolStripComboBox m_tSComboBoxSymbols;
            private System.Windows.Forms.ToolStripButton m_tSBtnCommit;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
            private System.Windows.Forms.ToolStripButton m_tSBtnUndo;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
            private System.Windows.Forms.ToolStripButton m_tSBtnSymbolStart;
            private System.Windows.Forms.ToolStripButton m_tSBtnSymbolEnd;
            private System.Windows.Forms.ToolStripButton m_tSBtnSymbolTp;
            private System.Windows.Forms.ToolStripButton m_tSBtnSymbolSp;
            private System.Windows.Forms.ToolStripButton m_tSBtnSymbolInsulation;
            private System.Windows.Forms.ToolStripButton m_tSBtnSymbolTracing;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
            private System.Windows.Forms.ToolStripButton m_tSBtnCricle;
            private System.Windows.Forms.ToolStripButton m_tSBtnArc;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
            private System.Windows.Forms.ToolStripDropDownButton toolStripButton17;
            private System.Windows.Forms.ToolStripComboBox m_tSComboBoxScaleMMCount;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
            private System.Windows.Forms.ToolStripDropDownButton m_tSBtnMirrow;
            private System.Windows.Forms.ToolStripMenuItem 水平镜像ToolStripMenuItem;
            private System.Windows.Forms.ToolStripMenuItem 竖直镜像ToolStripMenuItem;
            private System.Windows.Forms.ToolStripDropDownButton m_tSBtnIsoMode;
            private System.Windows.Forms.ToolStripMenuItem iSOToolStripMenuItem;
            private System.Windows.Forms.ToolStripButton m_tSBtnSymbolBorders;
            private System.Windows.Forms.ToolStripMenuItem m_TSMSettings;
            private System.Windows.Forms.ToolStripButton m_tSBtnPloyline;
            private System.Windows.Forms.ToolStripDropDownButton m_tSBtnCricleSpliter;
            private System.Windows.Forms.ToolStripComboBox m_tSComboBoxCricleSpliter;
            private System.Windows.Forms.ToolStripDropDownButton m_tSBtnClear;
            private System.Windows.Forms.ToolStripMenuItem 擦除图形CToolStripMenuItem;
            private System.Windows.Forms.ToolStripMenuItem m_tSSymbolBeforClear;
            private System.Windows.Forms.ToolStripMenuItem 查看VToolStripMenuItem;
            private System.Windows.Forms.ToolStripMenuItem 擦除回收站RToolStripMenuItem;
            private System.Windows.Forms.ToolStripTextBox m_tSTextBoxSearch;
            private System.Windows.Forms.ToolStripButton m_tSBtnDeleteSymbol;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
            private System.Windows.Forms.ToolStripLabel m_tSBtnSearch;
            private System.Windows.Forms.ToolStripButton m_tSBtnCancelSymEdit;
            /// <summary>
            /// 清理所有正在使用的资源。
            /// </summary>
            /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
            protected override void Dispose( bool disposing ) {
                  if ( disposing && ( components != null ) ) {
                        components.Dispose();
                  }
                  base.Dispose( disposing );
            }

            #region Windows 窗体设计器生成的代码

            /// <summary>
            /// 设计器支持所需的方法 - 不要
            /// 使用代码编辑器修改此方法的内容。
            /// </summary>
            private void InitializeComponent() {
                  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MainForm ) );
                  this.menuStrip1 = new System.Windows.Forms.MenuStrip();
                  this.文件FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                  this.m_TSMOpen = new System.Windows.Forms.ToolStripMenuItem();
                  this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
                  this.m_TSMSave = new System.Windows.Forms.ToolStripMenuItem();
                  this.m_TSMSaveAs = new System.Windows.Forms.ToolStripMenuItem();
                  this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
                  this.m_TSMExit = new System.Windows.Forms.ToolStripMenuItem();
                  this.查看VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                  this.擦除回收站RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                  this.符号SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                  this.m_TSMNewSymbol = new System.Windows.Forms.ToolStripMenuItem();
                  this.m_TSMEditSymbol = new System.Windows.Forms.ToolStripMenuItem();
                  this.m_TSMDeleteSymbol = new System.Windows.Forms.ToolStripMenuItem();
                  this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
                  this.m_TSMSettings = new System.Windows.Forms.ToolStripMenuItem();
                  this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                  this.关于AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                  this.toolStrip1 = new System.Windows.Forms.ToolStrip();
                  this.m_tSComboBoxSymbolType = new System.Windows.Forms.ToolStripComboBox();
                  this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
                  this.m_tSBtnForward = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnBackward = new System.Windows.Forms.ToolStripButton();
                  this.m_tSComboBoxSymbols = new System.Windows.Forms.ToolStripComboBox();
                  this.m_tSBtnDeleteSymbol = new System.Windows.Forms.ToolStripButton();
                  this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
                  this.m_tSBtnSearch = new System.Windows.Forms.ToolStripLabel();
                  this.m_tSTextBoxSearch = new System.Windows.Forms.ToolStripTextBox();
                  this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
                  this.m_paintPanel = new Pelretec.PaintPanel.PaintPanel();
                  this.toolStrip2 = new System.Windows.Forms.ToolStrip();
                  this.m_tSBtnCommit = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnCancelSymEdit = new System.Windows.Forms.ToolStripButton();
                  this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
                  this.m_tSBtnUndo = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnClear = new System.Windows.Forms.ToolStripDropDownButton();
                  this.擦除图形CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                  this.m_tSSymbolBeforClear = new System.Windows.Forms.ToolStripMenuItem();
                  this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
                  this.m_tSBtnSymbolStart = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnSymbolEnd = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnSymbolSp = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnSymbolTp = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnSymbolBorders = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnSymbolInsulation = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnSymbolTracing = new System.Windows.Forms.ToolStripButton();
                  this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
                  this.m_tSBtnPloyline = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnCricleSpliter = new System.Windows.Forms.ToolStripDropDownButton();
                  this.m_tSComboBoxCricleSpliter = new System.Windows.Forms.ToolStripComboBox();
                  this.m_tSBtnCricle = new System.Windows.Forms.ToolStripButton();
                  this.m_tSBtnArc = new System.Windows.Forms.ToolStripButton();
                  this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
                  this.toolStripButton17 = new System.Windows.Forms.ToolStripDropDownButton();
                  this.m_tSComboBoxScaleMMCount = new System.Windows.Forms.ToolStripComboBox();
                  this.m_tSBtnMirrow = new System.Windows.Forms.ToolStripDropDownButton();
                  this.水平镜像ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                  this.竖直镜像ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                  this.m_tSBtnIsoMode = new System.Windows.Forms.ToolStripDropDownButton();
                  this.iSOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                  this.m_sSBar = new System.Windows.Forms.StatusStrip();
                  this.m_tSSLabelInformation = new System.Windows.Forms.ToolStripStatusLabel();
                  this.m_tSSLabelPos = new System.Windows.Forms.ToolStripStatusLabel();
                  this.menuStrip1.SuspendLayout();
                  this.toolStrip1.SuspendLayout();
                  this.toolStripContainer1.ContentPanel.SuspendLayout();
                  this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
                  this.toolStripContainer1.SuspendLayout();
                  this.toolStrip2.SuspendLayout();
                  this.m_sSBar.SuspendLayout();
                  this.SuspendLayout();
                  // 
                  // menuStrip1
                  // 
                  this.menuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.文件FToolStripMenuItem,
            this.查看VToolStripMenuItem,
            this.符号SToolStripMenuItem,
            this.帮助HToolStripMenuItem} );
                  this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
                  this.menuStrip1.Name = "menuStrip1";
                  this.menuStrip1.Size = new System.Drawing.Size( 700, 24 );
                  this.menuStrip1.TabIndex = 4;
                  this.menuStrip1.Text = "menuStrip1";
                  // 
                  // 文件FToolStripMenuItem
                  // 
                  this.文件FToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_TSMOpen,
            this.toolStripSeparator7,
            this.m_TSMSave,
            this.m_TSMSaveAs,
            this.toolStripSeparator1,
            this.m_TSMExit} );
                  this.文件FToolStripMenuItem.Name = "文件FToolStripMenuItem";
                  this.文件FToolStripMenuItem.Size = new System.Drawing.Size( 59, 20 );
                  this.文件FToolStripMenuItem.Text = "文件(&F)";
                  // 
                  // m_TSMOpen
                  // 
                  this.m_TSMOpen.Name = "m_TSMOpen";
                  this.m_TSMOpen.Size = new System.Drawing.Size( 142, 22 );
                  this.m_TSMOpen.Text = "打开(&O)...";
                  this.m_TSMOpen.Click += new System.EventHandler( this.m_TSMOpen_Click );
                  // 
                  // toolStripSeparator7
                  // 
                  this.toolStripSeparator7.Name = "toolStripSeparator7";
                  this.toolStripSeparator7.Size = new System.Drawing.Size( 139, 6 );
                  // 
                  // m_TSMSave
                  // 
                  this.m_TSMSave.Name = "m_TSMSave";
                  this.m_TSMSave.Size = new System.Drawing.Size( 142, 22 );
                  this.m_TSMSave.Text = "保存(&S)";
                  this.m_TSMSave.Click += new System.EventHandler( this.m_TSMSave_Click );
                  // 
                  // m_TSMSaveAs
                  // 
                  this.m_TSMSaveAs.Name = "m_TSMSaveAs";
                  this.m_TSMSaveAs.Size = new System.Drawing.Size( 142, 22 );
                  this.m_TSMSaveAs.Text = "另存为(&A)...";
                  this.m_TSMSaveAs.Click += new System.EventHandler( this.m_TSMSaveAs_Click );
                  // 
                  // toolStripSeparator1
                  // 
                  this.toolStripSeparator1.Name = "toolStripSeparator1";
                  this.toolStripSeparator1.Size = new System.Drawing.Size( 139, 6 );
                  // 
                  // m_TSMExit
                  // 
                  this.m_TSMExit.Name = "m_TSMExit";
                  this.m_TSMExit.Size = new System.Drawing.Size( 142, 22 );
                  this.m_TSMExit.Text = "退出(&X)";
                  this.m_TSMExit.Click += new System.EventHandler( this.m_TSMExit_Click );
                  // 
                  // 查看VToolStripMenuItem
                  // 
                  this.查看VToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.擦除回收站RToolStripMenuItem} );
                  this.查看VToolStripMenuItem.Name = "查看VToolStripMenuItem";
                  this.查看VToolStripMenuItem.Size = new System.Drawing.Size( 59, 20 );
                  this.查看VToolStripMenuItem.Text = "查看(&V)";
                  // 
                  // 擦除回收站RToolStripMenuItem
                  // 
                  this.擦除回收站RToolStripMenuItem.Name = "擦除回收站RToolStripMenuItem";
                  this.擦除回收站RToolStripMenuItem.Size = new System.Drawing.Size( 148, 22 );
                  this.擦除回收站RToolStripMenuItem.Text = "擦除回收站(&R)";
                  this.擦除回收站RToolStripMenuItem.Click += new System.EventHandler( this.擦除回收站RToolStripMenuItem_Click );
                  // 
                  // 符号SToolStripMenuItem
                  // 
                  this.符号SToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_TSMNewSymbol,
            this.m_TSMEditSymbol,
            this.m_TSMDeleteSymbol,
            this.toolStripSeparator8,
            this.m_TSMSettings} );
                  this.符号SToolStripMenuItem.Name = "符号SToolStripMenuItem";
                  this.符号SToolStripMenuItem.Size = new System.Drawing.Size( 59, 20 );
                  this.符号SToolStripMenuItem.Text = "符号(&S)";
                  // 
                  // m_TSMNewSymbol
                  // 
                  this.m_TSMNewSymbol.Name = "m_TSMNewSymbol";
                  this.m_TSMNewSymbol.Size = new System.Drawing.Size( 130, 22 );
                  this.m_TSMNewSymbol.Text = "新建(&N)...";
                  this.m_TSMNewSymbol.Click += new System.EventHandler( this.m_TSMSymbolGroup_Click );
                  // 
                  // m_TSMEditSymbol
                  // 
                  this.m_TSMEditSymbol.Name = "m_TSMEditSymbol";
                  this.m_TSMEditSymbol.Size = new System.Drawing.Size( 130, 22 );
                  this.m_TSMEditSymbol.Text = "编辑(&E)...";
                  this.m_TSMEditSymbol.Click += new System.EventHandler( this.m_TSMSymbolGroup_Click );
                  // 
                  // m_TSMDeleteSymbol
                  // 
                  this.m_TSMDeleteSymbol.Name = "m_TSMDeleteSymbol";
                  this.m_TSMDeleteSymbol.Size = new System.Drawing.Size( 130, 22 );
                  this.m_TSMDeleteSymbol.Text = "删除(&D)...";
                  this.m_TSMDeleteSymbol.Click += new System.EventHandler( this.m_TSMSymbolGroup_Click );
                  // 
                  // toolStripSeparator8
                  // 
                  this.toolStripSeparator8.Name = "toolStripSeparator8";
                  this.toolStripSeparator8.Size = new System.Drawing.Size( 127, 6 );
                  // 
                  // m_TSMSettings
                  // 
                  this.m_TSMSettings.Name = "m_TSMSettings";
                  this.m_TSMSettings.Size = new System.Drawing.Size( 130, 22 );
                  this.m_TSMSettings.Text = "选项(&S)...";
                  this.m_TSMSettings.Click += new System.EventHandler( this.m_TSMSymbolGroup_Click );
                  // 
                  // 帮助HToolStripMenuItem
                  // 
                  this.帮助HToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.关于AToolStripMenuItem} );
                  this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
                  this.帮助HToolStripMenuItem.Size = new System.Drawing.Size( 59, 20 );
                  this.帮助HToolStripMenuItem.Text = "帮助(&H)";
                  // 
                  // 关于AToolStripMenuItem
                  // 
                  this.关于AToolStripMenuItem.Name = "关于AToolStripMenuItem";
                  this.关于AToolStripMenuItem.Size = new System.Drawing.Size( 130, 22 );
                  this.关于AToolStripMenuItem.Text = "关于(&A)...";
                  this.关于AToolStripMenuItem.Click += new System.EventHandler( this.关于AToolStripMenuItem_Click );
                  // 
                  // toolStrip1
                  // 
                  this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_tSComboBoxSymbolType,
            this.toolStripSeparator2,
            this.m_tSBtnForward,
            this.m_tSBtnBackward,
            this.m_tSComboBoxSymbols,
            this.m_tSBtnDeleteSymbol,
            this.toolStripSeparator9,
            this.m_tSBtnSearch,
            this.m_tSTextBoxSearch} );
                  this.toolStrip1.Location = new System.Drawing.Point( 0, 24 );
                  this.toolStrip1.Name = "toolStrip1";
                  this.toolStrip1.Size = new System.Drawing.Size( 700, 25 );
                  this.toolStrip1.TabIndex = 5;
                  this.toolStrip1.Text = "toolStrip1";
                  // 
                  // m_tSComboBoxSymbolType
                  // 
                  this.m_tSComboBoxSymbolType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                  this.m_tSComboBoxSymbolType.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                  this.m_tSComboBoxSymbolType.Items.AddRange( new object[] {
            "Flanges",
            "Instruments",
            "Welds",
            "Olets",
            "Reducers",
            "Valves",
            "Miscellaneous Fittings",
            "Spindles",
            "Hygenic Fittings",
            "Couplings",
            "Unions",
            "Supports"} );
                  this.m_tSComboBoxSymbolType.Name = "m_tSComboBoxSymbolType";
                  this.m_tSComboBoxSymbolType.Size = new System.Drawing.Size( 171, 25 );
                  this.m_tSComboBoxSymbolType.ToolTipText = "类别";
                  this.m_tSComboBoxSymbolType.Visible = false;
                  // 
                  // toolStripSeparator2
                  // 
                  this.toolStripSeparator2.Name = "toolStripSeparator2";
                  this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 25 );
                  // 
                  // m_tSBtnForward
                  // 
                  this.m_tSBtnForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnForward.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnForward.Image" ) ) );
                  this.m_tSBtnForward.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnForward.Name = "m_tSBtnForward";
                  this.m_tSBtnForward.Size = new System.Drawing.Size( 23, 22 );
                  this.m_tSBtnForward.Text = "&<";
                  this.m_tSBtnForward.ToolTipText = "前一个";
                  this.m_tSBtnForward.Click += new System.EventHandler( this.m_tSBtn_Forward_BackWard_Click );
                  // 
                  // m_tSBtnBackward
                  // 
                  this.m_tSBtnBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnBackward.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnBackward.Image" ) ) );
                  this.m_tSBtnBackward.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnBackward.Name = "m_tSBtnBackward";
                  this.m_tSBtnBackward.Size = new System.Drawing.Size( 23, 22 );
                  this.m_tSBtnBackward.Text = "&>";
                  this.m_tSBtnBackward.ToolTipText = "后一个";
                  this.m_tSBtnBackward.Click += new System.EventHandler( this.m_tSBtn_Forward_BackWard_Click );
                  // 
                  // m_tSComboBoxSymbols
                  // 
                  this.m_tSComboBoxSymbols.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
                  this.m_tSComboBoxSymbols.DropDownHeight = 210;
                  this.m_tSComboBoxSymbols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                  this.m_tSComboBoxSymbols.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                  this.m_tSComboBoxSymbols.IntegralHeight = false;
                  this.m_tSComboBoxSymbols.Name = "m_tSComboBoxSymbols";
                  this.m_tSComboBoxSymbols.Size = new System.Drawing.Size( 291, 25 );
                  this.m_tSComboBoxSymbols.ToolTipText = "符号集";
                  this.m_tSComboBoxSymbols.SelectedIndexChanged += new System.EventHandler( this.OnSelectedSymbolChanged );
                  // 
                  // m_tSBtnDeleteSymbol
                  // 
                  this.m_tSBtnDeleteSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnDeleteSymbol.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnDeleteSymbol.Image" ) ) );
                  this.m_tSBtnDeleteSymbol.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnDeleteSymbol.Name = "m_tSBtnDeleteSymbol";
                  this.m_tSBtnDeleteSymbol.Size = new System.Drawing.Size( 33, 22 );
                  this.m_tSBtnDeleteSymbol.Text = "删除";
                  this.m_tSBtnDeleteSymbol.Click += new System.EventHandler( this.m_tSBtnDeleteSymbol_Click );
                  // 
                  // toolStripSeparator9
                  // 
                  this.toolStripSeparator9.Name = "toolStripSeparator9";
                  this.toolStripSeparator9.Size = new System.Drawing.Size( 6, 25 );
                  // 
                  // m_tSBtnSearch
                  // 
                  this.m_tSBtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnSearch.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnSearch.Image" ) ) );
                  this.m_tSBtnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnSearch.Name = "m_tSBtnSearch";
                  this.m_tSBtnSearch.Size = new System.Drawing.Size( 29, 22 );
                  this.m_tSBtnSearch.Text = "查找";
                  // 
                  // m_tSTextBoxSearch
                  // 
                  this.m_tSTextBoxSearch.Name = "m_tSTextBoxSearch";
                  this.m_tSTextBoxSearch.Size = new System.Drawing.Size( 100, 25 );
                  this.m_tSTextBoxSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.m_tSTextBoxSearch_KeyPress );
                  // 
                  // toolStripContainer1
                  // 
                  this.toolStripContainer1.BottomToolStripPanelVisible = false;
                  // 
                  // toolStripContainer1.ContentPanel
                  // 
                  this.toolStripContainer1.ContentPanel.Controls.Add( this.m_paintPanel );
                  this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size( 700, 405 );
                  this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.toolStripContainer1.Location = new System.Drawing.Point( 0, 49 );
                  this.toolStripContainer1.Name = "toolStripContainer1";
                  this.toolStripContainer1.Size = new System.Drawing.Size( 700, 430 );
                  this.toolStripContainer1.TabIndex = 6;
                  this.toolStripContainer1.Text = "toolStripContainer1";
                  // 
                  // toolStripContainer1.TopToolStripPanel
                  // 
                  this.toolStripContainer1.TopToolStripPanel.Controls.Add( this.toolStrip2 );
                  // 
                  // m_paintPanel
                  // 
                  this.m_paintPanel.BackColor = System.Drawing.Color.Gainsboro;
                  this.m_paintPanel.ColorBkPaintArea = System.Drawing.Color.White;
                  this.m_paintPanel.ColorGridLine = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 160 ) ) ) ), ( ( int )( ( ( byte )( 220 ) ) ) ), ( ( int )( ( ( byte )( 200 ) ) ) ) );
                  this.m_paintPanel.ColorGridLineM = System.Drawing.Color.DarkGoldenrod;
                  this.m_paintPanel.ColorScale = System.Drawing.Color.Gray;
                  this.m_paintPanel.ColorScaleDynamicPointer = System.Drawing.Color.Red;
                  this.m_paintPanel.ColorScaleText = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 100 ) ) ) ), ( ( int )( ( ( byte )( 100 ) ) ) ), ( ( int )( ( ( byte )( 100 ) ) ) ) );
                  this.m_paintPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.m_paintPanel.GraphicComponent = null;
                  this.m_paintPanel.HorizontalMMCount = 30;
                  this.m_paintPanel.Location = new System.Drawing.Point( 0, 0 );
                  this.m_paintPanel.Name = "m_paintPanel";
                  this.m_paintPanel.ShowBkGridLines = true;
                  this.m_paintPanel.ShowScaleDynamicPointer = true;
                  this.m_paintPanel.Size = new System.Drawing.Size( 700, 405 );
                  this.m_paintPanel.TabIndex = 0;
                  // 
                  // toolStrip2
                  // 
                  this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
                  this.toolStrip2.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_tSBtnCommit,
            this.m_tSBtnCancelSymEdit,
            this.toolStripSeparator3,
            this.m_tSBtnUndo,
            this.m_tSBtnClear,
            this.toolStripSeparator4,
            this.m_tSBtnSymbolStart,
            this.m_tSBtnSymbolEnd,
            this.m_tSBtnSymbolSp,
            this.m_tSBtnSymbolTp,
            this.m_tSBtnSymbolBorders,
            this.m_tSBtnSymbolInsulation,
            this.m_tSBtnSymbolTracing,
            this.toolStripSeparator5,
            this.m_tSBtnPloyline,
            this.m_tSBtnCricleSpliter,
            this.m_tSBtnCricle,
            this.m_tSBtnArc,
            this.toolStripSeparator6,
            this.toolStripButton17,
            this.m_tSBtnMirrow,
            this.m_tSBtnIsoMode} );
                  this.toolStrip2.Location = new System.Drawing.Point( 3, 0 );
                  this.toolStrip2.Name = "toolStrip2";
                  this.toolStrip2.Size = new System.Drawing.Size( 697, 25 );
                  this.toolStrip2.TabIndex = 0;
                  // 
                  // m_tSBtnCommit
                  // 
                  this.m_tSBtnCommit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnCommit.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnCommit.Image" ) ) );
                  this.m_tSBtnCommit.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnCommit.Name = "m_tSBtnCommit";
                  this.m_tSBtnCommit.Size = new System.Drawing.Size( 33, 22 );
                  this.m_tSBtnCommit.Text = "提交";
                  this.m_tSBtnCommit.ToolTipText = "确认完成当前符号的绘制";
                  this.m_tSBtnCommit.Click += new System.EventHandler( this.m_tSBtnCommit_Click );
                  // 
                  // m_tSBtnCancelSymEdit
                  // 
                  this.m_tSBtnCancelSymEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnCancelSymEdit.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnCancelSymEdit.Image" ) ) );
                  this.m_tSBtnCancelSymEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnCancelSymEdit.Name = "m_tSBtnCancelSymEdit";
                  this.m_tSBtnCancelSymEdit.Size = new System.Drawing.Size( 33, 22 );
                  this.m_tSBtnCancelSymEdit.Text = "取消";
                  this.m_tSBtnCancelSymEdit.ToolTipText = "取消当前对符号的编辑";
                  this.m_tSBtnCancelSymEdit.Click += new System.EventHandler( this.m_tSBtnCancelSymEdit_Click );
                  // 
                  // toolStripSeparator3
                  // 
                  this.toolStripSeparator3.Name = "toolStripSeparator3";
                  this.toolStripSeparator3.Size = new System.Drawing.Size( 6, 25 );
                  // 
                  // m_tSBtnUndo
                  // 
                  this.m_tSBtnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnUndo.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnUndo.Image" ) ) );
                  this.m_tSBtnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnUndo.Name = "m_tSBtnUndo";
                  this.m_tSBtnUndo.Size = new System.Drawing.Size( 33, 22 );
                  this.m_tSBtnUndo.Text = "撤销";
                  this.m_tSBtnUndo.Click += new System.EventHandler( this.m_tSBtnUndo_Click );
                  // 
                  // m_tSBtnClear
                  // 
                  this.m_tSBtnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnClear.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.擦除图形CToolStripMenuItem,
            this.m_tSSymbolBeforClear} );
                  this.m_tSBtnClear.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnClear.Image" ) ) );
                  this.m_tSBtnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnClear.Name = "m_tSBtnClear";
                  this.m_tSBtnClear.Size = new System.Drawing.Size( 42, 22 );
                  this.m_tSBtnClear.Text = "擦除";
                  this.m_tSBtnClear.ToolTipText = "擦除当前的Symbol,以便重新绘制";
                  // 
                  // 擦除图形CToolStripMenuItem
                  // 
                  this.擦除图形CToolStripMenuItem.Name = "擦除图形CToolStripMenuItem";
                  this.擦除图形CToolStripMenuItem.Size = new System.Drawing.Size( 178, 22 );
                  this.擦除图形CToolStripMenuItem.Text = "擦除(&C)...";
                  this.擦除图形CToolStripMenuItem.Click += new System.EventHandler( this.m_tSBtnClear_Click );
                  // 
                  // m_tSSymbolBeforClear
                  // 
                  this.m_tSSymbolBeforClear.Name = "m_tSSymbolBeforClear";
                  this.m_tSSymbolBeforClear.Size = new System.Drawing.Size( 178, 22 );
                  this.m_tSSymbolBeforClear.Text = "擦除到回收站(&V)...";
                  this.m_tSSymbolBeforClear.Click += new System.EventHandler( this.m_tSSymbolClearTo回收站_Click );
                  // 
                  // toolStripSeparator4
                  // 
                  this.toolStripSeparator4.Name = "toolStripSeparator4";
                  this.toolStripSeparator4.Size = new System.Drawing.Size( 6, 25 );
                  // 
                  // m_tSBtnSymbolStart
                  // 
                  this.m_tSBtnSymbolStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnSymbolStart.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnSymbolStart.Image" ) ) );
                  this.m_tSBtnSymbolStart.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnSymbolStart.Name = "m_tSBtnSymbolStart";
                  this.m_tSBtnSymbolStart.Size = new System.Drawing.Size( 33, 22 );
                  this.m_tSBtnSymbolStart.Text = "起点";
                  this.m_tSBtnSymbolStart.ToolTipText = "起点";
                  this.m_tSBtnSymbolStart.Click += new System.EventHandler( this.OnTSBtnSymbolComponentsClicked );
                  // 
                  // m_tSBtnSymbolEnd
                  // 
                  this.m_tSBtnSymbolEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnSymbolEnd.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnSymbolEnd.Image" ) ) );
                  this.m_tSBtnSymbolEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnSymbolEnd.Name = "m_tSBtnSymbolEnd";
                  this.m_tSBtnSymbolEnd.Size = new System.Drawing.Size( 33, 22 );
                  this.m_tSBtnSymbolEnd.Text = "终点";
                  this.m_tSBtnSymbolEnd.Click += new System.EventHandler( this.OnTSBtnSymbolComponentsClicked );
                  // 
                  // m_tSBtnSymbolSp
                  // 
                  this.m_tSBtnSymbolSp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnSymbolSp.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnSymbolSp.Image" ) ) );
                  this.m_tSBtnSymbolSp.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnSymbolSp.Name = "m_tSBtnSymbolSp";
                  this.m_tSBtnSymbolSp.Size = new System.Drawing.Size( 33, 22 );
                  this.m_tSBtnSymbolSp.Text = "手柄";
                  this.m_tSBtnSymbolSp.ToolTipText = "手柄连接点";
                  this.m_tSBtnSymbolSp.Click += new System.EventHandler( this.OnTSBtnSymbolComponentsClicked );
                  // 
                  // m_tSBtnSymbolTp
                  // 
                  this.m_tSBtnSymbolTp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnSymbolTp.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnSymbolTp.Image" ) ) );
                  this.m_tSBtnSymbolTp.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnSymbolTp.Name = "m_tSBtnSymbolTp";
                  this.m_tSBtnSymbolTp.Size = new System.Drawing.Size( 23, 22 );
                  this.m_tSBtnSymbolTp.Text = "TP";
                  this.m_tSBtnSymbolTp.Click += new System.EventHandler( this.OnTSBtnSymbolComponentsClicked );
                  // 
                  // m_tSBtnSymbolBorders
                  // 
                  this.m_tSBtnSymbolBorders.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnSymbolBorders.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnSymbolBorders.Image" ) ) );
                  this.m_tSBtnSymbolBorders.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnSymbolBorders.Name = "m_tSBtnSymbolBorders";
                  this.m_tSBtnSymbolBorders.Size = new System.Drawing.Size( 33, 22 );
                  this.m_tSBtnSymbolBorders.Text = "外形";
                  this.m_tSBtnSymbolBorders.ToolTipText = "绘制Symbol的外形";
                  this.m_tSBtnSymbolBorders.Click += new System.EventHandler( this.OnTSBtnSymbolComponentsClicked );
                  // 
                  // m_tSBtnSymbolInsulation
                  // 
                  this.m_tSBtnSymbolInsulation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnSymbolInsulation.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnSymbolInsulation.Image" ) ) );
                  this.m_tSBtnSymbolInsulation.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnSymbolInsulation.Name = "m_tSBtnSymbolInsulation";
                  this.m_tSBtnSymbolInsulation.Size = new System.Drawing.Size( 45, 22 );
                  this.m_tSBtnSymbolInsulation.Text = "保温层";
                  this.m_tSBtnSymbolInsulation.Click += new System.EventHandler( this.OnTSBtnSymbolComponentsClicked );
                  // 
                  // m_tSBtnSymbolTracing
                  // 
                  this.m_tSBtnSymbolTracing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnSymbolTracing.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnSymbolTracing.Image" ) ) );
                  this.m_tSBtnSymbolTracing.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnSymbolTracing.Name = "m_tSBtnSymbolTracing";
                  this.m_tSBtnSymbolTracing.Size = new System.Drawing.Size( 45, 22 );
                  this.m_tSBtnSymbolTracing.Text = "伴热层";
                  this.m_tSBtnSymbolTracing.Click += new System.EventHandler( this.OnTSBtnSymbolComponentsClicked );
                  // 
                  // toolStripSeparator5
                  // 
                  this.toolStripSeparator5.Name = "toolStripSeparator5";
                  this.toolStripSeparator5.Size = new System.Drawing.Size( 6, 25 );
                  // 
                  // m_tSBtnPloyline
                  // 
                  this.m_tSBtnPloyline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnPloyline.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnPloyline.Image" ) ) );
                  this.m_tSBtnPloyline.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnPloyline.Name = "m_tSBtnPloyline";
                  this.m_tSBtnPloyline.Size = new System.Drawing.Size( 45, 22 );
                  this.m_tSBtnPloyline.Text = "多义线";
                  this.m_tSBtnPloyline.ToolTipText = "绘制多义线";
                  this.m_tSBtnPloyline.Click += new System.EventHandler( this.OnTSBtnSymbolGrpahicComponentsClicked );
                  // 
                  // m_tSBtnCricleSpliter
                  // 
                  this.m_tSBtnCricleSpliter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnCricleSpliter.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_tSComboBoxCricleSpliter} );
                  this.m_tSBtnCricleSpliter.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnCricleSpliter.Image" ) ) );
                  this.m_tSBtnCricleSpliter.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnCricleSpliter.Name = "m_tSBtnCricleSpliter";
                  this.m_tSBtnCricleSpliter.Size = new System.Drawing.Size( 54, 22 );
                  this.m_tSBtnCricleSpliter.Text = "多边形";
                  this.m_tSBtnCricleSpliter.ToolTipText = "绘制正多边形";
                  this.m_tSBtnCricleSpliter.DropDownClosed += new System.EventHandler( this.m_tSBtnCricleSpliter_DropDownClosed );
                  // 
                  // m_tSComboBoxCricleSpliter
                  // 
                  this.m_tSComboBoxCricleSpliter.AutoSize = false;
                  this.m_tSComboBoxCricleSpliter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                  this.m_tSComboBoxCricleSpliter.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                  this.m_tSComboBoxCricleSpliter.Items.AddRange( new object[] {
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "15",
            "20"} );
                  this.m_tSComboBoxCricleSpliter.Name = "m_tSComboBoxCricleSpliter";
                  this.m_tSComboBoxCricleSpliter.Size = new System.Drawing.Size( 75, 20 );
                  // 
                  // m_tSBtnCricle
                  // 
                  this.m_tSBtnCricle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnCricle.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnCricle.Image" ) ) );
                  this.m_tSBtnCricle.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnCricle.Name = "m_tSBtnCricle";
                  this.m_tSBtnCricle.Size = new System.Drawing.Size( 23, 22 );
                  this.m_tSBtnCricle.Text = "圆";
                  this.m_tSBtnCricle.ToolTipText = "绘制圆";
                  this.m_tSBtnCricle.Click += new System.EventHandler( this.OnTSBtnSymbolGrpahicComponentsClicked );
                  // 
                  // m_tSBtnArc
                  // 
                  this.m_tSBtnArc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnArc.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnArc.Image" ) ) );
                  this.m_tSBtnArc.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnArc.Name = "m_tSBtnArc";
                  this.m_tSBtnArc.Size = new System.Drawing.Size( 33, 22 );
                  this.m_tSBtnArc.Text = "圆弧";
                  this.m_tSBtnArc.ToolTipText = "绘制一段圆弧";
                  this.m_tSBtnArc.Click += new System.EventHandler( this.OnTSBtnSymbolGrpahicComponentsClicked );
                  // 
                  // toolStripSeparator6
                  // 
                  this.toolStripSeparator6.Name = "toolStripSeparator6";
                  this.toolStripSeparator6.Size = new System.Drawing.Size( 6, 25 );
                  // 
                  // toolStripButton17
                  // 
                  this.toolStripButton17.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.toolStripButton17.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_tSComboBoxScaleMMCount} );
                  this.toolStripButton17.Image = ( ( System.Drawing.Image )( resources.GetObject( "toolStripButton17.Image" ) ) );
                  this.toolStripButton17.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.toolStripButton17.Name = "toolStripButton17";
                  this.toolStripButton17.Size = new System.Drawing.Size( 42, 22 );
                  this.toolStripButton17.Text = "标尺";
                  this.toolStripButton17.ToolTipText = "水平标尺刻度值选择";
                  // 
                  // m_tSComboBoxScaleMMCount
                  // 
                  this.m_tSComboBoxScaleMMCount.AutoSize = false;
                  this.m_tSComboBoxScaleMMCount.BackColor = System.Drawing.SystemColors.Info;
                  this.m_tSComboBoxScaleMMCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                  this.m_tSComboBoxScaleMMCount.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                  this.m_tSComboBoxScaleMMCount.Items.AddRange( new object[] {
            "5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "35",
            "40",
            "50",
            "60",
            "80",
            "100"} );
                  this.m_tSComboBoxScaleMMCount.Name = "m_tSComboBoxScaleMMCount";
                  this.m_tSComboBoxScaleMMCount.Size = new System.Drawing.Size( 75, 20 );
                  this.m_tSComboBoxScaleMMCount.SelectedIndexChanged += new System.EventHandler( this.m_tSComboBoxScaleMMCount_SelectedIndexChanged );
                  // 
                  // m_tSBtnMirrow
                  // 
                  this.m_tSBtnMirrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnMirrow.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.水平镜像ToolStripMenuItem,
            this.竖直镜像ToolStripMenuItem} );
                  this.m_tSBtnMirrow.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnMirrow.Image" ) ) );
                  this.m_tSBtnMirrow.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnMirrow.Name = "m_tSBtnMirrow";
                  this.m_tSBtnMirrow.Size = new System.Drawing.Size( 42, 22 );
                  this.m_tSBtnMirrow.Text = "镜像";
                  this.m_tSBtnMirrow.Visible = false;
                  // 
                  // 水平镜像ToolStripMenuItem
                  // 
                  this.水平镜像ToolStripMenuItem.Name = "水平镜像ToolStripMenuItem";
                  this.水平镜像ToolStripMenuItem.Size = new System.Drawing.Size( 118, 22 );
                  this.水平镜像ToolStripMenuItem.Text = "水平翻转";
                  // 
                  // 竖直镜像ToolStripMenuItem
                  // 
                  this.竖直镜像ToolStripMenuItem.Name = "竖直镜像ToolStripMenuItem";
                  this.竖直镜像ToolStripMenuItem.Size = new System.Drawing.Size( 118, 22 );
                  this.竖直镜像ToolStripMenuItem.Text = "竖直翻转";
                  // 
                  // m_tSBtnIsoMode
                  // 
                  this.m_tSBtnIsoMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                  this.m_tSBtnIsoMode.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.iSOToolStripMenuItem} );
                  this.m_tSBtnIsoMode.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_tSBtnIsoMode.Image" ) ) );
                  this.m_tSBtnIsoMode.ImageTransparentColor = System.Drawing.Color.Magenta;
                  this.m_tSBtnIsoMode.Name = "m_tSBtnIsoMode";
                  this.m_tSBtnIsoMode.Size = new System.Drawing.Size( 42, 16 );
                  this.m_tSBtnIsoMode.Text = "样式";
                  // 
                  // iSOToolStripMenuItem
                  // 
                  this.iSOToolStripMenuItem.Checked = true;
                  this.iSOToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
                  this.iSOToolStripMenuItem.Name = "iSOToolStripMenuItem";
                  this.iSOToolStripMenuItem.Size = new System.Drawing.Size( 88, 22 );
                  this.iSOToolStripMenuItem.Text = "&ISO";
                  // 
                  // m_sSBar
                  // 
                  this.m_sSBar.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_tSSLabelInformation,
            this.m_tSSLabelPos} );
                  this.m_sSBar.Location = new System.Drawing.Point( 0, 479 );
                  this.m_sSBar.Name = "m_sSBar";
                  this.m_sSBar.Size = new System.Drawing.Size( 700, 22 );
                  this.m_sSBar.TabIndex = 7;
                  this.m_sSBar.Text = "statusStrip1";
                  // 
                  // m_tSSLabelInformation
                  // 
                  this.m_tSSLabelInformation.Name = "m_tSSLabelInformation";
                  this.m_tSSLabelInformation.Size = new System.Drawing.Size( 554, 17 );
                  this.m_tSSLabelInformation.Spring = true;
                  this.m_tSSLabelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                  // 
                  // m_tSSLabelPos
                  // 
                  this.m_tSSLabelPos.AutoSize = false;
                  this.m_tSSLabelPos.AutoToolTip = true;
                  this.m_tSSLabelPos.BorderSides = ( ( System.Windows.Forms.ToolStripStatusLabelBorderSides )( ( ( ( System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top )
                              | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right )
                              | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom ) ) );
                  this.m_tSSLabelPos.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
                  this.m_tSSLabelPos.Name = "m_tSSLabelPos";
                  this.m_tSSLabelPos.Size = new System.Drawing.Size( 131, 17 );
                  this.m_tSSLabelPos.Text = "标尺坐标";
                  // 
                  // MainForm
                  // 
                  this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
                  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                  this.ClientSize = new System.Drawing.Size( 700, 501 );
                  this.Controls.Add( this.toolStripContainer1 );
                  this.Controls.Add( this.toolStrip1 );
                  this.Controls.Add( this.menuStrip1 );
                  this.Controls.Add( this.m_sSBar );
                  this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
                  this.MainMenuStrip = this.menuStrip1;
                  this.MinimumSize = new System.Drawing.Size( 400, 280 );
                  this.Name = "MainForm";
                  this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                  this.Text = "Pdmax符号编辑器";
                  this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.MainForm_FormClosing );
                  this.menuStrip1.ResumeLayout( false );
                  this.menuStrip1.PerformLayout();
                  this.toolStrip1.ResumeLayout( false );
                  this.toolStrip1.PerformLayout();
                  this.toolStripContainer1.ContentPanel.ResumeLayout( false );
                  this.toolStripContainer1.TopToolStripPanel.ResumeLayout( false );
                  this.toolStripContainer1.TopToolStripPanel.PerformLayout();
                  this.toolStripContainer1.ResumeLayout( false );
                  this.toolStripContainer1.PerformLayout();
                  this.toolStrip2.ResumeLayout( false );
                  this.toolStrip2.PerformLayout();
                  this.m_sSBar.ResumeLayout( false );
                  this.m_sSBar.PerformLayout();
                  this.ResumeLayout( false );
                  this.PerformLayout();

            }

            #endregion


      }
}
