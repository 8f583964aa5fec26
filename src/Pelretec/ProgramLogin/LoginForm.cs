/*
 * Drives a login dialog that collects a project, user, password, database group, module and
 * AutoCAD version, and hands the actual work to a LoginStrategy picked by the project type. The
 * Load handler fills the fixed combos, lists the installed CAD versions, and then restores the
 * last saved LoginInfo. Every change of project type builds a new strategy and reloads the project
 * list from it. The button handlers route to that strategy. UpdateLoginInfo reads the controls
 * back into the shared LoginInfo and saves it. The project combo shows "NAME - label" entries, but
 * its Tag holds the bare names, and several focus and mouse events rewrite the text to the bare
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.FrameWork;

namespace Pelretec.ProgramLogin
{
	public class LoginForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Replaced whenever the project type changes and again in InitLogin, so button handlers
        /// always talk to the strategy for the type last chosen.
        /// </summary>
        private LoginStrategy m_LoginStrategy;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBox_ProjectType;
        private System.Windows.Forms.Button button_QueryUser;
        public System.Windows.Forms.ComboBox combo_ProjectName;
        public System.Windows.Forms.TextBox textBox_UserName;
        public System.Windows.Forms.TextBox textBox_Password;
        public System.Windows.Forms.TextBox textBox_MdbsName;
        private System.Windows.Forms.ComboBox comboBox_ModuleName;
        private System.Windows.Forms.Button button__QueryMdbs;
        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.Button Button_ok;
        private System.Windows.Forms.ComboBox comboBox_CadVersions;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog_pdmsFolder;
        internal System.Windows.Forms.Button Button_CreateProject;
        private System.Windows.Forms.Button button_adv;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button_findPdmsPath;
        internal System.Windows.Forms.Button button_Admin;

        /// <summary>
        /// Static, so it is shared by every LoginForm; it only affects the CAD combo if it is set
        /// before the form loads.
        /// </summary>
        private static bool m_bStartAutoCAD = true;
        /// <summary>
        /// Static and shared; InitLogin replaces it with the saved settings, and UpdateLoginInfo
        /// writes the controls back into it.
        /// </summary>
        private static LoginInfo m_LoginInfo = new LoginInfo();

        /// <summary>
        /// Parallel to comboBox_ModuleName.Items: the display label at index i corresponds to the
        /// module id at index i here.
        /// </summary>
        List<string> m_ModuleNameList = new List<string>();

        /// <summary>
        /// AdvMode compares the form Size against these exact values, so resizing the form to
        /// anything else makes AdvMode read false.
        /// </summary>
        static Size SizeMini = new Size(293, 187);
        static Size SizeMax = new Size(293, 290 + 33);
        public LoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the module list and CAD versions must exist before InitLogin searches
        /// them for the saved values.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            InitProjectTypeCombox();
            InitModuleNameCombox();
            InitAutoCADVersion();
            InitLogin();
        	Icon = Pelretec.FrameWork.Application.Icon;    
        }

        private void InitProjectTypeCombox()
        {
            comboBox_ProjectType.Items.Add(new ItemInfo("Pdmax工程", ProjectType.ePelretecType));
            comboBox_ProjectType.Items.Add(new ItemInfo("Pdms工程", ProjectType.ePdmsType));
            // Setting the index fires comboBox_ProjectType_SelectedIndexChanged, which already
            // creates a strategy and queries projects before InitLogin has loaded the saved
            // settings.
            comboBox_ProjectType.SelectedIndex = 0;
        }
        /// <summary>
        /// Throws if no item is selected, because the null result of the as-cast is dereferenced.
        /// </summary>
        public ProjectType ProjectType
        {
            get
            {
                return (ProjectType)(comboBox_ProjectType.SelectedItem as ItemInfo).Tag;
            }
        }
        public bool isStartCAD
        {
            get
            {
                return m_bStartAutoCAD;
            }
            set
            {
                m_bStartAutoCAD = value;
            }
        }
        /// <summary>
        /// Errors are reported through ErrorManager and not rethrown, so the form still loads with
        /// whatever entries were added.
        /// </summary>
        private void InitAutoCADVersion()
        {
            try
            {
                comboBox_CadVersions.Items.Clear();
                CadManager cadManager = new CadManager();
                ICollection<string> lstVersions = cadManager.SearchCadVersions();
                if (lstVersions != null && lstVersions.Count > 0)
                {
                    foreach (string strVersion in lstVersions)
                    {
                        comboBox_CadVersions.Items.Add(strVersion);
                    }
                    comboBox_CadVersions.SelectedIndex = 0;
                }
                else
                {
                    // When no versions are found, a single message entry is added so index 0 stays
                    // valid and CadVersion returns that text.
                    comboBox_CadVersions.Items.Add("您没有安装AutoCAD2006及以上版本，请安装！");
                }
                comboBox_CadVersions.SelectedIndex = 0;

                // The combo is still filled, but it is disabled when AutoCAD is not to be started.
                if (!m_bStartAutoCAD)
                {
                    comboBox_CadVersions.Enabled = false;
                    label7.Enabled = false;
                }
            }
            catch (System.Exception e)
            {
				ErrorManager.Error(e, ErrorManager.eAssert);
            }
        }
        private void InitModuleNameCombox()
        {
            comboBox_ModuleName.Items.Add("设计模块");
            m_ModuleNameList.Add(Module.DesignModule);

            comboBox_ModuleName.Items.Add("元件模块");
            m_ModuleNameList.Add(Module.CataModule);

            comboBox_ModuleName.Items.Add("出图模块");
            m_ModuleNameList.Add(Module.DraftModule);
        }

        /// <summary>
        /// Restores the saved settings, falling back to a default LoginInfo when loading yields
        /// nothing, then rebuilds the strategy for the saved type.
        /// </summary>
        private void InitLogin()
        {
            m_LoginInfo = (object) SerializeConfig.LoadXml(typeof(LoginInfo)) as LoginInfo;
            if (m_LoginInfo == null)
            {
                m_LoginInfo = new LoginInfo();
            }
            combo_ProjectName.Text = m_LoginInfo.ProjectName;
            textBox_UserName.Text = m_LoginInfo.UserName;
            textBox_Password.Text = m_LoginInfo.Password;
            textBox_MdbsName.Text = m_LoginInfo.MdbsName;
            // Linear search for the saved module id; for example, a saved id equal to
            // m_ModuleNameList[1] selects index 1, and an unknown id leaves iIndex at Count and
            // falls back to 0.
            int iIndex = 0;
            for (; iIndex < m_ModuleNameList.Count; ++iIndex)
            {
                if (m_LoginInfo.ModuleName == m_ModuleNameList[iIndex])
                    break;
            }
			if (m_ModuleNameList.Count == iIndex)
				iIndex = 0;
            comboBox_ModuleName.SelectedIndex = iIndex;

            // Starts from the first type, and then any item whose Tag equals the saved type wins;
            // changing the selection re-fires the type handler.
            comboBox_ProjectType.SelectedIndex = 0;
            foreach (ItemInfo item in comboBox_ProjectType.Items)
            {
                if ((ProjectType) item.Tag == m_LoginInfo.ProjectType)
                    comboBox_ProjectType.SelectedItem = item;
            }

            this.comboBox_CadVersions.SelectedItem = m_LoginInfo.CadVersion;

            // Recreated here from the saved type so the strategy matches it even if the selection
            // above did not raise the change event.
            m_LoginStrategy = LoginStrategy.CreateStrategy(m_LoginInfo.ProjectType, this);

            // Applied last, because turning advanced mode off resets the project type to the first
            // entry.
            AdvMode = m_LoginInfo.AdvMode;
        }

        internal bool AdvMode
        {
            get
            {
                return Size == SizeMax;
            }
            // Each branch runs only when the size actually differs, so setting the current mode
            // again does nothing.
            set
            {
                if (value && this.Size != SizeMax)
                {
                    button_adv.Text = "简单模式";
                    Size = SizeMax;
                    groupBox1.Visible = true;
                }
                if (!value && this.Size != SizeMini)
                {
                    button_adv.Text = "高级模式";
                    Size = SizeMini;
                    groupBox1.Visible = false;
                    // Outside advanced mode only the first project type is available; the reset
                    // fires the type handler when the selection changes.
                    comboBox_ProjectType.SelectedIndex = 0;
                }
            }
        }

		/// <summary>
		/// Rebuilds the strategy, shows the PDMS path button only for PDMS projects and the user
		/// and database buttons only for the other type, and reloads the project list.
		/// </summary>
		private void comboBox_ProjectType_SelectedIndexChanged(object sender, EventArgs e)
		{
            ProjectType projectType = (ProjectType)(comboBox_ProjectType.SelectedItem as ItemInfo).Tag;
			m_LoginStrategy = LoginStrategy.CreateStrategy(projectType, this);

            button_findPdmsPath.Visible = (projectType == ProjectType.ePdmsType);
            button__QueryMdbs.Visible = (projectType == ProjectType.ePelretecType);
            button_QueryUser.Visible = (projectType == ProjectType.ePelretecType);
            QueryProject();
		}

        /// <summary>
        /// Shared hover handlers that several flat buttons use to draw a border while the mouse is
        /// over them.
        /// </summary>
        private void button_QueryProject_MouseEnter(object sender, System.EventArgs e)
        {
            Button button = sender as Button;
            button.FlatAppearance.BorderColor = Color.Black;
        }

        private void button_QueryProject_MouseLeave(object sender, System.EventArgs e)
        {
            Button button = sender as Button;
            button.FlatAppearance.BorderColor = SystemColors.Control;

        }

        /// <summary>
        /// Does nothing unless the current strategy is the PDMS one; if assigning the chosen folder
        /// throws, the error is logged and the user is asked to pick the path manually.
        /// </summary>
        private void button_Set_Pdms_Path(object sender, System.EventArgs e)
        {
            folderBrowserDialog_pdmsFolder.Description = "请选择PDMS的安装文件夹 （pdms.bat所在的文件夹）";
            LoginPdmsStrategy loginPdmsStrategy = m_LoginStrategy as LoginPdmsStrategy;
            if (loginPdmsStrategy == null)
                return;
            if (folderBrowserDialog_pdmsFolder.ShowDialog()
                == DialogResult.OK)
            {
                try
                {
                    loginPdmsStrategy.PdmsPath = folderBrowserDialog_pdmsFolder.SelectedPath;
                }
                catch (System.Exception ex)
                {
					ErrorManager.Error(ex, ErrorManager.eAssert);
                    MessageBox.Show(string.Format("当前PDMS路径{0}不正确, 请手工指定PDMS路径", folderBrowserDialog_pdmsFolder.SelectedPath));
                }
            }
        }

        /// <summary>
        /// Each strategy entry is split on backslashes: the first part, upper-cased, is the project
        /// name, and a second part becomes a label. For example, "abc\Demo" gives the item "ABC   -
        /// Demo" ({0,-5} pads the name to five characters) and the name "ABC".
        /// </summary>
        private void QueryProject()
        {
            try
            {
                combo_ProjectName.Items.Clear();
                List<String> lstTmpProjectNames = new List<string>();
                foreach (string strProject in m_LoginStrategy.QueryProject())
                {
                    string[] arrProject = strProject.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    string strProjectName = arrProject[0].ToUpper();

                    lstTmpProjectNames.Add(strProjectName); // 记录工程名称，之后用来更新Combox
                    if (arrProject.Length > 1)
                    {
                        string strProjectLable = string.Format("{0, -5} - {1}", strProjectName, arrProject[1]);
                        combo_ProjectName.Items.Add(strProjectLable);
                    }
                    else
                    {
                        combo_ProjectName.Items.Add(strProjectName);
                    }
                    
                }
                // Items.Clear does not keep the typed text, so the saved project name is put back.
                combo_ProjectName.Text = m_LoginInfo.ProjectName;
                // The bare names are stored in the same order as the items so
                // combo_ProjectName_SelectedIndexChanged can map an index back to a name.
                combo_ProjectName.Tag = lstTmpProjectNames;
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void button_QueryUser_Click(object sender, EventArgs e)
        {
            try
            {
                m_LoginStrategy.QueryUser();
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void button__QueryMdbs_Click(object sender, EventArgs e)
        {
            try
            {
                m_LoginStrategy.QueryMdbs();
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Login itself is done by the strategy; any exception is logged and the user only sees a
        /// generic message.
        /// </summary>
        private void Button_ok_Click(object sender, EventArgs e)
        {
            try
            {
                m_LoginStrategy.Ok();
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show("登录异常");
            }
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lets strategies reach the PDMS path button without exposing the field.
        /// </summary>
        internal Control Button_pdmsPath
        {
            get
            {
                return button_findPdmsPath;
            }
        }
        #region Public Functions
        
        /// <summary>
        /// Returns the combo text, which is the placeholder message when no versions were found.
        /// </summary>
        public string CadVersion
        {
        	get {return comboBox_CadVersions.Text;}
        }


        /// <summary>
        /// 实现项目登录时，获得相应的信息
        /// </summary>
        public LoginInfo UpdateLoginInfo()
        {
            // Update() repaints the form before the values are read and saved.
            Update();
            m_LoginInfo.ProjectType = (ProjectType)(comboBox_ProjectType.SelectedItem as ItemInfo).Tag;
            m_LoginInfo.ProjectName = combo_ProjectName.Text;
            m_LoginInfo.UserName = textBox_UserName.Text;
            m_LoginInfo.Password = textBox_Password.Text;
            m_LoginInfo.MdbsName = textBox_MdbsName.Text;
            // Uses the parallel list to store the module id, not the display label.
            m_LoginInfo.ModuleName = m_ModuleNameList[comboBox_ModuleName.SelectedIndex];
            m_LoginInfo.CadVersion = comboBox_CadVersions.SelectedItem as string;
            m_LoginInfo.AdvMode = AdvMode;
        	// Persists the values so InitLogin restores them the next time the form loads.
        	m_LoginInfo.SaveXml();
            return m_LoginInfo;
        }
        public LoginInfo LoginInfo
        {
            get { return m_LoginInfo; }
        }
        #endregion

        /// <summary>
        /// Reloads the list afterwards so a newly created project appears in the combo.
        /// </summary>
        private void Button_CreateProject_Click(object sender, EventArgs e)
        {
            m_LoginStrategy.CreateProject();
            QueryProject();
        }

        private void button_pdmsPath_MouseEnter(object sender, EventArgs e)
        {
            button_findPdmsPath.FlatAppearance.BorderColor = Color.Black;
      }

        private void button_pdmsPath_MouseLeave(object sender, EventArgs e)
        {
            button_findPdmsPath.FlatAppearance.BorderColor = SystemColors.Control;
        }

        private void button_QueryUser_MouseLeave( object sender, EventArgs e )
        {
            button_QueryUser.FlatAppearance.BorderColor = SystemColors.Control;
        }

        private void button_QueryUser_MouseEnter( object sender, EventArgs e )
        {
            button_QueryUser.FlatAppearance.BorderColor = Color.Black;
        }

        private void button__QueryMdbs_MouseEnter( object sender, EventArgs e )
        {
            button__QueryMdbs.FlatAppearance.BorderColor = Color.Black;
        }

        private void button__QueryMdbs_MouseLeave( object sender, EventArgs e )
        {
            button__QueryMdbs.FlatAppearance.BorderColor = SystemColors.Control;
        }

        private void button_adv_Click( object sender, EventArgs e )
        {
            AdvMode = !AdvMode;
        }

        /// <summary>
        /// Two overloads match EventHandler (Enter/Leave) and MouseEventHandler (MouseMove); both
        /// strip the label from the project text.
        /// </summary>
        private void combo_ProjectName_MouseMove( object sender, EventArgs e )
        {
            combo_ProjectName_SelectedIndexChanged(null, null);
        }

        private void combo_ProjectName_MouseMove( object sender, MouseEventArgs e )
        {
            combo_ProjectName_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Hides the dialog while the admin module runs and shows it again on return or on any
        /// exception.
        /// </summary>
        private void button_Admin_Click( object sender, EventArgs e )
        {
            try
            {
                this.Hide();
                (m_LoginStrategy as LoginPelretecStrategy).StartAdminModule();
                this.Show();
            }
            catch(System.Exception ex)
            {
                ErrorManager.Error(ex);
                this.Show();
            }
        }

        private void groupBox1_Enter( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// Typing clears the selected index, so the SelectedIndexChanged mapping (index -1) leaves
        /// the typed text alone.
        /// </summary>
        private void combo_ProjectName_TextUpdate( object sender, EventArgs e )
        {
            combo_ProjectName.SelectedIndex = -1;
        }

        /// <summary>
        /// Only for the first project type, it replaces a label such as "ABC   - Demo" with the
        /// bare name "ABC" taken from the Tag list at the same index.
        /// </summary>
        private void combo_ProjectName_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                if (comboBox_ProjectType.SelectedIndex != 0)
                    return;
                List<string> lstTmpProjectNames = combo_ProjectName.Tag as List<string>;
                int index = this.combo_ProjectName.SelectedIndex;
                if (lstTmpProjectNames != null && index >= 0 && index < lstTmpProjectNames.Count)
                {
                    combo_ProjectName.Text = lstTmpProjectNames[index];
                }
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on explicit disposal, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Besides layout, this wires Enter, Leave and MouseMove on most inputs and buttons, and on
        /// the form itself, to combo_ProjectName_MouseMove, so the project text is normalised
        /// whenever focus or the pointer moves.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox_ProjectType = new System.Windows.Forms.ComboBox();
            this.button_QueryUser = new System.Windows.Forms.Button();
            this.combo_ProjectName = new System.Windows.Forms.ComboBox();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.textBox_MdbsName = new System.Windows.Forms.TextBox();
            this.comboBox_ModuleName = new System.Windows.Forms.ComboBox();
            this.button__QueryMdbs = new System.Windows.Forms.Button();
            this.Button_ok = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.comboBox_CadVersions = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.folderBrowserDialog_pdmsFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.Button_CreateProject = new System.Windows.Forms.Button();
            this.button_adv = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_Admin = new System.Windows.Forms.Button();
            this.button_findPdmsPath = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "工\u3000\u3000程";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 16;
            this.label2.Text = "用 户 名";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "密\u3000\u3000码";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "数据库组";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F);
            this.label5.Location = new System.Drawing.Point(6, 75);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "模\u3000\u3000块";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 14;
            this.label6.Text = "工程类型";
            // 
            // comboBox_ProjectType
            // 
            this.comboBox_ProjectType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_ProjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ProjectType.FormattingEnabled = true;
            this.comboBox_ProjectType.Location = new System.Drawing.Point(65, 19);
            this.comboBox_ProjectType.Name = "comboBox_ProjectType";
            this.comboBox_ProjectType.Size = new System.Drawing.Size(168, 20);
            this.comboBox_ProjectType.TabIndex = 5;
            this.comboBox_ProjectType.SelectedIndexChanged += new System.EventHandler(this.comboBox_ProjectType_SelectedIndexChanged);
            // 
            // button_QueryUser
            // 
            this.button_QueryUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_QueryUser.BackColor = System.Drawing.SystemColors.Control;
            this.button_QueryUser.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gold;
            this.button_QueryUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_QueryUser.ForeColor = System.Drawing.SystemColors.Control;
            this.button_QueryUser.Image = ((System.Drawing.Image)(resources.GetObject("button_QueryUser.Image")));
            this.button_QueryUser.Location = new System.Drawing.Point(240, 34);
            this.button_QueryUser.Name = "button_QueryUser";
            this.button_QueryUser.Size = new System.Drawing.Size(20, 19);
            this.button_QueryUser.TabIndex = 9;
            this.button_QueryUser.Text = "...";
            this.button_QueryUser.UseVisualStyleBackColor = true;
            this.button_QueryUser.MouseLeave += new System.EventHandler(this.button_QueryUser_MouseLeave);
            this.button_QueryUser.Click += new System.EventHandler(this.button_QueryUser_Click);
            this.button_QueryUser.MouseEnter += new System.EventHandler(this.button_QueryProject_MouseEnter);
            // 
            // combo_ProjectName
            // 
            this.combo_ProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.combo_ProjectName.DropDownHeight = 160;
            this.combo_ProjectName.DropDownWidth = 210;
            this.combo_ProjectName.IntegralHeight = false;
            this.combo_ProjectName.Location = new System.Drawing.Point(71, 7);
            this.combo_ProjectName.Name = "combo_ProjectName";
            this.combo_ProjectName.Size = new System.Drawing.Size(168, 20);
            this.combo_ProjectName.TabIndex = 1;
            this.combo_ProjectName.SelectedIndexChanged += new System.EventHandler(this.combo_ProjectName_SelectedIndexChanged);
            this.combo_ProjectName.Leave += new System.EventHandler(this.combo_ProjectName_MouseMove);
            this.combo_ProjectName.Enter += new System.EventHandler(this.combo_ProjectName_MouseMove);
            this.combo_ProjectName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.combo_ProjectName_MouseMove);
            this.combo_ProjectName.TextUpdate += new System.EventHandler(this.combo_ProjectName_TextUpdate);
            // 
            // textBox_UserName
            // 
            this.textBox_UserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_UserName.Location = new System.Drawing.Point(71, 34);
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.Size = new System.Drawing.Size(168, 21);
            this.textBox_UserName.TabIndex = 2;
            this.textBox_UserName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.combo_ProjectName_MouseMove);
            this.textBox_UserName.Leave += new System.EventHandler(this.combo_ProjectName_MouseMove);
            this.textBox_UserName.Enter += new System.EventHandler(this.combo_ProjectName_MouseMove);
            // 
            // textBox_Password
            // 
            this.textBox_Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Password.Location = new System.Drawing.Point(71, 61);
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(168, 21);
            this.textBox_Password.TabIndex = 3;
            this.textBox_Password.MouseMove += new System.Windows.Forms.MouseEventHandler(this.combo_ProjectName_MouseMove);
            this.textBox_Password.Leave += new System.EventHandler(this.combo_ProjectName_MouseMove);
            this.textBox_Password.Enter += new System.EventHandler(this.combo_ProjectName_MouseMove);
            // 
            // textBox_MdbsName
            // 
            this.textBox_MdbsName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MdbsName.Location = new System.Drawing.Point(65, 45);
            this.textBox_MdbsName.Name = "textBox_MdbsName";
            this.textBox_MdbsName.Size = new System.Drawing.Size(168, 21);
            this.textBox_MdbsName.TabIndex = 6;
            // 
            // comboBox_ModuleName
            // 
            this.comboBox_ModuleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_ModuleName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ModuleName.FormattingEnabled = true;
            this.comboBox_ModuleName.Location = new System.Drawing.Point(65, 72);
            this.comboBox_ModuleName.Name = "comboBox_ModuleName";
            this.comboBox_ModuleName.Size = new System.Drawing.Size(168, 20);
            this.comboBox_ModuleName.TabIndex = 7;
            // 
            // button__QueryMdbs
            // 
            this.button__QueryMdbs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button__QueryMdbs.BackColor = System.Drawing.SystemColors.Control;
            this.button__QueryMdbs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gold;
            this.button__QueryMdbs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button__QueryMdbs.ForeColor = System.Drawing.SystemColors.Control;
            this.button__QueryMdbs.Image = ((System.Drawing.Image)(resources.GetObject("button__QueryMdbs.Image")));
            this.button__QueryMdbs.Location = new System.Drawing.Point(234, 43);
            this.button__QueryMdbs.Name = "button__QueryMdbs";
            this.button__QueryMdbs.Size = new System.Drawing.Size(20, 23);
            this.button__QueryMdbs.TabIndex = 10;
            this.button__QueryMdbs.Text = "...";
            this.button__QueryMdbs.UseVisualStyleBackColor = false;
            this.button__QueryMdbs.MouseLeave += new System.EventHandler(this.button_QueryProject_MouseLeave);
            this.button__QueryMdbs.Click += new System.EventHandler(this.button__QueryMdbs_Click);
            this.button__QueryMdbs.MouseEnter += new System.EventHandler(this.button_QueryProject_MouseEnter);
            // 
            // Button_ok
            // 
            this.Button_ok.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_ok.Location = new System.Drawing.Point(26, 260);
            this.Button_ok.Name = "Button_ok";
            this.Button_ok.Size = new System.Drawing.Size(73, 23);
            this.Button_ok.TabIndex = 8;
            this.Button_ok.Text = "登  录";
            this.Button_ok.UseVisualStyleBackColor = true;
            this.Button_ok.MouseMove += new System.Windows.Forms.MouseEventHandler(this.combo_ProjectName_MouseMove);
            this.Button_ok.Click += new System.EventHandler(this.Button_ok_Click);
            this.Button_ok.Leave += new System.EventHandler(this.combo_ProjectName_MouseMove);
            this.Button_ok.Enter += new System.EventHandler(this.combo_ProjectName_MouseMove);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(106, 260);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.Button_Cancel.TabIndex = 9;
            this.Button_Cancel.Text = "退\u3000出";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.combo_ProjectName_MouseMove);
            this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            this.Button_Cancel.Leave += new System.EventHandler(this.combo_ProjectName_MouseMove);
            this.Button_Cancel.Enter += new System.EventHandler(this.combo_ProjectName_MouseMove);
            // 
            // comboBox_CadVersions
            // 
            this.comboBox_CadVersions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_CadVersions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CadVersions.FormattingEnabled = true;
            this.comboBox_CadVersions.Location = new System.Drawing.Point(71, 88);
            this.comboBox_CadVersions.Name = "comboBox_CadVersions";
            this.comboBox_CadVersions.Size = new System.Drawing.Size(168, 20);
            this.comboBox_CadVersions.TabIndex = 4;
            this.comboBox_CadVersions.Leave += new System.EventHandler(this.combo_ProjectName_MouseMove);
            this.comboBox_CadVersions.Enter += new System.EventHandler(this.combo_ProjectName_MouseMove);
            this.comboBox_CadVersions.MouseMove += new System.Windows.Forms.MouseEventHandler(this.combo_ProjectName_MouseMove);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F);
            this.label7.Location = new System.Drawing.Point(12, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 20;
            this.label7.Text = "AutoCAD";
            // 
            // folderBrowserDialog_pdmsFolder
            // 
            this.folderBrowserDialog_pdmsFolder.ShowNewFolderButton = false;
            this.folderBrowserDialog_pdmsFolder.Tag = "";
            // 
            // Button_CreateProject
            // 
            this.Button_CreateProject.Location = new System.Drawing.Point(135, 98);
            this.Button_CreateProject.Name = "Button_CreateProject";
            this.Button_CreateProject.Size = new System.Drawing.Size(73, 23);
            this.Button_CreateProject.TabIndex = 12;
            this.Button_CreateProject.Text = "工程管理";
            this.Button_CreateProject.UseVisualStyleBackColor = true;
            this.Button_CreateProject.Click += new System.EventHandler(this.Button_CreateProject_Click);
            // 
            // button_adv
            // 
            this.button_adv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.button_adv.Location = new System.Drawing.Point(185, 260);
            this.button_adv.Name = "button_adv";
            this.button_adv.Size = new System.Drawing.Size(75, 23);
            this.button_adv.TabIndex = 10;
            this.button_adv.Text = "简单模式";
            this.button_adv.UseVisualStyleBackColor = true;
            this.button_adv.MouseMove += new System.Windows.Forms.MouseEventHandler(this.combo_ProjectName_MouseMove);
            this.button_adv.Click += new System.EventHandler(this.button_adv_Click);
            this.button_adv.Leave += new System.EventHandler(this.combo_ProjectName_MouseMove);
            this.button_adv.Enter += new System.EventHandler(this.combo_ProjectName_MouseMove);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.button_Admin);
            this.groupBox1.Controls.Add(this.Button_CreateProject);
            this.groupBox1.Controls.Add(this.comboBox_ModuleName);
            this.groupBox1.Controls.Add(this.textBox_MdbsName);
            this.groupBox1.Controls.Add(this.button_findPdmsPath);
            this.groupBox1.Controls.Add(this.button__QueryMdbs);
            this.groupBox1.Controls.Add(this.comboBox_ProjectType);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(10, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 126);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "高级选项";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // button_Admin
            // 
            this.button_Admin.Location = new System.Drawing.Point(51, 98);
            this.button_Admin.Name = "button_Admin";
            this.button_Admin.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.button_Admin.Size = new System.Drawing.Size(78, 23);
            this.button_Admin.TabIndex = 20;
            this.button_Admin.Text = "数据库管理";
            this.button_Admin.UseVisualStyleBackColor = true;
            this.button_Admin.Click += new System.EventHandler(this.button_Admin_Click);
            // 
            // button_findPdmsPath
            // 
            this.button_findPdmsPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_findPdmsPath.BackColor = System.Drawing.SystemColors.Control;
            this.button_findPdmsPath.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gold;
            this.button_findPdmsPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_findPdmsPath.ForeColor = System.Drawing.SystemColors.Control;
            this.button_findPdmsPath.Image = ((System.Drawing.Image)(resources.GetObject("button_findPdmsPath.Image")));
            this.button_findPdmsPath.Location = new System.Drawing.Point(234, 17);
            this.button_findPdmsPath.Name = "button_findPdmsPath";
            this.button_findPdmsPath.Size = new System.Drawing.Size(20, 23);
            this.button_findPdmsPath.TabIndex = 10;
            this.button_findPdmsPath.Text = "...";
            this.button_findPdmsPath.UseVisualStyleBackColor = false;
            this.button_findPdmsPath.MouseLeave += new System.EventHandler(this.button_QueryProject_MouseLeave);
            this.button_findPdmsPath.Click += new System.EventHandler(this.button_Set_Pdms_Path);
            this.button_findPdmsPath.MouseEnter += new System.EventHandler(this.button_QueryProject_MouseEnter);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.Button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(287, 291);
            this.Controls.Add(this.button_adv);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_ok);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.comboBox_CadVersions);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox_Password);
            this.Controls.Add(this.textBox_UserName);
            this.Controls.Add(this.combo_ProjectName);
            this.Controls.Add(this.button_QueryUser);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工程登录";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.Enter += new System.EventHandler(this.combo_ProjectName_MouseMove);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.combo_ProjectName_MouseMove);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
	}
}
