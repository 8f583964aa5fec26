namespace Pelretec.Design.DesignTransaction
{
    partial class TowardsForMove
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TowardsForMove));
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.selectDistance = new SelectDistanceControl();
            this.comboBox_Towards = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(69, 115);
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(189, 115);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(129, 115);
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
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "移动距离:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "朝向:";
            // 
            // selectDistance
            // 
            this.selectDistance.Location = new System.Drawing.Point(65, 41);
            this.selectDistance.Name = "selectDistance";
            this.selectDistance.Size = new System.Drawing.Size(185, 32);
            this.selectDistance.TabIndex = 14;
            this.selectDistance.Value = 0D;
            // 
            // comboBox_Towards
            // 
            this.comboBox_Towards.FormattingEnabled = true;
            this.comboBox_Towards.Location = new System.Drawing.Point(68, 79);
            this.comboBox_Towards.Name = "comboBox_Towards";
            this.comboBox_Towards.Size = new System.Drawing.Size(112, 20);
            this.comboBox_Towards.TabIndex = 5;
            // 
            // TowardsForMove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(253, 150);
            this.Controls.Add(this.selectDistance);
            this.Controls.Add(this.comboBox_Towards);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "TowardsForMove";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "移动-朝向(Towards)定位";
            this.Controls.SetChildIndex(this.button_Cancel, 0);
            this.Controls.SetChildIndex(this.button_Apply, 0);
            this.Controls.SetChildIndex(this.button_CE, 0);
            this.Controls.SetChildIndex(this.button_OK, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.comboBox_Towards, 0);
            this.Controls.SetChildIndex(this.selectDistance, 0);
            this.Controls.SetChildIndex(this.comboBox_KeyPoint, 0);
            this.Controls.SetChildIndex(this.textBox_NodeName, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private SelectDistanceControl selectDistance;
        private System.Windows.Forms.ComboBox comboBox_Towards;
    }
}
