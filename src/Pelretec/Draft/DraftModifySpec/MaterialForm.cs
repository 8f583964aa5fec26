/*
 * Edits a MaterialSpec through a WinForms page. The spec comes from the base Spec when present,
 * otherwise from the value given to SetMaterialSpec. UpdatePage fills each combo box with
 * ComboBoxItem entries whose Tag holds an enum or bool value, attaches a SelectedValueChanged
 * handler, and selects the entry for the spec's current value. From then on each handler casts the
 * selected Tag back and writes it into the spec at once. The three text boxes reach the spec only
 * when UpdateSpec runs, so UpdatePage must run before either the handlers or UpdateSpec can do
 * useful work.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
	/// <summary>
	/// Settings page that edits the material table format and which parts are counted in the
	/// material list.
	/// </summary>
	public class MaterialForm : SpecForm
	{
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label label1;
        /// <summary>
        /// Integer box whose designer range is 0 to 100 until UpdatePage widens it; UpdateSpec
        /// copies its Value into MaxCharLength.
        /// </summary>
        private System.Windows.Forms.IntTextBox textBox_MaxCharlength;
        /// <summary>
        /// Tagged with LengthUnitType values, m or mm, once UpdatePage has filled it.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_TubeLengthUnit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBox_Gasket;
        private System.Windows.Forms.ComboBox comboBox_Weld;
        private System.Windows.Forms.ComboBox comboBox_Bolt;
        private System.Windows.Forms.ComboBox comboBox_Erection;
        private System.Windows.Forms.ComboBox comboBox_Fabrication;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Holds WeightUnit tags, kg or g, for the single weight of a component; its handler writes
        /// SingleWeightUnit.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_ComponentSingleWeightUnit;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Holds the same kg and g WeightUnit tags as the single weight box, but its handler writes
        /// TotalWeightUnit.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_TotalWeightUnit;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Tagged with LinearWeightUnit values, kg_m and g_mm.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_TubeLinearWeightUnit;
        /// <summary>
        /// Two MaterialStatisticType tags, NormalStatic and NotStatistic; its handler writes
        /// MaterialSpec.Tube.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_Tube;
        /// <summary>
        /// Integer box limited to 0 to 20 by the designer; UpdatePage does not change this range,
        /// and UpdateSpec copies its Value into DecimalNumber.
        /// </summary>
        private System.Windows.Forms.IntTextBox textBox_DicimalNumber;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Tagged with MaterialTableShowType values, FromTopToBottom and FromBottomToTop;
        /// ShowRevers hides it together with m_labelReversTable.
        /// </summary>
        private ComboBox m_cBoxReversTable;
        private Label m_labelReversTable;
        private Label label5;
        /// <summary>
        /// Holds the three StringOverTableBorder choices; DropDownWidth 180 lets the long item
        /// texts show past the 115-pixel box.
        /// </summary>
        private ComboBox comboBox_ForOverTableCell;
        private GroupBox groupBox3;
        private Label label7;
        private Label label6;
        /// <summary>
        /// Holds TubeLengthEx as a percentage, not a fraction; it takes double input and at most 3
        /// characters.
        /// </summary>
        private Pelretec.Forms.PelretecTextBox m_tBoxTubeLengthEx;
        /// <summary>
        /// Items carry bool Tags, false for the first and true for the second, which the handler
        /// unboxes into UseStatisticFlag.
        /// </summary>
        private ComboBox m_cBoxUseShopFlag;
        /// <summary>
        /// Backing value for ShowRevers; the constructors always overwrite the true default through
        /// the property.
        /// </summary>
        private bool m_bShowRevers = true;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases the designer container; a finalizer call
			// skips it and goes straight to the base class.
			if( disposing )
			{
				// components is not assigned in InitializeComponent, so this check is what keeps
				// the Dispose call from failing on null.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs in both cases so the base form releases its own resources.
			base.Dispose( disposing );
		}

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_MaxCharlength = new System.Windows.Forms.IntTextBox();
            this.comboBox_TubeLengthUnit = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox_Tube = new System.Windows.Forms.ComboBox();
            this.comboBox_Weld = new System.Windows.Forms.ComboBox();
            this.comboBox_Bolt = new System.Windows.Forms.ComboBox();
            this.comboBox_Erection = new System.Windows.Forms.ComboBox();
            this.m_cBoxUseShopFlag = new System.Windows.Forms.ComboBox();
            this.comboBox_Fabrication = new System.Windows.Forms.ComboBox();
            this.comboBox_Gasket = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBox_ComponentSingleWeightUnit = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_cBoxReversTable = new System.Windows.Forms.ComboBox();
            this.comboBox_TotalWeightUnit = new System.Windows.Forms.ComboBox();
            this.m_labelReversTable = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox_TubeLinearWeightUnit = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_ForOverTableCell = new System.Windows.Forms.ComboBox();
            this.textBox_DicimalNumber = new System.Windows.Forms.IntTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_tBoxTubeLengthEx = new Pelretec.Forms.PelretecTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "描叙项字符的最大长度";
            // 
            // textBox_MaxCharlength
            // 
            this.textBox_MaxCharlength.AcceptsReturn = true;
            this.textBox_MaxCharlength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MaxCharlength.Location = new System.Drawing.Point(137, 26);
            this.textBox_MaxCharlength.MaxValue = 100;
            this.textBox_MaxCharlength.MinValue = 0;
            this.textBox_MaxCharlength.Name = "textBox_MaxCharlength";
            this.textBox_MaxCharlength.ShowError = false;
            this.textBox_MaxCharlength.Size = new System.Drawing.Size(115, 21);
            this.textBox_MaxCharlength.TabIndex = 0;
            this.textBox_MaxCharlength.Text = "0";
            this.textBox_MaxCharlength.Value = 0;
            // 
            // comboBox_TubeLengthUnit
            // 
            this.comboBox_TubeLengthUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_TubeLengthUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TubeLengthUnit.FormattingEnabled = true;
            this.comboBox_TubeLengthUnit.Location = new System.Drawing.Point(137, 105);
            this.comboBox_TubeLengthUnit.Name = "comboBox_TubeLengthUnit";
            this.comboBox_TubeLengthUnit.Size = new System.Drawing.Size(115, 20);
            this.comboBox_TubeLengthUnit.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "管子长度统计单位";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.comboBox_Tube);
            this.groupBox1.Controls.Add(this.comboBox_Weld);
            this.groupBox1.Controls.Add(this.comboBox_Bolt);
            this.groupBox1.Controls.Add(this.comboBox_Erection);
            this.groupBox1.Controls.Add(this.m_cBoxUseShopFlag);
            this.groupBox1.Controls.Add(this.comboBox_Fabrication);
            this.groupBox1.Controls.Add(this.comboBox_Gasket);
            this.groupBox1.Location = new System.Drawing.Point(276, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(218, 213);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "材料统计项的控制";
            // 
            // comboBox_Tube
            // 
            this.comboBox_Tube.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Tube.FormattingEnabled = true;
            this.comboBox_Tube.Location = new System.Drawing.Point(6, 183);
            this.comboBox_Tube.Name = "comboBox_Tube";
            this.comboBox_Tube.Size = new System.Drawing.Size(206, 20);
            this.comboBox_Tube.TabIndex = 5;
            // 
            // comboBox_Weld
            // 
            this.comboBox_Weld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Weld.FormattingEnabled = true;
            this.comboBox_Weld.Location = new System.Drawing.Point(6, 157);
            this.comboBox_Weld.Name = "comboBox_Weld";
            this.comboBox_Weld.Size = new System.Drawing.Size(206, 20);
            this.comboBox_Weld.TabIndex = 4;
            // 
            // comboBox_Bolt
            // 
            this.comboBox_Bolt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Bolt.FormattingEnabled = true;
            this.comboBox_Bolt.Location = new System.Drawing.Point(6, 131);
            this.comboBox_Bolt.Name = "comboBox_Bolt";
            this.comboBox_Bolt.Size = new System.Drawing.Size(206, 20);
            this.comboBox_Bolt.TabIndex = 3;
            // 
            // comboBox_Erection
            // 
            this.comboBox_Erection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Erection.FormattingEnabled = true;
            this.comboBox_Erection.Location = new System.Drawing.Point(6, 78);
            this.comboBox_Erection.Name = "comboBox_Erection";
            this.comboBox_Erection.Size = new System.Drawing.Size(206, 20);
            this.comboBox_Erection.TabIndex = 1;
            // 
            // m_cBoxUseShopFlag
            // 
            this.m_cBoxUseShopFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBoxUseShopFlag.FormattingEnabled = true;
            this.m_cBoxUseShopFlag.Location = new System.Drawing.Point(6, 26);
            this.m_cBoxUseShopFlag.Name = "m_cBoxUseShopFlag";
            this.m_cBoxUseShopFlag.Size = new System.Drawing.Size(206, 20);
            this.m_cBoxUseShopFlag.TabIndex = 0;
            this.m_cBoxUseShopFlag.SelectedValueChanged += new System.EventHandler(this.m_cBoxUseShopFlag_SelectedValueChanged);
            // 
            // comboBox_Fabrication
            // 
            this.comboBox_Fabrication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Fabrication.FormattingEnabled = true;
            this.comboBox_Fabrication.Location = new System.Drawing.Point(6, 52);
            this.comboBox_Fabrication.Name = "comboBox_Fabrication";
            this.comboBox_Fabrication.Size = new System.Drawing.Size(206, 20);
            this.comboBox_Fabrication.TabIndex = 0;
            // 
            // comboBox_Gasket
            // 
            this.comboBox_Gasket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Gasket.FormattingEnabled = true;
            this.comboBox_Gasket.Location = new System.Drawing.Point(6, 105);
            this.comboBox_Gasket.Name = "comboBox_Gasket";
            this.comboBox_Gasket.Size = new System.Drawing.Size(206, 20);
            this.comboBox_Gasket.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 134);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 12);
            this.label8.TabIndex = 5;
            this.label8.Text = "管子线性重量的单位";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left));
            this.groupBox2.Controls.Add(this.comboBox_ComponentSingleWeightUnit);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.m_cBoxReversTable);
            this.groupBox2.Controls.Add(this.comboBox_TotalWeightUnit);
            this.groupBox2.Controls.Add(this.m_labelReversTable);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.comboBox_TubeLinearWeightUnit);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.comboBox_ForOverTableCell);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.comboBox_TubeLengthUnit);
            this.groupBox2.Controls.Add(this.textBox_DicimalNumber);
            this.groupBox2.Controls.Add(this.textBox_MaxCharlength);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(258, 268);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "材料统计表格式控制";
            // 
            // comboBox_ComponentSingleWeightUnit
            // 
            this.comboBox_ComponentSingleWeightUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_ComponentSingleWeightUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ComponentSingleWeightUnit.FormattingEnabled = true;
            this.comboBox_ComponentSingleWeightUnit.Location = new System.Drawing.Point(137, 157);
            this.comboBox_ComponentSingleWeightUnit.Name = "comboBox_ComponentSingleWeightUnit";
            this.comboBox_ComponentSingleWeightUnit.Size = new System.Drawing.Size(115, 20);
            this.comboBox_ComponentSingleWeightUnit.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 160);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 12);
            this.label10.TabIndex = 9;
            this.label10.Text = "管件单位重量单位";
            // 
            // m_cBoxReversTable
            // 
            this.m_cBoxReversTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cBoxReversTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBoxReversTable.FormattingEnabled = true;
            this.m_cBoxReversTable.Location = new System.Drawing.Point(137, 210);
            this.m_cBoxReversTable.Name = "m_cBoxReversTable";
            this.m_cBoxReversTable.Size = new System.Drawing.Size(115, 20);
            this.m_cBoxReversTable.TabIndex = 7;
            // 
            // comboBox_TotalWeightUnit
            // 
            this.comboBox_TotalWeightUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_TotalWeightUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TotalWeightUnit.FormattingEnabled = true;
            this.comboBox_TotalWeightUnit.Location = new System.Drawing.Point(137, 183);
            this.comboBox_TotalWeightUnit.Name = "comboBox_TotalWeightUnit";
            this.comboBox_TotalWeightUnit.Size = new System.Drawing.Size(115, 20);
            this.comboBox_TotalWeightUnit.TabIndex = 6;
            // 
            // m_labelReversTable
            // 
            this.m_labelReversTable.AutoSize = true;
            this.m_labelReversTable.Location = new System.Drawing.Point(6, 213);
            this.m_labelReversTable.Name = "m_labelReversTable";
            this.m_labelReversTable.Size = new System.Drawing.Size(125, 12);
            this.m_labelReversTable.TabIndex = 7;
            this.m_labelReversTable.Text = "材料统计表格显示方式";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 186);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "总重量统计单位";
            // 
            // comboBox_TubeLinearWeightUnit
            // 
            this.comboBox_TubeLinearWeightUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_TubeLinearWeightUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TubeLinearWeightUnit.FormattingEnabled = true;
            this.comboBox_TubeLinearWeightUnit.Location = new System.Drawing.Point(137, 131);
            this.comboBox_TubeLinearWeightUnit.Name = "comboBox_TubeLinearWeightUnit";
            this.comboBox_TubeLinearWeightUnit.Size = new System.Drawing.Size(115, 20);
            this.comboBox_TubeLinearWeightUnit.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "字符超出表格边界";
            // 
            // comboBox_ForOverTableCell
            // 
            this.comboBox_ForOverTableCell.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_ForOverTableCell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ForOverTableCell.DropDownWidth = 180;
            this.comboBox_ForOverTableCell.FormattingEnabled = true;
            this.comboBox_ForOverTableCell.Location = new System.Drawing.Point(137, 52);
            this.comboBox_ForOverTableCell.Name = "comboBox_ForOverTableCell";
            this.comboBox_ForOverTableCell.Size = new System.Drawing.Size(115, 20);
            this.comboBox_ForOverTableCell.TabIndex = 1;
            // 
            // textBox_DicimalNumber
            // 
            this.textBox_DicimalNumber.AcceptsReturn = true;
            this.textBox_DicimalNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_DicimalNumber.Location = new System.Drawing.Point(137, 78);
            this.textBox_DicimalNumber.MaxValue = 20;
            this.textBox_DicimalNumber.MinValue = 0;
            this.textBox_DicimalNumber.Name = "textBox_DicimalNumber";
            this.textBox_DicimalNumber.ShowError = false;
            this.textBox_DicimalNumber.Size = new System.Drawing.Size(115, 21);
            this.textBox_DicimalNumber.TabIndex = 2;
            this.textBox_DicimalNumber.Text = "0";
            this.textBox_DicimalNumber.Value = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "小数点后面的位数";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.m_tBoxTubeLengthEx);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(276, 231);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(215, 49);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "误差控制";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(184, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "%";
            // 
            // m_tBoxTubeLengthEx
            // 
            this.m_tBoxTubeLengthEx.AcceptsReturn = true;
            this.m_tBoxTubeLengthEx.InputType = Pelretec.Forms.TextType.eDouble;
            this.m_tBoxTubeLengthEx.Location = new System.Drawing.Point(125, 20);
            this.m_tBoxTubeLengthEx.MaxLength = 3;
            this.m_tBoxTubeLengthEx.Name = "m_tBoxTubeLengthEx";
            this.m_tBoxTubeLengthEx.Size = new System.Drawing.Size(56, 21);
            this.m_tBoxTubeLengthEx.TabIndex = 1;
            this.m_tBoxTubeLengthEx.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "管子长度附加百分比";
            // 
            // MaterialForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 292);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "MaterialForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Hides or shows the display direction label and combo box together. The combo box is
        /// still filled and its value still written to the spec when hidden.
        /// </summary>
        public bool ShowRevers
        {
            // Setting this before InitializeComponent would fail, because both controls are still
            // null then.
            set 
            {
                // The field keeps the value so the getter reports it without reading control
                // visibility.
                m_bShowRevers = value;
                m_labelReversTable.Visible = value;
                m_cBoxReversTable.Visible = value;
            }
            get
            {
                // Reports the last value set, not whether the controls are currently shown on
                // screen.
                return m_bShowRevers;
            }
        }

        /// <summary>
        /// Shows the display direction choice by default.
        /// </summary>
        public MaterialForm()
            : this(true)
        {
        }

        /// <summary>
        /// ShowRevers is set after InitializeComponent because it touches controls created there.
        /// </summary>
        public MaterialForm(bool bShowReverse)
        {
            // Creates every control, including the two that ShowRevers hides.
            InitializeComponent();
            ShowRevers = bShowReverse;
        }

        /// <summary>
        /// Used when the page has no Spec. It has no effect while Spec is not null.
        /// </summary>
        public void SetMaterialSpec(MaterialSpec mSpec)
        {
            // Stores the reference as given; null is accepted and makes UpdatePage return early
            // while Spec is also null.
            m_materialSpec = mSpec;
        }

        /// <summary>
        /// Fallback spec set only through SetMaterialSpec; null until that call.
        /// </summary>
        MaterialSpec m_materialSpec;

        /// <summary>
        /// Spec, when not null, takes precedence over the value given to SetMaterialSpec.
        /// m_materialSpec is read only when Spec is null.
        /// </summary>
        MaterialSpec MaterialSpec
        {
            // Each handler reads this property again on every event, so it writes into whichever
            // spec is current at that moment.
            get
            {
                if (Spec != null)
                {
                    // Can still be null if the base Spec exists but its MaterialSpec does not;
                    // UpdatePage then returns early.
                    return Spec.MaterialSpec;
                }
                else
                {
                    // May be null when SetMaterialSpec was never called.
                    return m_materialSpec;
                }
            }
        }

        /// <summary>
        /// Fills every combo box and sets its selection from the current spec. Does nothing when
        /// neither Spec nor the value passed to SetMaterialSpec is present.
        /// </summary>
        public override void UpdatePage()
        {
            // Read once into a local for filling the page; the handlers set up below read the
            // property again each time they run.
            MaterialSpec mSpec = MaterialSpec;
            // Returning here leaves every combo box empty and no handlers attached, so later
            // selection events cannot occur.
            if (mSpec == null)
                return;

            // This range replaces the 0 to 100 range set in the designer, so up to 1000 is
            // accepted.
            textBox_MaxCharlength.SetRange(0, 1000);
            // The text is set only after SetRange, so a stored MaxCharLength above 100 but not
            // above 1000 falls inside the allowed range.
            textBox_MaxCharlength.Text = mSpec.MaxCharLength.ToString();
            // DecimalNumber is shown as text; the box's designer range of 0 to 20 is left as it
            // is.
            textBox_DicimalNumber.Text = mSpec.DecimalNumber.ToString();

            // 表格字符超出边界
            comboBox_ForOverTableCell.Items.Add(new ComboBoxItem("字符超出宽度不处理", Specification.StringOverTableBorder.NotHandle));
            // Item order matters only for display; selection is matched through the Tag value, not
            // the index.
            comboBox_ForOverTableCell.Items.Add(new ComboBoxItem("字符超出宽度压缩字符的比例来适应", Specification.StringOverTableBorder.CompressStringWidthScale));
            comboBox_ForOverTableCell.Items.Add(new ComboBoxItem("字符超出宽度换新的行", Specification.StringOverTableBorder.OverWidthNewLine));

            // Each handler is attached before SetSelectItem runs. Any SelectedValueChanged raised
            // while setting the initial selection therefore writes the same value straight back to
            // the spec.
            comboBox_ForOverTableCell.SelectedValueChanged += new EventHandler(comboBox_ForOverTableCell_SelectedValueChanged);
            // SetSelectItem receives the spec value to choose among the items just added; the
            // handler above is already attached at that point.
            SetSelectItem(comboBox_ForOverTableCell, mSpec.StringOverTableBorder);

            //管子长度的统计单位
            comboBox_TubeLengthUnit.Items.Add(new ComboBoxItem("米", LengthUnitType.m));
            comboBox_TubeLengthUnit.Items.Add(new ComboBoxItem("毫米", LengthUnitType.mm));

            // Attached before the selection is set, the same as every other box in this method.
            comboBox_TubeLengthUnit.SelectedValueChanged += new EventHandler(comboBox_TubeLengthUnit_SelectedValueChanged);
            // LengthUnit chooses between the m and mm tags added just above.
            SetSelectItem(comboBox_TubeLengthUnit, mSpec.LengthUnit);

            // 线性重量单位
            comboBox_TubeLinearWeightUnit.Items.Add(new ComboBoxItem("千克/米", LinearWeightUnit.kg_m));
            comboBox_TubeLinearWeightUnit.Items.Add(new ComboBoxItem("克/毫米", LinearWeightUnit.g_mm));

            // Writes LinearWeightUnit whenever the choice changes, without waiting for UpdateSpec.
            comboBox_TubeLinearWeightUnit.SelectedValueChanged += new EventHandler(comboBox_TubeLinearWeightUnit_SelectedValueChanged);
            SetSelectItem(comboBox_TubeLinearWeightUnit, mSpec.LinearWeightUnit);

            // 管件单个重量单位
            comboBox_ComponentSingleWeightUnit.Items.Add(new ComboBoxItem("千克", WeightUnit.kg));
            comboBox_ComponentSingleWeightUnit.Items.Add(new ComboBoxItem("克", WeightUnit.g));

            comboBox_ComponentSingleWeightUnit.SelectedValueChanged += new EventHandler(comboBox_ComponentSingleWeightUnit_SelectedValueChanged);
            // SingleWeightUnit is stored separately from TotalWeightUnit, even though both boxes
            // offer the same two items.
            SetSelectItem(comboBox_ComponentSingleWeightUnit, mSpec.SingleWeightUnit);

            // 总重量统计单位
            comboBox_TotalWeightUnit.Items.Add(new ComboBoxItem("千克", WeightUnit.kg));
            comboBox_TotalWeightUnit.Items.Add(new ComboBoxItem("克", WeightUnit.g));

            // The total weight box uses the handler named for components; that handler writes
            // TotalWeightUnit.
            comboBox_TotalWeightUnit.SelectedValueChanged += new EventHandler(comboBox_ComponentTotalWeightUnit_SelectedValueChanged);
            SetSelectItem(comboBox_TotalWeightUnit, mSpec.TotalWeightUnit);

            // 材料统计表格显示模式
            m_cBoxReversTable.Items.Add(new ComboBoxItem("正向显示", Specification.MaterialTableShowType.FromTopToBottom));
            m_cBoxReversTable.Items.Add(new ComboBoxItem("逆向显示", Specification.MaterialTableShowType.FromBottomToTop));
            // Filled and wired even when ShowRevers is false, so a hidden box still selects and
            // writes MaterialTableShowType.
            m_cBoxReversTable.SelectedValueChanged += new EventHandler(comboBox_MaterialTableShowType_SelectedValueChanged);
            SetSelectItem(m_cBoxReversTable, mSpec.MaterialTableShowType);

            // 制造
            comboBox_Fabrication.Items.Add(new ComboBoxItem("对预制材料进行普通材料统计", Specification.MaterialStatisticType.NormalStatic));
            comboBox_Fabrication.Items.Add(new ComboBoxItem("对预制材料仅管子参与材料统计", Specification.MaterialStatisticType.OnlyTubeStatistic));
            comboBox_Fabrication.Items.Add(new ComboBoxItem("禁止预制材料参与材料统计", Specification.MaterialStatisticType.NotStatistic));

            // Fabrication offers three MaterialStatisticType choices, while gasket, weld and tube
            // offer two and bolt offers a different third.
            comboBox_Fabrication.SelectedValueChanged += new EventHandler(comboBox_Fabrication_SelectedValueChanged);
            SetSelectItem(comboBox_Fabrication, mSpec.Fabrication);

            // 现场
            comboBox_Erection.Items.Add(new ComboBoxItem("对现场制材料进行普通材料统计", Specification.MaterialStatisticType.NormalStatic));
            comboBox_Erection.Items.Add(new ComboBoxItem("对现场材料仅管子参与材料统计", Specification.MaterialStatisticType.OnlyTubeStatistic));
            comboBox_Erection.Items.Add(new ComboBoxItem("禁止预制材料参与材料统计", Specification.MaterialStatisticType.NotStatistic));

            comboBox_Erection.SelectedValueChanged += new EventHandler(comboBox_Erection_SelectedValueChanged);
            // The Erection box uses the same three tag values as the Fabrication box, but writes
            // into Erection.
            SetSelectItem(comboBox_Erection, mSpec.Erection);

            // 垫片
            comboBox_Gasket.Items.Add(new ComboBoxItem("垫片参与材料统计", Specification.MaterialStatisticType.NormalStatic));
            comboBox_Gasket.Items.Add(new ComboBoxItem("垫片不参与材料统计", Specification.MaterialStatisticType.NotStatistic));

            comboBox_Gasket.SelectedValueChanged += new EventHandler(comboBox_Gasket_SelectedValueChanged);
            SetSelectItem(comboBox_Gasket, mSpec.Gasket);

            // 螺栓
            comboBox_Bolt.Items.Add(new ComboBoxItem("螺栓参与材料统计", Specification.MaterialStatisticType.NormalStatic));
            comboBox_Bolt.Items.Add(new ComboBoxItem("螺栓不参与材料统计", Specification.MaterialStatisticType.NotStatistic));
            // Bolt is the only box with OnlyNozzleBoltNotStatistic; the others never produce that
            // value.
            comboBox_Bolt.Items.Add(new ComboBoxItem("仅连接管嘴的螺栓不参与材料统计", Specification.MaterialStatisticType.OnlyNozzleBoltNotStatistic));

            comboBox_Bolt.SelectedValueChanged += new EventHandler(comboBox_Bolt_SelectedValueChanged);
            SetSelectItem(comboBox_Bolt, mSpec.Bolt);

            // 焊缝
            comboBox_Weld.Items.Add(new ComboBoxItem("焊点参与材料统计", Specification.MaterialStatisticType.NormalStatic));
            comboBox_Weld.Items.Add(new ComboBoxItem("焊点不参与材料统计", Specification.MaterialStatisticType.NotStatistic));

            comboBox_Weld.SelectedValueChanged += new EventHandler(comboBox_Weld_SelectedValueChanged);
            // Weld accepts only NormalStatic or NotStatistic from this page.
            SetSelectItem(comboBox_Weld, mSpec.Weld);

            // 管子
            comboBox_Tube.Items.Add(new ComboBoxItem("管子参与材料统计", Specification.MaterialStatisticType.NormalStatic));
            comboBox_Tube.Items.Add(new ComboBoxItem("管子不参与材料统计", Specification.MaterialStatisticType.NotStatistic));

            comboBox_Tube.SelectedValueChanged += new EventHandler(comboBox_Tube_SelectedValueChanged);
            // Tube accepts only NormalStatic or NotStatistic from this page.
            SetSelectItem(comboBox_Tube, mSpec.Tube);

            // 管件参与统计的标志
            m_cBoxUseShopFlag.Items.Add(new ComboBoxItem("所有管件参与统计", false));
            // The Tag here is a boxed bool rather than an enum, so this box's handler unboxes it
            // as bool.
            m_cBoxUseShopFlag.Items.Add(new ComboBoxItem("按管件材料统计标志决定是否参与统计", true));
            // The handler for this box is wired in InitializeComponent rather than here, so it is
            // already attached when the selection is set.
            SetSelectItem(m_cBoxUseShopFlag, mSpec.UseStatisticFlag);

            // 管子长度附加百分比
            m_tBoxTubeLengthEx.Text = (mSpec.TubeLengthEx * 100).ToString();
        }

        void comboBox_ForOverTableCell_SelectedValueChanged(object sender, EventArgs arg)
        {
            // Assumes an item is selected, because a null SelectedItem cannot be cast and read.
            // The enum cast must match the type stored in the item's Tag when the item was added.
            MaterialSpec.StringOverTableBorder = (Specification.StringOverTableBorder)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        /// <summary>
        /// Same pattern as the other handlers: the Tag is the MaterialStatisticType added in
        /// UpdatePage, written straight into the current spec.
        /// </summary>
        void comboBox_Tube_SelectedValueChanged(object sender, EventArgs arg)
        {
            MaterialSpec.Tube = (Specification.MaterialStatisticType)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        void comboBox_Weld_SelectedValueChanged(object sender, EventArgs arg)
        {
            MaterialSpec.Weld = (Specification.MaterialStatisticType)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        void comboBox_Bolt_SelectedValueChanged(object sender, EventArgs arg)
        {
            MaterialSpec.Bolt = (Specification.MaterialStatisticType)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        void comboBox_Gasket_SelectedValueChanged(object sender, EventArgs arg)
        {
            MaterialSpec.Gasket = (Specification.MaterialStatisticType)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        void comboBox_Erection_SelectedValueChanged(object sender, EventArgs arg)
        {
            MaterialSpec.Erection = (Specification.MaterialStatisticType)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        void comboBox_Fabrication_SelectedValueChanged(object sender, EventArgs arg)
        {
            MaterialSpec.Fabrication = (Specification.MaterialStatisticType)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        /// <summary>
        /// Although named for components, this handler sets the total weight unit.
        /// </summary>
        void comboBox_ComponentTotalWeightUnit_SelectedValueChanged(object sender, EventArgs arg)
        {
            // Casts to WeightUnit because the total weight items were added with WeightUnit tags.
            MaterialSpec.TotalWeightUnit = (Specification.WeightUnit)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        void comboBox_ComponentSingleWeightUnit_SelectedValueChanged(object sender, EventArgs arg)
        {
            // Writes SingleWeightUnit and leaves TotalWeightUnit unchanged; the two units stay
            // independent.
            MaterialSpec.SingleWeightUnit = (Specification.WeightUnit)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        void comboBox_TubeLinearWeightUnit_SelectedValueChanged(object sender, EventArgs arg)
        {
            // The cast target is LinearWeightUnit, which matches the kg_m and g_mm tags.
            MaterialSpec.LinearWeightUnit = (Specification.LinearWeightUnit)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        void comboBox_TubeLengthUnit_SelectedValueChanged(object sender, EventArgs arg)
        {
            // Selecting the mm item stores LengthUnitType.mm at once, and the m item stores
            // LengthUnitType.m.
            MaterialSpec.LengthUnit = (Specification.LengthUnitType)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        void comboBox_MaterialTableShowType_SelectedValueChanged(object sender, EventArgs arg)
        {
            // Runs even while the box is hidden by ShowRevers, since UpdatePage always selects an
            // item in it.
            MaterialSpec.MaterialTableShowType = (Specification.MaterialTableShowType)(((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag);
        }

        /// <summary>
        /// Copies only the text-box values into the spec. Every combo box choice reaches the spec
        /// as soon as it changes, without waiting for this call.
        /// </summary>
        public override void UpdateSpec()
        {
            // Unlike UpdatePage, this method has no null check, so it throws when neither Spec nor
            // the SetMaterialSpec value is present.
            MaterialSpec.MaxCharLength = textBox_MaxCharlength.Value;
            // Copies the integer Value as held by the box; the designer limits DecimalNumber to 0
            // to 20.
            MaterialSpec.DecimalNumber = textBox_DicimalNumber.Value;

            // TubeLengthEx is the only value UpdateSpec reads from the spec. The combo boxes have
            // already written their choices through their own handlers.
            double tubeLengthEx = MaterialSpec.TubeLengthEx;
            // double.TryParse sets the out value to 0 when the text does not parse, so an empty or
            // non-numeric box stores 0, not the previous TubeLengthEx.
            double.TryParse(m_tBoxTubeLengthEx.Text, out tubeLengthEx);
            // The box shows a percentage and the spec holds a fraction. Typing 5 stores 0.05, and
            // UpdatePage turns 0.05 back into "5". The box is limited to 3 characters in the
            // designer, so input stays short, such as "10" or "2.5".
            MaterialSpec.TubeLengthEx = tubeLengthEx / 100;
        }

        /// <summary>
        /// Wired in InitializeComponent, yet it cannot fire before UpdatePage, because the box has
        /// no items to select until then.
        /// </summary>
        private void m_cBoxUseShopFlag_SelectedValueChanged(object sender, EventArgs e)
        {
            // Unboxes the bool Tag added in UpdatePage. Any other Tag type would fail here.
            MaterialSpec.UseStatisticFlag = (bool)((ComboBoxItem)((ComboBox)sender).SelectedItem).Tag;
        }
    }
}
