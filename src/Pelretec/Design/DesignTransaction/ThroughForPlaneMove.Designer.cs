namespace Pelretec.Design.DesignTransaction
{
    partial class ThroughForPlaneMove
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThroughForPlaneMove));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_Through = new System.Windows.Forms.ComboBox();
            this.selectDirection = new SelectDirectionControl();
            this.selectDirection_Plane = new SelectDirectionControl();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(69, 143);
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(189, 143);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(129, 143);
            // 
            // button_CE
            // 
            this.button_CE.Location = new System.Drawing.Point(183, 13);
            // 
            // comboBox_KeyPoint
            // 
            this.comboBox_KeyPoint.Location = new System.Drawing.Point(8, 13);
            // 
            // textBox_NodeName
            // 
            this.textBox_NodeName.Location = new System.Drawing.Point(68, 13);
            this.textBox_NodeName.Size = new System.Drawing.Size(112, 21);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "移动方向:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "平面法向:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 107);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "投影到:";
            // 
            // comboBox_Through
            // 
            this.comboBox_Through.FormattingEnabled = true;
            this.comboBox_Through.Location = new System.Drawing.Point(68, 107);
            this.comboBox_Through.Name = "comboBox_Through";
            this.comboBox_Through.Size = new System.Drawing.Size(112, 20);
            this.comboBox_Through.TabIndex = 5;
            // 
            // selectDirection
            // 
            this.selectDirection.Location = new System.Drawing.Point(65, 41);
            this.selectDirection.Name = "selectDirection";
            this.selectDirection.Size = new System.Drawing.Size(185, 32);
            this.selectDirection.TabIndex = 14;
            // 
            // selectDirection_Plane
            // 
            this.selectDirection_Plane.Location = new System.Drawing.Point(65, 69);
            this.selectDirection_Plane.Name = "selectDirection_Plane";
            this.selectDirection_Plane.Size = new System.Drawing.Size(185, 32);
            this.selectDirection_Plane.TabIndex = 15;
            // 
            // ThroughForPlaneMove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(253, 178);
            this.Controls.Add(this.selectDirection_Plane);
            this.Controls.Add(this.selectDirection);
            this.Controls.Add(this.comboBox_Through);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ThroughForPlaneMove";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "移动-平面投影(Through)定位";
            this.Controls.SetChildIndex(this.button_Cancel, 0);
            this.Controls.SetChildIndex(this.button_Apply, 0);
            this.Controls.SetChildIndex(this.button_CE, 0);
            this.Controls.SetChildIndex(this.button_OK, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.comboBox_Through, 0);
            this.Controls.SetChildIndex(this.selectDirection, 0);
            this.Controls.SetChildIndex(this.selectDirection_Plane, 0);
            this.Controls.SetChildIndex(this.comboBox_KeyPoint, 0);
            this.Controls.SetChildIndex(this.textBox_NodeName, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_Through;
        private SelectDirectionControl selectDirection;
        private SelectDirectionControl selectDirection_Plane;
    }
}
