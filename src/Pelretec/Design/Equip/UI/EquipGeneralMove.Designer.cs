using Pelretec.Design.DesignOrientation;
using Pelretec.Design.DesignTransaction;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Design.Equip.UI
{
	public partial class EquipGeneralMove : global::Pelretec.Design.Equip.UI.EquipMoveBase
	{
		private IContainer components = null;

		private Label label1;

		private Label PPNumber;

		private Label label3;

		private Label PPNodeName;

		private Label label5;

		private Label EquipName;

		private global::Pelretec.Design.DesignTransaction.RefCombox refCombox1;

		private Button ceNode;

		private Button Apply;

		private Button Quit;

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
			this.components = new System.ComponentModel.Container();
			this.label1 = new Label();
			this.PPNumber = new Label();
			this.label3 = new Label();
			this.PPNodeName = new Label();
			this.label5 = new Label();
			this.EquipName = new Label();
			this.refCombox1 = new global::Pelretec.Design.DesignTransaction.RefCombox(this.components);
			this.ceNode = new Button();
			this.Apply = new Button();
			this.Quit = new Button();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(1, 8);
			this.label1.Name = "label1";
			this.label1.Size = new Size(47, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "关键点:";
			this.PPNumber.AutoSize = true;
			this.PPNumber.Location = new Point(45, 8);
			this.PPNumber.Name = "PPNumber";
			this.PPNumber.Size = new Size(41, 12);
			this.PPNumber.TabIndex = 1;
			this.PPNumber.Text = "";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(92, 9);
			this.label3.Name = "label3";
			this.label3.Size = new Size(17, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "OF";
			this.PPNodeName.AutoSize = true;
			this.PPNodeName.Location = new Point(115, 8);
			this.PPNodeName.Name = "PPNodeName";
			this.PPNodeName.Size = new Size(41, 12);
			this.PPNodeName.TabIndex = 3;
			this.PPNodeName.Text = "";
			this.label5.AutoSize = true;
			this.label5.Location = new Point(1, 34);
			this.label5.Name = "label5";
			this.label5.Size = new Size(35, 12);
			this.label5.TabIndex = 4;
			this.label5.Text = "设备:";
			this.EquipName.AutoSize = true;
			this.EquipName.Location = new Point(42, 34);
			this.EquipName.Name = "EquipName";
			this.EquipName.Size = new Size(41, 12);
			this.EquipName.TabIndex = 5;
			this.EquipName.Text = "";
			this.refCombox1.FormattingEnabled = true;
			this.refCombox1.Items.AddRange(new object[]
			{
				"屏幕点",
				"选取对象",
				"捕捉点",
				"输入坐标"
			});
			this.refCombox1.Location = new Point(59, 63);
			this.refCombox1.Name = "refCombox1";
			this.refCombox1.Size = new Size(153, 20);
			this.refCombox1.TabIndex = 0;
			this.ceNode.Location = new Point(34, 104);
			this.ceNode.Name = "ceNode";
			this.ceNode.Size = new Size(96, 23);
			this.ceNode.TabIndex = 7;
			this.ceNode.Text = "当前节点";
			this.ceNode.UseVisualStyleBackColor = true;
			this.ceNode.Click += new System.EventHandler(this.ceNode_Click);
			this.Apply.Location = new Point(12, 149);
			this.Apply.Name = "Apply";
			this.Apply.Size = new Size(75, 23);
			this.Apply.TabIndex = 8;
			this.Apply.Text = "提 交";
			this.Apply.UseVisualStyleBackColor = true;
			this.Apply.Click += new System.EventHandler(this.Apply_Click);
			this.Quit.Location = new Point(180, 149);
			this.Quit.Name = "Quit";
			this.Quit.Size = new Size(71, 24);
			this.Quit.TabIndex = 9;
			this.Quit.Text = "退 出";
			this.Quit.UseVisualStyleBackColor = true;
			this.Quit.Click += new System.EventHandler(this.Quit_Click);
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(263, 178);
			base.Controls.Add(this.Quit);
			base.Controls.Add(this.Apply);
			base.Controls.Add(this.ceNode);
			base.Controls.Add(this.refCombox1);
			base.Controls.Add(this.EquipName);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.PPNodeName);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.PPNumber);
			base.Controls.Add(this.label1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.Name = "EquipGeneralMove";
			this.Text = "设备移动(General Move)";
			base.Load += new System.EventHandler(this.EquipGeneralMove_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
