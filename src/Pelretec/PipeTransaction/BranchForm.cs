/*
 * Runs a dialog that either creates a pipe branch under a Pipe or edits an existing branch,
 * including where its head and tail sit and what each end connects to. The constructor picks
 * create or modify setup; both fill the spec labels and the bore and connection-type lists, and
 * modify also loads the head and tail state from the branch. Head and tail share one set of point,
 * direction, bore and connect controls, so switching the radio saves the visible end into
 * m_parmHead or m_parmTail and loads the other. Choosing a "connect to" entry hides the dialog and
 * lets the user pick an object in the CAD editor, which then fills the controls. OK and Apply
 * build both ports from the two end records and commit the branch and the objects it connects to
 * in one ComboMultiTransaction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Forms;
using Pelretec.Graphics.EditorInput;
using Pelretec.Design;
using Pelretec.CommandUI;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using Pelretec.Design.Primitives;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
namespace Pelretec.PipeTransaction
{
	/// <summary>
	/// BranchForm 的摘要说明。
	/// </summary>
	public class BranchForm : PelretecBaseForm
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Pelretec.Forms.PelretecTextBox m_txtName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button m_branchAttr;
		private System.Windows.Forms.Button m_btnCE;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label m_lblTracing;
		private System.Windows.Forms.Label m_lblInsulation;
		private System.Windows.Forms.Label m_lbPipeSpec;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button m_btnSpecSelect;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Position of whichever end (head or tail) is currently shown; its value is copied into
		/// that end's BranchHTParm on save.
		/// </summary>
		private Pelretec.Design.DesignTransaction.SelectPointControl m_slpBranchHT;
		/// <summary>
		/// Filled from the ConnectEndType lists, plus any full description added when a loaded or
		/// picked port uses a type not yet listed; ends store the selected index, not the text.
		/// </summary>
		private System.Windows.Forms.ComboBox m_cmbConnetType;
		/// <summary>
		/// Bore strings from the pipe spec; the ports get double.Parse of the item text at each
		/// end's saved index, so every item must parse as a number.
		/// </summary>
		private System.Windows.Forms.ComboBox m_cmbBore;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Item text is mapped to a ConnectType by ConnectTypeTool.StringToEnum, and the index is
		/// saved per end, so renaming or reordering items changes both.
		/// </summary>
		private System.Windows.Forms.ComboBox m_cmbConnectTo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button m_btnApply;
		/// <summary>
		/// Direction of the shown end; a blank user input is saved as GeDirection3d.DOrigin, which
		/// later means "point at the other end".
		/// </summary>
		private Pelretec.Design.DesignTransaction.SelectDirectionControl m_sldBranchHT;
		/// <summary>
		/// Text shows the connected object's name or Id; Tag carries the object itself, which
		/// SaveBranchHTParm reads back as the end's Obj.
		/// </summary>
		private TextBox m_txtHTRef;
		private RadioButton m_radBranchTail;
		private RadioButton m_radBranchHead;
		/// <summary>
		/// Put into m_txtHTRef.Tag when "None" is chosen, in place of a connected object.
		/// </summary>
		private readonly ObjectId m_idEmpty = new ObjectId();
		/// <summary>
		/// In create mode this stays null until CreateBranch builds it; in modify mode it is a
		/// clone of m_OldBranch that receives all edits.
		/// </summary>
		private Pelretec.Design.Pipe.Branch		m_branch;
		/// <summary>
		/// The stored branch being edited; the transaction records it as the before-state and
		/// m_branch as the after-state.
		/// </summary>
		private Pelretec.Design.Pipe.Branch		m_OldBranch;
		/// <summary>
		/// Set only by CreateInit; SetPipeAttToBranch does nothing while it is null.
		/// </summary>
		private Pelretec.Design.Pipe.Pipe			m_parent;
		/// <summary>
		/// Chooses between the tray and pipe connection-type lists and marks tray branches with
		/// Purpose "TRAY".
		/// </summary>
		private PelretecEnum						m_eModule;
		/// <summary>
		/// Kept so repeated clicks reuse one attribute window while its handle exists.
		/// </summary>
		private BranchAttrForm		            m_attFrom;
		/// <summary>
		/// Fixed by the constructor; the CE button reloads a branch without changing it.
		/// </summary>
		private CREATEORMODIFY					m_eumCreateOrModify;


		/// <summary>
		/// Read by SetBranchProperty only in create mode; it is supplied from outside through the
		/// BranchAttr property.
		/// </summary>
		private BranchAttParm		m_parmBranchAttr;
		/// <summary>
		/// Pspec drives the bore list and the tube lookup; Ispec and Tspec only feed labels and
		/// ids.
		/// </summary>
		private BranchSpec			m_parmBranchSpec;

		//用户编辑标记
		private bool m_bUerChangedFlag;

		/// <summary>
		/// Saved state of the tail end while the head is shown; filled from the branch in modify
		/// mode or partly preset by CreateInit.
		/// </summary>
		private BranchHTParm		m_parmTail;
		/// <summary>
		/// Saved state of the head end while the tail is shown; the visible end is copied back into
		/// its record before ports are built.
		/// </summary>
		private BranchHTParm		m_parmHead;

		/// <summary>
		/// Controls must exist before either init runs, since both fill labels and combo boxes; an
		/// unknown flag hides the dialog after a message.
		/// </summary>
		public BranchForm(NodeObject Obj, PelretecEnum eModule, CREATEORMODIFY eFlag)
		{
			InitializeComponent();

			m_eumCreateOrModify = eFlag;

			m_eModule = eModule;
			switch (eFlag)
			{
				case CREATEORMODIFY.eCREATE:
					CreateInit(Obj);
					break;
				case CREATEORMODIFY.eMODIFY:
					ModifyInit(Obj);
					break;
				default:
					MessageBox.Show("创建界面时出错，请重试!");
					Visible = false;
					break;
			}
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Only the head radio has a CheckedChanged handler, but because both radios share
		/// groupBox2, every switch between them changes the head radio's Checked and fires it.
		/// Selection changes on the connect-to combo are wired separately from its Click, which
		/// together gate the CAD pick.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BranchForm));
			label1 = new System.Windows.Forms.Label();
			m_branchAttr = new System.Windows.Forms.Button();
			m_btnCE = new System.Windows.Forms.Button();
			m_btnOK = new System.Windows.Forms.Button();
			m_btnCancel = new System.Windows.Forms.Button();
			label4 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			m_lblTracing = new System.Windows.Forms.Label();
			m_lblInsulation = new System.Windows.Forms.Label();
			m_lbPipeSpec = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			m_txtName = new Pelretec.Forms.PelretecTextBox();
			m_btnSpecSelect = new System.Windows.Forms.Button();
			groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox2 = new System.Windows.Forms.GroupBox();
			m_radBranchTail = new System.Windows.Forms.RadioButton();
			m_radBranchHead = new System.Windows.Forms.RadioButton();
			m_txtHTRef = new System.Windows.Forms.TextBox();
			m_sldBranchHT = new Pelretec.Design.DesignTransaction.SelectDirectionControl();
			m_cmbConnectTo = new System.Windows.Forms.ComboBox();
			label5 = new System.Windows.Forms.Label();
			m_cmbConnetType = new System.Windows.Forms.ComboBox();
			m_slpBranchHT = new Pelretec.Design.DesignTransaction.SelectPointControl();
			m_cmbBore = new System.Windows.Forms.ComboBox();
			label7 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			label9 = new System.Windows.Forms.Label();
			m_btnApply = new System.Windows.Forms.Button();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(19, 17);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(41, 12);
			label1.TabIndex = 0;
			label1.Text = "名字：";
			// 
			// m_branchAttr
			// 
			m_branchAttr.Location = new System.Drawing.Point(254, 10);
			m_branchAttr.Name = "m_branchAttr";
			m_branchAttr.Size = new System.Drawing.Size(62, 23);
			m_branchAttr.TabIndex = 1;
			m_branchAttr.Text = "分支属性";
			m_branchAttr.UseVisualStyleBackColor = true;
			m_branchAttr.Click += new System.EventHandler(this.button_Attr_Click);
			// 
			// m_btnCE
			// 
			m_btnCE.Location = new System.Drawing.Point(193, 10);
			m_btnCE.Name = "m_btnCE";
			m_btnCE.Size = new System.Drawing.Size(60, 23);
			m_btnCE.TabIndex = 2;
			m_btnCE.Text = "CE";
			m_btnCE.UseVisualStyleBackColor = true;
			m_btnCE.Click += new System.EventHandler(this.m_btnCE_Click);
			// 
			// m_btnOK
			// 
			m_btnOK.Location = new System.Drawing.Point(12, 398);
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
			m_btnCancel.Location = new System.Drawing.Point(135, 398);
			m_btnCancel.Name = "m_btnCancel";
			m_btnCancel.Size = new System.Drawing.Size(63, 23);
			m_btnCancel.TabIndex = 4;
			m_btnCancel.Text = "取消";
			m_btnCancel.UseVisualStyleBackColor = true;
			m_btnCancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(7, 67);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(65, 12);
			label4.TabIndex = 5;
			label4.Text = "伴热等级：";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(7, 44);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(65, 12);
			label3.TabIndex = 6;
			label3.Text = "保温等级：";
			// 
			// m_lblTracing
			// 
			m_lblTracing.AutoSize = true;
			m_lblTracing.Location = new System.Drawing.Point(78, 67);
			m_lblTracing.Name = "m_lblTracing";
			m_lblTracing.Size = new System.Drawing.Size(0, 12);
			m_lblTracing.TabIndex = 7;
			// 
			// m_lblInsulation
			// 
			m_lblInsulation.AutoSize = true;
			m_lblInsulation.Location = new System.Drawing.Point(78, 44);
			m_lblInsulation.Name = "m_lblInsulation";
			m_lblInsulation.Size = new System.Drawing.Size(0, 12);
			m_lblInsulation.TabIndex = 8;
			// 
			// m_lbPipeSpec
			// 
			m_lbPipeSpec.AutoSize = true;
			m_lbPipeSpec.Location = new System.Drawing.Point(78, 20);
			m_lbPipeSpec.Name = "m_lbPipeSpec";
			m_lbPipeSpec.Size = new System.Drawing.Size(0, 12);
			m_lbPipeSpec.TabIndex = 9;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(7, 20);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(65, 12);
			label2.TabIndex = 10;
			label2.Text = "管道等级：";
			// 
			// m_txtName
			// 
			m_txtName.AcceptsReturn = true;
			m_txtName.InputType = Pelretec.Forms.TextType.eText;
			m_txtName.Location = new System.Drawing.Point(66, 12);
			m_txtName.Name = "m_txtName";
			m_txtName.Size = new System.Drawing.Size(122, 21);
			m_txtName.TabIndex = 11;
			m_txtName.Text = "unset";
			// 
			// m_btnSpecSelect
			// 
			m_btnSpecSelect.Location = new System.Drawing.Point(181, 12);
			m_btnSpecSelect.Name = "m_btnSpecSelect";
			m_btnSpecSelect.Size = new System.Drawing.Size(123, 23);
			m_btnSpecSelect.TabIndex = 12;
			m_btnSpecSelect.Text = "选择等级";
			m_btnSpecSelect.UseVisualStyleBackColor = true;
			m_btnSpecSelect.Click += new System.EventHandler(this.button_SpecSelect_Click);
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(m_btnSpecSelect);
			groupBox1.Controls.Add(label4);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(m_lbPipeSpec);
			groupBox1.Controls.Add(m_lblTracing);
			groupBox1.Controls.Add(m_lblInsulation);
			groupBox1.Location = new System.Drawing.Point(12, 43);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(309, 88);
			groupBox1.TabIndex = 13;
			groupBox1.TabStop = false;
			groupBox1.Text = "等级设置";
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(m_radBranchTail);
			groupBox2.Controls.Add(m_radBranchHead);
			groupBox2.Controls.Add(m_txtHTRef);
			groupBox2.Controls.Add(m_sldBranchHT);
			groupBox2.Controls.Add(m_cmbConnectTo);
			groupBox2.Controls.Add(label5);
			groupBox2.Controls.Add(m_cmbConnetType);
			groupBox2.Controls.Add(m_slpBranchHT);
			groupBox2.Controls.Add(m_cmbBore);
			groupBox2.Controls.Add(label7);
			groupBox2.Controls.Add(label8);
			groupBox2.Controls.Add(label9);
			groupBox2.Location = new System.Drawing.Point(12, 142);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(309, 246);
			groupBox2.TabIndex = 14;
			groupBox2.TabStop = false;
			groupBox2.Text = "分支头尾设置";
			// 
			// m_radBranchTail
			// 
			m_radBranchTail.AutoSize = true;
			m_radBranchTail.Location = new System.Drawing.Point(174, 14);
			m_radBranchTail.Name = "m_radBranchTail";
			m_radBranchTail.Size = new System.Drawing.Size(59, 16);
			m_radBranchTail.TabIndex = 15;
			m_radBranchTail.TabStop = true;
			m_radBranchTail.Text = "分支尾";
			m_radBranchTail.UseVisualStyleBackColor = true;
			// 
			// m_radBranchHead
			// 
			m_radBranchHead.AutoSize = true;
			m_radBranchHead.Checked = true;
			m_radBranchHead.Location = new System.Drawing.Point(81, 14);
			m_radBranchHead.Name = "m_radBranchHead";
			m_radBranchHead.Size = new System.Drawing.Size(59, 16);
			m_radBranchHead.TabIndex = 16;
			m_radBranchHead.TabStop = true;
			m_radBranchHead.Text = "分支头";
			m_radBranchHead.UseVisualStyleBackColor = true;
			m_radBranchHead.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// m_txtHTRef
			// 
			m_txtHTRef.Enabled = false;
			m_txtHTRef.Location = new System.Drawing.Point(191, 35);
			m_txtHTRef.Name = "m_txtHTRef";
			m_txtHTRef.Size = new System.Drawing.Size(112, 21);
			m_txtHTRef.TabIndex = 17;
			m_txtHTRef.Text = "None";
			// 
			// m_sldBranchHT
			// 
			m_sldBranchHT.DirIsLock = false;
			m_sldBranchHT.Location = new System.Drawing.Point(81, 163);
			m_sldBranchHT.Name = "m_sldBranchHT";
			m_sldBranchHT.Size = new System.Drawing.Size(222, 31);
			m_sldBranchHT.TabIndex = 18;
			// 
			// m_cmbConnectTo
			// 
			m_cmbConnectTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_cmbConnectTo.FormattingEnabled = true;
			m_cmbConnectTo.Items.AddRange(new object[] {
            "自定义",
            "分支头",
            "分支尾",
            "三通",
            "管嘴",
            "第一个管件",
            "最后一个管件",
            "其它管件"});
			m_cmbConnectTo.Location = new System.Drawing.Point(63, 36);
			m_cmbConnectTo.Name = "m_cmbConnectTo";
			m_cmbConnectTo.Size = new System.Drawing.Size(124, 20);
			m_cmbConnectTo.TabIndex = 19;
			m_cmbConnectTo.SelectedIndexChanged += new System.EventHandler(this.m_cmbConnectTo_SelChanged);
			m_cmbConnectTo.Click += new System.EventHandler(this.m_cmbConnectTo_Click);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(7, 42);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(53, 12);
			label5.TabIndex = 20;
			label5.Text = "连接到：";
			// 
			// m_cmbConnetType
			// 
			m_cmbConnetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_cmbConnetType.FormattingEnabled = true;
			m_cmbConnetType.Location = new System.Drawing.Point(84, 220);
			m_cmbConnetType.Name = "m_cmbConnetType";
			m_cmbConnetType.Size = new System.Drawing.Size(219, 20);
			m_cmbConnetType.TabIndex = 21;
			// 
			// m_slpBranchHT
			// 
			m_slpBranchHT.Location = new System.Drawing.Point(9, 65);
			m_slpBranchHT.Name = "m_slpBranchHT";
			m_slpBranchHT.Size = new System.Drawing.Size(294, 92);
			m_slpBranchHT.TabIndex = 22;
			m_slpBranchHT.XIsLock = false;
			m_slpBranchHT.YIsLock = false;
			m_slpBranchHT.ZIsLock = false;
			// 
			// m_cmbBore
			// 
			m_cmbBore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_cmbBore.FormattingEnabled = true;
			m_cmbBore.Location = new System.Drawing.Point(84, 194);
			m_cmbBore.Name = "m_cmbBore";
			m_cmbBore.Size = new System.Drawing.Size(219, 20);
			m_cmbBore.TabIndex = 23;
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(9, 225);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(65, 12);
			label7.TabIndex = 24;
			label7.Text = "连接类型：";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(8, 172);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(65, 12);
			label8.TabIndex = 25;
			label8.Text = "方    向：";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(8, 199);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(65, 12);
			label9.TabIndex = 26;
			label9.Text = "公称直径：";
			// 
			// m_btnApply
			// 
			m_btnApply.Location = new System.Drawing.Point(258, 398);
			m_btnApply.Name = "m_btnApply";
			m_btnApply.Size = new System.Drawing.Size(63, 23);
			m_btnApply.TabIndex = 27;
			m_btnApply.Text = "应用";
			m_btnApply.UseVisualStyleBackColor = true;
			m_btnApply.Click += new System.EventHandler(this.m_btnApply_Click);
			// 
			// BranchForm
			// 
			AcceptButton = m_btnOK;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			CancelButton = m_btnCancel;
			ClientSize = new System.Drawing.Size(333, 431);
			Controls.Add(m_btnApply);
			Controls.Add(groupBox2);
			Controls.Add(groupBox1);
			Controls.Add(m_btnCancel);
			Controls.Add(m_btnOK);
			Controls.Add(m_branchAttr);
			Controls.Add(m_btnCE);
			Controls.Add(label1);
			Controls.Add(m_txtName);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			KeyPreview = true;
			MaximizeBox = false;
			Name = "BranchForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "分支";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion
		#endregion

		/// <summary>
		/// Reads the owner as a Pipe and seeds the three specs from it; m_branch is left null, so
		/// options that need an existing branch refuse to run in this mode.
		/// </summary>
		private void CreateInit(NodeObject owner)
		{
			Text											= "创建分支";
			m_parent										= owner as Pipe;
			m_parmBranchSpec.Pspec							= SpecOperation.GetSpecById(m_parent.Pspec);
			m_parmBranchSpec.Ispec							= SpecOperation.GetSpecById(m_parent.Ispec);
			m_parmBranchSpec.Tspec							= SpecOperation.GetSpecById(m_parent.Tspec);
			// The head is shown first with direction +X, while the tail record is preset to -X, so
			// an end the user never edits still has a direction and skips the DOrigin fallback in
			// CreateBranch.
			m_sldBranchHT.Value										= Pelretec.Graphics.GeometricProcessor.GeDirection3d.DX;
			m_parmTail.direction = -Pelretec.Graphics.GeometricProcessor.GeDirection3d.DX;
			m_parmTail.nameRef = "None";

			// CE only makes sense for an existing branch, so the attribute button is widened into
			// its place.
			m_btnCE.Visible									= false;
			m_branchAttr.Location							= new System.Drawing.Point(193, 10);
			m_branchAttr.Size								= new System.Drawing.Size(123, 23);
			InitSpec();
			InitBranchBore();
			InitBranchConnetType();
		}
		/// <summary>
		/// Also reached from the CE button, so it must rebuild all state from the given branch
		/// rather than add to it.
		/// </summary>
		private void ModifyInit(NodeObject Obj)
		{
			Text											= "修改分支";
			m_OldBranch =Obj as Branch;
			// Edits go to a clone so the stored branch stays unchanged until the transaction
			// commits.
			m_branch = m_OldBranch.Clone() as Branch;
			m_txtName.Text									= m_OldBranch.Name;
			m_parmBranchSpec.Pspec							= SpecOperation.GetSpecById(m_branch.Pspec);
			m_parmBranchSpec.Ispec							= SpecOperation.GetSpecById(m_branch.Ispec);
			m_parmBranchSpec.Tspec							= SpecOperation.GetSpecById(m_branch.Tspec);
			InitSpec();
			InitBranchBore();
			InitBranchConnetType();
			InintHTParmByBranch();
		}

		/// <summary>
		/// 把父节点的属性赋给分支
		/// </summary>
		private void SetPipeAttToBranch()
		{
			// Copies the parent pipe's attributes onto the new branch; SetBranchProperty runs
			// afterwards and overwrites the specs and, in create mode, the attributes with the
			// form's values.
			if (m_parent == null)
			{
				return;
			}
			m_branch.Owner									= m_parent;
			m_branch.Pspec									= m_parent.Pspec;
			m_branch.Ispec									= m_parent.Ispec;
			m_branch.Tspec									= m_parent.Tspec;
			m_branch.Dscode									= m_parent.Dscode;
			m_branch.Inschedule								= m_parent.Inschedule;
			m_branch.Ptspec									= m_parent.Ptspec;
			m_branch.Duty									= m_parent.Duty;
			m_branch.Matref									= m_parent.Matref;
			m_branch.Fluref									= m_parent.Fluref;
			m_branch.Casref									= m_parent.Casref;
			m_branch.Temperature							= m_parent.Temperature;
			m_branch.Pressure								= m_parent.Pressure;
			m_branch.Ccentre								= m_parent.Ccentre;
			m_branch.Cclass									= m_parent.Cclass;
			m_branch.Safclass								= m_parent.Safclass;
			m_branch.Erection								= m_parent.Erection;
			m_branch.Linetype								= m_parent.Linetype;
			m_branch.Shop									= m_parent.Shop;
			m_branch.Built									= m_parent.Built;
		}

		/// <summary>
		/// Each label is only written when its spec is non-null, so a missing spec leaves the
		/// previous text in place; an empty pipe-spec label later blocks OK and Apply.
		/// </summary>
		public void InitSpec()
		{
			if (m_parmBranchSpec.Pspec != null)
			{
				m_lbPipeSpec.Text							= SpecNameTrans.RemovePrefix(m_parmBranchSpec.Pspec.Name);
			}
			if (m_parmBranchSpec.Ispec != null)
			{
				m_lblInsulation.Text						= SpecNameTrans.RemovePrefix(m_parmBranchSpec.Ispec.Name);
			}
			if (m_parmBranchSpec.Tspec != null)
			{
				m_lblTracing.Text							= SpecNameTrans.RemovePrefix(m_parmBranchSpec.Tspec.Name);
			}
		}

		/// <summary>
		/// Rebuilds the bore list from the current pipe spec and selects the first bore; a null
		/// list from the spec leaves the combo empty with nothing selected.
		/// </summary>
		private void InitBranchBore()
		{
			m_cmbBore.Items.Clear();
			IList<string>	ltBore							= SpecOperation.GetAllBoreBySpec(m_parmBranchSpec.Pspec);
            if (null != ltBore)
            {
                foreach (string bore in ltBore)
                {
                    this.m_cmbBore.Items.Add(bore.Trim());
                }
            }
			if (m_cmbBore.Items.Count > 0)
			{
				m_cmbBore.SelectedIndex						= 0;
			}
		}

		/// <summary>
		/// Tray branches get the tray connection types and everything else the pipe types.
		/// </summary>
		private void InitBranchConnetType()
		{
			m_cmbConnetType.Items.Clear();
			if (m_eModule == PelretecEnum.ePIPE_TRAYS)
			{
				foreach (string szItem in ConnectEndType.Instance.ConnectTypeForTRAY)
				{
					m_cmbConnetType.Items.Add(szItem);
				}
			}
			else
			{
				foreach (string szItem in ConnectEndType.Instance.ConnectTypeForPIPE)
				{
					m_cmbConnetType.Items.Add(szItem);
				}
			}
			// Assumes the chosen list has at least one entry.
			m_cmbConnetType.SelectedIndex				= 0;
		}

		/// <summary>
		/// Attribute values used when a branch is created; get and set go straight to the field.
		/// </summary>
		public BranchAttParm BranchAttr
		{
			get
			{
				return m_parmBranchAttr;
			}
			set
			{
				m_parmBranchAttr							= value;
			}
		}

		/// <summary>
		/// Spec set shown in the labels and written to the branch by SetBranchProperty.
		/// </summary>
		public BranchSpec BranSpec
		{
			get
			{
				return m_parmBranchSpec;
			}
			set
			{
				m_parmBranchSpec							= value;
			}
		}

		/// <summary>
		/// Any exception is logged and reported with a create- or modify-specific message.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			try
			{
				switch (m_eumCreateOrModify)
				{
					case CREATEORMODIFY.eCREATE:
						CreateBranch();
						break;
					case CREATEORMODIFY.eMODIFY:
						ModifyBranch();
						break;
					default:
						return;
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex.Message);
				string	szOPType;
				if (m_eumCreateOrModify == CREATEORMODIFY.eCREATE)
				{
					szOPType									= "创建分支过程中出现错误！";
				}
				else
				{
					szOPType									= "修改分支过程中出现错误！";
				}
				MessageBox.Show(szOPType, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
                // The dialog closes in every case, including after an error or after an empty spec
                // label made the create or modify step return early.
                base.Close();
			}
		}

		/// <summary>
		/// Reloads the dialog for the active branch, or for the owner when a pipe component is
		/// active; the mode flag is unchanged.
		/// </summary>
		private void m_btnCE_Click(object sender, System.EventArgs e)
		{
			NodeObject	nodeObj								= Pelretec.FrameWork.Application.Instance().ActiveObject;
			if (nodeObj is Branch)
			{
				ModifyInit(nodeObj);
				return;
			}
			else if (nodeObj is PipeComponent)
			{
				ModifyInit(nodeObj.Owner);
				return;
			}
			else
			{
				MessageBox.Show("请选择一个分支！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
            base.Close();
		}

		/// <summary>
		/// A new attribute form is built when none exists or its handle is gone, then shown
		/// modeless and owned by this dialog.
		/// </summary>
		private void button_Attr_Click(object sender, System.EventArgs e)
		{
			if ((m_attFrom == null) || !m_attFrom.IsHandleCreated)
			{
				m_attFrom									= new BranchAttrForm(m_branch);
			}
			if (!m_attFrom.Visible)
			{
				m_attFrom.Show(this);
			}
		}

		/// <summary>
		/// The bore text is remembered because choosing a spec refills the bore list.
		/// </summary>
		private void button_SpecSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				string	szOldBore								= m_cmbBore.Text;
				BranchSpecification	frmBranSpec					= new BranchSpecification(m_branch, m_eModule, this);
				if (frmBranSpec.ShowDialog(this) == DialogResult.OK)
				{
					this.InitBranchBore();
					// FindString matches the first item starting with the text, so "10" could
					// select "100" if it comes first; no match falls back to the first bore.
					int	iLoc									= this.m_cmbBore.FindString(szOldBore);
					if (m_cmbBore.Items.Count > 0)
					{
						m_cmbBore.SelectedIndex					= iLoc < 0 ? 0 : iLoc;
					}
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex, ErrorManager.eAssert);
			}
		}

		private void SetBranchProperty()
		{
			// An empty spec label ends this method, and CreateBranch/ModifyBranch stop after it.
			if (m_lbPipeSpec.Text == "")
			{
				MessageBox.Show("请选择分支等级！");
				return;
			}
			// Tray branches are marked through Purpose; pipe branches keep whatever Purpose they
			// had.
			if (m_eModule == PelretecEnum.ePIPE_TRAYS)
			{
				m_branch.Purpose							= "TRAY";
			}
			m_branch.Name									= (string)m_txtName.GetPelretecText();
			// A missing spec is stored as a null id rather than skipped, clearing any earlier
			// value.
			m_branch.Pspec									= m_parmBranchSpec.Pspec == null ? null : m_parmBranchSpec.Pspec.Id;
			m_branch.Ispec									= m_parmBranchSpec.Ispec == null ? null : m_parmBranchSpec.Ispec.Id;
			m_branch.Tspec									= m_parmBranchSpec.Tspec == null ? null : m_parmBranchSpec.Tspec.Id;
			// Only a new branch takes the attribute set; in modify mode the clone keeps its own
			// attributes.
			if (m_eumCreateOrModify == CREATEORMODIFY.eCREATE)
			{
				m_branch.Dscode								= m_parmBranchAttr.designCode;
				m_branch.Inschedule							= m_parmBranchAttr.schedule;
				m_branch.Ptspec								= m_parmBranchAttr.paintSepc;
				m_branch.Duty								= m_parmBranchAttr.pipeDuty;
				m_branch.Matref								= m_parmBranchAttr.materialRef;
				m_branch.Fluref								= m_parmBranchAttr.fluidRef;
				m_branch.Casref								= m_parmBranchAttr.caseRef;
				m_branch.Temperature						= m_parmBranchAttr.temperature;
				m_branch.Pressure							= m_parmBranchAttr.pressure;
				m_branch.Ccentre							= m_parmBranchAttr.costCentre;
				m_branch.Cclass								= m_parmBranchAttr.costClass;
				m_branch.Safclass							= m_parmBranchAttr.safetyClass;
				m_branch.Erection							= m_parmBranchAttr.erection;
				m_branch.Flowdirection						= m_parmBranchAttr.flowDirection;
				m_branch.Linetype							= m_parmBranchAttr.lineType;
				m_branch.Shop								= m_parmBranchAttr.shop;
				m_branch.Built								= m_parmBranchAttr.built;
			}
		}

		/// <summary>
		/// Same as OK but keeps the dialog open; an exception still closes it.
		/// </summary>
		private void m_btnApply_Click(object sender, System.EventArgs e)
		{
			try
			{
				switch (m_eumCreateOrModify)
				{
					case CREATEORMODIFY.eCREATE:
						CreateBranch();
						break;
					case CREATEORMODIFY.eMODIFY:
						ModifyBranch();
						// After a modify, the stored branch is re-read by Id and cloned again so
						// the next Apply starts from the committed state, and the end records are
						// reloaded from it.
						m_OldBranch								= m_OldBranch.Accessor.Get(m_OldBranch.Id) as Branch;
						m_branch								= m_OldBranch.Clone() as Branch;
						InintHTParmByBranch();
						break;
					default:
						return;
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex.Message);
				string	szOPType;
				if (m_eumCreateOrModify == CREATEORMODIFY.eCREATE)
				{
					szOPType									= "创建分支过程中出现错误！";
				}
				else
				{
					szOPType									= "修改分支过程中出现错误！";
				}
				MessageBox.Show(szOPType, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			    base.Close();
			}
		}

		/// <summary>
		/// Builds a fresh branch, fills its attributes, sets head and tail ports from the two end
		/// records, picks a tube, and commits creation plus any connection changes together.
		/// </summary>
		private void CreateBranch()
		{
			m_branch										= NodeObject.CreateInstance(PdmsTypeManager.BRAN) as Branch;
			SetPipeAttToBranch();
			SetBranchProperty();
			// SetBranchProperty only returns on an empty spec label, so the check is repeated here
			// to stop the create.
			if (m_lbPipeSpec.Text == "")
			{
				return;
			}
			GmPPoint	headPP								= m_branch.GetBranchHeadPort();
			GmPPoint	tailPP								= m_branch.GetBranchTailPort();

			// The shown end lives only in the controls; the other end was saved at the last radio
			// switch or preset, so only the visible one needs saving now.
			if (m_radBranchHead.Checked)
			{
				SaveBranchHTParm(ref m_parmHead);
			}
			else
			{
				SaveBranchHTParm(ref m_parmTail);
			}
			// A DOrigin direction points at the other end: head at (0,0,0) and tail at (0,0,5)
			// give the head +Z, and if the tail is also DOrigin it then gets -Z.
			if (m_parmHead.direction.IsEqualTo(GeDirection3d.DOrigin))
			{
				m_parmHead.direction = (m_parmTail.position - m_parmHead.position).Direction;
			}
			headPP.Axis = new GeAxis3d(m_parmHead.position, m_parmHead.direction);
			// Bore and connection type come from the combo items at the saved indexes; an index of
			// -1 here makes the item lookup throw.
			headPP.Bore = double.Parse(m_cmbBore.Items[m_parmHead.indexBore].ToString());
			headPP.ConnectionType = ConnectEndType.Instance.GetShortDescription(m_cmbConnetType.Items[m_parmHead.indexConnectType].ToString());
			m_branch.SetBranchHeadPort(headPP);

			if (m_parmTail.direction.IsEqualTo(GeDirection3d.DOrigin))
			{
				m_parmTail.direction = (m_parmHead.position - m_parmTail.position).Direction;
			}
			tailPP.Axis = new GeAxis3d(m_parmTail.position, m_parmTail.direction);
			tailPP.Bore = double.Parse(m_cmbBore.Items[m_parmTail.indexBore].ToString());
			tailPP.ConnectionType = ConnectEndType.Instance.GetShortDescription(m_cmbConnetType.Items[m_parmTail.indexConnectType].ToString());
			m_branch.SetBranchTailPort(tailPP);

			// 取下任意管件
			SpcoSelectTrans		spcoSelect					= new SpcoSelectTrans(m_branch.Pspec, "TUBE", headPP.Bore);
			// The tube component is looked up by pipe spec and head bore; when none is found,
			// Hstube is left as it was.
			Spco				branchTubeSpec				= spcoSelect.Select(false);
			if (branchTubeSpec != null)
			{
				m_branch.Hstube								= branchTubeSpec.Id;
			}
			// The new branch and the connected objects are committed together, so a failure leaves
			// none of them changed.
			ComboMultiTransaction	trans					= new ComboMultiTransaction();
			trans.AddCreated(m_branch, m_parent);
			NodeObject				obj;
			if (m_parmHead.Obj != null)
			{
				// The connection is made on a clone of the target, and the transaction records the
				// original as before-state and the clone as after-state.
				obj										= m_parmHead.Obj.Clone() as NodeObject;
                m_branch.GetBranchHead().ConnectTo(obj, null);
				trans.AddModify(m_parmHead.Obj, obj);
			}
			
			if (m_parmTail.Obj != null)
			{
				obj										= m_parmTail.Obj.Clone() as NodeObject;
                m_branch.GetBranchTail().ConnectTo(obj, null);
				trans.AddModify(m_parmTail.Obj, obj);
			}

			// On failure a message is shown and the new branch is not activated.
			if (!CommonTransInterface.ComboMultiTrans(trans))
			{
				MessageBox.Show("本次创建失败，请重试!");
				return;
			}
			CommonTransInterface.ActiveNode(m_branch);
		}

		/// <summary>
		/// Applies the form to the cloned branch, rewires each end from the object it is connected
		/// to now to the chosen one, and commits these changes with the branch edit.
		/// </summary>
		private void ModifyBranch()
		{
			NodeObject					oldConnObj			= null;
			NodeObject					newConnObj			= null;
			ComboMultiTransaction		trans				= new ComboMultiTransaction();
			SetBranchProperty();
			if (m_lbPipeSpec.Text == "")
			{
				return;
			}
			GmPPoint					headPP				= m_branch.GetBranchHeadPort();
			GmPPoint					tailPP				= m_branch.GetBranchTailPort();
			// As in CreateBranch, the visible end must be saved before both records are used.
			if (m_radBranchHead.Checked)
			{
				SaveBranchHTParm(ref m_parmHead);
			}
			else
			{
				SaveBranchHTParm(ref m_parmTail);
			}
			if (m_parmHead.direction.IsEqualTo(GeDirection3d.DOrigin))
			{
				m_parmHead.direction = (m_parmTail.position - m_parmHead.position).Direction;
			}
			headPP.Axis = new GeAxis3d(m_parmHead.position, m_parmHead.direction);
			headPP.Bore = double.Parse(m_cmbBore.Items[m_parmHead.indexBore].ToString());
			headPP.ConnectionType = ConnectEndType.Instance.GetShortDescription(m_cmbConnetType.Items[m_parmHead.indexConnectType].ToString());
			m_branch.SetBranchHeadPort(headPP);

			// The head's Cref is its current connection; a clone of it is the one to disconnect.
			NodeObject					branHead			= m_branch.Accessor.Get(m_branch.GetBranchHead().Cref);
			if (branHead != null)
			{
				oldConnObj									= branHead.Clone() as NodeObject;
			}
			if (m_parmHead.Obj != null)
			{
				newConnObj									= m_parmHead.Obj.Clone() as NodeObject;
			}
            // ConnectTo gets the new and the old connection as clones, so only the transaction
            // writes the stored objects.
            m_branch.GetBranchHead().ConnectTo(newConnObj, oldConnObj);
			// Different old and new objects record both changes; the same Id, or only a new one,
			// records just the new; only an old one records just its disconnection.
			if (oldConnObj != null && newConnObj != null && oldConnObj.Id != newConnObj.Id)
			{
				trans.AddModify(m_parmHead.Obj, newConnObj, false);
				trans.AddModify(branHead, oldConnObj, false);
			}
			else if (newConnObj != null)
			{
				trans.AddModify(m_parmHead.Obj, newConnObj, false);
			}
			else if (oldConnObj != null)
			{
				trans.AddModify(branHead, oldConnObj, false);
			}
			if (m_parmTail.direction.IsEqualTo(GeDirection3d.DOrigin))
			{
				m_parmTail.direction = (m_parmHead.position - m_parmTail.position).Direction;
			}
			tailPP.Axis = new GeAxis3d(m_parmTail.position, m_parmTail.direction);
			tailPP.Bore = double.Parse(m_cmbBore.Items[m_parmTail.indexBore].ToString());
			tailPP.ConnectionType = ConnectEndType.Instance.GetShortDescription(m_cmbConnetType.Items[m_parmTail.indexConnectType].ToString());
			m_branch.SetBranchTailPort(tailPP);
			// Cleared so the tail step does not reuse the head's objects.
			oldConnObj										= null;
			newConnObj										= null;
			NodeObject					branTail			= m_branch.Accessor.Get(m_branch.GetBranchTail().Cref);
			if (branTail != null)
			{
				oldConnObj									= branTail.Clone() as NodeObject;
			}
			if (m_parmTail.Obj != null)
			{
				newConnObj									= m_parmTail.Obj.Clone() as NodeObject;	
			}
            m_branch.GetBranchTail().ConnectTo(newConnObj, oldConnObj);
			if (oldConnObj != null && newConnObj != null && oldConnObj.Id != newConnObj.Id)
			{
				trans.AddModify(m_parmTail.Obj, newConnObj, false);
				trans.AddModify(branTail, oldConnObj, false);
			}
			else if (newConnObj != null)
			{
				trans.AddModify(m_parmTail.Obj, newConnObj, false);
			}
			else if (oldConnObj != null)
			{
				trans.AddModify(branTail, oldConnObj, false);
			}
			// 取下任意管件
			SpcoSelectTrans		spcoSelect					= new SpcoSelectTrans(m_branch.Pspec, "TUBE", headPP.Bore);
			// Unlike create, a spec with no matching tube clears Hstube.
			Spco				branchTubeSpec				= spcoSelect.Select(false);
			if (branchTubeSpec != null)
			{
				m_branch.Hstube								= branchTubeSpec.Id;
			}
			else
			{
				m_branch.Hstube								= null;
			}
			// The branch edit itself is added last, with the stored branch as before-state.
			trans.AddModify(m_OldBranch, m_branch, true);
			if (!CommonTransInterface.ComboMultiTrans(trans))
			{
				MessageBox.Show("本次修改失败，请重试!");
			}
		}
		#region 未实现部分
		private void m_sldBranchHT_MouseDown(object sender, System.EventArgs e)
		{
			m_sldBranchHT.BasePoint						= m_slpBranchHT.Point;
		}

		private void m_btnBranchIspec_Click(object sender, System.EventArgs e)
		{

		}

		private void m_btnBranchTspec_Click(object sender, System.EventArgs e)
		{

		}
		#endregion

		/// <summary>
		/// Only a click on the combo allows its next selection change to start a CAD pick; changes
		/// made by code leave the flag as it is.
		/// </summary>
		private void m_cmbConnectTo_Click(object sender, System.EventArgs e)
		{
			m_bUerChangedFlag							= true;
		}

		private void m_cmbConnectTo_SelChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Without the flag, selections set while loading an end would open a CAD pick.
				if (!m_bUerChangedFlag)
				{
					return;
				}
				SelObjectFromCAD();
			}
			catch (Exception ex)
			{
				MessageBox.Show("在连接分支头尾时发生错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorManager.Error(ex);
			}
		}

		/// <summary>
		/// Hides the dialog and keeps prompting in the CAD editor until the user cancels or picks
		/// an object that fits eType; returns the accepted object, or null on cancel or error.
		/// </summary>
		private NodeObject SelectObject(ConnectType eType)
		{
			try
			{
				// The dialog is hidden during the pick and shown again in finally, even when an
				// exception occurs.
				Visible									= false;
				IEditor				editor				= Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
				// 将焦点切入到AutoCAD中
				editor.SetFocusToCad();
				// 让用户选择对象
				while (true)
				{
					// 选择对象
					PromptEntityResult	per				= editor.GetEntity("\n选择对象:");
					// Cancel ends the loop and the method returns null.
					if (per.Status == PromptStatus.Cancel)
					{
						break;
					}
					// 对象为空返回空
					NodeObject	nodeSel					= per.PickObject as NodeObject;
					// Picks that are not NodeObjects are refused and the prompt repeats.
					if (nodeSel == null)
					{
						MessageBox.Show("所选节点不是PDMAX节点，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						continue;
					}
					NodeObject	refOwner				= null;
					// 对象类型判定
					switch (eType)
					{
						case ConnectType.eBranchHead:
						case ConnectType.eBranchTail:
							// For branch ends, picking any component is taken as picking its
							// owning branch.
							if (nodeSel is Branch)
							{
								refOwner				= nodeSel;
							}
							else if (nodeSel is PipeComponent)
							{
								refOwner				= nodeSel.Owner;
							}
							else
							{
								MessageBox.Show("请选择一个分支或分支下的任意管件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								continue;
							}
							break;
						case ConnectType.eNozzle:
							if (nodeSel.Type != PdmsTypeManager.NOZZ)
							{
								MessageBox.Show("所选节点不是管嘴，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								continue;
							}
							DesNozzle	nozzle	= nodeSel as DesNozzle;
							// A nozzle whose Cref resolves to a stored object is already
							// connected; the user must confirm to take it anyway.
							if (nozzle.Cref != null && nozzle.Accessor.Get(nozzle.Cref) != null)
							{
								DialogResult	dr		= MessageBox.Show("所选管嘴已经被占用，是否坚持选择该管嘴？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (DialogResult.Yes != dr)
								{
									continue;
								}
							}
							refOwner				= nodeSel;
							break;
						case ConnectType.eTee:
							if (nodeSel.Type != PdmsTypeManager.TEE && nodeSel.Type != PdmsTypeManager.TEESETON)
							{
								MessageBox.Show("所选节点不是三通，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								continue;
							}
							PipeComponent	tee		= nodeSel as PipeComponent;
							if (tee.Cref != null && tee.Accessor.Get(tee.Cref) != null)
							{
								DialogResult	dr		= MessageBox.Show("所选三通已经被占用，是否坚持选择该三通？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (DialogResult.Yes != dr)
								{
									continue;
								}
							}
							refOwner				= nodeSel;
							break;
						// First and last member are filled from the edited branch itself, so a
						// pick of this kind is never accepted and the prompt repeats.
						case ConnectType.eFirstMember:
							continue;
						case ConnectType.eLastMember:
							continue;
						case ConnectType.eElse:
							if (!(nodeSel is PipeComponent))
							{
								MessageBox.Show("该节点不属于管件，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								continue;
							}
							PipeComponent	pipeComp	= nodeSel as PipeComponent;
							IList<GmPPoint>	lstCp		= pipeComp.GetConnectPointSet();
							if (lstCp.Count < 1)
							{
								MessageBox.Show("该管件没有可连接的端面，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								continue;
							}
							if (pipeComp.Cref != null && pipeComp.Accessor.Get(pipeComp.Cref) != null)
							{
								DialogResult	dr		= MessageBox.Show("所选管件已经被占用，是否坚持选择该管件？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (DialogResult.Yes != dr)
								{
									continue;
								}
							}
							refOwner				= nodeSel;
							break;
						default:
							continue;
					}
					// Reached only after a case accepted the object.
					return refOwner;
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
			finally
			{
				Visible									= true;
			}
			return null;
		}

		/// <summary>
		/// Maps the combo text to a ConnectType and runs the matching fill routine; "None" clears
		/// the reference without opening the editor.
		/// </summary>
		private void SelObjectFromCAD()
		{
			switch (ConnectTypeTool.StringToEnum(m_cmbConnectTo.Text))
			{
				case ConnectType.eNone:
					m_txtHTRef.Text							= "None";
					m_txtHTRef.Tag							= m_idEmpty;
					break;
				case ConnectType.eBranchHead:
					SelBranchHead();
					break;
				case ConnectType.eBranchTail:
					SelBranchTail();
					break;
				case ConnectType.eFirstMember:
					SelFirstMember();
					break;
				case ConnectType.eLastMember:
					SelLastMember();
					break;
				case ConnectType.eNozzle:
					SelNozzle();
					break;
				case ConnectType.eTee:
					SelTee();
					break;
				case ConnectType.eElse:
					SelElseComponent();
					break;
			}
		}

		/// <summary>
		/// Fills the head from the arrive point of the branch's first member; only allowed when
		/// editing an existing branch and while the head is shown.
		/// </summary>
		private void SelFirstMember()
		{
			if (m_branch == null)
			{
				MessageBox.Show("创建分支时，不能选择此项！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (m_branch.SubObjects.Count == 0)
			{
				MessageBox.Show("该分支下没有管件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (m_radBranchTail.Checked)
			{
				MessageBox.Show("分支头只能连接到第一个元件的入口点！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			ITubeComponent	tc										= m_branch.SubObjects[0] as ITubeComponent;
			if (tc == null)
			{
				return;
			}
			GmPPoint			arrivePose							= tc.GetArrivePoint();
			if (arrivePose == null)
			{
				return;
			}
			m_slpBranchHT.Point										= arrivePose.Axis.Location;
			// The end faces opposite the member's port, so the direction is negated.
			m_sldBranchHT.Value										= -arrivePose.Axis.Direction;
			// A bore not in the list makes FindString return -1, which clears the selection.
			m_cmbBore.SelectedIndex									= m_cmbBore.FindString(arrivePose.Bore.ToString());
			string			szName									= (tc as NodeObject).Name;
			// Falls back to the member's Id when it has no name.
			m_txtHTRef.Text											= szName == null ? m_branch.SubObjects[0].Id.ToString() : szName;
			m_txtHTRef.Tag											= tc;
			string			szConType								= ConnectEndType.Instance.GetFullDescription(arrivePose.ConnectionType);
			if (this.m_cmbConnetType.FindString(szConType) < 0)
			{
				this.m_cmbConnetType.Items.Add(szConType);
			}
			m_cmbConnetType.SelectedIndex							= this.m_cmbConnetType.FindString(szConType);
		}
		/// <summary>
		/// Fills the tail from the leave point of the branch's last member; only allowed when
		/// editing an existing branch and while the tail is shown.
		/// </summary>
		private void SelLastMember()
		{
			if (m_branch == null)
			{
				MessageBox.Show("创建分支时，不能选择此项！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			int				iCount							= m_branch.SubObjects.Count;
            if (iCount == 0)
            {
                MessageBox.Show("该分支下没有管件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
			if (m_radBranchHead.Checked)
			{
				MessageBox.Show("分支尾只能连接到最后一个元件的出口点！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			ITubeComponent	tc										= m_branch.SubObjects[iCount - 1] as ITubeComponent;
			if (tc == null)
			{
				return;
			}
			GmPPoint			leavePose							= tc.GetLeavePoint();
			if (leavePose == null)
			{
				return;
			}
			m_slpBranchHT.Point										= leavePose.Axis.Location;
			m_sldBranchHT.Value										= -leavePose.Axis.Direction;
			m_cmbBore.SelectedIndex									= m_cmbBore.FindString(leavePose.Bore.ToString());
			string			szName									= (tc as NodeObject).Name;
			m_txtHTRef.Text											= szName == null ? tc.Id.ToString() : szName;
			m_txtHTRef.Tag											= tc;
			string			szConType								= ConnectEndType.Instance.GetFullDescription(leavePose.ConnectionType);
			if (this.m_cmbConnetType.FindString(szConType) < 0)
			{
				this.m_cmbConnetType.Items.Add(szConType);
			}
			m_cmbConnetType.SelectedIndex							= this.m_cmbConnetType.FindString(szConType);
		}
		/// <summary>
		/// Copies the picked branch's head port into the controls, with the direction negated, and
		/// stores the head object in the Tag.
		/// </summary>
		private void SelBranchHead()
		{
			NodeObject		selObj									= SelectObject(ConnectType.eBranchHead);
			if (selObj == null)
			{
				return;
			}
			Branch			selBranch								= selObj as Branch;
			if (selBranch == null)
			{
				return;
			}
			GmPPoint		mPosition								= selBranch.GetBranchHeadPort();
			m_slpBranchHT.Point										= mPosition.Axis.Location;
			m_sldBranchHT.Value										= -mPosition.Axis.Direction;
			m_cmbBore.SelectedIndex									= m_cmbBore.FindString(mPosition.Bore.ToString());
			m_txtHTRef.Text											= selBranch.Name == null ? selBranch.Id.ToString() : selBranch.Name;
			m_txtHTRef.Tag											= selBranch.GetBranchHead();
			string			szConType								= ConnectEndType.Instance.GetFullDescription(mPosition.ConnectionType);
			if (this.m_cmbConnetType.FindString(szConType) < 0)
			{
				this.m_cmbConnetType.Items.Add(szConType);
			}
			m_cmbConnetType.SelectedIndex							= this.m_cmbConnetType.FindString(szConType);
		}
		/// <summary>
		/// Copies the picked branch's tail port into the controls, with the direction negated; the
		/// connection type is chosen, then chosen again after it is added if missing.
		/// </summary>
		private void SelBranchTail()
		{
			NodeObject		selObj									= SelectObject(ConnectType.eBranchTail);
			if (selObj == null)
			{
				return;
			}
			Branch			selBranch								= selObj as Branch;
			if (selBranch == null)
			{
				return;
			}
			GmPPoint		mPosition								= selBranch.GetBranchTailPort();
			m_slpBranchHT.Point										= mPosition.Axis.Location;
			m_sldBranchHT.Value										= -mPosition.Axis.Direction;
			m_cmbBore.SelectedIndex									= m_cmbBore.FindString(mPosition.Bore.ToString());
			m_cmbConnetType.SelectedIndex							= m_cmbConnetType.FindString(ConnectEndType.Instance.GetFullDescription(mPosition.ConnectionType));
			m_txtHTRef.Text											= selBranch.Name == null ? selBranch.Id.ToString() : selBranch.Name;
			m_txtHTRef.Tag											= selBranch.GetBranchTail();
			string			szConType								= ConnectEndType.Instance.GetFullDescription(mPosition.ConnectionType);
			if (this.m_cmbConnetType.FindString(szConType) < 0)
			{
				this.m_cmbConnetType.Items.Add(szConType);
			}
			m_cmbConnetType.SelectedIndex							= this.m_cmbConnetType.FindString(szConType);
		}
		/// <summary>
		/// Uses the nozzle's first connect point, with its direction kept as is, not negated.
		/// </summary>
		private void SelNozzle()
		{
			NodeObject		selObj									= SelectObject(ConnectType.eNozzle);
			if (selObj == null)
			{
				return;
			}
			DesNozzle		selNozzle								= selObj as DesNozzle;
			if (selNozzle == null)
			{
				return;
			}
			IList<GmPPoint>	lstPose									= selNozzle.GetConnectPointSet();
			if (lstPose.Count < 1)
			{
				return;
			}
			m_slpBranchHT.Point										= lstPose[0].Axis.Location;
			m_sldBranchHT.Value										= lstPose[0].Axis.Direction;
			m_cmbBore.SelectedIndex									= m_cmbBore.FindString(lstPose[0].Bore.ToString());
			m_txtHTRef.Text											= selNozzle.Name == null ? selNozzle.Id.ToString() : selNozzle.Name;
			m_txtHTRef.Tag											= selNozzle;
			string			szConType								= ConnectEndType.Instance.GetFullDescription(lstPose[0].ConnectionType);
			if (this.m_cmbConnetType.FindString(szConType) < 0)
			{
				this.m_cmbConnetType.Items.Add(szConType);
			}
			m_cmbConnetType.SelectedIndex							= this.m_cmbConnetType.FindString(szConType);
		}
		/// <summary>
		/// Uses the tee's first connect point, with its direction kept as is.
		/// </summary>
		private void SelTee()
		{
			NodeObject		selObj									= SelectObject(ConnectType.eTee);
			if (selObj == null)
			{
				return;
			}
			PipeComponent	selTee									= selObj as PipeComponent;
			if (selTee == null)
			{
				return;
			}
			IList<GmPPoint>	lstPose									= selTee.GetConnectPointSet();
			if (lstPose.Count < 1)
			{
				return;
			}
			m_slpBranchHT.Point										= lstPose[0].Axis.Location;
			m_sldBranchHT.Value										= lstPose[0].Axis.Direction;
			m_cmbBore.SelectedIndex									= m_cmbBore.FindString(lstPose[0].Bore.ToString());
			m_txtHTRef.Text											= selTee.Name == null ? selTee.Id.ToString() : selTee.Name;
			m_txtHTRef.Tag											= selTee;
			string			szConType								= ConnectEndType.Instance.GetFullDescription(lstPose[0].ConnectionType);
			if (this.m_cmbConnetType.FindString(szConType) < 0)
			{
				this.m_cmbConnetType.Items.Add(szConType);
			}
			m_cmbConnetType.SelectedIndex							= this.m_cmbConnetType.FindString(szConType);
		}
		/// <summary>
		/// SelectObject has already made sure the component has at least one connect point.
		/// </summary>
		private void SelElseComponent()
		{
			NodeObject		selObj									= SelectObject(ConnectType.eElse);
			if (selObj == null)
			{
				return;
			}
			PipeComponent	selComp									= selObj as PipeComponent;
			if (selComp == null)
			{
				return;
			}
			int				locIdx									= 0;
			IList<GmPPoint>	lstPose									= selComp.GetConnectPointSet();
			// With several connect points the user chooses one in CrefSelect, and cancelling
			// leaves the controls unchanged; a single point is used directly.
			if (lstPose.Count > 1)
			{
				CrefSelect		crefSelect							= new CrefSelect(lstPose);
				if (crefSelect.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
					return;
				}
				locIdx												= crefSelect.ListBox.SelectedIndex;
			}
			m_slpBranchHT.Point										= lstPose[locIdx].Axis.Location;
			m_sldBranchHT.Value										= lstPose[locIdx].Axis.Direction;
			m_cmbBore.SelectedIndex									= m_cmbBore.FindString(lstPose[locIdx].Bore.ToString());
			m_txtHTRef.Text											= selComp.Name == null ? selComp.Id.ToString() : selComp.Name;
			m_txtHTRef.Tag											= selComp;
			string			szConType								= ConnectEndType.Instance.GetFullDescription(lstPose[locIdx].ConnectionType);
			if (this.m_cmbConnetType.FindString(szConType) < 0)
			{
				this.m_cmbConnetType.Items.Add(szConType);
			}
			m_cmbConnetType.SelectedIndex							= this.m_cmbConnetType.FindString(szConType);
		}

		/// <summary>
		/// Fires on every head/tail switch; saves the end being left and loads the end being shown.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			// Cleared first so the combo index set by InintBranchHTParm does not open a CAD pick.
			m_bUerChangedFlag							= false;
			if (m_radBranchHead.Checked)
			{
				SaveBranchHTParm(ref m_parmTail);
				InintBranchHTParm(m_parmHead);
			}
			else
			{
				SaveBranchHTParm(ref m_parmHead);
				InintBranchHTParm(m_parmTail);
			}
		}

		/// <summary>
		/// Loads one end record into the shared controls.
		/// </summary>
		private void InintBranchHTParm(BranchHTParm parm)
		{
			// Locks are released before writing values and restored from the record afterwards.
			this.m_sldBranchHT.DirIsLock				= false;
			this.m_slpBranchHT.XIsLock					= false;
			this.m_slpBranchHT.YIsLock					= false;
			this.m_slpBranchHT.ZIsLock					= false;

			m_cmbConnectTo.SelectedIndex				= parm.indexConnectTo;
			m_cmbConnetType.SelectedIndex				= parm.indexConnectType;
			m_cmbBore.SelectedIndex						= parm.indexBore;
			// A DOrigin record is shown as +Z, since the control needs a real direction.
			m_sldBranchHT.Value							= parm.direction==GeDirection3d.DOrigin?GeDirection3d.DZ:parm.direction;
			m_slpBranchHT.Point							= parm.position;
			m_txtHTRef.Text								= parm.nameRef;
			m_txtHTRef.Tag								= parm.Obj;

			m_sldBranchHT.DirIsLock						= parm.DirIsLock;
			m_slpBranchHT.XIsLock						= parm.XPosIsLock;
			m_slpBranchHT.YIsLock						= parm.YPosIsLock;
			m_slpBranchHT.ZIsLock						= parm.ZPosIsLock;
		}

		/// <summary>
		/// Takes the record by ref so the writes land in m_parmHead or m_parmTail itself.
		/// </summary>
		private void SaveBranchHTParm(ref BranchHTParm parm)
		{
			parm.indexConnectTo							= m_cmbConnectTo.SelectedIndex;
			parm.indexConnectType						= m_cmbConnetType.SelectedIndex;
			parm.indexBore								= m_cmbBore.SelectedIndex;
			parm.nameRef								= m_txtHTRef.Text;
			parm.Obj									= m_txtHTRef.Tag as NodeObject;
			// A blank direction entry is stored as DOrigin, which the create and modify steps turn
			// into "toward the other end".
			parm.direction								= m_sldBranchHT.UeserInput.Trim() == "" ? GeDirection3d.DOrigin : m_sldBranchHT.Value;
			parm.position								= m_slpBranchHT.Point;

			parm.DirIsLock								= m_sldBranchHT.DirIsLock;
			parm.XPosIsLock								= m_slpBranchHT.XIsLock;
			parm.YPosIsLock								= m_slpBranchHT.YIsLock;
			parm.ZPosIsLock								= m_slpBranchHT.ZIsLock;
		}

		/// <summary>
		/// Builds both end records from the edited branch's ports and Href/Tref connections, then
		/// shows the end selected by the radio.
		/// </summary>
		private void InintHTParmByBranch()
		{
			GmPPoint headPP								= m_branch.GetBranchHeadPort();
			GmPPoint tailPP								= m_branch.GetBranchTailPort();

			// A port bore missing from the spec list is added, so the saved index is never -1.
			if (m_cmbBore.FindString(headPP.Bore.ToString()) < 0)
			{
				this.m_cmbBore.Items.Add(headPP.Bore.ToString());
			}
			m_parmHead.indexBore						= m_cmbBore.FindString(headPP.Bore.ToString());
			m_parmHead.direction						= headPP.Axis.Direction;
			m_parmHead.position							= headPP.Axis.Location;
			// Href resolves to the stored object the head connects to, or null when none.
			m_parmHead.Obj								= m_branch.Accessor.Get(m_branch.Href);
			m_parmHead.nameRef							= m_parmHead.Obj == null ? "None" : m_parmHead.Obj.Name;
			// An empty or null name falls back to the object's Id.
			if (m_parmHead.nameRef == null || m_parmHead.nameRef == "")
			{
				m_parmHead.nameRef						= m_parmHead.Obj.Id.ToString();
			}
			string	szConType							= ConnectEndType.Instance.GetFullDescription(headPP.ConnectionType);
			if (m_cmbConnetType.FindString(szConType) < 0)
			{
				m_cmbConnetType.Items.Add(szConType);
			}
			m_parmHead.indexConnectType					= m_cmbConnetType.FindString(szConType);

			if (m_cmbBore.FindString(tailPP.Bore.ToString()) < 0)
			{
				this.m_cmbBore.Items.Add(tailPP.Bore.ToString());
			}
			m_parmTail.indexBore						= m_cmbBore.FindString(tailPP.Bore.ToString());
			m_parmTail.direction						= tailPP.Axis.Direction;
			m_parmTail.position							= tailPP.Axis.Location;
			m_parmTail.Obj								= m_branch.Accessor.Get(m_branch.Tref);
			m_parmTail.nameRef							= m_parmTail.Obj == null ? "None" : m_parmTail.Obj.Name;
			if (m_parmTail.nameRef == null || m_parmTail.nameRef == "")
			{
				m_parmTail.nameRef						= m_parmTail.Obj.Id.ToString();
			}
			szConType									= ConnectEndType.Instance.GetFullDescription(tailPP.ConnectionType);
			if (m_cmbConnetType.FindString(szConType) < 0)
			{
				m_cmbConnetType.Items.Add(szConType);
			}
			m_parmTail.indexConnectType					= m_cmbConnetType.FindString(szConType);

			// Only the visible end goes into the controls; the other stays in its record until the
			// radio switches.
			if (m_radBranchHead.Checked)
			{
				InintBranchHTParm(m_parmHead);
			}
			else
			{
				InintBranchHTParm(m_parmTail);
			}
		}
	}
}
