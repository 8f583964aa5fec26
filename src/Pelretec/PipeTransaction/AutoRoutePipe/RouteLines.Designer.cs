namespace Pelretec.PipeTransaction.AutoRoutePipe
{
    partial class RouteLines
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
            this.m_listViewRoutes = new System.Windows.Forms.ListView();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_btnUndo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_listViewRoutes
            // 
            this.m_listViewRoutes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listViewRoutes.FullRowSelect = true;
            this.m_listViewRoutes.GridLines = true;
            this.m_listViewRoutes.Location = new System.Drawing.Point(12, 12);
            this.m_listViewRoutes.Name = "m_listViewRoutes";
            this.m_listViewRoutes.Size = new System.Drawing.Size(323, 208);
            this.m_listViewRoutes.TabIndex = 0;
            this.m_listViewRoutes.UseCompatibleStateImageBehavior = false;
            this.m_listViewRoutes.View = System.Windows.Forms.View.Details;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnOK.Location = new System.Drawing.Point(12, 226);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(69, 27);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "应  用";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnClose.Location = new System.Drawing.Point(266, 226);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(69, 27);
            this.m_btnClose.TabIndex = 1;
            this.m_btnClose.Text = "关  闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // m_btnUndo
            // 
            this.m_btnUndo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnUndo.Location = new System.Drawing.Point(141, 226);
            this.m_btnUndo.Name = "m_btnUndo";
            this.m_btnUndo.Size = new System.Drawing.Size(69, 27);
            this.m_btnUndo.TabIndex = 1;
            this.m_btnUndo.Text = "撤  销";
            this.m_btnUndo.UseVisualStyleBackColor = true;
            this.m_btnUndo.Click += new System.EventHandler(this.Button_Undo_Click);
            // 
            // RouteLines
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 261);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnUndo);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_listViewRoutes);
            this.Name = "RouteLines";
            this.Text = "自动布管路线选择";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RouteLines_FormClosing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView m_listViewRoutes;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.Button m_btnUndo;
    }
}
