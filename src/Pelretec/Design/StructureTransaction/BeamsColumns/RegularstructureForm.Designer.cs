using System.Collections.Generic;
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.EditorInput;
using Pelretec.CommonTransaction;

namespace Pelretec.Design.StructureTransaction.BeamsColumns
{
    partial class RegularstructureForm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegularstructureForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.columnchoosebutton = new System.Windows.Forms.Button();
            this.beamprofiletextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.beamchoosebutton = new System.Windows.Forms.Button();
            this.columnprofiletextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.arrayNumberTextBoxZ = new System.Windows.Forms.ArrayNumberTextBox();
            this.arrayNumberTextBoxY = new System.Windows.Forms.ArrayNumberTextBox();
            this.arrayNumberTextBoxX = new System.Windows.Forms.ArrayNumberTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.createbutton = new System.Windows.Forms.Button();
            this.quitbutton = new System.Windows.Forms.Button();
            this.defaultSaveControl1 = new Pelretec.Forms.DefaultSaveControl();
            this.SelectWCSControl_ForCoord = new Pelretec.Design.DesignTransaction.UserControls.HorizontalSelectWCSControl();
            this.checkBox_Trim = new System.Windows.Forms.CheckBox();
            this.Button_Apply = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.columnchoosebutton);
            this.groupBox1.Controls.Add(this.beamprofiletextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.beamchoosebutton);
            this.groupBox1.Controls.Add(this.columnprofiletextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, 47);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(372, 65);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设置";
            // 
            // columnchoosebutton
            // 
            this.columnchoosebutton.Image = ((System.Drawing.Image)(resources.GetObject("columnchoosebutton.Image")));
            this.columnchoosebutton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.columnchoosebutton.Location = new System.Drawing.Point(300, 11);
            this.columnchoosebutton.Name = "columnchoosebutton";
            this.columnchoosebutton.Size = new System.Drawing.Size(67, 20);
            this.columnchoosebutton.TabIndex = 2;
            this.columnchoosebutton.Text = "  选择..";
            this.columnchoosebutton.UseVisualStyleBackColor = true;
            this.columnchoosebutton.Click += new System.EventHandler(this.columnchoosebutton_Click);
            // 
            // beamprofiletextBox
            // 
            this.beamprofiletextBox.BackColor = System.Drawing.SystemColors.Window;
            this.beamprofiletextBox.Location = new System.Drawing.Point(83, 34);
            this.beamprofiletextBox.Name = "beamprofiletextBox";
            this.beamprofiletextBox.ReadOnly = true;
            this.beamprofiletextBox.Size = new System.Drawing.Size(207, 21);
            this.beamprofiletextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "梁截面型材:";
            // 
            // beamchoosebutton
            // 
            this.beamchoosebutton.Image = ((System.Drawing.Image)(resources.GetObject("beamchoosebutton.Image")));
            this.beamchoosebutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.beamchoosebutton.Location = new System.Drawing.Point(300, 32);
            this.beamchoosebutton.Name = "beamchoosebutton";
            this.beamchoosebutton.Size = new System.Drawing.Size(68, 23);
            this.beamchoosebutton.TabIndex = 3;
            this.beamchoosebutton.Text = "   选择..";
            this.beamchoosebutton.UseVisualStyleBackColor = true;
            this.beamchoosebutton.Click += new System.EventHandler(this.beamchoosebutton_Click);
            // 
            // columnprofiletextBox
            // 
            this.columnprofiletextBox.BackColor = System.Drawing.SystemColors.Window;
            this.columnprofiletextBox.Location = new System.Drawing.Point(82, 11);
            this.columnprofiletextBox.Name = "columnprofiletextBox";
            this.columnprofiletextBox.ReadOnly = true;
            this.columnprofiletextBox.Size = new System.Drawing.Size(208, 21);
            this.columnprofiletextBox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "柱截面型材:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.arrayNumberTextBoxZ);
            this.groupBox3.Controls.Add(this.arrayNumberTextBoxY);
            this.groupBox3.Controls.Add(this.arrayNumberTextBoxX);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new System.Drawing.Point(9, 211);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(365, 87);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "坐标";
            // 
            // arrayNumberTextBoxZ
            // 
            this.arrayNumberTextBoxZ.Location = new System.Drawing.Point(57, 61);
            this.arrayNumberTextBoxZ.Name = "arrayNumberTextBoxZ";
            this.arrayNumberTextBoxZ.ShowError = false;
            this.arrayNumberTextBoxZ.Size = new System.Drawing.Size(302, 21);
            this.arrayNumberTextBoxZ.TabIndex = 2;
            this.arrayNumberTextBoxZ.Text = "3000 6000 9000 12000";
            this.arrayNumberTextBoxZ.Value = ((System.Collections.Generic.IList<double>)(resources.GetObject("arrayNumberTextBoxZ.Value")));
            // 
            // arrayNumberTextBoxY
            // 
            this.arrayNumberTextBoxY.Location = new System.Drawing.Point(57, 36);
            this.arrayNumberTextBoxY.Name = "arrayNumberTextBoxY";
            this.arrayNumberTextBoxY.ShowError = false;
            this.arrayNumberTextBoxY.Size = new System.Drawing.Size(302, 21);
            this.arrayNumberTextBoxY.TabIndex = 1;
            this.arrayNumberTextBoxY.Text = "0 4*6000";
            this.arrayNumberTextBoxY.Value = ((System.Collections.Generic.IList<double>)(resources.GetObject("arrayNumberTextBoxY.Value")));
            // 
            // arrayNumberTextBoxX
            // 
            this.arrayNumberTextBoxX.Location = new System.Drawing.Point(57, 10);
            this.arrayNumberTextBoxX.Name = "arrayNumberTextBoxX";
            this.arrayNumberTextBoxX.ShowError = false;
            this.arrayNumberTextBoxX.Size = new System.Drawing.Size(302, 21);
            this.arrayNumberTextBoxX.TabIndex = 0;
            this.arrayNumberTextBoxX.Text = "0 3*6000";
            this.arrayNumberTextBoxX.Value = ((System.Collections.Generic.IList<double>)(resources.GetObject("arrayNumberTextBoxX.Value")));
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 63);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "Z坐标:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 38);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "Y间距:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "X间距:";
            // 
            // createbutton
            // 
            this.createbutton.Location = new System.Drawing.Point(173, 307);
            this.createbutton.Name = "createbutton";
            this.createbutton.Size = new System.Drawing.Size(57, 23);
            this.createbutton.TabIndex = 4;
            this.createbutton.Text = "确 定";
            this.createbutton.UseVisualStyleBackColor = true;
            this.createbutton.Click += new System.EventHandler(this.createbutton_Click);
            // 
            // quitbutton
            // 
            this.quitbutton.Location = new System.Drawing.Point(302, 307);
            this.quitbutton.Name = "quitbutton";
            this.quitbutton.Size = new System.Drawing.Size(57, 23);
            this.quitbutton.TabIndex = 6;
            this.quitbutton.Text = "取 消";
            this.quitbutton.UseVisualStyleBackColor = true;
            this.quitbutton.Click += new System.EventHandler(this.quitbutton_Click);
            // 
            // defaultSaveControl1
            // 
            this.defaultSaveControl1.Location = new System.Drawing.Point(3, 1);
            this.defaultSaveControl1.Name = "defaultSaveControl1";
            this.defaultSaveControl1.Size = new System.Drawing.Size(371, 44);
            this.defaultSaveControl1.TabIndex = 7;
            // 
            // SelectWCSControl_ForCoord
            // 
            this.SelectWCSControl_ForCoord.Location = new System.Drawing.Point(3, 100);
            this.SelectWCSControl_ForCoord.MinimumSize = new System.Drawing.Size(350, 100);
            this.SelectWCSControl_ForCoord.Name = "SelectWCSControl_ForCoord";
            this.SelectWCSControl_ForCoord.OnlyNeedZ = false;
            this.SelectWCSControl_ForCoord.Size = new System.Drawing.Size(371, 115);
            this.SelectWCSControl_ForCoord.TabIndex = 1;
            // 
            // checkBox_Trim
            // 
            this.checkBox_Trim.AutoSize = true;
            this.checkBox_Trim.Checked = true;
            this.checkBox_Trim.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Trim.Location = new System.Drawing.Point(12, 307);
            this.checkBox_Trim.Name = "checkBox_Trim";
            this.checkBox_Trim.Size = new System.Drawing.Size(72, 16);
            this.checkBox_Trim.TabIndex = 3;
            this.checkBox_Trim.Text = "自动修剪";
            this.checkBox_Trim.UseVisualStyleBackColor = true;
            // 
            // Button_Apply
            // 
            this.Button_Apply.Location = new System.Drawing.Point(239, 307);
            this.Button_Apply.Name = "Button_Apply";
            this.Button_Apply.Size = new System.Drawing.Size(57, 23);
            this.Button_Apply.TabIndex = 5;
            this.Button_Apply.Text = "应 用";
            this.Button_Apply.UseVisualStyleBackColor = true;
            this.Button_Apply.Click += new System.EventHandler(this.Button_Apply_Click);
            // 
            // RegularstructureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 335);
            this.Controls.Add(this.checkBox_Trim);
            this.Controls.Add(this.defaultSaveControl1);
            this.Controls.Add(this.quitbutton);
            this.Controls.Add(this.Button_Apply);
            this.Controls.Add(this.createbutton);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.SelectWCSControl_ForCoord);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "RegularstructureForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "创建方形钢架";
            this.Load += new System.EventHandler(this.RegularstructureForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button createbutton;
        private System.Windows.Forms.Button quitbutton;
        private System.Windows.Forms.Button beamchoosebutton;
        private System.Windows.Forms.TextBox columnprofiletextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button columnchoosebutton;
        private System.Windows.Forms.TextBox beamprofiletextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private Pelretec.Forms.DefaultSaveControl defaultSaveControl1;
        private Pelretec.Design.DesignTransaction.UserControls.HorizontalSelectWCSControl SelectWCSControl_ForCoord;
        private System.Windows.Forms.ArrayNumberTextBox arrayNumberTextBoxY;
        private System.Windows.Forms.ArrayNumberTextBox arrayNumberTextBoxX;
        private System.Windows.Forms.ArrayNumberTextBox arrayNumberTextBoxZ;
        private System.Windows.Forms.CheckBox checkBox_Trim;
        private System.Windows.Forms.Button Button_Apply;
    }
}
