using System.Windows.Forms;

namespace Pelretec.Draft.DraftModifySpec
{
	/// <summary>
	/// 输入文件名: asks for a file name (without extension) for a new or renamed spec file.
	/// FileName holds the name typed (trimmed).
	/// </summary>
	public class NewNameForm : Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_FileName;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		public NewNameForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 文件名
		/// </summary>
		public string FileName
		{
			get { return textBox_FileName.Text.Trim(); }
			set { textBox_FileName.Text = value; }
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_FileName = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "文件名:";
			// 
			// textBox_FileName
			// 
			this.textBox_FileName.Location = new System.Drawing.Point(65, 12);
			this.textBox_FileName.Name = "textBox_FileName";
			this.textBox_FileName.Size = new System.Drawing.Size(200, 21);
			this.textBox_FileName.TabIndex = 0;
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(109, 45);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "确定";
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(190, 45);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 2;
			this.button_Cancel.Text = "取消";
			// 
			// NewNameForm
			// 
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(279, 80);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_FileName);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewNameForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新建文件";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
