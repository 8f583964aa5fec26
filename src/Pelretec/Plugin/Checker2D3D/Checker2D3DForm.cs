/*
 * Lets the user pick a table file and a mapping file, then on 校验 loads that mapping (or the one
 * from settings), trims it, reads the table with the mapping's index name and lists what Check
 * reports against the active project. Check walks the data rows, looks each row's element up in
 * the project, and for every mapper evaluates the model side in the element's context and the
 * table side with no context, comparing the two with IsSame. A failure is logged and shown; the
 * list, cleared first, then stays empty, since Check hands back its results only once it has
 * finished.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Pelretec.FrameWork;
using RalriNo;

namespace Pelretec.Plugin.Checker2D3D
{
    /// <summary>
    /// 二维三维校验: compares the rows of a drawing's table (an Excel sheet, ExcelData) with the
    /// model through a mapping (MapperConfig). Each data row names its element by the 标识
    /// expression and its type by the 类型 expression; each Mapper pairs an expression evaluated on
    /// that element (Pdms) with one filled from the row's cells (Excel). Rows whose element is not
    /// in the model, and values that differ, are listed.
    /// </summary>
    public class Checker2D3DForm : Form
    {
        private Label m_labelExcel;
        private TextBox m_tBoxExcel;
        private Button m_btnExcel;
        private Label m_labelConfig;
        private TextBox m_tBoxConfig;
        private Button m_btnConfig;
        private ListView m_listResult;
        private Button m_btnCheck;
        private Button m_btnClose;

        public Checker2D3DForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_labelExcel = new Label();
            this.m_tBoxExcel = new TextBox();
            this.m_btnExcel = new Button();
            this.m_labelConfig = new Label();
            this.m_tBoxConfig = new TextBox();
            this.m_btnConfig = new Button();
            this.m_listResult = new ListView();
            this.m_btnCheck = new Button();
            this.m_btnClose = new Button();
            this.SuspendLayout();
            this.m_labelExcel.AutoSize = true;
            this.m_labelExcel.Location = new System.Drawing.Point(12, 15);
            this.m_labelExcel.Text = "图纸表格:";
            this.m_tBoxExcel.Location = new System.Drawing.Point(90, 12);
            this.m_tBoxExcel.Size = new System.Drawing.Size(420, 21);
            this.m_tBoxExcel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_btnExcel.Location = new System.Drawing.Point(516, 11);
            this.m_btnExcel.Size = new System.Drawing.Size(32, 23);
            this.m_btnExcel.Text = "...";
            this.m_btnExcel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_btnExcel.Click += new EventHandler(this.m_btnExcel_Click);
            this.m_labelConfig.AutoSize = true;
            this.m_labelConfig.Location = new System.Drawing.Point(12, 44);
            this.m_labelConfig.Text = "映射配置:";
            this.m_tBoxConfig.Location = new System.Drawing.Point(90, 41);
            this.m_tBoxConfig.Size = new System.Drawing.Size(420, 21);
            this.m_tBoxConfig.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_btnConfig.Location = new System.Drawing.Point(516, 40);
            this.m_btnConfig.Size = new System.Drawing.Size(32, 23);
            this.m_btnConfig.Text = "...";
            this.m_btnConfig.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_btnConfig.Click += new EventHandler(this.m_btnConfig_Click);
            this.m_listResult.Location = new System.Drawing.Point(12, 72);
            this.m_listResult.Size = new System.Drawing.Size(536, 300);
            this.m_listResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_listResult.View = System.Windows.Forms.View.Details;
            this.m_listResult.FullRowSelect = true;
            this.m_listResult.Columns.Add("行", 40);
            this.m_listResult.Columns.Add("标识", 100);
            this.m_listResult.Columns.Add("属性", 120);
            this.m_listResult.Columns.Add("模型", 130);
            this.m_listResult.Columns.Add("图纸", 130);
            this.m_btnCheck.Location = new System.Drawing.Point(392, 382);
            this.m_btnCheck.Size = new System.Drawing.Size(75, 23);
            this.m_btnCheck.Text = "校验(&K)";
            this.m_btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnCheck.Click += new EventHandler(this.m_btnCheck_Click);
            this.m_btnClose.Location = new System.Drawing.Point(473, 382);
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.Text = "关闭(&C)";
            this.m_btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnClose.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.m_btnCheck;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(560, 417);
            this.Controls.Add(this.m_labelExcel);
            this.Controls.Add(this.m_tBoxExcel);
            this.Controls.Add(this.m_btnExcel);
            this.Controls.Add(this.m_labelConfig);
            this.Controls.Add(this.m_tBoxConfig);
            this.Controls.Add(this.m_btnConfig);
            this.Controls.Add(this.m_listResult);
            this.Controls.Add(this.m_btnCheck);
            this.Controls.Add(this.m_btnClose);
            this.Name = "Checker2D3DForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "二维三维校验";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void m_btnExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Excel(*.xls)|*.xls";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_tBoxExcel.Text = dlg.FileName;
            }
        }

        private void m_btnConfig_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "XML(*.xml)|*.xml";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_tBoxConfig.Text = dlg.FileName;
            }
        }

        private void m_btnCheck_Click(object sender, EventArgs e)
        {
            m_listResult.Items.Clear();
            try
            {
                // With no file named, the mapping is the one kept in the settings (MapperConfig.xml).
                MapperConfig config = (m_tBoxConfig.Text.Trim().Length == 0 ? SerializeConfig.LoadXml(typeof(MapperConfig))
                    : SerializeConfig.LoadXml(typeof(MapperConfig), m_tBoxConfig.Text)) as MapperConfig;
                config.Trim();
                ExcelData data = new ExcelData(m_tBoxExcel.Text, config.IndexName);
                foreach (string[] difference in Check(data, config, Pelretec.FrameWork.Application.Instance().ActiveProject))
                {
                    m_listResult.Items.Add(new ListViewItem(difference));
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(this, ex.Message, this.Text);
            }
        }

        /// <summary>
        /// The differences of the table's data rows from the project's model: row (as numbered in
        /// the sheet, whose first row holds the column names), element, expression, model value,
        /// table value. The config must be trimmed (MapperConfig.Trim), as ExcelData compares names.
        /// </summary>
        public static List<string[]> Check(ExcelData data, MapperConfig config, Project project)
        {
            List<string[]> differences = new List<string[]>();
            // Rows run from data.StartRow up to but not including data.Count; a row whose 标识 comes
            // out blank is skipped without any report.
            for (int nRow = data.StartRow; nRow < data.Count; nRow++)
            {
                string strName = data.GetExpressValue(config.标识, nRow).Trim();
                if (strName.Length == 0)
                {
                    continue;
                }
                // For example, the data row at index 0 is reported as "2".
                string strRow = (nRow + 2).ToString();
                string strType = data.GetExpressValue(config.类型, nRow).Trim();
                NodeObject node = project.Get(strName);
                // The type is compared only when the 类型 expression yields text. A missing element
                // or a wrong type gives one row, with the expected type under 属性, and that row's
                // mappers are not tried.
                if (node == null || (strType.Length > 0 && node.Type != strType))
                {
                    differences.Add(new string[] { strRow, strName, strType, "模型中不存在", "" });
                    continue;
                }
                foreach (Mapper mapper in config.List)
                {
                    string strModel = Evaluate(mapper.Pdms, node.GetContext());
                    // The cell text is evaluated again without a context, so a cell holding an
                    // expression is compared by its value, while plain text comes back unchanged.
                    string strExcel = Evaluate(data.GetExpressValue(mapper.Excel, nRow), null);
                    if (!IsSame(strModel, strExcel))
                    {
                        differences.Add(new string[] { strRow, strName, mapper.Pdms, strModel, strExcel });
                    }
                }
            }
            return differences;
        }

        /// <summary>
        /// An expression's value as text; text that is no expression stands for itself.
        /// </summary>
        private static string Evaluate(string strExpression, ContextHandleStrategy context)
        {
            try
            {
                // Without a context the expression is parsed on its own; with one, its names are
                // resolved through the element's context.
                Variant value = context == null ? ExpParser.ParseExp(strExpression) : ExpParser.ParseExp(strExpression, context);
                return value.ToString();
            }
            catch (Exception)
            {
                // Any parse or evaluation failure returns the input, so plain text such as a name
                // compares as itself.
                return strExpression;
            }
        }

        /// <summary>
        /// Numbers are the same to 1e-6 of their size; text is the same but for letter case and
        /// surrounding blanks.
        /// </summary>
        private static bool IsSame(string strModel, string strExcel)
        {
            double dModel, dExcel;
            if (double.TryParse(strModel, NumberStyles.Float, CultureInfo.InvariantCulture, out dModel)
                && double.TryParse(strExcel, NumberStyles.Float, CultureInfo.InvariantCulture, out dExcel))
            {
                // The tolerance scales with the model value but is never below 1e-6. Model 100 and
                // table 100.00005 differ by 5e-5, which is within 1e-4, so they match; model 0 and
                // table 0.000002 differ by 2e-6, which is over 1e-6, so they do not.
                return Math.Abs(dModel - dExcel) <= 1e-6 * Math.Max(1.0, Math.Abs(dModel));
            }
            // Reached when either side fails to parse as an invariant-culture number. For example
            // "1,5" against "1.5" is compared as text and differs.
            return string.Equals(strModel.Trim(), strExcel.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
