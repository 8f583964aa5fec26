/*
 * A dialog for editing the data-check settings: an angle range in two numeric text boxes and a
 * grid of tube bore and length ranges. Load takes DataCheckParamSetting.Instance into a field,
 * copies its angles into the boxes, builds four grid columns and adds one row per stored range.
 * While the user edits, the grid handlers give new rows default values and reset a cell when a
 * minimum ends up above its maximum. OK writes the angles and grid rows back into that settings
 * object and calls SaveXml, and Cancel only closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Common;
using Pelretec.Forms;
using Pelretec.CommandUI;

namespace Pelretec.PipeTransaction
{
    public class DataCheckToleranceSetting : PelretecBaseForm
    {
        private IContainer components;

        private Label label1;

        private Label label2;

        private PelretecTextBox m_txtMaxAngle;

        private Button m_btnEnter;

        private Button m_btnClose;

        private Button m_btnTubeRange;

        private GroupBox groupBox1;

        private PelretecTextBox m_txtMinAngle;

        private DataGridView DataGridViewForTubeLength;

        private GroupBox groupBox2;

        /// <summary>
        /// Null until Load runs. OnApplyButtonClick reads and writes the settings only through this
        /// field.
        /// </summary>
        private DataCheckParamSetting m_DataCheckParamSetting;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter triggers OK and Esc triggers Cancel, because the two buttons are set as
        /// AcceptButton and CancelButton. Each of them also carries a DialogResult, so a modal
        /// ShowDialog call ends when either is clicked. This method also connects the grid's
        /// RowsAdded and CellValueChanged handlers and the form's Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCheckToleranceSetting));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_txtMaxAngle = new Pelretec.Forms.PelretecTextBox();
            this.m_btnEnter = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_btnTubeRange = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_txtMinAngle = new Pelretec.Forms.PelretecTextBox();
            this.DataGridViewForTubeLength = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewForTubeLength)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "倾斜角度：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "最大角度：";
            // 
            // m_txtMaxAngle
            // 
            this.m_txtMaxAngle.AcceptsReturn = true;
            this.m_txtMaxAngle.InputType = Pelretec.Forms.TextType.eDouble;
            this.m_txtMaxAngle.Location = new System.Drawing.Point(84, 43);
            this.m_txtMaxAngle.Name = "m_txtMaxAngle";
            this.m_txtMaxAngle.Size = new System.Drawing.Size(105, 21);
            this.m_txtMaxAngle.TabIndex = 2;
            this.m_txtMaxAngle.Text = "0";
            // 
            // m_btnEnter
            // 
            this.m_btnEnter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnEnter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnEnter.Location = new System.Drawing.Point(205, 312);
            this.m_btnEnter.Name = "m_btnEnter";
            this.m_btnEnter.Size = new System.Drawing.Size(63, 23);
            this.m_btnEnter.TabIndex = 1;
            this.m_btnEnter.Text = "确定";
            this.m_btnEnter.UseVisualStyleBackColor = true;
            this.m_btnEnter.Click += new System.EventHandler(this.OnApplyButtonClick);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Location = new System.Drawing.Point(293, 312);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(63, 23);
            this.m_btnClose.TabIndex = 1;
            this.m_btnClose.Text = "取消";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // m_btnTubeRange
            // 
            this.m_btnTubeRange.Location = new System.Drawing.Point(164, 115);
            this.m_btnTubeRange.Name = "m_btnTubeRange";
            this.m_btnTubeRange.Size = new System.Drawing.Size(63, 23);
            this.m_btnTubeRange.TabIndex = 1;
            this.m_btnTubeRange.Text = "管子范围";
            this.m_btnTubeRange.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_txtMaxAngle);
            this.groupBox1.Controls.Add(this.m_txtMinAngle);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(8, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(202, 76);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "角度";
            // 
            // m_txtMinAngle
            // 
            this.m_txtMinAngle.AcceptsReturn = true;
            this.m_txtMinAngle.InputType = Pelretec.Forms.TextType.eDouble;
            this.m_txtMinAngle.Location = new System.Drawing.Point(84, 15);
            this.m_txtMinAngle.Name = "m_txtMinAngle";
            this.m_txtMinAngle.Size = new System.Drawing.Size(105, 21);
            this.m_txtMinAngle.TabIndex = 2;
            this.m_txtMinAngle.Text = "0";
            // 
            // DataGridViewForTubeLength
            // 
            this.DataGridViewForTubeLength.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridViewForTubeLength.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewForTubeLength.Location = new System.Drawing.Point(6, 19);
            this.DataGridViewForTubeLength.Name = "DataGridViewForTubeLength";
            this.DataGridViewForTubeLength.RowTemplate.Height = 23;
            this.DataGridViewForTubeLength.Size = new System.Drawing.Size(352, 188);
            this.DataGridViewForTubeLength.TabIndex = 4;
            this.DataGridViewForTubeLength.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.DataGridViewForTubeLength_RowsAdded);
            this.DataGridViewForTubeLength.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewForTubeLength_CellValueChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.DataGridViewForTubeLength);
            this.groupBox2.Controls.Add(this.m_btnTubeRange);
            this.groupBox2.Location = new System.Drawing.Point(8, 91);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(366, 216);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "管子长度限制";
            //
            // DataCheckToleranceSetting
            //
            this.AcceptButton = this.m_btnEnter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(380, 341);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnEnter);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataCheckToleranceSetting";
            this.Text = "检查参数设置";
            this.Load += new System.EventHandler(this.DataCheckToleranceSetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewForTubeLength)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only builds the controls. The settings are loaded later, in the Load event.
        /// </summary>
        public DataCheckToleranceSetting()
        {
            this.InitializeComponent();
        }

        ///<summary>
        ///处理确认按钮的事件
        ///</summary>
        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Both angles are assigned before any row is read. If a later step throws, the
                // values already assigned stay on the settings object, but SaveXml is skipped.
                m_DataCheckParamSetting.MinAngle = (double)this.m_txtMinAngle.GetPelretecText();
                m_DataCheckParamSetting.MaxAngle = (double)this.m_txtMaxAngle.GetPelretecText();
                // The list is rebuilt from the grid, and SaveXml runs only after every row is
                // read.
                m_DataCheckParamSetting.RangeList.Clear();
                int nrow_count = this.DataGridViewForTubeLength.Rows.Count;
                // The last row is the grid's placeholder for a new entry, so it is left out of the
                // saved list.
                for (int i = 0; i < nrow_count - 1; i++)
                {
                    DataGridViewRow dgvr = this.DataGridViewForTubeLength.Rows[i];
                    DataGridViewCellCollection cells = dgvr.Cells;
                    TubeRange rg = new TubeRange();
                    // No min/max check is done here, so a row is saved as it stands. A cell that
                    // cannot be read is saved as 0, so a row whose maximum length is "abc" gets
                    // MaxLen 0.
                    rg.MinBore = GetDataValue(cells[0].Value);
                    rg.MaxBore = GetDataValue(cells[1].Value);
                    rg.MinLen = GetDataValue(cells[2].Value);
                    rg.MaxLen = GetDataValue(cells[3].Value);
                    m_DataCheckParamSetting.RangeList.Add(rg);
                }
                m_DataCheckParamSetting.SaveXml();
            }
            catch (System.Exception exp)
            {
                // The OK button's DialogResult still closes the form after this message.
                ErrorManager.Error(exp);
                MessageBox.Show(exp.Message);
            }
        }

        private double GetDataValue(object  val)
        {
            double re = 0.0;
            // Cells hold boxed numbers when filled by Load or by the RowsAdded defaults, and
            // strings once the user edits them. Text that fails to parse, null and other types all
            // give 0.
            if (val is double || val is int)
            {
                // This branch handles the boxed values from the grid. For example, the boxed int
                // 9999 from the RowsAdded defaults becomes the text "9999" and then the double
                // 9999.0.
                re = double.Parse(val.ToString());
            }
            else if (val is string)
            {
                // TryParse sets re to 0 when it fails, so the starting value does not survive bad
                // text.
                double.TryParse(val as string, out re);
            }
            return re;
        }

        /// <summary>
        /// 关闭当前窗体
        /// </summary>
        private void Button_Close_Click(object sender, EventArgs e)
        {
            // This click handler also runs when Esc is pressed, because the button is the form's
            // CancelButton.
            this.Close();
        }

        private void DataCheckToleranceSetting_Load(object sender, EventArgs e)
        {
            // The shared instance is picked up only here, so saving depends on Load having run.
            m_DataCheckParamSetting = DataCheckParamSetting.Instance;
            this.m_txtMinAngle.Text = m_DataCheckParamSetting.MinAngle.ToString();
            this.m_txtMaxAngle.Text = m_DataCheckParamSetting.MaxAngle.ToString();
            // The order here sets the column indexes 0 to 3 that the other handlers read.
            string[] colValueHeader = new string[4] { "最小管径","最大管径", "最小管子长度", "最大管子长度" };
            foreach (var c in colValueHeader)
            {
                // Fill mode shares the grid's width among the four columns, so the columns widen
                // when the form is resized.
                DataGridViewTextBoxColumn Column_Name_Text = new DataGridViewTextBoxColumn();
                Column_Name_Text.Name = c;
                Column_Name_Text.HeaderText = c;
                Column_Name_Text.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.DataGridViewForTubeLength.Columns.Add(Column_Name_Text);
            }
            foreach (var rg in m_DataCheckParamSetting.RangeList)
            {
                Object[] newRow = new Object[4]{ rg.MinBore, rg.MaxBore , rg.MinLen, rg.MaxLen };
                // Each stored range becomes one row, with its values in the column order set
                // above.
                DataGridViewForTubeLength.Rows.Add(newRow);
            }
        }

        private void DataGridViewForTubeLength_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var dgv = sender as DataGridView;
                // The values are read from CurrentRow rather than from e.RowIndex.
                DataGridViewCellCollection cells = dgv.CurrentRow.Cells;
                double  mindiamCell = 0.0;
                double  maxdiamCell = 0.0;
                double  minlenCell = 0.0;
                double  maxlenCell = 0.0;
                // Text that fails to parse becomes MaxValue for a minimum and MinValue for a
                // maximum, so the pair always compares out of order and gets reset. An empty cell
                // counts as 0. For example, a minimum bore of "abc" against a maximum of 50 makes
                // 1.7e308 > 50.
                if (cells[0].Value != null && !double.TryParse(cells[0].Value.ToString(), out mindiamCell ))
                    mindiamCell = double.MaxValue;
                if (cells[1].Value != null && !double.TryParse(cells[1].Value.ToString(),out maxdiamCell ))
                    maxdiamCell = double.MinValue;
                if (cells[2].Value != null && !double.TryParse(cells[2].Value.ToString(),out minlenCell))
                    minlenCell = double.MaxValue;
                if (cells[3].Value != null && !double.TryParse(cells[3].Value.ToString(), out maxlenCell))
                    maxlenCell = double.MinValue;   

                // For example, a minimum bore of 50 against a maximum of 20: an edit in column 0
                // resets the minimum to 0, and an edit in any other column resets the maximum to
                // 9999.
                if (mindiamCell > maxdiamCell)
                {
                    // Only the cell just edited is reset. An edit in another column resets the
                    // maximum, so the minimum the user typed is kept.
                    if (e.ColumnIndex == 0)
                        cells[0].Value = mindiamCell = 0.0;
                    else
                        cells[1].Value = maxdiamCell = 9999;
                }

                // For example, a minimum length of 500 against a maximum of 200: an edit in column
                // 2 resets the minimum to 0, and an edit in any other column resets the maximum to
                // 99999.
                if (minlenCell > maxlenCell)
                {
                    if (e.ColumnIndex == 2)
                        cells[2].Value = minlenCell = 0.0;
                    else
                        cells[3].Value = maxlenCell= 99999.0;
                }
            }
            catch (System.Exception exp)
            {
                // Any error here is only logged with the eAssert level. No message box is shown,
                // and the edited value stays in the grid.
                ErrorManager.Error(exp, ErrorManager.eAssert);
            }
        }

        private void DataGridViewForTubeLength_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                var dgv = sender as DataGridView;
                // Only empty cells get defaults: bore 0 to 9999 and length 100 to 3000, so a new
                // row starts with each minimum below its maximum.
                if (dgv.CurrentRow != null)
                {
                    DataGridViewCellCollection cells = dgv.CurrentRow.Cells;
                    if (cells[0].Value == null)
                        cells[0].Value = 0;
                    if (cells[1].Value == null)
                        cells[1].Value = 9999;
                    if (cells[2].Value == null)
                        cells[2].Value = 100;
                    if (cells[3].Value == null)
                        cells[3].Value = 3000;
                }
            }
            catch (System.Exception exp)
            {
                // This uses the same logging as the CellValueChanged handler, so a failure leaves
                // the row without its defaults.
                ErrorManager.Error(exp, ErrorManager.eAssert);
            }
        }
    }
}
