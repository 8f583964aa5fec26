namespace Pelretec.Design.DesignTransaction
{
    partial class PdmsOrientForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdmsOrientForm));
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Apply = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_CE = new System.Windows.Forms.Button();
            this.comboBox_KeyPoint = new System.Windows.Forms.ComboBox();
            this.textBox_NodeName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(90, 190);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(56, 23);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "确 定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Apply
            // 
            this.button_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Apply.Location = new System.Drawing.Point(210, 190);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(56, 23);
            this.button_Apply.TabIndex = 0;
            this.button_Apply.Text = "应 用";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(150, 190);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(56, 23);
            this.button_Cancel.TabIndex = 0;
            this.button_Cancel.Text = "取 消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_CE
            // 
            this.button_CE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_CE.Location = new System.Drawing.Point(204, 13);
            this.button_CE.Name = "button_CE";
            this.button_CE.Size = new System.Drawing.Size(62, 23);
            this.button_CE.TabIndex = 1;
            this.button_CE.Text = "当前节点";
            this.button_CE.UseVisualStyleBackColor = true;
            this.button_CE.Click += new System.EventHandler(this.button_CE_Click);
            // 
            // comboBox_KeyPoint
            // 
            this.comboBox_KeyPoint.FormattingEnabled = true;
            this.comboBox_KeyPoint.Location = new System.Drawing.Point(12, 14);
            this.comboBox_KeyPoint.Name = "comboBox_KeyPoint";
            this.comboBox_KeyPoint.Size = new System.Drawing.Size(51, 20);
            this.comboBox_KeyPoint.TabIndex = 3;
            // 
            // textBox_NodeName
            // 
            this.textBox_NodeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_NodeName.Location = new System.Drawing.Point(69, 14);
            this.textBox_NodeName.Name = "textBox_NodeName";
            this.textBox_NodeName.ReadOnly = true;
            this.textBox_NodeName.Size = new System.Drawing.Size(133, 21);
            this.textBox_NodeName.TabIndex = 4;
            // 
            // PdmsOrientForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(275, 220);
            this.Controls.Add(this.textBox_NodeName);
            this.Controls.Add(this.comboBox_KeyPoint);
            this.Controls.Add(this.button_CE);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.button_OK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "PdmsOrientForm";
            this.Text = "PdmsOrientForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PdmsOrientForm_FormClosed);
            this.Load += new System.EventHandler(this.PdmsOrientForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Button button_OK;
        protected System.Windows.Forms.Button button_Apply;
        protected System.Windows.Forms.Button button_Cancel;
        protected System.Windows.Forms.Button button_CE;
        protected System.Windows.Forms.ComboBox comboBox_KeyPoint;
        protected System.Windows.Forms.TextBox textBox_NodeName;
    }
}
