/*
 * Lists the rule files of one kind in a chosen directory and lets the user create, edit, copy,
 * rename and delete them, and mark one as the default. Subclasses supply the new, edit and
 * set-default actions. Virtual hooks supply the title, default directory, default file, file
 * filter, browse text and whether the default controls show. The directory text box is the shared
 * state: CurrentDirectory adds a backslash to it, and each file operation joins that with the
 * selected list name. After each operation the code calls RefreshDirectoryFiles, which reloads the
 * list, and then selects the affected name again. Button handlers check the selection or directory
 * first and turn any exception into an error message box.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Pelretec.Draft.DraftModifySpec
{
	#region 修改一类规则文件的窗体基类
	/// <summary>
	/// 修改一类规则文件的窗体基类
	/// </summary>
	public	abstract	class ModifyFileForm : System.Windows.Forms.Form
	{
		#region 公共类型

		/// <summary>
		/// 规则文件类别
		/// </summary>
		public enum SpecType
		{
			/// <summary>
			/// 标准
			/// </summary>
			eISO					= 1,
			/// <summary>
			/// 规则
			/// </summary>
			ePLAN					= 2,
			/// <summary>
			/// 报表
			/// </summary>
			eREPORT					= 3,
			/// <summary>
			/// 分段表模板
			/// </summary>
			eTABLE_TEMPLETE			= 4,
		}

		/// <summary>
		/// 修改类别
		/// </summary>
		public enum ModifyType
		{
			/// <summary>
			/// 删除
			/// </summary>
			eDelete		= 0x01, 
			/// <summary>
			/// 修改
			/// </summary>
			eModified	= 0x02,
			/// <summary>
			/// 增加
			/// </summary>
			eAdded		= 0x04,
			/// <summary>
			/// 重命名
			/// </summary>
			eRenamed	= 0x08,
		}

		#endregion

		protected System.Windows.Forms.GroupBox groupBox1;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// 浏览目录窗口
		/// </summary>
		protected FolderBrowserDialog m_BrowserDialog = new FolderBrowserDialog();
		
		/// <summary>
		/// Holds the current directory with no trailing backslash. It is read-only, so only the
		/// CurrentDirectory setter, the browse button or the fallback in RefreshDirectoryFiles
		/// change it.
		/// </summary>
		protected	TextBox		TextBox_FileDirectory;

		protected System.Windows.Forms.Button Botton_DeleteFile;
		protected System.Windows.Forms.Button Botton_ModifyFile;
		protected System.Windows.Forms.Button m_p1BtnSelectDir;
		protected System.Windows.Forms.Label label3;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.Button Botton_NewFile;
		protected System.Windows.Forms.Button Botton_DefaultFile;
		protected System.Windows.Forms.TextBox textBox_DefaultFilePath;
		protected System.Windows.Forms.Label label_DefaultPath;
		protected System.Windows.Forms.Button Botton_CopyFile;
		protected System.Windows.Forms.ListBox ListBox_Files;
		protected System.Windows.Forms.Button button1;
		private System.Windows.Forms.ToolTip toolTip1;
		protected System.Windows.Forms.Button Button_Rename;

		protected string m_strDefaultFilePath = null;

		/// <summary>
		/// Called by the button handlers only after their checks pass. OnNew needs an existing
		/// directory, and OnEdit and OnSetToDefault need a selected file. Any exception they throw
		/// is caught and shown by the handler.
		/// </summary>
		protected	abstract	void	OnNew();
		protected	abstract	void	OnEdit();
		protected	abstract	void	OnSetToDefault();

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.Botton_CopyFile = new System.Windows.Forms.Button();
			this.Button_Rename = new System.Windows.Forms.Button();
			this.Botton_DefaultFile = new System.Windows.Forms.Button();
			this.textBox_DefaultFilePath = new System.Windows.Forms.TextBox();
			this.TextBox_FileDirectory = new System.Windows.Forms.TextBox();
			this.Botton_DeleteFile = new System.Windows.Forms.Button();
			this.Botton_ModifyFile = new System.Windows.Forms.Button();
			this.Botton_NewFile = new System.Windows.Forms.Button();
			this.ListBox_Files = new System.Windows.Forms.ListBox();
			this.m_p1BtnSelectDir = new System.Windows.Forms.Button();
			this.label_DefaultPath = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.Botton_CopyFile);
			this.groupBox1.Controls.Add(this.Button_Rename);
			this.groupBox1.Controls.Add(this.Botton_DefaultFile);
			this.groupBox1.Controls.Add(this.textBox_DefaultFilePath);
			this.groupBox1.Controls.Add(this.TextBox_FileDirectory);
			this.groupBox1.Controls.Add(this.Botton_DeleteFile);
			this.groupBox1.Controls.Add(this.Botton_ModifyFile);
			this.groupBox1.Controls.Add(this.Botton_NewFile);
			this.groupBox1.Controls.Add(this.ListBox_Files);
			this.groupBox1.Controls.Add(this.m_p1BtnSelectDir);
			this.groupBox1.Controls.Add(this.label_DefaultPath);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(428, 266);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// Botton_CopyFile
			// 
			this.Botton_CopyFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Botton_CopyFile.Location = new System.Drawing.Point(352, 135);
			this.Botton_CopyFile.Name = "Botton_CopyFile";
			this.Botton_CopyFile.Size = new System.Drawing.Size(68, 23);
			this.Botton_CopyFile.TabIndex = 5;
			this.Botton_CopyFile.Text = "复制(&C)";
			this.Botton_CopyFile.UseVisualStyleBackColor = true;
			this.Botton_CopyFile.Click += new System.EventHandler(this.Botton_CopyFile_Click);
			// 
			// Button_Rename
			// 
			this.Button_Rename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Button_Rename.Location = new System.Drawing.Point(352, 164);
			this.Button_Rename.Name = "Button_Rename";
			this.Button_Rename.Size = new System.Drawing.Size(68, 23);
			this.Button_Rename.TabIndex = 6;
			this.Button_Rename.Text = "重命名(&R)";
			this.Button_Rename.UseVisualStyleBackColor = true;
			this.Button_Rename.Click += new System.EventHandler(this.Button_Rename_Click);
			// 
			// Botton_DefaultFile
			// 
			this.Botton_DefaultFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Botton_DefaultFile.Location = new System.Drawing.Point(352, 193);
			this.Botton_DefaultFile.Name = "Botton_DefaultFile";
			this.Botton_DefaultFile.Size = new System.Drawing.Size(68, 23);
			this.Botton_DefaultFile.TabIndex = 7;
			this.Botton_DefaultFile.Text = "设为默认";
			this.Botton_DefaultFile.UseVisualStyleBackColor = true;
			this.Botton_DefaultFile.Click += new System.EventHandler(this.Botton_DefaultFile_Click);
			// 
			// textBox_DefaultFilePath
			// 
			this.textBox_DefaultFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_DefaultFilePath.Location = new System.Drawing.Point(65, 239);
			this.textBox_DefaultFilePath.Name = "textBox_DefaultFilePath";
			this.textBox_DefaultFilePath.ReadOnly = true;
			this.textBox_DefaultFilePath.Size = new System.Drawing.Size(278, 21);
			this.textBox_DefaultFilePath.TabIndex = 6;
			this.toolTip1.SetToolTip(this.textBox_DefaultFilePath, "自动出图时，将使用此默认项作为出图规则");
			// 
			// TextBox_FileDirectory
			// 
			this.TextBox_FileDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.TextBox_FileDirectory.Location = new System.Drawing.Point(65, 21);
			this.TextBox_FileDirectory.Name = "TextBox_FileDirectory";
			this.TextBox_FileDirectory.ReadOnly = true;
			this.TextBox_FileDirectory.Size = new System.Drawing.Size(278, 21);
			this.TextBox_FileDirectory.TabIndex = 6;
			// 
			// Botton_DeleteFile
			// 
			this.Botton_DeleteFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Botton_DeleteFile.Location = new System.Drawing.Point(352, 106);
			this.Botton_DeleteFile.Name = "Botton_DeleteFile";
			this.Botton_DeleteFile.Size = new System.Drawing.Size(68, 23);
			this.Botton_DeleteFile.TabIndex = 4;
			this.Botton_DeleteFile.Text = "删除(&D)";
			this.Botton_DeleteFile.UseVisualStyleBackColor = true;
			this.Botton_DeleteFile.Click += new System.EventHandler(this.Botton_DeleteFile_Click);
			// 
			// Botton_ModifyFile
			// 
			this.Botton_ModifyFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Botton_ModifyFile.Location = new System.Drawing.Point(352, 77);
			this.Botton_ModifyFile.Name = "Botton_ModifyFile";
			this.Botton_ModifyFile.Size = new System.Drawing.Size(68, 23);
			this.Botton_ModifyFile.TabIndex = 3;
			this.Botton_ModifyFile.Text = "编辑(&E)";
			this.Botton_ModifyFile.UseVisualStyleBackColor = true;
			this.Botton_ModifyFile.Click += new System.EventHandler(this.Botton_ModifyFile_Click);
			// 
			// Botton_NewFile
			// 
			this.Botton_NewFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Botton_NewFile.Location = new System.Drawing.Point(352, 48);
			this.Botton_NewFile.Name = "Botton_NewFile";
			this.Botton_NewFile.Size = new System.Drawing.Size(68, 23);
			this.Botton_NewFile.TabIndex = 2;
			this.Botton_NewFile.Text = "新建(&N)";
			this.Botton_NewFile.UseVisualStyleBackColor = true;
			this.Botton_NewFile.Click += new System.EventHandler(this.Botton_NewFile_Click);
			// 
			// ListBox_Files
			// 
			this.ListBox_Files.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ListBox_Files.FormattingEnabled = true;
			this.ListBox_Files.ItemHeight = 12;
			this.ListBox_Files.Location = new System.Drawing.Point(65, 48);
			this.ListBox_Files.Name = "ListBox_Files";
			this.ListBox_Files.Size = new System.Drawing.Size(278, 184);
			this.ListBox_Files.TabIndex = 0;
			this.ListBox_Files.SelectedIndexChanged += new System.EventHandler(this.ListBox_Files_SelectedIndexChanged);
			// 
			// m_p1BtnSelectDir
			// 
			this.m_p1BtnSelectDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_p1BtnSelectDir.Location = new System.Drawing.Point(352, 19);
			this.m_p1BtnSelectDir.Name = "m_p1BtnSelectDir";
			this.m_p1BtnSelectDir.Size = new System.Drawing.Size(68, 23);
			this.m_p1BtnSelectDir.TabIndex = 1;
			this.m_p1BtnSelectDir.Text = "...(&B)";
			this.toolTip1.SetToolTip(this.m_p1BtnSelectDir, "选择出图规则文件目录");
			this.m_p1BtnSelectDir.UseVisualStyleBackColor = true;
			this.m_p1BtnSelectDir.Click += new System.EventHandler(this.m_p1BtnSelectDir_Click);
			// 
			// label_DefaultPath
			// 
			this.label_DefaultPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_DefaultPath.AutoSize = true;
			this.label_DefaultPath.Location = new System.Drawing.Point(6, 242);
			this.label_DefaultPath.Name = "label_DefaultPath";
			this.label_DefaultPath.Size = new System.Drawing.Size(53, 12);
			this.label_DefaultPath.TabIndex = 0;
			this.label_DefaultPath.Text = "默认规则";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "文件名";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "目录";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(102, 48);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// ModifyFileForm
			// 
			this.ClientSize = new System.Drawing.Size(428, 266);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(100, 100);
			this.Name = "ModifyFileForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModifyFileForm_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Raised with the full path (directory plus name) whenever the list gets a valid
		/// selection.
		/// </summary>
		public event SpecFileSelected	specFileSelected;

		/// <summary>
		/// Raised only from ModifyFile, with whatever name that method is given.
		/// </summary>
		public event SpecFileEndEdited specFileEndEdited;
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public ModifyFileForm()
		{
			InitializeComponent();
			// Must follow InitializeComponent because it writes to controls. Its virtual hooks run
			// in the subclass overrides before the subclass constructor body has run, so overrides
			// must not depend on subclass fields set there.
			Initialize();
		}

		/// <summary>
		/// 初始化函数
		/// </summary>
		private void Initialize()
		{
			Text = GetWindowTital();
			// The setter ignores a directory that does not exist, so the text box stays empty and
			// the list is not filled.
			CurrentDirectory = GetDefaultDirectory();
			textBox_DefaultFilePath.Text = GetDefaultFilePath();
			m_BrowserDialog.Description = GetBrowseDlgDescription();
			m_BrowserDialog.ShowNewFolderButton = false;
			// When a subclass returns false, the default path box, its label and the set-default
			// button are hidden together.
			if (!ShowDefaultComponent())
			{
				textBox_DefaultFilePath.Visible = false;
				Botton_DefaultFile.Visible = false;
				label_DefaultPath.Visible = false;
			}
		}

		/// <summary>
		/// 选中的规则文件名
		/// </summary>
		public string SelectedFile
		{
			get
			{
				// When nothing is selected, SelectedItem is null and this returns String.Empty;
				// CheckSelection relies on that value.
				string strFile = ListBox_Files.SelectedItem as string;
				if (strFile == null)
				{
					return String.Empty;
				}
				return strFile;
			}
			set
			{
				// Matches case-sensitively against the list names. If no name matches, the current
				// selection is left as it was.
				foreach (string strFile in ListBox_Files.Items)
				{
					if (strFile == value)
					{
						ListBox_Files.SelectedItem = strFile;
						break;
					}
				}
			}
		}

		/// <summary>
		/// 当前目录
		/// </summary>
		public string CurrentDirectory
		{
			get
			{
				// For example, "C:\Plan" becomes "C:\Plan\", so callers can append a bare file
				// name.
				return TextBox_FileDirectory.Text + ("\\");
			}
			set
			{
				if (Directory.Exists(value))
				{
					TextBox_FileDirectory.Text = value;
					RefreshDirectoryFiles();
				}
			}
		}

		/// <summary>
		/// 刷新当前目录下的文件
		/// </summary>
		public void RefreshDirectoryFiles()
		{
			string strDir = TextBox_FileDirectory.Text;
			// If the shown directory has gone away, the list falls back to the default directory
			// and shows that in the text box.
			if (!Directory.Exists(strDir))
			{
				TextBox_FileDirectory.Text = strDir = GetDefaultDirectory();
			}
			ListBox_Files.Items.Clear();
			// Only file names are kept in the list, for example "A.xml" out of "C:\Plan\A.xml".
			// Full paths are rebuilt later from CurrentDirectory.
			string[] strFiles = Directory.GetFiles(strDir, GetFileFilter());
			foreach (string strFile in strFiles)
			{	
				ListBox_Files.Items.Add(Path.GetFileName(strFile));
			}
			//要修改选中
			if (ListBox_Files.Items.Count > 0)
			{
				string strDefaultFile = GetDefaultFilePath();
				// The base GetDefaultFilePath returns String.Empty, not null, so this check
				// passes. GetFileName then gives "", no item matches, and nothing gets selected.
				if (strDefaultFile != null)
				{	//如果与默认关联的文件名在此目录下，则选中它
					strDefaultFile = Path.GetFileName(strDefaultFile);
					SelectedFile = strDefaultFile;
				}
				
			}
		}

		/// <summary>
		/// 对话窗口标题
		/// </summary>
		/// <returns>如题</returns>
		protected virtual string GetWindowTital()
		{
			return "修改规则";
		}

		/// <summary>
		/// 对话窗口默认目录
		/// </summary>
		protected virtual string GetDefaultDirectory()
		{
			return Pelretec.FrameWork.Application.Instance().PelretecPath + @"\Config\Draft\Plan";
		}

		/// <summary>
		/// 默认关联的规则文件
		/// </summary>
		/// <returns></returns>
		protected virtual string GetDefaultFilePath()
		{
			return String.Empty;
		}

		/// <summary>
		/// 规则文件过滤字符串
		/// </summary>
		/// <returns></returns>
		protected virtual string GetFileFilter()
		{
			return "*.xml";
		}

		/// <summary>
		/// 选择目录，浏览对话窗口的说明字符串
		/// </summary>
		/// <returns></returns>
		protected virtual string GetBrowseDlgDescription()
		{
			return "请选择规则存放目录：";
		}

		/// <summary>
		/// 是否显示缺省规则
		/// </summary>
		/// <returns>如题</returns>
		protected virtual bool ShowDefaultComponent()
		{
			return true;
		}

		/// <summary>
		/// 创建新规则
		/// </summary>
		/// <param name="strTempletePath">要复制的模板文件路径</param>
		/// <returns></returns>
		protected bool NewFile(string strTempletePath)
		{
			// The template must exist; otherwise the user is told and nothing is created.
			if (!File.Exists(strTempletePath))
			{
				MessageBox.Show(this, "找不到模板文件" + strTempletePath + "，无法创建新文件！", "创建新文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			NewNameForm dlg = new NewNameForm();
			if (dlg.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}
			string strExtension = Path.GetExtension(strTempletePath);
			string strNewName = dlg.FileName + strExtension;
			// Adds the literal prefix until the name is free. For example, if "A.xml" exists, it
			// tries "新建A.xml", then "新建新建A.xml", and so on.
			for (; File.Exists(CurrentDirectory + strNewName); )
			{
				strNewName = "新建" + strNewName;
			}
			// Copy does not overwrite; the loop above has already made sure the target name is
			// free.
			File.Copy(strTempletePath, CurrentDirectory + strNewName);
			RefreshDirectoryFiles();
			// Set after the refresh because the refresh may have selected the default file
			// instead.
			ListBox_Files.SelectedItem = strNewName;
			return true;
		}

		/// <summary>
		/// 删除选中文件
		/// </summary>
		/// <returns>选中的规则文件完整路径</returns>
		protected virtual string OnDelete()
		{
			DialogResult ret = MessageBox.Show(this, "确定删除'" + SelectedFile + "'吗？", GetWindowTital(), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			// Any answer other than Cancel goes on to delete the file. A null return means nothing
			// was deleted.
			if (ret == DialogResult.Cancel)
			{
				return null;
			}
			// The index is saved before the refresh, because the refresh clears and refills the
			// list.
			int nSelected = ListBox_Files.SelectedIndex;
			string strPath = CurrentDirectory + SelectedFile;
			File.Delete(strPath);
			RefreshDirectoryFiles();
			// Keeps the same index when enough items remain, otherwise selects the last one.
			// Deleting index 2 of 5 leaves 4 items, and 4 > 3, so index 2 is selected, which is
			// the next file. Deleting index 3 of 5 gives 4 > 4 false, so index 3 (the last) is
			// selected. With an empty list the index becomes -1.
			if (ListBox_Files.Items.Count > nSelected + 1)
			{
				ListBox_Files.SelectedIndex = nSelected;
			}
			else
			{
				ListBox_Files.SelectedIndex = ListBox_Files.Items.Count - 1;
			}
			// Returns the full path of the deleted file so overrides can report it.
			return strPath;
		}

		/// <summary>
		/// 复制文件
		/// </summary>
		protected virtual void OnCopy()
		{
			// Starts from the selected name, which already exists, so the copy always gets at
			// least one copy prefix, for example "复制 A.xml".
			string strNewPath = SelectedFile;
			//=====如果已存在此文件，则在文件名前加“复制 ”
			for (; File.Exists(CurrentDirectory + strNewPath); )
			{
				strNewPath = "复制 " + strNewPath;
			}
			//=====复制文件
			File.Copy(CurrentDirectory + SelectedFile, CurrentDirectory + strNewPath);
			RefreshDirectoryFiles();
			ListBox_Files.SelectedItem = strNewPath;
		}

		/// <summary>
		/// 重命名文件
		/// </summary>
		protected virtual void OnRename()
		{
			NewNameForm dlg = new NewNameForm();
			dlg.Text = "重命名文件";
			dlg.FileName = Path.GetFileNameWithoutExtension(SelectedFile);
			if (dlg.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// The user edits only the base name; the original extension is kept. If the target
			// name already exists, Move throws and the click handler reports it.
			string strNewPath = dlg.FileName + Path.GetExtension(SelectedFile);
			File.Move(CurrentDirectory + SelectedFile, CurrentDirectory + strNewPath);
			RefreshDirectoryFiles();
			ListBox_Files.SelectedItem = strNewPath;
		}

		/// <summary>
		/// 发消息
		/// </summary>
		/// <param name="eSpecType">规则文件类型</param>
		/// <param name="eType">修改类型</param>
		/// <param name="strFileName">修改的规则文件</param>
		protected void InvokeModified(SpecType eSpecType, ModifyType eType, string strFileName)
		{
			// The parameters are added in the order spec type, modify type, file name.
			Pelretec.Msg.Message MsgForAutoPlan = new Pelretec.Msg.Message("Draft.SpecFileModified");
			MsgForAutoPlan.AddParam(eSpecType);
			MsgForAutoPlan.AddParam(eType);
			MsgForAutoPlan.AddParam(strFileName);
			MsgForAutoPlan.Invoke();
		}

		/// <summary>
		/// 检查是否选中了文件
		/// </summary>
		/// <param name="strMessage">未选中时显示的警告信息</param>
		/// <returns>如题</returns>
		private bool CheckSelection(string strMessage)
		{			
			// An empty name means no selection, because SelectedFile never returns null.
			if (SelectedFile == String.Empty)
			{
				MessageBox.Show(this, strMessage, GetWindowTital(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 保存配置
		/// </summary>
		protected void SaveConfig()
		{
			// Writes the shared draft configuration instance.
			Specification.DraftConfig.Instance.Save();
		}

		#region 事件处理函数
		/// <summary>
		/// 按下浏览项目
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_p1BtnSelectDir_Click(object sender, System.EventArgs e)
		{
			// The browser starts at the current directory only when that directory still exists.
			if(Directory.Exists(TextBox_FileDirectory.Text))
			{
				m_BrowserDialog.SelectedPath=TextBox_FileDirectory.Text;
			}
			if(m_BrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The dialog returns an existing folder, so the text box is set directly and the
				// list refreshed.
				TextBox_FileDirectory.Text = m_BrowserDialog.SelectedPath;
				RefreshDirectoryFiles();
			}
		}

		/// <summary>
		/// 新建
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Botton_NewFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				// 检查规则存储目录是否存在，若无则警告记录信息且返回
				if(!Directory.Exists(TextBox_FileDirectory.Text))
				{
					// Stops before OnNew, which would otherwise copy into a missing directory.
					MessageBox.Show( this, "未选择规则文件存储目录或选定的目录'" + TextBox_FileDirectory.Text +"'不存在！", GetWindowTital(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				OnNew();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, GetWindowTital(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 按下 Copy文件项目
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Botton_CopyFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!CheckSelection("请选择要复制的文件！"))
				{
					return;
				}
				OnCopy();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, GetWindowTital(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 按下修改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Botton_ModifyFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!CheckSelection("请选择要修改的规则文件！"))
				{
					return;
				}
				OnEdit();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, GetWindowTital(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 编辑后结束，处理
		/// </summary>
		/// <param name="strFile">规则文件名</param>
		protected virtual void ModifyFile(string strFile)
		{
			if (specFileEndEdited != null)
			{
				specFileEndEdited(strFile);
			}
		}

		/// <summary>
		/// 按下 Delete文件项目
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Botton_DeleteFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!CheckSelection("请选择要删除的文件！"))
				{
					return;
				}
				OnDelete();
			
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, GetWindowTital(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 下按键选择缺省
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Botton_DefaultFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!CheckSelection("请选择要设置为默认规则的文件！"))
				{
					return;
				}
				OnSetToDefault();
				// Runs only if OnSetToDefault did not throw, so the shown default path changes
				// only when setting it succeeded.
				textBox_DefaultFilePath.Text = CurrentDirectory + SelectedFile;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, GetWindowTital(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void Button_Rename_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!CheckSelection("请选择要重命名的文件！"))
				{
					return;
				}
				OnRename();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, GetWindowTital(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ListBox_Files_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and the event is not raised then.
			if (ListBox_Files.SelectedIndex >= 0)
			{
				if (specFileSelected != null)
				{
					specFileSelected(CurrentDirectory + SelectedFile);
				}
			}
		}
		#endregion

		private void ModifyFileForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A modeless form that the user closes is hidden instead and can be shown again. Modal
			// use and other close reasons close the form normally.
			if (!Modal && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
		}
	}
	#endregion


}
