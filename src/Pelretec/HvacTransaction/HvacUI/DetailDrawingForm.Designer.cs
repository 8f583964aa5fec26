namespace Pelretec.HvacTransaction.HvacUI
{
    partial class DetailDrawingForm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailDrawingForm));
            this.sellaRaControl1 = new Pelretec.Forms.DwgViewerUI.SellaRaControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // sellaRaControl1
            //
            this.sellaRaControl1.BackColor = System.Drawing.SystemColors.ControlText;
            this.sellaRaControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sellaRaControl1.Location = new System.Drawing.Point(3, 17);
            this.sellaRaControl1.Name = "sellaRaControl1";
            this.sellaRaControl1.Size = new System.Drawing.Size(242, 290);
            this.sellaRaControl1.TabIndex = 0;
            //
            // groupBox1
            //
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Controls.Add(this.sellaRaControl1);
            this.groupBox1.Location = new System.Drawing.Point(12, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(752, 195);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            //
            // DetailDrawingForm
            //
            this.Load += new System.EventHandler(this.DetailDrawingForm_Load);
            this.Controls.Add(this.groupBox1);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Name = "DetailDrawingForm";
            this.Text = "图解";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private Pelretec.Forms.DwgViewerUI.SellaRaControl sellaRaControl1;
    }
}
