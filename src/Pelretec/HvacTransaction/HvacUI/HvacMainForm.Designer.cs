namespace Pelretec.HvacTransaction.HvacUI
{
    partial class HvacMainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HvacMainForm));
            this.m_lstCategory = new System.Windows.Forms.ListBox();
            this.m_lstAvailableType = new System.Windows.Forms.ListBox();
            this.m_btnCopyByID = new System.Windows.Forms.Button();
            this.m_btnModifyCE = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_moveTo = new System.Windows.Forms.MoveToTextBox();
            this.m_dirLeaveDir = new System.Windows.Forms.DirectionTextBox();
            this.m_cmbRotation = new System.Windows.Forms.ComboBox();
            this.m_distance = new System.Windows.Forms.DoubleTextBox();
            this.m_cmbThroughAt = new System.Windows.Forms.ComboBox();
            this.m_cmbPositionAt = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_btnFlip = new System.Windows.Forms.Button();
            this.m_btnCloseBranchTail = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lstCategory
            // 
            this.m_lstCategory.FormattingEnabled = true;
            this.m_lstCategory.ItemHeight = 12;
            this.m_lstCategory.Location = new System.Drawing.Point(9, 30);
            this.m_lstCategory.Name = "m_lstCategory";
            this.m_lstCategory.Size = new System.Drawing.Size(177, 112);
            this.m_lstCategory.TabIndex = 1;
            this.m_lstCategory.SelectedIndexChanged += new System.EventHandler(this.m_lstCategory_SelectedIndexChanged);
            // 
            // m_lstAvailableType
            // 
            this.m_lstAvailableType.FormattingEnabled = true;
            this.m_lstAvailableType.ItemHeight = 12;
            this.m_lstAvailableType.Location = new System.Drawing.Point(192, 30);
            this.m_lstAvailableType.Name = "m_lstAvailableType";
            this.m_lstAvailableType.Size = new System.Drawing.Size(183, 364);
            this.m_lstAvailableType.TabIndex = 1;
            this.m_lstAvailableType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_lstAvailableType_MouseClick);
            this.m_lstAvailableType.SelectedIndexChanged += new System.EventHandler(this.m_lstAvailableType_SelectedIndexChanged);
            // 
            // m_btnCopyByID
            // 
            this.m_btnCopyByID.Location = new System.Drawing.Point(9, 343);
            this.m_btnCopyByID.Name = "m_btnCopyByID";
            this.m_btnCopyByID.Size = new System.Drawing.Size(83, 23);
            this.m_btnCopyByID.TabIndex = 3;
            this.m_btnCopyByID.Text = "复制管件";
            this.m_btnCopyByID.UseVisualStyleBackColor = true;
            this.m_btnCopyByID.Click += new System.EventHandler(this.m_btnCopyByID_Click);
            // 
            // m_btnModifyCE
            // 
            this.m_btnModifyCE.Location = new System.Drawing.Point(9, 372);
            this.m_btnModifyCE.Name = "m_btnModifyCE";
            this.m_btnModifyCE.Size = new System.Drawing.Size(83, 23);
            this.m_btnModifyCE.TabIndex = 3;
            this.m_btnModifyCE.Text = "修改节点";
            this.m_btnModifyCE.UseVisualStyleBackColor = true;
            this.m_btnModifyCE.Click += new System.EventHandler(this.m_btnModifyCE_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_moveTo);
            this.groupBox2.Controls.Add(this.m_dirLeaveDir);
            this.groupBox2.Controls.Add(this.m_cmbRotation);
            this.groupBox2.Controls.Add(this.m_distance);
            this.groupBox2.Controls.Add(this.m_cmbThroughAt);
            this.groupBox2.Controls.Add(this.m_cmbPositionAt);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(9, 149);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(178, 180);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "定位";
            // 
            // m_moveTo
            // 
            this.m_moveTo.Location = new System.Drawing.Point(65, 95);
            this.m_moveTo.Name = "m_moveTo";
            this.m_moveTo.ShowError = false;
            this.m_moveTo.Size = new System.Drawing.Size(106, 21);
            this.m_moveTo.TabIndex = 7;
            this.m_moveTo.Text = "X0Y0Z0";
            this.m_moveTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_moveTo_KeyPress);
            // 
            // m_dirLeaveDir
            // 
            this.m_dirLeaveDir.Location = new System.Drawing.Point(65, 147);
            this.m_dirLeaveDir.Name = "m_dirLeaveDir";
            this.m_dirLeaveDir.ShowError = false;
            this.m_dirLeaveDir.Size = new System.Drawing.Size(106, 21);
            this.m_dirLeaveDir.TabIndex = 6;
            this.m_dirLeaveDir.Text = "X";
            this.m_dirLeaveDir.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_dirLeaveDir_KeyPress);
            // 
            // m_cmbRotation
            // 
            this.m_cmbRotation.FormattingEnabled = true;
            this.m_cmbRotation.Location = new System.Drawing.Point(65, 20);
            this.m_cmbRotation.Name = "m_cmbRotation";
            this.m_cmbRotation.Size = new System.Drawing.Size(106, 20);
            this.m_cmbRotation.TabIndex = 5;
            // 
            // m_distance
            // 
            this.m_distance.Location = new System.Drawing.Point(65, 121);
            this.m_distance.MaxValue = 1.7976931348623157E+308;
            this.m_distance.MinValue = -1.7976931348623157E+308;
            this.m_distance.Name = "m_distance";
            this.m_distance.ShowError = false;
            this.m_distance.Size = new System.Drawing.Size(106, 21);
            this.m_distance.TabIndex = 3;
            this.m_distance.Text = "0";
            this.m_distance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_distance_KeyPress);
            // 
            // m_cmbThroughAt
            // 
            this.m_cmbThroughAt.FormattingEnabled = true;
            this.m_cmbThroughAt.Location = new System.Drawing.Point(65, 70);
            this.m_cmbThroughAt.Name = "m_cmbThroughAt";
            this.m_cmbThroughAt.Size = new System.Drawing.Size(106, 20);
            this.m_cmbThroughAt.TabIndex = 2;
            // 
            // m_cmbPositionAt
            // 
            this.m_cmbPositionAt.FormattingEnabled = true;
            this.m_cmbPositionAt.Location = new System.Drawing.Point(65, 45);
            this.m_cmbPositionAt.Name = "m_cmbPositionAt";
            this.m_cmbPositionAt.Size = new System.Drawing.Size(106, 20);
            this.m_cmbPositionAt.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "旋    转：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "投    影：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 153);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "出口方向：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 126);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "间    距：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 101);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "定向移动：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "移    动：";
            // 
            // m_btnFlip
            // 
            this.m_btnFlip.Location = new System.Drawing.Point(104, 343);
            this.m_btnFlip.Name = "m_btnFlip";
            this.m_btnFlip.Size = new System.Drawing.Size(83, 23);
            this.m_btnFlip.TabIndex = 3;
            this.m_btnFlip.Text = "翻转";
            this.m_btnFlip.UseVisualStyleBackColor = true;
            this.m_btnFlip.Click += new System.EventHandler(this.m_btnFlip_Click);
            // 
            // m_btnCloseBranchTail
            // 
            this.m_btnCloseBranchTail.Location = new System.Drawing.Point(103, 372);
            this.m_btnCloseBranchTail.Name = "m_btnCloseBranchTail";
            this.m_btnCloseBranchTail.Size = new System.Drawing.Size(83, 23);
            this.m_btnCloseBranchTail.TabIndex = 3;
            this.m_btnCloseBranchTail.Text = "收尾";
            this.m_btnCloseBranchTail.UseVisualStyleBackColor = true;
            this.m_btnCloseBranchTail.Click += new System.EventHandler(this.m_btnCloseBranchTail_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "创建目录：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(190, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "可选类型：";
            // 
            // HvacMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(384, 406);
            this.Controls.Add(this.m_lstCategory);
            this.Controls.Add(this.m_lstAvailableType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.m_btnModifyCE);
            this.Controls.Add(this.m_btnCloseBranchTail);
            this.Controls.Add(this.m_btnFlip);
            this.Controls.Add(this.m_btnCopyByID);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "HvacMainForm";
            this.Text = "暖通空调（HVAC）";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox m_lstCategory;
        private System.Windows.Forms.ListBox m_lstAvailableType;
        private System.Windows.Forms.Button m_btnCopyByID;
        private System.Windows.Forms.Button m_btnModifyCE;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox m_cmbPositionAt;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DoubleTextBox m_distance;
        private System.Windows.Forms.ComboBox m_cmbThroughAt;
        private System.Windows.Forms.Button m_btnFlip;
        private System.Windows.Forms.Button m_btnCloseBranchTail;
        private System.Windows.Forms.ComboBox m_cmbRotation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DirectionTextBox m_dirLeaveDir;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MoveToTextBox m_moveTo;
    }
}
