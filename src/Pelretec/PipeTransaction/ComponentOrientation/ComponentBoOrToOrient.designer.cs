namespace Pelretec.PipeTransaction.ComponentOrientation
{
    partial class ComponentBoOrToOrient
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
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_cmbBotOrTop = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_txtDistance = new Pelretec.Forms.PelretecTextBox();
            this.m_cmbFlag = new Pelretec.Design.DesignTransaction.FlagCombox(this.components);
            this.m_cmbRef = new Pelretec.Design.DesignTransaction.RefCombox(this.components);
            this.m_btnCE = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名字：";
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(67, 9);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(0, 12);
            this.m_lblName.TabIndex = 0;
            // 
            // m_cmbBotOrTop
            // 
            this.m_cmbBotOrTop.FormattingEnabled = true;
            this.m_cmbBotOrTop.Items.AddRange(new object[] {
            "管顶",
            "管底"});
            this.m_cmbBotOrTop.Location = new System.Drawing.Point(142, 55);
            this.m_cmbBotOrTop.Name = "m_cmbBotOrTop";
            this.m_cmbBotOrTop.Size = new System.Drawing.Size(94, 20);
            this.m_cmbBotOrTop.TabIndex = 1;
            this.m_cmbBotOrTop.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "轮廓距离：";
            // 
            // m_txtDistance
            // 
            this.m_txtDistance.AcceptsReturn = true;
            this.m_txtDistance.InputType = Pelretec.Forms.TextType.eDouble;
            this.m_txtDistance.Location = new System.Drawing.Point(85, 28);
            this.m_txtDistance.Name = "m_txtDistance";
            this.m_txtDistance.Size = new System.Drawing.Size(151, 21);
            this.m_txtDistance.TabIndex = 2;
            this.m_txtDistance.Text = "0";
            // 
            // m_cmbFlag
            // 
            this.m_cmbFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbFlag.FormattingEnabled = true;
            this.m_cmbFlag.Location = new System.Drawing.Point(21, 55);
            this.m_cmbFlag.Name = "m_cmbFlag";
            this.m_cmbFlag.Size = new System.Drawing.Size(94, 20);
            this.m_cmbFlag.TabIndex = 3;
            // 
            // m_cmbRef
            // 
            this.m_cmbRef.FormattingEnabled = true;
            this.m_cmbRef.Items.AddRange(new object[] {
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标",
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标",
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标"});
            this.m_cmbRef.Location = new System.Drawing.Point(21, 81);
            this.m_cmbRef.Name = "m_cmbRef";
            this.m_cmbRef.Size = new System.Drawing.Size(146, 20);
            this.m_cmbRef.TabIndex = 4;
            // 
            // m_btnCE
            // 
            this.m_btnCE.Location = new System.Drawing.Point(21, 107);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(63, 23);
            this.m_btnCE.TabIndex = 5;
            this.m_btnCE.Text = "当前节点";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += new System.EventHandler(this.Button_CE_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(21, 136);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(63, 23);
            this.m_btnOK.TabIndex = 5;
            this.m_btnOK.Text = "确  定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // m_btnReset
            // 
            this.m_btnReset.Location = new System.Drawing.Point(97, 136);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(63, 23);
            this.m_btnReset.TabIndex = 5;
            this.m_btnReset.Text = "重  置";
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new System.EventHandler(this.Button_Reset_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(173, 136);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(63, 23);
            this.m_btnClose.TabIndex = 5;
            this.m_btnClose.Text = "关  闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // ComponentBoOrToOrient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(257, 174);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnReset);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCE);
            this.Controls.Add(this.m_cmbRef);
            this.Controls.Add(this.m_cmbFlag);
            this.Controls.Add(this.m_txtDistance);
            this.Controls.Add(this.m_cmbBotOrTop);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.Name = "ComponentBoOrToOrient";
            this.Text = "移动管底/管顶轮廓定位";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.ComboBox m_cmbBotOrTop;
        private System.Windows.Forms.Label label3;
        private Pelretec.Forms.PelretecTextBox m_txtDistance;
        private Pelretec.Design.DesignTransaction.FlagCombox m_cmbFlag;
        private Pelretec.Design.DesignTransaction.RefCombox m_cmbRef;
        private System.Windows.Forms.Button m_btnCE;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnReset;
        private System.Windows.Forms.Button m_btnClose;

    }
}
