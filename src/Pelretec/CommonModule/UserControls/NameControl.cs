/*
 * Shows two labelled text boxes for a name and a purpose. Each box starts with the text "unset"
 * and accepts Return. The constructor only builds the layout.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Forms;
namespace Pelretec.CommonModule.UserControls
{
    public class NameControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_Purpose;
        private PelretecTextBox m_txtBoxName;
        private PelretecTextBox m_txtBoxPurpose;
        #region Clean Up Any Resources Being Used

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then defers to the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label_Name = new System.Windows.Forms.Label();
            this.label_Purpose = new System.Windows.Forms.Label();
            this.m_txtBoxName = new Pelretec.Forms.PelretecTextBox();
            this.m_txtBoxPurpose = new Pelretec.Forms.PelretecTextBox();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.Location = new System.Drawing.Point(0, 0);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(60, 25);
            this.label_Name.TabIndex = 0;
            this.label_Name.Text = "名  字：";
            this.label_Name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Purpose
            // 
            this.label_Purpose.Location = new System.Drawing.Point(0, 28);
            this.label_Purpose.Name = "label_Purpose";
            this.label_Purpose.Size = new System.Drawing.Size(60, 25);
            this.label_Purpose.TabIndex = 0;
            this.label_Purpose.Text = "目  的：";
            this.label_Purpose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtBoxName
            // 
            this.m_txtBoxName.AcceptsReturn = true;
            this.m_txtBoxName.InputType = Pelretec.Forms.TextType.eText;
            this.m_txtBoxName.Location = new System.Drawing.Point(60, 2);
            this.m_txtBoxName.Name = "m_txtBoxName";
            this.m_txtBoxName.Size = new System.Drawing.Size(185, 21);
            this.m_txtBoxName.TabIndex = 3;
            this.m_txtBoxName.Text = "unset";
            // 
            // m_txtBoxPurpose
            // 
            this.m_txtBoxPurpose.AcceptsReturn = true;
            this.m_txtBoxPurpose.InputType = Pelretec.Forms.TextType.eText;
            this.m_txtBoxPurpose.Location = new System.Drawing.Point(60, 30);
            this.m_txtBoxPurpose.Name = "m_txtBoxPurpose";
            this.m_txtBoxPurpose.Size = new System.Drawing.Size(185, 21);
            this.m_txtBoxPurpose.TabIndex = 4;
            this.m_txtBoxPurpose.Text = "unset";
            // 
            // NameControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_txtBoxPurpose);
            this.Controls.Add(this.m_txtBoxName);
            this.Controls.Add(this.label_Purpose);
            this.Controls.Add(this.label_Name);
            this.Name = "NameControl";
            this.Size = new System.Drawing.Size(245, 53);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public NameControl()
        {
            InitializeComponent();
        }
    }
}
