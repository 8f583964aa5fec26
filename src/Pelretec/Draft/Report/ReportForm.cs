/*
 * Loads the rule file named by DraftConfig when the form opens, and again whenever the rules
 * dialog closes. Generating uses the list's selected format and the nodes selected at click time.
 * CreateReport is static and needs no form: it turns the data service's rows into XML and saves
 * the file. Errors during generation are logged and shown to the user, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Pelretec.Draft.Specification;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using RalriNo;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 新报表: lists the report formats of the default new-report rule file
    /// (DraftConfig.DefaultNewReportSpec), edits the rules (ModifyNewReportSpecForm) and makes the
    /// chosen format's report of the nodes selected in the active module. The report is written
    /// as XML data, root element the format's name, its total columns as single elements and one
    /// item element a row, the form the format's workbook maps (ExcelXmlFileEditor.Modify), to the
    /// config's folder as "name.xml".
    /// </summary>
    public class ReportForm : Form
    {
        private ListBox listBox_Formats;
        private Button button_Create;
        private Button button_Rules;
        private Button button_Close;
        private ReportConfig m_Config;

        public ReportForm()
        {
            InitializeComponent();
            LoadConfig();
        }

        private void LoadConfig()
        {
            // The list is cleared first, so a reload after editing the rules does not add the same
            // formats twice. If loading fails, the list stays empty and m_Config is null.
            listBox_Formats.Items.Clear();
            string strPath = DraftConfig.Instance.DefaultNewReportSpec;
            // An unset or missing path gives null without any read. The as-cast also gives null if
            // the file holds another type.
            m_Config = string.IsNullOrEmpty(strPath) || !File.Exists(PathConvert.GetFullpath(strPath)) ? null
                : SerializeConfig.LoadXml(typeof(ReportConfig), PathConvert.GetFullpath(strPath)) as ReportConfig;
            if (m_Config == null)
            {
                return;
            }
            foreach (ReportFormat format in m_Config.ReportFormats)
            {
                listBox_Formats.Items.Add(format);
            }
            // DefaultSelect is applied only when it is a valid index. With three formats, 2
            // selects the third one, while -1 or 5 leaves nothing selected.
            if (m_Config.DefaultSelect >= 0 && m_Config.DefaultSelect < listBox_Formats.Items.Count)
            {
                listBox_Formats.SelectedIndex = m_Config.DefaultSelect;
            }
        }

        private void button_Rules_Click(object sender, EventArgs e)
        {
            ModifyNewReportSpecForm form = new ModifyNewReportSpecForm();
            form.ShowDialog(this);
            // The list is reloaded whatever the dialog returned, because the rules file may have
            // been saved.
            LoadConfig();
        }

        private void button_Create_Click(object sender, EventArgs e)
        {
            ReportFormat format = listBox_Formats.SelectedItem as ReportFormat;
            if (format == null)
            {
                MessageBox.Show(this, "请选择报表格式！", Text);
                return;
            }
            // The selection is read at click time, so changing it between clicks changes the
            // report.
            SelectSet nodes = Application.Instance().ActiveProject.ActiveModule.SelectNodes;
            try
            {
                string strFile = CreateReport(m_Config, format, nodes);
                MessageBox.Show(this, "报表已生成：" + strFile, Text);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(this, "生成报表失败：" + ex.Message, Text);
            }
        }

        /// <summary>
        /// Writes the report of the format over the nodes and gives the file's path.
        /// </summary>
        public static string CreateReport(ReportConfig config, ReportFormat format, IEnumerable<NodeObject> nodes)
        {
            List<List<Variant>> datas;
            List<Variant> globalDatas;
            // An empty second node list is passed to the service. The service fills datas with one
            // value list per row and globalDatas with the format's total values.
            new ReportDataService(format).Create(nodes, new List<NodeObject>(), out datas, out globalDatas);

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(format.Name);
            doc.AppendChild(root);
            List<string> globalNames = format.GetGlobalNames();
            // Names and values are paired by index, and the shorter list decides the count: three
            // names with two values write only the first two elements.
            for (int i = 0; i < globalNames.Count && i < globalDatas.Count; i++)
            {
                root.AppendChild(doc.CreateElement(globalNames[i])).InnerText = globalDatas[i].ToString();
            }
            List<string> columnNames = format.GetColumnNames();
            foreach (List<Variant> row in datas)
            {
                XmlElement item = doc.CreateElement(format.ItemName);
                // Each row is paired the same way, so a row with fewer values than columns simply
                // leaves out the trailing elements.
                for (int i = 0; i < columnNames.Count && i < row.Count; i++)
                {
                    item.AppendChild(doc.CreateElement(columnNames[i])).InnerText = row[i].ToString();
                }
                root.AppendChild(item);
            }
            // CreateDirectory does nothing if the folder already exists. The file is named after
            // the format, so generating the same format again overwrites the previous report.
            string strFolder = config.RealFolder;
            Directory.CreateDirectory(strFolder);
            string strFile = Path.Combine(strFolder, format.Name + ".xml");
            doc.Save(strFile);
            return strFile;
        }

        private void InitializeComponent()
        {
            this.listBox_Formats = new ListBox();
            this.button_Create = new Button();
            this.button_Rules = new Button();
            this.button_Close = new Button();
            this.SuspendLayout();
            this.listBox_Formats.Location = new System.Drawing.Point(12, 12);
            this.listBox_Formats.Size = new System.Drawing.Size(260, 184);
            this.listBox_Formats.TabIndex = 0;
            this.button_Create.Location = new System.Drawing.Point(12, 206);
            this.button_Create.Size = new System.Drawing.Size(80, 23);
            this.button_Create.TabIndex = 1;
            this.button_Create.Text = "生成报表";
            this.button_Create.Click += new EventHandler(this.button_Create_Click);
            this.button_Rules.Location = new System.Drawing.Point(102, 206);
            this.button_Rules.Size = new System.Drawing.Size(80, 23);
            this.button_Rules.TabIndex = 2;
            this.button_Rules.Text = "报表规则";
            this.button_Rules.Click += new EventHandler(this.button_Rules_Click);
            this.button_Close.DialogResult = DialogResult.Cancel;
            this.button_Close.Location = new System.Drawing.Point(192, 206);
            this.button_Close.Size = new System.Drawing.Size(80, 23);
            this.button_Close.TabIndex = 3;
            this.button_Close.Text = "关闭";
            this.button_Close.Click += delegate { Close(); };
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(284, 241);
            this.Controls.AddRange(new Control[] { this.listBox_Formats, this.button_Create, this.button_Rules, this.button_Close });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Pelretec·新报表";
            this.ResumeLayout(false);
        }
    }
}
