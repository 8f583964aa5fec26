namespace Pelretec.Design.DesignClashDetection
{
    partial class Form_ClashDetection
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ClashDetection));
            this.TC_ClashDetection = new System.Windows.Forms.TabControl();
            this.TP_Rules = new System.Windows.Forms.TabPage();
            this.GB_DetectionMethod = new System.Windows.Forms.GroupBox();
            this.CKB_CheckObstructionBoxOnly = new System.Windows.Forms.CheckBox();
            this.GB_ClashType = new System.Windows.Forms.GroupBox();
            this.CKB_CheckHardClashing = new System.Windows.Forms.CheckBox();
            this.CKB_CheckSoftClashing = new System.Windows.Forms.CheckBox();
            this.GB_CheckWithinElementTypeList = new System.Windows.Forms.GroupBox();
            this.CLB_CheckWithinElementTypeList = new System.Windows.Forms.CheckedListBox();
            this.TP_Domain = new System.Windows.Forms.TabPage();
            this.GB_SpatialLimit = new System.Windows.Forms.GroupBox();
            this.CKB_Size = new System.Windows.Forms.CheckBox();
            this.CKB_Corner = new System.Windows.Forms.CheckBox();
            this.TB_SpatialLimit6 = new System.Windows.Forms.DoubleTextBox();
            this.Label_SpatialLimit6 = new System.Windows.Forms.Label();
            this.TB_SpatialLimit5 = new System.Windows.Forms.DoubleTextBox();
            this.Label_SpatialLimit5 = new System.Windows.Forms.Label();
            this.TB_SpatialLimit4 = new System.Windows.Forms.DoubleTextBox();
            this.Label_SpatialLimit4 = new System.Windows.Forms.Label();
            this.TB_SpatialLimit3 = new System.Windows.Forms.DoubleTextBox();
            this.Label_SpatialLimit3 = new System.Windows.Forms.Label();
            this.TB_SpatialLimit2 = new System.Windows.Forms.DoubleTextBox();
            this.Label_SpatialLimit2 = new System.Windows.Forms.Label();
            this.TB_SpatialLimit1 = new System.Windows.Forms.DoubleTextBox();
            this.Label_SpatialLimit1 = new System.Windows.Forms.Label();
            this.GB_SuperElementDomain = new System.Windows.Forms.GroupBox();
            this.TV_SuperElementDomain = new Pelretec.Forms.ElementTreeView();
            this.TP_Result = new System.Windows.Forms.TabPage();
            this.GB_SelectedClashingRecords = new System.Windows.Forms.GroupBox();
            this.CKB_WalkToSelectedClashingRecords = new System.Windows.Forms.CheckBox();
            this.CKB_ShowSelectedClashingRecordsOnly = new System.Windows.Forms.CheckBox();
            this.GB_ShowGraphics = new System.Windows.Forms.GroupBox();
            this.CKB_ShowNonClashingElements = new System.Windows.Forms.CheckBox();
            this.CKB_ShowClashingElements = new System.Windows.Forms.CheckBox();
            this.GB_Colors = new System.Windows.Forms.GroupBox();
            this.BTN_HighlightedColorForThatClashingElement = new System.Windows.Forms.Button();
            this.BTN_HighlightedColorForThisClashingElement = new System.Windows.Forms.Button();
            this.BTN_ColorForClashing = new System.Windows.Forms.Button();
            this.RTB_Result = new System.Windows.Forms.RichTextBox();
            this.LV_ClashingTable = new System.Windows.Forms.ListView();
            this.BTN_Run = new System.Windows.Forms.Button();
            this.BTN_Quit = new System.Windows.Forms.Button();
            this.TC_ClashDetection.SuspendLayout();
            this.TP_Rules.SuspendLayout();
            this.GB_DetectionMethod.SuspendLayout();
            this.GB_ClashType.SuspendLayout();
            this.GB_CheckWithinElementTypeList.SuspendLayout();
            this.TP_Domain.SuspendLayout();
            this.GB_SpatialLimit.SuspendLayout();
            this.GB_SuperElementDomain.SuspendLayout();
            this.TP_Result.SuspendLayout();
            this.GB_SelectedClashingRecords.SuspendLayout();
            this.GB_ShowGraphics.SuspendLayout();
            this.GB_Colors.SuspendLayout();
            this.SuspendLayout();
            // 
            // TC_ClashDetection
            // 
            this.TC_ClashDetection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TC_ClashDetection.Controls.Add(this.TP_Rules);
            this.TC_ClashDetection.Controls.Add(this.TP_Domain);
            this.TC_ClashDetection.Controls.Add(this.TP_Result);
            this.TC_ClashDetection.Location = new System.Drawing.Point(12, 12);
            this.TC_ClashDetection.Name = "TC_ClashDetection";
            this.TC_ClashDetection.SelectedIndex = 0;
            this.TC_ClashDetection.Size = new System.Drawing.Size(448, 313);
            this.TC_ClashDetection.TabIndex = 2;
            // 
            // TP_Rules
            // 
            this.TP_Rules.Controls.Add(this.GB_DetectionMethod);
            this.TP_Rules.Controls.Add(this.GB_ClashType);
            this.TP_Rules.Controls.Add(this.GB_CheckWithinElementTypeList);
            this.TP_Rules.Location = new System.Drawing.Point(4, 21);
            this.TP_Rules.Name = "TP_Rules";
            this.TP_Rules.Padding = new System.Windows.Forms.Padding(3);
            this.TP_Rules.Size = new System.Drawing.Size(440, 288);
            this.TP_Rules.TabIndex = 0;
            this.TP_Rules.Text = "规则";
            this.TP_Rules.UseVisualStyleBackColor = true;
            // 
            // GB_DetectionMethod
            // 
            this.GB_DetectionMethod.Controls.Add(this.CKB_CheckObstructionBoxOnly);
            this.GB_DetectionMethod.Location = new System.Drawing.Point(244, 92);
            this.GB_DetectionMethod.Name = "GB_DetectionMethod";
            this.GB_DetectionMethod.Size = new System.Drawing.Size(190, 54);
            this.GB_DetectionMethod.TabIndex = 5;
            this.GB_DetectionMethod.TabStop = false;
            this.GB_DetectionMethod.Text = "检测方法";
            // 
            // CKB_CheckObstructionBoxOnly
            // 
            this.CKB_CheckObstructionBoxOnly.AutoSize = true;
            this.CKB_CheckObstructionBoxOnly.Location = new System.Drawing.Point(6, 20);
            this.CKB_CheckObstructionBoxOnly.Name = "CKB_DetectionMethod";
            this.CKB_CheckObstructionBoxOnly.Size = new System.Drawing.Size(72, 16);
            this.CKB_CheckObstructionBoxOnly.TabIndex = 2;
            this.CKB_CheckObstructionBoxOnly.Text = "仅包围盒";
            this.CKB_CheckObstructionBoxOnly.UseVisualStyleBackColor = true;
            // 
            // GB_ClashType
            // 
            this.GB_ClashType.Controls.Add(this.CKB_CheckHardClashing);
            this.GB_ClashType.Controls.Add(this.CKB_CheckSoftClashing);
            this.GB_ClashType.Location = new System.Drawing.Point(244, 6);
            this.GB_ClashType.Name = "GB_ClashType";
            this.GB_ClashType.Size = new System.Drawing.Size(190, 69);
            this.GB_ClashType.TabIndex = 4;
            this.GB_ClashType.TabStop = false;
            this.GB_ClashType.Text = "碰撞类型";
            // 
            // CKB_CheckHardClashing
            // 
            this.CKB_CheckHardClashing.AutoSize = true;
            this.CKB_CheckHardClashing.Location = new System.Drawing.Point(6, 20);
            this.CKB_CheckHardClashing.Name = "CKB_HardClash";
            this.CKB_CheckHardClashing.Size = new System.Drawing.Size(60, 16);
            this.CKB_CheckHardClashing.TabIndex = 2;
            this.CKB_CheckHardClashing.Text = "硬碰撞";
            this.CKB_CheckHardClashing.UseVisualStyleBackColor = true;
            // 
            // CKB_CheckSoftClashing
            // 
            this.CKB_CheckSoftClashing.AutoSize = true;
            this.CKB_CheckSoftClashing.Location = new System.Drawing.Point(6, 42);
            this.CKB_CheckSoftClashing.Name = "CKB_SoftClash";
            this.CKB_CheckSoftClashing.Size = new System.Drawing.Size(60, 16);
            this.CKB_CheckSoftClashing.TabIndex = 3;
            this.CKB_CheckSoftClashing.Text = "软碰撞";
            this.CKB_CheckSoftClashing.UseVisualStyleBackColor = true;
            // 
            // GB_CheckWithinElementTypeList
            // 
            this.GB_CheckWithinElementTypeList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.GB_CheckWithinElementTypeList.Controls.Add(this.CLB_CheckWithinElementTypeList);
            this.GB_CheckWithinElementTypeList.Location = new System.Drawing.Point(6, 6);
            this.GB_CheckWithinElementTypeList.Name = "GB_CheckWithinElementTypeList";
            this.GB_CheckWithinElementTypeList.Size = new System.Drawing.Size(232, 276);
            this.GB_CheckWithinElementTypeList.TabIndex = 1;
            this.GB_CheckWithinElementTypeList.TabStop = false;
            this.GB_CheckWithinElementTypeList.Text = "内部检查碰撞的元素类型";
            // 
            // CLB_CheckWithinElementTypeList
            // 
            this.CLB_CheckWithinElementTypeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CLB_CheckWithinElementTypeList.FormattingEnabled = true;
            this.CLB_CheckWithinElementTypeList.Location = new System.Drawing.Point(6, 20);
            this.CLB_CheckWithinElementTypeList.Name = "CLB_CheckWithinElementTypeList";
            this.CLB_CheckWithinElementTypeList.Size = new System.Drawing.Size(220, 244);
            this.CLB_CheckWithinElementTypeList.TabIndex = 0;
            // 
            // TP_Domain
            // 
            this.TP_Domain.Controls.Add(this.GB_SpatialLimit);
            this.TP_Domain.Controls.Add(this.GB_SuperElementDomain);
            this.TP_Domain.Location = new System.Drawing.Point(4, 21);
            this.TP_Domain.Name = "TP_Domain";
            this.TP_Domain.Padding = new System.Windows.Forms.Padding(3);
            this.TP_Domain.Size = new System.Drawing.Size(440, 288);
            this.TP_Domain.TabIndex = 1;
            this.TP_Domain.Text = "范围";
            this.TP_Domain.UseVisualStyleBackColor = true;
            // 
            // GB_SpatialLimit
            // 
            this.GB_SpatialLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GB_SpatialLimit.Controls.Add(this.CKB_Size);
            this.GB_SpatialLimit.Controls.Add(this.CKB_Corner);
            this.GB_SpatialLimit.Controls.Add(this.TB_SpatialLimit6);
            this.GB_SpatialLimit.Controls.Add(this.Label_SpatialLimit6);
            this.GB_SpatialLimit.Controls.Add(this.TB_SpatialLimit5);
            this.GB_SpatialLimit.Controls.Add(this.Label_SpatialLimit5);
            this.GB_SpatialLimit.Controls.Add(this.TB_SpatialLimit4);
            this.GB_SpatialLimit.Controls.Add(this.Label_SpatialLimit4);
            this.GB_SpatialLimit.Controls.Add(this.TB_SpatialLimit3);
            this.GB_SpatialLimit.Controls.Add(this.Label_SpatialLimit3);
            this.GB_SpatialLimit.Controls.Add(this.TB_SpatialLimit2);
            this.GB_SpatialLimit.Controls.Add(this.Label_SpatialLimit2);
            this.GB_SpatialLimit.Controls.Add(this.TB_SpatialLimit1);
            this.GB_SpatialLimit.Controls.Add(this.Label_SpatialLimit1);
            this.GB_SpatialLimit.Location = new System.Drawing.Point(274, 6);
            this.GB_SpatialLimit.Name = "GB_SpatialLimit";
            this.GB_SpatialLimit.Size = new System.Drawing.Size(160, 205);
            this.GB_SpatialLimit.TabIndex = 5;
            this.GB_SpatialLimit.TabStop = false;
            this.GB_SpatialLimit.Text = "空间约束";
            // 
            // CKB_Size
            // 
            this.CKB_Size.AutoSize = true;
            this.CKB_Size.Location = new System.Drawing.Point(77, 20);
            this.CKB_Size.Name = "CKB_Size";
            this.CKB_Size.Size = new System.Drawing.Size(48, 16);
            this.CKB_Size.TabIndex = 15;
            this.CKB_Size.Text = "尺寸";
            this.CKB_Size.UseVisualStyleBackColor = true;
            // 
            // CKB_Corner
            // 
            this.CKB_Corner.AutoSize = true;
            this.CKB_Corner.Location = new System.Drawing.Point(6, 20);
            this.CKB_Corner.Name = "CKB_Corner";
            this.CKB_Corner.Size = new System.Drawing.Size(48, 16);
            this.CKB_Corner.TabIndex = 14;
            this.CKB_Corner.Text = "角点";
            this.CKB_Corner.UseVisualStyleBackColor = true;
            // 
            // TB_SpatialLimit6
            // 
            this.TB_SpatialLimit6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_SpatialLimit6.Location = new System.Drawing.Point(77, 168);
            this.TB_SpatialLimit6.MaxValue = double.MaxValue;
            this.TB_SpatialLimit6.MinValue = double.MinValue;
            this.TB_SpatialLimit6.Name = "TB_SpatialLimit6";
            this.TB_SpatialLimit6.ShowError = false;
            this.TB_SpatialLimit6.Size = new System.Drawing.Size(75, 21);
            this.TB_SpatialLimit6.TabIndex = 13;
            this.TB_SpatialLimit6.Text = "0";
            this.TB_SpatialLimit6.Value = 0D;
            // 
            // Label_SpatialLimit6
            // 
            this.Label_SpatialLimit6.AutoSize = true;
            this.Label_SpatialLimit6.Location = new System.Drawing.Point(6, 171);
            this.Label_SpatialLimit6.Name = "Label_SpatialLimit6";
            this.Label_SpatialLimit6.Size = new System.Drawing.Size(65, 12);
            this.Label_SpatialLimit6.TabIndex = 12;
            this.Label_SpatialLimit6.Text = "第二角点 Z";
            // 
            // TB_SpatialLimit5
            // 
            this.TB_SpatialLimit5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_SpatialLimit5.Location = new System.Drawing.Point(77, 144);
            this.TB_SpatialLimit5.MaxValue = double.MaxValue;
            this.TB_SpatialLimit5.MinValue = double.MinValue;
            this.TB_SpatialLimit5.Name = "TB_SpatialLimit5";
            this.TB_SpatialLimit5.ShowError = false;
            this.TB_SpatialLimit5.Size = new System.Drawing.Size(75, 21);
            this.TB_SpatialLimit5.TabIndex = 11;
            this.TB_SpatialLimit5.Text = "0";
            this.TB_SpatialLimit5.Value = 0D;
            // 
            // Label_SpatialLimit5
            // 
            this.Label_SpatialLimit5.AutoSize = true;
            this.Label_SpatialLimit5.Location = new System.Drawing.Point(6, 147);
            this.Label_SpatialLimit5.Name = "Label_SpatialLimit5";
            this.Label_SpatialLimit5.Size = new System.Drawing.Size(65, 12);
            this.Label_SpatialLimit5.TabIndex = 10;
            this.Label_SpatialLimit5.Text = "第二角点 Y";
            // 
            // TB_SpatialLimit4
            // 
            this.TB_SpatialLimit4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_SpatialLimit4.Location = new System.Drawing.Point(77, 120);
            this.TB_SpatialLimit4.MaxValue = double.MaxValue;
            this.TB_SpatialLimit4.MinValue = double.MinValue;
            this.TB_SpatialLimit4.Name = "TB_SpatialLimit4";
            this.TB_SpatialLimit4.ShowError = false;
            this.TB_SpatialLimit4.Size = new System.Drawing.Size(75, 21);
            this.TB_SpatialLimit4.TabIndex = 9;
            this.TB_SpatialLimit4.Text = "0";
            this.TB_SpatialLimit4.Value = 0D;
            // 
            // Label_SpatialLimit4
            // 
            this.Label_SpatialLimit4.AutoSize = true;
            this.Label_SpatialLimit4.Location = new System.Drawing.Point(6, 123);
            this.Label_SpatialLimit4.Name = "Label_SpatialLimit4";
            this.Label_SpatialLimit4.Size = new System.Drawing.Size(65, 12);
            this.Label_SpatialLimit4.TabIndex = 8;
            this.Label_SpatialLimit4.Text = "第二角点 X";
            // 
            // TB_SpatialLimit3
            // 
            this.TB_SpatialLimit3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_SpatialLimit3.Location = new System.Drawing.Point(77, 96);
            this.TB_SpatialLimit3.MaxValue = double.MaxValue;
            this.TB_SpatialLimit3.MinValue = double.MinValue;
            this.TB_SpatialLimit3.Name = "TB_SpatialLimit3";
            this.TB_SpatialLimit3.ShowError = false;
            this.TB_SpatialLimit3.Size = new System.Drawing.Size(75, 21);
            this.TB_SpatialLimit3.TabIndex = 7;
            this.TB_SpatialLimit3.Text = "0";
            this.TB_SpatialLimit3.Value = 0D;
            // 
            // Label_SpatialLimit3
            // 
            this.Label_SpatialLimit3.AutoSize = true;
            this.Label_SpatialLimit3.Location = new System.Drawing.Point(6, 99);
            this.Label_SpatialLimit3.Name = "Label_SpatialLimit3";
            this.Label_SpatialLimit3.Size = new System.Drawing.Size(65, 12);
            this.Label_SpatialLimit3.TabIndex = 6;
            this.Label_SpatialLimit3.Text = "第一角点 Z";
            // 
            // TB_SpatialLimit2
            // 
            this.TB_SpatialLimit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_SpatialLimit2.Location = new System.Drawing.Point(77, 72);
            this.TB_SpatialLimit2.MaxValue = double.MaxValue;
            this.TB_SpatialLimit2.MinValue = double.MinValue;
            this.TB_SpatialLimit2.Name = "TB_SpatialLimit2";
            this.TB_SpatialLimit2.ShowError = false;
            this.TB_SpatialLimit2.Size = new System.Drawing.Size(75, 21);
            this.TB_SpatialLimit2.TabIndex = 5;
            this.TB_SpatialLimit2.Text = "0";
            this.TB_SpatialLimit2.Value = 0D;
            // 
            // Label_SpatialLimit2
            // 
            this.Label_SpatialLimit2.AutoSize = true;
            this.Label_SpatialLimit2.Location = new System.Drawing.Point(6, 75);
            this.Label_SpatialLimit2.Name = "Label_SpatialLimit2";
            this.Label_SpatialLimit2.Size = new System.Drawing.Size(65, 12);
            this.Label_SpatialLimit2.TabIndex = 4;
            this.Label_SpatialLimit2.Text = "第一角点 Y";
            // 
            // TB_SpatialLimit1
            // 
            this.TB_SpatialLimit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_SpatialLimit1.Location = new System.Drawing.Point(77, 48);
            this.TB_SpatialLimit1.MaxValue = double.MaxValue;
            this.TB_SpatialLimit1.MinValue = double.MinValue;
            this.TB_SpatialLimit1.Name = "TB_SpatialLimit1";
            this.TB_SpatialLimit1.ShowError = false;
            this.TB_SpatialLimit1.Size = new System.Drawing.Size(75, 21);
            this.TB_SpatialLimit1.TabIndex = 3;
            this.TB_SpatialLimit1.Text = "0";
            this.TB_SpatialLimit1.Value = 0D;
            // 
            // Label_SpatialLimit1
            // 
            this.Label_SpatialLimit1.AutoSize = true;
            this.Label_SpatialLimit1.Location = new System.Drawing.Point(6, 51);
            this.Label_SpatialLimit1.Name = "Label_SpatialLimit1";
            this.Label_SpatialLimit1.Size = new System.Drawing.Size(65, 12);
            this.Label_SpatialLimit1.TabIndex = 1;
            this.Label_SpatialLimit1.Text = "第一角点 X";
            // 
            // GB_SuperElementDomain
            // 
            this.GB_SuperElementDomain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GB_SuperElementDomain.Controls.Add(this.TV_SuperElementDomain);
            this.GB_SuperElementDomain.Location = new System.Drawing.Point(6, 6);
            this.GB_SuperElementDomain.Name = "GB_SuperElementDomain";
            this.GB_SuperElementDomain.Size = new System.Drawing.Size(262, 276);
            this.GB_SuperElementDomain.TabIndex = 2;
            this.GB_SuperElementDomain.TabStop = false;
            this.GB_SuperElementDomain.Text = "可供选择的设计元素";
            // 
            // TV_SuperElementDomain
            // 
            this.TV_SuperElementDomain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TV_SuperElementDomain.CheckBoxes = true;
            this.TV_SuperElementDomain.ImageIndex = 0;
            this.TV_SuperElementDomain.Location = new System.Drawing.Point(6, 20);
            this.TV_SuperElementDomain.Name = "TV_SuperElementDomain";
            this.TV_SuperElementDomain.SelectedImageIndex = 0;
            this.TV_SuperElementDomain.Size = new System.Drawing.Size(250, 250);
            this.TV_SuperElementDomain.TabIndex = 0;
            // 
            // TP_Result
            // 
            this.TP_Result.Controls.Add(this.GB_SelectedClashingRecords);
            this.TP_Result.Controls.Add(this.GB_ShowGraphics);
            this.TP_Result.Controls.Add(this.GB_Colors);
            this.TP_Result.Controls.Add(this.RTB_Result);
            this.TP_Result.Controls.Add(this.LV_ClashingTable);
            this.TP_Result.Location = new System.Drawing.Point(4, 21);
            this.TP_Result.Name = "TP_Result";
            this.TP_Result.Padding = new System.Windows.Forms.Padding(3);
            this.TP_Result.Size = new System.Drawing.Size(440, 288);
            this.TP_Result.TabIndex = 2;
            this.TP_Result.Text = "结果";
            this.TP_Result.UseVisualStyleBackColor = true;
            // 
            // GB_SelectedClashingRecords
            // 
            this.GB_SelectedClashingRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GB_SelectedClashingRecords.Controls.Add(this.CKB_WalkToSelectedClashingRecords);
            this.GB_SelectedClashingRecords.Controls.Add(this.CKB_ShowSelectedClashingRecordsOnly);
            this.GB_SelectedClashingRecords.Location = new System.Drawing.Point(343, 209);
            this.GB_SelectedClashingRecords.Name = "GB_SelectedClashingRecords";
            this.GB_SelectedClashingRecords.Size = new System.Drawing.Size(91, 65);
            this.GB_SelectedClashingRecords.TabIndex = 8;
            this.GB_SelectedClashingRecords.TabStop = false;
            this.GB_SelectedClashingRecords.Text = "选中的碰撞";
            // 
            // CKB_WalkToSelectedClashingRecords
            // 
            this.CKB_WalkToSelectedClashingRecords.AutoSize = true;
            this.CKB_WalkToSelectedClashingRecords.Location = new System.Drawing.Point(6, 42);
            this.CKB_WalkToSelectedClashingRecords.Name = "CKB_WalkToSelectedClashingRecords";
            this.CKB_WalkToSelectedClashingRecords.Size = new System.Drawing.Size(48, 16);
            this.CKB_WalkToSelectedClashingRecords.TabIndex = 4;
            this.CKB_WalkToSelectedClashingRecords.Text = "浏览";
            this.CKB_WalkToSelectedClashingRecords.UseVisualStyleBackColor = true;
            this.CKB_WalkToSelectedClashingRecords.CheckedChanged += new System.EventHandler(this.CKB_WalkToSelectedClashingRecords_CheckedChanged);
            // 
            // CKB_ShowSelectedClashingRecordsOnly
            // 
            this.CKB_ShowSelectedClashingRecordsOnly.AutoSize = true;
            this.CKB_ShowSelectedClashingRecordsOnly.Location = new System.Drawing.Point(6, 20);
            this.CKB_ShowSelectedClashingRecordsOnly.Name = "CKB_ShowSelectedClashingRecordsOnly";
            this.CKB_ShowSelectedClashingRecordsOnly.Size = new System.Drawing.Size(60, 16);
            this.CKB_ShowSelectedClashingRecordsOnly.TabIndex = 3;
            this.CKB_ShowSelectedClashingRecordsOnly.Text = "仅显示";
            this.CKB_ShowSelectedClashingRecordsOnly.UseVisualStyleBackColor = true;
            this.CKB_ShowSelectedClashingRecordsOnly.CheckedChanged += new System.EventHandler(this.CKB_ShowSelectedClashingRecordsOnly_CheckedChanged);
            // 
            // GB_ShowGraphics
            // 
            this.GB_ShowGraphics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GB_ShowGraphics.Controls.Add(this.CKB_ShowNonClashingElements);
            this.GB_ShowGraphics.Controls.Add(this.CKB_ShowClashingElements);
            this.GB_ShowGraphics.Location = new System.Drawing.Point(343, 138);
            this.GB_ShowGraphics.Name = "GB_ShowGraphics";
            this.GB_ShowGraphics.Size = new System.Drawing.Size(91, 65);
            this.GB_ShowGraphics.TabIndex = 7;
            this.GB_ShowGraphics.TabStop = false;
            this.GB_ShowGraphics.Text = "显示图形";
            // 
            // CKB_ShowNonClashingElements
            // 
            this.CKB_ShowNonClashingElements.AutoSize = true;
            this.CKB_ShowNonClashingElements.Location = new System.Drawing.Point(6, 42);
            this.CKB_ShowNonClashingElements.Name = "CKB_ShowNonClash";
            this.CKB_ShowNonClashingElements.Size = new System.Drawing.Size(84, 16);
            this.CKB_ShowNonClashingElements.TabIndex = 4;
            this.CKB_ShowNonClashingElements.Text = "非碰撞元素";
            this.CKB_ShowNonClashingElements.UseVisualStyleBackColor = true;
            // 
            // CKB_ShowClashingElements
            // 
            this.CKB_ShowClashingElements.AutoSize = true;
            this.CKB_ShowClashingElements.Location = new System.Drawing.Point(6, 20);
            this.CKB_ShowClashingElements.Name = "CKB_ShowClash";
            this.CKB_ShowClashingElements.Size = new System.Drawing.Size(72, 16);
            this.CKB_ShowClashingElements.TabIndex = 3;
            this.CKB_ShowClashingElements.Text = "碰撞元素";
            this.CKB_ShowClashingElements.UseVisualStyleBackColor = true;
            // 
            // GB_Colors
            // 
            this.GB_Colors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GB_Colors.Controls.Add(this.BTN_HighlightedColorForThatClashingElement);
            this.GB_Colors.Controls.Add(this.BTN_HighlightedColorForThisClashingElement);
            this.GB_Colors.Controls.Add(this.BTN_ColorForClashing);
            this.GB_Colors.Location = new System.Drawing.Point(343, 6);
            this.GB_Colors.Name = "GB_Colors";
            this.GB_Colors.Size = new System.Drawing.Size(91, 126);
            this.GB_Colors.TabIndex = 6;
            this.GB_Colors.TabStop = false;
            this.GB_Colors.Text = "碰撞元素的颜色";
            // 
            // BTN_HighlightedColorForThatClashingElement
            // 
            this.BTN_HighlightedColorForThatClashingElement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_HighlightedColorForThatClashingElement.Location = new System.Drawing.Point(6, 93);
            this.BTN_HighlightedColorForThatClashingElement.Name = "BTN_ClashingItem2Color";
            this.BTN_HighlightedColorForThatClashingElement.Size = new System.Drawing.Size(75, 23);
            this.BTN_HighlightedColorForThatClashingElement.TabIndex = 2;
            this.BTN_HighlightedColorForThatClashingElement.Text = "元素二";
            this.BTN_HighlightedColorForThatClashingElement.UseVisualStyleBackColor = true;
            this.BTN_HighlightedColorForThatClashingElement.Click += new System.EventHandler(this.BTN_HighlightedColorForThatClashingElement_Click);
            // 
            // BTN_HighlightedColorForThisClashingElement
            // 
            this.BTN_HighlightedColorForThisClashingElement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_HighlightedColorForThisClashingElement.Location = new System.Drawing.Point(6, 64);
            this.BTN_HighlightedColorForThisClashingElement.Name = "BTN_ClashingItem1Color";
            this.BTN_HighlightedColorForThisClashingElement.Size = new System.Drawing.Size(75, 23);
            this.BTN_HighlightedColorForThisClashingElement.TabIndex = 1;
            this.BTN_HighlightedColorForThisClashingElement.Text = "元素一";
            this.BTN_HighlightedColorForThisClashingElement.UseVisualStyleBackColor = true;
            this.BTN_HighlightedColorForThisClashingElement.Click += new System.EventHandler(this.BTN_HighlightedColorForThisClashingElement_Click);
            // 
            // BTN_ColorForClashing
            // 
            this.BTN_ColorForClashing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_ColorForClashing.Location = new System.Drawing.Point(6, 35);
            this.BTN_ColorForClashing.Name = "BTN_Clash";
            this.BTN_ColorForClashing.Size = new System.Drawing.Size(75, 23);
            this.BTN_ColorForClashing.TabIndex = 0;
            this.BTN_ColorForClashing.Text = "所有元素";
            this.BTN_ColorForClashing.UseVisualStyleBackColor = true;
            this.BTN_ColorForClashing.Click += new System.EventHandler(this.BTN_ColorForClashing_Click);
            // 
            // RTB_Result
            // 
            this.RTB_Result.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.RTB_Result.Location = new System.Drawing.Point(6, 234);
            this.RTB_Result.Name = "RTB_Result";
            this.RTB_Result.ReadOnly = true;
            this.RTB_Result.Size = new System.Drawing.Size(331, 52);
            this.RTB_Result.TabIndex = 1;
            this.RTB_Result.Text = "";
            // 
            // LV_ClashingTable
            // 
            this.LV_ClashingTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LV_ClashingTable.Location = new System.Drawing.Point(6, 6);
            this.LV_ClashingTable.Name = "LV_Result";
            this.LV_ClashingTable.Size = new System.Drawing.Size(331, 222);
            this.LV_ClashingTable.TabIndex = 0;
            this.LV_ClashingTable.UseCompatibleStateImageBehavior = false;
            // 
            // BTN_Run
            // 
            this.BTN_Run.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Run.Location = new System.Drawing.Point(250, 331);
            this.BTN_Run.Name = "BTN_Run";
            this.BTN_Run.Size = new System.Drawing.Size(75, 23);
            this.BTN_Run.TabIndex = 3;
            this.BTN_Run.Text = "运行";
            this.BTN_Run.UseVisualStyleBackColor = true;
            this.BTN_Run.Click += new System.EventHandler(this.BTN_Run_Click);
            // 
            // BTN_Quit
            // 
            this.BTN_Quit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Quit.Location = new System.Drawing.Point(351, 331);
            this.BTN_Quit.Name = "BTN_Quit";
            this.BTN_Quit.Size = new System.Drawing.Size(75, 23);
            this.BTN_Quit.TabIndex = 4;
            this.BTN_Quit.Text = "退出";
            this.BTN_Quit.UseVisualStyleBackColor = true;
            this.BTN_Quit.Click += new System.EventHandler(this.BTN_Quit_Click);
            // 
            // Form_ClashDetection
            // 
            this.AcceptButton = this.BTN_Run;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 366);
            this.Controls.Add(this.BTN_Quit);
            this.Controls.Add(this.BTN_Run);
            this.Controls.Add(this.TC_ClashDetection);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Form_ClashDetection";
            this.Text = "模型碰撞检测";
            this.TC_ClashDetection.ResumeLayout(false);
            this.TP_Rules.ResumeLayout(false);
            this.GB_DetectionMethod.ResumeLayout(false);
            this.GB_DetectionMethod.PerformLayout();
            this.GB_ClashType.ResumeLayout(false);
            this.GB_ClashType.PerformLayout();
            this.GB_CheckWithinElementTypeList.ResumeLayout(false);
            this.TP_Domain.ResumeLayout(false);
            this.GB_SpatialLimit.ResumeLayout(false);
            this.GB_SpatialLimit.PerformLayout();
            this.GB_SuperElementDomain.ResumeLayout(false);
            this.TP_Result.ResumeLayout(false);
            this.GB_SelectedClashingRecords.ResumeLayout(false);
            this.GB_SelectedClashingRecords.PerformLayout();
            this.GB_ShowGraphics.ResumeLayout(false);
            this.GB_ShowGraphics.PerformLayout();
            this.GB_Colors.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Pelretec.Forms.ElementTreeView TV_SuperElementDomain;
        private System.Windows.Forms.TabControl TC_ClashDetection;
        private System.Windows.Forms.TabPage TP_Rules;
        private System.Windows.Forms.TabPage TP_Domain;
        private System.Windows.Forms.GroupBox GB_SuperElementDomain;
        private System.Windows.Forms.GroupBox GB_CheckWithinElementTypeList;
        private System.Windows.Forms.CheckedListBox CLB_CheckWithinElementTypeList;
        private System.Windows.Forms.Button BTN_Run;
        private System.Windows.Forms.Button BTN_Quit;
        private System.Windows.Forms.TabPage TP_Result;
        private System.Windows.Forms.ListView LV_ClashingTable;
        private System.Windows.Forms.RichTextBox RTB_Result;
        private System.Windows.Forms.CheckBox CKB_CheckSoftClashing;
        private System.Windows.Forms.CheckBox CKB_CheckHardClashing;
        private System.Windows.Forms.GroupBox GB_ClashType;
        private System.Windows.Forms.GroupBox GB_SpatialLimit;
        private System.Windows.Forms.Label Label_SpatialLimit1;
        private System.Windows.Forms.DoubleTextBox TB_SpatialLimit6;
        private System.Windows.Forms.Label Label_SpatialLimit6;
        private System.Windows.Forms.DoubleTextBox TB_SpatialLimit5;
        private System.Windows.Forms.Label Label_SpatialLimit5;
        private System.Windows.Forms.DoubleTextBox TB_SpatialLimit4;
        private System.Windows.Forms.Label Label_SpatialLimit4;
        private System.Windows.Forms.DoubleTextBox TB_SpatialLimit3;
        private System.Windows.Forms.Label Label_SpatialLimit3;
        private System.Windows.Forms.DoubleTextBox TB_SpatialLimit2;
        private System.Windows.Forms.Label Label_SpatialLimit2;
        private System.Windows.Forms.DoubleTextBox TB_SpatialLimit1;
        private System.Windows.Forms.CheckBox CKB_Size;
        private System.Windows.Forms.CheckBox CKB_Corner;
        private System.Windows.Forms.GroupBox GB_DetectionMethod;
        private System.Windows.Forms.CheckBox CKB_CheckObstructionBoxOnly;
        private System.Windows.Forms.GroupBox GB_Colors;
        private System.Windows.Forms.Button BTN_HighlightedColorForThatClashingElement;
        private System.Windows.Forms.Button BTN_HighlightedColorForThisClashingElement;
        private System.Windows.Forms.Button BTN_ColorForClashing;
        private System.Windows.Forms.GroupBox GB_ShowGraphics;
        private System.Windows.Forms.CheckBox CKB_ShowNonClashingElements;
        private System.Windows.Forms.CheckBox CKB_ShowClashingElements;
        private System.Windows.Forms.GroupBox GB_SelectedClashingRecords;
        private System.Windows.Forms.CheckBox CKB_WalkToSelectedClashingRecords;
        private System.Windows.Forms.CheckBox CKB_ShowSelectedClashingRecordsOnly;
    }
}
