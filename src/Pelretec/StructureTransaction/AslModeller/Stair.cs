/*
 * A WinForms dialog collects parameters for a sloped stair and passes them as a StairData to a
 * CreateStair callback. The parameters are type, alignment, name, base point, depth direction, two
 * of depth/height/angle, widths, thicknesses and handrail choice. The constructor builds the
 * controls, then InitControlValue loads defaults from ASLDefaultDatas, wires the radio groups and
 * loads the preview drawing. OK and Apply both read AllControlDataIsValid, which checks the
 * inputs, computes the third of depth/height/angle and fills m_stairData before the callback runs;
 * OK closes only when the callback reports success. Stair type and alignment live in statics
 * shared by every dialog instance, and GetPoint asks the CAD editor for two points ordered by
 * height.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics;
using Pelretec.Catalogue;
using Pelretec.Graphics.EditorInput;
using Pelretec.Design;
using Pelretec.Design.DesignTransaction;
using Pelretec.FrameWork;
using Pelretec.CommandUI;

namespace Pelretec.StructureTransaction.AslModeller
{
    /// <summary>
    /// Stair 的摘要说明。
    /// </summary>
	public class Stair : Pelretec.CommandUI.PelretecBaseForm
	{		
		#region WindowsForm 代码
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_txtName;
		private System.Windows.Forms.Label label2;
		private Pelretec.Design.DesignTransaction.SelectPointControl m_slpBasePos;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Holds the flight angle in degrees; validation takes its absolute value before converting
		/// to radians.
		/// </summary>
		private System.Windows.Forms.DoubleTextBox m_dTextBoxStairAngle;
		private System.Windows.Forms.Label m_labAngleOrLength;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.DoubleTextBox m_dtxtST;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DoubleTextBox m_dtxtSWBT;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DoubleTextBox m_dtxtFPT;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox m_cmbPOSTS;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnReset;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton RadioButton_BottomType;
		private System.Windows.Forms.RadioButton RadioButton_TopType;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private Pelretec.Forms.DwgViewerUI.SellaRaControl sellaRaControl1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton m_rbtRight;
		private System.Windows.Forms.RadioButton m_rbtCenter;
		private System.Windows.Forms.RadioButton m_rbtLeft;
		private System.Windows.Forms.RadioButton radioButton_StairAngle;
		private System.Windows.Forms.RadioButton radioButton_StairHeight;
		/// <summary>
		/// Height is entered through a distance-along-direction picker, so its Value is a plain
		/// length used directly in the trigonometry.
		/// </summary>
		private Pelretec.Design.DesignTransaction.SelectDistanceAlongDirectionControl m_dtxtHeight;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DoubleTextBox m_dTextBoxStairDepth;
		private System.Windows.Forms.Button button_Apply;
		/// <summary>
		/// Depth is entered through a distance-on-plane picker; its Value is the horizontal run of
		/// the flight.
		/// </summary>
		private Pelretec.Design.DesignTransaction.SelectDistanceOnPlaneControl m_dtxtDeepth;
		private Pelretec.Design.DesignTransaction.SelectDirectionControl m_vDeepthControl;
		private System.Windows.Forms.RadioButton radioButton_StairDeepth;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed designer components are released here, and only on an explicit Dispose,
			// not from finalization.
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_dTextBoxStairAngle = new System.Windows.Forms.DoubleTextBox();
            this.m_labAngleOrLength = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.m_dtxtST = new System.Windows.Forms.DoubleTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.m_dtxtSWBT = new System.Windows.Forms.DoubleTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.m_dtxtFPT = new System.Windows.Forms.DoubleTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_cmbPOSTS = new System.Windows.Forms.ComboBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RadioButton_BottomType = new System.Windows.Forms.RadioButton();
            this.RadioButton_TopType = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_vDeepthControl = new Pelretec.Design.DesignTransaction.SelectDirectionControl();
            this.radioButton_StairAngle = new System.Windows.Forms.RadioButton();
            this.radioButton_StairDeepth = new System.Windows.Forms.RadioButton();
            this.radioButton_StairHeight = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.m_dTextBoxStairDepth = new System.Windows.Forms.DoubleTextBox();
            this.m_slpBasePos = new Pelretec.Design.DesignTransaction.SelectPointControl();
            this.m_dtxtHeight = new Pelretec.Design.DesignTransaction.SelectDistanceAlongDirectionControl();
            this.m_dtxtDeepth = new Pelretec.Design.DesignTransaction.SelectDistanceOnPlaneControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.sellaRaControl1 = new Pelretec.Forms.DwgViewerUI.SellaRaControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.m_rbtRight = new System.Windows.Forms.RadioButton();
            this.m_rbtCenter = new System.Windows.Forms.RadioButton();
            this.m_rbtLeft = new System.Windows.Forms.RadioButton();
            this.button_Apply = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名    字：";
            // 
            // m_txtName
            // 
            this.m_txtName.Location = new System.Drawing.Point(82, 16);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(155, 21);
            this.m_txtName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "位    置：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "进深方向：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 183);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "梯段高度：";
            // 
            // m_dTextBoxStairAngle
            // 
            this.m_dTextBoxStairAngle.Location = new System.Drawing.Point(82, 202);
            this.m_dTextBoxStairAngle.MaxValue = 1.7976931348623157E+308;
            this.m_dTextBoxStairAngle.MinValue = -1.7976931348623157E+308;
            this.m_dTextBoxStairAngle.Name = "m_dTextBoxStairAngle";
            this.m_dTextBoxStairAngle.ShowError = false;
            this.m_dTextBoxStairAngle.Size = new System.Drawing.Size(155, 21);
            this.m_dTextBoxStairAngle.TabIndex = 9;
            this.m_dTextBoxStairAngle.Text = "0";
            this.m_dTextBoxStairAngle.Value = 0D;
            // 
            // m_labAngleOrLength
            // 
            this.m_labAngleOrLength.AutoSize = true;
            this.m_labAngleOrLength.Location = new System.Drawing.Point(10, 207);
            this.m_labAngleOrLength.Name = "m_labAngleOrLength";
            this.m_labAngleOrLength.Size = new System.Drawing.Size(65, 12);
            this.m_labAngleOrLength.TabIndex = 10;
            this.m_labAngleOrLength.Text = "梯段角度：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 157);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "梯段进深：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 277);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "梯梁厚度：";
            // 
            // m_dtxtST
            // 
            this.m_dtxtST.Location = new System.Drawing.Point(82, 272);
            this.m_dtxtST.MaxValue = 1.7976931348623157E+308;
            this.m_dtxtST.MinValue = -1.7976931348623157E+308;
            this.m_dtxtST.Name = "m_dtxtST";
            this.m_dtxtST.ShowError = false;
            this.m_dtxtST.Size = new System.Drawing.Size(173, 21);
            this.m_dtxtST.TabIndex = 14;
            this.m_dtxtST.Text = "0";
            this.m_dtxtST.Value = 0D;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 231);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "梯段宽度：";
            // 
            // m_dtxtSWBT
            // 
            this.m_dtxtSWBT.Location = new System.Drawing.Point(82, 226);
            this.m_dtxtSWBT.MaxValue = 1.7976931348623157E+308;
            this.m_dtxtSWBT.MinValue = -1.7976931348623157E+308;
            this.m_dtxtSWBT.Name = "m_dtxtSWBT";
            this.m_dtxtSWBT.ShowError = false;
            this.m_dtxtSWBT.Size = new System.Drawing.Size(173, 21);
            this.m_dtxtSWBT.TabIndex = 16;
            this.m_dtxtSWBT.Text = "0";
            this.m_dtxtSWBT.Value = 0D;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 299);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "踏板厚度：";
            // 
            // m_dtxtFPT
            // 
            this.m_dtxtFPT.Location = new System.Drawing.Point(82, 294);
            this.m_dtxtFPT.MaxValue = 1.7976931348623157E+308;
            this.m_dtxtFPT.MinValue = -1.7976931348623157E+308;
            this.m_dtxtFPT.Name = "m_dtxtFPT";
            this.m_dtxtFPT.ShowError = false;
            this.m_dtxtFPT.Size = new System.Drawing.Size(173, 21);
            this.m_dtxtFPT.TabIndex = 18;
            this.m_dtxtFPT.Text = "0";
            this.m_dtxtFPT.Value = 0D;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 321);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 19;
            this.label10.Text = "扶手类型：";
            // 
            // m_cmbPOSTS
            // 
            this.m_cmbPOSTS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbPOSTS.FormattingEnabled = true;
            this.m_cmbPOSTS.Location = new System.Drawing.Point(82, 317);
            this.m_cmbPOSTS.Name = "m_cmbPOSTS";
            this.m_cmbPOSTS.Size = new System.Drawing.Size(173, 20);
            this.m_cmbPOSTS.TabIndex = 20;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(269, 411);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(64, 23);
            this.m_btnOK.TabIndex = 21;
            this.m_btnOK.Text = "确定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnReset
            // 
            this.m_btnReset.Location = new System.Drawing.Point(479, 411);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(64, 23);
            this.m_btnReset.TabIndex = 21;
            this.m_btnReset.Text = "重置";
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new System.EventHandler(this.m_btnReset_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(409, 411);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(64, 23);
            this.m_btnCancel.TabIndex = 21;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RadioButton_BottomType);
            this.groupBox1.Controls.Add(this.RadioButton_TopType);
            this.groupBox1.Location = new System.Drawing.Point(9, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 37);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "斜梯类型";
            // 
            // RadioButton_BottomType
            // 
            this.RadioButton_BottomType.AutoSize = true;
            this.RadioButton_BottomType.Location = new System.Drawing.Point(120, 15);
            this.RadioButton_BottomType.Name = "RadioButton_BottomType";
            this.RadioButton_BottomType.Size = new System.Drawing.Size(71, 16);
            this.RadioButton_BottomType.TabIndex = 0;
            this.RadioButton_BottomType.Text = "首层斜梯";
            this.RadioButton_BottomType.UseVisualStyleBackColor = true;
            // 
            // RadioButton_TopType
            // 
            this.RadioButton_TopType.AutoSize = true;
            this.RadioButton_TopType.Checked = true;
            this.RadioButton_TopType.Location = new System.Drawing.Point(37, 15);
            this.RadioButton_TopType.Name = "RadioButton_TopType";
            this.RadioButton_TopType.Size = new System.Drawing.Size(59, 16);
            this.RadioButton_TopType.TabIndex = 0;
            this.RadioButton_TopType.TabStop = true;
            this.RadioButton_TopType.Text = "中间层";
            this.RadioButton_TopType.UseVisualStyleBackColor = true;
            this.RadioButton_TopType.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_vDeepthControl);
            this.groupBox2.Controls.Add(this.radioButton_StairAngle);
            this.groupBox2.Controls.Add(this.radioButton_StairDeepth);
            this.groupBox2.Controls.Add(this.radioButton_StairHeight);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.m_labAngleOrLength);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.m_txtName);
            this.groupBox2.Controls.Add(this.m_dtxtST);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.m_dTextBoxStairDepth);
            this.groupBox2.Controls.Add(this.m_slpBasePos);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.m_cmbPOSTS);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.m_dTextBoxStairAngle);
            this.groupBox2.Controls.Add(this.m_dtxtFPT);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.m_dtxtSWBT);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.m_dtxtHeight);
            this.groupBox2.Controls.Add(this.m_dtxtDeepth);
            this.groupBox2.Location = new System.Drawing.Point(9, 47);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(267, 345);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "斜梯参数";
            // 
            // m_vDeepthControl
            // 
            this.m_vDeepthControl.DirIsLock = false;
            this.m_vDeepthControl.Location = new System.Drawing.Point(79, 130);
            this.m_vDeepthControl.Name = "m_vDeepthControl";
            this.m_vDeepthControl.Size = new System.Drawing.Size(160, 21);
            this.m_vDeepthControl.TabIndex = 25;
            // 
            // radioButton_StairAngle
            // 
            this.radioButton_StairAngle.AutoSize = true;
            this.radioButton_StairAngle.Location = new System.Drawing.Point(243, 207);
            this.radioButton_StairAngle.Name = "radioButton_StairAngle";
            this.radioButton_StairAngle.Size = new System.Drawing.Size(14, 13);
            this.radioButton_StairAngle.TabIndex = 23;
            this.radioButton_StairAngle.TabStop = true;
            this.radioButton_StairAngle.UseVisualStyleBackColor = true;
            // 
            // radioButton_StairDeepth
            // 
            this.radioButton_StairDeepth.AutoSize = true;
            this.radioButton_StairDeepth.Location = new System.Drawing.Point(242, 159);
            this.radioButton_StairDeepth.Name = "radioButton_StairDeepth";
            this.radioButton_StairDeepth.Size = new System.Drawing.Size(14, 13);
            this.radioButton_StairDeepth.TabIndex = 23;
            this.radioButton_StairDeepth.TabStop = true;
            this.radioButton_StairDeepth.UseVisualStyleBackColor = true;
            // 
            // radioButton_StairHeight
            // 
            this.radioButton_StairHeight.AutoSize = true;
            this.radioButton_StairHeight.Location = new System.Drawing.Point(243, 181);
            this.radioButton_StairHeight.Name = "radioButton_StairHeight";
            this.radioButton_StairHeight.Size = new System.Drawing.Size(14, 13);
            this.radioButton_StairHeight.TabIndex = 23;
            this.radioButton_StairHeight.TabStop = true;
            this.radioButton_StairHeight.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 254);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "梯梁深度：";
            // 
            // m_dTextBoxStairDepth
            // 
            this.m_dTextBoxStairDepth.Location = new System.Drawing.Point(82, 249);
            this.m_dTextBoxStairDepth.MaxValue = 1.7976931348623157E+308;
            this.m_dTextBoxStairDepth.MinValue = -1.7976931348623157E+308;
            this.m_dTextBoxStairDepth.Name = "m_dTextBoxStairDepth";
            this.m_dTextBoxStairDepth.ShowError = false;
            this.m_dTextBoxStairDepth.Size = new System.Drawing.Size(173, 21);
            this.m_dTextBoxStairDepth.TabIndex = 14;
            this.m_dTextBoxStairDepth.Text = "0";
            this.m_dTextBoxStairDepth.Value = 0D;
            // 
            // m_slpBasePos
            // 
            this.m_slpBasePos.Location = new System.Drawing.Point(79, 39);
            this.m_slpBasePos.Name = "m_slpBasePos";
            this.m_slpBasePos.Size = new System.Drawing.Size(158, 92);
            this.m_slpBasePos.TabIndex = 3;
            this.m_slpBasePos.XIsLock = false;
            this.m_slpBasePos.YIsLock = false;
            this.m_slpBasePos.ZIsLock = false;
            // 
            // m_dtxtHeight
            // 
            this.m_dtxtHeight.Location = new System.Drawing.Point(79, 174);
            this.m_dtxtHeight.Name = "m_dtxtHeight";
            this.m_dtxtHeight.Size = new System.Drawing.Size(152, 32);
            this.m_dtxtHeight.TabIndex = 24;
            this.m_dtxtHeight.Value = 0D;
            // 
            // m_dtxtDeepth
            // 
            this.m_dtxtDeepth.Location = new System.Drawing.Point(83, 150);
            this.m_dtxtDeepth.Name = "m_dtxtDeepth";
            this.m_dtxtDeepth.Size = new System.Drawing.Size(156, 32);
            this.m_dtxtDeepth.TabIndex = 24;
            this.m_dtxtDeepth.Value = 0D;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.sellaRaControl1);
            this.groupBox3.Location = new System.Drawing.Point(284, 49);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(243, 343);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "图形预览";
            // 
            // sellaRaControl1
            // 
            this.sellaRaControl1.BackColor = System.Drawing.SystemColors.ControlText;
            this.sellaRaControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sellaRaControl1.Location = new System.Drawing.Point(3, 17);
            this.sellaRaControl1.Name = "sellaRaControl1";
            this.sellaRaControl1.Size = new System.Drawing.Size(237, 323);
            this.sellaRaControl1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.m_rbtRight);
            this.groupBox4.Controls.Add(this.m_rbtCenter);
            this.groupBox4.Controls.Add(this.m_rbtLeft);
            this.groupBox4.Location = new System.Drawing.Point(284, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(243, 37);
            this.groupBox4.TabIndex = 27;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "对齐方式";
            // 
            // m_rbtRight
            // 
            this.m_rbtRight.AutoSize = true;
            this.m_rbtRight.Location = new System.Drawing.Point(173, 15);
            this.m_rbtRight.Name = "m_rbtRight";
            this.m_rbtRight.Size = new System.Drawing.Size(59, 16);
            this.m_rbtRight.TabIndex = 0;
            this.m_rbtRight.Text = "右对齐";
            this.m_rbtRight.UseVisualStyleBackColor = true;
            // 
            // m_rbtCenter
            // 
            this.m_rbtCenter.AutoSize = true;
            this.m_rbtCenter.Checked = true;
            this.m_rbtCenter.Location = new System.Drawing.Point(101, 15);
            this.m_rbtCenter.Name = "m_rbtCenter";
            this.m_rbtCenter.Size = new System.Drawing.Size(47, 16);
            this.m_rbtCenter.TabIndex = 0;
            this.m_rbtCenter.TabStop = true;
            this.m_rbtCenter.Text = "居中";
            this.m_rbtCenter.UseVisualStyleBackColor = true;
            // 
            // m_rbtLeft
            // 
            this.m_rbtLeft.AutoSize = true;
            this.m_rbtLeft.Location = new System.Drawing.Point(17, 15);
            this.m_rbtLeft.Name = "m_rbtLeft";
            this.m_rbtLeft.Size = new System.Drawing.Size(59, 16);
            this.m_rbtLeft.TabIndex = 0;
            this.m_rbtLeft.Text = "左对齐";
            this.m_rbtLeft.UseVisualStyleBackColor = true;
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(339, 411);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(64, 23);
            this.button_Apply.TabIndex = 21;
            this.button_Apply.Text = "应用";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // Stair
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(546, 437);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnReset);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.m_btnOK);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Stair";
            this.Text = "创建斜梯";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
		#endregion
		/// <summary>
		/// Stair
		/// </summary>
		public Stair(CreateStair CreateStairInstance, CREATEMODE mode )
		{
			// Controls must exist before InitControlValue assigns their values and tags.
			InitializeComponent();
			m_CreateStair = CreateStairInstance;
            // The mode is written into the shared StairData before any validation runs.
            m_stairData.CreateMode = mode;
			
			InitControlValue();
		}
		// 初始化控件数据
		private void InitControlValue()
		{
			// Height 2000, depth 2000 and the default angle need not agree; whichever field the
			// radio group marks as derived is recomputed at validation.
			m_txtName.Text = "";

			m_slpBasePos.Point = GePoint3d.Origin;
			m_dtxtHeight.Value = 2000;
			m_vDeepthControl.Value = GeDirection3d.DY; // 缺省为Y方向
			m_dtxtDeepth.Value = 2000;
			// Stringer thickness, width, tread thickness, angle and stringer depth all start from
			// the shared ASLDefaultDatas singleton.
			m_dtxtST.Value = ASLDefaultDatas.Instance.SST;
			m_dtxtSWBT.Value = ASLDefaultDatas.Instance.SWBT;
			m_dtxtFPT.Value = ASLDefaultDatas.Instance.FT;
			m_dTextBoxStairAngle.Value = ASLDefaultDatas.Instance.SA;
            m_dTextBoxStairDepth.Value = ASLDefaultDatas.Instance.SSD;

			// Reset clears these items before calling this again, so the list is not filled twice.
			m_cmbPOSTS.Items.Add(new ComboBoxItem("左右扶手", "BOTH"));
			m_cmbPOSTS.Items.Add(new ComboBoxItem("左扶手", "LEFT"));
			m_cmbPOSTS.Items.Add(new ComboBoxItem("右扶手", "RIGHT"));
			m_cmbPOSTS.Items.Add(new ComboBoxItem("无扶手", "NONE"));
			// Index 0 selects the both-sides handrail, whose tag "BOTH" goes into POSTS.
			m_cmbPOSTS.SelectedIndex = 0;

            // The add order fixes the meaning of SelectedIndex: 0 depth, 1 height, 2 angle.
            m_RadioButtonList.Add(this.radioButton_StairDeepth);
            m_RadioButtonList.Add(this.radioButton_StairHeight);
            m_RadioButtonList.Add(this.radioButton_StairAngle);
            // Depth is the derived field by default, so the depth control starts disabled.
            m_RadioButtonList.SelectedIndex = 0;
            SetHeightAndAngleControlStateByRadioButton(0);

            // All three buttons share one handler, which reads the list's index rather than the
            // sender.
            radioButton_StairAngle.Click += new EventHandler(this.RadioButton_Stair_Click);
            radioButton_StairHeight.Click += new EventHandler(this.RadioButton_Stair_Click);
            radioButton_StairDeepth.Click += new EventHandler(this.RadioButton_Stair_Click);

            // The enum tags let validation cast SelectedRadio.Tag straight to STAIRTYPE.
            RadioButton_BottomType.Tag = STAIRTYPE.eBOTTOMFLIGHT;
            RadioButton_TopType.Tag = STAIRTYPE.eTOPFLIGHT;
            m_RadioStairTypes.Add(RadioButton_BottomType);
            m_RadioStairTypes.Add(RadioButton_TopType);
            // The stair type and alignment come from the statics, so they survive across dialog
            // instances.
            m_RadioStairTypes.SelectedRadioByTag(m_sStairType);

            // Same tag pattern: validation casts the selected alignment radio's Tag to
            // StairAligment.
            m_rbtCenter.Tag = StairAligment.Center;
            m_rbtLeft.Tag = StairAligment.Left;
            m_rbtRight.Tag = StairAligment.Right;
            m_RadioStairAligment.Add(m_rbtCenter);
            m_RadioStairAligment.Add(m_rbtLeft);
            m_RadioStairAligment.Add(m_rbtRight);
            m_RadioStairAligment.SelectedRadioByTag(m_sStairAligment);

            string strPath = Pelretec.FrameWork.Application.Instance().PelretecPath;
            // The top-flight preview matches the default checked type.
            strPath += "\\Config\\UI\\STEEL\\TopFlight.dwg";
            // The viewer loads the drawing, then SWISO and setRotate(true) are applied to it.
            sellaRaControl1.Show(strPath);
            sellaRaControl1.SWISO();
            sellaRaControl1.setRotate(true);
		}

        /// <summary>
        /// The field whose value is derived is disabled, and the other two stay editable.
        /// </summary>
        private void SetHeightAndAngleControlStateByRadioButton(int nIndex)
        {
            // For example, index 1 leaves depth and angle enabled and disables height.
            m_dtxtDeepth.Enabled = (nIndex != 0);
            m_dtxtHeight.Enabled = (nIndex != 1);
            m_dTextBoxStairAngle.Enabled = (nIndex != 2);
        }

        private void RadioButton_Stair_Click(object sender, System.EventArgs e)
        {
            // The click has already checked the button, so SelectedIndex reflects the new choice.
            int nIndex = m_RadioButtonList.SelectedIndex;
            SetHeightAndAngleControlStateByRadioButton(nIndex);        
        }

        private void button_Apply_Click(object sender, System.EventArgs e)
        {
            // Validation sits inside the try, so an exception from either the getter or the
            // callback reaches the same error box.
            try
            {
                // Apply ignores the callback result and keeps the dialog open for further stairs.
                if (!AllControlDataIsValid || m_CreateStair == null)
                    return;

                // 调用回调接口来创建斜梯
                m_CreateStair.Invoke(m_stairData);
            }
            catch (Exception ex)
            {
                // The error is logged before the message box blocks the UI.
                ErrorManager.Error(ex.Message);
                MessageBox.Show("创建斜梯时发生错误！\n错误原因：" + ex.Message,
                    "错误",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

		// 确定
		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When validation fails, the getter has already shown its own message, so this
				// returns without another prompt.
				if (!AllControlDataIsValid || m_CreateStair == null)
					return;

				// 调用回调接口来创建斜梯
                if (m_CreateStair.Invoke(m_stairData))
				{
					// A false result from the callback leaves the dialog open with the entered
					// values intact.
					this.Close();
				}
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex.Message);
                MessageBox.Show("创建斜梯时发生错误！\n错误原因：" + ex.Message,
                    "错误",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
		}

		private void m_btnReset_Click(object sender, System.EventArgs e)
		{
			// 重置
            this.m_cmbPOSTS.Items.Clear();
			// The cleared handrail list is refilled and reselected to index 0 by the
			// re-initialization.
			InitControlValue();
		}
		// 取消
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// The button is also the form's CancelButton, so pressing Esc reaches this handler.
			this.Close();
		}

        /// <summary>
        /// Wired only to the top-type button. In a two-button group it also fires when that button
        /// is unchecked, which covers switching to the bottom type.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // The path is rebuilt from the application root on every change, so earlier appends do
            // not accumulate.
            string strPath = Pelretec.FrameWork.Application.Instance().PelretecPath;
            if (RadioButton_TopType.Checked)
            {
                strPath += "\\Config\\UI\\STEEL\\TopFlight.dwg";
            }
            else
            {
                strPath += "\\Config\\UI\\STEEL\\BottomFlight.dwg";
            }
            // SWISO is reapplied for the new drawing; setRotate is not called again here.
            sellaRaControl1.Show(strPath);
            sellaRaControl1.SWISO();

        }

		#region 私有成员
		// 所有的控制数据是否是合法的数据
		public bool AllControlDataIsValid
		{
			// Callers treat a false result as already reported to the user.
			get
			{
				// Single & evaluates every IsValid even after one fails. The getter also fills
				// m_stairData, updates the remembered alignment and may show a message box, so
				// reading it is not free of side effects.
				if (m_slpBasePos.IsValid &
                    m_dTextBoxStairAngle.IsValid & 
					m_dtxtST.IsValid &
					m_dtxtSWBT.IsValid &
					m_dtxtFPT.IsValid
					)
				{
					// Depth, height and angle must all be positive, including the field that is
					// disabled and about to be recomputed from the other two.
					if ((m_dtxtHeight.Value > 0)     &&
						(m_dTextBoxStairAngle.Value > 0) &&
						(m_dtxtDeepth.Value > 0)     &&
						(m_dtxtST.Value > 0)         &&
						(m_dtxtSWBT.Value > 0)       &&
						(m_dtxtFPT.Value > 0)
						)
					{
						// The cast relies on one stair-type radio being checked; both buttons
						// carry a STAIRTYPE tag.
						m_stairData.StairType = (STAIRTYPE)this.m_RadioStairTypes.SelectedRadio.Tag;
						m_stairData.Name = m_txtName.Text;
						// The depth direction is stored as picked; the sideways offset below is
						// derived from it.
						m_stairData.Direction = m_vDeepthControl.Value;

                        // All three values are read first, so the derived one is overwritten only
                        // in the local copy.
                        int nSelIndex = m_RadioButtonList.SelectedIndex;
                        double dStairDepth = m_dtxtDeepth.Value;
                        double dStairHeight = m_dtxtHeight.Value;
                        double dStairAngle = m_dTextBoxStairAngle.Value;
                        // The index follows the order the buttons were added: 0 derives depth, 1
                        // derives height, 2 keeps both typed values and uses the angle only for
                        // this check. The angle is in degrees and its sign is ignored. For height
                        // 2000 at 30°, depth = 2000 / tan 30° ≈ 3464.1.
                        if (nSelIndex == 0)
                        {
                            // At 45° depth equals height; near 90° the tangent grows very large
                            // and depth approaches zero.
                            dStairDepth = dStairHeight / Math.Tan(Math.Abs(dStairAngle) / 180.0 * Math.PI);
                        }
                        else if (nSelIndex == 1)
                        {
                            // For depth 2000 at 30°, height = 2000 × tan 30° ≈ 1154.7.
                            dStairHeight = dStairDepth * Math.Tan(Math.Abs(dStairAngle) / 180.0 * Math.PI);
                        }

						// AOL receives the horizontal depth, not the sloped length.
						m_stairData.AOL = dStairDepth;
						// Height is either the typed value or the one derived from depth and angle
						// above.
						m_stairData.Height = dStairHeight;

                        // SD comes from the stringer-depth box.
                        m_stairData.SD = m_dTextBoxStairDepth.Value;

						// Stringer thickness, width and tread thickness are copied unchanged from
						// their boxes.
						m_stairData.ST =  m_dtxtST.Value;
						m_stairData.SWBT = m_dtxtSWBT.Value;
						m_stairData.FPT = m_dtxtFPT.Value;
						// SelectedIndex is set to 0 at init and the list is drop-down only, so an
						// item is always selected here.
						m_stairData.POSTS = (m_cmbPOSTS.SelectedItem as ComboBoxItem).Tag as string;
						// This replaces whatever mode was passed to the constructor, so every
						// validated request carries eHL.
						m_stairData.CreateMode = CREATEMODE.eHL;
						//定义进深方向的水平方向
						GeVector3d vect = new GeVector3d( m_stairData.Direction.Crossed( GeDirection3d.DZ ) ).Normalized();

                        // 基准点需要根据不同的梯段的对齐方式来变化
						StairAligment stairAligment = (StairAligment)this.m_RadioStairAligment.SelectedRadio.Tag;
                        // Stored in a static so the next dialog opens with the same alignment.
                        m_sStairAligment = stairAligment;
						// vect is Direction × Z, horizontal and perpendicular to the run; for the
						// default Y direction it is +X.
						if (StairAligment.Center == stairAligment)
						{
							// The picked point is the centre of the flight, where the stair is
							// built about its base point, so it is used unchanged.
							m_stairData.BasePoint = m_slpBasePos.Point;
						}
						else if (StairAligment.Right == stairAligment)
						{
							// Right alignment shifts by the same amount as Left but along -vect;
							// with default direction Y, width 800 and stringer 10, the base point
							// moves 410 toward -X.
							m_stairData.BasePoint = m_slpBasePos.Point - vect * (m_stairData.SWBT / 2 + m_stairData.ST);
						}
						else
						{
							// The picked point is the outer face of the left stringer, so the base
							// point moves sideways by half the width plus one stringer. For width
							// 800 and stringer 10, that is 410.
							m_stairData.BasePoint = m_slpBasePos.Point + vect * (m_stairData.SWBT / 2 + m_stairData.ST);
						}

						// True is returned only after every field of m_stairData has been written.
						return true;
					}
					else
					{
						// Reached when every box parses but any of the six checked values is zero
						// or negative.
						MessageBox.Show("斜梯的各个参数都必须大于0",
							"错误",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						// m_stairData may keep values from an earlier successful validation;
						// nothing here clears it.
						return false;
					}
				}
				else
				{
					// Reached when any of the five parsed controls reports an invalid entry.
					MessageBox.Show("输入数据中不合法的值！",
						"错误",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					// The base point and angle checks are combined, so the message does not name
					// the failing field.
					return false;
				}
			}
		}

		// 获得终点和起点
		private bool GetPoint(ref GePoint3d bottomPt, ref GePoint3d topPt)
		{
			// Prompts go to the editor of whichever document is current at call time.
			IEditor edit = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
			// Focus moves to the CAD window so the user can pick without clicking the dialog
			// first.
			edit.SetFocusToCad();

			//用户输入起始点
			PromptPointResult res = edit.GetPoint("\n请指定斜梯的起始位置");
			// Any status other than OK, such as a cancelled prompt, ends the method before the
			// second prompt.
			if (PromptStatus.OK != res.Status)
			{
				return false;
			}

			// The second prompt is configured through options so it can show the rubber band from
			// the first point.
			PromptPointOptions ppo = new PromptPointOptions("\n请指定斜梯的终点位置");
			ppo.UseBasePoint = true;
			ppo.UseDashedLine = true;
			// The first pick becomes the base of a dashed rubber band for the second prompt.
			ppo.BasePoint = res.Value;

			// The second pick is checked the same way; a non-OK status discards the first pick.
			PromptPointResult res1 = edit.GetPoint(ppo);
			if (PromptStatus.OK != res1.Status)
			{
				return false;
			}

			edit.WriteMessage("\n");
			// The lower pick always becomes the bottom. When both have the same Z, the first pick
			// is the bottom. On cancel the method returns false and leaves both refs unchanged.
			if( res.Value.Z <= res1.Value.Z )
			{
				bottomPt = res.Value;
				topPt = res1.Value;
			}
			else
			{
				topPt = res.Value;
				bottomPt = res1.Value;
			}
			// Both refs are assigned only on this path.
			return true;
		}
		#endregion
		/// <summary>
		/// May be null; OK and Apply then return without creating anything.
		/// </summary>
		private CreateStair m_CreateStair;
		/// <summary>
		/// One StairData object is filled by each successful validation and handed to the callback.
		/// </summary>
		private StairData m_stairData = new StairData();
        /// <summary>
        /// The add order in InitControlValue gives each index its meaning in validation and in the
        /// enable logic.
        /// </summary>
        private System.Windows.Forms.RadioButtonList m_RadioButtonList = new System.Windows.Forms.RadioButtonList();
        private System.Windows.Forms.RadioButtonList m_RadioStairTypes = new RadioButtonList();
        private System.Windows.Forms.RadioButtonList m_RadioStairAligment = new RadioButtonList();
        /// <summary>
        /// Shared by all Stair dialogs and read when each one initializes its type radios.
        /// </summary>
        private static STAIRTYPE m_sStairType = STAIRTYPE.eTOPFLIGHT;
        /// <summary>
        /// Updated on each successful validation, so the next dialog opens with the last alignment
        /// used.
        /// </summary>
        private static StairAligment m_sStairAligment = StairAligment.Center;
	}
}
