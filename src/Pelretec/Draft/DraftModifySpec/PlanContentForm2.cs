/*
 * Lets the user edit the plan drawing options stored in Spec.PlanContent, spread over three tabs.
 * The pipe layout tab maps to DrawingPipe, the overall pipe drawing tab to DrawingPipeOverall, and
 * the equipment layout tab to DrawingEquip. UpdatePage pushes the spec values into the controls
 * and UpdateSpec pulls them back into the same PlanContent object. The CheckedChanged handlers
 * keep dependent controls enabled only while the option they refine is on. One handler also writes
 * the equipment dimension type into the spec the moment the choice changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Draft.DraftModifySpec
{
    /// <summary>
    /// Settings page that copies the PlanContent part of Spec into the controls (UpdatePage) and
    /// writes the control states back (UpdateSpec).
    /// </summary>
    public class PlanContentForm2 : SpecForm
    {
        /// <summary>
        /// Holds toolTip1, which is created with this container, so disposing components in Dispose
        /// also disposes the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ComboBox m_comBoxElevationType;
        private Label label3;
        /// <summary>
        /// Shares groupBox1 with m_rBtnEquipDimenCenterPos, so checking one unchecks the other. The
        /// designer starts with the centre-point button checked.
        /// </summary>
        private RadioButton m_rBtnDimenEquipNozzle;
        private CheckBox m_cBoxAutoCenterLine;
        private CheckBox m_cBoxMediumDirection;
        private CheckBox m_cBoxAutoDimension;
        private CheckBox m_cBoxPipeNumber;
        private CheckBox m_cBoxAutoElevation;
        private CheckBox m_cBoxEquipLocation;
        private CheckBox m_cBoxEquipDimension;
        private RadioButton m_rBtnEquipDimenCenterPos;
        private CheckBox m_cBoxRedNoSymbolPipecomponent;
        private CheckBox m_cBoxTagElboCenterPos;
        private CheckBox m_cBoxRedSymbolCurtain;
        /// <summary>
        /// Only m_cBoxTagElboCenterPos is given a tooltip text.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// Shares tabPage1 with m_rBtnPipeDimensionLineTypeFlowPipe as its container, which makes
        /// the pair mutually exclusive. The designer checks the along-pipe button by default.
        /// </summary>
        private RadioButton m_rBtnPipeDimensionLineFlowViewBox;
        private RadioButton m_rBtnPipeDimensionLineTypeFlowPipe;
        private CheckBox m_cBoxTagXSpec;
        private CheckBox m_cBoxTagXBorePipeComponent;
        private CheckBox m_cBoxBranchDividingLine;
        /// <summary>
        /// Pages are added as tabPage1, tabPage3, tabPage2, so the overall pipe drawing tab is
        /// shown second and the equipment tab third.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private CheckBox m_cBoxTagNozzleName;
        private CheckBox m_cBoxTagPipeName;
        private CheckBox m_cBoxTagBranchName;
        private CheckBox m_cBoxAutoEquipSelection;
        private CheckBox m_cBoxTagEquipName;
        private CheckBox m_cBoxDashLineEquip;
        private CheckBox m_cBoxCreateLableValve;
        private GroupBox groupBox2;
        private CheckBox m_cBoxCreateLabelNozzle;
        private CheckBox m_cBoxCreateLabelEquip;
        private GroupBox groupBox1;
        private CheckBox checkBox1;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is set only inside InitializeComponent, and the null test covers a
            // dispose before that has happened.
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
            this.components = new System.ComponentModel.Container();
            this.m_cBoxBranchDividingLine = new System.Windows.Forms.CheckBox();
            this.m_cBoxTagXSpec = new System.Windows.Forms.CheckBox();
            this.m_cBoxTagXBorePipeComponent = new System.Windows.Forms.CheckBox();
            this.m_rBtnPipeDimensionLineFlowViewBox = new System.Windows.Forms.RadioButton();
            this.m_rBtnPipeDimensionLineTypeFlowPipe = new System.Windows.Forms.RadioButton();
            this.m_cBoxRedSymbolCurtain = new System.Windows.Forms.CheckBox();
            this.m_cBoxTagElboCenterPos = new System.Windows.Forms.CheckBox();
            this.m_cBoxRedNoSymbolPipecomponent = new System.Windows.Forms.CheckBox();
            this.m_cBoxPipeNumber = new System.Windows.Forms.CheckBox();
            this.m_cBoxAutoDimension = new System.Windows.Forms.CheckBox();
            this.m_cBoxAutoElevation = new System.Windows.Forms.CheckBox();
            this.m_cBoxMediumDirection = new System.Windows.Forms.CheckBox();
            this.m_cBoxAutoCenterLine = new System.Windows.Forms.CheckBox();
            this.m_comBoxElevationType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cBoxEquipDimension = new System.Windows.Forms.CheckBox();
            this.m_cBoxEquipLocation = new System.Windows.Forms.CheckBox();
            this.m_rBtnDimenEquipNozzle = new System.Windows.Forms.RadioButton();
            this.m_rBtnEquipDimenCenterPos = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.m_cBoxCreateLableValve = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.m_cBoxDashLineEquip = new System.Windows.Forms.CheckBox();
            this.m_cBoxAutoEquipSelection = new System.Windows.Forms.CheckBox();
            this.m_cBoxTagNozzleName = new System.Windows.Forms.CheckBox();
            this.m_cBoxTagEquipName = new System.Windows.Forms.CheckBox();
            this.m_cBoxTagBranchName = new System.Windows.Forms.CheckBox();
            this.m_cBoxTagPipeName = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_cBoxCreateLabelNozzle = new System.Windows.Forms.CheckBox();
            this.m_cBoxCreateLabelEquip = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cBoxBranchDividingLine
            // 
            this.m_cBoxBranchDividingLine.AutoSize = true;
            this.m_cBoxBranchDividingLine.Location = new System.Drawing.Point(10, 176);
            this.m_cBoxBranchDividingLine.Name = "m_cBoxBranchDividingLine";
            this.m_cBoxBranchDividingLine.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxBranchDividingLine.TabIndex = 16;
            this.m_cBoxBranchDividingLine.Text = "标记管线分界";
            this.m_cBoxBranchDividingLine.UseVisualStyleBackColor = true;
            this.m_cBoxBranchDividingLine.Visible = false;
            // 
            // m_cBoxTagXSpec
            // 
            this.m_cBoxTagXSpec.AutoSize = true;
            this.m_cBoxTagXSpec.Location = new System.Drawing.Point(10, 154);
            this.m_cBoxTagXSpec.Name = "m_cBoxTagXSpec";
            this.m_cBoxTagXSpec.Size = new System.Drawing.Size(84, 16);
            this.m_cBoxTagXSpec.TabIndex = 15;
            this.m_cBoxTagXSpec.Text = "标记跳等级";
            this.m_cBoxTagXSpec.UseVisualStyleBackColor = true;
            // 
            // m_cBoxTagXBorePipeComponent
            // 
            this.m_cBoxTagXBorePipeComponent.AutoSize = true;
            this.m_cBoxTagXBorePipeComponent.Location = new System.Drawing.Point(10, 264);
            this.m_cBoxTagXBorePipeComponent.Name = "m_cBoxTagXBorePipeComponent";
            this.m_cBoxTagXBorePipeComponent.Size = new System.Drawing.Size(120, 16);
            this.m_cBoxTagXBorePipeComponent.TabIndex = 15;
            this.m_cBoxTagXBorePipeComponent.Text = "标注变径管件管径";
            this.m_cBoxTagXBorePipeComponent.UseVisualStyleBackColor = true;
            this.m_cBoxTagXBorePipeComponent.Visible = false;
            // 
            // m_rBtnPipeDimensionLineFlowViewBox
            // 
            this.m_rBtnPipeDimensionLineFlowViewBox.AutoSize = true;
            this.m_rBtnPipeDimensionLineFlowViewBox.Location = new System.Drawing.Point(288, 65);
            this.m_rBtnPipeDimensionLineFlowViewBox.Name = "m_rBtnPipeDimensionLineFlowViewBox";
            this.m_rBtnPipeDimensionLineFlowViewBox.Size = new System.Drawing.Size(119, 16);
            this.m_rBtnPipeDimensionLineFlowViewBox.TabIndex = 14;
            this.m_rBtnPipeDimensionLineFlowViewBox.Text = "标注线沿视图方框";
            this.m_rBtnPipeDimensionLineFlowViewBox.UseVisualStyleBackColor = true;
            // 
            // m_rBtnPipeDimensionLineTypeFlowPipe
            // 
            this.m_rBtnPipeDimensionLineTypeFlowPipe.AutoSize = true;
            this.m_rBtnPipeDimensionLineTypeFlowPipe.Checked = true;
            this.m_rBtnPipeDimensionLineTypeFlowPipe.Location = new System.Drawing.Point(187, 65);
            this.m_rBtnPipeDimensionLineTypeFlowPipe.Name = "m_rBtnPipeDimensionLineTypeFlowPipe";
            this.m_rBtnPipeDimensionLineTypeFlowPipe.Size = new System.Drawing.Size(95, 16);
            this.m_rBtnPipeDimensionLineTypeFlowPipe.TabIndex = 14;
            this.m_rBtnPipeDimensionLineTypeFlowPipe.TabStop = true;
            this.m_rBtnPipeDimensionLineTypeFlowPipe.Text = "标注线沿管道";
            this.m_rBtnPipeDimensionLineTypeFlowPipe.UseVisualStyleBackColor = true;
            // 
            // m_cBoxRedSymbolCurtain
            // 
            this.m_cBoxRedSymbolCurtain.AutoSize = true;
            this.m_cBoxRedSymbolCurtain.Location = new System.Drawing.Point(10, 220);
            this.m_cBoxRedSymbolCurtain.Name = "m_cBoxRedSymbolCurtain";
            this.m_cBoxRedSymbolCurtain.Size = new System.Drawing.Size(180, 16);
            this.m_cBoxRedSymbolCurtain.TabIndex = 13;
            this.m_cBoxRedSymbolCurtain.Text = "突出显示不能处理的符号遮挡";
            this.m_cBoxRedSymbolCurtain.UseVisualStyleBackColor = true;
            // 
            // m_cBoxTagElboCenterPos
            // 
            this.m_cBoxTagElboCenterPos.AutoSize = true;
            this.m_cBoxTagElboCenterPos.Location = new System.Drawing.Point(10, 242);
            this.m_cBoxTagElboCenterPos.Name = "m_cBoxTagElboCenterPos";
            this.m_cBoxTagElboCenterPos.Size = new System.Drawing.Size(108, 16);
            this.m_cBoxTagElboCenterPos.TabIndex = 12;
            this.m_cBoxTagElboCenterPos.Text = "显示弯头中心点";
            this.toolTip1.SetToolTip(this.m_cBoxTagElboCenterPos, "此项有助于手工标注管道尺寸");
            this.m_cBoxTagElboCenterPos.UseVisualStyleBackColor = true;
            // 
            // m_cBoxRedNoSymbolPipecomponent
            // 
            this.m_cBoxRedNoSymbolPipecomponent.AutoSize = true;
            this.m_cBoxRedNoSymbolPipecomponent.Location = new System.Drawing.Point(10, 198);
            this.m_cBoxRedNoSymbolPipecomponent.Name = "m_cBoxRedNoSymbolPipecomponent";
            this.m_cBoxRedNoSymbolPipecomponent.Size = new System.Drawing.Size(168, 16);
            this.m_cBoxRedNoSymbolPipecomponent.TabIndex = 11;
            this.m_cBoxRedNoSymbolPipecomponent.Text = "突出显示找不到符号的管件";
            this.m_cBoxRedNoSymbolPipecomponent.UseVisualStyleBackColor = true;
            // 
            // m_cBoxPipeNumber
            // 
            this.m_cBoxPipeNumber.AutoSize = true;
            this.m_cBoxPipeNumber.Location = new System.Drawing.Point(10, 132);
            this.m_cBoxPipeNumber.Name = "m_cBoxPipeNumber";
            this.m_cBoxPipeNumber.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxPipeNumber.TabIndex = 10;
            this.m_cBoxPipeNumber.Text = "标注管道编号";
            this.m_cBoxPipeNumber.UseVisualStyleBackColor = true;
            // 
            // m_cBoxAutoDimension
            // 
            this.m_cBoxAutoDimension.AutoSize = true;
            this.m_cBoxAutoDimension.Location = new System.Drawing.Point(10, 66);
            this.m_cBoxAutoDimension.Name = "m_cBoxAutoDimension";
            this.m_cBoxAutoDimension.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxAutoDimension.TabIndex = 9;
            this.m_cBoxAutoDimension.Text = "自动标注尺寸";
            this.m_cBoxAutoDimension.UseVisualStyleBackColor = true;
            this.m_cBoxAutoDimension.CheckedChanged += new System.EventHandler(this.m_cBoxAutoDimension_CheckedChanged);
            // 
            // m_cBoxAutoElevation
            // 
            this.m_cBoxAutoElevation.AutoSize = true;
            this.m_cBoxAutoElevation.Location = new System.Drawing.Point(10, 20);
            this.m_cBoxAutoElevation.Name = "m_cBoxAutoElevation";
            this.m_cBoxAutoElevation.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxAutoElevation.TabIndex = 8;
            this.m_cBoxAutoElevation.Text = "标注管道标高";
            this.m_cBoxAutoElevation.UseVisualStyleBackColor = true;
            this.m_cBoxAutoElevation.CheckedChanged += new System.EventHandler(this.m_cBoxAutoElevation_CheckedChanged);
            // 
            // m_cBoxMediumDirection
            // 
            this.m_cBoxMediumDirection.AutoSize = true;
            this.m_cBoxMediumDirection.Location = new System.Drawing.Point(10, 110);
            this.m_cBoxMediumDirection.Name = "m_cBoxMediumDirection";
            this.m_cBoxMediumDirection.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxMediumDirection.TabIndex = 7;
            this.m_cBoxMediumDirection.Text = "标注介质流向";
            this.m_cBoxMediumDirection.UseVisualStyleBackColor = true;
            // 
            // m_cBoxAutoCenterLine
            // 
            this.m_cBoxAutoCenterLine.AutoSize = true;
            this.m_cBoxAutoCenterLine.Location = new System.Drawing.Point(10, 88);
            this.m_cBoxAutoCenterLine.Name = "m_cBoxAutoCenterLine";
            this.m_cBoxAutoCenterLine.Size = new System.Drawing.Size(120, 16);
            this.m_cBoxAutoCenterLine.TabIndex = 6;
            this.m_cBoxAutoCenterLine.Text = "绘制双线管中心线";
            this.m_cBoxAutoCenterLine.UseVisualStyleBackColor = true;
            // 
            // m_comBoxElevationType
            // 
            this.m_comBoxElevationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comBoxElevationType.FormattingEnabled = true;
            this.m_comBoxElevationType.Location = new System.Drawing.Point(244, 18);
            this.m_comBoxElevationType.Name = "m_comBoxElevationType";
            this.m_comBoxElevationType.Size = new System.Drawing.Size(163, 20);
            this.m_comBoxElevationType.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(185, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "标高类型";
            // 
            // m_cBoxEquipDimension
            // 
            this.m_cBoxEquipDimension.AutoSize = true;
            this.m_cBoxEquipDimension.Checked = true;
            this.m_cBoxEquipDimension.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cBoxEquipDimension.Location = new System.Drawing.Point(6, 86);
            this.m_cBoxEquipDimension.Name = "m_cBoxEquipDimension";
            this.m_cBoxEquipDimension.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxEquipDimension.TabIndex = 2;
            this.m_cBoxEquipDimension.Text = "标注设备间距";
            this.m_cBoxEquipDimension.UseVisualStyleBackColor = true;
            // 
            // m_cBoxEquipLocation
            // 
            this.m_cBoxEquipLocation.AutoSize = true;
            this.m_cBoxEquipLocation.Checked = true;
            this.m_cBoxEquipLocation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cBoxEquipLocation.Location = new System.Drawing.Point(6, 20);
            this.m_cBoxEquipLocation.Name = "m_cBoxEquipLocation";
            this.m_cBoxEquipLocation.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxEquipLocation.TabIndex = 1;
            this.m_cBoxEquipLocation.Text = "标注设备方位";
            this.m_cBoxEquipLocation.UseVisualStyleBackColor = true;
            this.m_cBoxEquipLocation.CheckedChanged += new System.EventHandler(this.m_cBoxEquipLocation_CheckedChanged);
            // 
            // m_rBtnDimenEquipNozzle
            // 
            this.m_rBtnDimenEquipNozzle.AutoSize = true;
            this.m_rBtnDimenEquipNozzle.Location = new System.Drawing.Point(24, 64);
            this.m_rBtnDimenEquipNozzle.Name = "m_rBtnDimenEquipNozzle";
            this.m_rBtnDimenEquipNozzle.Size = new System.Drawing.Size(95, 16);
            this.m_rBtnDimenEquipNozzle.TabIndex = 0;
            this.m_rBtnDimenEquipNozzle.TabStop = true;
            this.m_rBtnDimenEquipNozzle.Text = "标注设备管嘴";
            this.m_rBtnDimenEquipNozzle.UseVisualStyleBackColor = true;
            // 
            // m_rBtnEquipDimenCenterPos
            // 
            this.m_rBtnEquipDimenCenterPos.AutoSize = true;
            this.m_rBtnEquipDimenCenterPos.Checked = true;
            this.m_rBtnEquipDimenCenterPos.Location = new System.Drawing.Point(24, 42);
            this.m_rBtnEquipDimenCenterPos.Name = "m_rBtnEquipDimenCenterPos";
            this.m_rBtnEquipDimenCenterPos.Size = new System.Drawing.Size(107, 16);
            this.m_rBtnEquipDimenCenterPos.TabIndex = 0;
            this.m_rBtnEquipDimenCenterPos.TabStop = true;
            this.m_rBtnEquipDimenCenterPos.Text = "标注设备中心点";
            this.m_rBtnEquipDimenCenterPos.UseVisualStyleBackColor = true;
            this.m_rBtnEquipDimenCenterPos.CheckedChanged += new System.EventHandler(this.m_rBtnDimenEquip_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(474, 341);
            this.tabControl1.TabIndex = 9;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.checkBox1);
            this.tabPage1.Controls.Add(this.m_cBoxCreateLableValve);
            this.tabPage1.Controls.Add(this.m_cBoxBranchDividingLine);
            this.tabPage1.Controls.Add(this.m_cBoxTagXSpec);
            this.tabPage1.Controls.Add(this.m_cBoxTagXBorePipeComponent);
            this.tabPage1.Controls.Add(this.m_rBtnPipeDimensionLineFlowViewBox);
            this.tabPage1.Controls.Add(this.m_rBtnPipeDimensionLineTypeFlowPipe);
            this.tabPage1.Controls.Add(this.m_cBoxRedSymbolCurtain);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.m_cBoxTagElboCenterPos);
            this.tabPage1.Controls.Add(this.m_comBoxElevationType);
            this.tabPage1.Controls.Add(this.m_cBoxRedNoSymbolPipecomponent);
            this.tabPage1.Controls.Add(this.m_cBoxAutoCenterLine);
            this.tabPage1.Controls.Add(this.m_cBoxPipeNumber);
            this.tabPage1.Controls.Add(this.m_cBoxMediumDirection);
            this.tabPage1.Controls.Add(this.m_cBoxAutoDimension);
            this.tabPage1.Controls.Add(this.m_cBoxAutoElevation);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(466, 316);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "管道布置图";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // m_cBoxCreateLableValve
            // 
            this.m_cBoxCreateLableValve.AutoSize = true;
            this.m_cBoxCreateLableValve.Location = new System.Drawing.Point(10, 286);
            this.m_cBoxCreateLableValve.Name = "m_cBoxCreateLableValve";
            this.m_cBoxCreateLableValve.Size = new System.Drawing.Size(144, 16);
            this.m_cBoxCreateLableValve.TabIndex = 17;
            this.m_cBoxCreateLableValve.Text = "使用标签显示阀门名称";
            this.m_cBoxCreateLableValve.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.m_cBoxDashLineEquip);
            this.tabPage3.Controls.Add(this.m_cBoxAutoEquipSelection);
            this.tabPage3.Controls.Add(this.m_cBoxTagNozzleName);
            this.tabPage3.Controls.Add(this.m_cBoxTagEquipName);
            this.tabPage3.Controls.Add(this.m_cBoxTagBranchName);
            this.tabPage3.Controls.Add(this.m_cBoxTagPipeName);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(466, 316);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "管道总图";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // m_cBoxDashLineEquip
            // 
            this.m_cBoxDashLineEquip.AutoSize = true;
            this.m_cBoxDashLineEquip.Location = new System.Drawing.Point(8, 132);
            this.m_cBoxDashLineEquip.Name = "m_cBoxDashLineEquip";
            this.m_cBoxDashLineEquip.Size = new System.Drawing.Size(156, 16);
            this.m_cBoxDashLineEquip.TabIndex = 0;
            this.m_cBoxDashLineEquip.Text = "虚线表示管道关联的设备";
            this.m_cBoxDashLineEquip.UseVisualStyleBackColor = true;
            // 
            // m_cBoxAutoEquipSelection
            // 
            this.m_cBoxAutoEquipSelection.AutoSize = true;
            this.m_cBoxAutoEquipSelection.Location = new System.Drawing.Point(8, 66);
            this.m_cBoxAutoEquipSelection.Name = "m_cBoxAutoEquipSelection";
            this.m_cBoxAutoEquipSelection.Size = new System.Drawing.Size(156, 16);
            this.m_cBoxAutoEquipSelection.TabIndex = 0;
            this.m_cBoxAutoEquipSelection.Text = "自动选取管道关联的设备";
            this.m_cBoxAutoEquipSelection.UseVisualStyleBackColor = true;
            // 
            // m_cBoxTagNozzleName
            // 
            this.m_cBoxTagNozzleName.AutoSize = true;
            this.m_cBoxTagNozzleName.Location = new System.Drawing.Point(27, 110);
            this.m_cBoxTagNozzleName.Name = "m_cBoxTagNozzleName";
            this.m_cBoxTagNozzleName.Size = new System.Drawing.Size(120, 16);
            this.m_cBoxTagNozzleName.TabIndex = 0;
            this.m_cBoxTagNozzleName.Text = "标记设备管嘴名称";
            this.m_cBoxTagNozzleName.UseVisualStyleBackColor = true;
            // 
            // m_cBoxTagEquipName
            // 
            this.m_cBoxTagEquipName.AutoSize = true;
            this.m_cBoxTagEquipName.Location = new System.Drawing.Point(27, 88);
            this.m_cBoxTagEquipName.Name = "m_cBoxTagEquipName";
            this.m_cBoxTagEquipName.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxTagEquipName.TabIndex = 0;
            this.m_cBoxTagEquipName.Text = "标记设备名称";
            this.m_cBoxTagEquipName.UseVisualStyleBackColor = true;
            // 
            // m_cBoxTagBranchName
            // 
            this.m_cBoxTagBranchName.AutoSize = true;
            this.m_cBoxTagBranchName.Location = new System.Drawing.Point(8, 44);
            this.m_cBoxTagBranchName.Name = "m_cBoxTagBranchName";
            this.m_cBoxTagBranchName.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxTagBranchName.TabIndex = 0;
            this.m_cBoxTagBranchName.Text = "标记分支名称";
            this.m_cBoxTagBranchName.UseVisualStyleBackColor = true;
            // 
            // m_cBoxTagPipeName
            // 
            this.m_cBoxTagPipeName.AutoSize = true;
            this.m_cBoxTagPipeName.Location = new System.Drawing.Point(8, 22);
            this.m_cBoxTagPipeName.Name = "m_cBoxTagPipeName";
            this.m_cBoxTagPipeName.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxTagPipeName.TabIndex = 0;
            this.m_cBoxTagPipeName.Text = "标记管道名称";
            this.m_cBoxTagPipeName.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(466, 316);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "设备布置图";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_cBoxCreateLabelNozzle);
            this.groupBox2.Controls.Add(this.m_cBoxCreateLabelEquip);
            this.groupBox2.Location = new System.Drawing.Point(8, 122);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(450, 186);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "标签";
            // 
            // m_cBoxCreateLabelNozzle
            // 
            this.m_cBoxCreateLabelNozzle.AutoSize = true;
            this.m_cBoxCreateLabelNozzle.Location = new System.Drawing.Point(6, 20);
            this.m_cBoxCreateLabelNozzle.Name = "m_cBoxCreateLabelNozzle";
            this.m_cBoxCreateLabelNozzle.Size = new System.Drawing.Size(96, 16);
            this.m_cBoxCreateLabelNozzle.TabIndex = 3;
            this.m_cBoxCreateLabelNozzle.Text = "标记设备管嘴";
            this.m_cBoxCreateLabelNozzle.UseVisualStyleBackColor = true;
            // 
            // m_cBoxCreateLabelEquip
            // 
            this.m_cBoxCreateLabelEquip.AutoSize = true;
            this.m_cBoxCreateLabelEquip.Location = new System.Drawing.Point(6, 42);
            this.m_cBoxCreateLabelEquip.Name = "m_cBoxCreateLabelEquip";
            this.m_cBoxCreateLabelEquip.Size = new System.Drawing.Size(72, 16);
            this.m_cBoxCreateLabelEquip.TabIndex = 4;
            this.m_cBoxCreateLabelEquip.Text = "标记设备";
            this.m_cBoxCreateLabelEquip.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_cBoxEquipLocation);
            this.groupBox1.Controls.Add(this.m_rBtnEquipDimenCenterPos);
            this.groupBox1.Controls.Add(this.m_cBoxEquipDimension);
            this.groupBox1.Controls.Add(this.m_rBtnDimenEquipNozzle);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 110);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标注";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(10, 42);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(120, 16);
            this.checkBox1.TabIndex = 18;
            this.checkBox1.Text = "标注倾斜管道坡向";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // PlanContentForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 341);
            this.Controls.Add(this.tabControl1);
            this.Name = "PlanContentForm2";
            this.Text = "图纸类型设置";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The combo items are added after InitializeComponent because the combo box is created
        /// there. The order eTop, eCenterLine, eBottom fixes their indices as 0, 1 and 2. With
        /// DropDownList style the user can pick only among these three.
        /// </summary>
        public PlanContentForm2()
        {
            InitializeComponent();
            // Each item's Tag holds a PlanElevationTypes value, and UpdateSpec casts Tag straight
            // back to that enum, so any item added here must carry one.
            m_comBoxElevationType.Items.Add(new ComboBoxItem("管顶标高", Draft.Specification.PlanElevationTypes.eTop));
            m_comBoxElevationType.Items.Add(new ComboBoxItem("管道中心线标高", Draft.Specification.PlanElevationTypes.eCenterLine));
            m_comBoxElevationType.Items.Add(new ComboBoxItem("管低标高", Draft.Specification.PlanElevationTypes.eBottom));
        }

        /// <summary>
        /// Walks the three PlanContent sections in turn: DrawingPipe feeds tabPage1,
        /// DrawingPipeOverall feeds tabPage3, and DrawingEquip feeds tabPage2.
        /// </summary>
        public override void UpdatePage()
        {
            if (Spec == null)
                return;
            // A spec without plan content gets a default one, so the reads below never meet a null
            // PlanContent.
            if (Spec.PlanContent == null)
            {
                Spec.PlanContent = new Pelretec.Draft.Specification.PlanContent();
            }

            // planCtl is the same object UpdateSpec later writes to, so edits are applied to Spec
            // itself.
            Pelretec.Draft.Specification.PlanContent planCtl = Spec.PlanContent;

            m_cBoxAutoCenterLine.Checked = planCtl.DrawingPipe.PipeCenterLine;

            m_cBoxAutoDimension.Checked = planCtl.DrawingPipe.AutoDimension;
            m_rBtnPipeDimensionLineFlowViewBox.Checked = planCtl.DrawingPipe.PipeDimensionLineFlowViewBox;
            // Because the pair is exclusive, the later assignment wins when both stored flags are
            // true. For example, if both flags are true, the view-box button ends up unchecked and
            // only the along-pipe button stays checked. If both flags are false, neither button is
            // checked.
            m_rBtnPipeDimensionLineTypeFlowPipe.Checked = planCtl.DrawingPipe.PipeDimensionLineFlowPipe;
            // Setting Checked raises CheckedChanged only when the value actually changes, so the
            // enabled state is set here explicitly rather than left to the handler.
            m_rBtnPipeDimensionLineFlowViewBox.Enabled = m_cBoxAutoDimension.Checked;
            m_rBtnPipeDimensionLineTypeFlowPipe.Enabled = m_cBoxAutoDimension.Checked;

            m_cBoxAutoElevation.Checked = planCtl.DrawingPipe.AutoElevation;
            // Set directly for the same reason as the dimension radio buttons above.
            m_comBoxElevationType.Enabled = planCtl.DrawingPipe.AutoElevation;

            // Passes the stored enum to SetSelectItem along with the combo box, whose items carry
            // those enum values in their Tag.
            SetSelectItem(m_comBoxElevationType, planCtl.DrawingPipe.ElevationType);

            m_cBoxMediumDirection.Checked = planCtl.DrawingPipe.MediumDirection;
            m_cBoxPipeNumber.Checked = planCtl.DrawingPipe.PipeNumber;
            m_cBoxTagElboCenterPos.Checked = planCtl.DrawingPipe.TagElboCenterPos;
            m_cBoxRedNoSymbolPipecomponent.Checked = planCtl.DrawingPipe.RedNoSymbolPipeComponent;
            m_cBoxRedSymbolCurtain.Checked = planCtl.DrawingPipe.RedSymbolCurtain;
            m_cBoxTagXBorePipeComponent.Checked = planCtl.DrawingPipe.TagXBorePipeComponent;
            m_cBoxTagXSpec.Checked = planCtl.DrawingPipe.TagXSpec;
            m_cBoxBranchDividingLine.Checked = planCtl.DrawingPipe.BranchDividingLine;
            m_cBoxCreateLableValve.Checked = planCtl.DrawingPipe.CreateLabelValve;
            m_cBoxCreateLableValve.Checked = planCtl.DrawingPipe.CreateLabelValve;
            //总图
            m_cBoxTagPipeName.Checked = planCtl.DrawingPipeOverall.TagPipeName;
            m_cBoxTagBranchName.Checked = planCtl.DrawingPipeOverall.TagBranchName;
            m_cBoxTagEquipName.Checked = planCtl.DrawingPipeOverall.TagEquipName;
            m_cBoxTagNozzleName.Checked = planCtl.DrawingPipeOverall.TagNozzleName;
            m_cBoxAutoEquipSelection.Checked = planCtl.DrawingPipeOverall.AutoEquipSelection;
            // These six overall drawing flags map one to one onto checkboxes on tabPage3, with no
            // enabling rules between them.
            m_cBoxDashLineEquip.Checked = planCtl.DrawingPipeOverall.DashLineEquip;

            //设备
            m_rBtnEquipDimenCenterPos.Checked = planCtl.DrawingEquip.PlanDimensionType == Pelretec.Draft.Specification.PlanDimensionType.eDimenCenterPos;
            // The two buttons are exclusive, so this line only restates the state the previous
            // line already forced. For example, with eDimenNozzle stored, centre is set false and
            // nozzle true. Any other stored value also lands on the nozzle button.
            m_rBtnDimenEquipNozzle.Checked = !m_rBtnEquipDimenCenterPos.Checked;
            m_cBoxEquipDimension.Checked = planCtl.DrawingEquip.AutoDimension;
            m_cBoxEquipLocation.Checked = planCtl.DrawingEquip.AutoLocation;
            m_cBoxCreateLabelNozzle.Checked = planCtl.DrawingEquip.CreateLabelNozzle;
            m_cBoxCreateLabelEquip.Checked = planCtl.DrawingEquip.CreateLabelEquip;
        }

        /// <summary>
        /// Copies every control back in the reverse direction of UpdatePage, section by section.
        /// PlanDimensionType is the exception, since it is written by its own handler.
        /// </summary>
        public override void UpdateSpec()
        {
            if (Spec == null)
                return;
            // PlanContent is not checked for null here; UpdatePage must have run for this Spec
            // first, because that is where a missing PlanContent is created.
            Pelretec.Draft.Specification.PlanContent planCtl = Spec.PlanContent;
            // Equipment flags are saved as plain checkbox states. Disabled radio buttons keep
            // their Checked value, so unchecking location does not lose the dimension type.
            planCtl.DrawingEquip.AutoLocation = m_cBoxEquipLocation.Checked;
            planCtl.DrawingEquip.AutoDimension = m_cBoxEquipDimension.Checked;

            planCtl.DrawingEquip.CreateLabelNozzle = m_cBoxCreateLabelNozzle.Checked;
            planCtl.DrawingEquip.CreateLabelEquip = m_cBoxCreateLabelEquip.Checked;

            // With no item selected, the stored ElevationType is left unchanged.
            if (m_comBoxElevationType.SelectedItem is ComboBoxItem)
                planCtl.DrawingPipe.ElevationType = (Pelretec.Draft.Specification.PlanElevationTypes)((ComboBoxItem)m_comBoxElevationType.SelectedItem).Tag;

            // The pipe flags below are saved whether or not their controls are enabled.
            planCtl.DrawingPipe.PipeCenterLine = m_cBoxAutoCenterLine.Checked;

            planCtl.DrawingPipe.AutoDimension = m_cBoxAutoDimension.Checked;
            // The two radio buttons share tabPage1, so at most one of these two flags is saved as
            // true.
            planCtl.DrawingPipe.PipeDimensionLineFlowViewBox = m_rBtnPipeDimensionLineFlowViewBox.Checked;
            planCtl.DrawingPipe.PipeDimensionLineFlowPipe = m_rBtnPipeDimensionLineTypeFlowPipe.Checked;

            // ElevationType is saved even when the combo box is disabled, so the choice survives
            // turning elevation marking off and on again.
            planCtl.DrawingPipe.AutoElevation = m_cBoxAutoElevation.Checked;

            planCtl.DrawingPipe.MediumDirection = m_cBoxMediumDirection.Checked;
            planCtl.DrawingPipe.PipeNumber = m_cBoxPipeNumber.Checked;
            planCtl.DrawingPipe.TagElboCenterPos = m_cBoxTagElboCenterPos.Checked;
            planCtl.DrawingPipe.RedNoSymbolPipeComponent = m_cBoxRedNoSymbolPipecomponent.Checked;
            planCtl.DrawingPipe.RedSymbolCurtain = m_cBoxRedSymbolCurtain.Checked;
            planCtl.DrawingPipe.TagXSpec = m_cBoxTagXSpec.Checked;
            // m_cBoxTagXBorePipeComponent and m_cBoxBranchDividingLine are hidden, so the user
            // cannot change them. Their saved values are the ones UpdatePage loaded into them.
            planCtl.DrawingPipe.TagXBorePipeComponent = m_cBoxTagXBorePipeComponent.Checked;
            planCtl.DrawingPipe.BranchDividingLine = m_cBoxBranchDividingLine.Checked;
            planCtl.DrawingPipe.CreateLabelValve = m_cBoxCreateLableValve.Checked;
            //总图
            planCtl.DrawingPipeOverall.TagPipeName = m_cBoxTagPipeName.Checked;
            // Mirrors the overall drawing section of UpdatePage field for field.
            planCtl.DrawingPipeOverall.TagBranchName = m_cBoxTagBranchName.Checked;
            planCtl.DrawingPipeOverall.TagEquipName = m_cBoxTagEquipName.Checked;
            planCtl.DrawingPipeOverall.TagNozzleName = m_cBoxTagNozzleName.Checked;
            planCtl.DrawingPipeOverall.AutoEquipSelection = m_cBoxAutoEquipSelection.Checked;
            planCtl.DrawingPipeOverall.DashLineEquip = m_cBoxDashLineEquip.Checked;
        }

        /// <summary>
        /// This writes to the spec immediately instead of waiting for UpdateSpec, which never saves
        /// PlanDimensionType. It is wired only to the centre-point button, but that button changes
        /// whenever either radio button is picked. Loading a value in UpdatePage also raises it
        /// when the state changes. InitializeComponent sets Checked before attaching the handler,
        /// so it does not run during construction.
        /// </summary>
        private void m_rBtnDimenEquip_CheckedChanged(object sender, EventArgs e)
        {
            // For example, picking the nozzle button unchecks the centre button. That raises this
            // handler and stores eDimenNozzle.
            Spec.PlanContent.DrawingEquip.PlanDimensionType = m_rBtnEquipDimenCenterPos.Checked ? Pelretec.Draft.Specification.PlanDimensionType.eDimenCenterPos : Pelretec.Draft.Specification.PlanDimensionType.eDimenNozzle;
        }

        /// <summary>
        /// Wired to m_cBoxEquipLocation in InitializeComponent. Disabling the buttons greys them
        /// out but leaves their checked state unchanged.
        /// </summary>
        private void m_cBoxEquipLocation_CheckedChanged(object sender, EventArgs e)
        {
            // The equipment dimension choice is usable only while equipment location marking is
            // on.
            m_rBtnDimenEquipNozzle.Enabled = m_rBtnEquipDimenCenterPos.Enabled = m_cBoxEquipLocation.Checked;

        }

        /// <summary>
        /// Wired in InitializeComponent. Disabling greys the list but keeps SelectedItem, which is
        /// what lets UpdateSpec still save ElevationType.
        /// </summary>
        private void m_cBoxAutoElevation_CheckedChanged(object sender, EventArgs e)
        {
            m_comBoxElevationType.Enabled = m_cBoxAutoElevation.Checked;
        }

        /// <summary>
        /// Wired to m_cBoxAutoDimension in InitializeComponent, and it repeats the enabling rule
        /// UpdatePage applies directly. The radio buttons keep their checked state while disabled,
        /// so both line flags are still saved.
        /// </summary>
        private void m_cBoxAutoDimension_CheckedChanged(object sender, EventArgs e)
        {
            m_rBtnPipeDimensionLineFlowViewBox.Enabled = m_cBoxAutoDimension.Checked;
            m_rBtnPipeDimensionLineTypeFlowPipe.Enabled = m_cBoxAutoDimension.Checked;
        }
    }
}
