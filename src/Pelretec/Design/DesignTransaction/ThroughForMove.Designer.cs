namespace Pelretec.Design.DesignTransaction
{
    partial class ThroughForMove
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThroughForMove));
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_Through = new System.Windows.Forms.ComboBox();
            this.selectDirection = new SelectDirectionControl();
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "投影方向:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "投影到:";
            // 
            // comboBox_Through
            // 
            this.comboBox_Through.FormattingEnabled = true;
            this.comboBox_Through.Location = new System.Drawing.Point(68, 79);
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
            // ThroughForMove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(253, 150);
            this.Controls.Add(this.selectDirection);
            this.Controls.Add(this.comboBox_Through);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ThroughForMove";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "移动-投影(Through)定位";
            this.Controls.SetChildIndex(this.button_Cancel, 0);
            this.Controls.SetChildIndex(this.button_Apply, 0);
            this.Controls.SetChildIndex(this.button_CE, 0);
            this.Controls.SetChildIndex(this.button_OK, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.comboBox_Through, 0);
            this.Controls.SetChildIndex(this.selectDirection, 0);
            this.Controls.SetChildIndex(this.comboBox_KeyPoint, 0);
            this.Controls.SetChildIndex(this.textBox_NodeName, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_Through;
        private SelectDirectionControl selectDirection;
    }
}
