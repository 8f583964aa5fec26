namespace Pelretec.Design.DesignTransaction
{
    partial class ClearanceForPlaneMove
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClearanceForPlaneMove));
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.selectDirection = new SelectDirectionControl();
            this.selectDistance = new SelectDistanceControl();
            this.comboBoxForMethod = new System.Windows.Forms.ComboBox();
            this.comboBoxForRefPosition = new System.Windows.Forms.ComboBox();
            this.selectDirectionControl_Plane = new SelectDirectionControl();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(62, 214);
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(182, 214);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(122, 214);
            // 
            // button_CE
            // 
            this.button_CE.Location = new System.Drawing.Point(171, 12);
            // 
            // textBox_NodeName
            // 
            this.textBox_NodeName.Location = new System.Drawing.Point(71, 14);
            this.textBox_NodeName.Size = new System.Drawing.Size(99, 21);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "轮廓距离:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 14;
            this.label2.Text = "移动方向:";
            // 
            // selectDirection
            // 
            this.selectDirection.Location = new System.Drawing.Point(69, 38);
            this.selectDirection.Name = "selectDirection";
            this.selectDirection.Size = new System.Drawing.Size(167, 32);
            this.selectDirection.TabIndex = 13;
            // 
            // selectDistance
            // 
            this.selectDistance.Location = new System.Drawing.Point(69, 101);
            this.selectDistance.Name = "selectDistance";
            this.selectDistance.Size = new System.Drawing.Size(167, 32);
            this.selectDistance.TabIndex = 15;
            this.selectDistance.Value = 0D;
            // 
            // comboBoxForMethod
            // 
            this.comboBoxForMethod.FormattingEnabled = true;
            this.comboBoxForMethod.Location = new System.Drawing.Point(14, 137);
            this.comboBoxForMethod.Name = "comboBoxForMethod";
            this.comboBoxForMethod.Size = new System.Drawing.Size(145, 20);
            this.comboBoxForMethod.TabIndex = 16;
            // 
            // comboBoxForRefPosition
            // 
            this.comboBoxForRefPosition.FormattingEnabled = true;
            this.comboBoxForRefPosition.Location = new System.Drawing.Point(14, 163);
            this.comboBoxForRefPosition.Name = "comboBoxForRefPosition";
            this.comboBoxForRefPosition.Size = new System.Drawing.Size(145, 20);
            this.comboBoxForRefPosition.TabIndex = 16;
            // 
            // selectDirectionControl_Plane
            // 
            this.selectDirectionControl_Plane.Location = new System.Drawing.Point(69, 67);
            this.selectDirectionControl_Plane.Name = "selectDirectionControl_Plane";
            this.selectDirectionControl_Plane.Size = new System.Drawing.Size(167, 32);
            this.selectDirectionControl_Plane.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "平面法向:";
            // 
            // ClearanceForPlaneMove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 245);
            this.Controls.Add(this.comboBoxForRefPosition);
            this.Controls.Add(this.comboBoxForMethod);
            this.Controls.Add(this.selectDistance);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.selectDirectionControl_Plane);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.selectDirection);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ClearanceForPlaneMove";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "移动-平面轮廓";
            this.Controls.SetChildIndex(this.button_OK, 0);
            this.Controls.SetChildIndex(this.button_Apply, 0);
            this.Controls.SetChildIndex(this.button_Cancel, 0);
            this.Controls.SetChildIndex(this.button_CE, 0);
            this.Controls.SetChildIndex(this.textBox_NodeName, 0);
            this.Controls.SetChildIndex(this.comboBox_KeyPoint, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.selectDirection, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.selectDirectionControl_Plane, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.selectDistance, 0);
            this.Controls.SetChildIndex(this.comboBoxForMethod, 0);
            this.Controls.SetChildIndex(this.comboBoxForRefPosition, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label4;
        private SelectDirectionControl selectDirection;
        private System.Windows.Forms.Label label2;
        private SelectDistanceControl selectDistance;
        private System.Windows.Forms.ComboBox comboBoxForMethod;
        private System.Windows.Forms.ComboBox comboBoxForRefPosition;
        private SelectDirectionControl selectDirectionControl_Plane;
        private System.Windows.Forms.Label label1;
    }
}
