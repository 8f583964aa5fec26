/*
 * Asks for a name and a description, then creates either an SPWL or a SPEC under TheOwner in one
 * transaction. TypeIsSpwl chooses the kind and sets the caption. Each time the form becomes
 * visible the fields are cleared and the name box gets focus. OK requires a non-blank name that
 * CheckExist does not report as taken. OK after a successful create, and Cancel, both hide the
 * form rather than close it.
 */
using System;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;

namespace Pelretec.Catalogue.Transaction.UI
{
	/// <summary>
	/// 新建等级组(SPWL)或管道等级(SPEC)界面：名称和描述，确定后在TheOwner下创建
	/// </summary>
	public class FormNewSpwl : FormBase
	{
		#region 域对象接口
		/// <summary>
		/// true 创建等级组(SPWL)，false 创建管道等级(SPEC)
		/// </summary>
		public bool TypeIsSpwl
		{
			get { return m_bTypeIsSpwl; }
			set 
			{ 
				m_bTypeIsSpwl = value;
				this.Text = value ? "新建 等级组" : "新建 等级";
			}
		}
		#endregion

		#region 字段
		/// <summary>
		/// Defaults to SPWL, which matches the designer's caption.
		/// </summary>
		bool m_bTypeIsSpwl = true;
		#endregion

		#region 内部操作
		public FormNewSpwl()
		{
			InitializeComponent();
		}
		protected override void ClearUI()
		{
			m_tBoxName.Text = "";
			m_tBoxDescription.Text = "";
		}
		protected override Boolean IsValid()
		{
			// Names made only of whitespace are rejected.
			return m_tBoxName.Text.Trim() != "";
		}
		/// <summary>
		/// 创建节点：SPEC按管道等级(PIPE)创建
		/// </summary>
		NodeObject CreateNode()
		{
			if (TypeIsSpwl)
			{
				Spwl newSpwl = new Spwl();
				newSpwl.Name = m_tBoxName.Text.Trim();
				newSpwl.Description = m_tBoxDescription.Text.Trim();
				return newSpwl;
			}
			Spec newSpec = new Spec();
			newSpec.Name = m_tBoxName.Text.Trim();
			newSpec.Description = m_tBoxDescription.Text.Trim();
			// Purpose, Question and Bltmethod get fixed values for every new SPEC; only the name
			// and description come from the form.
			newSpec.Purpose = "PIPE";
			newSpec.Question = "TYPE";
			newSpec.Bltmethod = "NEW";
			return newSpec;
		}
		#endregion

		#region 界面处理
		void FormNewSpwl_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				ClearUI();
				m_tBoxName.Focus();
			}
		}
		void m_btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (!IsValid())
				{
					MessageBox.Show(this, "请输入名称～！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				NodeObject newObj = CreateNode();
				// The check uses the trimmed name that CreateNode put on the node.
				if (CheckExist(newObj.Name))
				{
					MessageBox.Show(this, "名称" + newObj.Name + "已经存在～！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				ComboMultiTransaction combo = new ComboMultiTransaction();
				combo.AddCreated(newObj, this.TheOwner);
				// If the transaction fails, the form stays open with the entered text so the user
				// can retry.
				if (combo.Execute() != ComboMultiTransaction.ExecuteResulte.eSeccessful)
				{
					MessageBox.Show(this, "创建" + newObj.Name + "失败，信息请查看日志记录。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				this.Hide();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "操作失败，信息：" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorManager.Error(ex);
			}
		}
		void m_btnCancel_Click(object sender, EventArgs e)
		{
			this.Hide();
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_tBoxName = new System.Windows.Forms.TextBox();
			this.m_tBoxDescription = new System.Windows.Forms.TextBox();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "名称：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 42);
			this.label2.Name = "label2";
			this.label2.Text = "描述：";
			// 
			// m_tBoxName
			// 
			this.m_tBoxName.Location = new System.Drawing.Point(60, 12);
			this.m_tBoxName.Name = "m_tBoxName";
			this.m_tBoxName.Size = new System.Drawing.Size(220, 21);
			this.m_tBoxName.TabIndex = 0;
			// 
			// m_tBoxDescription
			// 
			this.m_tBoxDescription.Location = new System.Drawing.Point(60, 39);
			this.m_tBoxDescription.Name = "m_tBoxDescription";
			this.m_tBoxDescription.Size = new System.Drawing.Size(220, 21);
			this.m_tBoxDescription.TabIndex = 1;
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point(124, 72);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 2;
			this.m_btnOK.Text = "确定";
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Location = new System.Drawing.Point(205, 72);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 3;
			this.m_btnCancel.Text = "取消";
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// FormNewSpwl
			// 
			this.AcceptButton = this.m_btnOK;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 107);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_tBoxName);
			this.Controls.Add(this.m_tBoxDescription);
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.m_btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormNewSpwl";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新建 等级组";
			this.VisibleChanged += new System.EventHandler(this.FormNewSpwl_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox m_tBoxName;
		private System.Windows.Forms.TextBox m_tBoxDescription;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;
		#endregion
	}
}
