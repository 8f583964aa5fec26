namespace Pelretec.Design.Equip.UI
{
    partial class EquipMoveThrough : EquipMoveBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.PPtNumber = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.PtNodeName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.EquipName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.MoveDirect = new Pelretec.Forms.PelretecTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.refCombox1 = new Design.DesignTransaction.RefCombox(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.Apply = new System.Windows.Forms.Button();
            this.Quit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "关键点:";
            // 
            // PPtNumber
            // 
            this.PPtNumber.AutoSize = true;
            this.PPtNumber.Location = new System.Drawing.Point(67, 7);
            this.PPtNumber.Name = "PPtNumber";
            this.PPtNumber.Size = new System.Drawing.Size(41, 12);
            this.PPtNumber.TabIndex = 1;
            this.PPtNumber.Text = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(118, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "OF";
            // 
            // PtNodeName
            // 
            this.PtNodeName.AutoSize = true;
            this.PtNodeName.Location = new System.Drawing.Point(138, 4);
            this.PtNodeName.Name = "PtNodeName";
            this.PtNodeName.Size = new System.Drawing.Size(41, 12);
            this.PtNodeName.TabIndex = 3;
            this.PtNodeName.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "设备:";
            // 
            // EquipName
            // 
            this.EquipName.AutoSize = true;
            this.EquipName.Location = new System.Drawing.Point(50, 29);
            this.EquipName.Name = "EquipName";
            this.EquipName.Size = new System.Drawing.Size(41, 12);
            this.EquipName.TabIndex = 5;
            this.EquipName.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "方向:";
            // 
            // MoveDirect
            // 
            this.MoveDirect.AcceptsReturn = true;
            this.MoveDirect.InputType = Pelretec.Forms.TextType.TextStr;
            this.MoveDirect.Location = new System.Drawing.Point(85, 53);
            this.MoveDirect.Name = "MoveDirect";
            this.MoveDirect.Size = new System.Drawing.Size(121, 21);
            this.MoveDirect.TabIndex = 7;
            this.MoveDirect.Text = "unset";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "投影参照:";
            // 
            // refCombox1
            // 
            this.refCombox1.FormattingEnabled = true;
            this.refCombox1.Items.AddRange(new object[] {
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标"});
            this.refCombox1.Location = new System.Drawing.Point(85, 76);
            this.refCombox1.Name = "refCombox1";
            this.refCombox1.Size = new System.Drawing.Size(121, 20);
            this.refCombox1.TabIndex = 9;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(52, 111);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "当前节点";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Apply
            // 
            this.Apply.Location = new System.Drawing.Point(11, 152);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(75, 23);
            this.Apply.TabIndex = 11;
            this.Apply.Text = "提 交";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Quit
            // 
            this.Quit.Location = new System.Drawing.Point(155, 152);
            this.Quit.Name = "Quit";
            this.Quit.Size = new System.Drawing.Size(75, 23);
            this.Quit.TabIndex = 12;
            this.Quit.Text = "退 出";
            this.Quit.UseVisualStyleBackColor = true;
            this.Quit.Click += new System.EventHandler(this.Quit_Click);
            // 
            // EquipMoveThrough
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(241, 182);
            this.Controls.Add(this.Quit);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.refCombox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.MoveDirect);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.EquipName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.PtNodeName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.PPtNumber);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "EquipMoveThrough";
            this.Text = "设备投影移动";
            this.Load += new System.EventHandler(this.EquipMoveThrough_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label PPtNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label PtNodeName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label EquipName;
        private System.Windows.Forms.Label label4;
        private Pelretec.Forms.PelretecTextBox MoveDirect;
        private System.Windows.Forms.Label label5;
        private Design.DesignTransaction.RefCombox refCombox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button Apply;
        private System.Windows.Forms.Button Quit;
    }
}
