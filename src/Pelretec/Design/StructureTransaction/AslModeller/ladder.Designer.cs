namespace Pelretec.Design.StructureTransaction.AslModeller
{
    partial class ladder
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ladder));
            this.ladderSelect_tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.m_itxtStepAngle = new System.Windows.Forms.IntTextBox();
            this.m_dtxtStepHeight = new System.Windows.Forms.DoubleTextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.m_dtxtFEClearance = new System.Windows.Forms.DoubleTextBox();
            this.m_dtxtFEHeight = new System.Windows.Forms.DoubleTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.m_dtxtSSHeight = new System.Windows.Forms.DoubleTextBox();
            this.m_dtxtSSClearance = new System.Windows.Forms.DoubleTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.m_dtxtSDClearance = new System.Windows.Forms.DoubleTextBox();
            this.m_dtxtSDHeightTT = new System.Windows.Forms.DoubleTextBox();
            this.m_dtxtSDHeightTF = new System.Windows.Forms.DoubleTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.m_dtxtCLTreadDepth = new System.Windows.Forms.DoubleTextBox();
            this.m_cmbCLPostType = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.m_dtxtCLStartAngle = new System.Windows.Forms.DoubleTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_cmbCLDir = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_dtxtCLHeight = new System.Windows.Forms.DoubleTextBox();
            this.m_dtxtCLRadius = new System.Windows.Forms.DoubleTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Ladder_Name = new Pelretec.Forms.PelretecTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.Lad_button_cancel = new System.Windows.Forms.Button();
            this.Lad_button_apply = new System.Windows.Forms.Button();
            this.Lad_button_ok = new System.Windows.Forms.Button();
            this.StepLad_sellaRaControl = new Pelretec.Forms.DwgViewerUI.SellaRaControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_sldDirection = new Pelretec.Design.DesignTransaction.SelectDirectionControl();
            this.m_slpBasePos = new Pelretec.Design.DesignTransaction.SelectPointControl();
            this.label7 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ladderSelect_tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ladderSelect_tabControl
            // 
            this.ladderSelect_tabControl.Controls.Add(this.tabPage1);
            this.ladderSelect_tabControl.Controls.Add(this.tabPage2);
            this.ladderSelect_tabControl.Controls.Add(this.tabPage3);
            this.ladderSelect_tabControl.Controls.Add(this.tabPage4);
            this.ladderSelect_tabControl.Controls.Add(this.tabPage5);
            this.ladderSelect_tabControl.Location = new System.Drawing.Point(9, 16);
            this.ladderSelect_tabControl.Name = "ladderSelect_tabControl";
            this.ladderSelect_tabControl.SelectedIndex = 0;
            this.ladderSelect_tabControl.Size = new System.Drawing.Size(315, 121);
            this.ladderSelect_tabControl.TabIndex = 0;
            this.ladderSelect_tabControl.SelectedIndexChanged += new System.EventHandler(this.ladderSelect_tabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.m_itxtStepAngle);
            this.tabPage1.Controls.Add(this.m_dtxtStepHeight);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(307, 96);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "斜爬梯";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(221, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "注：斜爬梯的坡度必须在65度与75度之间";
            // 
            // m_itxtStepAngle
            // 
            this.m_itxtStepAngle.Location = new System.Drawing.Point(99, 36);
            this.m_itxtStepAngle.MaxValue = int.MaxValue;
            this.m_itxtStepAngle.MinValue = int.MinValue;
            this.m_itxtStepAngle.Name = "m_itxtStepAngle";
            this.m_itxtStepAngle.ShowError = false;
            this.m_itxtStepAngle.Size = new System.Drawing.Size(184, 21);
            this.m_itxtStepAngle.TabIndex = 8;
            this.m_itxtStepAngle.Text = "65";
            this.m_itxtStepAngle.Value = 65;
            // 
            // m_dtxtStepHeight
            // 
            this.m_dtxtStepHeight.BackColor = System.Drawing.SystemColors.Window;
            this.m_dtxtStepHeight.Location = new System.Drawing.Point(99, 6);
            this.m_dtxtStepHeight.MaxValue = double.MaxValue;
            this.m_dtxtStepHeight.MinValue = double.MinValue;
            this.m_dtxtStepHeight.Name = "m_dtxtStepHeight";
            this.m_dtxtStepHeight.ShowError = false;
            this.m_dtxtStepHeight.Size = new System.Drawing.Size(184, 21);
            this.m_dtxtStepHeight.TabIndex = 3;
            this.m_dtxtStepHeight.Text = "2000";
            this.m_dtxtStepHeight.Value = 2000D;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(5, 40);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(89, 12);
            this.label24.TabIndex = 7;
            this.label24.Text = "角度（坡度）：";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(5, 9);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(89, 12);
            this.label23.TabIndex = 6;
            this.label23.Text = "到平台的高度：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.m_dtxtFEClearance);
            this.tabPage2.Controls.Add(this.m_dtxtFEHeight);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(307, 96);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "直爬梯";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // m_dtxtFEClearance
            // 
            this.m_dtxtFEClearance.Location = new System.Drawing.Point(64, 41);
            this.m_dtxtFEClearance.MaxValue = double.MaxValue;
            this.m_dtxtFEClearance.MinValue = double.MinValue;
            this.m_dtxtFEClearance.Name = "m_dtxtFEClearance";
            this.m_dtxtFEClearance.ShowError = false;
            this.m_dtxtFEClearance.Size = new System.Drawing.Size(219, 21);
            this.m_dtxtFEClearance.TabIndex = 4;
            this.m_dtxtFEClearance.Text = "200";
            this.m_dtxtFEClearance.Value = 200D;
            // 
            // m_dtxtFEHeight
            // 
            this.m_dtxtFEHeight.BackColor = System.Drawing.SystemColors.Window;
            this.m_dtxtFEHeight.Location = new System.Drawing.Point(64, 12);
            this.m_dtxtFEHeight.MaxValue = double.MaxValue;
            this.m_dtxtFEHeight.MinValue = double.MinValue;
            this.m_dtxtFEHeight.Name = "m_dtxtFEHeight";
            this.m_dtxtFEHeight.ShowError = false;
            this.m_dtxtFEHeight.Size = new System.Drawing.Size(219, 21);
            this.m_dtxtFEHeight.TabIndex = 3;
            this.m_dtxtFEHeight.Text = "2000";
            this.m_dtxtFEHeight.Value = 2000D;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 44);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "净  空：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 6;
            this.label10.Text = "高  度：";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.m_dtxtSSHeight);
            this.tabPage3.Controls.Add(this.m_dtxtSSClearance);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(307, 96);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "单护笼直钢梯";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(5, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 34;
            this.label16.Text = "高  度：";
            // 
            // m_dtxtSSHeight
            // 
            this.m_dtxtSSHeight.BackColor = System.Drawing.SystemColors.Window;
            this.m_dtxtSSHeight.Location = new System.Drawing.Point(64, 12);
            this.m_dtxtSSHeight.MaxValue = double.MaxValue;
            this.m_dtxtSSHeight.MinValue = double.MinValue;
            this.m_dtxtSSHeight.Name = "m_dtxtSSHeight";
            this.m_dtxtSSHeight.ShowError = false;
            this.m_dtxtSSHeight.Size = new System.Drawing.Size(219, 21);
            this.m_dtxtSSHeight.TabIndex = 3;
            this.m_dtxtSSHeight.Text = "3500";
            this.m_dtxtSSHeight.Value = 3500D;
            // 
            // m_dtxtSSClearance
            // 
            this.m_dtxtSSClearance.Location = new System.Drawing.Point(64, 43);
            this.m_dtxtSSClearance.MaxValue = double.MaxValue;
            this.m_dtxtSSClearance.MinValue = double.MinValue;
            this.m_dtxtSSClearance.Name = "m_dtxtSSClearance";
            this.m_dtxtSSClearance.ShowError = false;
            this.m_dtxtSSClearance.Size = new System.Drawing.Size(219, 21);
            this.m_dtxtSSClearance.TabIndex = 4;
            this.m_dtxtSSClearance.Text = "200";
            this.m_dtxtSSClearance.Value = 200D;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(5, 46);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 19;
            this.label18.Text = "净  空：";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.m_dtxtSDClearance);
            this.tabPage4.Controls.Add(this.m_dtxtSDHeightTT);
            this.tabPage4.Controls.Add(this.m_dtxtSDHeightTF);
            this.tabPage4.Controls.Add(this.label19);
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.label4);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(307, 96);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "双护笼直钢梯";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // m_dtxtSDClearance
            // 
            this.m_dtxtSDClearance.Location = new System.Drawing.Point(118, 11);
            this.m_dtxtSDClearance.MaxValue = double.MaxValue;
            this.m_dtxtSDClearance.MinValue = double.MinValue;
            this.m_dtxtSDClearance.Name = "m_dtxtSDClearance";
            this.m_dtxtSDClearance.ShowError = false;
            this.m_dtxtSDClearance.Size = new System.Drawing.Size(165, 21);
            this.m_dtxtSDClearance.TabIndex = 5;
            this.m_dtxtSDClearance.Text = "200";
            this.m_dtxtSDClearance.Value = 200D;
            // 
            // m_dtxtSDHeightTT
            // 
            this.m_dtxtSDHeightTT.Location = new System.Drawing.Point(118, 61);
            this.m_dtxtSDHeightTT.MaxValue = double.MaxValue;
            this.m_dtxtSDHeightTT.MinValue = double.MinValue;
            this.m_dtxtSDHeightTT.Name = "m_dtxtSDHeightTT";
            this.m_dtxtSDHeightTT.ShowError = false;
            this.m_dtxtSDHeightTT.Size = new System.Drawing.Size(165, 21);
            this.m_dtxtSDHeightTT.TabIndex = 4;
            this.m_dtxtSDHeightTT.Text = "7000";
            this.m_dtxtSDHeightTT.Value = 7000D;
            // 
            // m_dtxtSDHeightTF
            // 
            this.m_dtxtSDHeightTF.BackColor = System.Drawing.SystemColors.Window;
            this.m_dtxtSDHeightTF.Location = new System.Drawing.Point(118, 36);
            this.m_dtxtSDHeightTF.MaxValue = double.MaxValue;
            this.m_dtxtSDHeightTF.MinValue = double.MinValue;
            this.m_dtxtSDHeightTF.Name = "m_dtxtSDHeightTF";
            this.m_dtxtSDHeightTF.ShowError = false;
            this.m_dtxtSDHeightTF.Size = new System.Drawing.Size(165, 21);
            this.m_dtxtSDHeightTF.TabIndex = 3;
            this.m_dtxtSDHeightTF.Text = "3500";
            this.m_dtxtSDHeightTF.Value = 3500D;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(5, 14);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 21;
            this.label19.Text = "净  空：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(113, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "到顶层平台的高度：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "到第一层平台高度：";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label13);
            this.tabPage5.Controls.Add(this.m_dtxtCLTreadDepth);
            this.tabPage5.Controls.Add(this.m_cmbCLPostType);
            this.tabPage5.Controls.Add(this.label11);
            this.tabPage5.Controls.Add(this.m_dtxtCLStartAngle);
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.label8);
            this.tabPage5.Controls.Add(this.m_cmbCLDir);
            this.tabPage5.Controls.Add(this.label6);
            this.tabPage5.Controls.Add(this.m_dtxtCLHeight);
            this.tabPage5.Controls.Add(this.m_dtxtCLRadius);
            this.tabPage5.Controls.Add(this.label2);
            this.tabPage5.Controls.Add(this.label1);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(307, 96);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "螺旋梯";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // m_dtxtCLTreadDepth
            // 
            this.m_dtxtCLTreadDepth.Location = new System.Drawing.Point(221, 5);
            this.m_dtxtCLTreadDepth.MaxValue = double.MaxValue;
            this.m_dtxtCLTreadDepth.MinValue = double.MinValue;
            this.m_dtxtCLTreadDepth.Name = "m_dtxtCLTreadDepth";
            this.m_dtxtCLTreadDepth.ShowError = false;
            this.m_dtxtCLTreadDepth.Size = new System.Drawing.Size(82, 21);
            this.m_dtxtCLTreadDepth.TabIndex = 19;
            this.m_dtxtCLTreadDepth.Text = "250";
            this.m_dtxtCLTreadDepth.Value = 250D;
            // 
            // m_cmbCLPostType
            // 
            this.m_cmbCLPostType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbCLPostType.FormattingEnabled = true;
            this.m_cmbCLPostType.Location = new System.Drawing.Point(221, 53);
            this.m_cmbCLPostType.Name = "m_cmbCLPostType";
            this.m_cmbCLPostType.Size = new System.Drawing.Size(82, 20);
            this.m_cmbCLPostType.TabIndex = 23;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(159, 59);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 22;
            this.label11.Text = "栏杆间隔：";
            // 
            // m_dtxtCLStartAngle
            // 
            this.m_dtxtCLStartAngle.Location = new System.Drawing.Point(221, 29);
            this.m_dtxtCLStartAngle.MaxValue = double.MaxValue;
            this.m_dtxtCLStartAngle.MinValue = double.MinValue;
            this.m_dtxtCLStartAngle.Name = "m_dtxtCLStartAngle";
            this.m_dtxtCLStartAngle.ShowError = false;
            this.m_dtxtCLStartAngle.Size = new System.Drawing.Size(82, 21);
            this.m_dtxtCLStartAngle.TabIndex = 21;
            this.m_dtxtCLStartAngle.Text = "0";
            this.m_dtxtCLStartAngle.Value = 0D;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(159, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 20;
            this.label9.Text = "踏板深度：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(159, 35);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 18;
            this.label8.Text = "起 始 角：";
            // 
            // m_cmbCLDir
            // 
            this.m_cmbCLDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbCLDir.FormattingEnabled = true;
            this.m_cmbCLDir.Items.AddRange(new object[] {
            "顺时针方向",
            "逆时针方向"});
            this.m_cmbCLDir.Location = new System.Drawing.Point(65, 53);
            this.m_cmbCLDir.Name = "m_cmbCLDir";
            this.m_cmbCLDir.Size = new System.Drawing.Size(82, 20);
            this.m_cmbCLDir.TabIndex = 17;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 16;
            this.label6.Text = "螺旋方向：";
            // 
            // m_dtxtCLHeight
            // 
            this.m_dtxtCLHeight.Location = new System.Drawing.Point(65, 5);
            this.m_dtxtCLHeight.MaxValue = double.MaxValue;
            this.m_dtxtCLHeight.MinValue = double.MinValue;
            this.m_dtxtCLHeight.Name = "m_dtxtCLHeight";
            this.m_dtxtCLHeight.ShowError = false;
            this.m_dtxtCLHeight.Size = new System.Drawing.Size(82, 21);
            this.m_dtxtCLHeight.TabIndex = 12;
            this.m_dtxtCLHeight.Text = "2000";
            this.m_dtxtCLHeight.Value = 2000D;
            // 
            // m_dtxtCLRadius
            // 
            this.m_dtxtCLRadius.BackColor = System.Drawing.SystemColors.Window;
            this.m_dtxtCLRadius.Location = new System.Drawing.Point(65, 29);
            this.m_dtxtCLRadius.MaxValue = double.MaxValue;
            this.m_dtxtCLRadius.MinValue = double.MinValue;
            this.m_dtxtCLRadius.Name = "m_dtxtCLRadius";
            this.m_dtxtCLRadius.ShowError = false;
            this.m_dtxtCLRadius.Size = new System.Drawing.Size(82, 21);
            this.m_dtxtCLRadius.TabIndex = 10;
            this.m_dtxtCLRadius.Text = "1000";
            this.m_dtxtCLRadius.Value = 1000D;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "高    度：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "旋转半径：";
            // 
            // Ladder_Name
            // 
            this.Ladder_Name.AcceptsReturn = true;
            this.Ladder_Name.InputType = default(Pelretec.Forms.TextType);
            this.Ladder_Name.Location = new System.Drawing.Point(65, 14);
            this.Ladder_Name.Name = "Ladder_Name";
            this.Ladder_Name.Size = new System.Drawing.Size(254, 21);
            this.Ladder_Name.TabIndex = 0;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 17);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 3;
            this.label20.Text = "名  字：";
            // 
            // Lad_button_cancel
            // 
            this.Lad_button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Lad_button_cancel.Location = new System.Drawing.Point(527, 328);
            this.Lad_button_cancel.Name = "Lad_button_cancel";
            this.Lad_button_cancel.Size = new System.Drawing.Size(65, 23);
            this.Lad_button_cancel.TabIndex = 3;
            this.Lad_button_cancel.Text = "取 消";
            this.Lad_button_cancel.UseVisualStyleBackColor = true;
            this.Lad_button_cancel.Click += new System.EventHandler(this.Lad_button_cancel_Click);
            // 
            // Lad_button_apply
            // 
            this.Lad_button_apply.Location = new System.Drawing.Point(456, 328);
            this.Lad_button_apply.Name = "Lad_button_apply";
            this.Lad_button_apply.Size = new System.Drawing.Size(65, 23);
            this.Lad_button_apply.TabIndex = 2;
            this.Lad_button_apply.Text = "应 用";
            this.Lad_button_apply.UseVisualStyleBackColor = true;
            this.Lad_button_apply.Click += new System.EventHandler(this.Lad_button_apply_Click);
            // 
            // Lad_button_ok
            // 
            this.Lad_button_ok.Location = new System.Drawing.Point(385, 328);
            this.Lad_button_ok.Name = "Lad_button_ok";
            this.Lad_button_ok.Size = new System.Drawing.Size(65, 23);
            this.Lad_button_ok.TabIndex = 1;
            this.Lad_button_ok.Text = "确 定";
            this.Lad_button_ok.UseVisualStyleBackColor = true;
            this.Lad_button_ok.Click += new System.EventHandler(this.Lad_button_ok_Click);
            // 
            // StepLad_sellaRaControl
            // 
            this.StepLad_sellaRaControl.BackColor = System.Drawing.SystemColors.ControlText;
            this.StepLad_sellaRaControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StepLad_sellaRaControl.Location = new System.Drawing.Point(3, 17);
            this.StepLad_sellaRaControl.Name = "StepLad_sellaRaControl";
            this.StepLad_sellaRaControl.Size = new System.Drawing.Size(242, 290);
            this.StepLad_sellaRaControl.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.StepLad_sellaRaControl);
            this.groupBox1.Location = new System.Drawing.Point(345, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(248, 310);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "图形预览";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_sldDirection);
            this.groupBox2.Controls.Add(this.m_slpBasePos);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.Ladder_Name);
            this.groupBox2.Location = new System.Drawing.Point(9, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(328, 163);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "基本参数";
            // 
            // m_sldDirection
            // 
            this.m_sldDirection.DirIsLock = false;
            this.m_sldDirection.Location = new System.Drawing.Point(65, 131);
            this.m_sldDirection.Name = "m_sldDirection";
            this.m_sldDirection.Size = new System.Drawing.Size(254, 28);
            this.m_sldDirection.TabIndex = 6;
            // 
            // m_slpBasePos
            // 
            this.m_slpBasePos.Location = new System.Drawing.Point(65, 41);
            this.m_slpBasePos.Name = "m_slpBasePos";
            this.m_slpBasePos.Size = new System.Drawing.Size(254, 92);
            this.m_slpBasePos.TabIndex = 5;
            this.m_slpBasePos.XIsLock = false;
            this.m_slpBasePos.YIsLock = false;
            this.m_slpBasePos.ZIsLock = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 141);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "方  向：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 46);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 4;
            this.label21.Text = "位  置：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ladderSelect_tabControl);
            this.groupBox3.Location = new System.Drawing.Point(9, 181);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(329, 141);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "爬梯类型";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 79);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(209, 12);
            this.label13.TabIndex = 24;
            this.label13.Text = "注：起始角是逆时针方向上的一个角度";
            // 
            // ladder
            // 
            this.AcceptButton = this.Lad_button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Lad_button_cancel;
            this.ClientSize = new System.Drawing.Size(600, 357);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Lad_button_cancel);
            this.Controls.Add(this.Lad_button_apply);
            this.Controls.Add(this.Lad_button_ok);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ladder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "创建爬梯";
            this.Load += new System.EventHandler(this.ladder_Load);
            this.ladderSelect_tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl ladderSelect_tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private Pelretec.Forms.PelretecTextBox Ladder_Name;
        private System.Windows.Forms.DoubleTextBox m_dtxtSSHeight;
        private System.Windows.Forms.DoubleTextBox m_dtxtSSClearance;
        private System.Windows.Forms.DoubleTextBox m_dtxtSDClearance;
        private System.Windows.Forms.DoubleTextBox m_dtxtSDHeightTT;
        private System.Windows.Forms.DoubleTextBox m_dtxtSDHeightTF;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DoubleTextBox m_dtxtStepHeight;
        private System.Windows.Forms.DoubleTextBox m_dtxtFEClearance;
        private System.Windows.Forms.DoubleTextBox m_dtxtFEHeight;
        private System.Windows.Forms.Button Lad_button_ok;
        private System.Windows.Forms.Button Lad_button_apply;
        private System.Windows.Forms.Button Lad_button_cancel;
        private Pelretec.Forms.DwgViewerUI.SellaRaControl StepLad_sellaRaControl;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DoubleTextBox m_dtxtCLRadius;
        private System.Windows.Forms.DoubleTextBox m_dtxtCLHeight;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.IntTextBox m_itxtStepAngle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private Pelretec.Design.DesignTransaction.SelectDirectionControl m_sldDirection;
        private Pelretec.Design.DesignTransaction.SelectPointControl m_slpBasePos;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DoubleTextBox m_dtxtCLTreadDepth;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox m_cmbCLDir;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox m_cmbCLPostType;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DoubleTextBox m_dtxtCLStartAngle;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label13;
    }
}
