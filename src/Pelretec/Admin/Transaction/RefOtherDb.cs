/*
 * A dialog for pulling another project's databases into the current one. It offers the other
 * projects of the same type and lists the chosen project's own databases, read from its Admin.mdb.
 * On confirm it appends clones of the selected rows to the current project's database list, each
 * tagged with the source project's name, then calls AdminManager.Instance.Update and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.Admin.Transaction
{
    /// <summary>
    /// 外部引用: adds a database of another project to this one. The database stays in its own
    /// project (its file is not copied); IncludeProjInfo names that project.
    /// </summary>
    public class RefOtherDb : Form
    {
        private Label label1;
        private ComboBox comboBox_project;
        private ListView listView_db;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button button_ok;
        private Button button_cancel;

        /// <summary>
        /// Databases shown in listView_db, kept in the same order as its rows, so a selected row
        /// index is also an index into this list; refilled whenever the project selection changes.
        /// </summary>
        private List<DB> m_listOtherDb = new List<DB>();

        public RefOtherDb()
        {
            InitializeComponent();
            PelretecProject curPrj = AdminManager.Instance.CurrentPrj;
            // Only projects of the same type whose name differs from the current project's are
            // offered, so a project cannot reference its own databases.
            foreach (ProjectInfo info in Application.Instance().QueryProjectInfo(ProjectType.ePelretecType))
            {
                if (info.Name != curPrj.Name)
                {
                    comboBox_project.Items.Add(info.Name);
                }
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.comboBox_project = new ComboBox();
            this.listView_db = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.button_ok = new Button();
            this.button_cancel = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 15);
            this.label1.Size = new Size(40, 18);
            this.label1.Text = "工程";
            this.comboBox_project.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_project.Location = new Point(58, 12);
            this.comboBox_project.Name = "comboBox_project";
            this.comboBox_project.Size = new Size(200, 20);
            this.comboBox_project.TabIndex = 0;
            this.comboBox_project.SelectedIndexChanged += new EventHandler(this.comboBox_project_SelectedIndexChanged);
            this.columnHeader1.Text = "数据库名";
            this.columnHeader1.Width = 90;
            this.columnHeader2.Text = "类型";
            this.columnHeader2.Width = 70;
            this.columnHeader3.Text = "编号";
            this.columnHeader3.Width = 60;
            this.listView_db.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.listView_db.FullRowSelect = true;
            this.listView_db.GridLines = true;
            this.listView_db.Location = new Point(12, 40);
            this.listView_db.Name = "listView_db";
            this.listView_db.Size = new Size(246, 160);
            this.listView_db.TabIndex = 1;
            this.listView_db.View = View.Details;
            this.button_ok.Location = new Point(102, 208);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "引用";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(183, 208);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "关闭";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new Size(270, 243);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_project);
            this.Controls.Add(this.listView_db);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RefOtherDb";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "引用其他工程的数据库";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lists the chosen project's own databases (those it does not itself reference).
        /// </summary>
        private void comboBox_project_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows and m_listOtherDb are cleared together so their indexes stay aligned for
            // button_ok_Click.
            listView_db.Items.Clear();
            m_listOtherDb.Clear();
            string strProject = comboBox_project.SelectedItem as string;
            foreach (ProjectInfo info in Application.Instance().QueryProjectInfo(ProjectType.ePelretecType))
            {
                if (info.Name != strProject)
                {
                    continue;
                }
                // The chosen project's admin data is read from Admin.mdb in its folder; if that
                // does not yield an AdminObjectManager, a message is shown and the list stays
                // empty.
                AdminObjectManager admin = SerializeConfig.Load(info.Path + @"\Admin.mdb") as AdminObjectManager;
                if (admin == null)
                {
                    MessageBox.Show(this, "该工程的Admin信息丢失.");
                    return;
                }
                foreach (DB db in admin.DbList)
                {
                    // Only databases whose IncludeProjInfo is "0" are listed; ones the chosen
                    // project itself takes from elsewhere are skipped.
                    if (db.IncludeProjInfo != "0")
                    {
                        continue;
                    }
                    m_listOtherDb.Add(db);
                    ListViewItem item = new ListViewItem(db.Name);
                    item.SubItems.Add(Module.GetChineseName(db.DbType));
                    item.SubItems.Add(db.Number.ToString());
                    listView_db.Items.Add(item);
                }
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            AdminMainForm mainForm = Owner as AdminMainForm;
            IList<DB> listDB = AdminManager.Instance.CurrentPrj.AdminAccessor.DbList;
            try
            {
                foreach (int index in listView_db.SelectedIndices)
                {
                    // A clone is added, so the other project's DB object is left as it was; the
                    // clone records the source project's name in IncludeProjInfo.
                    DB refDb = m_listOtherDb[index].Clone();
                    refDb.IncludeProjInfo = comboBox_project.SelectedItem as string;
                    // A clone refused by CheckDbNumber ends the loop without Update or Close;
                    // clones already added in this pass stay in the list.
                    if (!mainForm.CheckDbNumber(refDb))
                    {
                        return;
                    }
                    listDB.Add(refDb);
                }
                AdminManager.Instance.Update();
                Close();
            }
            catch (Exception ee)
            {
                Pelretec.ErrorManager.Error(ee);
                MessageBox.Show(this, "引用数据库失败");
            }
        }
    }
}
