namespace Pelretec.Design.DesignTransaction
{
    partial class SelectDistanceAlongDirectionControl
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
            this.button_selectDirection = new System.Windows.Forms.Button();
            this.doubleTextBox_Distance = new System.Windows.Forms.DoubleTextBox();
            this.SuspendLayout();
            // 
            // button_selectDirection
            // 
            this.button_selectDirection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_selectDirection.Location = new System.Drawing.Point(104, 3);
            this.button_selectDirection.Name = "button_selectDirection";
            this.button_selectDirection.Size = new System.Drawing.Size(65, 22);
            this.button_selectDirection.TabIndex = 6;
            this.button_selectDirection.Text = "屏幕拾取";
            this.button_selectDirection.UseVisualStyleBackColor = true;
            this.button_selectDirection.Click += new System.EventHandler(this.button_selectDirection_Click);
            // 
            // doubleTextBox_Distance
            // 
            this.doubleTextBox_Distance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.doubleTextBox_Distance.Location = new System.Drawing.Point(4, 4);
            this.doubleTextBox_Distance.MaxValue = double.MaxValue;
            this.doubleTextBox_Distance.MinValue = double.MinValue;
            this.doubleTextBox_Distance.Name = "doubleTextBox_Distance";
            this.doubleTextBox_Distance.ShowError = false;
            this.doubleTextBox_Distance.Size = new System.Drawing.Size(100, 21);
            this.doubleTextBox_Distance.TabIndex = 7;
            this.doubleTextBox_Distance.Text = "0";
            this.doubleTextBox_Distance.Value = 0D;
            // 
            // SelectDistanceAlongDirectionControl
            // 
            this.Controls.Add(this.doubleTextBox_Distance);
            this.Controls.Add(this.button_selectDirection);
            this.Name = "SelectDistanceAlongDirectionControl";
            this.Size = new System.Drawing.Size(168, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button_selectDirection;
        private System.Windows.Forms.DoubleTextBox doubleTextBox_Distance;
    }
}
