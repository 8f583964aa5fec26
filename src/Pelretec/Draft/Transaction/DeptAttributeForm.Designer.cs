using Pelretec.CommonModule.UserControls;
using Pelretec.Forms;

namespace Pelretec.Draft.Transaction
{
    partial class DeptAttributeForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelName = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageSiUn = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtFractions = new PelretecTextBox();
            this.txtAngles = new PelretecTextBox();
            this.txtImperial = new PelretecTextBox();
            this.txtMetric = new PelretecTextBox();
            this.comBoxAnglesU = new System.Windows.Forms.ComboBox();
            this.lableAngles = new System.Windows.Forms.Label();
            this.lableFractions = new System.Windows.Forms.Label();
            this.lableImperial = new System.Windows.Forms.Label();
            this.lableFractionsU = new System.Windows.Forms.Label();
            this.lableImperialU = new System.Windows.Forms.Label();
            this.lableMetricU = new System.Windows.Forms.Label();
            this.lableMetric = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtBsfname = new PelretecTextBox();
            this.radioBsfname = new System.Windows.Forms.RadioButton();
            this.radioBsrf = new System.Windows.Forms.RadioButton();
            this.radioUnset = new System.Windows.Forms.RadioButton();
            this.comBoxBsrf = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comBoxUnitBore = new System.Windows.Forms.ComboBox();
            this.comBoxUnitDist = new System.Windows.Forms.ComboBox();
            this.lableBore = new System.Windows.Forms.Label();
            this.lableDistance = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comBoxSizeRef = new System.Windows.Forms.ComboBox();
            this.lableWidth = new System.Windows.Forms.Label();
            this.txtWidth = new PelretecTextBox();
            this.lableReference = new System.Windows.Forms.Label();
            this.lableHeight = new System.Windows.Forms.Label();
            this.txtHeight = new PelretecTextBox();
            this.tabPageITXT = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioNumOnly = new System.Windows.Forms.RadioButton();
            this.radioSHIP = new System.Windows.Forms.RadioButton();
            this.radioXYZ = new System.Windows.Forms.RadioButton();
            this.radioENU = new System.Windows.Forms.RadioButton();
            this.tabPagePen = new System.Windows.Forms.TabPage();
            this.tabControlPen = new System.Windows.Forms.TabControl();
            this.tabPageTXT = new System.Windows.Forms.TabPage();
            this.labelFont = new System.Windows.Forms.Label(); 
            this.comBoxFont = new System.Windows.Forms.ComboBox();
            this.SlctPenStyleCtrlTxt = new SelectPenStyleCtrl();
            this.tabPageNL = new System.Windows.Forms.TabPage();
            this.SlctPenStyleCtrlNL = new SelectPenStyleCtrl();
            this.tabPageLL = new System.Windows.Forms.TabPage();
            this.SlctPenStyleCtrlLL = new SelectPenStyleCtrl();
            this.tabPageLF = new System.Windows.Forms.TabPage();
            this.SlctPenStyleCtrlLF = new SelectPenStyleCtrl();
            this.tabPagePL = new System.Windows.Forms.TabPage();
            this.SlctPenStyleCtrlPL = new SelectPenStyleCtrl();
            this.tabPageDL = new System.Windows.Forms.TabPage();
            this.SlctPenStyleCtrlDL = new SelectPenStyleCtrl();
            this.tabPageHP = new System.Windows.Forms.TabPage();
            this.SlctPenStyleCtrlHP = new SelectPenStyleCtrl();
            this.tabPageMisc = new System.Windows.Forms.TabPage();
            this.comBoxHrsf = new System.Windows.Forms.ComboBox();
            this.comBoxRrsf = new System.Windows.Forms.ComboBox();
            this.comBoxLterminator = new System.Windows.Forms.ComboBox();
            this.comBoxDterminator = new System.Windows.Forms.ComboBox();
            this.comBoxDateFormat = new System.Windows.Forms.ComboBox();
            this.labelHrsf = new System.Windows.Forms.Label();
            this.labelRrsf = new System.Windows.Forms.Label();
            this.labelLterminator = new System.Windows.Forms.Label();
            this.labelDterminator = new System.Windows.Forms.Label();
            this.labelDateFormat = new System.Windows.Forms.Label();
            this.labelNtext = new System.Windows.Forms.Label();
            this.txtNtext = new PelretecTextBox();
            this.txtName = new PelretecTextBox();
            this.tabControl.SuspendLayout();
            this.tabPageSiUn.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageITXT.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPagePen.SuspendLayout();
            this.tabControlPen.SuspendLayout();
            this.tabPageTXT.SuspendLayout();
            this.tabPageNL.SuspendLayout();
            this.tabPageLL.SuspendLayout();
            this.tabPageLF.SuspendLayout();
            this.tabPagePL.SuspendLayout();
            this.tabPageDL.SuspendLayout();
            this.tabPageHP.SuspendLayout();
            this.tabPageMisc.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(16, 19);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(60, 25);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "名  字：";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(240, 372);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(60, 23);
            this.btnReset.TabIndex = 22;
            this.btnReset.Text = "重 置";
            this.btnReset.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(455, 372);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(21, 372);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 23);
            this.btnOK.TabIndex = 21;
            this.btnOK.Text = "确 定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageSiUn);
            this.tabControl.Controls.Add(this.tabPageITXT);
            this.tabControl.Controls.Add(this.tabPagePen);
            this.tabControl.Controls.Add(this.tabPageMisc);
            this.tabControl.Location = new System.Drawing.Point(14, 60);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(508, 285);
            this.tabControl.TabIndex = 14;
            this.tabControl.TabStop = false;
            // 
            // tabPageSiUn
            // 
            this.tabPageSiUn.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageSiUn.Controls.Add(this.groupBox4);
            this.tabPageSiUn.Controls.Add(this.groupBox3);
            this.tabPageSiUn.Controls.Add(this.groupBox2);
            this.tabPageSiUn.Controls.Add(this.groupBox1);
            this.tabPageSiUn.Location = new System.Drawing.Point(4, 22);
            this.tabPageSiUn.Name = "tabPageSiUn";
            this.tabPageSiUn.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSiUn.Size = new System.Drawing.Size(500, 259);
            this.tabPageSiUn.TabIndex = 0;
            this.tabPageSiUn.Text = "尺寸单位";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtFractions);
            this.groupBox4.Controls.Add(this.txtAngles);
            this.groupBox4.Controls.Add(this.txtImperial);
            this.groupBox4.Controls.Add(this.txtMetric);
            this.groupBox4.Controls.Add(this.comBoxAnglesU);
            this.groupBox4.Controls.Add(this.lableAngles);
            this.groupBox4.Controls.Add(this.lableFractions);
            this.groupBox4.Controls.Add(this.lableImperial);
            this.groupBox4.Controls.Add(this.lableFractionsU);
            this.groupBox4.Controls.Add(this.lableImperialU);
            this.groupBox4.Controls.Add(this.lableMetricU);
            this.groupBox4.Controls.Add(this.lableMetric);
            this.groupBox4.Location = new System.Drawing.Point(247, 132);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(247, 120);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "精度";
            // 
            // txtFractions
            // 
            this.txtFractions.AcceptsReturn = true;
            this.txtFractions.InputType = Forms.TextType.eInt;
            this.txtFractions.Location = new System.Drawing.Point(126, 80);
            this.txtFractions.Name = "txtFractions";
            this.txtFractions.Size = new System.Drawing.Size(38, 21);
            this.txtFractions.TabIndex = 14;
            this.txtFractions.Text = "32";
            // 
            // txtAngles
            // 
            this.txtAngles.AcceptsReturn = true;
            this.txtAngles.InputType = Forms.TextType.eInt;
            this.txtAngles.Location = new System.Drawing.Point(185, 80);
            this.txtAngles.Name = "txtAngles";
            this.txtAngles.Size = new System.Drawing.Size(38, 21);
            this.txtAngles.TabIndex = 16;
            this.txtAngles.Text = "1";
            // 
            // txtImperial
            // 
            this.txtImperial.AcceptsReturn = true;
            this.txtImperial.InputType = Forms.TextType.eInt;
            this.txtImperial.Location = new System.Drawing.Point(67, 80);
            this.txtImperial.Name = "txtImperial";
            this.txtImperial.Size = new System.Drawing.Size(38, 21);
            this.txtImperial.TabIndex = 13;
            this.txtImperial.Text = "1";
            // 
            // txtMetric
            // 
            this.txtMetric.AcceptsReturn = true;
            this.txtMetric.InputType = Forms.TextType.eInt;
            this.txtMetric.Location = new System.Drawing.Point(6, 80);
            this.txtMetric.Name = "txtMetric";
            this.txtMetric.Size = new System.Drawing.Size(38, 21);
            this.txtMetric.TabIndex = 12;
            this.txtMetric.Text = "0";
            // 
            // comBoxAnglesU
            // 
            this.comBoxAnglesU.FormattingEnabled = true;
            this.comBoxAnglesU.Items.AddRange(new object[]
                                                   {
                                                       "Dpls",
                                                       "Deg",
                                                       "Min",
                                                       "Sec"
                                                   });
            this.comBoxAnglesU.Location = new System.Drawing.Point(183, 45);
            this.comBoxAnglesU.Name = "comBoxAnglesU";
            this.comBoxAnglesU.Size = new System.Drawing.Size(53, 20);
            this.comBoxAnglesU.TabIndex = 15;
            this.comBoxAnglesU.Text = "Dpls";
            // 
            // lableAngles
            // 
            this.lableAngles.Location = new System.Drawing.Point(183, 24);
            this.lableAngles.Name = "lableAngles";
            this.lableAngles.Size = new System.Drawing.Size(53, 12);
            this.lableAngles.TabIndex = 15;
            this.lableAngles.Text = "角度";
            this.lableAngles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lableFractions
            // 
            this.lableFractions.Location = new System.Drawing.Point(124, 24);
            this.lableFractions.Name = "lableFractions";
            this.lableFractions.Size = new System.Drawing.Size(53, 12);
            this.lableFractions.TabIndex = 15;
            this.lableFractions.Text = "小数";
            this.lableFractions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lableImperial
            // 
            this.lableImperial.Location = new System.Drawing.Point(65, 24);
            this.lableImperial.Name = "lableImperial";
            this.lableImperial.Size = new System.Drawing.Size(53, 12);
            this.lableImperial.TabIndex = 15;
            this.lableImperial.Text = "英制";
            this.lableImperial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lableFractionsU
            // 
            this.lableFractionsU.Location = new System.Drawing.Point(124, 48);
            this.lableFractionsU.Name = "lableFractionsU";
            this.lableFractionsU.Size = new System.Drawing.Size(53, 12);
            this.lableFractionsU.TabIndex = 15;
            this.lableFractionsU.Text = "(ths)";
            this.lableFractionsU.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lableImperialU
            // 
            this.lableImperialU.Location = new System.Drawing.Point(65, 48);
            this.lableImperialU.Name = "lableImperialU";
            this.lableImperialU.Size = new System.Drawing.Size(53, 12);
            this.lableImperialU.TabIndex = 15;
            this.lableImperialU.Text = "(dpls)";
            this.lableImperialU.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lableMetricU
            // 
            this.lableMetricU.Location = new System.Drawing.Point(6, 48);
            this.lableMetricU.Name = "lableMetricU";
            this.lableMetricU.Size = new System.Drawing.Size(53, 12);
            this.lableMetricU.TabIndex = 15;
            this.lableMetricU.Text = "(dpls)";
            this.lableMetricU.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lableMetric
            // 
            this.lableMetric.Location = new System.Drawing.Point(6, 24);
            this.lableMetric.Name = "lableMetric";
            this.lableMetric.Size = new System.Drawing.Size(53, 12);
            this.lableMetric.TabIndex = 15;
            this.lableMetric.Text = "公制";
            this.lableMetric.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtBsfname);
            this.groupBox3.Controls.Add(this.radioBsfname);
            this.groupBox3.Controls.Add(this.radioBsrf);
            this.groupBox3.Controls.Add(this.radioUnset);
            this.groupBox3.Controls.Add(this.comBoxBsrf);
            this.groupBox3.Location = new System.Drawing.Point(6, 132);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(235, 120);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "背景";
            // 
            // txtBsfname
            // 
            this.txtBsfname.AcceptsReturn = true;
            this.txtBsfname.Enabled = false;
            this.txtBsfname.InputType = Forms.TextType.eText;
            this.txtBsfname.Location = new System.Drawing.Point(96, 80);
            this.txtBsfname.Name = "txtBsfname";
            this.txtBsfname.Size = new System.Drawing.Size(120, 21);
            this.txtBsfname.TabIndex = 11;
            this.txtBsfname.Text = "unset";
            // 
            // radioBsfname
            // 
            this.radioBsfname.AutoSize = true;
            this.radioBsfname.Location = new System.Drawing.Point(15, 85);
            this.radioBsfname.Name = "radioBsfname";
            this.radioBsfname.Size = new System.Drawing.Size(59, 16);
            this.radioBsfname.TabIndex = 10;
            this.radioBsfname.TabStop = true;
            this.radioBsfname.Text = "文件名";
            this.radioBsfname.UseVisualStyleBackColor = true;
            // 
            // radioBsrf
            // 
            this.radioBsrf.AutoSize = true;
            this.radioBsrf.Location = new System.Drawing.Point(15, 52);
            this.radioBsrf.Name = "radioBsrf";
            this.radioBsrf.Size = new System.Drawing.Size(59, 16);
            this.radioBsrf.TabIndex = 8;
            this.radioBsrf.TabStop = true;
            this.radioBsrf.Text = "引  用";
            this.radioBsrf.UseVisualStyleBackColor = true;
            // 
            // radioUnset
            // 
            this.radioUnset.AutoSize = true;
            this.radioUnset.Checked = true;
            this.radioUnset.Location = new System.Drawing.Point(15, 20);
            this.radioUnset.Name = "radioUnset";
            this.radioUnset.Size = new System.Drawing.Size(59, 16);
            this.radioUnset.TabIndex = 7;
            this.radioUnset.TabStop = true;
            this.radioUnset.Text = "未设置";
            this.radioUnset.UseVisualStyleBackColor = true;
            // 
            // comBoxBsrf
            // 
            this.comBoxBsrf.Enabled = false;
            this.comBoxBsrf.FormattingEnabled = true;
            this.comBoxBsrf.Location = new System.Drawing.Point(96, 48);
            this.comBoxBsrf.Name = "comBoxBsrf";
            this.comBoxBsrf.Size = new System.Drawing.Size(120, 20);
            this.comBoxBsrf.TabIndex = 9;
            this.comBoxBsrf.Text = "unset";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comBoxUnitBore);
            this.groupBox2.Controls.Add(this.comBoxUnitDist);
            this.groupBox2.Controls.Add(this.lableBore);
            this.groupBox2.Controls.Add(this.lableDistance);
            this.groupBox2.Location = new System.Drawing.Point(247, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(247, 120);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "单位";
            // 
            // comBoxUnitBore
            // 
            this.comBoxUnitBore.FormattingEnabled = true;
            this.comBoxUnitBore.Items.AddRange(new object[]
                                                   {
                                                       "Inches",
                                                       "Inches USA",
                                                       "Inches PDMS",
                                                       "Millimetres",
                                                       "Centimetres",
                                                       "Metres"
                                                   });
            this.comBoxUnitBore.Location = new System.Drawing.Point(99, 58);
            this.comBoxUnitBore.Name = "comBoxUnitBore";
            this.comBoxUnitBore.Size = new System.Drawing.Size(124, 20);
            this.comBoxUnitBore.TabIndex = 6;
            // 
            // comBoxUnitDist
            // 
            this.comBoxUnitDist.FormattingEnabled = true;
            this.comBoxUnitDist.Items.AddRange(new object[]
                                                   {
                                                       "Feet & Inches USA",
                                                       "Feet & Inches",
                                                       "Inches",
                                                       "Inches USA",
                                                       "Inches PDMS",
                                                       "Millimetres",
                                                       "Centimetres",
                                                       "Metres"
                                                   });
            this.comBoxUnitDist.Location = new System.Drawing.Point(99, 18);
            this.comBoxUnitDist.Name = "comBoxUnitDist";
            this.comBoxUnitDist.Size = new System.Drawing.Size(124, 20);
            this.comBoxUnitDist.TabIndex = 5;
            // 
            // lableBore
            // 
            this.lableBore.Location = new System.Drawing.Point(16, 60);
            this.lableBore.Name = "lableBore";
            this.lableBore.Size = new System.Drawing.Size(60, 15);
            this.lableBore.TabIndex = 14;
            this.lableBore.Text = "    孔：";
            this.lableBore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lableDistance
            // 
            this.lableDistance.Location = new System.Drawing.Point(16, 21);
            this.lableDistance.Name = "lableDistance";
            this.lableDistance.Size = new System.Drawing.Size(60, 15);
            this.lableDistance.TabIndex = 14;
            this.lableDistance.Text = "距  离：";
            this.lableDistance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comBoxSizeRef);
            this.groupBox1.Controls.Add(this.lableWidth);
            this.groupBox1.Controls.Add(this.txtWidth);
            this.groupBox1.Controls.Add(this.lableReference);
            this.groupBox1.Controls.Add(this.lableHeight);
            this.groupBox1.Controls.Add(this.txtHeight);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(235, 120);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "尺寸";
            // 
            // comBoxSizeRef
            // 
            this.comBoxSizeRef.FormattingEnabled = true;
            this.comBoxSizeRef.Location = new System.Drawing.Point(96, 84);
            this.comBoxSizeRef.Name = "comBoxSizeRef";
            this.comBoxSizeRef.Size = new System.Drawing.Size(69, 20);
            this.comBoxSizeRef.TabIndex = 4;
            // 
            // lableWidth
            // 
            this.lableWidth.Location = new System.Drawing.Point(13, 21);
            this.lableWidth.Name = "lableWidth";
            this.lableWidth.Size = new System.Drawing.Size(60, 15);
            this.lableWidth.TabIndex = 13;
            this.lableWidth.Text = "宽  度：";
            this.lableWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWidth
            // 
            this.txtWidth.AcceptsReturn = true;
            this.txtWidth.InputType = Forms.TextType.eInt;
            this.txtWidth.Location = new System.Drawing.Point(96, 18);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(69, 21);
            this.txtWidth.TabIndex = 2;
            this.txtWidth.Text = "0";
            // 
            // lableReference
            // 
            this.lableReference.Location = new System.Drawing.Point(13, 87);
            this.lableReference.Name = "lableReference";
            this.lableReference.Size = new System.Drawing.Size(60, 15);
            this.lableReference.TabIndex = 14;
            this.lableReference.Text = "按标准：";
            this.lableReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lableHeight
            // 
            this.lableHeight.Location = new System.Drawing.Point(13, 54);
            this.lableHeight.Name = "lableHeight";
            this.lableHeight.Size = new System.Drawing.Size(60, 15);
            this.lableHeight.TabIndex = 14;
            this.lableHeight.Text = "高  度：";
            this.lableHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHeight
            // 
            this.txtHeight.AcceptsReturn = true;
            this.txtHeight.InputType = Forms.TextType.eInt;
            this.txtHeight.Location = new System.Drawing.Point(96, 51);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(69, 21);
            this.txtHeight.TabIndex = 3;
            this.txtHeight.Text = "0";
            // 
            // tabPageITXT
            // 
            this.tabPageITXT.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageITXT.Controls.Add(this.groupBox6);
            this.tabPageITXT.Controls.Add(this.groupBox5);
            this.tabPageITXT.Location = new System.Drawing.Point(4, 22);
            this.tabPageITXT.Name = "tabPageITXT";
            this.tabPageITXT.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageITXT.Size = new System.Drawing.Size(500, 259);
            this.tabPageITXT.TabIndex = 1;
            this.tabPageITXT.Text = "智能文本";
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(12, 121);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(473, 117);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "默认轴网系统";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioNumOnly);
            this.groupBox5.Controls.Add(this.radioSHIP);
            this.groupBox5.Controls.Add(this.radioXYZ);
            this.groupBox5.Controls.Add(this.radioENU);
            this.groupBox5.Location = new System.Drawing.Point(12, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(473, 71);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "位置格式";
            // 
            // radioNumOnly
            // 
            this.radioNumOnly.AutoSize = true;
            this.radioNumOnly.Location = new System.Drawing.Point(312, 31);
            this.radioNumOnly.Name = "radioNumOnly";
            this.radioNumOnly.Size = new System.Drawing.Size(59, 16);
            this.radioNumOnly.TabIndex = 5;
            this.radioNumOnly.Text = "仅数字";
            this.radioNumOnly.UseVisualStyleBackColor = true;
            // 
            // radioSHIP
            // 
            this.radioSHIP.AutoSize = true;
            this.radioSHIP.Location = new System.Drawing.Point(214, 31);
            this.radioSHIP.Name = "radioSHIP";
            this.radioSHIP.Size = new System.Drawing.Size(47, 16);
            this.radioSHIP.TabIndex = 4;
            this.radioSHIP.Text = "SHIP";
            this.radioSHIP.UseVisualStyleBackColor = true;
            // 
            // radioXYZ
            // 
            this.radioXYZ.AutoSize = true;
            this.radioXYZ.Location = new System.Drawing.Point(110, 31);
            this.radioXYZ.Name = "radioXYZ";
            this.radioXYZ.Size = new System.Drawing.Size(41, 16);
            this.radioXYZ.TabIndex = 3;
            this.radioXYZ.Text = "XYZ";
            this.radioXYZ.UseVisualStyleBackColor = true;
            // 
            // radioENU
            // 
            this.radioENU.AutoSize = true;
            this.radioENU.Checked = true;
            this.radioENU.Location = new System.Drawing.Point(15, 31);
            this.radioENU.Name = "radioENU";
            this.radioENU.Size = new System.Drawing.Size(41, 16);
            this.radioENU.TabIndex = 2;
            this.radioENU.TabStop = true;
            this.radioENU.Text = "ENU";
            this.radioENU.UseVisualStyleBackColor = true;
            // 
            // tabPagePen
            // 
            this.tabPagePen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPagePen.Controls.Add(this.tabControlPen);
            this.tabPagePen.Location = new System.Drawing.Point(4, 22);
            this.tabPagePen.Name = "tabPagePen";
            this.tabPagePen.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePen.Size = new System.Drawing.Size(500, 259);
            this.tabPagePen.TabIndex = 2;
            this.tabPagePen.Text = "画笔";
            // 
            // tabControlPen
            // 
            this.tabControlPen.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControlPen.Controls.Add(this.tabPageTXT);
            this.tabControlPen.Controls.Add(this.tabPageNL);
            this.tabControlPen.Controls.Add(this.tabPageLL);
            this.tabControlPen.Controls.Add(this.tabPageLF);
            this.tabControlPen.Controls.Add(this.tabPagePL);
            this.tabControlPen.Controls.Add(this.tabPageDL);
            this.tabControlPen.Controls.Add(this.tabPageHP);
            this.tabControlPen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPen.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControlPen.ItemSize = new System.Drawing.Size(30, 100);
            this.tabControlPen.Location = new System.Drawing.Point(3, 3);
            this.tabControlPen.Multiline = true;
            this.tabControlPen.Name = "tabControlPen";
            this.tabControlPen.SelectedIndex = 0;
            this.tabControlPen.Size = new System.Drawing.Size(494, 253);
            this.tabControlPen.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlPen.TabIndex = 0;
            this.tabControlPen.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControlPen_DrawItem);
            // 
            // tabPageTXT
            // 
            this.tabPageTXT.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageTXT.Controls.Add(this.labelFont);
            this.tabPageTXT.Controls.Add(this.comBoxFont);
            this.tabPageTXT.Controls.Add(this.SlctPenStyleCtrlTxt);
            this.tabPageTXT.Location = new System.Drawing.Point(104, 4);
            this.tabPageTXT.Name = "tabPageTXT";
            this.tabPageTXT.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTXT.Size = new System.Drawing.Size(386, 245);
            this.tabPageTXT.TabIndex = 0;
            this.tabPageTXT.Text = "文本风格";
            // 
            // labelFont
            // 
            this.labelFont.Location = new System.Drawing.Point(16, 69);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(55, 23);
            this.labelFont.TabIndex = 11;
            this.labelFont.Text = "字体：";
            this.labelFont.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comBoxFont
            // 
            this.comBoxFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comBoxFont.FormattingEnabled = true;
            this.comBoxFont.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.comBoxFont.Location = new System.Drawing.Point(88, 71);
            this.comBoxFont.Name = "comBoxFont";
            this.comBoxFont.Size = new System.Drawing.Size(245, 22);
            this.comBoxFont.TabIndex = 12;
            // 
            // SlctPenStyleCtrlTxt
            // 
            this.SlctPenStyleCtrlTxt.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.SlctPenStyleCtrlTxt.Location = new System.Drawing.Point(3, 3);
            this.SlctPenStyleCtrlTxt.Name = "SlctPenStyleCtrlTxt";
            this.SlctPenStyleCtrlTxt.Size = new System.Drawing.Size(380, 63);
            this.SlctPenStyleCtrlTxt.Style = "Solid";
            this.SlctPenStyleCtrlTxt.TabIndex = 0;
            // 
            // tabPageNL
            // 
            this.tabPageNL.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageNL.Controls.Add(this.SlctPenStyleCtrlNL);
            this.tabPageNL.Location = new System.Drawing.Point(104, 4);
            this.tabPageNL.Name = "tabPageNL";
            this.tabPageNL.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNL.Size = new System.Drawing.Size(386, 245);
            this.tabPageNL.TabIndex = 1;
            this.tabPageNL.Text = "注释风格";
            // 
            // SlctPenStyleCtrlNL
            // 
            this.SlctPenStyleCtrlNL.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.SlctPenStyleCtrlNL.Location = new System.Drawing.Point(3, 3);
            this.SlctPenStyleCtrlNL.Name = "SlctPenStyleCtrlNL";
            this.SlctPenStyleCtrlNL.Size = new System.Drawing.Size(380, 240);
            this.SlctPenStyleCtrlNL.Style = "Solid";
            this.SlctPenStyleCtrlNL.TabIndex = 0;
            // 
            // tabPageLL
            // 
            this.tabPageLL.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageLL.Controls.Add(this.SlctPenStyleCtrlLL);
            this.tabPageLL.Location = new System.Drawing.Point(104, 4);
            this.tabPageLL.Name = "tabPageLL";
            this.tabPageLL.Size = new System.Drawing.Size(386, 245);
            this.tabPageLL.TabIndex = 2;
            this.tabPageLL.Text = "引线风格";
            // 
            // SlctPenStyleCtrlLL
            // 
            this.SlctPenStyleCtrlLL.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.SlctPenStyleCtrlLL.Location = new System.Drawing.Point(3, 3);
            this.SlctPenStyleCtrlLL.Name = "SlctPenStyleCtrlLL";
            this.SlctPenStyleCtrlLL.Size = new System.Drawing.Size(380, 240);
            this.SlctPenStyleCtrlLL.Style = "Solid";
            this.SlctPenStyleCtrlLL.TabIndex = 0;
            // 
            // tabPageLF
            // 
            this.tabPageLF.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageLF.Controls.Add(this.SlctPenStyleCtrlLF);
            this.tabPageLF.Location = new System.Drawing.Point(104, 4);
            this.tabPageLF.Name = "tabPageLF";
            this.tabPageLF.Size = new System.Drawing.Size(386, 245);
            this.tabPageLF.TabIndex = 3;
            this.tabPageLF.Text = "标签框风格";
            // 
            // SlctPenStyleCtrlLF
            // 
            this.SlctPenStyleCtrlLF.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.SlctPenStyleCtrlLF.Location = new System.Drawing.Point(3, 3);
            this.SlctPenStyleCtrlLF.Name = "SlctPenStyleCtrlLF";
            this.SlctPenStyleCtrlLF.Size = new System.Drawing.Size(380, 240);
            this.SlctPenStyleCtrlLF.Style = "Solid";
            this.SlctPenStyleCtrlLF.TabIndex = 0;
            // 
            // tabPagePL
            // 
            this.tabPagePL.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPagePL.Controls.Add(this.SlctPenStyleCtrlPL);
            this.tabPagePL.Location = new System.Drawing.Point(104, 4);
            this.tabPagePL.Name = "tabPagePL";
            this.tabPagePL.Size = new System.Drawing.Size(386, 245);
            this.tabPagePL.TabIndex = 4;
            this.tabPagePL.Text = "标注垂线风格";
            // 
            // SlctPenStyleCtrlPL
            // 
            this.SlctPenStyleCtrlPL.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.SlctPenStyleCtrlPL.Location = new System.Drawing.Point(3, 3);
            this.SlctPenStyleCtrlPL.Name = "SlctPenStyleCtrlPL";
            this.SlctPenStyleCtrlPL.Size = new System.Drawing.Size(380, 240);
            this.SlctPenStyleCtrlPL.Style = "Solid";
            this.SlctPenStyleCtrlPL.TabIndex = 0;
            // 
            // tabPageDL
            // 
            this.tabPageDL.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageDL.Controls.Add(this.SlctPenStyleCtrlDL);
            this.tabPageDL.Location = new System.Drawing.Point(104, 4);
            this.tabPageDL.Name = "tabPageDL";
            this.tabPageDL.Size = new System.Drawing.Size(386, 245);
            this.tabPageDL.TabIndex = 5;
            this.tabPageDL.Text = "标注风格";
            // 
            // SlctPenStyleCtrlDL
            // 
            this.SlctPenStyleCtrlDL.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.SlctPenStyleCtrlDL.Location = new System.Drawing.Point(3, 3);
            this.SlctPenStyleCtrlDL.Name = "SlctPenStyleCtrlDL";
            this.SlctPenStyleCtrlDL.Size = new System.Drawing.Size(380, 240);
            this.SlctPenStyleCtrlDL.Style = "Solid";
            this.SlctPenStyleCtrlDL.TabIndex = 0;
            // 
            // tabPageHP
            // 
            this.tabPageHP.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageHP.Controls.Add(this.SlctPenStyleCtrlHP);
            this.tabPageHP.Location = new System.Drawing.Point(104, 4);
            this.tabPageHP.Name = "tabPageHP";
            this.tabPageHP.Size = new System.Drawing.Size(386, 245);
            this.tabPageHP.TabIndex = 6;
            this.tabPageHP.Text = "填充模式";
            // 
            // SlctPenStyleCtrlHP
            // 
            this.SlctPenStyleCtrlHP.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.SlctPenStyleCtrlHP.Location = new System.Drawing.Point(3, 3);
            this.SlctPenStyleCtrlHP.Name = "SlctPenStyleCtrlHP";
            this.SlctPenStyleCtrlHP.Size = new System.Drawing.Size(380, 239);
            this.SlctPenStyleCtrlHP.Style = "Solid";
            this.SlctPenStyleCtrlHP.TabIndex = 0;
            // 
            // tabPageMisc
            // 
            this.tabPageMisc.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageMisc.Controls.Add(this.comBoxHrsf);
            this.tabPageMisc.Controls.Add(this.comBoxRrsf);
            this.tabPageMisc.Controls.Add(this.comBoxLterminator);
            this.tabPageMisc.Controls.Add(this.comBoxDterminator);
            this.tabPageMisc.Controls.Add(this.comBoxDateFormat);
            this.tabPageMisc.Controls.Add(this.labelHrsf);
            this.tabPageMisc.Controls.Add(this.labelRrsf);
            this.tabPageMisc.Controls.Add(this.labelLterminator);
            this.tabPageMisc.Controls.Add(this.labelDterminator);
            this.tabPageMisc.Controls.Add(this.labelDateFormat);
            this.tabPageMisc.Controls.Add(this.labelNtext);
            this.tabPageMisc.Controls.Add(this.txtNtext);
            this.tabPageMisc.Location = new System.Drawing.Point(4, 22);
            this.tabPageMisc.Name = "tabPageMisc";
            this.tabPageMisc.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMisc.Size = new System.Drawing.Size(500, 259);
            this.tabPageMisc.TabIndex = 3;
            this.tabPageMisc.Text = "其他";
            // 
            // comBoxHrsf
            // 
            this.comBoxHrsf.FormattingEnabled = true;
            this.comBoxHrsf.Location = new System.Drawing.Point(117, 190);
            this.comBoxHrsf.Name = "comBoxHrsf";
            this.comBoxHrsf.Size = new System.Drawing.Size(222, 20);
            this.comBoxHrsf.TabIndex = 7;
            // 
            // comBoxRrsf
            // 
            this.comBoxRrsf.FormattingEnabled = true;
            this.comBoxRrsf.Location = new System.Drawing.Point(117, 155);
            this.comBoxRrsf.Name = "comBoxRrsf";
            this.comBoxRrsf.Size = new System.Drawing.Size(222, 20);
            this.comBoxRrsf.TabIndex = 6;
            // 
            // comBoxLterminator
            // 
            this.comBoxLterminator.FormattingEnabled = true;
            this.comBoxLterminator.Items.AddRange(new object[]
                                                      {
                                                          "Arrows",
                                                          "Dots",
                                                          "Obliques",
                                                          "Open arrows",
                                                          "Narrow darts",
                                                          "Wide darts",
                                                          "Slashes",
                                                          "Open dots",
                                                          "Off"
                                                      });
            this.comBoxLterminator.Location = new System.Drawing.Point(117, 120);
            this.comBoxLterminator.Name = "comBoxLterminator";
            this.comBoxLterminator.Size = new System.Drawing.Size(130, 20);
            this.comBoxLterminator.TabIndex = 5;
            // 
            // comBoxDterminator
            // 
            this.comBoxDterminator.FormattingEnabled = true;
            this.comBoxDterminator.Items.AddRange(new object[]
                                                      {
                                                          "Arrows",
                                                          "Dots",
                                                          "Obliques",
                                                          "Open arrows",
                                                          "Narrow darts",
                                                          "Wide darts",
                                                          "Slashes",
                                                          "Open dots",
                                                          "Off"
                                                      });
            this.comBoxDterminator.Location = new System.Drawing.Point(117, 85);
            this.comBoxDterminator.Name = "comBoxDterminator";
            this.comBoxDterminator.Size = new System.Drawing.Size(130, 20);
            this.comBoxDterminator.TabIndex = 4;
            // 
            // comBoxDateFormat
            // 
            this.comBoxDateFormat.FormattingEnabled = true;
            this.comBoxDateFormat.Items.AddRange(new object[]
                                                     {
                                                         "DDMMYYYY",
                                                         "DDMMYY",
                                                         "MMDDYYYY",
                                                         "MMDDYY",
                                                         "DDMONYYYY",
                                                         "DDMONYY"
                                                     });
            this.comBoxDateFormat.Location = new System.Drawing.Point(117, 50);
            this.comBoxDateFormat.Name = "comBoxDateFormat";
            this.comBoxDateFormat.Size = new System.Drawing.Size(130, 20);
            this.comBoxDateFormat.TabIndex = 3;
            // 
            // labelHrsf
            // 
            this.labelHrsf.Location = new System.Drawing.Point(6, 190);
            this.labelHrsf.Name = "labelHrsf";
            this.labelHrsf.Size = new System.Drawing.Size(100, 25);
            this.labelHrsf.TabIndex = 16;
            this.labelHrsf.Text = "填充规则引用：";
            this.labelHrsf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelRrsf
            // 
            this.labelRrsf.Location = new System.Drawing.Point(6, 155);
            this.labelRrsf.Name = "labelRrsf";
            this.labelRrsf.Size = new System.Drawing.Size(100, 25);
            this.labelRrsf.TabIndex = 16;
            this.labelRrsf.Text = "规则引用：";
            this.labelRrsf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelLterminator
            // 
            this.labelLterminator.Location = new System.Drawing.Point(6, 120);
            this.labelLterminator.Name = "labelLterminator";
            this.labelLterminator.Size = new System.Drawing.Size(100, 25);
            this.labelLterminator.TabIndex = 16;
            this.labelLterminator.Text = "引线端类型：";
            this.labelLterminator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDterminator
            // 
            this.labelDterminator.Location = new System.Drawing.Point(6, 85);
            this.labelDterminator.Name = "labelDterminator";
            this.labelDterminator.Size = new System.Drawing.Size(100, 25);
            this.labelDterminator.TabIndex = 16;
            this.labelDterminator.Text = "标注端类型：";
            this.labelDterminator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDateFormat
            // 
            this.labelDateFormat.Location = new System.Drawing.Point(6, 50);
            this.labelDateFormat.Name = "labelDateFormat";
            this.labelDateFormat.Size = new System.Drawing.Size(100, 25);
            this.labelDateFormat.TabIndex = 16;
            this.labelDateFormat.Text = "日期格式：";
            this.labelDateFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelNtext
            // 
            this.labelNtext.Location = new System.Drawing.Point(6, 15);
            this.labelNtext.Name = "labelNtext";
            this.labelNtext.Size = new System.Drawing.Size(100, 25);
            this.labelNtext.TabIndex = 16;
            this.labelNtext.Text = "空文本：";
            this.labelNtext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNtext
            // 
            this.txtNtext.AcceptsReturn = true;
            this.txtNtext.InputType = Forms.TextType.eText;
            this.txtNtext.Location = new System.Drawing.Point(117, 15);
            this.txtNtext.Name = "txtNtext";
            this.txtNtext.Size = new System.Drawing.Size(130, 21);
            this.txtNtext.TabIndex = 2;
            this.txtNtext.Text = "---";
            // 
            // txtName
            // 
            this.txtName.AcceptsReturn = true;
            this.txtName.InputType = Forms.TextType.eText;
            this.txtName.Location = new System.Drawing.Point(84, 22);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(185, 21);
            this.txtName.TabIndex = 0;
            this.txtName.Text = "unset";
            // 
            // DeptAttributeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 412);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelName);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(550, 450);
            this.MinimumSize = new System.Drawing.Size(550, 450);
            this.Name = "DeptAttributeForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "部门属性";
            this.tabControl.ResumeLayout(false);
            this.tabPageSiUn.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageITXT.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPagePen.ResumeLayout(false);
            this.tabControlPen.ResumeLayout(false);
            this.tabPageTXT.ResumeLayout(false);
            this.tabPageNL.ResumeLayout(false);
            this.tabPageLL.ResumeLayout(false);
            this.tabPageLF.ResumeLayout(false);
            this.tabPagePL.ResumeLayout(false);
            this.tabPageDL.ResumeLayout(false);
            this.tabPageHP.ResumeLayout(false);
            this.tabPageMisc.ResumeLayout(false);
            this.tabPageMisc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageSiUn;
        private System.Windows.Forms.TabPage tabPageITXT;
        private System.Windows.Forms.TabPage tabPagePen;
        private System.Windows.Forms.TabPage tabPageMisc;
        private System.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.Label lableWidth;
        private PelretecTextBox txtWidth;
        private System.Windows.Forms.Label lableHeight;
        private PelretecTextBox txtHeight;
    
       

       
       
        private PelretecTextBox txtName;
       
        private System.Windows.Forms.ComboBox comBoxSizeRef;
        private System.Windows.Forms.Label lableReference;
        
        private System.Windows.Forms.GroupBox groupBox2;

        private System.Windows.Forms.ComboBox comBoxUnitBore;
        private System.Windows.Forms.ComboBox comBoxUnitDist;
        private System.Windows.Forms.Label lableBore;
        private System.Windows.Forms.Label lableDistance;

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioBsfname;
        private System.Windows.Forms.RadioButton radioBsrf;
        private System.Windows.Forms.RadioButton radioUnset;

        private System.Windows.Forms.ComboBox comBoxBsrf;

        private PelretecTextBox txtBsfname;

        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lableMetric;
        private System.Windows.Forms.Label lableAngles;
        private System.Windows.Forms.Label lableFractions;
        private System.Windows.Forms.Label lableImperial;
        private System.Windows.Forms.Label lableFractionsU;
        private System.Windows.Forms.Label lableImperialU;
        private System.Windows.Forms.Label lableMetricU;
       
        private PelretecTextBox txtImperial;
        private PelretecTextBox txtMetric;
        private System.Windows.Forms.ComboBox comBoxAnglesU;
        private PelretecTextBox txtAngles;
        private PelretecTextBox txtFractions;

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioSHIP;
        private System.Windows.Forms.RadioButton radioXYZ;
        private System.Windows.Forms.RadioButton radioENU;
        private System.Windows.Forms.RadioButton radioNumOnly;

        private System.Windows.Forms.GroupBox groupBox6;

        private PelretecTextBox txtNtext;
        private System.Windows.Forms.Label labelDateFormat;
        private System.Windows.Forms.Label labelNtext;
        private System.Windows.Forms.ComboBox comBoxDateFormat;
        private System.Windows.Forms.ComboBox comBoxHrsf;
        private System.Windows.Forms.ComboBox comBoxRrsf;
        private System.Windows.Forms.ComboBox comBoxLterminator;
        private System.Windows.Forms.ComboBox comBoxDterminator;
        private System.Windows.Forms.Label labelHrsf;
        private System.Windows.Forms.Label labelRrsf;
        private System.Windows.Forms.Label labelLterminator;
        private System.Windows.Forms.Label labelDterminator;

        private System.Windows.Forms.TabControl tabControlPen;
        private System.Windows.Forms.TabPage tabPageNL;
        private System.Windows.Forms.TabPage tabPageTXT;
        private System.Windows.Forms.TabPage tabPageLL;
        private System.Windows.Forms.TabPage tabPageLF;
        private System.Windows.Forms.TabPage tabPagePL;
        private System.Windows.Forms.TabPage tabPageDL;
        private System.Windows.Forms.TabPage tabPageHP;

        private SelectPenStyleCtrl SlctPenStyleCtrlTxt;
        private SelectPenStyleCtrl SlctPenStyleCtrlNL;
        private SelectPenStyleCtrl SlctPenStyleCtrlLL;
        private SelectPenStyleCtrl SlctPenStyleCtrlLF;
        private SelectPenStyleCtrl SlctPenStyleCtrlPL;
        private SelectPenStyleCtrl SlctPenStyleCtrlDL;
        private SelectPenStyleCtrl SlctPenStyleCtrlHP;
        private System.Windows.Forms.ComboBox comBoxFont;
        private System.Windows.Forms.Label labelFont;
    }
}
