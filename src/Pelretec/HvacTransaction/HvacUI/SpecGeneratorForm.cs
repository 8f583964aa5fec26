/*
 * Edits HVAC spec tables in three grids, one each for rectangular, circular and oval fittings,
 * with seven columns per grid. The constructor fills the spec drop-down from
 * HvacSpecManagger.Instance. Choosing a spec raises SelectedIndexChanged, which reloads all three
 * grids and the name and material boxes from that spec. Save and Save As rebuild a new HvacSpec
 * from the grid rows through Save and SaveSpecItem and hand it to the manager. Loading, validation
 * and saving all address cells by column index, so they depend on the column order set in
 * InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Forms;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// 等级编辑器
    /// </summary>
    public class SpecGeneratorForm : Pelretec.CommandUI.PelretecBaseForm
    {
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_txtMaterial;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Each grid holds its columns in the order MinSize, MaxSize, Joints, StdLength, Gauge,
        /// StifSize, MaxSpace. Cell index 2 is the text column and the other six are numeric.
        /// </summary>
        private Pelretec.Forms.SimpleDataGridView m_dateviewRect;
        private Pelretec.Forms.SimpleDataGridView m_dataviewCirc;
        private Pelretec.Forms.SimpleDataGridView m_dataviewOval;
        private System.Windows.Forms.Button m_btnSave;
        private System.Windows.Forms.Button m_btnRead;
        private System.Windows.Forms.Button m_btnSaveAs;
        private System.Windows.Forms.ComboBox m_cmbSpecName;
        private System.Windows.Forms.TextBox m_txtName;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridViewTextBoxColumn RectMinSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn RectMaxSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn RectJoints;
        private System.Windows.Forms.DataGridViewTextBoxColumn RectStdLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn RectGauge;
        private System.Windows.Forms.DataGridViewTextBoxColumn RectStifSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn RectMaxSpace;
        private System.Windows.Forms.DataGridViewTextBoxColumn CircMinSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn CircMaxSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn CircJoints;
        private System.Windows.Forms.DataGridViewTextBoxColumn CircStdLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn CircGauge;
        private System.Windows.Forms.DataGridViewTextBoxColumn CircStifSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn CircMaxSpace;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvalMinSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvalMaxSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvalJoints;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvalStdLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvalGauge;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvalStifSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn OvalMaxSpace;

        /// <summary>
        /// Disposing the container also releases the components it owns. The base call then
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler. The order in each Columns.AddRange call
        /// fixes the cell indices 0 to 6 that loading, validation and SaveSpecItem rely on. Each
        /// grid gets its own CellValidating handler. The combo box's SelectedIndexChanged is hooked
        /// here, which is why InitSpecList can rely on it. Because the combo box is a DropDownList,
        /// its Text can only hold a listed name or be empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle rectAlternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle circAlternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle ovalAlternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecGeneratorForm));
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtMaterial = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_dateviewRect = new Pelretec.Forms.SimpleDataGridView();
            this.RectMinSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RectMaxSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RectJoints = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RectStdLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RectGauge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RectStifSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RectMaxSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_dataviewCirc = new Pelretec.Forms.SimpleDataGridView();
            this.CircMinSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CircMaxSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CircJoints = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CircStdLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CircGauge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CircStifSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CircMaxSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_dataviewOval = new Pelretec.Forms.SimpleDataGridView();
            this.OvalMinSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OvalMaxSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OvalJoints = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OvalStdLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OvalGauge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OvalStifSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OvalMaxSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_btnSave = new System.Windows.Forms.Button();
            this.m_btnRead = new System.Windows.Forms.Button();
            this.m_btnSaveAs = new System.Windows.Forms.Button();
            this.m_cmbSpecName = new System.Windows.Forms.ComboBox();
            this.m_txtName = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateviewRect)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataviewCirc)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataviewOval)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(588, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "材料编号：";
            // 
            // m_txtMaterial
            // 
            this.m_txtMaterial.Location = new System.Drawing.Point(651, 22);
            this.m_txtMaterial.Name = "m_txtMaterial";
            this.m_txtMaterial.Size = new System.Drawing.Size(113, 21);
            this.m_txtMaterial.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_dateviewRect);
            this.groupBox1.Location = new System.Drawing.Point(12, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(752, 195);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "方形管件";
            // 
            // m_dateviewRect
            // 
            rectAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.m_dateviewRect.AlternatingRowsDefaultCellStyle = rectAlternatingStyle;
            this.m_dateviewRect.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dateviewRect.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RectMinSize,
            this.RectMaxSize,
            this.RectJoints,
            this.RectStdLength,
            this.RectGauge,
            this.RectStifSize,
            this.RectMaxSpace});
            this.m_dateviewRect.CommitMode = Pelretec.Forms.SimpleDataGridView.DataCommitMode.Table;
            this.m_dateviewRect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dateviewRect.DynamicDefaultTag = null;
            this.m_dateviewRect.Location = new System.Drawing.Point(3, 17);
            this.m_dateviewRect.Name = "m_dateviewRect";
            this.m_dateviewRect.RowTemplate.Height = 23;
            this.m_dateviewRect.Size = new System.Drawing.Size(746, 175);
            this.m_dateviewRect.TabIndex = 0;
            this.m_dateviewRect.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.m_dateviewRect_CellValidating);
            // 
            // RectMinSize
            // 
            this.RectMinSize.HeaderText = "最小尺寸";
            this.RectMinSize.Name = "RectMinSize";
            this.RectMinSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // RectMaxSize
            // 
            this.RectMaxSize.HeaderText = "最大尺寸";
            this.RectMaxSize.Name = "RectMaxSize";
            this.RectMaxSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // RectJoints
            // 
            this.RectJoints.HeaderText = "端口连接类型";
            this.RectJoints.Name = "RectJoints";
            this.RectJoints.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // RectStdLength
            // 
            this.RectStdLength.HeaderText = "标准长度";
            this.RectStdLength.Name = "RectStdLength";
            this.RectStdLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // RectGauge
            // 
            this.RectGauge.HeaderText = "壁厚";
            this.RectGauge.Name = "RectGauge";
            this.RectGauge.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // RectStifSize
            // 
            this.RectStifSize.HeaderText = "加固肋型号";
            this.RectStifSize.Name = "RectStifSize";
            this.RectStifSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // RectMaxSpace
            // 
            this.RectMaxSpace.HeaderText = "加固肋最大间距";
            this.RectMaxSpace.Name = "RectMaxSpace";
            this.RectMaxSpace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_dataviewCirc);
            this.groupBox2.Location = new System.Drawing.Point(12, 256);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(752, 167);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "圆形管件";
            // 
            // m_dataviewCirc
            // 
            circAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.m_dataviewCirc.AlternatingRowsDefaultCellStyle = circAlternatingStyle;
            this.m_dataviewCirc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataviewCirc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CircMinSize,
            this.CircMaxSize,
            this.CircJoints,
            this.CircStdLength,
            this.CircGauge,
            this.CircStifSize,
            this.CircMaxSpace});
            this.m_dataviewCirc.CommitMode = Pelretec.Forms.SimpleDataGridView.DataCommitMode.Table;
            this.m_dataviewCirc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataviewCirc.DynamicDefaultTag = null;
            this.m_dataviewCirc.Location = new System.Drawing.Point(3, 17);
            this.m_dataviewCirc.Name = "m_dataviewCirc";
            this.m_dataviewCirc.RowTemplate.Height = 23;
            this.m_dataviewCirc.Size = new System.Drawing.Size(746, 147);
            this.m_dataviewCirc.TabIndex = 1;
            this.m_dataviewCirc.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.m_dataviewCirc_CellValidating);
            // 
            // CircMinSize
            // 
            this.CircMinSize.HeaderText = "最小尺寸";
            this.CircMinSize.Name = "CircMinSize";
            this.CircMinSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // CircMaxSize
            // 
            this.CircMaxSize.HeaderText = "最大尺寸";
            this.CircMaxSize.Name = "CircMaxSize";
            this.CircMaxSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // CircJoints
            // 
            this.CircJoints.HeaderText = "端口连接类型";
            this.CircJoints.Name = "CircJoints";
            this.CircJoints.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // CircStdLength
            // 
            this.CircStdLength.HeaderText = "标准长度";
            this.CircStdLength.Name = "CircStdLength";
            this.CircStdLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // CircGauge
            // 
            this.CircGauge.HeaderText = "壁厚";
            this.CircGauge.Name = "CircGauge";
            this.CircGauge.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // CircStifSize
            // 
            this.CircStifSize.HeaderText = "加固肋型号";
            this.CircStifSize.Name = "CircStifSize";
            this.CircStifSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // CircMaxSpace
            // 
            this.CircMaxSpace.HeaderText = "加固肋最大间距";
            this.CircMaxSpace.Name = "CircMaxSpace";
            this.CircMaxSpace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_dataviewOval);
            this.groupBox3.Location = new System.Drawing.Point(12, 429);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(752, 158);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "扁圆形管件";
            // 
            // m_dataviewOval
            // 
            ovalAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.m_dataviewOval.AlternatingRowsDefaultCellStyle = ovalAlternatingStyle;
            this.m_dataviewOval.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataviewOval.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OvalMinSize,
            this.OvalMaxSize,
            this.OvalJoints,
            this.OvalStdLength,
            this.OvalGauge,
            this.OvalStifSize,
            this.OvalMaxSpace});
            this.m_dataviewOval.CommitMode = Pelretec.Forms.SimpleDataGridView.DataCommitMode.Table;
            this.m_dataviewOval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataviewOval.DynamicDefaultTag = null;
            this.m_dataviewOval.Location = new System.Drawing.Point(3, 17);
            this.m_dataviewOval.Name = "m_dataviewOval";
            this.m_dataviewOval.RowTemplate.Height = 23;
            this.m_dataviewOval.Size = new System.Drawing.Size(746, 138);
            this.m_dataviewOval.TabIndex = 1;
            this.m_dataviewOval.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.m_dataviewOval_CellValidating);
            // 
            // OvalMinSize
            // 
            this.OvalMinSize.HeaderText = "最小尺寸";
            this.OvalMinSize.Name = "OvalMinSize";
            this.OvalMinSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // OvalMaxSize
            // 
            this.OvalMaxSize.HeaderText = "最大尺寸";
            this.OvalMaxSize.Name = "OvalMaxSize";
            this.OvalMaxSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // OvalJoints
            // 
            this.OvalJoints.HeaderText = "端口连接类型";
            this.OvalJoints.Name = "OvalJoints";
            this.OvalJoints.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // OvalStdLength
            // 
            this.OvalStdLength.HeaderText = "标准长度";
            this.OvalStdLength.Name = "OvalStdLength";
            this.OvalStdLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // OvalGauge
            // 
            this.OvalGauge.HeaderText = "壁厚";
            this.OvalGauge.Name = "OvalGauge";
            this.OvalGauge.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // OvalStifSize
            // 
            this.OvalStifSize.HeaderText = "加固肋型号";
            this.OvalStifSize.Name = "OvalStifSize";
            this.OvalStifSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // OvalMaxSpace
            // 
            this.OvalMaxSpace.HeaderText = "加固肋最大间距";
            this.OvalMaxSpace.Name = "OvalMaxSpace";
            this.OvalMaxSpace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // m_btnSave
            // 
            this.m_btnSave.Location = new System.Drawing.Point(8, 14);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(59, 23);
            this.m_btnSave.TabIndex = 4;
            this.m_btnSave.Text = "保存";
            this.m_btnSave.UseVisualStyleBackColor = true;
            this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
            // 
            // m_btnRead
            // 
            this.m_btnRead.Location = new System.Drawing.Point(71, 14);
            this.m_btnRead.Name = "m_btnRead";
            this.m_btnRead.Size = new System.Drawing.Size(59, 23);
            this.m_btnRead.TabIndex = 4;
            this.m_btnRead.Text = "读取";
            this.m_btnRead.UseVisualStyleBackColor = true;
            this.m_btnRead.Click += new System.EventHandler(this.m_btnRead_Click);
            // 
            // m_btnSaveAs
            // 
            this.m_btnSaveAs.Location = new System.Drawing.Point(331, 14);
            this.m_btnSaveAs.Name = "m_btnSaveAs";
            this.m_btnSaveAs.Size = new System.Drawing.Size(59, 23);
            this.m_btnSaveAs.TabIndex = 4;
            this.m_btnSaveAs.Text = "另存为";
            this.m_btnSaveAs.UseVisualStyleBackColor = true;
            this.m_btnSaveAs.Click += new System.EventHandler(this.m_btnSaveAs_Click);
            // 
            // m_cmbSpecName
            // 
            this.m_cmbSpecName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbSpecName.FormattingEnabled = true;
            this.m_cmbSpecName.Location = new System.Drawing.Point(134, 16);
            this.m_cmbSpecName.Name = "m_cmbSpecName";
            this.m_cmbSpecName.Size = new System.Drawing.Size(193, 20);
            this.m_cmbSpecName.TabIndex = 5;
            this.m_cmbSpecName.SelectedIndexChanged += new System.EventHandler(this.m_cmbSpecName_SelectedIndexChanged);
            // 
            // m_txtName
            // 
            this.m_txtName.Location = new System.Drawing.Point(394, 15);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(163, 21);
            this.m_txtName.TabIndex = 6;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.m_btnRead);
            this.groupBox4.Controls.Add(this.m_btnSave);
            this.groupBox4.Controls.Add(this.m_txtName);
            this.groupBox4.Controls.Add(this.m_btnSaveAs);
            this.groupBox4.Controls.Add(this.m_cmbSpecName);
            this.groupBox4.Location = new System.Drawing.Point(12, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(565, 43);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "保存设置";
            // 
            // SpecGeneratorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(774, 592);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.m_txtMaterial);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "SpecGeneratorForm";
            this.Text = "等级编辑器";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dateviewRect)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataviewCirc)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataviewOval)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public SpecGeneratorForm()
        {
            InitializeComponent();
            // This must run after InitializeComponent so that the combo box and its event handler
            // already exist.
            InitSpecList();
        }

        /// <summary>
        /// Builds the drop-down from the manager's current spec names and then tries to select the
        /// active one. A name that appears twice in the manager's list is added only once.
        /// </summary>
        private void InitSpecList()
        {
            List<string> specArray = HvacSpecManagger.Instance.GetCurrentSpecList();
            
            foreach (string spec in specArray)
            {
                // A name is skipped if its xml file is missing or fails to load, so the list only
                // offers specs that can be opened.
                if (!System.IO.File.Exists(HvacSpecManagger.Instance.SpecSavePath + spec + ".xml"))
                {
                    continue;
                }
                if (HvacSpecManagger.Instance.GetHvacSpec(spec) == null)
                {
                    continue;
                }
                // Contains keeps duplicates out, because the loop can meet the same name more than
                // once.
                if (!m_cmbSpecName.Items.Contains(spec))
                {
                    m_cmbSpecName.Items.Add(spec);
                }
            }
            string activeSpec = HvacSpecManagger.Instance.ActiveHvacSpecName;
            // IndexOf returns -1 when the active spec was skipped, which leaves nothing selected
            // and the grids empty. A valid index raises SelectedIndexChanged, which fills the
            // grids.
            m_cmbSpecName.SelectedIndex = m_cmbSpecName.Items.IndexOf(activeSpec);
        }

        /// <summary>
        /// Overwrites the spec currently chosen in the list, but only after the user confirms.
        /// Answering No writes nothing. The result of Save is not used here; on a bad value the
        /// user sees only the message from SaveSpecItem, and the grids keep their edits.
        /// </summary>
        private void m_btnSave_Click(object sender, EventArgs e)
        {
            // The list is a DropDownList, so Text is either a listed spec or empty.
            string fileName = m_cmbSpecName.Text;
            if (string.IsNullOrEmpty(fileName))
            {
                MessageBox.Show("请在列表框中选择一个文件！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show("保存后，原文件的数据将被覆盖，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Save(fileName);
            }
        }


        private void m_btnRead_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Saves the current grid contents under the name typed in the text box, trimmed, so "  A1
        /// " is saved as "A1". Unlike the Save button, this asks no confirmation before writing.
        /// </summary>
        private void m_btnSaveAs_Click(object sender, EventArgs e)
        {
            string newName = m_txtName.Text.Trim();
            if (string.IsNullOrEmpty(newName))
            {
                MessageBox.Show("新建等级名不能为空！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The name is added to the list only after a successful save.
            if (!Save(newName))
            {
                return;
            }
            // If the name is already listed, the selection stays as it is, so the grids keep what
            // was just saved and are not reloaded.
            if (!m_cmbSpecName.Items.Contains(newName))
            {
                m_cmbSpecName.Items.Add(newName);
                // Setting Text selects the new item, which reloads the grids from the spec just
                // saved.
                m_cmbSpecName.Text = newName;
            }
        }

        /// <summary>
        /// Runs on every selection change, including the one InitSpecList makes at startup.
        /// </summary>
        private void m_cmbSpecName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected, so the grids are left as they are.
            if (m_cmbSpecName.SelectedIndex < 0)
            {
                return;
            }
            // The grids are cleared first so that rows from the previous spec do not pile up.
            m_dateviewRect.Rows.Clear();
            m_dataviewCirc.Rows.Clear();
            m_dataviewOval.Rows.Clear();
            // The list only holds names that loaded in InitSpecList or were added after a
            // successful Save As, so a spec is looked up here by its listed name.
            HvacSpec spec = HvacSpecManagger.Instance.GetHvacSpec(m_cmbSpecName.Text);
            
            // Cell values are passed in the same column order that SaveSpecItem later reads back
            // by index.
            foreach (HvacSpecItem specItem in spec.RectSpecList)
            {
                m_dateviewRect.Rows.Add(specItem.MinSize,
                                        specItem.MaxSize,
                                        specItem.Joint,
                                        specItem.StdLength,
                                        specItem.Gauge,
                                        specItem.StifSize,
                                        specItem.MaxSpace
                                        );
            }

            foreach (HvacSpecItem specItem in spec.CircSpecList)
            {
                m_dataviewCirc.Rows.Add(specItem.MinSize,
                                        specItem.MaxSize,
                                        specItem.Joint,
                                        specItem.StdLength,
                                        specItem.Gauge,
                                        specItem.StifSize,
                                        specItem.MaxSpace
                                        );
            }

            foreach (HvacSpecItem specItem in spec.OvalSpecList)
            {
                m_dataviewOval.Rows.Add(specItem.MinSize,
                                        specItem.MaxSize,
                                        specItem.Joint,
                                        specItem.StdLength,
                                        specItem.Gauge,
                                        specItem.StifSize,
                                        specItem.MaxSpace
                                        );
            }
            // The current name is the default for Save As.
            m_txtName.Text = m_cmbSpecName.Text;
            m_txtMaterial.Text = spec.SheetMaterial;
        }

        /// <summary>
        /// All three handlers forward to the shared CellValidating method and pass their own grid,
        /// because the method needs that grid's row count and rows.
        /// </summary>
        private void m_dateviewRect_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            CellValidating(m_dateviewRect,e);
        }


        private void m_dataviewCirc_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            CellValidating(m_dataviewCirc, e);
        }

        private void m_dataviewOval_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            CellValidating(m_dataviewOval, e);
        }

        /// <summary>
        /// Marks bad numeric cells while the user edits. Example: a grid with 3 data rows plus the
        /// entry row has Count 4, so Count - 2 = 2. Rows 0 to 2 are checked and row 3 is skipped.
        /// </summary>
        private void CellValidating(SimpleDataGridView dateGrid, DataGridViewCellValidatingEventArgs e)
        {
            // The last row is the blank entry row and is not checked.
            if (e.RowIndex > dateGrid.Rows.Count - 2)
            {
                return;
            }
            // Column 2 is the joint type, which is free text, so it is not checked as a number.
            if (e.ColumnIndex == 2)
            {
                return;
            }
            // A bad value is only coloured red. The edit still commits, and Save rejects it later
            // when parsing.
            if (!doubleCheck(e.FormattedValue.ToString()))
            {
                dateGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Red;
                return;
            }
            else
            {

                // The joint cell's colour is used as the row's normal colour, so a corrected cell
                // matches its row.
                dateGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = dateGrid.Rows[e.RowIndex].Cells[2].Style.BackColor;
            }
        }
       
        /// <summary>
        /// Returns true only if the text parses as a double. For example, "12.5" passes, while
        /// "abc" and an empty string fail.
        /// </summary>
        private bool doubleCheck(String strValue)
        {
            double d;
            // Parsing uses the current culture, the same as Double.Parse in SaveSpecItem, so what
            // passes here also parses on save.
            return  double.TryParse(strValue,out d);
            
        }

        /// <summary>
        /// Returns false if any row fails to parse, and otherwise returns the result of the
        /// manager's Save. Grids are read in the order rectangular, circular, oval, so a bad row in
        /// the rectangular grid stops the save before the others are read. Example: a grid with 3
        /// rows gives lastRowIndex 1, so rows 0 and 1 are saved. The material text is trimmed, the
        /// same as the Save As name.
        /// </summary>
        private bool Save(string fileName)
        {
            HvacSpec spec = new HvacSpec();
            int lastRowIndex;
            // The last row of each grid is never read; the code treats it as the blank entry row.
            // A grid holding only that row gives an empty list for that shape.
            lastRowIndex = m_dateviewRect.Rows.Count - 2;
            // Rows are visited in display order, so the check against lastRowIndex can break at
            // the first row past it.
            foreach (DataGridViewRow row in m_dateviewRect.Rows)
            {
                if (row.Index > lastRowIndex)
                {
                    break;
                }
                // The first bad row aborts the whole save, so nothing is written and the message
                // is shown only once.
                if (!SaveSpecItem(spec.RectSpecList, row))
                {
                    return false;
                }
            }
            lastRowIndex = m_dataviewCirc.Rows.Count - 2;
            foreach (DataGridViewRow row in m_dataviewCirc.Rows)
            {
                if (row.Index > lastRowIndex)
                {
                    break;
                }
                if (!SaveSpecItem(spec.CircSpecList, row))
                {
                    return false;
                }
            }
            lastRowIndex = m_dataviewOval.Rows.Count - 2;
            foreach (DataGridViewRow row in m_dataviewOval.Rows)
            {
                if (row.Index > lastRowIndex)
                {
                    break;
                }
                if (!SaveSpecItem(spec.OvalSpecList, row))
                {
                    return false;
                }
            }
            // The spec is built fresh from the grids, so rows deleted in the editor are dropped
            // from the saved file.
            spec.SheetMaterial = m_txtMaterial.Text.Trim();

            return HvacSpecManagger.Instance.Save(spec, fileName);
            
        }


        /// <summary>
        /// Adds one item to specList only when all six numeric cells parse. On any exception
        /// nothing is added for that row, an error message is shown, and false is returned so that
        /// Save can stop.
        /// </summary>
        private bool SaveSpecItem(List<HvacSpecItem> specList, DataGridViewRow row)
        {
            try
            {
                HvacSpecItem item = new HvacSpecItem();
                // An empty cell has a null Value, so ToString throws and is caught below like a
                // parse failure. One blank numeric cell fails the save.
                item.MinSize = Double.Parse(row.Cells[0].Value.ToString());
                item.MaxSize = Double.Parse(row.Cells[1].Value.ToString());
                // The joint column uses FormattedValue, so an empty joint cell is saved as an
                // empty string and never fails.
                item.Joint = row.Cells[2].FormattedValue.ToString();
                item.StdLength = Double.Parse(row.Cells[3].Value.ToString());
                item.Gauge = Double.Parse(row.Cells[4].Value.ToString());
                item.StifSize = Double.Parse(row.Cells[5].Value.ToString());
                item.MaxSpace = Double.Parse(row.Cells[6].Value.ToString());
                // The item is added only after every field is set, so a failing row never leaves a
                // half-filled entry in the list.
                specList.Add(item);
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("输入数据中存在不合法的值！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
