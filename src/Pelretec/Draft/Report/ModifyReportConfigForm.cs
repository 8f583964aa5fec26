/*
 * Edits a ReportConfig's list of report tables (ReportFormat objects) in place. The list box shows
 * the formats in the same order as m_Config.ReportFormats. Selecting one copies it into the
 * controls through InitSelectForm. The next selection change, OK, or the edit button writes the
 * controls back through UpdateConfig, which rebuilds the columns from the grid by reflection. When
 * column names, global flags, file name or sequence settings changed, UpdateConfig also rewrites
 * the table's template file with ExcelXmlFileEditor. A right-click menu creates, copies and
 * pastes, deletes and renames formats, keeping the list and m_Config aligned; m_OldFormat and
 * m_CopyNode hold the state these handlers share.
 */
namespace Pelretec.Draft.Report
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;
    using Pelretec.FrameWork.ClassRelation;
    using Pelretec.Forms;

    /// <summary>
    /// 用来修改ReportConfig的ConfigForm
    /// </summary>
    public class ModifyReportConfigForm : Form
    {
        /// <summary>
        /// Designer container for components; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button m_btnOK;
        private Label label1;
        private ListBox listBox_Formats;
        private Button button_BrowseExcel;
        private FilePathTextBox textBox_ExcelFile;
        private Label label3;
        private TextBox textBoxForType;
        private Label label2;
        private Button button_AddChildType;
        private Button button_SubChildType;
        private TextBox textBox_TypeForChildType;
        private Label label4;
        private Button button_Editor;
        private Button button_ClearSchema;
        /// <summary>
        /// Holds one single-cell text row per entry in the selected format's Rulers, followed by
        /// the grid's trailing new-row placeholder.
        /// </summary>
        private DataGridView dataGridView_Condition;
        private DataGridViewTextBoxColumn Column1;
        private CheckBox checkBox_Static;
        /// <summary>
        /// Holds one row per ReportColumn. Each grid column's DataPropertyName names the
        /// ReportColumn property it shows, and RefreshColumn and UpdateColumnCofig resolve that
        /// name by reflection in both directions.
        /// </summary>
        private DragDataGridView dataGridView_Columns;
        private DirectoryTextBox DirectoryTextBox;
        private Button button_BrowseTable;
        private Label label5;
        private Label label6;
        private StringTextBox stringTextBox_ForSeq;
        private CheckBox checkBox_ForSeq;
        private DataGridViewTextBoxColumn Column_Name;
        private DataGridViewTextBoxColumn Column_Express;
        private DataGridViewComboBoxColumn Column_IsSort;
        private DataGridViewCheckBoxColumn Column_IsUnique;
        private DataGridViewCheckBoxColumn Column_AddUp;
        private DataGridViewCheckBoxColumn Column_Global;
        private DataGridViewTextBoxColumn Column_Format;
        private CheckBox checkBox_Unique;
        /// <summary>
        /// The config being edited. Its formats and folder are changed directly, not copied.
        /// </summary>
        private ReportConfig m_Config;
        /// <summary>
        /// The format whose values the controls currently show. It is null until the first
        /// selection and again after that format is deleted; SelectedIndexChanged writes the
        /// controls back into it before loading another format.
        /// </summary>
        private ReportFormat m_OldFormat;
        /// <summary>
        /// A reference to the copied format, not a clone. The clone is made at paste time, so edits
        /// made to the original before pasting are carried into the paste.
        /// </summary>
        private ReportFormat m_CopyNode;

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
            this.m_btnOK = new System.Windows.Forms.Button();
            Button m_btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView_Columns = new Pelretec.Forms.DragDataGridView();
            this.Column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Express = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_IsSort = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_IsUnique = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_AddUp = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_Global = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_Format = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.listBox_Formats = new System.Windows.Forms.ListBox();
            this.button_BrowseExcel = new System.Windows.Forms.Button();
            this.textBox_ExcelFile = new System.Windows.Forms.FilePathTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxForType = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button_AddChildType = new System.Windows.Forms.Button();
            this.button_SubChildType = new System.Windows.Forms.Button();
            this.textBox_TypeForChildType = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button_Editor = new System.Windows.Forms.Button();
            this.button_ClearSchema = new System.Windows.Forms.Button();
            this.dataGridView_Condition = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBox_Static = new System.Windows.Forms.CheckBox();
            this.DirectoryTextBox = new System.Windows.Forms.DirectoryTextBox();
            this.button_BrowseTable = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.stringTextBox_ForSeq = new System.Windows.Forms.StringTextBox();
            this.checkBox_ForSeq = new System.Windows.Forms.CheckBox();
            this.checkBox_Unique = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Columns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Condition)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnCancel
            // 
            m_btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_btnCancel.Location = new System.Drawing.Point(527, 446);
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.Size = new System.Drawing.Size(75, 23);
            m_btnCancel.TabIndex = 5;
            m_btnCancel.Text = "取消(&C)";
            m_btnCancel.UseVisualStyleBackColor = true;
            m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.m_btnOK.Location = new System.Drawing.Point(450, 446);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "确定(&O)";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "表格规则";
            // 
            // dataGridView_Columns
            // 
            this.dataGridView_Columns.AllowDrop = true;
            this.dataGridView_Columns.AllowUserToOrderColumns = true;
            this.dataGridView_Columns.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            this.dataGridView_Columns.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_Columns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Columns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Name,
            this.Column_Express,
            this.Column_IsSort,
            this.Column_IsUnique,
            this.Column_AddUp,
            this.Column_Global,
            this.Column_Format});
            this.dataGridView_Columns.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dataGridView_Columns.Location = new System.Drawing.Point(19, 241);
            this.dataGridView_Columns.Name = "dataGridView_Columns";
            this.dataGridView_Columns.RowTemplate.Height = 23;
            this.dataGridView_Columns.Size = new System.Drawing.Size(583, 199);
            this.dataGridView_Columns.TabIndex = 11;
            // 
            // Column_Name
            // 
            this.Column_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Name.DataPropertyName = "Name";
            this.Column_Name.HeaderText = "列名";
            this.Column_Name.Name = "Column_Name";
            // 
            // Column_Express
            // 
            this.Column_Express.DataPropertyName = "Express";
            this.Column_Express.HeaderText = "表达式";
            this.Column_Express.Name = "Column_Express";
            // 
            // Column_IsSort
            // 
            this.Column_IsSort.DataPropertyName = "Sort";
            this.Column_IsSort.HeaderText = "排序";
            this.Column_IsSort.Items.AddRange(new object[] {
            "NotSort",
            "Ascending",
            "Descending"});
            this.Column_IsSort.Name = "Column_IsSort";
            this.Column_IsSort.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column_IsUnique
            // 
            this.Column_IsUnique.DataPropertyName = "IsUnique";
            this.Column_IsUnique.FalseValue = "false";
            this.Column_IsUnique.HeaderText = "唯一标识";
            this.Column_IsUnique.Name = "Column_IsUnique";
            this.Column_IsUnique.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_IsUnique.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_IsUnique.TrueValue = "true";
            // 
            // Column_AddUp
            // 
            this.Column_AddUp.DataPropertyName = "IsAddUp";
            this.Column_AddUp.FalseValue = "false";
            this.Column_AddUp.HeaderText = "数据累加";
            this.Column_AddUp.Name = "Column_AddUp";
            this.Column_AddUp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_AddUp.TrueValue = "true";
            // 
            // Column_Global
            // 
            this.Column_Global.DataPropertyName = "IsGlobal";
            this.Column_Global.FalseValue = "false";
            this.Column_Global.HeaderText = "全局统计项";
            this.Column_Global.Name = "Column_Global";
            this.Column_Global.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Global.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_Global.TrueValue = "true";
            // 
            // Column_Format
            // 
            this.Column_Format.DataPropertyName = "Format";
            this.Column_Format.HeaderText = "数据格式";
            this.Column_Format.Name = "Column_Format";
            // 
            // listBox_Formats
            // 
            this.listBox_Formats.FormattingEnabled = true;
            this.listBox_Formats.ItemHeight = 12;
            this.listBox_Formats.Location = new System.Drawing.Point(19, 38);
            this.listBox_Formats.Name = "listBox_Formats";
            this.listBox_Formats.Size = new System.Drawing.Size(90, 136);
            this.listBox_Formats.TabIndex = 12;
            this.listBox_Formats.SelectedIndexChanged += new System.EventHandler(this.listBox_Formats_SelectedIndexChanged);
            this.listBox_Formats.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox_Formats_MouseDown);
            // 
            // button_BrowseExcel
            // 
            this.button_BrowseExcel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.button_BrowseExcel.Location = new System.Drawing.Point(405, 182);
            this.button_BrowseExcel.Name = "button_BrowseExcel";
            this.button_BrowseExcel.Size = new System.Drawing.Size(42, 23);
            this.button_BrowseExcel.TabIndex = 14;
            this.button_BrowseExcel.Text = "浏览";
            this.button_BrowseExcel.UseVisualStyleBackColor = true;
            this.button_BrowseExcel.Click += new System.EventHandler(this.button_BrowseExcel_Click);
            // 
            // textBox_ExcelFile
            // 
            this.textBox_ExcelFile.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.textBox_ExcelFile.Location = new System.Drawing.Point(115, 182);
            this.textBox_ExcelFile.Name = "textBox_ExcelFile";
            this.textBox_ExcelFile.ShowError = false;
            this.textBox_ExcelFile.Size = new System.Drawing.Size(284, 21);
            this.textBox_ExcelFile.TabIndex = 13;
            this.textBox_ExcelFile.Value = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 186);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "表格的模板文件";
            // 
            // textBoxForType
            // 
            this.textBoxForType.Location = new System.Drawing.Point(174, 35);
            this.textBoxForType.Multiline = true;
            this.textBoxForType.Name = "textBoxForType";
            this.textBoxForType.Size = new System.Drawing.Size(166, 50);
            this.textBoxForType.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(115, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "统计类型";
            // 
            // button_AddChildType
            // 
            this.button_AddChildType.Location = new System.Drawing.Point(174, 118);
            this.button_AddChildType.Name = "button_AddChildType";
            this.button_AddChildType.Size = new System.Drawing.Size(85, 23);
            this.button_AddChildType.TabIndex = 18;
            this.button_AddChildType.Text = "增加子成员";
            this.button_AddChildType.UseVisualStyleBackColor = true;
            this.button_AddChildType.Click += new System.EventHandler(this.button_AddChildType_Click);
            // 
            // button_SubChildType
            // 
            this.button_SubChildType.Location = new System.Drawing.Point(265, 118);
            this.button_SubChildType.Name = "button_SubChildType";
            this.button_SubChildType.Size = new System.Drawing.Size(75, 23);
            this.button_SubChildType.TabIndex = 19;
            this.button_SubChildType.Text = "减少子成员";
            this.button_SubChildType.UseVisualStyleBackColor = true;
            this.button_SubChildType.Click += new System.EventHandler(this.button_SubChildType_Click);
            // 
            // textBox_TypeForChildType
            // 
            this.textBox_TypeForChildType.Location = new System.Drawing.Point(174, 91);
            this.textBox_TypeForChildType.Name = "textBox_TypeForChildType";
            this.textBox_TypeForChildType.Size = new System.Drawing.Size(166, 21);
            this.textBox_TypeForChildType.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(115, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 21;
            this.label4.Text = "增减类型";
            // 
            // button_Editor
            // 
            this.button_Editor.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.button_Editor.Location = new System.Drawing.Point(453, 181);
            this.button_Editor.Name = "button_Editor";
            this.button_Editor.Size = new System.Drawing.Size(39, 23);
            this.button_Editor.TabIndex = 22;
            this.button_Editor.Text = "编辑";
            this.button_Editor.UseVisualStyleBackColor = true;
            this.button_Editor.Click += new System.EventHandler(this.button_Editor_Click);
            // 
            // button_ClearSchema
            // 
            this.button_ClearSchema.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.button_ClearSchema.Location = new System.Drawing.Point(498, 180);
            this.button_ClearSchema.Name = "button_ClearSchema";
            this.button_ClearSchema.Size = new System.Drawing.Size(101, 23);
            this.button_ClearSchema.TabIndex = 22;
            this.button_ClearSchema.Text = "清除模板格式";
            this.button_ClearSchema.UseVisualStyleBackColor = true;
            this.button_ClearSchema.Click += new System.EventHandler(this.button_ClearSchema_Click);
            // 
            // dataGridView_Condition
            // 
            this.dataGridView_Condition.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.dataGridView_Condition.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_Condition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Condition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dataGridView_Condition.Location = new System.Drawing.Point(361, 35);
            this.dataGridView_Condition.Name = "dataGridView_Condition";
            this.dataGridView_Condition.RowTemplate.Height = 23;
            this.dataGridView_Condition.Size = new System.Drawing.Size(237, 133);
            this.dataGridView_Condition.TabIndex = 23;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "筛选条件";
            this.Column1.Name = "Column1";
            // 
            // checkBox_Static
            // 
            this.checkBox_Static.AutoSize = true;
            this.checkBox_Static.Location = new System.Drawing.Point(115, 152);
            this.checkBox_Static.Name = "checkBox_Static";
            this.checkBox_Static.Size = new System.Drawing.Size(108, 16);
            this.checkBox_Static.TabIndex = 25;
            this.checkBox_Static.Text = "是否统计该表格";
            this.checkBox_Static.UseVisualStyleBackColor = true;
            // 
            // DirectoryTextBox
            // 
            this.DirectoryTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.DirectoryTextBox.Location = new System.Drawing.Point(115, 211);
            this.DirectoryTextBox.Name = "DirectoryTextBox";
            this.DirectoryTextBox.ShowError = false;
            this.DirectoryTextBox.Size = new System.Drawing.Size(284, 21);
            this.DirectoryTextBox.TabIndex = 13;
            this.DirectoryTextBox.Value = "";
            // 
            // button_BrowseTable
            // 
            this.button_BrowseTable.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.button_BrowseTable.Location = new System.Drawing.Point(405, 210);
            this.button_BrowseTable.Name = "button_BrowseTable";
            this.button_BrowseTable.Size = new System.Drawing.Size(42, 23);
            this.button_BrowseTable.TabIndex = 14;
            this.button_BrowseTable.Text = "浏览";
            this.button_BrowseTable.UseVisualStyleBackColor = true;
            this.button_BrowseTable.Click += new System.EventHandler(this.button_BrowseTable_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 215);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "表格的生成目录";
            // 
            // label6
            // 
            this.label6.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(453, 216);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 26;
            this.label6.Text = "序号名";
            // 
            // stringTextBox_ForSeq
            // 
            this.stringTextBox_ForSeq.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.stringTextBox_ForSeq.Location = new System.Drawing.Point(497, 213);
            this.stringTextBox_ForSeq.Name = "stringTextBox_ForSeq";
            this.stringTextBox_ForSeq.ShowError = false;
            this.stringTextBox_ForSeq.Size = new System.Drawing.Size(80, 21);
            this.stringTextBox_ForSeq.TabIndex = 27;
            this.stringTextBox_ForSeq.Value = "";
            // 
            // checkBox_ForSeq
            // 
            this.checkBox_ForSeq.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.checkBox_ForSeq.AutoSize = true;
            this.checkBox_ForSeq.Location = new System.Drawing.Point(584, 216);
            this.checkBox_ForSeq.Name = "checkBox_ForSeq";
            this.checkBox_ForSeq.Size = new System.Drawing.Size(15, 14);
            this.checkBox_ForSeq.TabIndex = 28;
            this.checkBox_ForSeq.UseVisualStyleBackColor = true;
            this.checkBox_ForSeq.CheckedChanged += new System.EventHandler(this.checkBox_ForSeq_CheckedChanged);
            // 
            // checkBox_Unique
            // 
            this.checkBox_Unique.AutoSize = true;
            this.checkBox_Unique.Location = new System.Drawing.Point(223, 152);
            this.checkBox_Unique.Name = "checkBox_Unique";
            this.checkBox_Unique.Size = new System.Drawing.Size(132, 16);
            this.checkBox_Unique.TabIndex = 25;
            this.checkBox_Unique.Text = "唯一标识为空不相等";
            this.checkBox_Unique.UseVisualStyleBackColor = true;
            // 
            // ModifyReportConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 476);
            this.Controls.Add(this.checkBox_ForSeq);
            this.Controls.Add(this.stringTextBox_ForSeq);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.checkBox_Unique);
            this.Controls.Add(this.checkBox_Static);
            this.Controls.Add(this.dataGridView_Condition);
            this.Controls.Add(this.button_ClearSchema);
            this.Controls.Add(this.button_Editor);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_TypeForChildType);
            this.Controls.Add(this.button_SubChildType);
            this.Controls.Add(this.button_AddChildType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxForType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button_BrowseTable);
            this.Controls.Add(this.DirectoryTextBox);
            this.Controls.Add(this.button_BrowseExcel);
            this.Controls.Add(this.textBox_ExcelFile);
            this.Controls.Add(this.listBox_Formats);
            this.Controls.Add(this.dataGridView_Columns);
            this.Controls.Add(this.label1);
            this.Controls.Add(m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Name = "ModifyReportConfigForm";
            this.Text = "修改报表规则";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Columns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Condition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Builds only the controls. m_Config stays null and the list box stays empty.
        /// </summary>
        public ModifyReportConfigForm()
        {
            InitializeComponent();
        }

        public ModifyReportConfigForm(ReportConfig config)
        {
            // Construction errors are logged only, so the dialog can still open with some fields
            // empty.
            try
            {
                InitializeComponent();

                // m_Config must be set before RefreshConfig. RefreshConfig reads RealFolder from
                // the field, and the selection change it causes runs handlers that use m_Config.
                m_Config = config;
                RefreshConfig(config);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// The dialog closes with DialogResult.OK only when SaveConfig returns true. With an empty
        /// list or a failed save it stays open with the entered values still in the controls.
        /// </summary>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            if (SaveConfig())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Format objects are edited in place in m_Config. Values already written back on a
        /// selection change or by the edit button remain after cancel.
        /// </summary>
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns a check-box column whose empty DataPropertyName matches no ReportColumn
        /// property, so RefreshColumn and UpdateColumnCofig would give it no cell value.
        /// </summary>
        private DataGridViewCheckBoxColumn CreateDataGridViewCheckBoxColumn()
        {
            DataGridViewCheckBoxColumn checkBox = new DataGridViewCheckBoxColumn();
            checkBox.DataPropertyName = "";

            return checkBox;
        }

        /// <summary>
        /// Builds a sort column whose items are the SortType enum values themselves, unlike the
        /// designer's Column_IsSort, which lists their names as strings.
        /// </summary>
        private DataGridViewComboBoxColumn CreateSortComboBoxWithEnums()
        {
            DataGridViewComboBoxColumn cbo = new DataGridViewComboBoxColumn();
            cbo.DataSource = System.Enum.GetValues(typeof(SortType));
            cbo.DataPropertyName = "Sort";
            cbo.Name = "排序";
            return cbo;
        }

        /// <summary>
        /// Items are added in m_Config.ReportFormats order, so a list index and a ReportFormats
        /// index name the same table. Delete relies on this when it converts one into the other.
        /// </summary>
        private void RefreshConfig(ReportConfig config)
        {
            listBox_Formats.Items.Clear();
            foreach (ReportFormat format in config.ReportFormats)
            {
                listBox_Formats.Items.Add(format);
            }

            // A negative stored selection falls back to the first table. An index past the end
            // leaves nothing selected and the controls empty.
            int defaultSelect = config.DefaultSelect;
            if(defaultSelect < 0)
            {
                defaultSelect = 0;
            }
            if (config.ReportFormats.Count > defaultSelect)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which fills the controls for
                // this table.
                listBox_Formats.SelectedIndex = defaultSelect;
            }
            DirectoryTextBox.Value = m_Config.RealFolder;
        }

        /// <summary>
        /// Copies one format into the controls without changing the format; UpdateConfig performs
        /// the reverse copy.
        /// </summary>
        private void InitSelectForm(ReportFormat format)
        {
            textBox_ExcelFile.Value = format.RealFileName;
            // Types are joined with a trailing space after each, so ["A","B"] shows as "A B ".
            // GetInputType trims and splits this back into the same two entries.
            string strTypes = "";
            foreach (string type in format.Types)
            {
                strTypes += type + " ";
            }
            textBoxForType.Text = strTypes;
            checkBox_Static.Checked = format.IsStatic;
            checkBox_Unique.Checked = format.UniqueNotEqualForNull;
            checkBox_ForSeq.Checked = format.IsUserSeq;
            stringTextBox_ForSeq.Value = format.SeqName;
            // The sequence name can be edited only while the format uses a user sequence.
            // checkBox_ForSeq_CheckedChanged keeps this in step.
            stringTextBox_ForSeq.Enabled = format.IsUserSeq;

            RefreshCondition(format);
            RefreshColumn(format);
        }

        /// <summary>
        /// Rows.Clear leaves the new-row placeholder in place. That is why UpdateCondition can
        /// always skip exactly the last row when reading the grid back.
        /// </summary>
        private void RefreshCondition(ReportFormat format)
        {
            dataGridView_Condition.Rows.Clear();

            foreach (string strRuler in format.Rulers)
            {
                DataGridViewRow row = new DataGridViewRow();
                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                cell.Value = strRuler;
                row.Cells.Add(cell);
                dataGridView_Condition.Rows.Add(row);
            }
        }

        /// <summary>
        /// Rows are built by hand rather than through data binding, so edits stay in the grid until
        /// UpdateColumnCofig copies them into a new column list.
        /// </summary>
        private void RefreshColumn(ReportFormat format)
        {
            dataGridView_Columns.Rows.Clear();
            Type type = typeof(ReportColumn);
            foreach (ReportColumn Column in format.Columns)
            {
                DataGridViewRow row = new DataGridViewRow();
                foreach (DataGridViewColumn myCloumn in dataGridView_Columns.Columns)
                {
                    // Cloning the column's CellTemplate gives each cell the right kind: check-box
                    // cells for the flag columns and a combo cell for the sort column.
                    DataGridViewCell cell = myCloumn.CellTemplate.Clone() as DataGridViewCell;
                    PropertyInfo propertyInfo = type.GetProperty(myCloumn.DataPropertyName);
                    // Each grid column that maps to a ReportColumn property adds one cell. The
                    // cell order therefore follows the grid's column order.
                    if (propertyInfo != null)
                    {
                        object val = propertyInfo.GetValue(Column, null);
                        // The sort combo's items are the strings "NotSort", "Ascending" and
                        // "Descending". The cell needs a string that matches one of them, not the
                        // enum value.
                        if (myCloumn.DataPropertyName == "Sort")
                        {
                            cell.Value = val.ToString();
                        }
                        else
                        {
                            cell.Value = val;
                        }
                        row.Cells.Add(cell);
                    }
                }

                dataGridView_Columns.Rows.Add(row);
            }
        }

        /// <summary>
        /// Copies all controls into format. It runs for the outgoing table on a selection change,
        /// for the selected table on OK, and before the template editor opens. Exceptions are not
        /// caught here; each of those callers logs and shows them.
        /// </summary>
        private void UpdateConfig(ReportFormat format)
        {
            format.IsStatic = checkBox_Static.Checked;

            UpdateTypes(format);
            UpdateCondition(format);
            // Besides the columns, this also stores the sequence settings, template path and
            // unique flag, and may rewrite the template file.
            UpdateColumnCofig(format);
        }

        /// <summary>
        /// Replaces the contents of the format's existing Types list with the tokens from
        /// GetInputType, keeping their order and any duplicates.
        /// </summary>
        private void UpdateTypes(ReportFormat format)
        {
            format.Types.Clear();
            List<string> types = GetInputType();
            foreach (string type in types)
            {
                format.Types.Add(type);
            }
        }

        /// <summary>
        /// Rebuilds Rulers in grid row order, one entry per non-empty condition cell.
        /// </summary>
        private void UpdateCondition(ReportFormat format)
        {
            format.Rulers.Clear();
            // The last grid row is the placeholder for adding a new row, so it is skipped. Rows
            // with null or empty text are dropped.
            for (int i = 0; i < dataGridView_Condition.Rows.Count - 1; i++)
            {
                DataGridViewRow row = dataGridView_Condition.Rows[i];

                DataGridViewCell cell = row.Cells[0];
                if( cell.Value != null)
                {
                    string strRuler = cell.Value.ToString();
                    if(!string.IsNullOrEmpty(strRuler))
                    {
                        format.Rulers.Add(strRuler);
                    }
                }
            }
        }

        private void UpdatePath(ReportFormat format)
        {
            // If the template file does not exist yet, it is created by copying Template.xml from
            // PelretecPath\Config\Draft\NewReport\Table. File.Copy throws if the target already
            // exists or its folder is missing, and the caller reports the error.
            string excelFileEditor = format.RealFileName;
            if (!File.Exists(excelFileEditor))
            {
                //创建文件
                string strExcelFileTemplate = Pelretec.FrameWork.Application.Instance().PelretecPath + "\\Config\\Draft\\NewReport\\Table\\Template.xml";
                File.Copy(strExcelFileTemplate, excelFileEditor);
            }

            // The template receives the format's current name, item name, global column names and
            // column names, and is then saved to the same path. A rename or a column change
            // therefore reaches the file only through this call.
            ExcelXmlFileEditor editor = new ExcelXmlFileEditor(excelFileEditor);
            editor.Modify(format.Name, format.GetGlobalNames(), format.ItemName, format.GetColumnNames());
            editor.Save();
        }

        /// <summary>
        /// Reads the sequence, template and unique settings from the controls, then builds a new
        /// ReportColumn for each data row of the grid.
        /// </summary>
        private void UpdateColumnCofig(ReportFormat format)
        {
            // A snapshot is taken before the controls overwrite the format, so ShouldModifyFile
            // can compare old and new values.
            ReportFormat oldForamt = format.Clone(format.Name);

            format.IsUserSeq = checkBox_ForSeq.Checked;
            format.SeqName = stringTextBox_ForSeq.Value;
            format.RealFileName = textBox_ExcelFile.Value;
            format.UniqueNotEqualForNull = checkBox_Unique.Checked;

            format.Columns.Clear();
            Type type = typeof(ReportColumn);
            // The last row is the new-row placeholder and is never stored as a column.
            for (int i = 0; i < dataGridView_Columns.Rows.Count - 1; i++)
            {
                DataGridViewRow row = dataGridView_Columns.Rows[i];
                ReportColumn column = new ReportColumn();
                foreach (DataGridViewColumn gColumn in dataGridView_Columns.Columns)
                {
                    // gColumn.Index is the column's position in the Columns collection. It does
                    // not change when the user drags headers to reorder them, because
                    // AllowUserToOrderColumns changes only DisplayIndex.
                    DataGridViewCell cell = row.Cells[gColumn.Index];
                    PropertyInfo propertyInfo = type.GetProperty(gColumn.DataPropertyName);
                    if (propertyInfo != null)
                    {
                        object objValue = cell.Value;
                        if (objValue != null)
                        {
                            // Grid cells can hold strings, such as "true"/"false" from the
                            // check-box columns or the sort name. These are converted to the
                            // property's type. A null cell leaves the property at the value given
                            // by new ReportColumn().
                            if (objValue.GetType() != propertyInfo.PropertyType)
                            {
                                // For example, a cell holding the string "true" for a bool
                                // property is passed to BooleanConverter and stored as true. A
                                // cell whose value already has the property's type is stored
                                // unchanged.
                                objValue = TypeDescriptor.GetConverter(propertyInfo.PropertyType).ConvertFrom(cell.Value);
                            }
                            propertyInfo.SetValue(column, objValue, null);
                        }
                    }
                }
                format.Columns.Add(column);
            }
            //是否重新设置模板文件
            if (ShouldModifyFile(oldForamt, format))
            {
                UpdatePath(format);
            }
        }

        /// <summary>
        /// The template file is rewritten only when FileName, the sequence switch, the sequence
        /// name, the column count, or a column name or global flag at the same position differs.
        /// Changes to expression, sort, format or the other check-box flags never trigger a
        /// rewrite; a rename rewrites it in Rename.
        /// </summary>
        private bool ShouldModifyFile(ReportFormat oldForamt, ReportFormat newFormat)
        {
            if (oldForamt.FileName != newFormat.FileName)
            {
                return true;
            }
            if (oldForamt.IsUserSeq != newFormat.IsUserSeq)
            {
                return true;
            }
            if (oldForamt.SeqName != newFormat.SeqName)
            {
                return true;
            }
            if (oldForamt.Columns.Count != newFormat.Columns.Count)
            {
                return true;
            }
            // The counts are equal at this point, so indexing newFormat with the old count stays
            // in range. With old columns [A, B] and new columns [A, C], the loop returns true at i
            // = 1.
            for (int i = 0; i < oldForamt.Columns.Count; i++)
            {
                ReportColumn oldColumn = oldForamt.Columns[i];
                ReportColumn newColumn = newFormat.Columns[i];
                if (oldColumn.Name != newColumn.Name || oldColumn.IsGlobal != newColumn.IsGlobal)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Stores the output folder and selected index in m_Config, then writes the controls into
        /// the selected format. If an exception occurs, it is logged and shown, and the method
        /// returns false so the dialog stays open; values already written before the failure remain
        /// in m_Config.
        /// </summary>
        private bool SaveConfig()
        {
            // With no tables, OK does nothing and the dialog stays open.
            if (listBox_Formats.Items.Count <= 0)
            {
                return false;
            }

            try
            {
                m_Config.RealFolder = DirectoryTextBox.Value;
                // The selected index is stored so the same table is selected when the dialog is
                // opened again.
                m_Config.DefaultSelect = listBox_Formats.SelectedIndex;
                // Only the selected table is saved here. The others were saved when the selection
                // left them.
                ReportFormat format = listBox_Formats.SelectedItem as ReportFormat;
                UpdateConfig(format);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
                return false;
            }

            return true;
        }

        private List<string> GetInputType()
        {
            List<string> types = new List<string>();
            string strContent = textBoxForType.Text;
            // Only single spaces separate types, so tabs or line breaks stay inside a token. Empty
            // tokens are dropped, and duplicates are kept.
            string[] names = strContent.Trim().Split(' ');
            // For example, "  A  B " trims to "A  B" and splits into "A", "" and "B". The empty
            // token is skipped, leaving A and B.
            foreach (string typeName in names)
            {
                if (typeName.Trim() != "")
                {
                    types.Add(typeName);
                }
            }
            return types;
        }

        /// <summary>
        /// Returns null after showing a message when the box is empty or ClassRelationManager finds
        /// no node for the type. Otherwise it returns the child types. The existence check uses the
        /// upper-cased text, while QueryChildNodeTypes receives the trimmed text as typed.
        /// </summary>
        private IList<string> GetChildNodeTypes()
        {
            string strContent = textBox_TypeForChildType.Text;
            strContent = strContent.Trim();
            if (strContent == "")
            {
                MessageBox.Show("没有输入类型");
                textBox_TypeForChildType.Focus();
                return null;
            }

            ClassRelationManager parser = ClassRelationManager.Instance;
            XmlElement nodeRelation = parser.QueryNode(strContent.ToUpper());
            if (nodeRelation == null)
            {
                MessageBox.Show(String.Format("输入的类型{0}不存在", strContent));
                return null;
            }
            return parser.QueryChildNodeTypes(strContent);
        }

        /// <summary>
        /// Takes each child type of the entered type out of the type list, then rewrites the box
        /// with the remaining types, each followed by a space. Types that are not children stay in
        /// their original order.
        /// </summary>
        private void button_SubChildType_Click(object sender, EventArgs e)
        {
            IList<string> nodeTypes = GetChildNodeTypes();
            if (nodeTypes != null)
            {
                List<string> types = GetInputType();

                foreach (string strType in nodeTypes)
                {
                    if (types.Contains(strType))
                    {
                        // Remove drops only the first match, so a type entered twice keeps one
                        // copy.
                        types.Remove(strType);
                    }
                }
                string strNewContent = "";

                foreach (string type in types)
                {
                    strNewContent += type + " ";
                }

                textBoxForType.Text = strNewContent;        }
        }

        /// <summary>
        /// Appends the child types that are not listed yet. With the box "A B" and children [B, C],
        /// only " C" is added, giving "A B C".
        /// </summary>
        private void button_AddChildType_Click(object sender, EventArgs e)
        {
            IList<string> nodeTypes = GetChildNodeTypes();
            if (nodeTypes != null)
            {
                string strNewContent = "";
                List<string> types = GetInputType();
                foreach (string strType in nodeTypes)
                {
                    if (!types.Contains(strType))
                    {
                        // The leading space keeps each added type separate from the existing text.
                        // Types already present are not added again.
                        strNewContent += " " + strType;
                    }
                }

                textBoxForType.Text += strNewContent; 
            }
        }

        /// <summary>
        /// Changes only the text box. The chosen path reaches the format when UpdateColumnCofig
        /// next runs.
        /// </summary>
        private void button_BrowseExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel模板文件|*.xml;*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBox_ExcelFile.Value = dialog.FileName;
            }
        }

        private void button_Editor_Click(object sender, EventArgs e)
        {
            ReportFormat format = listBox_Formats.SelectedItem as ReportFormat;
            if (format == null)
            {
                return;
            }

            try
            {
                // The controls are saved into the format first, which may rewrite the template
                // file. The file is opened only if it exists.
                UpdateConfig(format);

                if (File.Exists(format.RealFileName))
                {
                    Pelretec.Excel.ExcelXmlDocument.OpenExcel(format.RealFileName);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Removes the schema from the template file and saves it in place. Failures are only
        /// logged, whereas the edit button also shows them to the user.
        /// </summary>
        private void button_ClearSchema_Click(object sender, EventArgs e)
        {
            try
            {
                // This acts on the path in the text box, which may not yet be saved into the
                // format.
                string strExcelFile = textBox_ExcelFile.Value;
                if (File.Exists(strExcelFile))
                {
                    ExcelXmlFileEditor editor = new ExcelXmlFileEditor(strExcelFile);
                    editor.ClearSchema();
                    editor.Save();
                }
                else
                {
                    MessageBox.Show(this, "不存在模板文件");
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        private void listBox_Formats_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Before the controls are refilled, the values on screen are written back into the
                // format they were showing. Without this, edits would be lost whenever the
                // selection moves to another table. m_OldFormat is null on the first selection, so
                // nothing is written then.
                if (m_OldFormat != null)
                {
                    try
                    {
                        // The inner catch lets the newly selected table still load when writing
                        // back the previous one fails.
                        UpdateConfig(m_OldFormat);
                    }
                    catch (Exception ex)
                    {
                        ErrorManager.Error(ex);
                        MessageBox.Show(ex.Message);
                    }
                }
                ListBox listBox = sender as ListBox;
                ReportFormat format = listBox.SelectedItem as ReportFormat; ;

                if (format != null)
                {
                    InitSelectForm(format);
                    // This format now owns the values in the controls. It is the one written back
                    // on the next selection change or on OK.
                    m_OldFormat = format;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void listBox_Formats_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A new menu is built on every right-click so that the enabled states reflect the
                // current selection and clipboard. Right-clicking does not change the ListBox
                // selection, so Copy, Delete and Rename act on the item already selected.
                ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
                listBox_Formats.ContextMenuStrip = contextMenuStrip;
                contextMenuStrip.Items.Add(new ToolStripMenuItem("新建", null, new EventHandler(Create)));

                bool exitsNode = listBox_Formats.SelectedIndex != -1;
                ToolStripMenuItem item = null;
                item = new ToolStripMenuItem("粘贴", null, new EventHandler(Plaster));
                // Paste is enabled only after Copy, and Plaster clears m_CopyNode. Each copy can
                // therefore be pasted once.
                item.Enabled = m_CopyNode != null;
                contextMenuStrip.Items.Add(item);
                item = new ToolStripMenuItem("复制", null, new EventHandler(Copy));
                item.Enabled = exitsNode;
                contextMenuStrip.Items.Add(item);

                item = new ToolStripMenuItem("删除", null, new EventHandler(Delete));
                item.Enabled = exitsNode;
                contextMenuStrip.Items.Add(item);
                item = new ToolStripMenuItem("重命名", null, new EventHandler(Rename));
                item.Enabled = exitsNode;
                contextMenuStrip.Items.Add(item); 
            }
        }

        private string FindUniqueName()
        {
            // The dictionary is used as a set of existing names. The ContainsKey check avoids Add
            // throwing on duplicate names.
            Dictionary<string, string> strList = new Dictionary<string, string>();
            foreach (ReportFormat format in m_Config.ReportFormats)
            {
                if (!strList.ContainsKey(format.Name))
                {
                    strList.Add(format.Name, "");
                }
            }
            string strRootName = "统计表";
            int i = 0;
            // The pre-increment starts numbering at 1. If 统计表1 and 统计表2 exist, the result is 统计表3.
            while (strList.ContainsKey(strRootName + ++i))
            {
                ;
            }
            return strRootName + i;
        }

        /// <summary>
        /// Uses the same search as FindUniqueName() but writes the free name into format.Name and
        /// sets ItemName to "Item". These become the defaults the name dialog in HasSetUniqueName
        /// offers for a new table.
        /// </summary>
        private void FindUniqueName(ReportFormat format)
        {
            Dictionary<string, string> strList = new Dictionary<string, string>();
            foreach (ReportFormat tempFormat in m_Config.ReportFormats)
            {
                if (!strList.ContainsKey(tempFormat.Name))
                {
                    strList.Add(tempFormat.Name, "");
                }
            }
            string strRootName = "统计表";
            int i = 0;
            while (strList.ContainsKey(strRootName + ++i))
            {
                ;
            }

            format.Name = strRootName + i;
            format.ItemName = "Item";
        }

        /// <summary>
        /// Compares only strName with the Name of the other formats; item names may repeat. On a
        /// clash it shows a message before returning true.
        /// </summary>
        private bool HasSameName(string strName, string strItemName, ReportFormat format)
        {
            foreach (ReportFormat tempFormat in m_Config.ReportFormats)
            {
                // The format itself is excluded, so keeping its current name during a rename is
                // accepted.
                if (format != tempFormat)
                {
                    if (tempFormat.Name == strName)
                    {
                        MessageBox.Show(string.Format("已经存在{0}的规则", strName));
                        return true;
                    }
                }
            }
            return false;
        }

        private bool HasSetUniqueName(ReportFormat format)
        {
            NameForm nameForm = new NameForm(format.Name, format.ItemName);
            // The name dialog is shown again until a name unused by other formats is entered.
            // Cancel returns false and leaves the format's name unchanged.
            while (nameForm.ShowDialog(this) == DialogResult.OK)
            {
                if (!HasSameName(nameForm.RootName, nameForm.ItemName, format))
                {
                    format.Name = nameForm.RootName;
                    format.ItemName = nameForm.ItemName;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A new table gets a free default name, then the name the user confirms, then a FileName
        /// from CreateFileName. Cancelling the name dialog adds nothing.
        /// </summary>
        private void Create(object sender, EventArgs e)
        {
            try
            {
                ReportFormat format = new ReportFormat();
                FindUniqueName(format);
                if (!HasSetUniqueName(format))
                {
                    return;
                }
                format.FileName = format.CreateFileName();
                // The table is appended to both m_Config and the list box, so their indexes stay
                // aligned.
                m_Config.ReportFormats.Add(format);
                listBox_Formats.Items.Add(format);
                // Selecting the new item raises SelectedIndexChanged. That saves the controls into
                // the previously shown table and loads the new one.
                listBox_Formats.SelectedItem = format;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        private void Copy(object sender, EventArgs e)
        {
            m_CopyNode = listBox_Formats.SelectedItem as ReportFormat;
        }

        /// <summary>
        /// Pastes a clone of m_CopyNode taken now, so the copy includes edits made to the source
        /// after it was copied.
        /// </summary>
        private void Plaster(object sender, EventArgs e)
        {
            try
            {
                // The clone keeps the source's name, which is already taken. The dialog repeats
                // until the user enters a different one.
                ReportFormat format = m_CopyNode.Clone(m_CopyNode.Name);
                if (!HasSetUniqueName(format))
                {
                    return;
                }
                // FileName is recomputed from the new name instead of being kept from the source
                // format.
                format.FileName = format.CreateFileName();                
                m_Config.ReportFormats.Add(format);
                listBox_Formats.Items.Add(format);
                listBox_Formats.SelectedItem = format;
                m_CopyNode = null; 
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Removes the selected table from m_Config and from the list box, then selects a
        /// neighbouring table and loads it into the controls.
        /// </summary>
        private void Delete(object sender, EventArgs e)
        {
            try
            {
                ReportFormat format = listBox_Formats.SelectedItem as ReportFormat;

                // The m_Config index is also the list box index, because both lists are kept in
                // the same order.
                int index = m_Config.ReportFormats.IndexOf(format);
                m_Config.ReportFormats.RemoveAt(index);
                // The removed format must no longer receive the controls' values on the next
                // selection change, since it is no longer in m_Config.
                if (format == m_OldFormat)
                {
                    m_OldFormat = null;
                }
                listBox_Formats.Items.Remove(format);
                // This keeps the selection in range. Deleting the last of 3 tables (index 2)
                // selects the new last one (index 1). Deleting the only table gives -1, and
                // nothing is selected.
                if (index >= m_Config.ReportFormats.Count)
                {
                    index = m_Config.ReportFormats.Count - 1;
                }

                if (index != -1)
                {
                    listBox_Formats.SelectedIndex = index;
                    InitSelectForm(m_Config.ReportFormats[index]);
                }

            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Lets the user rename the selected table through the name dialog, then rewrites its
        /// template file so the file carries the new name.
        /// </summary>
        private void Rename(object sender, EventArgs e)
        {
            try
            {
                ReportFormat format = GetFormat();

                if (!HasSetUniqueName(format))
                {
                    return;
                }
                UpdatePath(format);
                // The items are re-added because the ListBox does not refresh the displayed text
                // of an item whose name changed.
                listBox_Formats.Items.Clear();
                 foreach (ReportFormat tempFormat in m_Config.ReportFormats)
                {
                    listBox_Formats.Items.Add(tempFormat);
                }
                // Reselecting raises SelectedIndexChanged, so the controls are written back into
                // m_OldFormat before the renamed table is loaded again.
                listBox_Formats.SelectedItem = format;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Returns the selected table, or null after telling the user that no rule is selected.
        /// </summary>
        private ReportFormat GetFormat()
        {
            ReportFormat format = listBox_Formats.SelectedItem as ReportFormat;
            if (format == null)
            {
                MessageBox.Show("当前没有选择规则");
                return null;
            }
            return format;
        }

        /// <summary>
        /// Changes only the text box. SaveConfig copies the folder into m_Config.RealFolder on OK.
        /// </summary>
        private void button_BrowseTable_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                DirectoryTextBox.Value = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// This also fires when InitSelectForm changes Checked, so loading a table and clicking the
        /// box both leave the sequence name's Enabled state equal to the check box.
        /// </summary>
        private void checkBox_ForSeq_CheckedChanged(object sender, EventArgs e)
        {
            stringTextBox_ForSeq.Enabled = checkBox_ForSeq.Checked;
        }

    }
}
