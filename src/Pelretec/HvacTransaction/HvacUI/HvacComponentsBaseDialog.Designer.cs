namespace Pelretec.HvacTransaction.HvacUI
{
    partial class HvacComponentsBaseDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HvacComponentsBaseDialog));
            this.m_cmbCreateOrModify = new System.Windows.Forms.ComboBox();
            this.m_cmbConnect = new System.Windows.Forms.ComboBox();
            this.m_btnPicture = new System.Windows.Forms.Button();
            this.m_btnDefault = new System.Windows.Forms.Button();
            this.m_btnFitToNext = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_cmbCreateOrModify
            // 
            this.m_cmbCreateOrModify.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbCreateOrModify.FormattingEnabled = true;
            this.m_cmbCreateOrModify.Items.AddRange(new object[] {
            "创建",
            "修改"});
            this.m_cmbCreateOrModify.Location = new System.Drawing.Point(7, 8);
            this.m_cmbCreateOrModify.Name = "m_cmbCreateOrModify";
            this.m_cmbCreateOrModify.Size = new System.Drawing.Size(79, 20);
            this.m_cmbCreateOrModify.TabIndex = 0;
            // 
            // m_cmbConnect
            // 
            this.m_cmbConnect.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_cmbConnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbConnect.FormattingEnabled = true;
            this.m_cmbConnect.Location = new System.Drawing.Point(7, 47);
            this.m_cmbConnect.Name = "m_cmbConnect";
            this.m_cmbConnect.Size = new System.Drawing.Size(112, 20);
            this.m_cmbConnect.TabIndex = 1;
            this.m_cmbConnect.SelectedIndexChanged += new System.EventHandler(this.m_cmbConnect_SelectedIndexChanged);
            // 
            // m_btnPicture
            // 
            this.m_btnPicture.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnPicture.Location = new System.Drawing.Point(185, 45);
            this.m_btnPicture.Name = "m_btnPicture";
            this.m_btnPicture.Size = new System.Drawing.Size(112, 23);
            this.m_btnPicture.TabIndex = 2;
            this.m_btnPicture.Text = "图解";
            this.m_btnPicture.UseVisualStyleBackColor = true;
            this.m_btnPicture.Click += new System.EventHandler(this.m_btnPicture_Click);
            // 
            // m_btnDefault
            // 
            this.m_btnDefault.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnDefault.Location = new System.Drawing.Point(7, 72);
            this.m_btnDefault.Name = "m_btnDefault";
            this.m_btnDefault.Size = new System.Drawing.Size(112, 23);
            this.m_btnDefault.TabIndex = 3;
            this.m_btnDefault.Text = "默认值";
            this.m_btnDefault.UseVisualStyleBackColor = true;
            this.m_btnDefault.Click += new System.EventHandler(this.m_btnDefault_Click);
            // 
            // m_btnFitToNext
            // 
            this.m_btnFitToNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnFitToNext.Location = new System.Drawing.Point(185, 72);
            this.m_btnFitToNext.Name = "m_btnFitToNext";
            this.m_btnFitToNext.Size = new System.Drawing.Size(112, 23);
            this.m_btnFitToNext.TabIndex = 3;
            this.m_btnFitToNext.Text = "匹配下一个";
            this.m_btnFitToNext.UseVisualStyleBackColor = true;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnOK.Location = new System.Drawing.Point(7, 100);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(112, 23);
            this.m_btnOK.TabIndex = 3;
            this.m_btnOK.Text = "确定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnCancel.Location = new System.Drawing.Point(185, 99);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(112, 23);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // HvacComponentsBaseDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(304, 129);
            this.Controls.Add(this.m_btnFitToNext);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnDefault);
            this.Controls.Add(this.m_btnPicture);
            this.Controls.Add(this.m_cmbConnect);
            this.Controls.Add(this.m_cmbCreateOrModify);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "HvacComponentsBaseDialog";
            this.Load += new System.EventHandler(this.HvacComponentsBaseDialog_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox m_cmbCreateOrModify;
        private System.Windows.Forms.ComboBox m_cmbConnect;
        private System.Windows.Forms.Button m_btnPicture;
        private System.Windows.Forms.Button m_btnDefault;
        private System.Windows.Forms.Button m_btnFitToNext;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
    }
}
