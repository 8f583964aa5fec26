/*
 * Dialog that lists spec items, one row each and in list order, showing type, name and
 * description, and starts with a preferred or first row selected. OK sets DialogResult only when a
 * row is selected, and a double-click goes through the same check. A caller that gets OK can
 * therefore use SelectedIndices[0] as an index into the list it passed in.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.CommandUI;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// 管件选择对话框: lists the candidate spec items (类型, 名称, 描述) in the order given, under a
    /// line telling the bore, type and spec; the caller reads the chosen row from
    /// ListView.SelectedIndices after OK.
    /// </summary>
    public class SpcoSelectForm : PelretecBaseForm
    {
        private Label m_lblInfo;
        private ListView m_lsvSpco;
        private ColumnHeader m_colSType;
        private ColumnHeader m_colName;
        private ColumnHeader m_colDesc;
        private Button m_btnOK;
        private Button m_btnCancel;

        public SpcoSelectForm(IList<Spco> lstSpco, string strInfo)
            : this(lstSpco, null, strInfo, false)
        {
        }

        /// <summary>
        /// curSpco, when in the list, is selected at the start; bMultiSelect lets several rows be
        /// chosen.
        /// </summary>
        public SpcoSelectForm(IList<Spco> lstSpco, Spco curSpco, string strInfo, bool bMultiSelect)
        {
            InitializeComponent();
            m_lblInfo.Text = strInfo;
            m_lsvSpco.MultiSelect = bMultiSelect;
            foreach (Spco spco in lstSpco)
            {
                ListViewItem item = new ListViewItem(spco.GetSType());
                item.SubItems.Add(spco.Name);
                item.SubItems.Add(spco.GetSdteRtext());
                m_lsvSpco.Items.Add(item);
            }
            // IndexOf gives -1 when curSpco is not in the list, and that falls back to row 0; e.g.
            // with three items and no match, the first is selected.
            int index = curSpco == null ? 0 : lstSpco.IndexOf(curSpco);
            // An empty list leaves nothing selected, so OK only shows the warning.
            if (m_lsvSpco.Items.Count > 0)
            {
                m_lsvSpco.Items[index < 0 ? 0 : index].Selected = true;
            }
        }

        public ListView ListView
        {
            get
            {
                return m_lsvSpco;
            }
        }

        private void m_btnOK_Click(object sender, System.EventArgs e)
        {
            if (m_lsvSpco.SelectedIndices.Count == 0)
            {
                MessageBox.Show("请选择一个管件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The OK button has no DialogResult of its own, so setting it here is what ends the
            // modal dialog; with no selection the dialog stays open.
            DialogResult = DialogResult.OK;
        }

        private void m_lsvSpco_DoubleClick(object sender, System.EventArgs e)
        {
            m_btnOK_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.m_lblInfo = new Label();
            this.m_lsvSpco = new ListView();
            this.m_colSType = new ColumnHeader();
            this.m_colName = new ColumnHeader();
            this.m_colDesc = new ColumnHeader();
            this.m_btnOK = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            // 
            // m_lblInfo
            // 
            this.m_lblInfo.AutoSize = true;
            this.m_lblInfo.Location = new Point(12, 9);
            // 
            // m_lsvSpco
            // 
            this.m_lsvSpco.Columns.AddRange(new ColumnHeader[] { this.m_colSType, this.m_colName, this.m_colDesc });
            this.m_lsvSpco.FullRowSelect = true;
            this.m_lsvSpco.HideSelection = false;
            this.m_lsvSpco.Location = new Point(12, 30);
            this.m_lsvSpco.Size = new Size(460, 200);
            this.m_lsvSpco.View = View.Details;
            this.m_lsvSpco.DoubleClick += new System.EventHandler(this.m_lsvSpco_DoubleClick);
            this.m_colSType.Text = "类型";
            this.m_colSType.Width = 80;
            this.m_colName.Text = "名称";
            this.m_colName.Width = 150;
            this.m_colDesc.Text = "描述";
            this.m_colDesc.Width = 220;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new Point(316, 238);
            this.m_btnOK.Size = new Size(75, 23);
            this.m_btnOK.Text = "确定";
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Location = new Point(397, 238);
            this.m_btnCancel.Size = new Size(75, 23);
            this.m_btnCancel.Text = "取消";
            // 
            // SpcoSelectForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new Size(484, 271);
            this.Controls.Add(this.m_lblInfo);
            this.Controls.Add(this.m_lsvSpco);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择管件";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
