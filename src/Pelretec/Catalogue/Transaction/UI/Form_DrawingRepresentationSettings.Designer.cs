namespace Pelretec.Catalogue.Transaction.UI
{
	partial class Form_DrawingRepresentationSettings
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
			this.components = new System.ComponentModel.Container();
			this.DGV_DrawingRepresentation = new Pelretec.Forms.SimpleDataGridView();
			((System.ComponentModel.ISupportInitialize)(this.DGV_DrawingRepresentation)).BeginInit();
			this.SuspendLayout();
			// 
			// DGV_DrawingRepresentation
			// 
			this.DGV_DrawingRepresentation.AllowUserToOrderColumns = true;
			this.DGV_DrawingRepresentation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.DGV_DrawingRepresentation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DGV_DrawingRepresentation.CommitMode = Pelretec.Forms.SimpleDataGridView.DataCommitMode.Table;
			this.DGV_DrawingRepresentation.DynamicDefaultTag = null;
			this.DGV_DrawingRepresentation.Location = new System.Drawing.Point(12, 38);
			this.DGV_DrawingRepresentation.Name = "DGV_DrawingRepresentation";
			this.DGV_DrawingRepresentation.RowTemplate.Height = 23;
			this.DGV_DrawingRepresentation.Size = new System.Drawing.Size(768, 376);
			this.DGV_DrawingRepresentation.TabIndex = 1;
			// 
			// Form_DrawingRepresentationSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 426);
			this.Controls.Add(this.DGV_DrawingRepresentation);
			this.Name = "Form_DrawingRepresentationSettings";
			this.Text = "图形表示";
			this.Controls.SetChildIndex(this.DGV_DrawingRepresentation, 0);
			((System.ComponentModel.ISupportInitialize)(this.DGV_DrawingRepresentation)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Pelretec.Forms.SimpleDataGridView DGV_DrawingRepresentation;
	}
}
