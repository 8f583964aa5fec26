namespace Pelretec.SpecTransaction.UI
{
    partial class FormCreateCossSPEC
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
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
            label1 = new System.Windows.Forms.Label();
            m_tBoxName = new System.Windows.Forms.TextBox();
            m_numInnerLayer = new System.Windows.Forms.NumericUpDown();
            m_tBoxInnerMText = new System.Windows.Forms.TextBox();
            m_tBoxOutterMText = new System.Windows.Forms.TextBox();
            m_numOutterLayer = new System.Windows.Forms.NumericUpDown();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            m_btnOK = new System.Windows.Forms.Button();
            m_btnCancel = new System.Windows.Forms.Button();
            m_MTextSelectionOutter = new System.Windows.Forms.Button();
            m_MTextSelectionInner = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(m_numInnerLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_numOutterLayer)).BeginInit();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(25, 30);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 12);
            label1.TabIndex = 0;
            label1.Text = "等级名称";
            //
            // m_tBoxName
            //
            m_tBoxName.Location = new System.Drawing.Point(123, 27);
            m_tBoxName.Name = "m_tBoxName";
            m_tBoxName.Size = new System.Drawing.Size(132, 21);
            m_tBoxName.TabIndex = 1;
            //
            // m_numInnerLayer
            //
            m_numInnerLayer.Location = new System.Drawing.Point(337, 55);
            m_numInnerLayer.Maximum = new decimal(new int[] {
                10,
                0,
                0,
                0});
            m_numInnerLayer.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            m_numInnerLayer.Name = "m_numInnerLayer";
            m_numInnerLayer.Size = new System.Drawing.Size(35, 21);
            m_numInnerLayer.TabIndex = 2;
            m_numInnerLayer.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            //
            // m_tBoxInnerMText
            //
            m_tBoxInnerMText.Location = new System.Drawing.Point(123, 54);
            m_tBoxInnerMText.Name = "m_tBoxInnerMText";
            m_tBoxInnerMText.Size = new System.Drawing.Size(132, 21);
            m_tBoxInnerMText.TabIndex = 1;
            //
            // m_tBoxOutterMText
            //
            m_tBoxOutterMText.Location = new System.Drawing.Point(123, 81);
            m_tBoxOutterMText.Name = "m_tBoxOutterMText";
            m_tBoxOutterMText.Size = new System.Drawing.Size(132, 21);
            m_tBoxOutterMText.TabIndex = 1;
            //
            // m_numOutterLayer
            //
            m_numOutterLayer.Location = new System.Drawing.Point(337, 82);
            m_numOutterLayer.Maximum = new decimal(new int[] {
                10,
                0,
                0,
                0});
            m_numOutterLayer.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            m_numOutterLayer.Name = "m_numOutterLayer";
            m_numOutterLayer.Size = new System.Drawing.Size(35, 21);
            m_numOutterLayer.TabIndex = 2;
            m_numOutterLayer.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(25, 57);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 12);
            label2.TabIndex = 0;
            label2.Text = "底漆材料";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(25, 84);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(53, 12);
            label3.TabIndex = 0;
            label3.Text = "面漆材料";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(302, 84);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(29, 12);
            label4.TabIndex = 0;
            label4.Text = "层数";
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(302, 57);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(29, 12);
            label5.TabIndex = 0;
            label5.Text = "层数";
            //
            // m_btnOK
            //
            m_btnOK.Location = new System.Drawing.Point(123, 124);
            m_btnOK.Name = "m_btnOK";
            m_btnOK.Size = new System.Drawing.Size(75, 23);
            m_btnOK.TabIndex = 3;
            m_btnOK.Text = "确定(&O)";
            m_btnOK.UseVisualStyleBackColor = true;
            m_btnOK.Click += new System.EventHandler(m_btnOK_Click);
            //
            // m_btnCancel
            //
            m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_btnCancel.Location = new System.Drawing.Point(221, 124);
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.Size = new System.Drawing.Size(75, 23);
            m_btnCancel.TabIndex = 3;
            m_btnCancel.Text = "取消(&C)";
            m_btnCancel.UseVisualStyleBackColor = true;
            //
            // m_MTextSelectionOutter
            //
            m_MTextSelectionOutter.Location = new System.Drawing.Point(261, 79);
            m_MTextSelectionOutter.Name = "m_MTextSelectionOutter";
            m_MTextSelectionOutter.Size = new System.Drawing.Size(31, 23);
            m_MTextSelectionOutter.TabIndex = 3;
            m_MTextSelectionOutter.Text = "...";
            m_MTextSelectionOutter.UseVisualStyleBackColor = true;
            m_MTextSelectionOutter.Click += new System.EventHandler(m_MTextSelectionOutter_Click);
            //
            // m_MTextSelectionInner
            //
            m_MTextSelectionInner.Location = new System.Drawing.Point(261, 52);
            m_MTextSelectionInner.Name = "m_MTextSelectionInner";
            m_MTextSelectionInner.Size = new System.Drawing.Size(31, 23);
            m_MTextSelectionInner.TabIndex = 3;
            m_MTextSelectionInner.Text = "...";
            m_MTextSelectionInner.UseVisualStyleBackColor = true;
            m_MTextSelectionInner.Click += new System.EventHandler(m_MTextSelectionInner_Click);
            //
            // FormCreateCossSPEC
            //
            this.AcceptButton = m_btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = m_btnCancel;
            ClientSize = new System.Drawing.Size(384, 168);
            Controls.Add(m_MTextSelectionInner);
            Controls.Add(m_MTextSelectionOutter);
            Controls.Add(m_btnCancel);
            Controls.Add(m_btnOK);
            Controls.Add(m_numOutterLayer);
            Controls.Add(m_numInnerLayer);
            Controls.Add(m_tBoxOutterMText);
            Controls.Add(m_tBoxInnerMText);
            Controls.Add(m_tBoxName);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "FormCreateCossSPEC";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "新建／编辑防腐等级";
            ((System.ComponentModel.ISupportInitialize)(m_numInnerLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_numOutterLayer)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_tBoxName;
        private System.Windows.Forms.TextBox m_tBoxInnerMText;
        private System.Windows.Forms.TextBox m_tBoxOutterMText;
        private System.Windows.Forms.NumericUpDown m_numOutterLayer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_MTextSelectionOutter;
        private System.Windows.Forms.Button m_MTextSelectionInner;
        private System.Windows.Forms.NumericUpDown m_numInnerLayer;
    }
}
