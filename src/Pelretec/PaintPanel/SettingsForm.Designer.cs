using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Pelretec.PaintPanel
{
    partial class SettingsForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        GroupBox groupBox1;
        Button m_btnGridLineColor;
        Button m_btnScaleTextColor;
        Button m_btnScaleColor;
        CheckBox m_cBShowScalePointer;
        CheckBox m_cBShowGridLines;
        GroupBox groupBox2;
        Button m_btnGridLineMColor;
        Button m_btnPaintAreaBkColor;
        Button m_btnOK;
        Button m_btnDynamicScaleColor;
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_btnDynamicScaleColor = new System.Windows.Forms.Button();
            this.m_btnScaleTextColor = new System.Windows.Forms.Button();
            this.m_btnScaleColor = new System.Windows.Forms.Button();
            this.m_cBShowScalePointer = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_btnGridLineMColor = new System.Windows.Forms.Button();
            this.m_btnPaintAreaBkColor = new System.Windows.Forms.Button();
            this.m_btnGridLineColor = new System.Windows.Forms.Button();
            this.m_cBShowGridLines = new System.Windows.Forms.CheckBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_btnDynamicScaleColor);
            this.groupBox1.Controls.Add(this.m_btnScaleTextColor);
            this.groupBox1.Controls.Add(this.m_btnScaleColor);
            this.groupBox1.Controls.Add(this.m_cBShowScalePointer);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(150, 134);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标尺";
            // 
            // m_btnDynamicScaleColor
            // 
            this.m_btnDynamicScaleColor.Location = new System.Drawing.Point(6, 42);
            this.m_btnDynamicScaleColor.Name = "m_btnDynamicScaleColor";
            this.m_btnDynamicScaleColor.Size = new System.Drawing.Size(120, 23);
            this.m_btnDynamicScaleColor.TabIndex = 2;
            this.m_btnDynamicScaleColor.Text = "标尺动态指针颜色";
            this.m_btnDynamicScaleColor.UseVisualStyleBackColor = true;
            this.m_btnDynamicScaleColor.Click += btnClick;
            // 
            // m_btnScaleTextColor
            // 
            this.m_btnScaleTextColor.Location = new System.Drawing.Point(6, 100);
            this.m_btnScaleTextColor.Name = "m_btnScaleTextColor";
            this.m_btnScaleTextColor.Size = new System.Drawing.Size(120, 23);
            this.m_btnScaleTextColor.TabIndex = 1;
            this.m_btnScaleTextColor.Text = "标尺文本颜色";
            this.m_btnScaleTextColor.UseVisualStyleBackColor = true;
            this.m_btnScaleTextColor.Click += btnClick;
            // 
            // m_btnScaleColor
            // 
            this.m_btnScaleColor.Location = new System.Drawing.Point(6, 71);
            this.m_btnScaleColor.Name = "m_btnScaleColor";
            this.m_btnScaleColor.Size = new System.Drawing.Size(120, 23);
            this.m_btnScaleColor.TabIndex = 1;
            this.m_btnScaleColor.Text = "标尺线条颜色";
            this.m_btnScaleColor.UseVisualStyleBackColor = true;
            this.m_btnScaleColor.Click += btnClick;
            // 
            // m_cBShowScalePointer
            // 
            this.m_cBShowScalePointer.AutoSize = true;
            this.m_cBShowScalePointer.Checked = true;
            this.m_cBShowScalePointer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cBShowScalePointer.Location = new System.Drawing.Point(6, 20);
            this.m_cBShowScalePointer.Name = "m_cBShowScalePointer";
            this.m_cBShowScalePointer.Size = new System.Drawing.Size(120, 16);
            this.m_cBShowScalePointer.TabIndex = 0;
            this.m_cBShowScalePointer.Text = "显示动态标尺指针";
            this.m_cBShowScalePointer.UseVisualStyleBackColor = true;
            this.m_cBShowScalePointer.CheckedChanged += checkBox_CheckedChanged;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_btnGridLineMColor);
            this.groupBox2.Controls.Add(this.m_btnPaintAreaBkColor);
            this.groupBox2.Controls.Add(this.m_btnGridLineColor);
            this.groupBox2.Controls.Add(this.m_cBShowGridLines);
            this.groupBox2.Location = new System.Drawing.Point(168, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(150, 134);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "绘图区域";
            // 
            // m_btnGridLineMColor
            // 
            this.m_btnGridLineMColor.Location = new System.Drawing.Point(6, 71);
            this.m_btnGridLineMColor.Name = "m_btnGridLineMColor";
            this.m_btnGridLineMColor.Size = new System.Drawing.Size(120, 23);
            this.m_btnGridLineMColor.TabIndex = 0;
            this.m_btnGridLineMColor.Text = "网格主线颜色";
            this.m_btnGridLineMColor.UseVisualStyleBackColor = true;
            this.m_btnGridLineMColor.Click += btnClick;
            // 
            // m_btnPaintAreaBkColor
            // 
            this.m_btnPaintAreaBkColor.Location = new System.Drawing.Point(6, 100);
            this.m_btnPaintAreaBkColor.Name = "m_btnPaintAreaBkColor";
            this.m_btnPaintAreaBkColor.Size = new System.Drawing.Size(120, 23);
            this.m_btnPaintAreaBkColor.TabIndex = 0;
            this.m_btnPaintAreaBkColor.Text = "绘图区域背景颜色";
            this.m_btnPaintAreaBkColor.UseVisualStyleBackColor = true;
            this.m_btnPaintAreaBkColor.Click += btnClick;
            // 
            // m_btnGridLineColor
            // 
            this.m_btnGridLineColor.Location = new System.Drawing.Point(6, 42);
            this.m_btnGridLineColor.Name = "m_btnGridLineColor";
            this.m_btnGridLineColor.Size = new System.Drawing.Size(120, 23);
            this.m_btnGridLineColor.TabIndex = 0;
            this.m_btnGridLineColor.Text = "网格线颜色";
            this.m_btnGridLineColor.UseVisualStyleBackColor = true;
            this.m_btnGridLineColor.Click += btnClick;
            // 
            // m_cBShowGridLines
            // 
            this.m_cBShowGridLines.AutoSize = true;
            this.m_cBShowGridLines.Checked = true;
            this.m_cBShowGridLines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cBShowGridLines.Location = new System.Drawing.Point(6, 20);
            this.m_cBShowGridLines.Name = "m_cBShowGridLines";
            this.m_cBShowGridLines.Size = new System.Drawing.Size(108, 16);
            this.m_cBShowGridLines.TabIndex = 0;
            this.m_cBShowGridLines.Text = "显示背景网格线";
            this.m_cBShowGridLines.UseVisualStyleBackColor = true;
            this.m_cBShowGridLines.CheckedChanged += checkBox_CheckedChanged;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(174, 152);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 2;
            this.m_btnOK.Text = "关闭(&C)";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 187);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pelretec.PaintPanel选项";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
