/*
 * Collects a name and the pipe, insulation and tracing specs for a pipe the caller has already
 * built, then adds it under the given parent. The spec button opens PipeSpecification on this same
 * pipe object, and the OK handler reads the specs back from the pipe itself, taking only the name
 * from the form. OK will not go on while the pipe-spec label is empty. When creation succeeds, the
 * new pipe becomes the active node and the form closes.
 */
using System;
using System.Windows.Forms;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;

namespace Pelretec.PipeTransaction
{
	/// <summary>
	/// 创建管道：名字和等级（管道、保温、伴热），确定后把管道建在父节点下。
	/// The pipe is the caller's new node; the spec dialog (PipeSpecification, TranType.eCreate)
	/// writes its specs straight onto it and calls Init to refresh the labels.
	/// </summary>
	public class PipeForm : PelretecBaseForm
	{
		private System.ComponentModel.IContainer components = null;
		private Pelretec.Forms.PelretecTextBox m_txtName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label m_lbPipeSpec;
		private System.Windows.Forms.Label m_lblInsulation;
		private System.Windows.Forms.Label m_lblTracing;
		private System.Windows.Forms.Button m_btnSpecSelect;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;

		/// <summary>
		/// Specs picked in the spec dialog are written onto this object, not kept in the form, so
		/// the labels are the only copy the form shows.
		/// </summary>
		private Pipe			m_pipe;
		private NodeObject		m_parent;
		private PelretecEnum	m_eModule;

		public PipeForm(Pipe pipe, NodeObject parent, PelretecEnum eModule)
		{
			InitializeComponent();

			m_pipe											= pipe;
			m_parent										= parent;
			m_eModule										= eModule;
			Init();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			m_txtName = new Pelretec.Forms.PelretecTextBox();
			m_lbPipeSpec = new System.Windows.Forms.Label();
			m_lblInsulation = new System.Windows.Forms.Label();
			m_lblTracing = new System.Windows.Forms.Label();
			m_btnSpecSelect = new System.Windows.Forms.Button();
			m_btnOK = new System.Windows.Forms.Button();
			m_btnCancel = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(19, 17);
			label1.Name = "label1";
			label1.Text = "名字：";
			// 
			// m_txtName
			// 
			m_txtName.InputType = Pelretec.Forms.TextType.eText;
			m_txtName.Location = new System.Drawing.Point(80, 12);
			m_txtName.Name = "m_txtName";
			m_txtName.Size = new System.Drawing.Size(150, 21);
			m_txtName.TabIndex = 0;
			m_txtName.Text = "unset";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(19, 48);
			label2.Name = "label2";
			label2.Text = "管道等级：";
			// 
			// m_lbPipeSpec
			// 
			m_lbPipeSpec.AutoSize = true;
			m_lbPipeSpec.Location = new System.Drawing.Point(90, 48);
			m_lbPipeSpec.Name = "m_lbPipeSpec";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(19, 72);
			label3.Name = "label3";
			label3.Text = "保温等级：";
			// 
			// m_lblInsulation
			// 
			m_lblInsulation.AutoSize = true;
			m_lblInsulation.Location = new System.Drawing.Point(90, 72);
			m_lblInsulation.Name = "m_lblInsulation";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(19, 96);
			label4.Name = "label4";
			label4.Text = "伴热等级：";
			// 
			// m_lblTracing
			// 
			m_lblTracing.AutoSize = true;
			m_lblTracing.Location = new System.Drawing.Point(90, 96);
			m_lblTracing.Name = "m_lblTracing";
			// 
			// m_btnSpecSelect
			// 
			m_btnSpecSelect.Location = new System.Drawing.Point(236, 43);
			m_btnSpecSelect.Name = "m_btnSpecSelect";
			m_btnSpecSelect.Size = new System.Drawing.Size(60, 23);
			m_btnSpecSelect.TabIndex = 1;
			m_btnSpecSelect.Text = "等级...";
			m_btnSpecSelect.UseVisualStyleBackColor = true;
			m_btnSpecSelect.Click += new System.EventHandler(this.button_SpecSelect_Click);
			// 
			// m_btnOK
			// 
			m_btnOK.Location = new System.Drawing.Point(19, 128);
			m_btnOK.Name = "m_btnOK";
			m_btnOK.Size = new System.Drawing.Size(63, 23);
			m_btnOK.TabIndex = 2;
			m_btnOK.Text = "确定";
			m_btnOK.UseVisualStyleBackColor = true;
			m_btnOK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// m_btnCancel
			// 
			m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			m_btnCancel.Location = new System.Drawing.Point(233, 128);
			m_btnCancel.Name = "m_btnCancel";
			m_btnCancel.Size = new System.Drawing.Size(63, 23);
			m_btnCancel.TabIndex = 3;
			m_btnCancel.Text = "取消";
			m_btnCancel.UseVisualStyleBackColor = true;
			m_btnCancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// PipeForm
			// 
			AcceptButton = m_btnOK;
			CancelButton = m_btnCancel;
			ClientSize = new System.Drawing.Size(312, 163);
			Controls.Add(label1);
			Controls.Add(m_txtName);
			Controls.Add(label2);
			Controls.Add(m_lbPipeSpec);
			Controls.Add(label3);
			Controls.Add(m_lblInsulation);
			Controls.Add(label4);
			Controls.Add(m_lblTracing);
			Controls.Add(m_btnSpecSelect);
			Controls.Add(m_btnOK);
			Controls.Add(m_btnCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "PipeForm";
			Text = "创建管道";
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Shows the pipe's current specs; PipeSpecification calls it after writing them.
		/// </summary>
		public void Init()
		{
			// Each of the three ids is looked up on its own; an id that finds no spec leaves its
			// label blank rather than failing.
			Spec	pspec									= SpecOperation.GetSpecById(m_pipe.Pspec);
			Spec	ispec									= SpecOperation.GetSpecById(m_pipe.Ispec);
			Spec	tspec									= SpecOperation.GetSpecById(m_pipe.Tspec);
			m_lbPipeSpec.Text								= pspec == null ? "" : SpecNameTrans.RemovePrefix(pspec.Name);
			m_lblInsulation.Text							= ispec == null ? "" : SpecNameTrans.RemovePrefix(ispec.Name);
			m_lblTracing.Text								= tspec == null ? "" : SpecNameTrans.RemovePrefix(tspec.Name);
		}

		private void button_SpecSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				PipeSpecification	frmPipeSpec				= new PipeSpecification(m_pipe, m_eModule, TranType.eCreate);
				frmPipeSpec.ShowDialog(this);
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex, ErrorManager.eAssert);
			}
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This blank-label test is the only check that a pipe spec was chosen; insulation
				// and tracing specs are not required.
				if (m_lbPipeSpec.Text == "")
				{
					MessageBox.Show("请选择管道等级！");
					return;
				}
				m_pipe.Name									= (string)m_txtName.GetPelretecText();
				// On failure the form stays open and the pipe keeps its name and specs, so the
				// user can press OK again.
				if (!CommonTransInterface.CreateNodeToParent(m_pipe, m_parent, true))
				{
					MessageBox.Show("本次创建失败，请重试!");
					return;
				}
				CommonTransInterface.ActiveNode(m_pipe);
				base.Close();
			}
			catch (Exception ex)
			{
				// Unlike a failed creation, an exception closes the form after the error message.
				ErrorManager.Error(ex.Message);
				MessageBox.Show("创建管道过程中出现错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				base.Close();
			}
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}
	}
}
