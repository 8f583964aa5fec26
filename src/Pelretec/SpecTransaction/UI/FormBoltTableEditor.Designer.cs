
namespace Pelretec.SpecTransaction.UI
{
    partial class FormBoltTableEditor
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBoltTableEditor));
            this.m_comboBoxLTAB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.m_tabPageBLIS = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.m_dgViewOfBlisInBlta = new ControlObjectDataGridViewEditor();
            this.m_labelBlisInBlta = new System.Windows.Forms.Label();
            this.m_dgViewOfBlisInSpec = new ControlObjectDataGridViewEditor();
            this.m_labelBlisInSpec = new System.Windows.Forms.Label();
            this.m_dgViewOfSbol = new ControlObjectDataGridViewEditor();
            this.m_labelSbol = new System.Windows.Forms.Label();
            this.m_tabPageLTAB = new System.Windows.Forms.TabPage();
            this.m_dgViewOfDtab = new ControlObjectDataGridViewEditor();
            this.m_btnBrowseLTAB = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.m_tabPageBLIS.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.m_tabPageLTAB.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_comboBoxLTAB
            // 
            this.m_comboBoxLTAB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBoxLTAB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxLTAB.FormattingEnabled = true;
            this.m_comboBoxLTAB.Location = new System.Drawing.Point(63, 6);
            this.m_comboBoxLTAB.Name = "m_comboBoxLTAB";
            this.m_comboBoxLTAB.Size = new System.Drawing.Size(440, 20);
            this.m_comboBoxLTAB.TabIndex = 0;
            this.m_comboBoxLTAB.SelectedIndexChanged += new System.EventHandler(this.m_comboBoxLTAB_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "长度表";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.m_tabPageBLIS);
            this.tabControl1.Controls.Add(this.m_tabPageLTAB);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(551, 383);
            this.tabControl1.TabIndex = 4;
            // 
            // m_tabPageBLIS
            // 
            this.m_tabPageBLIS.Controls.Add(this.splitContainer1);
            this.m_tabPageBLIS.Location = new System.Drawing.Point(4, 21);
            this.m_tabPageBLIS.Name = "m_tabPageBLIS";
            this.m_tabPageBLIS.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabPageBLIS.Size = new System.Drawing.Size(543, 358);
            this.m_tabPageBLIS.TabIndex = 1;
            this.m_tabPageBLIS.Text = "螺栓系列";
            this.m_tabPageBLIS.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.m_dgViewOfSbol);
            this.splitContainer1.Panel2.Controls.Add(this.m_labelSbol);
            this.splitContainer1.Size = new System.Drawing.Size(537, 352);
            this.splitContainer1.SplitterDistance = 182;
            this.splitContainer1.TabIndex = 11;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.m_dgViewOfBlisInBlta);
            this.splitContainer2.Panel1.Controls.Add(this.m_labelBlisInBlta);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.m_dgViewOfBlisInSpec);
            this.splitContainer2.Panel2.Controls.Add(this.m_labelBlisInSpec);
            this.splitContainer2.Size = new System.Drawing.Size(182, 352);
            this.splitContainer2.SplitterDistance = 226;
            this.splitContainer2.TabIndex = 11;
            // 
            // m_dgViewOfBlisInBlta
            // 
            this.m_dgViewOfBlisInBlta.CurrentConfig = null;
            this.m_dgViewOfBlisInBlta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgViewOfBlisInBlta.EditService = null;
            this.m_dgViewOfBlisInBlta.Location = new System.Drawing.Point(0, 12);
            this.m_dgViewOfBlisInBlta.Name = "m_dgViewOfBlisInBlta";
            this.m_dgViewOfBlisInBlta.ShowApplyButton = false;
            this.m_dgViewOfBlisInBlta.Size = new System.Drawing.Size(182, 214);
            this.m_dgViewOfBlisInBlta.TabIndex = 0;
            // 
            // m_labelBlisInBlta
            // 
            this.m_labelBlisInBlta.AutoSize = true;
            this.m_labelBlisInBlta.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_labelBlisInBlta.Location = new System.Drawing.Point(0, 0);
            this.m_labelBlisInBlta.Name = "m_labelBlisInBlta";
            this.m_labelBlisInBlta.Size = new System.Drawing.Size(53, 12);
            this.m_labelBlisInBlta.TabIndex = 1;
            this.m_labelBlisInBlta.Text = "螺栓系列";
            // 
            // m_dgViewOfBlisInSpec
            // 
            this.m_dgViewOfBlisInSpec.CurrentConfig = null;
            this.m_dgViewOfBlisInSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgViewOfBlisInSpec.EditService = null;
            this.m_dgViewOfBlisInSpec.Location = new System.Drawing.Point(0, 12);
            this.m_dgViewOfBlisInSpec.Name = "m_dgViewOfBlisInSpec";
            this.m_dgViewOfBlisInSpec.ShowApplyButton = false;
            this.m_dgViewOfBlisInSpec.Size = new System.Drawing.Size(182, 110);
            this.m_dgViewOfBlisInSpec.TabIndex = 0;
            // 
            // m_labelBlisInSpec
            // 
            this.m_labelBlisInSpec.AutoSize = true;
            this.m_labelBlisInSpec.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_labelBlisInSpec.Location = new System.Drawing.Point(0, 0);
            this.m_labelBlisInSpec.Name = "m_labelBlisInSpec";
            this.m_labelBlisInSpec.Size = new System.Drawing.Size(101, 12);
            this.m_labelBlisInSpec.TabIndex = 1;
            this.m_labelBlisInSpec.Text = "等级中的螺栓系列";
            // 
            // m_dgViewOfSbol
            // 
            this.m_dgViewOfSbol.CurrentConfig = null;
            this.m_dgViewOfSbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgViewOfSbol.EditService = null;
            this.m_dgViewOfSbol.Location = new System.Drawing.Point(0, 12);
            this.m_dgViewOfSbol.Name = "m_dgViewOfSbol";
            this.m_dgViewOfSbol.ShowApplyButton = false;
            this.m_dgViewOfSbol.Size = new System.Drawing.Size(351, 340);
            this.m_dgViewOfSbol.TabIndex = 9;
            // 
            // m_labelSbol
            // 
            this.m_labelSbol.AutoSize = true;
            this.m_labelSbol.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_labelSbol.Location = new System.Drawing.Point(0, 0);
            this.m_labelSbol.Name = "m_labelSbol";
            this.m_labelSbol.Size = new System.Drawing.Size(29, 12);
            this.m_labelSbol.TabIndex = 10;
            this.m_labelSbol.Text = "螺栓";
            // 
            // m_tabPageLTAB
            // 
            this.m_tabPageLTAB.Controls.Add(this.m_dgViewOfDtab);
            this.m_tabPageLTAB.Controls.Add(this.m_btnBrowseLTAB);
            this.m_tabPageLTAB.Controls.Add(this.m_comboBoxLTAB);
            this.m_tabPageLTAB.Controls.Add(this.label2);
            this.m_tabPageLTAB.Location = new System.Drawing.Point(4, 21);
            this.m_tabPageLTAB.Name = "m_tabPageLTAB";
            this.m_tabPageLTAB.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabPageLTAB.Size = new System.Drawing.Size(543, 358);
            this.m_tabPageLTAB.TabIndex = 0;
            this.m_tabPageLTAB.Text = "螺栓长度表";
            this.m_tabPageLTAB.UseVisualStyleBackColor = true;
            // 
            // m_dgViewOfDtab
            // 
            this.m_dgViewOfDtab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_dgViewOfDtab.CurrentConfig = null;
            this.m_dgViewOfDtab.EditService = null;
            this.m_dgViewOfDtab.Location = new System.Drawing.Point(8, 32);
            this.m_dgViewOfDtab.Name = "m_dgViewOfDtab";
            this.m_dgViewOfDtab.ShowApplyButton = false;
            this.m_dgViewOfDtab.Size = new System.Drawing.Size(527, 318);
            this.m_dgViewOfDtab.TabIndex = 6;
            // 
            // m_btnBrowseLTAB
            // 
            this.m_btnBrowseLTAB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseLTAB.Image = ((System.Drawing.Image)(resources.GetObject("m_btnBrowseLTAB.Image")));
            this.m_btnBrowseLTAB.Location = new System.Drawing.Point(509, 6);
            this.m_btnBrowseLTAB.Name = "m_btnBrowseLTAB";
            this.m_btnBrowseLTAB.Size = new System.Drawing.Size(28, 23);
            this.m_btnBrowseLTAB.TabIndex = 5;
            this.m_btnBrowseLTAB.UseVisualStyleBackColor = true;
            this.m_btnBrowseLTAB.Click += new System.EventHandler(this.m_btnBrowseLTAB_Click);
            // 
            // FormBoltTableEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 383);
            this.Controls.Add(this.tabControl1);
            this.Name = "FormBoltTableEditor";
            this.TabText = "螺栓表";
            this.Text = "螺栓表";
            this.tabControl1.ResumeLayout(false);
            this.m_tabPageBLIS.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.m_tabPageLTAB.ResumeLayout(false);
            this.m_tabPageLTAB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage m_tabPageLTAB;
        private System.Windows.Forms.Button m_btnBrowseLTAB;
        private System.Windows.Forms.TabPage m_tabPageBLIS;
        private System.Windows.Forms.ComboBox m_comboBoxLTAB;
        private ControlObjectDataGridViewEditor m_dgViewOfDtab;
        private ControlObjectDataGridViewEditor m_dgViewOfSbol;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ControlObjectDataGridViewEditor m_dgViewOfBlisInBlta;
        private ControlObjectDataGridViewEditor m_dgViewOfBlisInSpec;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label m_labelBlisInBlta;
        private System.Windows.Forms.Label m_labelBlisInSpec;
        private System.Windows.Forms.Label m_labelSbol;
    }
}
