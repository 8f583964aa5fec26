/*
 * Edits the plan-drawing settings held in the spec's PlanContent through a WinForms page.
 * UpdatePage reads Spec.PlanContent into the controls, creating it when absent, and records that
 * it ran. UpdateSpec writes the controls back only after that has happened. Colours are stored in
 * the spec as text and shown on the page as button back colours, converted by ToColor and ToRGB.
 * One click handler serves all five colour buttons.
 */
using System;
using System.Windows.Forms;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
    /// <summary>
    /// 平面图设置页: copies the PlanContent's own settings (drawing type, layers, single/double
    /// line pipes, line weights, weld scale, hidden lines, view boxes, structure sections and the
    /// colours) into the controls (UpdatePage) and writes the control states back (UpdateSpec).
    /// The pipe, equipment and overall sub-settings are on PlanContentForm2's page.
    /// </summary>
    public class PlanContentForm : SpecForm
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ComboBox m_comBoxPlanType;
        private Label label2;
        private LineWeightSelectionComboBox m_cBoxPipeSingleLineWeight;
        private Label label3;
        private LineWeightSelectionComboBox m_cBoxFittingSingleLineWeight;
        private Label label4;
        /// <summary>
        /// Range 0 to 10000 in whole steps; UpdatePage clamps the spec value into it.
        /// </summary>
        private NumericUpDown m_numSingleDoubleLineDivision;
        private Label label5;
        /// <summary>
        /// Two decimals with an increment of 0.1 (decimal scale 1) and a maximum of 1000.
        /// </summary>
        private NumericUpDown m_numWeldScale;
        private CheckBox m_cBoxMakeLayer;
        private CheckBox m_cBoxMakeLayerByType;
        private CheckBox m_cBoxCreateHideLine;
        private CheckBox m_cBoxViewWithBox;
        private CheckBox m_cBoxCreateStructSection;
        private CheckBox m_cBoxPipeSingle;
        private CheckBox m_cBoxAutoSingleDoubleLineDivision;
        private Label label6;
        private Button m_btnColorStructSections;
        private Label label7;
        private Button m_btnColorViewBox;
        private Label label8;
        private Button m_btnColorDimenEquip;
        private Label label9;
        private Button m_btnColorEquipLocation;
        private Label label10;
        private Button m_btnColorDimenPipe;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.m_comBoxPlanType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cBoxPipeSingleLineWeight = new Pelretec.LineWeightSelectionComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cBoxFittingSingleLineWeight = new Pelretec.LineWeightSelectionComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_numSingleDoubleLineDivision = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.m_numWeldScale = new System.Windows.Forms.NumericUpDown();
            this.m_cBoxMakeLayer = new System.Windows.Forms.CheckBox();
            this.m_cBoxMakeLayerByType = new System.Windows.Forms.CheckBox();
            this.m_cBoxCreateHideLine = new System.Windows.Forms.CheckBox();
            this.m_cBoxViewWithBox = new System.Windows.Forms.CheckBox();
            this.m_cBoxCreateStructSection = new System.Windows.Forms.CheckBox();
            this.m_cBoxPipeSingle = new System.Windows.Forms.CheckBox();
            this.m_cBoxAutoSingleDoubleLineDivision = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_btnColorStructSections = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.m_btnColorViewBox = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.m_btnColorDimenEquip = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.m_btnColorEquipLocation = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.m_btnColorDimenPipe = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_numSingleDoubleLineDivision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numWeldScale)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 19);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "图纸类型";
            // 
            // m_comBoxPlanType
            // 
            this.m_comBoxPlanType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comBoxPlanType.Location = new System.Drawing.Point(200, 15);
            this.m_comBoxPlanType.Name = "m_comBoxPlanType";
            this.m_comBoxPlanType.Size = new System.Drawing.Size(170, 22);
            this.m_comBoxPlanType.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 49);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "单线管线宽";
            // 
            // m_cBoxPipeSingleLineWeight
            // 
            this.m_cBoxPipeSingleLineWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBoxPipeSingleLineWeight.Location = new System.Drawing.Point(200, 45);
            this.m_cBoxPipeSingleLineWeight.Name = "m_cBoxPipeSingleLineWeight";
            this.m_cBoxPipeSingleLineWeight.Size = new System.Drawing.Size(170, 22);
            this.m_cBoxPipeSingleLineWeight.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 79);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "单线管附件线宽";
            // 
            // m_cBoxFittingSingleLineWeight
            // 
            this.m_cBoxFittingSingleLineWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBoxFittingSingleLineWeight.Location = new System.Drawing.Point(200, 75);
            this.m_cBoxFittingSingleLineWeight.Name = "m_cBoxFittingSingleLineWeight";
            this.m_cBoxFittingSingleLineWeight.Size = new System.Drawing.Size(170, 22);
            this.m_cBoxFittingSingleLineWeight.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 109);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "单双线管径阈值";
            // 
            // m_numSingleDoubleLineDivision
            // 
            this.m_numSingleDoubleLineDivision.DecimalPlaces = 0;
            this.m_numSingleDoubleLineDivision.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numSingleDoubleLineDivision.Location = new System.Drawing.Point(200, 105);
            this.m_numSingleDoubleLineDivision.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.m_numSingleDoubleLineDivision.Name = "m_numSingleDoubleLineDivision";
            this.m_numSingleDoubleLineDivision.Size = new System.Drawing.Size(170, 21);
            this.m_numSingleDoubleLineDivision.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 139);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "焊道缩放比例";
            // 
            // m_numWeldScale
            // 
            this.m_numWeldScale.DecimalPlaces = 2;
            this.m_numWeldScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.m_numWeldScale.Location = new System.Drawing.Point(200, 135);
            this.m_numWeldScale.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_numWeldScale.Name = "m_numWeldScale";
            this.m_numWeldScale.Size = new System.Drawing.Size(170, 21);
            this.m_numWeldScale.TabIndex = 9;
            // 
            // m_cBoxMakeLayer
            // 
            this.m_cBoxMakeLayer.AutoSize = true;
            this.m_cBoxMakeLayer.Location = new System.Drawing.Point(15, 165);
            this.m_cBoxMakeLayer.Name = "m_cBoxMakeLayer";
            this.m_cBoxMakeLayer.TabIndex = 10;
            this.m_cBoxMakeLayer.Text = "管道及建筑物添加到独立图层";
            this.m_cBoxMakeLayer.UseVisualStyleBackColor = true;
            // 
            // m_cBoxMakeLayerByType
            // 
            this.m_cBoxMakeLayerByType.AutoSize = true;
            this.m_cBoxMakeLayerByType.Location = new System.Drawing.Point(15, 189);
            this.m_cBoxMakeLayerByType.Name = "m_cBoxMakeLayerByType";
            this.m_cBoxMakeLayerByType.TabIndex = 11;
            this.m_cBoxMakeLayerByType.Text = "管道信息标签创建图层";
            this.m_cBoxMakeLayerByType.UseVisualStyleBackColor = true;
            // 
            // m_cBoxCreateHideLine
            // 
            this.m_cBoxCreateHideLine.AutoSize = true;
            this.m_cBoxCreateHideLine.Location = new System.Drawing.Point(15, 213);
            this.m_cBoxCreateHideLine.Name = "m_cBoxCreateHideLine";
            this.m_cBoxCreateHideLine.TabIndex = 12;
            this.m_cBoxCreateHideLine.Text = "绘制隐藏线";
            this.m_cBoxCreateHideLine.UseVisualStyleBackColor = true;
            // 
            // m_cBoxViewWithBox
            // 
            this.m_cBoxViewWithBox.AutoSize = true;
            this.m_cBoxViewWithBox.Location = new System.Drawing.Point(15, 237);
            this.m_cBoxViewWithBox.Name = "m_cBoxViewWithBox";
            this.m_cBoxViewWithBox.TabIndex = 13;
            this.m_cBoxViewWithBox.Text = "带视口边界";
            this.m_cBoxViewWithBox.UseVisualStyleBackColor = true;
            // 
            // m_cBoxCreateStructSection
            // 
            this.m_cBoxCreateStructSection.AutoSize = true;
            this.m_cBoxCreateStructSection.Location = new System.Drawing.Point(15, 261);
            this.m_cBoxCreateStructSection.Name = "m_cBoxCreateStructSection";
            this.m_cBoxCreateStructSection.TabIndex = 14;
            this.m_cBoxCreateStructSection.Text = "创建结构的断面";
            this.m_cBoxCreateStructSection.UseVisualStyleBackColor = true;
            // 
            // m_cBoxPipeSingle
            // 
            this.m_cBoxPipeSingle.AutoSize = true;
            this.m_cBoxPipeSingle.Location = new System.Drawing.Point(15, 285);
            this.m_cBoxPipeSingle.Name = "m_cBoxPipeSingle";
            this.m_cBoxPipeSingle.TabIndex = 15;
            this.m_cBoxPipeSingle.Text = "只创建单线管";
            this.m_cBoxPipeSingle.UseVisualStyleBackColor = true;
            // 
            // m_cBoxAutoSingleDoubleLineDivision
            // 
            this.m_cBoxAutoSingleDoubleLineDivision.AutoSize = true;
            this.m_cBoxAutoSingleDoubleLineDivision.Location = new System.Drawing.Point(15, 309);
            this.m_cBoxAutoSingleDoubleLineDivision.Name = "m_cBoxAutoSingleDoubleLineDivision";
            this.m_cBoxAutoSingleDoubleLineDivision.TabIndex = 16;
            this.m_cBoxAutoSingleDoubleLineDivision.Text = "按比例自动计算单双线管径阈值";
            this.m_cBoxAutoSingleDoubleLineDivision.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 343);
            this.label6.Name = "label6";
            this.label6.TabIndex = 17;
            this.label6.Text = "结构断面颜色";
            // 
            // m_btnColorStructSections
            // 
            this.m_btnColorStructSections.Location = new System.Drawing.Point(200, 339);
            this.m_btnColorStructSections.Name = "m_btnColorStructSections";
            this.m_btnColorStructSections.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorStructSections.TabIndex = 18;
            this.m_btnColorStructSections.UseVisualStyleBackColor = false;
            this.m_btnColorStructSections.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 371);
            this.label7.Name = "label7";
            this.label7.TabIndex = 19;
            this.label7.Text = "视口边界颜色";
            // 
            // m_btnColorViewBox
            // 
            this.m_btnColorViewBox.Location = new System.Drawing.Point(200, 367);
            this.m_btnColorViewBox.Name = "m_btnColorViewBox";
            this.m_btnColorViewBox.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorViewBox.TabIndex = 20;
            this.m_btnColorViewBox.UseVisualStyleBackColor = false;
            this.m_btnColorViewBox.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 399);
            this.label8.Name = "label8";
            this.label8.TabIndex = 21;
            this.label8.Text = "设备尺寸标注颜色";
            // 
            // m_btnColorDimenEquip
            // 
            this.m_btnColorDimenEquip.Location = new System.Drawing.Point(200, 395);
            this.m_btnColorDimenEquip.Name = "m_btnColorDimenEquip";
            this.m_btnColorDimenEquip.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorDimenEquip.TabIndex = 22;
            this.m_btnColorDimenEquip.UseVisualStyleBackColor = false;
            this.m_btnColorDimenEquip.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 427);
            this.label9.Name = "label9";
            this.label9.TabIndex = 23;
            this.label9.Text = "设备定位颜色";
            // 
            // m_btnColorEquipLocation
            // 
            this.m_btnColorEquipLocation.Location = new System.Drawing.Point(200, 423);
            this.m_btnColorEquipLocation.Name = "m_btnColorEquipLocation";
            this.m_btnColorEquipLocation.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorEquipLocation.TabIndex = 24;
            this.m_btnColorEquipLocation.UseVisualStyleBackColor = false;
            this.m_btnColorEquipLocation.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 455);
            this.label10.Name = "label10";
            this.label10.TabIndex = 25;
            this.label10.Text = "管线尺寸标注颜色";
            // 
            // m_btnColorDimenPipe
            // 
            this.m_btnColorDimenPipe.Location = new System.Drawing.Point(200, 451);
            this.m_btnColorDimenPipe.Name = "m_btnColorDimenPipe";
            this.m_btnColorDimenPipe.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorDimenPipe.TabIndex = 26;
            this.m_btnColorDimenPipe.UseVisualStyleBackColor = false;
            this.m_btnColorDimenPipe.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // PlanContentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 489);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_comBoxPlanType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_cBoxPipeSingleLineWeight);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_cBoxFittingSingleLineWeight);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_numSingleDoubleLineDivision);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_numWeldScale);
            this.Controls.Add(this.m_cBoxMakeLayer);
            this.Controls.Add(this.m_cBoxMakeLayerByType);
            this.Controls.Add(this.m_cBoxCreateHideLine);
            this.Controls.Add(this.m_cBoxViewWithBox);
            this.Controls.Add(this.m_cBoxCreateStructSection);
            this.Controls.Add(this.m_cBoxPipeSingle);
            this.Controls.Add(this.m_cBoxAutoSingleDoubleLineDivision);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.m_btnColorStructSections);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.m_btnColorViewBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.m_btnColorDimenEquip);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.m_btnColorEquipLocation);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.m_btnColorDimenPipe);
            this.Name = "PlanContentForm";
            this.Text = "平面图设置";
            ((System.ComponentModel.ISupportInitialize)(this.m_numSingleDoubleLineDivision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numWeldScale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Builds the controls, then fills the plan-type list; UpdatePage later selects one of
        /// these items.
        /// </summary>
        public PlanContentForm()
        {
            InitializeComponent();
            // Each item's Tag holds a PlanType value, and UpdateSpec casts Tag straight back to
            // that enum.
            m_comBoxPlanType.Items.Add(new ComboBoxItem("设备布置图", PlanType.eEquipLocation));
            // Item order sets only the display order; the mapping to PlanType comes from each
            // item's Tag, not its index.
            m_comBoxPlanType.Items.Add(new ComboBoxItem("配管平面图", PlanType.ePipeLocation));
            m_comBoxPlanType.Items.Add(new ComboBoxItem("设备及配管布置图", PlanType.eOverall));
            m_comBoxPlanType.Items.Add(new ComboBoxItem("管道总图", PlanType.ePipeOverall));
        }

        /// <summary>
        /// Each colour button shows its colour as BackColor; a click lets the user pick another.
        /// </summary>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            // The cast holds because the handler is attached only to the five colour buttons in
            // InitializeComponent.
            Button btn = (Button)sender;
            ColorDialog dlg = new ColorDialog();
            // Seeding the dialog with the current colour lets the user start from the stored
            // value.
            dlg.Color = btn.BackColor;
            // On Cancel the button keeps its old BackColor, so UpdateSpec writes the old colour
            // back unchanged.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                btn.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// PlanContent keeps its colours as decimal "R, G, B" strings.
        /// </summary>
        private static System.Drawing.Color ToColor(string strRGB)
        {
            // Reads the text format that ToRGB writes, so a colour survives a round trip through
            // the page.
            return Pelretec.Graphics.GeometricModel.Color.FromRGB(strRGB);
        }

        private static string ToRGB(System.Drawing.Color color)
        {
            // Alpha is dropped; for example, R=255, G=0, B=128 becomes "255, 0, 128".
            return String.Format("{0}, {1}, {2}", color.R, color.G, color.B);
        }

        private static decimal InRange(NumericUpDown num, double value)
        {
            // Setting NumericUpDown.Value outside Minimum..Maximum throws, so stored values are
            // clamped first. For example, a WeldScale of 2500 shows as 1000 and a divider of -3
            // shows as 0. A NaN or a double too large for decimal still throws on the cast.
            return Math.Max(num.Minimum, Math.Min(num.Maximum, (decimal)value));
        }

        /// <summary>
        /// SpecPage asks every page for UpdateSpec, also pages whose tab was never shown, whose
        /// Load (and so UpdatePage) never ran; such a page leaves the spec as it is.
        /// </summary>
        private bool m_bPageFilled = false;

        public override void UpdatePage()
        {
            // With no spec bound, the flag stays false, so UpdateSpec also does nothing.
            if (Spec == null)
                return;
            // Set before the PlanContent check, so a page that created a fresh PlanContent still
            // writes into it.
            m_bPageFilled = true;
            if (Spec.PlanContent == null)
            {
                // A missing PlanContent gets a new one, and the controls show its defaults.
                Spec.PlanContent = new PlanContent();
            }
            PlanContent planCtl = Spec.PlanContent;

            SetSelectItem(m_comBoxPlanType, planCtl.PlanType);
            m_cBoxPipeSingleLineWeight.SelectedLineWeight = planCtl.PipeSingleLineWeight;
            m_cBoxFittingSingleLineWeight.SelectedLineWeight = planCtl.FittingSingleLineWeight;
            // A clamped value replaces the spec's value on the next UpdateSpec, even if the user
            // did not touch the control.
            m_numSingleDoubleLineDivision.Value = InRange(m_numSingleDoubleLineDivision, planCtl.SingleDoubleLineDivision);
            m_numWeldScale.Value = InRange(m_numWeldScale, planCtl.WeldScale);

            m_cBoxMakeLayer.Checked = planCtl.MakeLayer;
            m_cBoxMakeLayerByType.Checked = planCtl.MakeLayerByType;
            m_cBoxCreateHideLine.Checked = planCtl.CreateHideLine;
            m_cBoxViewWithBox.Checked = planCtl.ViewWithBox;
            m_cBoxCreateStructSection.Checked = planCtl.CreateStructSection;
            m_cBoxPipeSingle.Checked = planCtl.PipeSingle;
            m_cBoxAutoSingleDoubleLineDivision.Checked = planCtl.AutoSingleDoubleLineDivision;

            // Each button's BackColor is the working copy of its colour until UpdateSpec converts
            // it back.
            m_btnColorStructSections.BackColor = ToColor(planCtl.ColorStructSections);
            m_btnColorViewBox.BackColor = ToColor(planCtl.ColorViewBox);
            m_btnColorDimenEquip.BackColor = ToColor(planCtl.ColorDimenEquip);
            m_btnColorEquipLocation.BackColor = ToColor(planCtl.ColorEquipLocation);
            m_btnColorDimenPipe.BackColor = ToColor(planCtl.ColorDimenPipe);
        }

        public override void UpdateSpec()
        {
            // Pages never filled must not overwrite the spec with the controls' designer defaults.
            if (Spec == null || !m_bPageFilled)
                return;
            // PlanContent is not checked for null here; UpdatePage, which has run, created it.
            PlanContent planCtl = Spec.PlanContent;

            // With no item selected, the stored PlanType is left unchanged.
            if (m_comBoxPlanType.SelectedItem is ComboBoxItem)
                planCtl.PlanType = (PlanType)((ComboBoxItem)m_comBoxPlanType.SelectedItem).Tag;
            // Line weights are copied as the combo boxes report them, with no further check.
            planCtl.PipeSingleLineWeight = m_cBoxPipeSingleLineWeight.SelectedLineWeight;
            planCtl.FittingSingleLineWeight = m_cBoxFittingSingleLineWeight.SelectedLineWeight;
            // The decimal-to-double conversion keeps the spinner's value; the spinner limits it to
            // whole numbers from 0 to 10000.
            planCtl.SingleDoubleLineDivision = (double)m_numSingleDoubleLineDivision.Value;
            planCtl.WeldScale = (double)m_numWeldScale.Value;

            // The checkbox states map one-to-one onto the PlanContent flags, mirroring UpdatePage.
            planCtl.MakeLayer = m_cBoxMakeLayer.Checked;
            planCtl.MakeLayerByType = m_cBoxMakeLayerByType.Checked;
            planCtl.CreateHideLine = m_cBoxCreateHideLine.Checked;
            planCtl.ViewWithBox = m_cBoxViewWithBox.Checked;
            planCtl.CreateStructSection = m_cBoxCreateStructSection.Checked;
            planCtl.PipeSingle = m_cBoxPipeSingle.Checked;
            planCtl.AutoSingleDoubleLineDivision = m_cBoxAutoSingleDoubleLineDivision.Checked;

            // Colours are always rewritten, even if unchanged, in the "R, G, B" form from ToRGB.
            planCtl.ColorStructSections = ToRGB(m_btnColorStructSections.BackColor);
            planCtl.ColorViewBox = ToRGB(m_btnColorViewBox.BackColor);
            planCtl.ColorDimenEquip = ToRGB(m_btnColorDimenEquip.BackColor);
            planCtl.ColorEquipLocation = ToRGB(m_btnColorEquipLocation.BackColor);
            planCtl.ColorDimenPipe = ToRGB(m_btnColorDimenPipe.BackColor);
        }
    }
}
