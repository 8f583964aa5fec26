namespace Pelretec.PipeTransaction
{
    partial class SubSectionSlope
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubSectionSlope));
            this.m_txtRate = new Pelretec.Forms.PelretecTextBox();
            this.m_txtAngle = new Pelretec.Forms.PelretecTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_radDown = new System.Windows.Forms.RadioButton();
            this.m_radUp = new System.Windows.Forms.RadioButton();
            this.m_btnForword = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_radRate = new System.Windows.Forms.RadioButton();
            this.m_radAngle = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_txtHTRef = new System.Windows.Forms.TextBox();
            this.m_radBranchTail = new System.Windows.Forms.RadioButton();
            this.m_radBranchHead = new System.Windows.Forms.RadioButton();
            this.m_cmbConnectTo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_txtTimes = new Pelretec.Forms.PelretecTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_btnForFast = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_txtRate
            // 
            this.m_txtRate.AcceptsReturn = true;
            this.m_txtRate.InputType = Pelretec.Forms.TextType.eDouble;
            this.m_txtRate.Location = new System.Drawing.Point(173, 14);
            this.m_txtRate.Name = "m_txtRate";
            this.m_txtRate.Size = new System.Drawing.Size(50, 21);
            this.m_txtRate.TabIndex = 1;
            this.m_txtRate.Text = "0";
            // 
            // m_txtAngle
            // 
            this.m_txtAngle.AcceptsReturn = true;
            this.m_txtAngle.InputType = Pelretec.Forms.TextType.eDouble;
            this.m_txtAngle.Location = new System.Drawing.Point(103, 40);
            this.m_txtAngle.Name = "m_txtAngle";
            this.m_txtAngle.Size = new System.Drawing.Size(121, 21);
            this.m_txtAngle.TabIndex = 1;
            this.m_txtAngle.Text = "0";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_radDown);
            this.groupBox1.Controls.Add(this.m_radUp);
            this.groupBox1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.groupBox1.Location = new System.Drawing.Point(9, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(231, 37);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "方向选择";
            // 
            // m_radDown
            // 
            this.m_radDown.AutoSize = true;
            this.m_radDown.Location = new System.Drawing.Point(120, 16);
            this.m_radDown.Name = "m_radDown";
            this.m_radDown.Size = new System.Drawing.Size(47, 16);
            this.m_radDown.TabIndex = 0;
            this.m_radDown.TabStop = true;
            this.m_radDown.Text = "向下";
            this.m_radDown.UseVisualStyleBackColor = true;
            // 
            // m_radUp
            // 
            this.m_radUp.AutoSize = true;
            this.m_radUp.Location = new System.Drawing.Point(41, 16);
            this.m_radUp.Name = "m_radUp";
            this.m_radUp.Size = new System.Drawing.Size(47, 16);
            this.m_radUp.TabIndex = 0;
            this.m_radUp.TabStop = true;
            this.m_radUp.Text = "向上";
            this.m_radUp.UseVisualStyleBackColor = true;
            // 
            // m_btnForword
            // 
            this.m_btnForword.Location = new System.Drawing.Point(20, 166);
            this.m_btnForword.Name = "m_btnForword";
            this.m_btnForword.Size = new System.Drawing.Size(63, 23);
            this.m_btnForword.TabIndex = 3;
            this.m_btnForword.Text = "放 坡";
            this.m_btnForword.UseVisualStyleBackColor = true;
            this.m_btnForword.Click += new System.EventHandler(this.Button_Forword_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(160, 166);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(63, 23);
            this.m_btnClose.TabIndex = 3;
            this.m_btnClose.Text = "关 闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // m_radRate
            // 
            this.m_radRate.AutoSize = true;
            this.m_radRate.Location = new System.Drawing.Point(15, 17);
            this.m_radRate.Name = "m_radRate";
            this.m_radRate.Size = new System.Drawing.Size(83, 16);
            this.m_radRate.TabIndex = 4;
            this.m_radRate.TabStop = true;
            this.m_radRate.Text = "坡度比例：";
            this.m_radRate.UseVisualStyleBackColor = true;
            // 
            // m_radAngle
            // 
            this.m_radAngle.AutoSize = true;
            this.m_radAngle.Location = new System.Drawing.Point(14, 43);
            this.m_radAngle.Name = "m_radAngle";
            this.m_radAngle.Size = new System.Drawing.Size(83, 16);
            this.m_radAngle.TabIndex = 4;
            this.m_radAngle.TabStop = true;
            this.m_radAngle.Text = "角\u3000\u3000度：";
            this.m_radAngle.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_txtHTRef);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.m_cmbConnectTo);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.m_txtTimes);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.m_radAngle);
            this.groupBox2.Controls.Add(this.m_radRate);
            this.groupBox2.Controls.Add(this.m_txtAngle);
            this.groupBox2.Controls.Add(this.m_txtRate);
            this.groupBox2.Location = new System.Drawing.Point(9, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(231, 110);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "坡度";
            // 
            // m_txtHTRef
            // 
            this.m_txtHTRef.Enabled = false;
            this.m_txtHTRef.Location = new System.Drawing.Point(142, 86);
            this.m_txtHTRef.Name = "m_txtHTRef";
            this.m_txtHTRef.Size = new System.Drawing.Size(84, 21);
            this.m_txtHTRef.TabIndex = 25;
            this.m_txtHTRef.Text = "None";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_radBranchTail);
            this.panel1.Controls.Add(this.m_radBranchHead);
            this.panel1.Location = new System.Drawing.Point(6, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(219, 20);
            this.panel1.TabIndex = 21;
            // 
            // m_radBranchTail
            // 
            this.m_radBranchTail.AutoSize = true;
            this.m_radBranchTail.Location = new System.Drawing.Point(123, 3);
            this.m_radBranchTail.Name = "m_radBranchTail";
            this.m_radBranchTail.Size = new System.Drawing.Size(59, 16);
            this.m_radBranchTail.TabIndex = 21;
            this.m_radBranchTail.TabStop = true;
            this.m_radBranchTail.Text = "收尾管";
            this.m_radBranchTail.UseVisualStyleBackColor = true;
            // 
            // m_radBranchHead
            // 
            this.m_radBranchHead.AutoSize = true;
            this.m_radBranchHead.Checked = true;
            this.m_radBranchHead.Location = new System.Drawing.Point(13, 3);
            this.m_radBranchHead.Name = "m_radBranchHead";
            this.m_radBranchHead.Size = new System.Drawing.Size(59, 16);
            this.m_radBranchHead.TabIndex = 22;
            this.m_radBranchHead.TabStop = true;
            this.m_radBranchHead.Text = "起始管";
            this.m_radBranchHead.UseVisualStyleBackColor = true;
            this.m_radBranchHead.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // m_cmbConnectTo
            // 
            this.m_cmbConnectTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbConnectTo.FormattingEnabled = true;
            this.m_cmbConnectTo.Items.AddRange(new object[] {
            "分支头",
            "分支尾",
            "其它管件"});
            this.m_cmbConnectTo.Location = new System.Drawing.Point(56, 86);
            this.m_cmbConnectTo.Name = "m_cmbConnectTo";
            this.m_cmbConnectTo.Size = new System.Drawing.Size(81, 20);
            this.m_cmbConnectTo.TabIndex = 23;
            this.m_cmbConnectTo.SelectedIndexChanged += new System.EventHandler(this.m_cmbConnectTo_SelectedIndexChanged);
            this.m_cmbConnectTo.Click += new System.EventHandler(this.m_cmbConnectTo_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "连接到：";
            // 
            // m_txtTimes
            // 
            this.m_txtTimes.AcceptsReturn = true;
            this.m_txtTimes.InputType = Pelretec.Forms.TextType.eDouble;
            this.m_txtTimes.Location = new System.Drawing.Point(102, 14);
            this.m_txtTimes.Name = "m_txtTimes";
            this.m_txtTimes.Size = new System.Drawing.Size(48, 21);
            this.m_txtTimes.TabIndex = 6;
            this.m_txtTimes.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(156, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "/";
            // 
            // m_btnForFast
            // 
            this.m_btnForFast.Location = new System.Drawing.Point(89, 166);
            this.m_btnForFast.Name = "m_btnForFast";
            this.m_btnForFast.Size = new System.Drawing.Size(63, 23);
            this.m_btnForFast.TabIndex = 6;
            this.m_btnForFast.Text = "快速放坡";
            this.m_btnForFast.UseVisualStyleBackColor = true;
            this.m_btnForFast.Click += new System.EventHandler(this.m_btnForFast_Click);
            // 
            // SubSectionSlope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(245, 199);
            this.Controls.Add(this.m_btnForFast);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnForword);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "SubSectionSlope";
            this.Text = "分段放坡";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Pelretec.Forms.PelretecTextBox m_txtRate;
        private Pelretec.Forms.PelretecTextBox m_txtAngle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton m_radDown;
        private System.Windows.Forms.RadioButton m_radUp;
        private System.Windows.Forms.Button m_btnForword;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.RadioButton m_radRate;
        private System.Windows.Forms.RadioButton m_radAngle;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private Pelretec.Forms.PelretecTextBox m_txtTimes;
        private System.Windows.Forms.RadioButton m_radBranchTail;
        private System.Windows.Forms.RadioButton m_radBranchHead;
        private System.Windows.Forms.ComboBox m_cmbConnectTo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox m_txtHTRef;
        private System.Windows.Forms.Button m_btnForFast;
        private System.Windows.Forms.Panel panel1;
    }
}
