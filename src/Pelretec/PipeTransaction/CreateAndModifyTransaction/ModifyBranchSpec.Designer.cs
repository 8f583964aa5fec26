namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    partial class ModifyBranchSpec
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyBranchSpec));
            this.m_btnCE = new System.Windows.Forms.Button();
            this.m_txtBranchName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmbNewSpec = new System.Windows.Forms.ComboBox();
            this.m_cmbStype = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_lsvOldBranchMembers = new System.Windows.Forms.ListView();
            this.m_lsvNewBranchMembers = new System.Windows.Forms.ListView();
            this.m_btnReplace = new System.Windows.Forms.Button();
            this.m_btnDimiss = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cmbTrade = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_cmbNewBore = new System.Windows.Forms.ComboBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnCE
            // 
            this.m_btnCE.Location = new System.Drawing.Point(8, 9);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(62, 23);
            this.m_btnCE.TabIndex = 0;
            this.m_btnCE.Text = "当前分支";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += new System.EventHandler(this.m_btnCE_Click);
            // 
            // m_txtBranchName
            // 
            this.m_txtBranchName.Location = new System.Drawing.Point(73, 10);
            this.m_txtBranchName.Name = "m_txtBranchName";
            this.m_txtBranchName.Size = new System.Drawing.Size(111, 21);
            this.m_txtBranchName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(330, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "行业等级：";
            // 
            // m_cmbNewSpec
            // 
            this.m_cmbNewSpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbNewSpec.FormattingEnabled = true;
            this.m_cmbNewSpec.Location = new System.Drawing.Point(391, 10);
            this.m_cmbNewSpec.Name = "m_cmbNewSpec";
            this.m_cmbNewSpec.Size = new System.Drawing.Size(90, 20);
            this.m_cmbNewSpec.TabIndex = 3;
            this.m_cmbNewSpec.SelectedIndexChanged += new System.EventHandler(this.m_cmbNewSpec_SelectedIndexChanged);
            // 
            // m_cmbStype
            // 
            this.m_cmbStype.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmbStype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbStype.FormattingEnabled = true;
            this.m_cmbStype.Location = new System.Drawing.Point(658, 10);
            this.m_cmbStype.Name = "m_cmbStype";
            this.m_cmbStype.Size = new System.Drawing.Size(271, 20);
            this.m_cmbStype.TabIndex = 4;
            this.m_cmbStype.SelectedIndexChanged += new System.EventHandler(this.m_cmbStype_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(608, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "小类型：";
            // 
            // m_lsvOldBranchMembers
            // 
            this.m_lsvOldBranchMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lsvOldBranchMembers.FullRowSelect = true;
            this.m_lsvOldBranchMembers.GridLines = true;
            this.m_lsvOldBranchMembers.Location = new System.Drawing.Point(0, 0);
            this.m_lsvOldBranchMembers.Name = "m_lsvOldBranchMembers";
            this.m_lsvOldBranchMembers.Size = new System.Drawing.Size(470, 257);
            this.m_lsvOldBranchMembers.TabIndex = 6;
            this.m_lsvOldBranchMembers.UseCompatibleStateImageBehavior = false;
            this.m_lsvOldBranchMembers.View = System.Windows.Forms.View.Details;
            this.m_lsvOldBranchMembers.SelectedIndexChanged += new System.EventHandler(this.m_lsvOldBranchMembers_SelectedIndexChanged);
            this.m_lsvOldBranchMembers.DoubleClick += new System.EventHandler(this.m_lsvOldBranchMembers_DoubleClick);
            // 
            // m_lsvNewBranchMembers
            // 
            this.m_lsvNewBranchMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lsvNewBranchMembers.FullRowSelect = true;
            this.m_lsvNewBranchMembers.GridLines = true;
            this.m_lsvNewBranchMembers.Location = new System.Drawing.Point(0, 0);
            this.m_lsvNewBranchMembers.Name = "m_lsvNewBranchMembers";
            this.m_lsvNewBranchMembers.Size = new System.Drawing.Size(447, 257);
            this.m_lsvNewBranchMembers.TabIndex = 7;
            this.m_lsvNewBranchMembers.UseCompatibleStateImageBehavior = false;
            this.m_lsvNewBranchMembers.View = System.Windows.Forms.View.Details;
            this.m_lsvNewBranchMembers.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
            this.m_lsvNewBranchMembers.DoubleClick += new System.EventHandler(this.m_lsvNewBranchMembers_DoubleClick);
            // 
            // m_btnReplace
            // 
            this.m_btnReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnReplace.Location = new System.Drawing.Point(854, 301);
            this.m_btnReplace.Name = "m_btnReplace";
            this.m_btnReplace.Size = new System.Drawing.Size(75, 23);
            this.m_btnReplace.TabIndex = 8;
            this.m_btnReplace.Text = "应用";
            this.m_btnReplace.UseVisualStyleBackColor = true;
            this.m_btnReplace.Click += new System.EventHandler(this.m_btnReplace_Click);
            // 
            // m_btnDimiss
            // 
            this.m_btnDimiss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.m_btnDimiss.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnDimiss.Location = new System.Drawing.Point(442, 301);
            this.m_btnDimiss.Name = "m_btnDimiss";
            this.m_btnDimiss.Size = new System.Drawing.Size(75, 23);
            this.m_btnDimiss.TabIndex = 9;
            this.m_btnDimiss.Text = "取消";
            this.m_btnDimiss.UseVisualStyleBackColor = true;
            this.m_btnDimiss.Click += new System.EventHandler(this.m_btnDimiss_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(193, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "行业：";
            // 
            // m_cmbTrade
            // 
            this.m_cmbTrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbTrade.FormattingEnabled = true;
            this.m_cmbTrade.Location = new System.Drawing.Point(231, 10);
            this.m_cmbTrade.Name = "m_cmbTrade";
            this.m_cmbTrade.Size = new System.Drawing.Size(90, 20);
            this.m_cmbTrade.TabIndex = 11;
            this.m_cmbTrade.SelectedIndexChanged += new System.EventHandler(this.m_cmbTrade_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(489, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "管径：";
            // 
            // m_cmbNewBore
            // 
            this.m_cmbNewBore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbNewBore.FormattingEnabled = true;
            this.m_cmbNewBore.Location = new System.Drawing.Point(527, 10);
            this.m_cmbNewBore.Name = "m_cmbNewBore";
            this.m_cmbNewBore.Size = new System.Drawing.Size(76, 20);
            this.m_cmbNewBore.TabIndex = 13;
            this.m_cmbNewBore.SelectedIndexChanged += new System.EventHandler(this.m_cmbNewBore_SelectedIndexChanged);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnOK.Location = new System.Drawing.Point(8, 301);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 14;
            this.m_btnOK.Text = "确定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(8, 38);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.m_lsvOldBranchMembers);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.m_lsvNewBranchMembers);
            this.splitContainer1.Size = new System.Drawing.Size(921, 257);
            this.splitContainer1.SplitterDistance = 470;
            this.splitContainer1.TabIndex = 15;
            // 
            // ModifyBranchSpec
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnDimiss;
            this.ClientSize = new System.Drawing.Size(937, 331);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_cmbNewBore);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_cmbTrade);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_btnDimiss);
            this.Controls.Add(this.m_btnReplace);
            this.Controls.Add(this.m_cmbStype);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_cmbNewSpec);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_txtBranchName);
            this.Controls.Add(this.m_btnCE);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ModifyBranchSpec";
            this.Text = "管道等级修改";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_btnCE;
        private System.Windows.Forms.TextBox m_txtBranchName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_cmbNewSpec;
        private System.Windows.Forms.ComboBox m_cmbStype;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView m_lsvOldBranchMembers;
        private System.Windows.Forms.ListView m_lsvNewBranchMembers;
        private System.Windows.Forms.Button m_btnReplace;
        private System.Windows.Forms.Button m_btnDimiss;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox m_cmbTrade;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox m_cmbNewBore;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
