/*
 * Edits a ReportsConfig in a PropertyGrid. Setting ConfigPath loads the rules from that file and
 * binds them to the grid, and the grid edits that object in place. OK saves the same object back
 * to the same path and closes with DialogResult.OK; Cancel closes without writing anything.
 * ConfigPath has to be set before the dialog is shown: until then m_config is null, the grid is
 * empty and OK saves nothing. OpenWithExcel is a separate static helper that opens a template file
 * in a visible Excel window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelretec.Draft.Specification;
using ExcelInterop = global::Microsoft.Office.Interop.Excel;

namespace Pelretec.Draft.DraftModifySpec.TableReports
{
    /// <summary>
    /// 报表规则(ReportsConfig)的编辑窗体：读入 ConfigPath 的规则，在属性表中修改，确定时写回该文件。
    /// </summary>
    public class dlgReportsConfig : Form
    {
        private PropertyGrid m_propertyGrid;
        private Button m_btnOK;
        private Button m_btnCancel;
        private string m_strConfigPath;
        private ReportsConfig m_config;

        public dlgReportsConfig()
        {
            // The size is set first: the anchored controls keep their distances to its edges.
            this.ClientSize = new Size(432, 448);
            // Anchored on all four sides, the grid takes the space above the buttons and grows
            // with the form.
            m_propertyGrid = new PropertyGrid();
            m_propertyGrid.Location = new Point(8, 8);
            m_propertyGrid.Size = new Size(416, 400);
            m_propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_btnOK = new Button();
            m_btnOK.Text = "确定";
            // The default button width is 75, so OK ends at 343 and Cancel starts 6 pixels later
            // at 349. Cancel then ends at 424, leaving the same 8-pixel margin as the grid.
            m_btnOK.Location = new Point(268, 416);
            m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_btnOK.Click += new EventHandler(m_btnOK_Click);
            m_btnCancel = new Button();
            m_btnCancel.Text = "取消";
            m_btnCancel.Location = new Point(349, 416);
            m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_btnCancel.Click += new EventHandler(m_btnCancel_Click);

            this.Controls.Add(m_propertyGrid);
            this.Controls.Add(m_btnOK);
            this.Controls.Add(m_btnCancel);
            // Enter runs the OK handler, and so the save. Esc runs the Cancel handler.
            this.AcceptButton = m_btnOK;
            this.CancelButton = m_btnCancel;
            this.Text = "报表规则";
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// 设置时读入该文件的规则；读不出时(LoadFrom 已报错)规则为空，确定时不写。
        /// </summary>
        public string ConfigPath
        {
            get { return m_strConfigPath; }
            set
            {
                m_strConfigPath = value;
                // The grid works on this instance directly and no copy is kept. Cancel leaves the
                // file unchanged only because nothing is written.
                m_config = ReportsConfig.LoadFrom(value);
                m_propertyGrid.SelectedObject = m_config;
                // Only the last path segment is shown: a path ending in reports.xml gives the
                // title "报表规则 - reports.xml".
                this.Text = "报表规则 - " + Path.GetFileName(value);
            }
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            if (m_config != null)
            {
                // The rules are written back to the path they were read from.
                ReportsConfig.SaveAs(m_config, m_strConfigPath);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 用Excel打开表格模板(Excel XML)供用户编辑；打开了即返回 true。
        /// </summary>
        public static bool OpenWithExcel(string strPath)
        {
            if (!File.Exists(strPath))
            {
                MessageBox.Show("找不到表格模板文件" + strPath, "编辑表格模板", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Excel is made visible and handed over to the user, so it stays open after this
            // method returns. The template is opened through OpenXML.
            ExcelInterop.Application excel = new ExcelInterop.ApplicationClass();
            excel.Visible = true;
            excel.UserControl = true;
            excel.Workbooks.OpenXML(strPath, 1, System.Reflection.Missing.Value);
            return true;
        }
    }
}
