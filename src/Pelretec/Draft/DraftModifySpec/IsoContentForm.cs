/*
 * A settings page that shows the IsoContent of Spec in its controls and writes them back.
 * UpdatePage fills two line-weight lists, six colour buttons, two check boxes and the minimum
 * tagged branch size. It creates a default IsoContent when the spec has none. Between the two
 * calls each colour is held only in its button's BackColor, and ColorButton_Click changes it.
 * UpdateSpec copies the control states back, but only once UpdatePage has filled the page, as
 * m_bPageFilled records. All colour buttons share one click handler.
 */
using System;
using System.Windows.Forms;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
    /// <summary>
    /// 轴测图设置页: copies the IsoContent part of Spec (line weights, colours, one file per pipe,
    /// pipe name in the view, smallest tagged branch) into the controls (UpdatePage) and writes
    /// the control states back (UpdateSpec).
    /// </summary>
    public class IsoContentForm : SpecForm
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private LineWeightSelectionComboBox m_cBoxTubeLineWeight;
        private LineWeightSelectionComboBox m_cBoxSymbolLineWeight;
        private GroupBox groupBox2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Button m_btnColorOfTube;
        private Button m_btnColorOfPcom;
        private Button m_btnColorOfWeld;
        private Button m_btnColorOfDim;
        private Button m_btnColorOfTag;
        private Button m_btnColorOfBreadth;
        private GroupBox groupBox3;
        private CheckBox m_cBoxNewFileForEachPipe;
        private CheckBox m_cBoxTagPipeNameInView;
        private Label label9;
        private NumericUpDown m_numIsoModelMinBranchTag;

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cBoxTubeLineWeight = new Pelretec.LineWeightSelectionComboBox();
            this.m_cBoxSymbolLineWeight = new Pelretec.LineWeightSelectionComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_btnColorOfTube = new System.Windows.Forms.Button();
            this.m_btnColorOfPcom = new System.Windows.Forms.Button();
            this.m_btnColorOfWeld = new System.Windows.Forms.Button();
            this.m_btnColorOfDim = new System.Windows.Forms.Button();
            this.m_btnColorOfTag = new System.Windows.Forms.Button();
            this.m_btnColorOfBreadth = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_cBoxNewFileForEachPipe = new System.Windows.Forms.CheckBox();
            this.m_cBoxTagPipeNameInView = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.m_numIsoModelMinBranchTag = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numIsoModelMinBranchTag)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_cBoxTubeLineWeight);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.m_cBoxSymbolLineWeight);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "线宽";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "管子线宽";
            // 
            // m_cBoxTubeLineWeight
            // 
            this.m_cBoxTubeLineWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBoxTubeLineWeight.Location = new System.Drawing.Point(120, 20);
            this.m_cBoxTubeLineWeight.Name = "m_cBoxTubeLineWeight";
            this.m_cBoxTubeLineWeight.Size = new System.Drawing.Size(150, 22);
            this.m_cBoxTubeLineWeight.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "符号线宽";
            // 
            // m_cBoxSymbolLineWeight
            // 
            this.m_cBoxSymbolLineWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBoxSymbolLineWeight.Location = new System.Drawing.Point(120, 48);
            this.m_cBoxSymbolLineWeight.Name = "m_cBoxSymbolLineWeight";
            this.m_cBoxSymbolLineWeight.Size = new System.Drawing.Size(150, 22);
            this.m_cBoxSymbolLineWeight.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.m_btnColorOfTube);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.m_btnColorOfPcom);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.m_btnColorOfWeld);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.m_btnColorOfDim);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.m_btnColorOfTag);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.m_btnColorOfBreadth);
            this.groupBox2.Location = new System.Drawing.Point(12, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 110);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "颜色";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "管子";
            // 
            // m_btnColorOfTube
            // 
            this.m_btnColorOfTube.Location = new System.Drawing.Point(80, 19);
            this.m_btnColorOfTube.Name = "m_btnColorOfTube";
            this.m_btnColorOfTube.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorOfTube.TabIndex = 1;
            this.m_btnColorOfTube.UseVisualStyleBackColor = false;
            this.m_btnColorOfTube.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "管件";
            // 
            // m_btnColorOfPcom
            // 
            this.m_btnColorOfPcom.Location = new System.Drawing.Point(80, 47);
            this.m_btnColorOfPcom.Name = "m_btnColorOfPcom";
            this.m_btnColorOfPcom.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorOfPcom.TabIndex = 3;
            this.m_btnColorOfPcom.UseVisualStyleBackColor = false;
            this.m_btnColorOfPcom.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "焊点";
            // 
            // m_btnColorOfWeld
            // 
            this.m_btnColorOfWeld.Location = new System.Drawing.Point(80, 75);
            this.m_btnColorOfWeld.Name = "m_btnColorOfWeld";
            this.m_btnColorOfWeld.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorOfWeld.TabIndex = 5;
            this.m_btnColorOfWeld.UseVisualStyleBackColor = false;
            this.m_btnColorOfWeld.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(200, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "标注";
            // 
            // m_btnColorOfDim
            // 
            this.m_btnColorOfDim.Location = new System.Drawing.Point(265, 19);
            this.m_btnColorOfDim.Name = "m_btnColorOfDim";
            this.m_btnColorOfDim.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorOfDim.TabIndex = 7;
            this.m_btnColorOfDim.UseVisualStyleBackColor = false;
            this.m_btnColorOfDim.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(200, 52);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "标签";
            // 
            // m_btnColorOfTag
            // 
            this.m_btnColorOfTag.Location = new System.Drawing.Point(265, 47);
            this.m_btnColorOfTag.Name = "m_btnColorOfTag";
            this.m_btnColorOfTag.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorOfTag.TabIndex = 9;
            this.m_btnColorOfTag.UseVisualStyleBackColor = false;
            this.m_btnColorOfTag.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(200, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 10;
            this.label8.Text = "图框";
            // 
            // m_btnColorOfBreadth
            // 
            this.m_btnColorOfBreadth.Location = new System.Drawing.Point(265, 75);
            this.m_btnColorOfBreadth.Name = "m_btnColorOfBreadth";
            this.m_btnColorOfBreadth.Size = new System.Drawing.Size(60, 22);
            this.m_btnColorOfBreadth.TabIndex = 11;
            this.m_btnColorOfBreadth.UseVisualStyleBackColor = false;
            this.m_btnColorOfBreadth.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_cBoxNewFileForEachPipe);
            this.groupBox3.Controls.Add(this.m_cBoxTagPipeNameInView);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.m_numIsoModelMinBranchTag);
            this.groupBox3.Location = new System.Drawing.Point(12, 218);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(400, 105);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "出图";
            // 
            // m_cBoxNewFileForEachPipe
            // 
            this.m_cBoxNewFileForEachPipe.AutoSize = true;
            this.m_cBoxNewFileForEachPipe.Location = new System.Drawing.Point(15, 22);
            this.m_cBoxNewFileForEachPipe.Name = "m_cBoxNewFileForEachPipe";
            this.m_cBoxNewFileForEachPipe.Size = new System.Drawing.Size(150, 16);
            this.m_cBoxNewFileForEachPipe.TabIndex = 0;
            this.m_cBoxNewFileForEachPipe.Text = "每根管道生成单独的文件";
            this.m_cBoxNewFileForEachPipe.UseVisualStyleBackColor = true;
            // 
            // m_cBoxTagPipeNameInView
            // 
            this.m_cBoxTagPipeNameInView.AutoSize = true;
            this.m_cBoxTagPipeNameInView.Location = new System.Drawing.Point(15, 46);
            this.m_cBoxTagPipeNameInView.Name = "m_cBoxTagPipeNameInView";
            this.m_cBoxTagPipeNameInView.Size = new System.Drawing.Size(150, 16);
            this.m_cBoxTagPipeNameInView.TabIndex = 1;
            this.m_cBoxTagPipeNameInView.Text = "在视图中标注管道名称";
            this.m_cBoxTagPipeNameInView.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 74);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "标注分支的最小管径";
            // 
            // m_numIsoModelMinBranchTag
            // 
            this.m_numIsoModelMinBranchTag.Location = new System.Drawing.Point(160, 70);
            this.m_numIsoModelMinBranchTag.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.m_numIsoModelMinBranchTag.Name = "m_numIsoModelMinBranchTag";
            this.m_numIsoModelMinBranchTag.Size = new System.Drawing.Size(110, 21);
            this.m_numIsoModelMinBranchTag.TabIndex = 3;
            // 
            // IsoContentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 335);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Name = "IsoContentForm";
            this.Text = "轴测图设置";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numIsoModelMinBranchTag)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public IsoContentForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each colour button shows its colour as BackColor; a click lets the user pick another.
        /// </summary>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            // The handler is attached to each of the six colour buttons, so sender tells which one
            // was clicked.
            Button btn = (Button)sender;
            ColorDialog dlg = new ColorDialog();
            // The dialog opens on the button's current colour; Cancel leaves BackColor as it was.
            dlg.Color = btn.BackColor;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                btn.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// SpecPage asks every page for UpdateSpec, also pages whose tab was never shown, whose
        /// Load (and so UpdatePage) never ran; such a page leaves the spec as it is.
        /// </summary>
        private bool m_bPageFilled = false;

        public override void UpdatePage()
        {
            // Without a spec nothing is filled and m_bPageFilled stays false, so UpdateSpec does
            // nothing either.
            if (Spec == null)
                return;
            // Set here so that UpdateSpec, once allowed, always finds an IsoContent.
            m_bPageFilled = true;
            // A spec without iso content gets a default one, so the reads below never meet a null
            // IsoContent.
            if (Spec.IsoContent == null)
            {
                Spec.IsoContent = new IsoContent();
            }
            IsoContent iso = Spec.IsoContent;

            m_cBoxTubeLineWeight.SelectedLineWeight = iso.TubeLineWeight;
            m_cBoxSymbolLineWeight.SelectedLineWeight = iso.SymbolLineWeight;

            // Each colour is held in the button's BackColor, which UpdateSpec reads back.
            m_btnColorOfTube.BackColor = iso.ColorOfTube;
            m_btnColorOfPcom.BackColor = iso.ColorOfPcom;
            m_btnColorOfWeld.BackColor = iso.ColorOfWeld;
            m_btnColorOfDim.BackColor = iso.ColorOfDim;
            m_btnColorOfTag.BackColor = iso.ColorOfTag;
            m_btnColorOfBreadth.BackColor = iso.ColorOfBreadth;

            m_cBoxNewFileForEachPipe.Checked = iso.NewFileForEachPipe;
            m_cBoxTagPipeNameInView.Checked = iso.TagPipeNameInView;
            // NumericUpDown throws when Value is set outside Minimum..Maximum (0..10000 here), so
            // the stored size is clamped first: 12000 shows as 10000, and -5 as 0.
            m_numIsoModelMinBranchTag.Value = Math.Max(m_numIsoModelMinBranchTag.Minimum,
                Math.Min(m_numIsoModelMinBranchTag.Maximum, iso.IsoModelMinBranchTag));
        }

        public override void UpdateSpec()
        {
            // Also skips pages that were never filled, so their controls cannot overwrite the
            // spec.
            if (Spec == null || !m_bPageFilled)
                return;
            // IsoContent is not checked for null here; UpdatePage, which has run, created it.
            IsoContent iso = Spec.IsoContent;

            // These are the values last set by UpdatePage or changed by the user since then.
            iso.TubeLineWeight = m_cBoxTubeLineWeight.SelectedLineWeight;
            iso.SymbolLineWeight = m_cBoxSymbolLineWeight.SelectedLineWeight;

            iso.ColorOfTube = m_btnColorOfTube.BackColor;
            iso.ColorOfPcom = m_btnColorOfPcom.BackColor;
            iso.ColorOfWeld = m_btnColorOfWeld.BackColor;
            iso.ColorOfDim = m_btnColorOfDim.BackColor;
            iso.ColorOfTag = m_btnColorOfTag.BackColor;
            iso.ColorOfBreadth = m_btnColorOfBreadth.BackColor;

            iso.NewFileForEachPipe = m_cBoxNewFileForEachPipe.Checked;
            iso.TagPipeNameInView = m_cBoxTagPipeNameInView.Checked;
            // Value is a whole-number decimal, so the cast loses nothing. A value clamped in
            // UpdatePage is saved clamped, so 12000 becomes 10000.
            iso.IsoModelMinBranchTag = (int)m_numIsoModelMinBranchTag.Value;
        }
    }
}
