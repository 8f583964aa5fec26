/*
 * Dialog that takes an STD file path, parses it with StdParser and creates the resulting design
 * node under the application's active object through CommonTransInterface.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork;

namespace Pelretec.Plugin.STAADReader.temp
{
	/// <summary>
	/// 读入STAAD的STD文件: 文件中的节点和构件成为一个框架(FRMW), 放在当前节点下
	/// </summary>
	public class FormTemp : Form
	{
		private Label m_lblFile;
		private TextBox m_txtFile;
		private Button m_btnBrowse;
		private Button m_btnOK;
		private Button m_btnCancel;

		public FormTemp()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.m_lblFile = new Label();
			this.m_txtFile = new TextBox();
			this.m_btnBrowse = new Button();
			this.m_btnOK = new Button();
			this.m_btnCancel = new Button();
			this.SuspendLayout();
			// 
			// m_lblFile
			// 
			this.m_lblFile.AutoSize = true;
			this.m_lblFile.Location = new System.Drawing.Point(12, 15);
			this.m_lblFile.Name = "m_lblFile";
			this.m_lblFile.Text = "STD文件:";
			// 
			// m_txtFile
			// 
			this.m_txtFile.Location = new System.Drawing.Point(80, 12);
			this.m_txtFile.Name = "m_txtFile";
			this.m_txtFile.Size = new System.Drawing.Size(260, 21);
			// 
			// m_btnBrowse
			// 
			this.m_btnBrowse.Location = new System.Drawing.Point(346, 11);
			this.m_btnBrowse.Name = "m_btnBrowse";
			this.m_btnBrowse.Size = new System.Drawing.Size(30, 23);
			this.m_btnBrowse.Text = "...";
			this.m_btnBrowse.Click += new EventHandler(this.m_btnBrowse_Click);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point(220, 48);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.Text = "确定";
			this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(301, 48);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.Text = "取消";
			// 
			// FormTemp
			// 
			this.AcceptButton = this.m_btnOK;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(388, 83);
			this.Controls.Add(this.m_lblFile);
			this.Controls.Add(this.m_txtFile);
			this.Controls.Add(this.m_btnBrowse);
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.m_btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTemp";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "读入STAAD文件";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void m_btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "STAAD文件(*.std)|*.std|所有文件(*.*)|*.*";
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				m_txtFile.Text = dlg.FileName;
			}
		}

		private void m_btnOK_Click(object sender, EventArgs e)
		{
			NodeObject owner = Pelretec.FrameWork.Application.Instance().ActiveObject;
			// This is checked before parsing, so no file is read when there is nowhere to put the
			// frame.
			if (owner == null)
			{
				MessageBox.Show("请先选择放置框架的节点");
				return;
			}
			try
			{
				NodeObject designNode;
				NodeObject cataNode;
				StdParser.Parse(new FileInfo(m_txtFile.Text), out designNode, out cataNode, "");
				// The dialog closes with OK only when the node was created; otherwise it stays
				// open for another try.
				if (CommonTransInterface.CreateNodeToParent(designNode, owner, true))
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex, ErrorManager.eAssert);
				MessageBox.Show(ex.Message);
			}
		}
	}
}
