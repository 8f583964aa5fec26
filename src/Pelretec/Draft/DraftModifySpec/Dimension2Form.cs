/*
 * Edits the isometric dimension settings in Spec.DimsionSpec through a grouped WinForms page.
 * UpdatePage loads the support (inner layer), basic (middle layer) and overall (outer layer) rules
 * and the show flags into the controls. Changes in the combo boxes are written straight into the
 * spec by their SelectedValueChanged handlers. The three distances, the support side, the
 * valve/instrument option and the two show checkboxes reach the spec only when UpdateSpec runs.
 * Each UpdatePage call appends combo items and handler subscriptions rather than replacing them.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
	public class Dimension2Form : SpecForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox comboBox_OverallDim;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.DoubleTextBox textBox_OverallDimDis;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButton_ForAngleValve2;
		private System.Windows.Forms.RadioButton radioButton_ForAngleValve1;
		private System.Windows.Forms.ComboBox comboBox_TubeAndFlange;
		private System.Windows.Forms.ComboBox comboBox_TubeAndElbow;
		private System.Windows.Forms.ComboBox comboBox_GasketDim;
		private System.Windows.Forms.ComboBox comboBox_MiddleDim;
		private System.Windows.Forms.DoubleTextBox textBox_MiddleDimDis;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.DoubleTextBox textBox_SupportDimDis;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton radioButton_SupportOppositeSide;
		private System.Windows.Forms.RadioButton radioButton_SupportAlongSide;
		private System.Windows.Forms.ComboBox comboBox_SupportDim;
		private GroupBox groupBox6;
		private GroupBox groupBox7;
		private CheckBox checkBox_ShowTag;
		private CheckBox checkBox_ShowDimension;
		private ComboBox comboBox_TubeAndTee;
		private ComboBox comboBox_OtherComponent;
        /// <summary>
        /// Groups the two valve/instrument radio buttons; each button's Tag holds a DimensionType.
        /// UpdateSpec reads the selected button's Tag, and SetMiddleDimensionControl switches the
        /// group on or off.
        /// </summary>
        private RadioButtonList m_RadioListForAngleValve = new RadioButtonList();
        /// <summary>
        /// Groups the two support-side radio buttons; each button's Tag holds a DimensionDirection,
        /// which UpdateSpec copies into the inner layer.
        /// </summary>
        private RadioButtonList m_RadioListForSupportSide = new RadioButtonList();

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.comboBox_OverallDim = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox_OverallDimDis = new System.Windows.Forms.DoubleTextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.comboBox_OtherComponent = new System.Windows.Forms.ComboBox();
			this.comboBox_TubeAndTee = new System.Windows.Forms.ComboBox();
			this.comboBox_TubeAndFlange = new System.Windows.Forms.ComboBox();
			this.comboBox_TubeAndElbow = new System.Windows.Forms.ComboBox();
			this.comboBox_GasketDim = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButton_ForAngleValve2 = new System.Windows.Forms.RadioButton();
			this.radioButton_ForAngleValve1 = new System.Windows.Forms.RadioButton();
			this.comboBox_MiddleDim = new System.Windows.Forms.ComboBox();
			this.textBox_MiddleDimDis = new System.Windows.Forms.DoubleTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.textBox_SupportDimDis = new System.Windows.Forms.DoubleTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.radioButton_SupportOppositeSide = new System.Windows.Forms.RadioButton();
			this.radioButton_SupportAlongSide = new System.Windows.Forms.RadioButton();
			this.comboBox_SupportDim = new System.Windows.Forms.ComboBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.checkBox_ShowTag = new System.Windows.Forms.CheckBox();
			this.checkBox_ShowDimension = new System.Windows.Forms.CheckBox();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.comboBox_OverallDim);
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Controls.Add(this.textBox_OverallDimDis);
			this.groupBox3.Controls.Add(this.label14);
			this.groupBox3.Location = new System.Drawing.Point(310, 180);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(244, 87);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "总体标注规则";
			// 
			// comboBox_OverallDim
			// 
			this.comboBox_OverallDim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_OverallDim.DropDownWidth = 200;
			this.comboBox_OverallDim.FormattingEnabled = true;
			this.comboBox_OverallDim.Location = new System.Drawing.Point(11, 20);
			this.comboBox_OverallDim.Name = "comboBox_OverallDim";
			this.comboBox_OverallDim.Size = new System.Drawing.Size(172, 20);
			this.comboBox_OverallDim.TabIndex = 3;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(189, 54);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(17, 12);
			this.label13.TabIndex = 2;
			this.label13.Text = "mm";
			// 
			// textBox_OverallDimDis
			// 
			this.textBox_OverallDimDis.AcceptsReturn = true;
			this.textBox_OverallDimDis.Location = new System.Drawing.Point(123, 51);
			this.textBox_OverallDimDis.MaxValue = 1.7976931348623157E+308D;
			this.textBox_OverallDimDis.MinValue = -1.7976931348623157E+308D;
			this.textBox_OverallDimDis.Name = "textBox_OverallDimDis";
			this.textBox_OverallDimDis.ShowError = false;
			this.textBox_OverallDimDis.Size = new System.Drawing.Size(60, 21);
			this.textBox_OverallDimDis.TabIndex = 1;
			this.textBox_OverallDimDis.Text = "0";
			this.textBox_OverallDimDis.Value = 0;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(9, 54);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(101, 12);
			this.label14.TabIndex = 0;
			this.label14.Text = "到总体标注的距离";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.groupBox6);
			this.groupBox2.Controls.Add(this.groupBox1);
			this.groupBox2.Controls.Add(this.comboBox_MiddleDim);
			this.groupBox2.Controls.Add(this.textBox_MiddleDimDis);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Location = new System.Drawing.Point(24, 23);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(280, 308);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "基本标注规则";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.comboBox_OtherComponent);
			this.groupBox6.Controls.Add(this.comboBox_TubeAndTee);
			this.groupBox6.Controls.Add(this.comboBox_TubeAndFlange);
			this.groupBox6.Controls.Add(this.comboBox_TubeAndElbow);
			this.groupBox6.Controls.Add(this.comboBox_GasketDim);
			this.groupBox6.Location = new System.Drawing.Point(9, 72);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(237, 151);
			this.groupBox6.TabIndex = 12;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "管件的特殊标注";
			// 
			// comboBox_OtherComponent
			// 
			this.comboBox_OtherComponent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_OtherComponent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_OtherComponent.FormattingEnabled = true;
			this.comboBox_OtherComponent.Location = new System.Drawing.Point(8, 123);
			this.comboBox_OtherComponent.Name = "comboBox_OtherComponent";
			this.comboBox_OtherComponent.Size = new System.Drawing.Size(222, 20);
			this.comboBox_OtherComponent.TabIndex = 9;
			// 
			// comboBox_TubeAndTee
			// 
			this.comboBox_TubeAndTee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_TubeAndTee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TubeAndTee.FormattingEnabled = true;
			this.comboBox_TubeAndTee.Location = new System.Drawing.Point(9, 97);
			this.comboBox_TubeAndTee.Name = "comboBox_TubeAndTee";
			this.comboBox_TubeAndTee.Size = new System.Drawing.Size(222, 20);
			this.comboBox_TubeAndTee.TabIndex = 9;
			// 
			// comboBox_TubeAndFlange
			// 
			this.comboBox_TubeAndFlange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_TubeAndFlange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TubeAndFlange.FormattingEnabled = true;
			this.comboBox_TubeAndFlange.Location = new System.Drawing.Point(9, 71);
			this.comboBox_TubeAndFlange.Name = "comboBox_TubeAndFlange";
			this.comboBox_TubeAndFlange.Size = new System.Drawing.Size(222, 20);
			this.comboBox_TubeAndFlange.TabIndex = 9;
			// 
			// comboBox_TubeAndElbow
			// 
			this.comboBox_TubeAndElbow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_TubeAndElbow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TubeAndElbow.FormattingEnabled = true;
			this.comboBox_TubeAndElbow.Location = new System.Drawing.Point(8, 46);
			this.comboBox_TubeAndElbow.Name = "comboBox_TubeAndElbow";
			this.comboBox_TubeAndElbow.Size = new System.Drawing.Size(223, 20);
			this.comboBox_TubeAndElbow.TabIndex = 7;
			// 
			// comboBox_GasketDim
			// 
			this.comboBox_GasketDim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_GasketDim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_GasketDim.FormattingEnabled = true;
			this.comboBox_GasketDim.Location = new System.Drawing.Point(9, 20);
			this.comboBox_GasketDim.Name = "comboBox_GasketDim";
			this.comboBox_GasketDim.Size = new System.Drawing.Size(222, 20);
			this.comboBox_GasketDim.TabIndex = 5;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButton_ForAngleValve2);
			this.groupBox1.Controls.Add(this.radioButton_ForAngleValve1);
			this.groupBox1.Location = new System.Drawing.Point(6, 232);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(237, 67);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "角阀/三通阀/四通阀和仪表";
			// 
			// radioButton_ForAngleValve2
			// 
			this.radioButton_ForAngleValve2.AutoSize = true;
			this.radioButton_ForAngleValve2.Location = new System.Drawing.Point(6, 44);
			this.radioButton_ForAngleValve2.Name = "radioButton_ForAngleValve2";
			this.radioButton_ForAngleValve2.Size = new System.Drawing.Size(71, 16);
			this.radioButton_ForAngleValve2.TabIndex = 3;
			this.radioButton_ForAngleValve2.TabStop = true;
			this.radioButton_ForAngleValve2.Text = "普通标注";
			this.radioButton_ForAngleValve2.UseVisualStyleBackColor = true;
			// 
			// radioButton_ForAngleValve1
			// 
			this.radioButton_ForAngleValve1.AutoSize = true;
			this.radioButton_ForAngleValve1.Location = new System.Drawing.Point(6, 20);
			this.radioButton_ForAngleValve1.Name = "radioButton_ForAngleValve1";
			this.radioButton_ForAngleValve1.Size = new System.Drawing.Size(95, 16);
			this.radioButton_ForAngleValve1.TabIndex = 2;
			this.radioButton_ForAngleValve1.TabStop = true;
			this.radioButton_ForAngleValve1.Text = "仅用信息标注";
			this.radioButton_ForAngleValve1.UseVisualStyleBackColor = true;
			// 
			// comboBox_MiddleDim
			// 
			this.comboBox_MiddleDim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_MiddleDim.FormattingEnabled = true;
			this.comboBox_MiddleDim.Location = new System.Drawing.Point(18, 19);
			this.comboBox_MiddleDim.Name = "comboBox_MiddleDim";
			this.comboBox_MiddleDim.Size = new System.Drawing.Size(171, 20);
			this.comboBox_MiddleDim.TabIndex = 3;
			// 
			// textBox_MiddleDimDis
			// 
			this.textBox_MiddleDimDis.AcceptsReturn = true;
			this.textBox_MiddleDimDis.Location = new System.Drawing.Point(124, 51);
			this.textBox_MiddleDimDis.MaxValue = 1.7976931348623157E+308D;
			this.textBox_MiddleDimDis.MinValue = -1.7976931348623157E+308D;
			this.textBox_MiddleDimDis.Name = "textBox_MiddleDimDis";
			this.textBox_MiddleDimDis.ShowError = false;
			this.textBox_MiddleDimDis.Size = new System.Drawing.Size(44, 21);
			this.textBox_MiddleDimDis.TabIndex = 2;
			this.textBox_MiddleDimDis.Text = "0";
			this.textBox_MiddleDimDis.Value = 0;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(173, 54);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(17, 12);
			this.label9.TabIndex = 1;
			this.label9.Text = "mm";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(16, 54);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(101, 12);
			this.label8.TabIndex = 0;
			this.label8.Text = "到基本标注的距离";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label15);
			this.groupBox4.Controls.Add(this.textBox_SupportDimDis);
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.Controls.Add(this.groupBox5);
			this.groupBox4.Controls.Add(this.comboBox_SupportDim);
			this.groupBox4.Location = new System.Drawing.Point(310, 23);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(244, 147);
			this.groupBox4.TabIndex = 11;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "支吊架标注规则";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(189, 121);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(17, 12);
			this.label15.TabIndex = 4;
			this.label15.Text = "mm";
			// 
			// textBox_SupportDimDis
			// 
			this.textBox_SupportDimDis.AcceptsReturn = true;
			this.textBox_SupportDimDis.Location = new System.Drawing.Point(123, 117);
			this.textBox_SupportDimDis.MaxValue = 1.7976931348623157E+308D;
			this.textBox_SupportDimDis.MinValue = -1.7976931348623157E+308D;
			this.textBox_SupportDimDis.Name = "textBox_SupportDimDis";
			this.textBox_SupportDimDis.ShowError = false;
			this.textBox_SupportDimDis.Size = new System.Drawing.Size(60, 21);
			this.textBox_SupportDimDis.TabIndex = 3;
			this.textBox_SupportDimDis.Text = "0";
			this.textBox_SupportDimDis.Value = 0;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(9, 121);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(101, 12);
			this.label4.TabIndex = 2;
			this.label4.Text = "支吊架标注的距离";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.radioButton_SupportOppositeSide);
			this.groupBox5.Controls.Add(this.radioButton_SupportAlongSide);
			this.groupBox5.Location = new System.Drawing.Point(11, 45);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(227, 62);
			this.groupBox5.TabIndex = 1;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "支吊架标注的位置";
			// 
			// radioButton_SupportOppositeSide
			// 
			this.radioButton_SupportOppositeSide.AutoSize = true;
			this.radioButton_SupportOppositeSide.Location = new System.Drawing.Point(15, 40);
			this.radioButton_SupportOppositeSide.Name = "radioButton_SupportOppositeSide";
			this.radioButton_SupportOppositeSide.Size = new System.Drawing.Size(143, 16);
			this.radioButton_SupportOppositeSide.TabIndex = 1;
			this.radioButton_SupportOppositeSide.TabStop = true;
			this.radioButton_SupportOppositeSide.Text = "在普通标注相反的一边";
			this.radioButton_SupportOppositeSide.UseVisualStyleBackColor = true;
			// 
			// radioButton_SupportAlongSide
			// 
			this.radioButton_SupportAlongSide.AutoSize = true;
			this.radioButton_SupportAlongSide.Location = new System.Drawing.Point(15, 20);
			this.radioButton_SupportAlongSide.Name = "radioButton_SupportAlongSide";
			this.radioButton_SupportAlongSide.Size = new System.Drawing.Size(131, 16);
			this.radioButton_SupportAlongSide.TabIndex = 0;
			this.radioButton_SupportAlongSide.TabStop = true;
			this.radioButton_SupportAlongSide.Text = "和普通标注在同一边";
			this.radioButton_SupportAlongSide.UseVisualStyleBackColor = true;
			// 
			// comboBox_SupportDim
			// 
			this.comboBox_SupportDim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_SupportDim.FormattingEnabled = true;
			this.comboBox_SupportDim.Location = new System.Drawing.Point(11, 19);
			this.comboBox_SupportDim.Name = "comboBox_SupportDim";
			this.comboBox_SupportDim.Size = new System.Drawing.Size(227, 20);
			this.comboBox_SupportDim.TabIndex = 0;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.checkBox_ShowTag);
			this.groupBox7.Controls.Add(this.checkBox_ShowDimension);
			this.groupBox7.Location = new System.Drawing.Point(310, 273);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(244, 58);
			this.groupBox7.TabIndex = 19;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "标注控制";
			// 
			// checkBox_ShowTag
			// 
			this.checkBox_ShowTag.AutoSize = true;
			this.checkBox_ShowTag.Location = new System.Drawing.Point(123, 20);
			this.checkBox_ShowTag.Name = "checkBox_ShowTag";
			this.checkBox_ShowTag.Size = new System.Drawing.Size(72, 16);
			this.checkBox_ShowTag.TabIndex = 17;
			this.checkBox_ShowTag.Text = "显示标签";
			this.checkBox_ShowTag.UseVisualStyleBackColor = true;
			// 
			// checkBox_ShowDimension
			// 
			this.checkBox_ShowDimension.AutoSize = true;
			this.checkBox_ShowDimension.Location = new System.Drawing.Point(11, 20);
			this.checkBox_ShowDimension.Name = "checkBox_ShowDimension";
			this.checkBox_ShowDimension.Size = new System.Drawing.Size(72, 16);
			this.checkBox_ShowDimension.TabIndex = 16;
			this.checkBox_ShowDimension.Text = "显示标注";
			this.checkBox_ShowDimension.UseVisualStyleBackColor = true;
			// 
			// Dimension2Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(575, 343);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Name = "Dimension2Form";
			this.Text = "标注的规则";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Only builds the controls; they stay empty until UpdatePage fills them from the spec.
        /// </summary>
        public Dimension2Form()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Order matters only inside InitMiddleDim, which sets the enabled state of the fitting
        /// controls after their items and selections exist.
        /// </summary>
        public override void UpdatePage()
        {
            InitSupportDim();
            InitMiddleDim();
            InitOverallDim();
            IntiDimensionControl();
        }

        /// <summary>
        /// Writes back the values that have no change handler. Both radio-list reads rely on
        /// UpdatePage having tagged and added the buttons, because each Tag is cast directly to its
        /// enum.
        /// </summary>
        public override void UpdateSpec()
        {
            IsoDimensionSpec isoSpec = Spec.DimsionSpec;

            IsoDimensionLayerSpec middle = isoSpec.MiddleDimension;
            // The DoubleTextBox Value is cast to double, so its text is not parsed again here.
            middle.Distance = (double)textBox_MiddleDimDis.Value;

            isoSpec.OuterDimension.Distance = (double)textBox_OverallDimDis.Value;

            // The inner layer is the one the support controls edit, so both its distance and its
            // side come from the support group.
            isoSpec.InnerDimension.Distance = (double)textBox_SupportDimDis.Value;
            isoSpec.InnerDimension.DimensionDirection = (DimensionDirection)m_RadioListForSupportSide.SelectedRadio.Tag;

            // The valve/instrument choice is stored through a setter on the middle layer rather
            // than by a radio event.
            isoSpec.MiddleDimension.SetValveAndInstrumentDimensionType((DimensionType)m_RadioListForAngleValve.SelectedRadio.Tag);

            isoSpec.CanShowTag = checkBox_ShowTag.Checked;
            isoSpec.CanShowDim = checkBox_ShowDimension.Checked;
        }

        /// <summary>
        /// Reads Spec.DimsionSpec on every access, so init code and handlers always work on
        /// whatever spec object Spec holds at that moment.
        /// </summary>
        private IsoDimensionSpec IsoDimSpec
        {
            get
            {
                return Spec.DimsionSpec;
            }
        }

        #region 设置支吊架标注的控件
        /// <summary>
        /// Maps the inner dimension layer onto the support controls: distance text, main type combo
        /// and side radio buttons.
        /// </summary>
        private void InitSupportDim()
        {
		    IsoDimensionSpec isoSpec = IsoDimSpec;
		    textBox_SupportDimDis.Text = isoSpec.InnerDimension.Distance.ToString();
		    // The support layer offers only BaseString or ShowButNotDim.
		    comboBox_SupportDim.Items.Add(new ComboBoxItem("支吊架用排列标注",DimensionType.BaseString));
		    comboBox_SupportDim.Items.Add(new ComboBoxItem("支吊架显示但不标注",DimensionType.ShowButNotDim));

            // The selection is set before the handler is attached below, so loading the page does
            // not write the value back into the spec.
            SetSelectItem(comboBox_SupportDim, isoSpec.InnerDimension.DimType);

		    comboBox_SupportDim.SelectedValueChanged += new System.EventHandler(comboBox_SupportDim_SelectedValueChanged);
            						
            // The Tags let SelectedRadioByTag find the button that matches the stored direction,
            // and let UpdateSpec read the direction back.
            radioButton_SupportAlongSide.Tag = DimensionDirection.AlongSide;
            radioButton_SupportOppositeSide.Tag = DimensionDirection.OppsiteSide;

            m_RadioListForSupportSide.Add(radioButton_SupportAlongSide);
            m_RadioListForSupportSide.Add(radioButton_SupportOppositeSide);

            m_RadioListForSupportSide.SelectedRadioByTag(isoSpec.InnerDimension.DimensionDirection);
        }

        /// <summary>
        /// Writes the chosen type into the inner layer at once. SelectedItem is cast to
        /// ComboBoxItem and its Tag is unboxed as DimensionType.
        /// </summary>
        private void comboBox_SupportDim_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            IsoDimSpec.InnerDimension.
                SetMainDimensionType((DimensionType)((sender as System.Windows.Forms.ComboBox).SelectedItem as ComboBoxItem).Tag);
        }
        #endregion

        /// <summary>
        /// Fills the basic-rule group and its six fitting-specific controls from the middle layer.
        /// Each combo box is selected first and then wired, so the initial selection causes no
        /// write-back.
        /// </summary>
        private void InitMiddleDim()
        {
            textBox_MiddleDimDis.Text = IsoDimSpec.MiddleDimension.Distance.ToString();
            comboBox_MiddleDim.Items.Add(new ComboBoxItem("基本排列标注，信息标注",DimensionType.BaseString));
            comboBox_MiddleDim.Items.Add(new ComboBoxItem("不标注", DimensionType.Off));
            comboBox_MiddleDim.Items.Add(new ComboBoxItem("全排列标注，信息标注", DimensionType.FullString));
		
		    // The main type is read through GetMainDimensionType, and the matching write goes
		    // through SetMainDimensionType in the handler.
		    SetSelectItem(comboBox_MiddleDim, IsoDimSpec.MiddleDimension.GetMainDimensionType());

		    comboBox_MiddleDim.SelectedValueChanged += new System.EventHandler(comboBox_MiddleDim_SelectedValueChanged);
		    
            comboBox_TubeAndElbow.Items.Add(new ComboBoxItem("管子和弯头,弯管组合标注", ElbowDimensionType.CombineTubeWithBend));
		    comboBox_TubeAndElbow.Items.Add(new ComboBoxItem("管子和弯头,弯管分开标注", ElbowDimensionType.SeparateTubeFromBend));
		    comboBox_TubeAndElbow.Items.Add(new ComboBoxItem("弯头,弯管不标注", ElbowDimensionType.NoDimensionBend));
            
            SetSelectItem(comboBox_TubeAndElbow, IsoDimSpec.MiddleDimension.ElbowDimensionType);

		    comboBox_TubeAndElbow.SelectedValueChanged +=new System.EventHandler(comboBox_TubeAndElbow_SelectedValueChanged);

            comboBox_TubeAndFlange.Items.Add(new ComboBoxItem("管子和法兰组合标注", FlangeDimensionType.CombineTubeWithFlange));
            comboBox_TubeAndFlange.Items.Add(new ComboBoxItem("管子和法兰分开标注", FlangeDimensionType.SeparateTubeFlange));
            comboBox_TubeAndFlange.Items.Add(new ComboBoxItem("法兰不标注", FlangeDimensionType.NotDimensionFlange));

    		SetSelectItem(comboBox_TubeAndFlange, IsoDimSpec.MiddleDimension.FlangeDimensionType);

		    comboBox_TubeAndFlange.SelectedValueChanged += new System.EventHandler(comboBox_TubeAndFlange_SelectedValueChanged);
            
            // The gasket options use DimensionType values and are read and written through
            // GetGasketDimensionType and SetGasketDimensionType, not through a property.
            comboBox_GasketDim.Items.Add(new ComboBoxItem("垫片单独标注", DimensionType.SeparateGasket));
            comboBox_GasketDim.Items.Add(new ComboBoxItem("垫片不标注", DimensionType.ExcludeGasket));
            comboBox_GasketDim.Items.Add(new ComboBoxItem("垫片包含在管件中标注", DimensionType.IncludeGasket));

		    SetSelectItem(comboBox_GasketDim, IsoDimSpec.MiddleDimension.GetGasketDimensionType());

		    comboBox_GasketDim.SelectedValueChanged += new System.EventHandler(comboBox_GasketDim_SelectedValueChanged);

            comboBox_TubeAndTee.Items.Add(new ComboBoxItem("标注到三通或四通中心", TeeDimensionType.DimensionTeeCenter));
            comboBox_TubeAndTee.Items.Add(new ComboBoxItem("普通标注三通或四通", TeeDimensionType.SeparateTee));
            comboBox_TubeAndTee.Items.Add(new ComboBoxItem("不标注三通或四通", TeeDimensionType.NoDimensionTee));

            SetSelectItem(comboBox_TubeAndTee, IsoDimSpec.MiddleDimension.TeeDimensionType);

            comboBox_TubeAndTee.SelectedValueChanged += new System.EventHandler(comboBox_TubeAndTee_SelectedValueChanged);

            comboBox_OtherComponent.Items.Add(new ComboBoxItem("其他管件普通标注", OtherComponentDimensionType.NormalDimensionType));
            comboBox_OtherComponent.Items.Add(new ComboBoxItem("其他管件不标注", OtherComponentDimensionType.NotDimensionType));

            SetSelectItem(comboBox_OtherComponent, IsoDimSpec.MiddleDimension.OtherComponentDimensionType);

            comboBox_OtherComponent.SelectedValueChanged += new System.EventHandler(comboBox_OtherComponent_SelectedValueChanged);

            // Tags must be set before SelectedRadioByTag below, which matches them against the
            // stored valve/instrument type.
            radioButton_ForAngleValve1.Tag = DimensionType.MessageOnlyForValveAndInstrument;
            m_RadioListForAngleValve.Add(this.radioButton_ForAngleValve1);            
            
            radioButton_ForAngleValve2.Tag = DimensionType.NormalForValveAndInstrument;
            m_RadioListForAngleValve.Add(this.radioButton_ForAngleValve2);

            m_RadioListForAngleValve.SelectedRadioByTag(IsoDimSpec.MiddleDimension.GetValveAndInstrumentDimensionType());

            // Only BaseString enables the fitting controls. For example, a stored FullString gives
            // false, so the elbow, flange, gasket, tee and other-component combos and the valve
            // radios start disabled.
            DimensionType middleDimensionType = IsoDimSpec.MiddleDimension.GetMainDimensionType();
            SetMiddleDimensionControl(middleDimensionType == DimensionType.BaseString);
        }

        /// <summary>
        /// Stores the new main type, then reads it back from the spec, so the enabled state follows
        /// what the layer reports rather than the raw combo Tag.
        /// </summary>
        private void comboBox_MiddleDim_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            IsoDimSpec.MiddleDimension.
                SetMainDimensionType((DimensionType)((sender as System.Windows.Forms.ComboBox).SelectedItem as ComboBoxItem).Tag);

            DimensionType middleDimensionType = IsoDimSpec.MiddleDimension.GetMainDimensionType();
            SetMiddleDimensionControl(middleDimensionType == DimensionType.BaseString);
		}

        /// <summary>
        /// true enables and false disables the five fitting combos and the valve radio list
        /// together. Disabling leaves their stored values in the spec unchanged.
        /// </summary>
        private void SetMiddleDimensionControl(bool bFlag)
	    {
		    comboBox_TubeAndElbow.Enabled = bFlag;
            comboBox_TubeAndFlange.Enabled = bFlag;
            comboBox_GasketDim.Enabled = bFlag;
            comboBox_TubeAndTee.Enabled = bFlag;
            comboBox_OtherComponent.Enabled = bFlag;
            m_RadioListForAngleValve.Enable = bFlag;
		}

        /// <summary>
        /// Elbow, flange, tee and other-component choices are assigned to middle-layer properties
        /// directly when the selection changes.
        /// </summary>
        private void comboBox_TubeAndElbow_SelectedValueChanged(object sender, System.EventArgs arg)
		{
			IsoDimSpec.MiddleDimension.ElbowDimensionType = 
                (ElbowDimensionType)((sender as System.Windows.Forms.ComboBox).SelectedItem as ComboBoxItem).Tag;
		}
        private void comboBox_TubeAndFlange_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            IsoDimSpec.MiddleDimension.FlangeDimensionType = 
                (FlangeDimensionType)((sender as System.Windows.Forms.ComboBox).SelectedItem as ComboBoxItem).Tag;
        }
        private void comboBox_TubeAndTee_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            IsoDimSpec.MiddleDimension.TeeDimensionType =
                (TeeDimensionType)((sender as System.Windows.Forms.ComboBox).SelectedItem as ComboBoxItem).Tag;
        }
        private void comboBox_OtherComponent_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            IsoDimSpec.MiddleDimension.OtherComponentDimensionType =
                (OtherComponentDimensionType)((sender as System.Windows.Forms.ComboBox).SelectedItem as ComboBoxItem).Tag;
        }
        /// <summary>
        /// The gasket choice goes through the setter method, matching how InitMiddleDim reads it.
        /// </summary>
        private void comboBox_GasketDim_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            IsoDimSpec.MiddleDimension.
                SetGasketDimensionType((DimensionType)((sender as System.Windows.Forms.ComboBox).SelectedItem as ComboBoxItem).Tag);
        }

        /// <summary>
        /// Offers five overall-dimension modes for the outer layer. The selection is set from the
        /// stored main type before the handler is attached.
        /// </summary>
        private void InitOverallDim()
        {
		    textBox_OverallDimDis.Text = IsoDimSpec.OuterDimension.Distance.ToString();
		    comboBox_OverallDim.Items.Add(new ComboBoxItem("没有总体标注",DimensionType.Off));
		    comboBox_OverallDim.Items.Add(new ComboBoxItem("总体标注停在分支处",DimensionType.StopAtBranch));
            comboBox_OverallDim.Items.Add(new ComboBoxItem("总体标注通过分支",DimensionType.AcrossBranch));
		    comboBox_OverallDim.Items.Add(new ComboBoxItem("总体标注停在分支并停在阀门的中心",DimensionType.StopAtBranchAndToValveCenterline));
            comboBox_OverallDim.Items.Add(new ComboBoxItem("总体标注通过分支并停在阀门的中心", DimensionType.AcrossBranchAndToValveCenterline));

            SetSelectItem(comboBox_OverallDim, IsoDimSpec.OuterDimension.GetMainDimensionType());

		    comboBox_OverallDim.SelectedValueChanged += new System.EventHandler(comboBox_OverallDim_SelectedValueChanged);
        }

        /// <summary>
        /// Writes the chosen overall mode into the outer layer immediately.
        /// </summary>
        private void comboBox_OverallDim_SelectedValueChanged(object sender, System.EventArgs arg)
	    {
		    IsoDimSpec.OuterDimension.
                SetMainDimensionType((DimensionType)((sender as System.Windows.Forms.ComboBox).SelectedItem as ComboBoxItem).Tag);
        }

        /// <summary>
        /// Loads both show flags; the checkboxes have no handlers, so edits reach the spec only
        /// through UpdateSpec.
        /// </summary>
        private void IntiDimensionControl()
        {
            checkBox_ShowTag.Checked = IsoDimSpec.CanShowTag;
            checkBox_ShowDimension.Checked = IsoDimSpec.CanShowDim;
        }
    }
}
