using System.Windows.Forms;
using Pelretec.Draft;
using Pelretec.Draft.Specification;
using Microsoft.Office.Interop.Excel;
using System.ComponentModel;

namespace Pelretec.Draft.DraftModifySpec
{
    public partial class Dimension3Form
    {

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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_BranchEndInfo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_ForBranchCount = new System.Windows.Forms.IntTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_ForBranchBore = new System.Windows.Forms.DoubleTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_DimToValveCenterLine = new System.Windows.Forms.DoubleTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBox_Plain = new System.Windows.Forms.CheckBox();
            this.checkBox_WFlange = new System.Windows.Forms.CheckBox();
            this.checkBox_Compression = new System.Windows.Forms.CheckBox();
            this.checkBox_Flange = new System.Windows.Forms.CheckBox();
            this.checkBox_Hygienic = new System.Windows.Forms.CheckBox();
            this.checkBox_Screwed = new System.Windows.Forms.CheckBox();
            this.checkBox_SocketWeld = new System.Windows.Forms.CheckBox();
            this.checkBox_ButtWeld = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboBox_Elevation = new System.Windows.Forms.ComboBox();
            this.comboBox_TeeOrCrossShowBore = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.checkBox_ForbidShowBoreForReduce = new System.Windows.Forms.CheckBox();
            this.checkBox_ForbidShowSeqForTube = new System.Windows.Forms.CheckBox();
            this.checkBox_BranchInfoShow = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.textBox_BranchEndInfo);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.textBox_ForBranchCount);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.textBox_ForBranchBore);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(305, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(249, 237);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "分支的标注";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 142);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 11;
            this.label11.Text = "分支连接端信息";
            // 
            // textBox_BranchEndInfo
            // 
            this.textBox_BranchEndInfo.AcceptsReturn = true;
            this.textBox_BranchEndInfo.Location = new System.Drawing.Point(16, 161);
            this.textBox_BranchEndInfo.Multiline = true;
            this.textBox_BranchEndInfo.Name = "textBox_BranchEndInfo";
            this.textBox_BranchEndInfo.Size = new System.Drawing.Size(208, 60);
            this.textBox_BranchEndInfo.TabIndex = 10;
            this.textBox_BranchEndInfo.WordWrap = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(155, 117);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 9;
            this.label10.Text = "元件数目";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(155, 47);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 9;
            this.label7.Text = "毫米";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(6, 72);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(218, 40);
            this.label9.TabIndex = 0;
            this.label9.Text = "小于或等于指定数目元件的分支，标注将被禁止。这里法兰和垫片也被算作元件：";
            // 
            // textBox_ForBranchCount
            // 
            this.textBox_ForBranchCount.AcceptsReturn = true;
            this.textBox_ForBranchCount.Location = new System.Drawing.Point(43, 113);
            this.textBox_ForBranchCount.MaxValue = 2147483647;
            this.textBox_ForBranchCount.MinValue = -2147483648;
            this.textBox_ForBranchCount.Name = "textBox_ForBranchCount";
            this.textBox_ForBranchCount.ShowError = false;
            this.textBox_ForBranchCount.Size = new System.Drawing.Size(100, 21);
            this.textBox_ForBranchCount.TabIndex = 8;
            this.textBox_ForBranchCount.Text = "0";
            this.textBox_ForBranchCount.Value = 0;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(218, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "小于指定管径的分支将不会被标注:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 7;
            this.label8.Text = "值";
            // 
            // textBox_ForBranchBore
            // 
            this.textBox_ForBranchBore.AcceptsReturn = true;
            this.textBox_ForBranchBore.Location = new System.Drawing.Point(43, 43);
            this.textBox_ForBranchBore.MaxValue = 1.7976931348623157E+308D;
            this.textBox_ForBranchBore.MinValue = -1.7976931348623157E+308D;
            this.textBox_ForBranchBore.Name = "textBox_ForBranchBore";
            this.textBox_ForBranchBore.ShowError = false;
            this.textBox_ForBranchBore.Size = new System.Drawing.Size(100, 21);
            this.textBox_ForBranchBore.TabIndex = 8;
            this.textBox_ForBranchBore.Text = "0";
            this.textBox_ForBranchBore.Value = 0D;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "值";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox_DimToValveCenterLine);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.checkBox_Plain);
            this.groupBox1.Controls.Add(this.checkBox_WFlange);
            this.groupBox1.Controls.Add(this.checkBox_Compression);
            this.groupBox1.Controls.Add(this.checkBox_Flange);
            this.groupBox1.Controls.Add(this.checkBox_Hygienic);
            this.groupBox1.Controls.Add(this.checkBox_Screwed);
            this.groupBox1.Controls.Add(this.checkBox_SocketWeld);
            this.groupBox1.Controls.Add(this.checkBox_ButtWeld);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(287, 252);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "到阀门中心线的控制";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 177);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(270, 45);
            this.label2.TabIndex = 10;
            this.label2.Text = "具有手柄的阀门和直通仪表，小于指定管径的将不会标注到中心线，该操作联合上面端面控制一起来控制标注:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(166, 225);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "毫米";
            // 
            // textBox_DimToValveCenterLine
            // 
            this.textBox_DimToValveCenterLine.AcceptsReturn = true;
            this.textBox_DimToValveCenterLine.Location = new System.Drawing.Point(60, 222);
            this.textBox_DimToValveCenterLine.MaxValue = 1.7976931348623157E+308D;
            this.textBox_DimToValveCenterLine.MinValue = -1.7976931348623157E+308D;
            this.textBox_DimToValveCenterLine.Name = "textBox_DimToValveCenterLine";
            this.textBox_DimToValveCenterLine.ShowError = false;
            this.textBox_DimToValveCenterLine.Size = new System.Drawing.Size(100, 21);
            this.textBox_DimToValveCenterLine.TabIndex = 8;
            this.textBox_DimToValveCenterLine.Text = "0";
            this.textBox_DimToValveCenterLine.Value = 0D;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 225);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "值";
            // 
            // checkBox_Plain
            // 
            this.checkBox_Plain.AutoSize = true;
            this.checkBox_Plain.Location = new System.Drawing.Point(13, 107);
            this.checkBox_Plain.Name = "checkBox_Plain";
            this.checkBox_Plain.Size = new System.Drawing.Size(48, 16);
            this.checkBox_Plain.TabIndex = 5;
            this.checkBox_Plain.Text = "平焊";
            this.checkBox_Plain.UseVisualStyleBackColor = true;
            // 
            // checkBox_WFlange
            // 
            this.checkBox_WFlange.AutoSize = true;
            this.checkBox_WFlange.Location = new System.Drawing.Point(129, 105);
            this.checkBox_WFlange.Name = "checkBox_WFlange";
            this.checkBox_WFlange.Size = new System.Drawing.Size(72, 16);
            this.checkBox_WFlange.TabIndex = 5;
            this.checkBox_WFlange.Text = "对夹法兰";
            this.checkBox_WFlange.UseVisualStyleBackColor = true;
            // 
            // checkBox_Compression
            // 
            this.checkBox_Compression.AutoSize = true;
            this.checkBox_Compression.Location = new System.Drawing.Point(129, 127);
            this.checkBox_Compression.Name = "checkBox_Compression";
            this.checkBox_Compression.Size = new System.Drawing.Size(72, 16);
            this.checkBox_Compression.TabIndex = 5;
            this.checkBox_Compression.Text = "压缩连接";
            this.checkBox_Compression.UseVisualStyleBackColor = true;
            // 
            // checkBox_Flange
            // 
            this.checkBox_Flange.AutoSize = true;
            this.checkBox_Flange.Location = new System.Drawing.Point(129, 85);
            this.checkBox_Flange.Name = "checkBox_Flange";
            this.checkBox_Flange.Size = new System.Drawing.Size(72, 16);
            this.checkBox_Flange.TabIndex = 5;
            this.checkBox_Flange.Text = "法兰连接";
            this.checkBox_Flange.UseVisualStyleBackColor = true;
            // 
            // checkBox_Hygienic
            // 
            this.checkBox_Hygienic.AutoSize = true;
            this.checkBox_Hygienic.Location = new System.Drawing.Point(13, 151);
            this.checkBox_Hygienic.Name = "checkBox_Hygienic";
            this.checkBox_Hygienic.Size = new System.Drawing.Size(72, 16);
            this.checkBox_Hygienic.TabIndex = 4;
            this.checkBox_Hygienic.Text = "卫生连接";
            this.checkBox_Hygienic.UseVisualStyleBackColor = true;
            // 
            // checkBox_Screwed
            // 
            this.checkBox_Screwed.AutoSize = true;
            this.checkBox_Screwed.Location = new System.Drawing.Point(129, 149);
            this.checkBox_Screwed.Name = "checkBox_Screwed";
            this.checkBox_Screwed.Size = new System.Drawing.Size(72, 16);
            this.checkBox_Screwed.TabIndex = 3;
            this.checkBox_Screwed.Text = "螺纹连接";
            this.checkBox_Screwed.UseVisualStyleBackColor = true;
            // 
            // checkBox_SocketWeld
            // 
            this.checkBox_SocketWeld.AutoSize = true;
            this.checkBox_SocketWeld.Location = new System.Drawing.Point(13, 129);
            this.checkBox_SocketWeld.Name = "checkBox_SocketWeld";
            this.checkBox_SocketWeld.Size = new System.Drawing.Size(60, 16);
            this.checkBox_SocketWeld.TabIndex = 2;
            this.checkBox_SocketWeld.Text = "承插焊";
            this.checkBox_SocketWeld.UseVisualStyleBackColor = true;
            // 
            // checkBox_ButtWeld
            // 
            this.checkBox_ButtWeld.AutoSize = true;
            this.checkBox_ButtWeld.Location = new System.Drawing.Point(13, 85);
            this.checkBox_ButtWeld.Name = "checkBox_ButtWeld";
            this.checkBox_ButtWeld.Size = new System.Drawing.Size(48, 16);
            this.checkBox_ButtWeld.TabIndex = 1;
            this.checkBox_ButtWeld.Text = "对焊";
            this.checkBox_ButtWeld.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.CausesValidation = false;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label1.Location = new System.Drawing.Point(11, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(270, 59);
            this.label1.TabIndex = 0;
            this.label1.Text = "具有手柄的阀门和直通仪表在默认情况下被标注到它们的尾端，但是在总体标注类型下也可依据连接端面的类型控制是否标注到它们中心：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.UseMnemonic = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.comboBox_Elevation);
            this.groupBox6.Controls.Add(this.comboBox_TeeOrCrossShowBore);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Location = new System.Drawing.Point(305, 264);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(249, 86);
            this.groupBox6.TabIndex = 18;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "其他规则设置";
            // 
            // comboBox_Elevation
            // 
            this.comboBox_Elevation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Elevation.FormattingEnabled = true;
            this.comboBox_Elevation.Location = new System.Drawing.Point(3, 58);
            this.comboBox_Elevation.Name = "comboBox_Elevation";
            this.comboBox_Elevation.Size = new System.Drawing.Size(208, 20);
            this.comboBox_Elevation.TabIndex = 0;
            // 
            // comboBox_TeeOrCrossShowBore
            // 
            this.comboBox_TeeOrCrossShowBore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TeeOrCrossShowBore.FormattingEnabled = true;
            this.comboBox_TeeOrCrossShowBore.Location = new System.Drawing.Point(3, 32);
            this.comboBox_TeeOrCrossShowBore.Name = "comboBox_TeeOrCrossShowBore";
            this.comboBox_TeeOrCrossShowBore.Size = new System.Drawing.Size(206, 20);
            this.comboBox_TeeOrCrossShowBore.TabIndex = 5;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 17);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(161, 12);
            this.label16.TabIndex = 4;
            this.label16.Text = "在三通和四通处显示公称直径";
            // 
            // checkBox_ForbidShowBoreForReduce
            // 
            this.checkBox_ForbidShowBoreForReduce.AutoSize = true;
            this.checkBox_ForbidShowBoreForReduce.Location = new System.Drawing.Point(26, 280);
            this.checkBox_ForbidShowBoreForReduce.Name = "checkBox_ForbidShowBoreForReduce";
            this.checkBox_ForbidShowBoreForReduce.Size = new System.Drawing.Size(216, 16);
            this.checkBox_ForbidShowBoreForReduce.TabIndex = 3;
            this.checkBox_ForbidShowBoreForReduce.Text = "禁止公称直径在分支和大小头处显示";
            this.checkBox_ForbidShowBoreForReduce.UseVisualStyleBackColor = true;
            // 
            // checkBox_ForbidShowSeqForTube
            // 
            this.checkBox_ForbidShowSeqForTube.AutoSize = true;
            this.checkBox_ForbidShowSeqForTube.Location = new System.Drawing.Point(26, 301);
            this.checkBox_ForbidShowSeqForTube.Name = "checkBox_ForbidShowSeqForTube";
            this.checkBox_ForbidShowSeqForTube.Size = new System.Drawing.Size(156, 16);
            this.checkBox_ForbidShowSeqForTube.TabIndex = 3;
            this.checkBox_ForbidShowSeqForTube.Text = "禁止显示分割管子的编号";
            this.checkBox_ForbidShowSeqForTube.UseVisualStyleBackColor = true;
            // 
            // checkBox_BranchInfoShow
            // 
            this.checkBox_BranchInfoShow.AutoSize = true;
            this.checkBox_BranchInfoShow.Location = new System.Drawing.Point(25, 322);
            this.checkBox_BranchInfoShow.Name = "checkBox_BranchInfoShow";
            this.checkBox_BranchInfoShow.Size = new System.Drawing.Size(168, 16);
            this.checkBox_BranchInfoShow.TabIndex = 3;
            this.checkBox_BranchInfoShow.Text = "禁止管件连接分支信息显示";
            this.checkBox_BranchInfoShow.UseVisualStyleBackColor = true;
            // 
            // Dimension3Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 378);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBox_ForbidShowSeqForTube);
            this.Controls.Add(this.checkBox_BranchInfoShow);
            this.Controls.Add(this.checkBox_ForbidShowBoreForReduce);
            this.Name = "Dimension3Form";
            this.Text = "Dimension3Form";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.IntTextBox textBox_ForBranchCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DoubleTextBox textBox_ForBranchBore;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DoubleTextBox textBox_DimToValveCenterLine;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBox_Plain;
        private System.Windows.Forms.CheckBox checkBox_Compression;
        private System.Windows.Forms.CheckBox checkBox_Flange;
        private System.Windows.Forms.CheckBox checkBox_Hygienic;
        private System.Windows.Forms.CheckBox checkBox_Screwed;
        private System.Windows.Forms.CheckBox checkBox_SocketWeld;
        private System.Windows.Forms.CheckBox checkBox_ButtWeld;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox comboBox_TeeOrCrossShowBore;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox checkBox_ForbidShowBoreForReduce;
        private System.Windows.Forms.ComboBox comboBox_Elevation;
        private System.Windows.Forms.CheckBox checkBox_ForbidShowSeqForTube;
        private System.Windows.Forms.CheckBox checkBox_WFlange;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox_BranchEndInfo;
        private System.Windows.Forms.CheckBox checkBox_BranchInfoShow;
        private RadioButtonList m_RadioListForBranchEndTag = new RadioButtonList();
    }
}
