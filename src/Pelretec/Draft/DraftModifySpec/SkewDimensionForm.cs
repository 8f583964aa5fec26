/*
 * A settings page that copies sloped-pipe, tube-length, symbol-scale and fitting-tag values from
 * the attached spec into its controls, and writes them back. UpdatePage fills the controls from
 * Spec.DimsionSpec and its SkewDimension part, and UpdateSpec reads them back into the same
 * objects. UpdatePage must run before UpdateSpec, because UpdateSpec relies on the radio list and
 * the checked-list items that UpdatePage builds. Choosing a new fall indicator converts the shown
 * fall limit into the new unit right away and records that unit in the spec before UpdateSpec
 * runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
	/// <summary>
	/// Settings page for sloped-pipe notation, pipe length limits, symbol scale and fitting labels.
	/// </summary>
	public class SkewDimensionForm : SpecForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox m_groupBox1;
		private System.Windows.Forms.ComboBox ComboBox_FallIndicator;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DoubleTextBox TextBox_FallLimited;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox m_groupBox2;
		private System.Windows.Forms.RadioButton RadioButton_SkewShowFall2d;
		private System.Windows.Forms.RadioButton RadioButton_SkewShowFull3d;
		private System.Windows.Forms.IntTextBox TextBox_DicimalNumber;
		private System.Windows.Forms.RadioButton RadioButton_SkewForbidShow;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.DoubleTextBox doubleTextBox_SymbolScale;
		private System.Windows.Forms.DoubleTextBox doubleTextBox_MinTubeLength;
		private System.Windows.Forms.DoubleTextBox doubleTextBox_MaxTubeLength;
		private System.Windows.Forms.CheckedListBox checkedListBox_PipeTagControl;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private PelretecComboBox pdmaxComboBox_TagShape;
		private System.Windows.Forms.CheckBox checkBox_FlanTagShow;

		// 坡度管描述的选项
		private RadioButtonList m_SkewDimShowRadios = new RadioButtonList();
		
		/// <summary>
		/// Only builds the controls; none of them hold spec values until UpdatePage runs.
		/// </summary>
		public SkewDimensionForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}
		
		// 坡度管的标注设置
		protected SkewDimensionSpec SkewDimensionSpec
		{
			// Reads through Spec on every access, so it always reflects the spec currently
			// attached to the page.
			get
			{
				return Spec.DimsionSpec.SkewDimension;
			}
		}

		// 更新页面的显示
		public override void UpdatePage()
		{
			// 坡度管和坡度管表识符
			InitSkewDim();
	
			// 坡度管标识
			InitSlopingPineIndicator();

			// 管子和管件的设置
			InitTubeAndComponentSetting();

			// 管件的是否显示的设置
			InitTagControl();
		}

		/// <summary>
		/// Adds one checked item per TagControl, labelled with the name ClassRelationManager gives
		/// for its type and checked from its Show flag.
		/// </summary>
		private void InitTagControl()
		{
			IsoDimensionSpec dimSpec=Spec.DimsionSpec;
			string content;

			// 是否显示的选择
			foreach(TagControl t in dimSpec.TagControlList)
			{
				content=ClassRelationManager.Instance.GetNameByType(t.Type);
				// The item carries the spec's own TagControl object, which UpdateSpec later
				// updates through item.Tag.
				checkedListBox_PipeTagControl.Items.Add(new ComboBoxItem(content,t),t.Show);
			}

			// The tag-shape combo offers just these two shapes, so the stored TagShape is expected
			// to be one of them.
			pdmaxComboBox_TagShape.Add(EnclosureShape.None,"仅有文本");
			pdmaxComboBox_TagShape.Add(EnclosureShape.Rectangle,"文本包围方框");
			pdmaxComboBox_TagShape.Selected=dimSpec.TagShape;

			checkBox_FlanTagShow.Checked=dimSpec.CanShowFNameForTag;
		}

		// 初始化管子和管件的设置的相关值（通用）
		private void InitTubeAndComponentSetting()
		{
			// Fills the general tube and fitting values, all three of which UpdateSpec writes back
			// to the same IsoDimensionSpec.
			IsoDimensionSpec dimSpec=Spec.DimsionSpec;
			
			doubleTextBox_MinTubeLength.Value=dimSpec.MinShowTubeLength;
			doubleTextBox_MaxTubeLength.Value=dimSpec.MaxShowTubelength;
			doubleTextBox_SymbolScale.Value=dimSpec.KeyScale;
		}

		/// <summary>
		/// 初始化坡度和坡度标识
		/// </summary>
		private void InitSkewDim()
		{
			// The Tag set on each radio button is the value UpdateSpec reads back through
			// SelectedRadio.Tag.
			SkewDimensionSpec dimSpec=SkewDimensionSpec;
			
			// 三种描述方式
			RadioButton_SkewShowFull3d.Tag=SkewDimensionShow.Full3d;
			RadioButton_SkewShowFall2d.Tag=SkewDimensionShow.Fall2d;
			RadioButton_SkewForbidShow.Tag=SkewDimensionShow.Forbid;

			m_SkewDimShowRadios.Add(RadioButton_SkewShowFull3d);
			m_SkewDimShowRadios.Add(RadioButton_SkewShowFall2d);
			m_SkewDimShowRadios.Add(RadioButton_SkewForbidShow);
			
			// Checks the radio button whose Tag equals the stored SkewDimensionShow.
			m_SkewDimShowRadios.SelectedRadioByTag(dimSpec.SkewDimensionShow);
		}

		/// <summary>
		/// 初始化对SlopingPine管的文字说明
		/// </summary>
		private void InitSlopingPineIndicator()
		{
			SkewDimensionSpec dimSpec=SkewDimensionSpec;
			
			// The text is set before the range is applied, so a stored value outside 0–1000 is
			// still shown as it is.
			TextBox_FallLimited.Text=dimSpec.FallLimit.ToString();
			// Replaces the designer's unbounded range with 0–1000.
			TextBox_FallLimited.SetRange(0,1000);
		
			// 精度
			TextBox_DicimalNumber.Text=dimSpec.FallAccuracy.ToString();
			// Narrows the designer range of 0–20 decimal places down to 0–5.
			TextBox_DicimalNumber.SetRange(0,5);

			// 坡度标识
			ComboBox_FallIndicator.Items.Add(new ComboBoxItem("作为角度表示，如1.5度",FallIndicator.Angle));
			ComboBox_FallIndicator.Items.Add(new ComboBoxItem("作为比例表示，如1:38",FallIndicator.Ratio));
			ComboBox_FallIndicator.Items.Add(new ComboBoxItem("作为百分比表示，如2.6%",FallIndicator.Pencentage));
			ComboBox_FallIndicator.Items.Add(new ComboBoxItem("作为mm/m表示，如26mm/M",FallIndicator.Metric));
			ComboBox_FallIndicator.Items.Add(new ComboBoxItem("禁止坡度管标识显示",FallIndicator.SuppressFallingLineIndic));

			// The handler is attached before the stored indicator is selected, so if SetSelectItem
			// changes the selection, the handler runs once with the same indicator as source and
			// target.
			ComboBox_FallIndicator.SelectedValueChanged+=new EventHandler(ComboBox_FallIndicator_SelectedValueChanged);
			SetSelectItem(ComboBox_FallIndicator,dimSpec.FallIndicator);

		}

		/// <summary>
		/// Converts the shown fall limit from the indicator recorded in the spec to the newly
		/// selected one, then reformats the text.
		/// </summary>
		private void ComboBox_FallIndicator_SelectedValueChanged(object sender,EventArgs arg)
		{
			SkewDimensionSpec dimSpec=SkewDimensionSpec;

			// SelectedItem is cast to ComboBoxItem because InitSlopingPineIndicator adds only
			// ComboBoxItem entries.
			ComboBox cb=sender as ComboBox;
            FallIndicator indicator=(FallIndicator)(cb.SelectedItem as ComboBoxItem).Tag;


			// 转换
			double ret=FallIndicatorConvert.Convert((double)TextBox_FallLimited.Value,dimSpec.FallIndicator,indicator);
			
			// The converted value is shown with the current decimal-place setting, not the saved
			// FallAccuracy.
			TextBox_FallLimited.Text=FallIndicatorConvert.FormatString(ret,TextBox_DicimalNumber.Value);
			// Recording the new indicator here makes the next switch convert from this unit rather
			// than the saved one.
			SkewDimensionSpec.FallIndicator=indicator;
		}

		/// <summary>
		/// 更新3d轴测图的相关信息，以影响全局的设置
		/// </summary>
		public override void UpdateSpec()
		{
			// FallIndicator is not set here, because the selection handler has already written it
			// into the spec.
			SkewDimensionSpec dimSpec=SkewDimensionSpec;
			// 倾斜和坡度表示
			dimSpec.SkewDimensionShow=(SkewDimensionShow)(m_SkewDimShowRadios.SelectedRadio.Tag);
			// 设置坡度管长度和精度
			dimSpec.FallAccuracy=TextBox_DicimalNumber.Value;
			// After a unit switch this value is already in the newly selected unit, which matches
			// the FallIndicator that the handler stored.
			dimSpec.FallLimit=(double)TextBox_FallLimited.Value;

			// The general settings sit on the IsoDimensionSpec itself, one level above
			// SkewDimension.
			IsoDimensionSpec dinSpec=Spec.DimsionSpec;

			// 管子和管件的设置
			dinSpec.MinShowTubeLength=doubleTextBox_MinTubeLength.Value;
			dinSpec.MaxShowTubelength=doubleTextBox_MaxTubeLength.Value;
			dinSpec.KeyScale=doubleTextBox_SymbolScale.Value;

			dinSpec.CanShowFNameForTag=checkBox_FlanTagShow.Checked;

			// 显示和不显示的设置
			int index=0;
			TagControl tc;
			// Walks the items in list order so that the running index lines up with
			// GetItemChecked.
			foreach(ComboBoxItem item in checkedListBox_PipeTagControl.Items)
			{
				tc=item.Tag as TagControl;
	
				// index matches item order because items were added in TagControlList order. Each
				// Tag is the spec's own TagControl, so this writes straight into the spec list.
				tc.Show=checkedListBox_PipeTagControl.GetItemChecked(index);
				index++;
			}

			// Selected holds one of the EnclosureShape values added in InitTagControl.
			dinSpec.TagShape=(EnclosureShape)pdmaxComboBox_TagShape.Selected;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Component Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.pdmaxComboBox_TagShape = new System.Windows.Forms.PelretecComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.checkedListBox_PipeTagControl = new System.Windows.Forms.CheckedListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.m_groupBox1 = new System.Windows.Forms.GroupBox();
			this.TextBox_DicimalNumber = new System.Windows.Forms.IntTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.TextBox_FallLimited = new System.Windows.Forms.DoubleTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ComboBox_FallIndicator = new System.Windows.Forms.ComboBox();
			this.m_groupBox2 = new System.Windows.Forms.GroupBox();
			this.RadioButton_SkewForbidShow = new System.Windows.Forms.RadioButton();
			this.RadioButton_SkewShowFall2d = new System.Windows.Forms.RadioButton();
			this.RadioButton_SkewShowFull3d = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.doubleTextBox_SymbolScale = new System.Windows.Forms.DoubleTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.doubleTextBox_MinTubeLength = new System.Windows.Forms.DoubleTextBox();
			this.doubleTextBox_MaxTubeLength = new System.Windows.Forms.DoubleTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBox_FlanTagShow = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.GroupBox GroupTextForPipe = new System.Windows.Forms.GroupBox();
			GroupTextForPipe.SuspendLayout();
			this.m_groupBox1.SuspendLayout();
			this.m_groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// GroupTextForPipe
			// 
			GroupTextForPipe.Controls.Add(this.checkBox_FlanTagShow);
			GroupTextForPipe.Controls.Add(this.pdmaxComboBox_TagShape);
			GroupTextForPipe.Controls.Add(this.label9);
			GroupTextForPipe.Controls.Add(this.checkedListBox_PipeTagControl);
			GroupTextForPipe.Controls.Add(this.label8);
			GroupTextForPipe.Location = new System.Drawing.Point(295, 133);
			GroupTextForPipe.Name = "GroupTextForPipe";
			GroupTextForPipe.Size = new System.Drawing.Size(255, 203);
			GroupTextForPipe.TabIndex = 3;
			GroupTextForPipe.TabStop = false;
			GroupTextForPipe.Text = "管件标签设置";
			// 
			// pdmaxComboBox_TagShape
			// 
			this.pdmaxComboBox_TagShape.FormattingEnabled = true;
			this.pdmaxComboBox_TagShape.Location = new System.Drawing.Point(71, 152);
			this.pdmaxComboBox_TagShape.Name = "pdmaxComboBox_TagShape";
			this.pdmaxComboBox_TagShape.Size = new System.Drawing.Size(121, 20);
			this.pdmaxComboBox_TagShape.TabIndex = 2;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(12, 155);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 12);
			this.label9.TabIndex = 1;
			this.label9.Text = "标签形状";
			// 
			// checkedListBox_PipeTagControl
			// 
			this.checkedListBox_PipeTagControl.FormattingEnabled = true;
			this.checkedListBox_PipeTagControl.Location = new System.Drawing.Point(14, 41);
			this.checkedListBox_PipeTagControl.Name = "checkedListBox_PipeTagControl";
			this.checkedListBox_PipeTagControl.Size = new System.Drawing.Size(179, 100);
			this.checkedListBox_PipeTagControl.TabIndex = 0;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(12, 18);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(181, 20);
			this.label8.TabIndex = 0;
			this.label8.Text = "以下选项控制管件是否需要标签";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_groupBox1
			// 
			this.m_groupBox1.Controls.Add(this.TextBox_DicimalNumber);
			this.m_groupBox1.Controls.Add(this.label2);
			this.m_groupBox1.Controls.Add(this.TextBox_FallLimited);
			this.m_groupBox1.Controls.Add(this.label3);
			this.m_groupBox1.Controls.Add(this.label1);
			this.m_groupBox1.Controls.Add(this.ComboBox_FallIndicator);
			this.m_groupBox1.Location = new System.Drawing.Point(12, 12);
			this.m_groupBox1.Name = "m_groupBox1";
			this.m_groupBox1.Size = new System.Drawing.Size(272, 114);
			this.m_groupBox1.TabIndex = 0;
			this.m_groupBox1.TabStop = false;
			this.m_groupBox1.Text = "设置坡度管标识";
			// 
			// TextBox_DicimalNumber
			// 
			this.TextBox_DicimalNumber.AcceptsReturn = true;
			this.TextBox_DicimalNumber.Location = new System.Drawing.Point(139, 50);
			this.TextBox_DicimalNumber.MaxValue = 20;
			this.TextBox_DicimalNumber.MinValue = 0;
			this.TextBox_DicimalNumber.Name = "TextBox_DicimalNumber";
			this.TextBox_DicimalNumber.ShowError = false;
			this.TextBox_DicimalNumber.Size = new System.Drawing.Size(121, 21);
			this.TextBox_DicimalNumber.TabIndex = 5;
			this.TextBox_DicimalNumber.Text = "0";
			this.TextBox_DicimalNumber.Value = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 79);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(101, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "坡度管显示的范围";
			// 
			// TextBox_FallLimited
			// 
			this.TextBox_FallLimited.AcceptsReturn = true;
			this.TextBox_FallLimited.Location = new System.Drawing.Point(139, 78);
			this.TextBox_FallLimited.MaxValue = 1.7976931348623157E+308;
			this.TextBox_FallLimited.MinValue = -1.7976931348623157E+308;
			this.TextBox_FallLimited.Name = "TextBox_FallLimited";
			this.TextBox_FallLimited.ShowError = false;
			this.TextBox_FallLimited.Size = new System.Drawing.Size(121, 21);
			this.TextBox_FallLimited.TabIndex = 2;
			this.TextBox_FallLimited.Text = "0";
			this.TextBox_FallLimited.Value = 0;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 51);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(125, 12);
			this.label3.TabIndex = 1;
			this.label3.Text = "坡度管精度(小数位数)";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "坡度管标识";
			// 
			// ComboBox_FallIndicator
			// 
			this.ComboBox_FallIndicator.FormattingEnabled = true;
			this.ComboBox_FallIndicator.Location = new System.Drawing.Point(98, 19);
			this.ComboBox_FallIndicator.Name = "ComboBox_FallIndicator";
			this.ComboBox_FallIndicator.Size = new System.Drawing.Size(162, 20);
			this.ComboBox_FallIndicator.TabIndex = 0;
			// 
			// m_groupBox2
			// 
			this.m_groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_groupBox2.Controls.Add(this.RadioButton_SkewForbidShow);
			this.m_groupBox2.Controls.Add(this.RadioButton_SkewShowFall2d);
			this.m_groupBox2.Controls.Add(this.RadioButton_SkewShowFull3d);
			this.m_groupBox2.Location = new System.Drawing.Point(291, 15);
			this.m_groupBox2.Name = "m_groupBox2";
			this.m_groupBox2.Size = new System.Drawing.Size(259, 111);
			this.m_groupBox2.TabIndex = 1;
			this.m_groupBox2.TabStop = false;
			this.m_groupBox2.Text = "倾斜管段的描述";
			// 
			// RadioButton_SkewForbidShow
			// 
			this.RadioButton_SkewForbidShow.AutoSize = true;
			this.RadioButton_SkewForbidShow.Location = new System.Drawing.Point(14, 64);
			this.RadioButton_SkewForbidShow.Name = "RadioButton_SkewForbidShow";
			this.RadioButton_SkewForbidShow.Size = new System.Drawing.Size(119, 16);
			this.RadioButton_SkewForbidShow.TabIndex = 1;
			this.RadioButton_SkewForbidShow.TabStop = true;
			this.RadioButton_SkewForbidShow.Text = "禁止显示倾斜管段";
			this.RadioButton_SkewForbidShow.UseVisualStyleBackColor = true;
			// 
			// RadioButton_SkewShowFall2d
			// 
			this.RadioButton_SkewShowFall2d.AutoSize = true;
			this.RadioButton_SkewShowFall2d.Location = new System.Drawing.Point(14, 42);
			this.RadioButton_SkewShowFall2d.Name = "RadioButton_SkewShowFall2d";
			this.RadioButton_SkewShowFall2d.Size = new System.Drawing.Size(113, 16);
			this.RadioButton_SkewShowFall2d.TabIndex = 0;
			this.RadioButton_SkewShowFall2d.TabStop = true;
			this.RadioButton_SkewShowFall2d.Text = "2D倾斜+落差指示";
			this.RadioButton_SkewShowFall2d.UseVisualStyleBackColor = true;
			// 
			// RadioButton_SkewShowFull3d
			// 
			this.RadioButton_SkewShowFull3d.AutoSize = true;
			this.RadioButton_SkewShowFull3d.Location = new System.Drawing.Point(14, 20);
			this.RadioButton_SkewShowFull3d.Name = "RadioButton_SkewShowFull3d";
			this.RadioButton_SkewShowFull3d.Size = new System.Drawing.Size(95, 16);
			this.RadioButton_SkewShowFull3d.TabIndex = 0;
			this.RadioButton_SkewShowFull3d.TabStop = true;
			this.RadioButton_SkewShowFull3d.Text = "全3D倾斜描述";
			this.RadioButton_SkewShowFull3d.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.doubleTextBox_SymbolScale);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.doubleTextBox_MinTubeLength);
			this.groupBox1.Controls.Add(this.doubleTextBox_MaxTubeLength);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(12, 144);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(272, 152);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "管子和管件设置";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(15, 116);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(77, 12);
			this.label7.TabIndex = 1;
			this.label7.Text = "管件符号比例";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(15, 87);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(89, 12);
			this.label6.TabIndex = 1;
			this.label6.Text = "管子的最小长度";
			// 
			// doubleTextBox_SymbolScale
			// 
			this.doubleTextBox_SymbolScale.AcceptsReturn = true;
			this.doubleTextBox_SymbolScale.Location = new System.Drawing.Point(122, 113);
			this.doubleTextBox_SymbolScale.MaxValue = 1000;
			this.doubleTextBox_SymbolScale.MinValue = 0;
			this.doubleTextBox_SymbolScale.Name = "doubleTextBox_SymbolScale";
			this.doubleTextBox_SymbolScale.ShowError = false;
			this.doubleTextBox_SymbolScale.Size = new System.Drawing.Size(121, 21);
			this.doubleTextBox_SymbolScale.TabIndex = 2;
			this.doubleTextBox_SymbolScale.Text = "0";
			this.doubleTextBox_SymbolScale.Value = 0;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(15, 60);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(89, 12);
			this.label5.TabIndex = 1;
			this.label5.Text = "管子的最大长度";
			// 
			// doubleTextBox_MinTubeLength
			// 
			this.doubleTextBox_MinTubeLength.AcceptsReturn = true;
			this.doubleTextBox_MinTubeLength.Location = new System.Drawing.Point(122, 84);
			this.doubleTextBox_MinTubeLength.MaxValue = 5000;
			this.doubleTextBox_MinTubeLength.MinValue = 0;
			this.doubleTextBox_MinTubeLength.Name = "doubleTextBox_MinTubeLength";
			this.doubleTextBox_MinTubeLength.ShowError = false;
			this.doubleTextBox_MinTubeLength.Size = new System.Drawing.Size(121, 21);
			this.doubleTextBox_MinTubeLength.TabIndex = 2;
			this.doubleTextBox_MinTubeLength.Text = "0";
			this.doubleTextBox_MinTubeLength.Value = 0;
			// 
			// doubleTextBox_MaxTubeLength
			// 
			this.doubleTextBox_MaxTubeLength.AcceptsReturn = true;
			this.doubleTextBox_MaxTubeLength.Location = new System.Drawing.Point(122, 57);
			this.doubleTextBox_MaxTubeLength.MaxValue = 1.7976931348623157E+308;
			this.doubleTextBox_MaxTubeLength.MinValue = 0;
			this.doubleTextBox_MaxTubeLength.Name = "doubleTextBox_MaxTubeLength";
			this.doubleTextBox_MaxTubeLength.ShowError = false;
			this.doubleTextBox_MaxTubeLength.Size = new System.Drawing.Size(121, 21);
			this.doubleTextBox_MaxTubeLength.TabIndex = 2;
			this.doubleTextBox_MaxTubeLength.Text = "0";
			this.doubleTextBox_MaxTubeLength.Value = 0;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(15, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(239, 33);
			this.label4.TabIndex = 0;
			this.label4.Text = "设计的管子如果太长，轴测图中会缩短；如果太短，会在轴测图中适当的延长";
			// 
			// checkBox_FlanTagShow
			// 
			this.checkBox_FlanTagShow.AutoSize = true;
			this.checkBox_FlanTagShow.Location = new System.Drawing.Point(17, 179);
			this.checkBox_FlanTagShow.Name = "checkBox_FlanTagShow";
			this.checkBox_FlanTagShow.Size = new System.Drawing.Size(192, 16);
			this.checkBox_FlanTagShow.TabIndex = 3;
			this.checkBox_FlanTagShow.Text = "法兰垫片螺栓的标签名是否显示";
			this.checkBox_FlanTagShow.UseVisualStyleBackColor = true;
			// 
			// SkewDimensionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(562, 348);
			this.Controls.Add(GroupTextForPipe);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_groupBox2);
			this.Controls.Add(this.m_groupBox1);
			this.Name = "SkewDimensionForm";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Text = "SkewDimensionForm";
			GroupTextForPipe.ResumeLayout(false);
			GroupTextForPipe.PerformLayout();
			this.m_groupBox1.ResumeLayout(false);
			this.m_groupBox1.PerformLayout();
			this.m_groupBox2.ResumeLayout(false);
			this.m_groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		
		#endregion

	}
}
