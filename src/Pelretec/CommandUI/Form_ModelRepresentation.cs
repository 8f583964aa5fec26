/*
 * A settings dialog that copies the shared GraphicsSettings.CurrentGraphicsSettings values into
 * its check boxes and number boxes when it is built, and writes them back when Apply or OK is
 * clicked. The constructor must run InitializeComponent before InitializeModelRepresentationPage,
 * because the second method fills controls that the first one creates. Apply writes four groups:
 * representation, steelwork, key points and piping. It then raises AfterApply so that subscribers
 * can react to the new values. OK runs Apply and then closes the form, while Cancel closes it
 * without writing anything more.
 */
namespace Pelretec.CommandUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Pelretec.Graphics.CADExtensions.DatabaseServices;

    /// <summary>
    /// Any code that references this type gets a compiler warning carrying this message, but the
    /// form still builds and runs.
    /// </summary>
    [Obsolete("被替代了")]
    public class Form_ModelRepresentation : Form
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so the null check in Dispose skips it
        /// and only base.Dispose does any work.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl TC_Settings;
        private System.Windows.Forms.TabPage TP_GraphicRepresentation;
        private System.Windows.Forms.GroupBox GB_Levels;
        private System.Windows.Forms.Label Label_Pipe;
        /// <summary>
        /// The four level boxes (pipe, nozzle, structure, other) expose an integer Value that maps
        /// one-to-one to the LevelPipe, LevelNozzle, LevelStructure and LevelOthers settings, and
        /// the designer allows the full Int32 range.
        /// </summary>
        private System.Windows.Forms.IntTextBox TB_Pipe;
        private System.Windows.Forms.GroupBox GB_Obstructions;
        private System.Windows.Forms.CheckBox CKB_NoObstruction;
        private System.Windows.Forms.GroupBox GB_Modes;
        private System.Windows.Forms.CheckBox CKB_CenterLine;
        private System.Windows.Forms.CheckBox CKB_HardObstruction;
        private System.Windows.Forms.CheckBox CKB_SoftObstruction;
        private System.Windows.Forms.CheckBox CKB_Tube;
        private System.Windows.Forms.Label Label_Structure;
        private System.Windows.Forms.IntTextBox TB_Structure;
        private System.Windows.Forms.Label Label_Nozzle;
        private System.Windows.Forms.IntTextBox TB_Nozzle;
        private System.Windows.Forms.Label Label_Other;
        private System.Windows.Forms.IntTextBox TB_Other;
        private System.Windows.Forms.GroupBox GB_PositiveNegative;
        private System.Windows.Forms.CheckBox CKB_Positive;
        private System.Windows.Forms.CheckBox CKB_Negative;
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.Button BTN_Cancel;
        private System.Windows.Forms.Button BTN_Apply;
        private System.Windows.Forms.TabPage TP_Piping;
        private System.Windows.Forms.GroupBox GB_Ppoints;
        /// <summary>
        /// Its double Value is read from and written to PlinesAndPpoints.PpointsLength.
        /// </summary>
        private System.Windows.Forms.DoubleTextBox TB_PpointsLength;
        private System.Windows.Forms.Label Label_PpointsLength;
        private System.Windows.Forms.CheckBox CKB_ShowPpointsNumbers;
        private System.Windows.Forms.CheckBox CKB_ShowPpoints;
        private System.Windows.Forms.GroupBox GB_RealModel;
        private System.Windows.Forms.CheckBox CKB_RealModel;
        /// <summary>
        /// This box is bound to Steelwork.ShowAsLine, not to any piping setting, even though it
        /// sits in the piping tab's group.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_Steel;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.TC_Settings = new System.Windows.Forms.TabControl();
            this.TP_GraphicRepresentation = new System.Windows.Forms.TabPage();
            this.GB_PositiveNegative = new System.Windows.Forms.GroupBox();
            this.CKB_Negative = new System.Windows.Forms.CheckBox();
            this.CKB_Positive = new System.Windows.Forms.CheckBox();
            this.GB_Levels = new System.Windows.Forms.GroupBox();
            this.Label_Other = new System.Windows.Forms.Label();
            this.Label_Structure = new System.Windows.Forms.Label();
            this.Label_Nozzle = new System.Windows.Forms.Label();
            this.Label_Pipe = new System.Windows.Forms.Label();
            this.GB_Obstructions = new System.Windows.Forms.GroupBox();
            this.CKB_HardObstruction = new System.Windows.Forms.CheckBox();
            this.CKB_SoftObstruction = new System.Windows.Forms.CheckBox();
            this.CKB_NoObstruction = new System.Windows.Forms.CheckBox();
            this.TP_Piping = new System.Windows.Forms.TabPage();
            this.GB_RealModel = new System.Windows.Forms.GroupBox();
            this.CKB_RealModel = new System.Windows.Forms.CheckBox();
            this.GB_Modes = new System.Windows.Forms.GroupBox();
            this.CKB_Tube = new System.Windows.Forms.CheckBox();
            this.CKB_CenterLine = new System.Windows.Forms.CheckBox();
            this.GB_Ppoints = new System.Windows.Forms.GroupBox();
            this.Label_PpointsLength = new System.Windows.Forms.Label();
            this.CKB_ShowPpointsNumbers = new System.Windows.Forms.CheckBox();
            this.CKB_ShowPpoints = new System.Windows.Forms.CheckBox();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.BTN_Cancel = new System.Windows.Forms.Button();
            this.BTN_Apply = new System.Windows.Forms.Button();
            this.TB_Other = new System.Windows.Forms.IntTextBox();
            this.TB_Structure = new System.Windows.Forms.IntTextBox();
            this.TB_Nozzle = new System.Windows.Forms.IntTextBox();
            this.TB_Pipe = new System.Windows.Forms.IntTextBox();
            this.TB_PpointsLength = new System.Windows.Forms.DoubleTextBox();
            this.checkBox_Steel = new System.Windows.Forms.CheckBox();
            this.TC_Settings.SuspendLayout();
            this.TP_GraphicRepresentation.SuspendLayout();
            this.GB_PositiveNegative.SuspendLayout();
            this.GB_Levels.SuspendLayout();
            this.GB_Obstructions.SuspendLayout();
            this.TP_Piping.SuspendLayout();
            this.GB_RealModel.SuspendLayout();
            this.GB_Modes.SuspendLayout();
            this.GB_Ppoints.SuspendLayout();
            this.SuspendLayout();
            // 
            // TC_Settings
            // 
            this.TC_Settings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TC_Settings.Controls.Add(this.TP_GraphicRepresentation);
            this.TC_Settings.Controls.Add(this.TP_Piping);
            this.TC_Settings.Location = new System.Drawing.Point(12, 12);
            this.TC_Settings.Name = "TC_Settings";
            this.TC_Settings.SelectedIndex = 0;
            this.TC_Settings.Size = new System.Drawing.Size(368, 213);
            this.TC_Settings.TabIndex = 0;
            // 
            // TP_GraphicRepresentation
            // 
            this.TP_GraphicRepresentation.Controls.Add(this.GB_PositiveNegative);
            this.TP_GraphicRepresentation.Controls.Add(this.GB_Levels);
            this.TP_GraphicRepresentation.Controls.Add(this.GB_Obstructions);
            this.TP_GraphicRepresentation.Location = new System.Drawing.Point(4, 21);
            this.TP_GraphicRepresentation.Name = "TP_GraphicRepresentation";
            this.TP_GraphicRepresentation.Padding = new System.Windows.Forms.Padding(3);
            this.TP_GraphicRepresentation.Size = new System.Drawing.Size(360, 188);
            this.TP_GraphicRepresentation.TabIndex = 0;
            this.TP_GraphicRepresentation.Text = "常规";
            this.TP_GraphicRepresentation.UseVisualStyleBackColor = true;
            // 
            // GB_PositiveNegative
            // 
            this.GB_PositiveNegative.Controls.Add(this.CKB_Negative);
            this.GB_PositiveNegative.Controls.Add(this.CKB_Positive);
            this.GB_PositiveNegative.Location = new System.Drawing.Point(6, 86);
            this.GB_PositiveNegative.Name = "GB_PositiveNegative";
            this.GB_PositiveNegative.Size = new System.Drawing.Size(164, 58);
            this.GB_PositiveNegative.TabIndex = 2;
            this.GB_PositiveNegative.TabStop = false;
            this.GB_PositiveNegative.Text = "显示孔";
            // 
            // CKB_Negative
            // 
            this.CKB_Negative.AutoSize = true;
            this.CKB_Negative.Location = new System.Drawing.Point(81, 25);
            this.CKB_Negative.Name = "CKB_Negative";
            this.CKB_Negative.Size = new System.Drawing.Size(60, 16);
            this.CKB_Negative.TabIndex = 1;
            this.CKB_Negative.Text = "负实体";
            this.CKB_Negative.UseVisualStyleBackColor = true;
            // 
            // CKB_Positive
            // 
            this.CKB_Positive.AutoSize = true;
            this.CKB_Positive.Location = new System.Drawing.Point(6, 25);
            this.CKB_Positive.Name = "CKB_Positive";
            this.CKB_Positive.Size = new System.Drawing.Size(60, 16);
            this.CKB_Positive.TabIndex = 0;
            this.CKB_Positive.Text = "正实体";
            this.CKB_Positive.UseVisualStyleBackColor = true;
            // 
            // GB_Levels
            // 
            this.GB_Levels.Controls.Add(this.Label_Other);
            this.GB_Levels.Controls.Add(this.TB_Other);
            this.GB_Levels.Controls.Add(this.Label_Structure);
            this.GB_Levels.Controls.Add(this.TB_Structure);
            this.GB_Levels.Controls.Add(this.Label_Nozzle);
            this.GB_Levels.Controls.Add(this.TB_Nozzle);
            this.GB_Levels.Controls.Add(this.Label_Pipe);
            this.GB_Levels.Controls.Add(this.TB_Pipe);
            this.GB_Levels.Location = new System.Drawing.Point(176, 8);
            this.GB_Levels.Name = "GB_Levels";
            this.GB_Levels.Size = new System.Drawing.Size(126, 136);
            this.GB_Levels.TabIndex = 1;
            this.GB_Levels.TabStop = false;
            this.GB_Levels.Text = "图形级别";
            // 
            // Label_Other
            // 
            this.Label_Other.AutoSize = true;
            this.Label_Other.Location = new System.Drawing.Point(10, 104);
            this.Label_Other.Name = "Label_Other";
            this.Label_Other.Size = new System.Drawing.Size(29, 12);
            this.Label_Other.TabIndex = 8;
            this.Label_Other.Text = "其他";
            // 
            // Label_Structure
            // 
            this.Label_Structure.AutoSize = true;
            this.Label_Structure.Location = new System.Drawing.Point(10, 78);
            this.Label_Structure.Name = "Label_Structure";
            this.Label_Structure.Size = new System.Drawing.Size(29, 12);
            this.Label_Structure.TabIndex = 6;
            this.Label_Structure.Text = "结构";
            // 
            // Label_Nozzle
            // 
            this.Label_Nozzle.AutoSize = true;
            this.Label_Nozzle.Location = new System.Drawing.Point(10, 52);
            this.Label_Nozzle.Name = "Label_Nozzle";
            this.Label_Nozzle.Size = new System.Drawing.Size(29, 12);
            this.Label_Nozzle.TabIndex = 4;
            this.Label_Nozzle.Text = "管嘴";
            // 
            // Label_Pipe
            // 
            this.Label_Pipe.AutoSize = true;
            this.Label_Pipe.Location = new System.Drawing.Point(10, 26);
            this.Label_Pipe.Name = "Label_Pipe";
            this.Label_Pipe.Size = new System.Drawing.Size(29, 12);
            this.Label_Pipe.TabIndex = 2;
            this.Label_Pipe.Text = "管道";
            // 
            // GB_Obstructions
            // 
            this.GB_Obstructions.Controls.Add(this.CKB_HardObstruction);
            this.GB_Obstructions.Controls.Add(this.CKB_SoftObstruction);
            this.GB_Obstructions.Controls.Add(this.CKB_NoObstruction);
            this.GB_Obstructions.Location = new System.Drawing.Point(6, 8);
            this.GB_Obstructions.Name = "GB_Obstructions";
            this.GB_Obstructions.Size = new System.Drawing.Size(164, 70);
            this.GB_Obstructions.TabIndex = 1;
            this.GB_Obstructions.TabStop = false;
            this.GB_Obstructions.Text = "占有特性";
            // 
            // CKB_HardObstruction
            // 
            this.CKB_HardObstruction.AutoSize = true;
            this.CKB_HardObstruction.Location = new System.Drawing.Point(6, 42);
            this.CKB_HardObstruction.Name = "CKB_HardObstruction";
            this.CKB_HardObstruction.Size = new System.Drawing.Size(60, 16);
            this.CKB_HardObstruction.TabIndex = 2;
            this.CKB_HardObstruction.Text = "硬占有";
            this.CKB_HardObstruction.UseVisualStyleBackColor = true;
            // 
            // CKB_SoftObstruction
            // 
            this.CKB_SoftObstruction.AutoSize = true;
            this.CKB_SoftObstruction.Location = new System.Drawing.Point(81, 20);
            this.CKB_SoftObstruction.Name = "CKB_SoftObstruction";
            this.CKB_SoftObstruction.Size = new System.Drawing.Size(60, 16);
            this.CKB_SoftObstruction.TabIndex = 1;
            this.CKB_SoftObstruction.Text = "软占有";
            this.CKB_SoftObstruction.UseVisualStyleBackColor = true;
            // 
            // CKB_NoObstruction
            // 
            this.CKB_NoObstruction.AutoSize = true;
            this.CKB_NoObstruction.Location = new System.Drawing.Point(6, 20);
            this.CKB_NoObstruction.Name = "CKB_NoObstruction";
            this.CKB_NoObstruction.Size = new System.Drawing.Size(60, 16);
            this.CKB_NoObstruction.TabIndex = 0;
            this.CKB_NoObstruction.Text = "不占有";
            this.CKB_NoObstruction.UseVisualStyleBackColor = true;
            //
            // TP_Piping
            // 
            this.TP_Piping.Controls.Add(this.GB_RealModel);
            this.TP_Piping.Controls.Add(this.GB_Modes);
            this.TP_Piping.Controls.Add(this.GB_Ppoints);
            this.TP_Piping.Location = new System.Drawing.Point(4, 21);
            this.TP_Piping.Name = "TP_Piping";
            this.TP_Piping.Padding = new System.Windows.Forms.Padding(3);
            this.TP_Piping.Size = new System.Drawing.Size(360, 188);
            this.TP_Piping.TabIndex = 1;
            this.TP_Piping.Text = "管道";
            this.TP_Piping.UseVisualStyleBackColor = true;
            // 
            // GB_RealModel
            // 
            this.GB_RealModel.Controls.Add(this.checkBox_Steel);
            this.GB_RealModel.Controls.Add(this.CKB_RealModel);
            this.GB_RealModel.Location = new System.Drawing.Point(187, 6);
            this.GB_RealModel.Name = "GB_RealModel";
            this.GB_RealModel.Size = new System.Drawing.Size(164, 71);
            this.GB_RealModel.TabIndex = 2;
            this.GB_RealModel.TabStop = false;
            this.GB_RealModel.Text = "可视化模型";
            // 
            // CKB_RealModel
            // 
            this.CKB_RealModel.AutoSize = true;
            this.CKB_RealModel.Location = new System.Drawing.Point(6, 20);
            this.CKB_RealModel.Name = "CKB_RealModel";
            this.CKB_RealModel.Size = new System.Drawing.Size(96, 16);
            this.CKB_RealModel.TabIndex = 0;
            this.CKB_RealModel.Text = "合并正负实体";
            this.CKB_RealModel.UseVisualStyleBackColor = true;
            // 
            // GB_Modes
            // 
            this.GB_Modes.Controls.Add(this.CKB_Tube);
            this.GB_Modes.Controls.Add(this.CKB_CenterLine);
            this.GB_Modes.Location = new System.Drawing.Point(6, 6);
            this.GB_Modes.Name = "GB_Modes";
            this.GB_Modes.Size = new System.Drawing.Size(164, 50);
            this.GB_Modes.TabIndex = 0;
            this.GB_Modes.TabStop = false;
            this.GB_Modes.Text = "模式";
            // 
            // CKB_Tube
            // 
            this.CKB_Tube.AutoSize = true;
            this.CKB_Tube.Location = new System.Drawing.Point(81, 20);
            this.CKB_Tube.Name = "CKB_Tube";
            this.CKB_Tube.Size = new System.Drawing.Size(48, 16);
            this.CKB_Tube.TabIndex = 1;
            this.CKB_Tube.Text = "实体";
            this.CKB_Tube.UseVisualStyleBackColor = true;
            // 
            // CKB_CenterLine
            // 
            this.CKB_CenterLine.AutoSize = true;
            this.CKB_CenterLine.Location = new System.Drawing.Point(6, 20);
            this.CKB_CenterLine.Name = "CKB_CenterLine";
            this.CKB_CenterLine.Size = new System.Drawing.Size(60, 16);
            this.CKB_CenterLine.TabIndex = 0;
            this.CKB_CenterLine.Text = "中心线";
            this.CKB_CenterLine.UseVisualStyleBackColor = true;
            // 
            // GB_Ppoints
            // 
            this.GB_Ppoints.Controls.Add(this.TB_PpointsLength);
            this.GB_Ppoints.Controls.Add(this.Label_PpointsLength);
            this.GB_Ppoints.Controls.Add(this.CKB_ShowPpointsNumbers);
            this.GB_Ppoints.Controls.Add(this.CKB_ShowPpoints);
            this.GB_Ppoints.Location = new System.Drawing.Point(6, 62);
            this.GB_Ppoints.Name = "GB_Ppoints";
            this.GB_Ppoints.Size = new System.Drawing.Size(164, 80);
            this.GB_Ppoints.TabIndex = 3;
            this.GB_Ppoints.TabStop = false;
            this.GB_Ppoints.Text = "关键点";
            // 
            // Label_PpointsLength
            // 
            this.Label_PpointsLength.AutoSize = true;
            this.Label_PpointsLength.Location = new System.Drawing.Point(6, 47);
            this.Label_PpointsLength.Name = "Label_PpointsLength";
            this.Label_PpointsLength.Size = new System.Drawing.Size(29, 12);
            this.Label_PpointsLength.TabIndex = 2;
            this.Label_PpointsLength.Text = "长度";
            // 
            // CKB_ShowPpointsNumbers
            // 
            this.CKB_ShowPpointsNumbers.AutoSize = true;
            this.CKB_ShowPpointsNumbers.Location = new System.Drawing.Point(81, 20);
            this.CKB_ShowPpointsNumbers.Name = "CKB_ShowPpointsNumbers";
            this.CKB_ShowPpointsNumbers.Size = new System.Drawing.Size(48, 16);
            this.CKB_ShowPpointsNumbers.TabIndex = 1;
            this.CKB_ShowPpointsNumbers.Text = "编号";
            this.CKB_ShowPpointsNumbers.UseVisualStyleBackColor = true;
            // 
            // CKB_ShowPpoints
            // 
            this.CKB_ShowPpoints.AutoSize = true;
            this.CKB_ShowPpoints.Location = new System.Drawing.Point(6, 20);
            this.CKB_ShowPpoints.Name = "CKB_ShowPpoints";
            this.CKB_ShowPpoints.Size = new System.Drawing.Size(48, 16);
            this.CKB_ShowPpoints.TabIndex = 0;
            this.CKB_ShowPpoints.Text = "显示";
            this.CKB_ShowPpoints.UseVisualStyleBackColor = true;
            // 
            // BTN_OK
            // 
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.Location = new System.Drawing.Point(122, 231);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.Size = new System.Drawing.Size(75, 23);
            this.BTN_OK.TabIndex = 1;
            this.BTN_OK.Text = "确定";
            this.BTN_OK.UseVisualStyleBackColor = true;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Cancel.Location = new System.Drawing.Point(203, 231);
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.Size = new System.Drawing.Size(75, 23);
            this.BTN_Cancel.TabIndex = 2;
            this.BTN_Cancel.Text = "取消";
            this.BTN_Cancel.UseVisualStyleBackColor = true;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_Apply
            // 
            this.BTN_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Apply.Location = new System.Drawing.Point(284, 231);
            this.BTN_Apply.Name = "BTN_Apply";
            this.BTN_Apply.Size = new System.Drawing.Size(75, 23);
            this.BTN_Apply.TabIndex = 3;
            this.BTN_Apply.Text = "应用";
            this.BTN_Apply.UseVisualStyleBackColor = true;
            this.BTN_Apply.Click += new System.EventHandler(this.BTN_Apply_Click);
            // 
            // TB_Other
            // 
            this.TB_Other.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_Other.Location = new System.Drawing.Point(45, 101);
            this.TB_Other.MaxValue = 2147483647;
            this.TB_Other.MinValue = -2147483648;
            this.TB_Other.Name = "TB_Other";
            this.TB_Other.ShowError = false;
            this.TB_Other.Size = new System.Drawing.Size(68, 21);
            this.TB_Other.TabIndex = 7;
            this.TB_Other.Text = "0";
            this.TB_Other.Value = 0;
            // 
            // TB_Structure
            // 
            this.TB_Structure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_Structure.Location = new System.Drawing.Point(45, 75);
            this.TB_Structure.MaxValue = 2147483647;
            this.TB_Structure.MinValue = -2147483648;
            this.TB_Structure.Name = "TB_Structure";
            this.TB_Structure.ShowError = false;
            this.TB_Structure.Size = new System.Drawing.Size(68, 21);
            this.TB_Structure.TabIndex = 5;
            this.TB_Structure.Text = "0";
            this.TB_Structure.Value = 0;
            // 
            // TB_Nozzle
            // 
            this.TB_Nozzle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_Nozzle.Location = new System.Drawing.Point(45, 49);
            this.TB_Nozzle.MaxValue = 2147483647;
            this.TB_Nozzle.MinValue = -2147483648;
            this.TB_Nozzle.Name = "TB_Nozzle";
            this.TB_Nozzle.ShowError = false;
            this.TB_Nozzle.Size = new System.Drawing.Size(68, 21);
            this.TB_Nozzle.TabIndex = 3;
            this.TB_Nozzle.Text = "0";
            this.TB_Nozzle.Value = 0;
            // 
            // TB_Pipe
            // 
            this.TB_Pipe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_Pipe.Location = new System.Drawing.Point(45, 23);
            this.TB_Pipe.MaxValue = 2147483647;
            this.TB_Pipe.MinValue = -2147483648;
            this.TB_Pipe.Name = "TB_Pipe";
            this.TB_Pipe.ShowError = false;
            this.TB_Pipe.Size = new System.Drawing.Size(68, 21);
            this.TB_Pipe.TabIndex = 1;
            this.TB_Pipe.Text = "0";
            this.TB_Pipe.Value = 0;
            // 
            // TB_PpointsLength
            // 
            this.TB_PpointsLength.Location = new System.Drawing.Point(58, 44);
            this.TB_PpointsLength.MaxValue = 1.7976931348623157E+308;
            this.TB_PpointsLength.MinValue = -1.7976931348623157E+308;
            this.TB_PpointsLength.Name = "TB_PpointsLength";
            this.TB_PpointsLength.ShowError = false;
            this.TB_PpointsLength.Size = new System.Drawing.Size(100, 21);
            this.TB_PpointsLength.TabIndex = 3;
            this.TB_PpointsLength.Text = "0";
            this.TB_PpointsLength.Value = 0;
            // 
            // checkBox_Steel
            // 
            this.checkBox_Steel.AutoSize = true;
            this.checkBox_Steel.Location = new System.Drawing.Point(6, 42);
            this.checkBox_Steel.Name = "checkBox_Steel";
            this.checkBox_Steel.Size = new System.Drawing.Size(96, 16);
            this.checkBox_Steel.TabIndex = 4;
            this.checkBox_Steel.Text = "型钢显示为线";
            this.checkBox_Steel.UseVisualStyleBackColor = true;
            // 
            // Form_ModelRepresentation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 266);
            this.Controls.Add(this.BTN_Apply);
            this.Controls.Add(this.BTN_Cancel);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.TC_Settings);
            this.Name = "Form_ModelRepresentation";
            this.Text = "模型表示";
            this.TC_Settings.ResumeLayout(false);
            this.TP_GraphicRepresentation.ResumeLayout(false);
            this.GB_PositiveNegative.ResumeLayout(false);
            this.GB_PositiveNegative.PerformLayout();
            this.GB_Levels.ResumeLayout(false);
            this.GB_Levels.PerformLayout();
            this.GB_Obstructions.ResumeLayout(false);
            this.GB_Obstructions.PerformLayout();
            this.TP_Piping.ResumeLayout(false);
            this.GB_RealModel.ResumeLayout(false);
            this.GB_RealModel.PerformLayout();
            this.GB_Modes.ResumeLayout(false);
            this.GB_Modes.PerformLayout();
            this.GB_Ppoints.ResumeLayout(false);
            this.GB_Ppoints.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The dialog shows the live settings as soon as it is constructed, so opening it twice
        /// gives the same values unless Apply ran in between.
        /// </summary>
        public Form_ModelRepresentation()
        {
            InitializeComponent();
            // This must follow InitializeComponent, or every control referenced here would still
            // be null.
            InitializeModelRepresentationPage();
        }

        //模型表示
        private void InitializeModelRepresentationPage()
        {
            // Every value comes from the shared current-settings object, and Apply writes back to
            // the same object.
            GSRepresentation GR = GraphicsSettings.CurrentGraphicsSettings.Representation;
            CKB_CenterLine.Checked = GR.CentreLine;
            CKB_Tube.Checked = GR.Tube;
            CKB_NoObstruction.Checked = GR.NoObstruction;
            CKB_SoftObstruction.Checked = GR.SoftObstruction;
            CKB_HardObstruction.Checked = GR.HardObstruction;
            CKB_Positive.Checked = GR.Positive;
            CKB_Negative.Checked = GR.Negative;
            TB_Pipe.Value = GR.LevelPipe;
            TB_Nozzle.Value = GR.LevelNozzle;
            TB_Structure.Value = GR.LevelStructure;
            TB_Other.Value = GR.LevelOthers;
            //中心线和关键点
            GSPlinesAndPpoints GL = GraphicsSettings.CurrentGraphicsSettings.PlinesAndPpoints;
            CKB_ShowPpoints.Checked = GL.PpointsDisplay;
            CKB_ShowPpointsNumbers.Checked = GL.PpointsNumbers;
            TB_PpointsLength.Value = GL.PpointsLength;
            //管道
            Pelretec.Graphics.CADExtensions.DatabaseServices.Piping PipingC = GraphicsSettings.CurrentGraphicsSettings.ForPiping;
            // Checked means negative solids are shown as positive ones.
            CKB_RealModel.Checked = PipingC.ShowNegtiveAsPositive;
            //型钢
            GSSteelwork GST = GraphicsSettings.CurrentGraphicsSettings.Steelwork;
            checkBox_Steel.Checked = GST.ShowAsLine;
        }
        /// <summary>
        /// 点击确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // The same sender and event arguments are passed on, so AfterApply handlers run before
            // the form closes.
            BTN_Apply_Click(sender, e);
            this.Close();
        }
        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
            // Only the changes made since the last Apply are discarded, because earlier Apply
            // clicks have already written the shared settings.
            this.Close();
        }
        /// <summary>
        /// 点击应用按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_Apply_Click(object sender, EventArgs e)
        {
            //模型表示
            GSRepresentation GR = GraphicsSettings.CurrentGraphicsSettings.Representation;
            GR.CentreLine = CKB_CenterLine.Checked;
            GR.Tube = CKB_Tube.Checked;
            GR.NoObstruction = CKB_NoObstruction.Checked;
            GR.SoftObstruction = CKB_SoftObstruction.Checked;
            GR.HardObstruction = CKB_HardObstruction.Checked;
            GR.Positive = CKB_Positive.Checked;
            GR.Negative = CKB_Negative.Checked;
            GR.LevelPipe = TB_Pipe.Value;
            GR.LevelNozzle = TB_Nozzle.Value;
            GR.LevelStructure = TB_Structure.Value;
            GR.LevelOthers = TB_Other.Value;

            //型钢
            GSSteelwork GST = GraphicsSettings.CurrentGraphicsSettings.Steelwork;
            GST.ShowAsLine = checkBox_Steel.Checked;
            //中心线和关键点
            GSPlinesAndPpoints GL = GraphicsSettings.CurrentGraphicsSettings.PlinesAndPpoints;
            GL.PpointsDisplay = CKB_ShowPpoints.Checked;
            GL.PpointsNumbers = CKB_ShowPpointsNumbers.Checked;
            GL.PpointsLength = TB_PpointsLength.Value;
            //管道
            Pelretec.Graphics.CADExtensions.DatabaseServices.Piping PipingC = GraphicsSettings.CurrentGraphicsSettings.ForPiping;
            PipingC.ShowNegtiveAsPositive = CKB_RealModel.Checked;

            // The event is raised only after all four groups have been written, so handlers never
            // see a half-updated state.
            OnAfterApply(e);
       }

        /// <summary>
        /// This is the backing delegate for the custom add and remove accessors below, and it is
        /// null while no handler is subscribed.
        /// </summary>
        private EventHandler m_AfterApply;
        public event EventHandler AfterApply
        {
            add
            {
                // Adding the same handler twice registers it twice, and it then runs twice per
                // Apply.
                m_AfterApply += value;
            }
            remove
            {
                // RemoveAll strips every occurrence of the handler. A handler added twice is
                // therefore fully removed by a single unsubscribe, whereas a default event would
                // remove only one copy.
                m_AfterApply = (EventHandler)Delegate.RemoveAll(m_AfterApply,value);
            }
        }
        private void OnAfterApply(EventArgs e)
        {
            if (m_AfterApply != null)
            {
                // DynamicInvoke calls the handlers in subscription order with this form as the
                // sender. An exception from any handler comes back wrapped in
                // TargetInvocationException and stops the handlers after it.
                m_AfterApply.DynamicInvoke(new object[] { this, e });
            }
        }
   }
}
