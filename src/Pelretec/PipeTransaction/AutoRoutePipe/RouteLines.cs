/*
 * Lets the user pick one of the automatic routes that AutoRoutePipeTrans computes for a branch and
 * apply it, possibly several times, with undo limited to what this dialog applied. The constructor
 * builds the transaction and fills the list with its routes. OK reads the routes again and applies
 * the selected one, Undo steps back through the module's command manager, and closing the form
 * hides the transaction's Gm display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
using Pelretec.PipeTransaction;
using Pelretec.CommandUI;

namespace Pelretec.PipeTransaction.AutoRoutePipe
{
    public partial class RouteLines : PelretecBaseForm
    {
        private Design.Pipe.Branch m_branch = null;
        private AutoRoutePipeTrans m_trans = null;
        /// <summary>
        /// Counts successful Route calls that have not been undone yet; Undo does nothing at zero,
        /// so it never reverts commands this dialog did not create.
        /// </summary>
        private int m_cmdCount = 0;

        public RouteLines(Design.Pipe.Branch branch)
        {
            InitializeComponent();
            m_branch = branch;
            m_trans = new AutoRoutePipeTrans(m_branch);
            Init();
        }

        private void Init()
        {
            try
            {
                m_listViewRoutes.Columns.Add("路线方案");
                m_listViewRoutes.Columns.Add("路线");
                List<string> SRoute = m_trans.GetRoutes();
                int j = 1;
                foreach(string route in SRoute)
                {
                    ListViewItem lsvItem = new ListViewItem();
                    lsvItem.Text = string.Format("路线{0}", j++);
                    string strRoute = "";
                    // Each character of a route string is one step, and the steps are joined by
                    // arrows: "ABC" is shown as "A—>B—>C".
                    for (int i = 0; i < route.Length - 1; i++)
                    {
                        strRoute = strRoute + route[i] + "—>";
                    }
                    strRoute = strRoute + route[route.Length - 1];
                    lsvItem.SubItems.Add(strRoute);
                    m_listViewRoutes.Items.Add(lsvItem);
                }
                
                m_listViewRoutes.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                // Gm stays visible while the dialog is open; both Button_Close_Click and
                // FormClosing hide it again.
                m_trans.Gm.Show();
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            if (m_listViewRoutes.SelectedIndices.Count == 0)
            {
                MessageBox.Show("请选择一种线路方案！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int index = m_listViewRoutes.SelectedIndices[0];
            if (index < 0)
                return;
            // Rows were added in the order GetRoutes returned them, so the row index picks the
            // matching route as long as GetRoutes returns the same order again.
            List<string> routeStrs = m_trans.GetRoutes();
            if (m_trans.Route(routeStrs[index]))
            {
                m_cmdCount++;
            }
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            m_trans.Gm.Hide();
            this.Close();
        }

        private void RouteLines_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_trans.Gm.Hide();
        }

        private void Button_Undo_Click(object sender, EventArgs e)
        {
            if (m_cmdCount > 0)
            {
                m_branch.GetModule().CommandManager.Undo();
                m_cmdCount--;
            }
        }

    }
}
