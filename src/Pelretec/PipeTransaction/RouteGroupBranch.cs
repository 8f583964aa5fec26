/*
 * Builds a group of parallel branches under one pipe in a single step. Init fills the bore column
 * from the pipe's spec and fills the connection-type list. On OK, each grid row that has a bore
 * becomes a GroupBranchParam paired with a new Branch carrying the pipe's three specs. Every param
 * shares the base head point, direction and connection type. RouteGroupBranchTrans settles the
 * base branch and the start points, all branches are created together through MultiCreateOperate,
 * and the same trans object is handed to NewGroupBranchForm for routing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.PipeTransaction
{
	/// <summary>
	/// 发散（成组布管）：在管道下一次建立一组平行分支。每行一个分支：名字、相对基准分支头的
	/// X/Y/Z 偏移、公称直径、是否基准；基准分支头的位置和方向、连接类型对整组有效。
	/// 确定后分支按 RouteGroupBranchTrans.SetStartPoint 定好头点建在管道下，再打开
	/// NewGroupBranchForm 沿基准分支布管。
	/// </summary>
	public class RouteGroupBranch : PelretecBaseForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridView m_gridBranch;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colX;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colY;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colZ;
		private System.Windows.Forms.DataGridViewComboBoxColumn m_colBore;
		private System.Windows.Forms.DataGridViewCheckBoxColumn m_colBase;
		private System.Windows.Forms.GroupBox groupBox1;
		private Pelretec.Design.DesignTransaction.SelectPointControl m_slpBase;
		private Pelretec.Design.DesignTransaction.SelectDirectionControl m_sldBase;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox m_cmbConnetType;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;

		/// <summary>
		/// Every branch made here is owned by this pipe and copies its Pspec, Ispec and Tspec.
		/// </summary>
		private Pipe		m_pipe;

		public RouteGroupBranch(NodeObject pipe)
		{
			InitializeComponent();
			m_pipe											= pipe as Pipe;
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
			m_gridBranch = new System.Windows.Forms.DataGridView();
			m_colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			m_colX = new System.Windows.Forms.DataGridViewTextBoxColumn();
			m_colY = new System.Windows.Forms.DataGridViewTextBoxColumn();
			m_colZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
			m_colBore = new System.Windows.Forms.DataGridViewComboBoxColumn();
			m_colBase = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			groupBox1 = new System.Windows.Forms.GroupBox();
			m_slpBase = new Pelretec.Design.DesignTransaction.SelectPointControl();
			m_sldBase = new Pelretec.Design.DesignTransaction.SelectDirectionControl();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			m_cmbConnetType = new System.Windows.Forms.ComboBox();
			m_btnOK = new System.Windows.Forms.Button();
			m_btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(m_gridBranch)).BeginInit();
			groupBox1.SuspendLayout();
			SuspendLayout();
			// 
			// m_gridBranch
			// 
			m_gridBranch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				m_colName, m_colX, m_colY, m_colZ, m_colBore, m_colBase});
			m_gridBranch.Location = new System.Drawing.Point(12, 12);
			m_gridBranch.Name = "m_gridBranch";
			m_gridBranch.Size = new System.Drawing.Size(470, 160);
			m_gridBranch.TabIndex = 0;
			m_colName.HeaderText = "名字";
			m_colName.Name = "m_colName";
			m_colX.HeaderText = "X偏移";
			m_colX.Name = "m_colX";
			m_colX.Width = 60;
			m_colY.HeaderText = "Y偏移";
			m_colY.Name = "m_colY";
			m_colY.Width = 60;
			m_colZ.HeaderText = "Z偏移";
			m_colZ.Name = "m_colZ";
			m_colZ.Width = 60;
			m_colBore.HeaderText = "公称直径";
			m_colBore.Name = "m_colBore";
			m_colBore.Width = 70;
			m_colBase.HeaderText = "基准";
			m_colBase.Name = "m_colBase";
			m_colBase.Width = 40;
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(m_slpBase);
			groupBox1.Controls.Add(label1);
			groupBox1.Controls.Add(m_sldBase);
			groupBox1.Location = new System.Drawing.Point(12, 178);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(312, 140);
			groupBox1.TabIndex = 1;
			groupBox1.TabStop = false;
			groupBox1.Text = "基准分支头";
			// 
			// m_slpBase
			// 
			m_slpBase.Location = new System.Drawing.Point(9, 16);
			m_slpBase.Name = "m_slpBase";
			m_slpBase.Size = new System.Drawing.Size(294, 92);
			m_slpBase.TabIndex = 0;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(9, 115);
			label1.Name = "label1";
			label1.Text = "方向：";
			// 
			// m_sldBase
			// 
			m_sldBase.Location = new System.Drawing.Point(81, 108);
			m_sldBase.Name = "m_sldBase";
			m_sldBase.Size = new System.Drawing.Size(222, 31);
			m_sldBase.TabIndex = 1;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(336, 184);
			label2.Name = "label2";
			label2.Text = "连接类型：";
			// 
			// m_cmbConnetType
			// 
			m_cmbConnetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_cmbConnetType.Location = new System.Drawing.Point(336, 202);
			m_cmbConnetType.Name = "m_cmbConnetType";
			m_cmbConnetType.Size = new System.Drawing.Size(146, 20);
			m_cmbConnetType.TabIndex = 2;
			// 
			// m_btnOK
			// 
			m_btnOK.Location = new System.Drawing.Point(336, 295);
			m_btnOK.Name = "m_btnOK";
			m_btnOK.Size = new System.Drawing.Size(63, 23);
			m_btnOK.TabIndex = 3;
			m_btnOK.Text = "确定";
			m_btnOK.UseVisualStyleBackColor = true;
			m_btnOK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// m_btnCancel
			// 
			m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			m_btnCancel.Location = new System.Drawing.Point(419, 295);
			m_btnCancel.Name = "m_btnCancel";
			m_btnCancel.Size = new System.Drawing.Size(63, 23);
			m_btnCancel.TabIndex = 4;
			m_btnCancel.Text = "取消";
			m_btnCancel.UseVisualStyleBackColor = true;
			m_btnCancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// RouteGroupBranch
			// 
			CancelButton = m_btnCancel;
			ClientSize = new System.Drawing.Size(494, 330);
			Controls.Add(m_gridBranch);
			Controls.Add(groupBox1);
			Controls.Add(label2);
			Controls.Add(m_cmbConnetType);
			Controls.Add(m_btnOK);
			Controls.Add(m_btnCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RouteGroupBranch";
			Text = "发散";
			((System.ComponentModel.ISupportInitialize)(m_gridBranch)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Bores come from the pipe's spec, connection types as in BranchForm for pipes.
		/// </summary>
		private void Init()
		{
			IList<string>	ltBore							= SpecOperation.GetAllBoreBySpec(m_pipe.Pspec);
			if (null != ltBore)
			{
				foreach (string szBore in ltBore)
				{
					m_colBore.Items.Add(szBore);
				}
			}
			foreach (string szItem in ConnectEndType.Instance.ConnectTypeForPIPE)
			{
				m_cmbConnetType.Items.Add(szItem);
			}
			if (m_cmbConnetType.Items.Count > 0)
			{
				m_cmbConnetType.SelectedIndex				= 0;
			}
			// The head direction starts as DX until the user picks another.
			m_sldBase.Value									= GeDirection3d.DX;
		}

		/// <summary>
		/// Blank or non-numeric cells count as 0.0, so an empty offset means no shift along that
		/// axis from the base head; e.g. null or "abc" gives 0.0 and "25" gives 25.
		/// </summary>
		private static double CellToDouble(object value)
		{
			double	dValue;
			if (value == null || !double.TryParse(value.ToString(), out dValue))
			{
				return 0.0;
			}
			return dValue;
		}

		/// <summary>
		/// One new branch a filled row; with no row marked base, the first row is the base.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			try
			{
				RouteGroupBranchTrans	trans				= new RouteGroupBranchTrans();
				string	szConnType							= ConnectEndType.Instance.GetShortDescription(m_cmbConnetType.Text);
				foreach (DataGridViewRow row in m_gridBranch.Rows)
				{
					// Rows with no bore are dropped, so a row holding only a name or offsets is
					// ignored without a message; the grid's uncommitted new row is skipped as
					// well.
					if (row.IsNewRow || row.Cells[m_colBore.Index].Value == null)
					{
						continue;
					}
					GroupBranchParam	param				= new GroupBranchParam();
					param.Name								= row.Cells[m_colName.Index].Value as string;
					param.XOffset							= CellToDouble(row.Cells[m_colX.Index].Value);
					param.YOffset							= CellToDouble(row.Cells[m_colY.Index].Value);
					param.ZOffset							= CellToDouble(row.Cells[m_colZ.Index].Value);
					// The bore cell holds a string taken from the spec's bore list, and it is
					// parsed back to a number here.
					param.Bore								= CellToDouble(row.Cells[m_colBore.Index].Value);
					param.ConnType							= szConnType;
					// true.Equals is false for both an unticked cell and a never-touched null
					// cell, so only ticked rows are marked as base.
					param.IsBaseBranch						= true.Equals(row.Cells[m_colBase.Index].Value);
					param.SpecId							= m_pipe.Pspec;
					param.IspecId							= m_pipe.Ispec;
					param.TspecId							= m_pipe.Tspec;
					param.Base								= m_slpBase.Point;
					param.Direction							= m_sldBase.Value;

					// The branch gets its owner and specs here but is not yet in the model; all of
					// the branches are created later in one batch.
					Branch	branch							= NodeObject.CreateInstance(PdmsTypeManager.BRAN) as Branch;
					branch.Owner							= m_pipe;
					branch.Name								= param.Name;
					branch.Pspec							= m_pipe.Pspec;
					branch.Ispec							= m_pipe.Ispec;
					branch.Tspec							= m_pipe.Tspec;
					param.Branch							= branch;
					trans.Add(param);
				}
				if (trans.ParamList.Count == 0)
				{
					MessageBox.Show("请输入分支！");
					return;
				}
				if (!trans.IsHasBaseBranch())
				{
					trans.BaseBranch.IsBaseBranch			= true;
				}
				// Start points are set only after a base branch is fixed, because each row's
				// offsets are measured from the base head, and the branches are then created with
				// their heads already placed.
				trans.SetStartPoint();

				MultiCreateOperate	createCmdList			= new MultiCreateOperate();
				foreach (GroupBranchParam param in trans.ParamList)
				{
					createCmdList.Add(param.Branch, m_pipe);
				}
				// If the batch creation fails, the form stays open with the grid intact so the
				// user can retry.
				if (!CommonTransInterface.CreateMultiNode(createCmdList))
				{
					MessageBox.Show("本次创建失败，请重试!");
					return;
				}
				CommonTransInterface.ActiveNode(trans.BaseBranch.Branch);
				NewGroupBranchForm	groupForm				= new NewGroupBranchForm(trans);
				// The routing form gets this form's owner, because this form closes right after.
				groupForm.Show(this.Owner);
				base.Close();
			}
			catch (Exception ex)
			{
				// Unlike a failed creation in PipeForm, an exception here leaves the form open.
				ErrorManager.Error(ex);
				MessageBox.Show("创建分支过程中出现错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}
	}
}
