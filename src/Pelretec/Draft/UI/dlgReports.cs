/*
 * A small tool window that builds a report for the active node. The path box starts at
 * DraftConfig's default report spec, and the browse button can replace it. The report button loads
 * the spec with ReportsConfig.LoadFrom and sends the node and the spec with the DRAFT.AutoReport
 * message. Closing only hides the window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.Draft.Specification;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Draft.UI
{
    /// <summary>
    /// 报表生成对话框：选择报表规则文件，对当前选中的节点生成报表(发送DRAFT.AutoReport)
    /// </summary>
    public class dlgReports : Form
    {
        private Label m_lblSpec;
        private TextBox m_tBoxSpecPath;
        private Button m_btnBrowse;
        private Button m_btnReport;
        private Button m_btnClose;

        public dlgReports()
        {
            InitializeComponent();
            // Set after InitializeComponent, which creates the text box.
            m_tBoxSpecPath.Text = DraftConfig.Instance.DefaultReportSpecPath;
        }

        private void InitializeComponent()
        {
            this.m_lblSpec = new Label();
            this.m_tBoxSpecPath = new TextBox();
            this.m_btnBrowse = new Button();
            this.m_btnReport = new Button();
            this.m_btnClose = new Button();
            this.SuspendLayout();

            this.m_lblSpec.Text = "报表规则：";
            this.m_lblSpec.Location = new System.Drawing.Point(12, 15);
            this.m_lblSpec.AutoSize = true;

            this.m_tBoxSpecPath.Location = new System.Drawing.Point(80, 12);
            this.m_tBoxSpecPath.Size = new System.Drawing.Size(260, 21);

            this.m_btnBrowse.Text = "...";
            this.m_btnBrowse.Location = new System.Drawing.Point(346, 11);
            this.m_btnBrowse.Size = new System.Drawing.Size(30, 23);
            this.m_btnBrowse.Click += new EventHandler(this.m_btnBrowse_Click);

            this.m_btnReport.Text = "生成报表";
            this.m_btnReport.Location = new System.Drawing.Point(200, 45);
            this.m_btnReport.Size = new System.Drawing.Size(85, 23);
            this.m_btnReport.Click += new EventHandler(this.m_btnReport_Click);

            this.m_btnClose.Text = "关闭";
            this.m_btnClose.Location = new System.Drawing.Point(291, 45);
            this.m_btnClose.Size = new System.Drawing.Size(85, 23);
            this.m_btnClose.Click += new EventHandler(this.m_btnClose_Click);

            this.ClientSize = new System.Drawing.Size(390, 80);
            this.Controls.Add(this.m_lblSpec);
            this.Controls.Add(this.m_tBoxSpecPath);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_btnReport);
            this.Controls.Add(this.m_btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.Text = "Pelretec·报表";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "报表规则(*.xml)|*.xml|所有文件(*.*)|*.*";
            // A cancelled dialog leaves the path unchanged.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_tBoxSpecPath.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// 对当前选中节点按所选规则生成报表；未选节点或规则无法读取时提示
        /// </summary>
        private void m_btnReport_Click(object sender, EventArgs e)
        {
            NodeObject node = Application.Instance().ActiveObject;
            // A node with no id, or with a full id of 0, counts as no selection.
            if (node == null || node.Id == null || node.Id.FullId == 0)
            {
                MessageBox.Show(this, "请先选择要统计的节点！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The box is read at click time, so a typed path works without browsing; a null config
            // means the spec could not be read.
            ReportsConfig config = ReportsConfig.LoadFrom(m_tBoxSpecPath.Text);
            if (config == null)
            {
                MessageBox.Show(this, "读取报表规则失败：" + m_tBoxSpecPath.Text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            List<NodeObject> nodeList = new List<NodeObject>();
            nodeList.Add(node);
            Message msg = new Message("DRAFT.AutoReport");
            // The message gets a one-node list and then the config, in that order.
            msg.AddParam(nodeList).AddParam(config).Invoke();
        }

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            // Hiding keeps the form and its typed path, so it can be shown again with the same
            // path.
            this.Hide();
        }
    }
}
