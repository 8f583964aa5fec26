using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Pelretec.Layout.Propertys.Converters
{
    /// <summary>
    /// 表格模板属性的下拉控件：选择模板或编辑模板，选中后关闭下拉。
    /// </summary>
    class TableTemplateEditControl : UserControl
    {
        /// <summary>
        /// The Result values follow the list order: item 0 is eSelectTemplate and item 1 is
        /// eEidtTemplate.
        /// </summary>
        public enum Result
        {
            eNone,
            eSelectTemplate,
            eEidtTemplate,
        }

        private IWindowsFormsEditorService m_edSvc;
        private Result m_result = Result.eNone;
        private ListBox m_listBox;

        public Result SelectedResult
        {
            get { return m_result; }
        }

        public TableTemplateEditControl()
        {
            m_listBox = new ListBox();
            m_listBox.Dock = DockStyle.Fill;
            m_listBox.Items.Add("选择模板...");
            m_listBox.Items.Add("编辑模板...");
            m_listBox.Click += new EventHandler(m_listBox_Click);
            this.Controls.Add(m_listBox);
            // Tall enough for exactly the two items, plus 4 pixels for the border. A third item
            // would need a taller control or it scrolls out of view.
            this.Height = m_listBox.ItemHeight * 2 + 4;
        }

        /// <summary>
        /// 每次下拉前调用：清掉上次的选择。
        /// </summary>
        public void Initialize(string strPath, IWindowsFormsEditorService edSvc)
        {
            m_edSvc = edSvc;
            m_result = Result.eNone;
            // Clearing the selection makes a click that selects no item give eNone, not the choice
            // from the last drop-down.
            m_listBox.SelectedIndex = -1;
        }

        private void m_listBox_Click(object sender, EventArgs e)
        {
            if (m_listBox.SelectedIndex == 0)
            {
                m_result = Result.eSelectTemplate;
            }
            else if (m_listBox.SelectedIndex == 1)
            {
                m_result = Result.eEidtTemplate;
            }
            // The drop-down closes on any click, even one that chose nothing. m_edSvc stays null
            // until Initialize is called.
            if (m_edSvc != null)
            {
                m_edSvc.CloseDropDown();
            }
        }
    }
}
