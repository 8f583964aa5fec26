using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.Forms;
using Pelretec.Catalogue;


namespace EquipmentTransaction.standardEquip
{
	public partial class EditorLabelControl:EquipBaseControl
	{
		private System.ComponentModel.IContainer components=null;
		private System.Windows.Forms.Label dataTitle;
		private Pelretec.Forms.PelretecTextBox dataContent;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dataTitle = new System.Windows.Forms.Label();
			this.dataContent = new Pelretec.Forms.PelretecTextBox();
			this.SuspendLayout();
			// dataTitle
			this.dataTitle.AutoSize = true;
			this.dataTitle.Location = new System.Drawing.Point(3,5);
			this.dataTitle.Name = "dataTitle";
			this.dataTitle.Size = new System.Drawing.Size(41, 12);
			this.dataTitle.TabIndex = 0;
			this.dataTitle.Text = "label1";
			// dataContent
			this.dataContent.AcceptsReturn = true;
			this.dataContent.InputType = Pelretec.Forms.TextType.Double;
			this.dataContent.Location = new System.Drawing.Point(264, 1);
			this.dataContent.Name = "dataContent";
			this.dataContent.Size = new System.Drawing.Size(133, 21);
			this.dataContent.TabIndex = 1;
			// EditorLabelControl
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataContent);
			this.Controls.Add(this.dataTitle);
			this.Name = "EditorLabelControl";
			this.Size = new System.Drawing.Size(400,22);
			this.Load += new System.EventHandler(this.EditorLabelControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
