namespace Pelretec.Design.Equip.UI
{
    partial class ModifyRepresentation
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
            this.ceNode = new System.Windows.Forms.Button();
            this.nodeName = new System.Windows.Forms.Label();
            this.desc = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.levellower = new Pelretec.Forms.PelretecTextBox();
            this.levelup = new Pelretec.Forms.PelretecTextBox();
            this.obstrlist = new System.Windows.Forms.ComboBox();
            this.Apply = new System.Windows.Forms.Button();
            this.Quit = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.representBox = new RepresentBox();
            this.SuspendLayout();
            // 
            // ceNode
            // 
            this.ceNode.Location = new System.Drawing.Point(12, 6);
            this.ceNode.Name = "ceNode";
            this.ceNode.Size = new System.Drawing.Size(75, 23);
            this.ceNode.TabIndex = 0;
            this.ceNode.Text = "当前节点";
            this.ceNode.UseVisualStyleBackColor = true;
            this.ceNode.Click += new System.EventHandler(this.ceNode_Click);
            // 
            // nodeName
            // 
            this.nodeName.AutoSize = true;
            this.nodeName.Location = new System.Drawing.Point(93, 9);
            this.nodeName.Name = "nodeName";
            this.nodeName.Size = new System.Drawing.Size(41, 12);
            this.nodeName.TabIndex = 1;
            this.nodeName.Text = "label1";
            // 
            // desc
            // 
            this.desc.AutoSize = true;
            this.desc.Location = new System.Drawing.Point(16, 39);
            this.desc.Name = "desc";
            this.desc.Size = new System.Drawing.Size(29, 12);
            this.desc.TabIndex = 2;
            this.desc.Text = "描述";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "Levels:";
            // 
            // levellower
            // 
            this.levellower.AcceptsReturn = true;
            this.levellower.InputType = Pelretec.Forms.TextType.Int;
            this.levellower.Location = new System.Drawing.Point(72, 67);
            this.levellower.Name = "levellower";
            this.levellower.Size = new System.Drawing.Size(24, 21);
            this.levellower.TabIndex = 5;
            this.levellower.Text = "0";
            this.levellower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pelretecTextBox1_KeyPress);
            // 
            // levelup
            // 
            this.levelup.AcceptsReturn = true;
            this.levelup.InputType = Pelretec.Forms.TextType.Int;
            this.levelup.Location = new System.Drawing.Point(102, 67);
            this.levelup.Name = "levelup";
            this.levelup.Size = new System.Drawing.Size(24, 21);
            this.levelup.TabIndex = 6;
            this.levelup.Text = "0";
            this.levelup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.levelup_KeyPress);
            // 
            // obstrlist
            // 
            this.obstrlist.FormattingEnabled = true;
            this.obstrlist.Items.AddRange(new object[] {
            "None",
            "Soft",
            "Hard"});
            this.obstrlist.Location = new System.Drawing.Point(199, 67);
            this.obstrlist.Name = "obstrlist";
            this.obstrlist.Size = new System.Drawing.Size(67, 20);
            this.obstrlist.TabIndex = 7;
            this.obstrlist.SelectedIndexChanged += new System.EventHandler(this.obstrlist_SelectedIndexChanged);
            // 
            // Apply
            // 
            this.Apply.Location = new System.Drawing.Point(12, 100);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(75, 23);
            this.Apply.TabIndex = 8;
            this.Apply.Text = "提交";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Quit
            // 
            this.Quit.Location = new System.Drawing.Point(205, 100);
            this.Quit.Name = "Quit";
            this.Quit.Size = new System.Drawing.Size(75, 23);
            this.Quit.TabIndex = 9;
            this.Quit.Text = "退出";
            this.Quit.UseVisualStyleBackColor = true;
            this.Quit.Click += new System.EventHandler(this.Quit_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(140, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "Obstruct:";
            // 
            // representBox
            // 
            this.representBox.IsFull = true;
            this.representBox.Location = new System.Drawing.Point(85, 35);
            this.representBox.Name = "representBox";
            this.representBox.Size = new System.Drawing.Size(181, 21);
            this.representBox.TabIndex = 3;
            this.representBox.SelectedIndexChanged += new System.EventHandler(this.representBox_SelectedIndexChanged);
            // 
            // ModifyRepresentation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 130);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Quit);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.obstrlist);
            this.Controls.Add(this.levelup);
            this.Controls.Add(this.levellower);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.representBox);
            this.Controls.Add(this.desc);
            this.Controls.Add(this.nodeName);
            this.Controls.Add(this.ceNode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ModifyRepresentation";
            this.Text = "修改体现属性";
            this.Load += new System.EventHandler(this.ModifyRepresentation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button ceNode;
        private System.Windows.Forms.Label nodeName;
        private System.Windows.Forms.Label desc;
        private Pelretec.Design.Equip.UI.RepresentBox representBox;
        private System.Windows.Forms.Label label3;
        private Pelretec.Forms.PelretecTextBox levellower;
        private Pelretec.Forms.PelretecTextBox levelup;
        private System.Windows.Forms.ComboBox obstrlist;
        private System.Windows.Forms.Button Apply;
        private System.Windows.Forms.Button Quit;
        private System.Windows.Forms.Label label4;
        private Pelretec.Design.Primitives.DesPrimitive m_Primitive;
    }
}
