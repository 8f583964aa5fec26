using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Design.Equip.UI
{
	public partial class NewCone : global::Pelretec.Design.Equip.UI.EquipTransBaseForm
	{
		private IContainer components = null;

		private PictureBox pictureBox1;

		private Label label8;

		private Label label9;

		private Label label10;

		private global::Pelretec.Forms.PelretecTextBox DtopText;

		private global::Pelretec.Forms.PelretecTextBox DbottomText;

		private global::Pelretec.Forms.PelretecTextBox HeightText;

		private GroupBox groupBox1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(NewCone));
			this.pictureBox1 = new PictureBox();
			this.label8 = new Label();
			this.label9 = new Label();
			this.label10 = new Label();
			this.HeightText = new global::Pelretec.Forms.PelretecTextBox();
			this.DbottomText = new global::Pelretec.Forms.PelretecTextBox();
			this.DtopText = new global::Pelretec.Forms.PelretecTextBox();
			this.groupBox1 = new GroupBox();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.button_apply.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.button_apply.Location = new Point(148, 397);
			this.button_quit.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.button_quit.Location = new Point(80, 397);
			this.selectWCSControl_PrimiveWCS.OnlyNeedZ = true;
			this.button_ok.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.button_ok.Location = new Point(12, 397);
			this.pictureBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.pictureBox1.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new Point(231, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(349, 434);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.label8.AutoSize = true;
			this.label8.Location = new Point(10, 17);
			this.label8.Name = "label8";
			this.label8.Size = new Size(59, 12);
			this.label8.TabIndex = 17;
			this.label8.Text = "上底直径:";
			this.label9.AutoSize = true;
			this.label9.Location = new Point(10, 41);
			this.label9.Name = "label9";
			this.label9.Size = new Size(59, 12);
			this.label9.TabIndex = 18;
			this.label9.Text = "下底直径:";
			this.label10.AutoSize = true;
			this.label10.Location = new Point(10, 67);
			this.label10.Name = "label10";
			this.label10.Size = new Size(35, 12);
			this.label10.TabIndex = 19;
			this.label10.Text = "高度:";
			this.HeightText.AcceptsReturn = true;
			this.HeightText.InputType = global::Pelretec.Forms.TextType.Distance;
			this.HeightText.Location = new Point(75, 64);
			this.HeightText.Name = "HeightText";
			this.HeightText.Size = new Size(113, 21);
			this.HeightText.TabIndex = 7;
			this.HeightText.Text = "0";
			this.DbottomText.AcceptsReturn = true;
			this.DbottomText.InputType = global::Pelretec.Forms.TextType.Distance;
			this.DbottomText.Location = new Point(75, 41);
			this.DbottomText.Name = "DbottomText";
			this.DbottomText.Size = new Size(113, 21);
			this.DbottomText.TabIndex = 6;
			this.DbottomText.Text = "0";
			this.DtopText.AcceptsReturn = true;
			this.DtopText.InputType = global::Pelretec.Forms.TextType.Distance;
			this.DtopText.Location = new Point(75, 17);
			this.DtopText.Name = "DtopText";
			this.DtopText.Size = new Size(113, 21);
			this.DtopText.TabIndex = 5;
			this.DtopText.Text = "0";
			this.groupBox1.Controls.Add(this.DbottomText);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.DtopText);
			this.groupBox1.Controls.Add(this.HeightText);
			this.groupBox1.Location = new Point(12, 282);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(196, 94);
			this.groupBox1.TabIndex = 28;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "属性:";
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(580, 432);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.groupBox1);
			base.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "NewCone";
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "NewCone";
			base.Controls.SetChildIndex(this.label_Name, 0);
			base.Controls.SetChildIndex(this.selectWCSControl_PrimiveWCS, 0);
			base.Controls.SetChildIndex(this.TextBox_PrimiveName, 0);
			base.Controls.SetChildIndex(this.groupBox1, 0);
			base.Controls.SetChildIndex(this.pictureBox1, 0);
			base.Controls.SetChildIndex(this.button_apply, 0);
			base.Controls.SetChildIndex(this.button_ok, 0);
			base.Controls.SetChildIndex(this.button_quit, 0);
			((ISupportInitialize)this.pictureBox1).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
