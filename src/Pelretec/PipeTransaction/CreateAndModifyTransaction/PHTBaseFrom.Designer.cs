namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    partial class PHTBaseFrom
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PHTBaseFrom));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_btnCreate = new System.Windows.Forms.Button();
            this.m_typeListBox = new System.Windows.Forms.ListBox();
            this.m_btnReselect = new System.Windows.Forms.Button();
            this.m_radBack = new System.Windows.Forms.RadioButton();
            this.m_radFront = new System.Windows.Forms.RadioButton();
            this.m_ckDefault = new System.Windows.Forms.CheckBox();
            this.m_ckAutoConn = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.selectSpecControl = new SelectSpecControl();
            this.positionOperation1 = new PositionOperation();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_btnCreate);
            this.groupBox2.Controls.Add(this.m_typeListBox);
            this.groupBox2.Controls.Add(this.m_btnReselect);
            this.groupBox2.Controls.Add(this.m_radBack);
            this.groupBox2.Controls.Add(this.m_radFront);
            this.groupBox2.Controls.Add(this.m_ckDefault);
            this.groupBox2.Controls.Add(this.m_ckAutoConn);
            this.groupBox2.Location = new System.Drawing.Point(10, 165);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(336, 122);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "创建";
            // 
            // m_btnCreate
            // 
            this.m_btnCreate.Location = new System.Drawing.Point(178, 61);
            this.m_btnCreate.Name = "m_btnCreate";
            this.m_btnCreate.Size = new System.Drawing.Size(147, 23);
            this.m_btnCreate.TabIndex = 9;
            this.m_btnCreate.Text = "创  建";
            this.m_btnCreate.UseVisualStyleBackColor = true;
            this.m_btnCreate.Click += new System.EventHandler(this.m_btnCreate_Click);
            // 
            // m_typeListBox
            // 
            this.m_typeListBox.FormattingEnabled = true;
            this.m_typeListBox.ItemHeight = 12;
            this.m_typeListBox.Location = new System.Drawing.Point(6, 16);
            this.m_typeListBox.Name = "m_typeListBox";
            this.m_typeListBox.Size = new System.Drawing.Size(153, 100);
            this.m_typeListBox.TabIndex = 8;
            // 
            // m_btnReselect
            // 
            this.m_btnReselect.Location = new System.Drawing.Point(179, 91);
            this.m_btnReselect.Name = "m_btnReselect";
            this.m_btnReselect.Size = new System.Drawing.Size(146, 23);
            this.m_btnReselect.TabIndex = 6;
            this.m_btnReselect.Text = "重新选择";
            this.m_btnReselect.UseVisualStyleBackColor = true;
            this.m_btnReselect.Click += new System.EventHandler(this.m_btnReselect_Click);
            // 
            // m_radBack
            // 
            this.m_radBack.AutoSize = true;
            this.m_radBack.Location = new System.Drawing.Point(257, 18);
            this.m_radBack.Name = "m_radBack";
            this.m_radBack.Size = new System.Drawing.Size(47, 16);
            this.m_radBack.TabIndex = 5;
            this.m_radBack.Text = "逆插";
            this.m_radBack.UseVisualStyleBackColor = true;
            this.m_radBack.CheckedChanged += new System.EventHandler(this.RadBack_CheckedChanged);
            // 
            // m_radFront
            // 
            this.m_radFront.AutoSize = true;
            this.m_radFront.Checked = true;
            this.m_radFront.Location = new System.Drawing.Point(178, 18);
            this.m_radFront.Name = "m_radFront";
            this.m_radFront.Size = new System.Drawing.Size(47, 16);
            this.m_radFront.TabIndex = 5;
            this.m_radFront.TabStop = true;
            this.m_radFront.Text = "顺插";
            this.m_radFront.UseVisualStyleBackColor = true;
            this.m_radFront.CheckedChanged += new System.EventHandler(this.RadFront_CheckedChanged);
            // 
            // m_ckDefault
            // 
            this.m_ckDefault.AutoSize = true;
            this.m_ckDefault.Location = new System.Drawing.Point(178, 40);
            this.m_ckDefault.Name = "m_ckDefault";
            this.m_ckDefault.Size = new System.Drawing.Size(48, 16);
            this.m_ckDefault.TabIndex = 7;
            this.m_ckDefault.Text = "默认";
            this.m_ckDefault.UseVisualStyleBackColor = true;
            // 
            // m_ckAutoConn
            // 
            this.m_ckAutoConn.AutoSize = true;
            this.m_ckAutoConn.Checked = true;
            this.m_ckAutoConn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ckAutoConn.Location = new System.Drawing.Point(258, 40);
            this.m_ckAutoConn.Name = "m_ckAutoConn";
            this.m_ckAutoConn.Size = new System.Drawing.Size(72, 16);
            this.m_ckAutoConn.TabIndex = 7;
            this.m_ckAutoConn.Text = "自动连接";
            this.m_ckAutoConn.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.positionOperation1);
            this.groupBox3.Location = new System.Drawing.Point(10, 292);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(336, 152);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "定位";
            // 
            // selectSpecControl
            // 
            this.selectSpecControl.BackColor = System.Drawing.SystemColors.Control;
            this.selectSpecControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.selectSpecControl.Location = new System.Drawing.Point(10, 9);
            this.selectSpecControl.Name = "selectSpecControl";
            this.selectSpecControl.OnChangeSpecEvent = null;
            this.selectSpecControl.Size = new System.Drawing.Size(339, 148);
            this.selectSpecControl.TabIndex = 7;
            // 
            // positionOperation1
            // 
            this.positionOperation1.Location = new System.Drawing.Point(2, 15);
            this.positionOperation1.Name = "positionOperation1";
            this.positionOperation1.Size = new System.Drawing.Size(332, 137);
            this.positionOperation1.TabIndex = 0;
            // 
            // PHTBaseFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(355, 456);
            this.Controls.Add(this.selectSpecControl);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "PHTBaseFrom";
            this.Text = "创建管件";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.GroupBox groupBox2;
        protected System.Windows.Forms.RadioButton m_radBack;
        protected System.Windows.Forms.RadioButton m_radFront;
        protected System.Windows.Forms.Button m_btnReselect;
        protected System.Windows.Forms.GroupBox groupBox3;
        protected System.Windows.Forms.CheckBox m_ckAutoConn;
        protected System.Windows.Forms.CheckBox m_ckDefault;
        protected System.Windows.Forms.Label label8;
        private SelectSpecControl selectSpecControl;
        protected System.Windows.Forms.ListBox m_typeListBox;
        protected System.Windows.Forms.Button m_btnCreate;
        private PositionOperation positionOperation1;
    }
}
