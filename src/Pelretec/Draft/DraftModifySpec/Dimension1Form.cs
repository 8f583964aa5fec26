/*
 * Shows one dimension spec, taken from the base class's Spec.DimsionSpec in UpdatePage, in a
 * dialog page, and edits that same object in place. UpdatePage fills the combos, attaches their
 * change handlers and seeds the boxes from the spec. Each combo handler except alignment then
 * writes its choice into the spec as soon as it changes. UpdateSpec later copies the accuracy
 * spinners, the numeric boxes, the checkbox, a user-defined height, the width/height scale and the
 * alignment. UpdatePage must run before any handler or UpdateSpec, because m_dimspec is null until
 * then.
 */
using System;
using System.Windows.Forms;

namespace Pelretec.Draft.DraftModifySpec
{
	/// <summary>
	/// 标注参数对话框
	/// </summary>
	public class Dimension1Form : SpecForm
	{
		#region 成员变量
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboBox_DimTextStyle;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DoubleTextBox textBox_MinOffsetDis;
		/// <summary>
		/// The spec being edited. It is shared with Spec, so writes here change the caller's object
		/// directly, not a copy held by the page.
		/// </summary>
		private Pelretec.Draft.Specification.IsoDimensionSpec m_dimspec;
		private System.Windows.Forms.DoubleTextBox textBox_MinSkewAngle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_BigFontType;
		private System.Windows.Forms.ComboBox comboBox_TextSize;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBox_DimLengthUnit;
        private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.ComboBox comboBox_DimAngleUnit;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numericUpDown_LengthAccuracy;
		private System.Windows.Forms.Label label_UserDifinedTextSize;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Read only while the first text-size entry, the user-defined one, is selected. The preset
		/// heights never pass through this box.
		/// </summary>
		private System.Windows.Forms.DoubleTextBox textBox_UserDefinedTextSize;
		private System.Windows.Forms.NumericUpDown numericUpDown_AngleAccuracy;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.ComboBox comboBox_FontType;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// A plain TextBox, not a DoubleTextBox, so its text is parsed by hand in UpdateSpec and
        /// has no range check.
        /// </summary>
        private TextBox m_tBoxWHScale;
        /// <summary>
        /// Alignment combo. Unlike the other combos it never gets a change handler, so its value
        /// only reaches the spec in UpdateSpec.
        /// </summary>
        private ComboBox m_cBoxDimTextAgint;
        private Label label13;
        private System.Windows.Forms.CheckBox CheckBox_DimSkewAngle;

		#endregion
		/// <summary>
		/// C'tor.
		/// </summary>
		public Dimension1Form() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// 根据当前数据更新本Page
        /// </summary>
		public override void UpdatePage()
		{
			// Handlers below write straight into this shared spec object, so a combo change takes
			// effect at once, not only when UpdateSpec runs.
			m_dimspec = Spec.DimsionSpec;

           
			// Each Init method reads m_dimspec, so the assignment above must come first.
			InitLengthSpec();
			InitAngleSpec();
			InitTextSpec();
		}


        /// <summary>
        /// 长度规则定义
        /// </summary>
        private void InitLengthSpec()
        {
            // The Tag carries the enum value that the change handler casts back. The display text
            // is only for the user.
            comboBox_DimLengthUnit.Items.Add(new System.Windows.Forms.ComboBoxItem("长度标注单位为毫米", Pelretec.Draft.Specification.LengthUnitType.mm));
            comboBox_DimLengthUnit.Items.Add(new System.Windows.Forms.ComboBoxItem("长度标注单位为米", Pelretec.Draft.Specification.LengthUnitType.m));
            // The handler is attached before the initial selection, so any selection change made
            // there also reaches m_dimspec.
            comboBox_DimLengthUnit.SelectedValueChanged += new System.EventHandler(comboBox_DimLengthUnit_SelectedValueChanged);
            this.SetSelectItem(comboBox_DimLengthUnit, m_dimspec.LengthUnitType);

            // NumericUpDown.Value throws ArgumentOutOfRangeException if the spec value is outside
            // Minimum..Maximum, which defaults to 0..100.
            this.numericUpDown_LengthAccuracy.Value = m_dimspec.LengthAccuracy;

            // These bounds replace the designer's double.MinValue..double.MaxValue, so the minimum
            // offset must lie in 0..100000.
            textBox_MinOffsetDis.MinValue = 0.0;
            textBox_MinOffsetDis.MaxValue = 100000.0;
            // The text is written with the current culture, and UpdateSpec reads it back through
            // Value.
            textBox_MinOffsetDis.Text = this.m_dimspec.MinOffsetDis.ToString();
        }

        /// <summary>
        /// 长度标注规则的选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        void comboBox_DimLengthUnit_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            // The cast holds because this combo only contains the items added in InitLengthSpec.
            m_dimspec.LengthUnitType = (Pelretec.Draft.Specification.LengthUnitType)((sender as ComboBox).SelectedItem as System.Windows.Forms.ComboBoxItem).Tag;
        }
        
        /// <summary>
        /// 初始化角度部件
        /// </summary>
        private void InitAngleSpec()
        {
            comboBox_DimAngleUnit.Items.Add(new System.Windows.Forms.ComboBoxItem("标注单位为度,如85.23度", Pelretec.Draft.Specification.AngleUnitType.AngleWithDecimal));
            comboBox_DimAngleUnit.Items.Add(new System.Windows.Forms.ComboBoxItem("标注单位为度分秒，如85度13分48秒", Pelretec.Draft.Specification.AngleUnitType.AngleWithMinuteSecond));
            // Attached after the items are added, so filling the list does not reach the handler.
            // Only the selection below and later user picks do.
            comboBox_DimAngleUnit.SelectedValueChanged += new System.EventHandler(comboBox_DimAngleUnit_SelectedValueChanged);
            this.SetSelectItem(comboBox_DimAngleUnit, m_dimspec.AngleUnitType);

            // Same range rule as the length accuracy: the spec value must lie within
            // Minimum..Maximum.
            this.numericUpDown_AngleAccuracy.Value = m_dimspec.AngleAccuracy;

            textBox_MinSkewAngle.Text = this.m_dimspec.MinSkewAngle.ToString();
            // The skew angle is limited to 0..360 degrees.
            textBox_MinSkewAngle.MinValue = 0.0;
            textBox_MinSkewAngle.MaxValue = 360.0;
            // The checkbox has no handler and is only read back in UpdateSpec.
            this.CheckBox_DimSkewAngle.Checked = m_dimspec.CanShowSkewAngle;
        }

        /// <summary>
        /// 角度单位响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        void comboBox_DimAngleUnit_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            // The cast holds because this combo only contains the AngleUnitType items added in
            // InitAngleSpec.
            m_dimspec.AngleUnitType = (Pelretec.Draft.Specification.AngleUnitType)((sender as ComboBox).SelectedItem as System.Windows.Forms.ComboBoxItem).Tag;
        }
        /// <summary>
        /// 标注文字设置
        /// </summary>
        private void InitTextSpec()
        {
            // Only .shx files directly under Config\Fonts are listed. If the folder is missing,
            // both font lists stay empty, no font handler is attached, and the spec's font names
            // are left untouched.
            string text_shp_style_path = Pelretec.FrameWork.Application.Instance().PelretecPath + "\\Config\\Fonts";
            // The font folder is built from the application's install path with backslash
            // separators.
            if (System.IO.Directory.Exists(text_shp_style_path))
            {
                // Directory.GetFiles does not promise any order, so the combo order follows
                // whatever the file system returns.
                string[] shp_files = System.IO.Directory.GetFiles(text_shp_style_path, "*.shx", System.IO.SearchOption.TopDirectoryOnly);
                foreach (string shp in shp_files)
                {
                    string file_name = System.IO.Path.GetFileName(shp);
                    // Display text and tag are both the bare file name, so FontStyle and
                    // BigFontStyle hold names without a path.
                    this.comboBox_FontType.Items.Add(new System.Windows.Forms.ComboBoxItem(file_name, file_name));
                    // Both combos get the same file list, so any .shx file can be picked as either
                    // the normal or the big font.
                    this.comboBox_BigFontType.Items.Add(new System.Windows.Forms.ComboBoxItem(file_name, file_name));
                }
                this.comboBox_FontType.SelectedValueChanged += new System.EventHandler(this.comboBox_FontType_SelectedValueChanged);
                this.SetSelectItem(this.comboBox_FontType, m_dimspec.FontStyle);
                this.comboBox_BigFontType.SelectedValueChanged += new System.EventHandler(this.comboBox_BigFontType_SelectedValueChanged);
                this.SetSelectItem(this.comboBox_BigFontType, m_dimspec.BigFontStyle);
            }
            comboBox_DimTextStyle.Items.Add(new System.Windows.Forms.ComboBoxItem("标注字体显示在标注线上", Pelretec.Graphics.GeometricModel.DimTextStyle.ABOVE));
            comboBox_DimTextStyle.Items.Add(new System.Windows.Forms.ComboBoxItem("标注字体嵌入到标注线内", Pelretec.Graphics.GeometricModel.DimTextStyle.INLINE));
            comboBox_DimTextStyle.SelectedValueChanged += new System.EventHandler(comboBox_DimTextStyle_SelectedValueChanged);
            this.SetSelectItem(comboBox_DimTextStyle, m_dimspec.DimTextStyle);

            this.m_cBoxDimTextAgint.Items.Add(new System.Windows.Forms.ComboBoxItem("与尺寸线对齐", Pelretec.Graphics.GeometricModel.DimTextAgint.ALIGNED));
            this.m_cBoxDimTextAgint.Items.Add(new System.Windows.Forms.ComboBoxItem("ISO 标准", Pelretec.Graphics.GeometricModel.DimTextAgint.ISO));
            // No handler is attached here, so this selection writes nothing into the spec until
            // UpdateSpec runs.
            this.SetSelectItem(this.m_cBoxDimTextAgint, m_dimspec.DimTextAgint);

            // The 0.0 tag marks "user-defined". It must stay at index 0, because the Enabled check
            // below tests SelectedIndex == 0 and both height readers test for exactly 0.0.
            comboBox_TextSize.Items.Add(new System.Windows.Forms.ComboBoxItem("用户自定义", 0.0));
            comboBox_TextSize.Items.Add(new System.Windows.Forms.ComboBoxItem("小号字符集2.1mm", 2.1));
            comboBox_TextSize.Items.Add(new System.Windows.Forms.ComboBoxItem("中号字符集2.4mm", 2.4));
            comboBox_TextSize.Items.Add(new System.Windows.Forms.ComboBoxItem("大号字符集2.8mm", 2.8));
            // Picking this entry, for example, sets TextHeight to 3.5 at once through the handler
            // and disables the custom box.
            comboBox_TextSize.Items.Add(new System.Windows.Forms.ComboBoxItem("扩展字符集3.5mm", 3.5));
            comboBox_TextSize.Items.Add(new System.Windows.Forms.ComboBoxItem("扩展字符集4.2mm", 4.2));
            comboBox_TextSize.Items.Add(new System.Windows.Forms.ComboBoxItem("扩展字符集4.9mm", 4.9));
            comboBox_TextSize.SelectedValueChanged += new System.EventHandler(comboBox_TextSize_SelectedValueChanged);
            this.SetSelectItem(comboBox_TextSize, m_dimspec.TextHeight);

            // A user-defined height must not be negative and has no upper limit.
            this.textBox_UserDefinedTextSize.MinValue = 0.0;
            textBox_UserDefinedTextSize.MaxValue = Double.MaxValue;
            // The custom height box is only editable while the user-defined entry (index 0) is
            // selected.
            this.textBox_UserDefinedTextSize.Enabled = comboBox_TextSize.SelectedIndex == 0;

            // This replaces the designer's default text with the spec's own ratio.
            this.m_tBoxWHScale.Text = this.m_dimspec.TextWHScale.ToString();

        }
        private void comboBox_BigFontType_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            // The Tag is the bare .shx file name added in InitTextSpec, so the string cast holds.
            this.m_dimspec.BigFontStyle = (string)((sender as ComboBox).SelectedItem as System.Windows.Forms.ComboBoxItem).Tag;
        }
        private void comboBox_FontType_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            this.m_dimspec.FontStyle = (string)((sender as ComboBox).SelectedItem as System.Windows.Forms.ComboBoxItem).Tag;
        }
        private void comboBox_TextSize_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            // The tags were added as double literals (0.0, 2.1 and so on), so unboxing to double
            // works. An int tag such as 0 would throw InvalidCastException here.
            double height = (double)((sender as ComboBox).SelectedItem as System.Windows.Forms.ComboBoxItem).Tag;
            // With the user-defined entry, the spec's height is left as it is. The text box is
            // seeded with it, and UpdateSpec copies the box value back later.
            if (height == 0.0)
            {
                // Worked case: the user picks 2.4mm, so TextHeight becomes 2.4, then switches to
                // user-defined, so the box shows 2.4 and becomes editable.
                this.textBox_UserDefinedTextSize.Text = m_dimspec.TextHeight.ToString();
                this.textBox_UserDefinedTextSize.Enabled = true;
                return;
            }
            // Preset heights go straight into the spec. Because the custom box is disabled,
            // UpdateSpec will not overwrite them.
            m_dimspec.TextHeight = height;
            this.textBox_UserDefinedTextSize.Enabled = false;
        }
        private void comboBox_DimTextStyle_SelectedValueChanged(object sender, System.EventArgs arg)
        {
            // The Tag holds one of the two DimTextStyle values added in InitTextSpec.
            m_dimspec.DimTextStyle = (Pelretec.Graphics.GeometricModel.DimTextStyle)((sender as ComboBox).SelectedItem as System.Windows.Forms.ComboBoxItem).Tag;
        }


        /// <summary>
        /// 当前页面的信息刷新到域中去
        /// </summary>
        public override void UpdateSpec()
        {
            // The decimal is truncated to int. With zero decimal places the control only holds
            // whole numbers anyway.
            m_dimspec.LengthAccuracy = (int)this.numericUpDown_LengthAccuracy.Value;
            // Any fraction is dropped by the int cast, the same as for the length accuracy.
            m_dimspec.AngleAccuracy = (int)this.numericUpDown_AngleAccuracy.Value;
            // DoubleTextBox.Value is taken as it stands. The range set in InitLengthSpec is not
            // checked again here.
            m_dimspec.MinOffsetDis = this.textBox_MinOffsetDis.Value;
            m_dimspec.MinSkewAngle = this.textBox_MinSkewAngle.Value;
            m_dimspec.CanShowSkewAngle = this.CheckBox_DimSkewAngle.Checked;

            //标注字体设置
            double height = (double)((comboBox_TextSize.SelectedItem as System.Windows.Forms.ComboBoxItem).Tag);
            // Preset heights were already stored by the combo handler, so only the user-defined
            // case is read here.
            if (height == 0.0)
            {
                // Worked case: with user-defined selected and 3.0 typed in the box, TextHeight
                // becomes 3.0 and any earlier preset height is replaced.
                m_dimspec.TextHeight = this.textBox_UserDefinedTextSize.Value;
            }
            double wScale;
            // TryParse uses the current culture. Text it cannot parse, including an empty box,
            // falls back to 0.833.
            if (!double.TryParse(this.m_tBoxWHScale.Text, out wScale))
            {
                // For example, "abc" or an empty box gives a stored ratio of 0.833.
                wScale = 0.833;
            }
            m_dimspec.TextWHScale = wScale;
            // The as-cast gives null when nothing is selected, which the check below relies on.
            System.Windows.Forms.ComboBoxItem item = this.m_cBoxDimTextAgint.SelectedItem as System.Windows.Forms.ComboBoxItem;
            // Alignment has no change handler, so it is only stored here. With no selection, the
            // spec keeps its old value.
            if (item != null)
            {
                // The Tag holds one of the two DimTextAgint values added in InitTextSpec.
                m_dimspec.DimTextAgint = (Pelretec.Graphics.GeometricModel.DimTextAgint)item.Tag;
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the designer components. The base class is always
			// called.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region
		/// <summary>
		/// Designer layout: it creates and places the controls and sets their static defaults. The
		/// DoubleTextBox ranges set here span the whole double range and are narrowed later by the
		/// Init methods. The NumericUpDown controls keep their default range, which limits the
		/// accuracy values that UpdatePage can load.
		/// </summary>
		private void InitializeComponent()
		{
            this.numericUpDown_LengthAccuracy = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_cBoxDimTextAgint = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.m_tBoxWHScale = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboBox_FontType = new System.Windows.Forms.ComboBox();
            this.comboBox_BigFontType = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label_UserDifinedTextSize = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_UserDefinedTextSize = new System.Windows.Forms.DoubleTextBox();
            this.comboBox_TextSize = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_DimTextStyle = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_MinOffsetDis = new System.Windows.Forms.DoubleTextBox();
            this.textBox_MinSkewAngle = new System.Windows.Forms.DoubleTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_AngleAccuracy = new System.Windows.Forms.NumericUpDown();
            this.comboBox_DimAngleUnit = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.comboBox_DimLengthUnit = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.CheckBox_DimSkewAngle = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LengthAccuracy)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AngleAccuracy)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDown_LengthAccuracy
            // 
            this.numericUpDown_LengthAccuracy.Location = new System.Drawing.Point(140, 51);
            this.numericUpDown_LengthAccuracy.Name = "numericUpDown_LengthAccuracy";
            this.numericUpDown_LengthAccuracy.Size = new System.Drawing.Size(43, 21);
            this.numericUpDown_LengthAccuracy.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_cBoxDimTextAgint);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.m_tBoxWHScale);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.label_UserDifinedTextSize);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_UserDefinedTextSize);
            this.groupBox1.Controls.Add(this.comboBox_TextSize);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.comboBox_DimTextStyle);
            this.groupBox1.Location = new System.Drawing.Point(293, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 294);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标注字体";
            // 
            // m_cBoxDimTextAgint
            // 
            this.m_cBoxDimTextAgint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBoxDimTextAgint.FormattingEnabled = true;
            this.m_cBoxDimTextAgint.Location = new System.Drawing.Point(106, 147);
            this.m_cBoxDimTextAgint.Name = "m_cBoxDimTextAgint";
            this.m_cBoxDimTextAgint.Size = new System.Drawing.Size(149, 20);
            this.m_cBoxDimTextAgint.TabIndex = 18;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 150);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 12);
            this.label13.TabIndex = 17;
            this.label13.Text = "文本对齐风格";
            // 
            // m_tBoxWHScale
            // 
            this.m_tBoxWHScale.Location = new System.Drawing.Point(106, 236);
            this.m_tBoxWHScale.MaxLength = 10;
            this.m_tBoxWHScale.Name = "m_tBoxWHScale";
            this.m_tBoxWHScale.Size = new System.Drawing.Size(88, 21);
            this.m_tBoxWHScale.TabIndex = 16;
            this.m_tBoxWHScale.Text = "0.8333";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 239);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "字体宽高比";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.comboBox_FontType);
            this.groupBox6.Controls.Add(this.comboBox_BigFontType);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Location = new System.Drawing.Point(7, 17);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(255, 84);
            this.groupBox6.TabIndex = 14;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "字体类型";
            // 
            // comboBox_FontType
            // 
            this.comboBox_FontType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FontType.FormattingEnabled = true;
            this.comboBox_FontType.Location = new System.Drawing.Point(99, 20);
            this.comboBox_FontType.Name = "comboBox_FontType";
            this.comboBox_FontType.Size = new System.Drawing.Size(149, 20);
            this.comboBox_FontType.TabIndex = 12;
            // 
            // comboBox_BigFontType
            // 
            this.comboBox_BigFontType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BigFontType.FormattingEnabled = true;
            this.comboBox_BigFontType.Location = new System.Drawing.Point(99, 48);
            this.comboBox_BigFontType.Name = "comboBox_BigFontType";
            this.comboBox_BigFontType.Size = new System.Drawing.Size(149, 20);
            this.comboBox_BigFontType.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(18, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 12);
            this.label12.TabIndex = 11;
            this.label12.Text = "字体";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(18, 51);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 11;
            this.label11.Text = "大字体";
            // 
            // label_UserDifinedTextSize
            // 
            this.label_UserDifinedTextSize.AutoSize = true;
            this.label_UserDifinedTextSize.Location = new System.Drawing.Point(6, 212);
            this.label_UserDifinedTextSize.Name = "label_UserDifinedTextSize";
            this.label_UserDifinedTextSize.Size = new System.Drawing.Size(65, 12);
            this.label_UserDifinedTextSize.TabIndex = 13;
            this.label_UserDifinedTextSize.Text = "自定义高度";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(238, 216);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "mm";
            // 
            // textBox_UserDefinedTextSize
            // 
            this.textBox_UserDefinedTextSize.AcceptsReturn = true;
            this.textBox_UserDefinedTextSize.Location = new System.Drawing.Point(106, 209);
            this.textBox_UserDefinedTextSize.MaxValue = double.MaxValue;
            this.textBox_UserDefinedTextSize.MinValue = double.MinValue;
            this.textBox_UserDefinedTextSize.Name = "textBox_UserDefinedTextSize";
            this.textBox_UserDefinedTextSize.ShowError = false;
            this.textBox_UserDefinedTextSize.Size = new System.Drawing.Size(88, 21);
            this.textBox_UserDefinedTextSize.TabIndex = 11;
            this.textBox_UserDefinedTextSize.Text = "0";
            this.textBox_UserDefinedTextSize.Value = 0D;
            // 
            // comboBox_TextSize
            // 
            this.comboBox_TextSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TextSize.FormattingEnabled = true;
            this.comboBox_TextSize.Location = new System.Drawing.Point(106, 182);
            this.comboBox_TextSize.Name = "comboBox_TextSize";
            this.comboBox_TextSize.Size = new System.Drawing.Size(149, 20);
            this.comboBox_TextSize.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 186);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "标注字体高度";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "标注字体风格";
            // 
            // comboBox_DimTextStyle
            // 
            this.comboBox_DimTextStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DimTextStyle.FormattingEnabled = true;
            this.comboBox_DimTextStyle.Location = new System.Drawing.Point(106, 120);
            this.comboBox_DimTextStyle.Name = "comboBox_DimTextStyle";
            this.comboBox_DimTextStyle.Size = new System.Drawing.Size(149, 20);
            this.comboBox_DimTextStyle.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(125, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "标注的最小距离(mm)";
            // 
            // textBox_MinOffsetDis
            // 
            this.textBox_MinOffsetDis.AcceptsReturn = true;
            this.textBox_MinOffsetDis.Location = new System.Drawing.Point(140, 83);
            this.textBox_MinOffsetDis.MaxValue = double.MaxValue;
            this.textBox_MinOffsetDis.MinValue = double.MinValue;
            this.textBox_MinOffsetDis.Name = "textBox_MinOffsetDis";
            this.textBox_MinOffsetDis.ShowError = false;
            this.textBox_MinOffsetDis.Size = new System.Drawing.Size(75, 21);
            this.textBox_MinOffsetDis.TabIndex = 5;
            this.textBox_MinOffsetDis.Text = "0";
            this.textBox_MinOffsetDis.Value = 0D;
            // 
            // textBox_MinSkewAngle
            // 
            this.textBox_MinSkewAngle.AcceptsReturn = true;
            this.textBox_MinSkewAngle.Location = new System.Drawing.Point(175, 82);
            this.textBox_MinSkewAngle.MaxValue = double.MaxValue;
            this.textBox_MinSkewAngle.MinValue = double.MinValue;
            this.textBox_MinSkewAngle.Name = "textBox_MinSkewAngle";
            this.textBox_MinSkewAngle.ShowError = false;
            this.textBox_MinSkewAngle.Size = new System.Drawing.Size(72, 21);
            this.textBox_MinSkewAngle.TabIndex = 4;
            this.textBox_MinSkewAngle.Text = "0";
            this.textBox_MinSkewAngle.Value = 0D;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "标注的最小倾斜角度(度)";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Location = new System.Drawing.Point(12, 14);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(265, 294);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "标注单位设置";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.CheckBox_DimSkewAngle);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.numericUpDown_AngleAccuracy);
            this.groupBox5.Controls.Add(this.textBox_MinSkewAngle);
            this.groupBox5.Controls.Add(this.comboBox_DimAngleUnit);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(6, 155);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(253, 133);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "角度单位设置";
            // 
            // numericUpDown_AngleAccuracy
            // 
            this.numericUpDown_AngleAccuracy.Location = new System.Drawing.Point(198, 54);
            this.numericUpDown_AngleAccuracy.Name = "numericUpDown_AngleAccuracy";
            this.numericUpDown_AngleAccuracy.Size = new System.Drawing.Size(49, 21);
            this.numericUpDown_AngleAccuracy.TabIndex = 4;
            // 
            // comboBox_DimAngleUnit
            // 
            this.comboBox_DimAngleUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DimAngleUnit.FormattingEnabled = true;
            this.comboBox_DimAngleUnit.Location = new System.Drawing.Point(67, 22);
            this.comboBox_DimAngleUnit.Name = "comboBox_DimAngleUnit";
            this.comboBox_DimAngleUnit.Size = new System.Drawing.Size(180, 20);
            this.comboBox_DimAngleUnit.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "角度单位";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "精度(小数点位数)";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.numericUpDown_LengthAccuracy);
            this.groupBox4.Controls.Add(this.comboBox_DimLengthUnit);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.textBox_MinOffsetDis);
            this.groupBox4.Location = new System.Drawing.Point(6, 20);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(253, 129);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "长度单位设置";
            // 
            // comboBox_DimLengthUnit
            // 
            this.comboBox_DimLengthUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DimLengthUnit.FormattingEnabled = true;
            this.comboBox_DimLengthUnit.Location = new System.Drawing.Point(140, 16);
            this.comboBox_DimLengthUnit.Name = "comboBox_DimLengthUnit";
            this.comboBox_DimLengthUnit.Size = new System.Drawing.Size(107, 20);
            this.comboBox_DimLengthUnit.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "长度单位";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 12);
            this.label10.TabIndex = 3;
            this.label10.Text = "精度(小数点位数)";
            // 
            // CheckBox_DimSkewAngle
            // 
            this.CheckBox_DimSkewAngle.AutoSize = true;
            this.CheckBox_DimSkewAngle.Location = new System.Drawing.Point(8, 106);
            this.CheckBox_DimSkewAngle.Name = "CheckBox_DimSkewAngle";
            this.CheckBox_DimSkewAngle.Size = new System.Drawing.Size(96, 16);
            this.CheckBox_DimSkewAngle.TabIndex = 8;
            this.CheckBox_DimSkewAngle.Text = "标注倾斜角度";
            this.CheckBox_DimSkewAngle.UseVisualStyleBackColor = true;
            // 
            // Dimension1Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 350);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "Dimension1Form";
            this.Text = "标注的规则";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LengthAccuracy)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AngleAccuracy)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
    

}
