/*
 * Shows a dialog of numeric boxes and drop-down lists holding default values, and uses a
 * DefaultSaveControl to pick, read and save preset files under the application's Config\UI\STEEL
 * folder. Each value control carries a Tag string naming a private field of ASLDefaultDatas, and
 * reflection copies control values into those fields. At construction the form snapshots the
 * controls, then selects the first preset entry after which ASLDefaultDatas.Instance equals that
 * snapshot, or restores built-in values when none does. On close, a second snapshot is compared
 * with the first, and any difference goes through the save control's prompt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.Forms;

namespace Pelretec.StructureTransaction.AslModeller
{
  /// <summary>
  /// Holds two ASLDefaultDatas objects: a baseline snapshot and a close-time copy, both filled from
  /// the controls in groupBox1.
  /// </summary>
  public class ASLDefaults : PelretecBaseForm
  {
    /// <summary>
    /// Dispose releases this container only when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    
    /// <summary>
    /// The ASLDEF_ controls are matched to data fields by the Tag strings set in
    /// InitializeControlTagValue, not by their control names.
    /// </summary>
    private System.Windows.Forms.DoubleTextBox ASLDEF_FT;
    private System.Windows.Forms.DoubleTextBox ASLDEF_KPT;
    private System.Windows.Forms.DoubleTextBox ASLDEF_LC;
    private System.Windows.Forms.DoubleTextBox ASLDEF_LRD;
    private System.Windows.Forms.DoubleTextBox ASLDEF_HD;
    private System.Windows.Forms.DoubleTextBox ASLDEF_HI;
    private System.Windows.Forms.DoubleTextBox ASLDEF_HER;
    private System.Windows.Forms.DoubleTextBox ASLDEF_HC;
    private System.Windows.Forms.ComboBox ASLDEF_HJ;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.DoubleTextBox ASLDEF_FPC;
    private System.Windows.Forms.GroupBox groupBox1;
    /// <summary>
    /// This control sits directly on the form, outside groupBox1, so SetDefaultDatasValue never
    /// reads it.
    /// </summary>
    private Pelretec.Forms.DefaultSaveControl defaultSaveControl1;
    private System.Windows.Forms.DoubleTextBox ASLDEF_SA;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.DoubleTextBox ASLDEF_SST;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.DoubleTextBox ASLDEF_SSD;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.DoubleTextBox ASLDEF_SWBT;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.DoubleTextBox ASLDEF_HPI;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.ComboBox ASLDEF_PT;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.DoubleTextBox ASLDEF_MPP;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.DoubleTextBox ASLDEF_OPID;
    private System.Windows.Forms.Label label17;
    /// <summary>
    /// This is the only IntTextBox, and its Tag names the field "m_iSPF", so the boxed int goes
    /// into an int field.
    /// </summary>
    private System.Windows.Forms.IntTextBox ASLDEF_SPF;
    private System.Windows.Forms.DoubleTextBox ASLDEF_KPD;

    /// <summary>
    /// When disposing is true, the components container is released before the base form is
    /// disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    /// <summary>
    /// Places every value box, drop-down list and label inside groupBox1 and gives the boxes the
    /// starting values that AllDatasAreDefault repeats. Each DoubleTextBox is bounded by the full
    /// double range and the IntTextBox by the full int range. It also hooks FormClosing.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ASLDefaults));
      this.ASLDEF_HJ = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this.label14 = new System.Windows.Forms.Label();
      this.label15 = new System.Windows.Forms.Label();
      this.label16 = new System.Windows.Forms.Label();
      this.ASLDEF_HC = new System.Windows.Forms.DoubleTextBox();
      this.ASLDEF_HER = new System.Windows.Forms.DoubleTextBox();
      this.ASLDEF_HI = new System.Windows.Forms.DoubleTextBox();
      this.ASLDEF_HD = new System.Windows.Forms.DoubleTextBox();
      this.ASLDEF_LRD = new System.Windows.Forms.DoubleTextBox();
      this.ASLDEF_LC = new System.Windows.Forms.DoubleTextBox();
      this.ASLDEF_KPT = new System.Windows.Forms.DoubleTextBox();
      this.ASLDEF_FT = new System.Windows.Forms.DoubleTextBox();
      this.label23 = new System.Windows.Forms.Label();
      this.ASLDEF_FPC = new System.Windows.Forms.DoubleTextBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.ASLDEF_SPF = new System.Windows.Forms.IntTextBox();
      this.label19 = new System.Windows.Forms.Label();
      this.ASLDEF_MPP = new System.Windows.Forms.DoubleTextBox();
      this.label18 = new System.Windows.Forms.Label();
      this.ASLDEF_OPID = new System.Windows.Forms.DoubleTextBox();
      this.label17 = new System.Windows.Forms.Label();
      this.ASLDEF_PT = new System.Windows.Forms.ComboBox();
      this.label12 = new System.Windows.Forms.Label();
      this.ASLDEF_HPI = new System.Windows.Forms.DoubleTextBox();
      this.label10 = new System.Windows.Forms.Label();
      this.ASLDEF_SWBT = new System.Windows.Forms.DoubleTextBox();
      this.label9 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.ASLDEF_SST = new System.Windows.Forms.DoubleTextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.ASLDEF_SSD = new System.Windows.Forms.DoubleTextBox();
      this.ASLDEF_SA = new System.Windows.Forms.DoubleTextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.defaultSaveControl1 = new Pelretec.Forms.DefaultSaveControl();
      this.ASLDEF_KPD = new System.Windows.Forms.DoubleTextBox();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // ASLDEF_HJ
      // 
      this.ASLDEF_HJ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ASLDEF_HJ.FormattingEnabled = true;
      this.ASLDEF_HJ.Location = new System.Drawing.Point(159, 336);
      this.ASLDEF_HJ.Name = "ASLDEF_HJ";
      this.ASLDEF_HJ.Size = new System.Drawing.Size(165, 20);
      this.ASLDEF_HJ.TabIndex = 9;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(9, 18);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(65, 12);
      this.label1.TabIndex = 24;
      this.label1.Text = "踏板厚度：";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(9, 41);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(65, 12);
      this.label2.TabIndex = 25;
      this.label2.Text = "踢板深度：";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(9, 64);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(65, 12);
      this.label3.TabIndex = 26;
      this.label3.Text = "踢板厚度：";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(9, 87);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(113, 12);
      this.label4.TabIndex = 27;
      this.label4.Text = "爬梯间距（净距）：";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(9, 110);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(65, 12);
      this.label5.TabIndex = 28;
      this.label5.Text = "踏棍直径：";
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(9, 250);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(161, 12);
      this.label11.TabIndex = 34;
      this.label11.Text = "扶手栏杆到梯梁边缘的距离：";
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(9, 273);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(89, 12);
      this.label13.TabIndex = 36;
      this.label13.Text = "扶手栏杆直径：";
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(9, 296);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(89, 12);
      this.label14.TabIndex = 37;
      this.label14.Text = "扶手中心高度：";
      // 
      // label15
      // 
      this.label15.AutoSize = true;
      this.label15.Location = new System.Drawing.Point(9, 320);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(161, 12);
      this.label15.TabIndex = 38;
      this.label15.Text = "扶手栏杆弯头（手肘）半径：";
      // 
      // label16
      // 
      this.label16.AutoSize = true;
      this.label16.Location = new System.Drawing.Point(9, 342);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(89, 12);
      this.label16.TabIndex = 39;
      this.label16.Text = "扶手连接类型：";
      // 
      // ASLDEF_HC
      // 
      this.ASLDEF_HC.Location = new System.Drawing.Point(159, 290);
      this.ASLDEF_HC.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_HC.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_HC.Name = "ASLDEF_HC";
      this.ASLDEF_HC.ShowError = false;
      this.ASLDEF_HC.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_HC.TabIndex = 7;
      this.ASLDEF_HC.Text = "535";
      this.ASLDEF_HC.Value = 535;
      // 
      // ASLDEF_HER
      // 
      this.ASLDEF_HER.Location = new System.Drawing.Point(159, 313);
      this.ASLDEF_HER.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_HER.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_HER.Name = "ASLDEF_HER";
      this.ASLDEF_HER.ShowError = false;
      this.ASLDEF_HER.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_HER.TabIndex = 8;
      this.ASLDEF_HER.Text = "50";
      this.ASLDEF_HER.Value = 50;
      // 
      // ASLDEF_HI
      // 
      this.ASLDEF_HI.Location = new System.Drawing.Point(159, 244);
      this.ASLDEF_HI.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_HI.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_HI.Name = "ASLDEF_HI";
      this.ASLDEF_HI.ShowError = false;
      this.ASLDEF_HI.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_HI.TabIndex = 5;
      this.ASLDEF_HI.Text = "76";
      this.ASLDEF_HI.Value = 76;
      // 
      // ASLDEF_HD
      // 
      this.ASLDEF_HD.Location = new System.Drawing.Point(159, 267);
      this.ASLDEF_HD.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_HD.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_HD.Name = "ASLDEF_HD";
      this.ASLDEF_HD.ShowError = false;
      this.ASLDEF_HD.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_HD.TabIndex = 6;
      this.ASLDEF_HD.Text = "38";
      this.ASLDEF_HD.Value = 38;
      // 
      // ASLDEF_LRD
      // 
      this.ASLDEF_LRD.Location = new System.Drawing.Point(159, 106);
      this.ASLDEF_LRD.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_LRD.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_LRD.Name = "ASLDEF_LRD";
      this.ASLDEF_LRD.ShowError = false;
      this.ASLDEF_LRD.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_LRD.TabIndex = 4;
      this.ASLDEF_LRD.Text = "20";
      this.ASLDEF_LRD.Value = 20;
      // 
      // ASLDEF_LC
      // 
      this.ASLDEF_LC.Location = new System.Drawing.Point(159, 83);
      this.ASLDEF_LC.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_LC.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_LC.Name = "ASLDEF_LC";
      this.ASLDEF_LC.ShowError = false;
      this.ASLDEF_LC.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_LC.TabIndex = 3;
      this.ASLDEF_LC.Text = "200";
      this.ASLDEF_LC.Value = 200;
      // 
      // ASLDEF_KPT
      // 
      this.ASLDEF_KPT.Location = new System.Drawing.Point(159, 60);
      this.ASLDEF_KPT.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_KPT.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_KPT.Name = "ASLDEF_KPT";
      this.ASLDEF_KPT.ShowError = false;
      this.ASLDEF_KPT.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_KPT.TabIndex = 2;
      this.ASLDEF_KPT.Text = "10";
      this.ASLDEF_KPT.Value = 10;
      // 
      // ASLDEF_FT
      // 
      this.ASLDEF_FT.Location = new System.Drawing.Point(159, 14);
      this.ASLDEF_FT.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_FT.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_FT.Name = "ASLDEF_FT";
      this.ASLDEF_FT.ShowError = false;
      this.ASLDEF_FT.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_FT.TabIndex = 0;
      this.ASLDEF_FT.Text = "25";
      this.ASLDEF_FT.Value = 25;
      // 
      // label23
      // 
      this.label23.AutoSize = true;
      this.label23.Location = new System.Drawing.Point(9, 388);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(137, 12);
      this.label23.TabIndex = 47;
      this.label23.Text = "地板（楼板）开口间距：";
      // 
      // ASLDEF_FPC
      // 
      this.ASLDEF_FPC.Location = new System.Drawing.Point(159, 380);
      this.ASLDEF_FPC.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_FPC.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_FPC.Name = "ASLDEF_FPC";
      this.ASLDEF_FPC.ShowError = false;
      this.ASLDEF_FPC.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_FPC.TabIndex = 48;
      this.ASLDEF_FPC.Text = "50";
      this.ASLDEF_FPC.Value = 50;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.ASLDEF_SPF);
      this.groupBox1.Controls.Add(this.label19);
      this.groupBox1.Controls.Add(this.ASLDEF_MPP);
      this.groupBox1.Controls.Add(this.label18);
      this.groupBox1.Controls.Add(this.ASLDEF_OPID);
      this.groupBox1.Controls.Add(this.label17);
      this.groupBox1.Controls.Add(this.ASLDEF_PT);
      this.groupBox1.Controls.Add(this.label12);
      this.groupBox1.Controls.Add(this.ASLDEF_HPI);
      this.groupBox1.Controls.Add(this.label10);
      this.groupBox1.Controls.Add(this.ASLDEF_SWBT);
      this.groupBox1.Controls.Add(this.label9);
      this.groupBox1.Controls.Add(this.label8);
      this.groupBox1.Controls.Add(this.ASLDEF_SST);
      this.groupBox1.Controls.Add(this.label7);
      this.groupBox1.Controls.Add(this.ASLDEF_SSD);
      this.groupBox1.Controls.Add(this.ASLDEF_SA);
      this.groupBox1.Controls.Add(this.label6);
      this.groupBox1.Controls.Add(this.ASLDEF_FT);
      this.groupBox1.Controls.Add(this.ASLDEF_FPC);
      this.groupBox1.Controls.Add(this.ASLDEF_KPT);
      this.groupBox1.Controls.Add(this.label23);
      this.groupBox1.Controls.Add(this.ASLDEF_LC);
      this.groupBox1.Controls.Add(this.ASLDEF_KPD);
      this.groupBox1.Controls.Add(this.ASLDEF_LRD);
      this.groupBox1.Controls.Add(this.ASLDEF_HD);
      this.groupBox1.Controls.Add(this.ASLDEF_HI);
      this.groupBox1.Controls.Add(this.ASLDEF_HER);
      this.groupBox1.Controls.Add(this.ASLDEF_HC);
      this.groupBox1.Controls.Add(this.ASLDEF_HJ);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.label16);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.label15);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.label14);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.label13);
      this.groupBox1.Controls.Add(this.label5);
      this.groupBox1.Controls.Add(this.label11);
      this.groupBox1.Location = new System.Drawing.Point(10, 59);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(330, 479);
      this.groupBox1.TabIndex = 49;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "默认设置";
      // 
      // ASLDEF_SPF
      // 
      this.ASLDEF_SPF.Location = new System.Drawing.Point(178, 449);
      this.ASLDEF_SPF.MaxValue = 2147483647;
      this.ASLDEF_SPF.MinValue = -2147483648;
      this.ASLDEF_SPF.Name = "ASLDEF_SPF";
      this.ASLDEF_SPF.ShowError = false;
      this.ASLDEF_SPF.Size = new System.Drawing.Size(146, 21);
      this.ASLDEF_SPF.TabIndex = 66;
      this.ASLDEF_SPF.Text = "18";
      this.ASLDEF_SPF.Value = 18;
      // 
      // label19
      // 
      this.label19.AutoSize = true;
      this.label19.Location = new System.Drawing.Point(9, 454);
      this.label19.Name = "label19";
      this.label19.Size = new System.Drawing.Size(173, 12);
      this.label19.TabIndex = 65;
      this.label19.Text = "梯段最大级（踏步、阶梯）数：";
      // 
      // ASLDEF_MPP
      // 
      this.ASLDEF_MPP.Location = new System.Drawing.Point(159, 426);
      this.ASLDEF_MPP.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_MPP.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_MPP.Name = "ASLDEF_MPP";
      this.ASLDEF_MPP.ShowError = false;
      this.ASLDEF_MPP.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_MPP.TabIndex = 64;
      this.ASLDEF_MPP.Text = "1500";
      this.ASLDEF_MPP.Value = 1500;
      // 
      // label18
      // 
      this.label18.AutoSize = true;
      this.label18.Location = new System.Drawing.Point(9, 433);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(137, 12);
      this.label18.TabIndex = 63;
      this.label18.Text = "扶手栏杆柱的最大高度：";
      // 
      // ASLDEF_OPID
      // 
      this.ASLDEF_OPID.Location = new System.Drawing.Point(159, 403);
      this.ASLDEF_OPID.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_OPID.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_OPID.Name = "ASLDEF_OPID";
      this.ASLDEF_OPID.ShowError = false;
      this.ASLDEF_OPID.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_OPID.TabIndex = 62;
      this.ASLDEF_OPID.Text = "75";
      this.ASLDEF_OPID.Value = 75;
      // 
      // label17
      // 
      this.label17.AutoSize = true;
      this.label17.Location = new System.Drawing.Point(9, 409);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(113, 12);
      this.label17.TabIndex = 61;
      this.label17.Text = "外侧栏杆插入深度：";
      // 
      // ASLDEF_PT
      // 
      this.ASLDEF_PT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ASLDEF_PT.FormattingEnabled = true;
      this.ASLDEF_PT.Location = new System.Drawing.Point(159, 358);
      this.ASLDEF_PT.Name = "ASLDEF_PT";
      this.ASLDEF_PT.Size = new System.Drawing.Size(165, 20);
      this.ASLDEF_PT.TabIndex = 60;
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(9, 364);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(65, 12);
      this.label12.TabIndex = 59;
      this.label12.Text = "栏杆类型：";
      // 
      // ASLDEF_HPI
      // 
      this.ASLDEF_HPI.Location = new System.Drawing.Point(159, 221);
      this.ASLDEF_HPI.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_HPI.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_HPI.Name = "ASLDEF_HPI";
      this.ASLDEF_HPI.ShowError = false;
      this.ASLDEF_HPI.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_HPI.TabIndex = 58;
      this.ASLDEF_HPI.Text = "200";
      this.ASLDEF_HPI.Value = 200;
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(9, 226);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(149, 12);
      this.label10.TabIndex = 57;
      this.label10.Text = "扶手栏杆到梯梁端的距离：";
      // 
      // ASLDEF_SWBT
      // 
      this.ASLDEF_SWBT.Location = new System.Drawing.Point(159, 198);
      this.ASLDEF_SWBT.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_SWBT.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_SWBT.Name = "ASLDEF_SWBT";
      this.ASLDEF_SWBT.ShowError = false;
      this.ASLDEF_SWBT.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_SWBT.TabIndex = 56;
      this.ASLDEF_SWBT.Text = "1200";
      this.ASLDEF_SWBT.Value = 1200;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(9, 203);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(65, 12);
      this.label9.TabIndex = 55;
      this.label9.Text = "梯段宽度：";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(9, 180);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(65, 12);
      this.label8.TabIndex = 54;
      this.label8.Text = "梯梁厚度：";
      // 
      // ASLDEF_SST
      // 
      this.ASLDEF_SST.Location = new System.Drawing.Point(159, 175);
      this.ASLDEF_SST.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_SST.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_SST.Name = "ASLDEF_SST";
      this.ASLDEF_SST.ShowError = false;
      this.ASLDEF_SST.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_SST.TabIndex = 53;
      this.ASLDEF_SST.Text = "75";
      this.ASLDEF_SST.Value = 75;
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(9, 157);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(65, 12);
      this.label7.TabIndex = 52;
      this.label7.Text = "梯梁深度：";
      // 
      // ASLDEF_SSD
      // 
      this.ASLDEF_SSD.Location = new System.Drawing.Point(159, 152);
      this.ASLDEF_SSD.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_SSD.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_SSD.Name = "ASLDEF_SSD";
      this.ASLDEF_SSD.ShowError = false;
      this.ASLDEF_SSD.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_SSD.TabIndex = 51;
      this.ASLDEF_SSD.Text = "200";
      this.ASLDEF_SSD.Value = 200;
      // 
      // ASLDEF_SA
      // 
      this.ASLDEF_SA.Location = new System.Drawing.Point(159, 129);
      this.ASLDEF_SA.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_SA.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_SA.Name = "ASLDEF_SA";
      this.ASLDEF_SA.ShowError = false;
      this.ASLDEF_SA.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_SA.TabIndex = 50;
      this.ASLDEF_SA.Text = "34";
      this.ASLDEF_SA.Value = 34;
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(9, 132);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(113, 12);
      this.label6.TabIndex = 49;
      this.label6.Text = "梯段坡度（角度）：";
      // 
      // defaultSaveControl1
      // 
      this.defaultSaveControl1.Location = new System.Drawing.Point(10, 8);
      this.defaultSaveControl1.Name = "defaultSaveControl1";
      this.defaultSaveControl1.Size = new System.Drawing.Size(330, 44);
      this.defaultSaveControl1.TabIndex = 51;
      // 
      // ASLDEF_KPD
      // 
      this.ASLDEF_KPD.Location = new System.Drawing.Point(159, 37);
      this.ASLDEF_KPD.MaxValue = 1.7976931348623157E+308;
      this.ASLDEF_KPD.MinValue = -1.7976931348623157E+308;
      this.ASLDEF_KPD.Name = "ASLDEF_KPD";
      this.ASLDEF_KPD.ShowError = false;
      this.ASLDEF_KPD.Size = new System.Drawing.Size(165, 21);
      this.ASLDEF_KPD.TabIndex = 1;
      this.ASLDEF_KPD.Text = "100";
      this.ASLDEF_KPD.Value = 100;
      // 
      // ASLDefaults
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(348, 542);
      this.Controls.Add(this.defaultSaveControl1);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.Name = "ASLDefaults";
      this.Text = "结构模块默认参数设置";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ASLDefaults_FormClosing);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Baseline for the unsaved-change check; it is refilled after a restore to defaults, a save
    /// and a read.
    /// </summary>
    ASLDefaultDatas m_defaultDatasBeforeChange = new ASLDefaultDatas();
    ASLDefaultDatas m_defaultDatasAfterChange = new ASLDefaultDatas();

    public ASLDefaults()
    { 
      InitializeComponent();
      // Tags must be set before SetDefaultDatasValue runs below, or no field would be filled.
      InitializeControlTagValue();

      // The preset list is loaded from the Config\UI\STEEL folder under the application's
      // PelretecPath.
      defaultSaveControl1.InitControl(Pelretec.FrameWork.Application.Instance().PelretecPath + @"\Config\UI\STEEL\");
      // The handlers are attached before SelectCorrectFile changes the file selection.
      defaultSaveControl1.BeforeSaveDelegateInstance = BeforeSaveHandle;
      defaultSaveControl1.EndSaveDelegateInstance = EndSaveHandle;
      defaultSaveControl1.EndReadDelegateInstance = EndReadHandle;
      // This snapshots the designer values before preset matching compares against them.
      SetDefaultDatasValue(m_defaultDatasBeforeChange);
      // This runs last because it compares the preset entries against the snapshot taken on the
      // line before.
      SelectCorrectFile();
    }

    /// <summary>
    /// Each Tag must exactly equal a non-public instance field name of ASLDefaultDatas. A tag that
    /// matches no field leaves that field unchanged, with no error.
    /// </summary>
    private void InitializeControlTagValue()
    {
      // The text-box tags begin with m_d, the IntTextBox tag with m_i and the list tags with
      // m_str, matching the kind of value each control yields.
      ASLDEF_FT.Tag = "m_dFT";
      ASLDEF_KPD.Tag = "m_dKPD";
      ASLDEF_KPT.Tag = "m_dKPT";
      ASLDEF_LC.Tag = "m_dLC";
      ASLDEF_LRD.Tag = "m_dLRD";
      ASLDEF_SA.Tag = "m_dSA";
      ASLDEF_SSD.Tag = "m_dSSD";
      ASLDEF_SST.Tag = "m_dSST";
      ASLDEF_SWBT.Tag = "m_dSWBT";
      ASLDEF_HPI.Tag = "m_dHPI";
      ASLDEF_HI.Tag = "m_dHI";
      ASLDEF_HD.Tag = "m_dHD";
      ASLDEF_HC.Tag = "m_dHC";
      ASLDEF_HER.Tag = "m_dHER";
      ASLDEF_OPID.Tag = "m_dOPID";
      ASLDEF_MPP.Tag = "m_dMPP";
      ASLDEF_FPC.Tag = "m_dFPC";
      ASLDEF_SPF.Tag = "m_iSPF";
      ASLDEF_HJ.Tag = "m_strHJ";
      ASLDEF_PT.Tag = "m_strPT";

      // Each ComboBoxItem pairs the shown text with a tag, and the tag is the value copied into
      // the data.
      ASLDEF_HJ.Items.Add(new ComboBoxItem("球形", "Ball"));
      ASLDEF_HJ.Items.Add(new ComboBoxItem("果核形", "Cone"));
      ASLDEF_HJ.Items.Add(new ComboBoxItem("T形", "Tee"));
      ASLDEF_HJ.SelectedIndex = 0;

      // The six items here carry the two-letter tags JF, JE, JK, WF, WE and WK.
      ASLDEF_PT.Items.Add(new ComboBoxItem("Jointed Floor Mtd", "JF"));
      ASLDEF_PT.Items.Add(new ComboBoxItem("Jointed Edge Mtd", "JE"));
      ASLDEF_PT.Items.Add(new ComboBoxItem("Jointed Kickplate Mtd", "JK"));
      ASLDEF_PT.Items.Add(new ComboBoxItem("Welded  Floor Mtd", "WF"));
      ASLDEF_PT.Items.Add(new ComboBoxItem("Welded  Edge Mtd", "WE"));
      ASLDEF_PT.Items.Add(new ComboBoxItem("Welded  Kickplate Mtd", "WK"));
      ASLDEF_PT.SelectedIndex = 0;
    }

    private void SelectCorrectFile()
    { 
      // This walks the preset list and stops at the first entry for which ASLDefaultDatas.Instance
      // equals the snapshot of the controls. The list keeps that entry selected.
      int iComboBoxItemsCount = defaultSaveControl1.FileNameComboBox.Items.Count;
      // i is declared outside the loop so that its final value shows whether a break happened. For
      // example, with three entries and no match, i ends at 3.
      int i = 0;
      for (; i < iComboBoxItemsCount; i ++)
      {
        defaultSaveControl1.FileNameComboBox.SelectedIndex = i;
        if (ASLDefaultDatas.Instance.IsEqualTo(m_defaultDatasBeforeChange))
        {
          break;
        }
      }

      // Reached when no entry matched, including when the list is empty.
      if (i >= iComboBoxItemsCount)
      {
        AllDatasAreDefault();
      }
    }

    private void AllDatasAreDefault()
    { 
      // Clearing the selection leaves no preset shown as chosen while built-in values are in use.
      defaultSaveControl1.FileNameComboBox.SelectedIndex = -1;
      // These numbers must stay equal to the initial values set in InitializeComponent.
      ASLDEF_FT.Value = 25;
      ASLDEF_KPT.Value = 10;
      ASLDEF_FPC.Value = 50;
      ASLDEF_LC.Value = 200;
      ASLDEF_LRD.Value = 20;
      ASLDEF_HD.Value = 38;
      ASLDEF_HI.Value = 76;
      ASLDEF_HER.Value = 50;
      ASLDEF_HC.Value = 535;
      ASLDEF_KPD.Value = 100;
      ASLDEF_SA.Value = 34;
      ASLDEF_SST.Value = 75;
      ASLDEF_SSD.Value = 200;
      ASLDEF_SWBT.Value = 1200;
      ASLDEF_HPI.Value = 200;
      ASLDEF_MPP.Value = 1500;
      ASLDEF_OPID.Value = 75;
      ASLDEF_SPF.Value = 18;
      // Index 0 brings back "Jointed Floor Mtd" here and "球形" in the other list, the same items
      // InitializeControlTagValue selects.
      ASLDEF_PT.SelectedIndex = 0;
      ASLDEF_HJ.SelectedIndex = 0;
      // The snapshot is refreshed so that the restored defaults do not count as an unsaved change
      // on close.
      SetDefaultDatasValue(m_defaultDatasBeforeChange);
    }

    /// <summary>
    /// Runs on every close attempt, and setting e.Cancel here keeps the dialog open.
    /// </summary>
    private void ASLDefaults_FormClosing(object sender, FormClosingEventArgs e)
    {
      // m_defaultDatasAfterChange is filled only here, at close, for comparison with the snapshot.
      SetDefaultDatasValue(m_defaultDatasAfterChange);
      // IsEqualTo compares the two snapshots field by field as ASLDefaultDatas defines it.
      if (!m_defaultDatasBeforeChange.IsEqualTo(m_defaultDatasAfterChange))
      {
        // Only a CANCEL result stops the close. The other results let the form close.
        RETURNVALUE iRetValue = defaultSaveControl1.Save();
        // CANCEL YES NO
        if (iRetValue == RETURNVALUE.CANCEL)
        {
          e.Cancel = true;
        }
      }
      else
      {
        // The shared instance is updated here only when nothing changed. A changed set goes
        // through the save prompt instead.
        ASLDefaultDatas.Instance.CopyData(m_defaultDatasAfterChange);
      }
    }

    /// <summary>
    /// Overwrites the fields of the given object with the values of the controls whose Tag equals
    /// their field name.
    /// </summary>
    private void SetDefaultDatasValue(ASLDefaultDatas defaultDatas)
    {
      // The lookup lists only non-public instance fields, so a public field in ASLDefaultDatas is
      // never filled.
      FieldInfo[] defaultDatasInfo = defaultDatas.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
      if (defaultDatasInfo == null)
      {
        return;
      }

      // For each field, every child of groupBox1 is scanned, so a field matched by two tagged
      // controls ends up with the value from the later one.
      foreach (FieldInfo fieldInfo in defaultDatasInfo)
      {
        foreach (Control namelessControl in groupBox1.Controls)
        {
          // A control is read only if its Tag equals the name of a private instance field of
          // ASLDefaultDatas, and only direct children of groupBox1 are scanned.
          if (namelessControl.Tag as string == fieldInfo.Name)
          {
            if (namelessControl is DoubleTextBox)
            {
              // The field type must match the boxed value. FieldInfo.SetValue does not convert, so
              // a double going into an int field throws.
              fieldInfo.SetValue(defaultDatas, (namelessControl as DoubleTextBox).Value);
            }
            if (namelessControl is IntTextBox)
            {
              fieldInfo.SetValue(defaultDatas, (namelessControl as IntTextBox).Value);
            }
            if (namelessControl is ComboBox)
            {
              ComboBoxItem temp = (namelessControl as ComboBox).SelectedItem as ComboBoxItem;
              // This stores the item's Tag (for example "Ball" or "JF"), not its text. It relies
              // on an item being selected, which InitializeControlTagValue and AllDatasAreDefault
              // ensure by selecting index 0.
              fieldInfo.SetValue(defaultDatas, temp.Tag);
            }
          }
        }
      }
    }

    /// <summary>
    /// Reading this property has a side effect: when any box is invalid, it shows an error message
    /// box before returning false.
    /// </summary>
    public Boolean AllControlDataIsValid
    {
      get
      {
        // A single & evaluates every box rather than stopping at the first invalid one. The two
        // drop-down lists are not checked.
        if (ASLDEF_FT.IsValid &
            ASLDEF_KPD.IsValid &
            ASLDEF_KPT.IsValid &
            ASLDEF_LC.IsValid &
            ASLDEF_LRD.IsValid &
            ASLDEF_SA.IsValid &
            ASLDEF_SSD.IsValid &
            ASLDEF_SST.IsValid &
            ASLDEF_SWBT.IsValid &
            ASLDEF_HPI.IsValid &
            ASLDEF_HI.IsValid &
            ASLDEF_HD.IsValid &
            ASLDEF_HC.IsValid &
            ASLDEF_HER.IsValid &
            ASLDEF_OPID.IsValid &
            ASLDEF_MPP.IsValid &
            ASLDEF_FPC.IsValid &
            ASLDEF_SPF.IsValid)
        {
          return true;
        }
        else
        {
          MessageBox.Show("输入数据中含非法值！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }
    }

    /// <summary>
    /// Hands the save control the validity result. When that result is false, the error message has
    /// already been shown.
    /// </summary>
    private Boolean BeforeSaveHandle()
    {
      return AllControlDataIsValid;
    }

    private void EndSaveHandle()
    {
      // After a save, the snapshot and the shared instance both take the saved values, so closing
      // right after finds no change.
      SetDefaultDatasValue(m_defaultDatasBeforeChange);
      // CopyData copies the refreshed snapshot into the shared ASLDefaultDatas.Instance.
      ASLDefaultDatas.Instance.CopyData(m_defaultDatasBeforeChange);
    }

    private void EndReadHandle()
    {
      // After a read, the loaded values become the new baseline for the change check.
      SetDefaultDatasValue(m_defaultDatasBeforeChange);
    }
  }
}
