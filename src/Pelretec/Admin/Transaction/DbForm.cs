/*
 * A dialog with two modes. The create constructor suggests the next free number and the first
 * module. The edit constructor fills in the fields and locks everything but the description. In
 * edit mode, OK saves only the description through AdminManager.Update. In create mode, OK builds
 * a DB, checks its name and number with the owner AdminMainForm, creates its file, adds it to the
 * list and saves. Any exception is logged and shown, and the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.Admin.Transaction
{
    /// <summary>
    /// 数据库: makes a new database of the project (its entry and its file), or changes the
    /// description of one. Name, number and module of an existing database stay as they are,
    /// since its file and its objects' ids depend on them.
    /// </summary>
    public class DbForm : Form
    {
        /// <summary>
        /// Same order as the combo's items, so a combo index maps straight to a module string in
        /// both directions.
        /// </summary>
        private static readonly string[] ms_modules = new string[] { Module.DesignModule, Module.CataModule, Module.DraftModule, Module.LexiconModule };

        private IList<DB> m_listDB;
        private DB m_curDb;

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox textBox_name;
        private NumericUpDown numericUpDown_number;
        private ComboBox comboBox_type;
        private TextBox textBox_desc;
        private Button button_ok;
        private Button button_cancel;

        /// <summary>
        /// 创建数据库
        /// </summary>
        public DbForm(IList<DB> listDB)
        {
            m_listDB = listDB;
            InitializeComponent();
            Text = "创建数据库";
            // The suggestion is one past the highest number in use, and at least 1. For numbers 1
            // and 4 it is 5; for an empty list it is 1.
            int nNumber = 1;
            foreach (DB db in listDB)
            {
                nNumber = Math.Max(nNumber, db.Number + 1);
            }
            // Capped at the spinner's Maximum of 8191, because a larger Value would throw
            // ArgumentOutOfRangeException.
            numericUpDown_number.Value = Math.Min(nNumber, 8191);
            comboBox_type.SelectedIndex = 0;
        }

        /// <summary>
        /// 修改数据库
        /// </summary>
        public DbForm(DB curDb, IList<DB> listDB)
        {
            m_listDB = listDB;
            m_curDb = curDb;
            InitializeComponent();
            Text = "修改数据库";
            textBox_name.Text = curDb.Name;
            numericUpDown_number.Value = curDb.Number;
            // A DbType missing from ms_modules gives -1, which leaves the combo with no selection.
            comboBox_type.SelectedIndex = Array.IndexOf(ms_modules, curDb.DbType);
            textBox_desc.Text = curDb.Description;
            textBox_name.Enabled = numericUpDown_number.Enabled = comboBox_type.Enabled = false;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.textBox_name = new TextBox();
            this.numericUpDown_number = new NumericUpDown();
            this.comboBox_type = new ComboBox();
            this.textBox_desc = new TextBox();
            this.button_ok = new Button();
            this.button_cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_number)).BeginInit();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.label1.Location = new Point(12, 15);
            this.label1.Size = new Size(60, 18);
            this.label1.Text = "名称";
            this.label2.Location = new Point(12, 42);
            this.label2.Size = new Size(60, 18);
            this.label2.Text = "编号";
            this.label3.Location = new Point(12, 69);
            this.label3.Size = new Size(60, 18);
            this.label3.Text = "类型";
            this.label4.Location = new Point(12, 96);
            this.label4.Size = new Size(60, 18);
            this.label4.Text = "描述";
            // 
            // textBox_name
            // 
            this.textBox_name.Location = new Point(78, 12);
            this.textBox_name.Name = "textBox_name";
            this.textBox_name.Size = new Size(170, 21);
            this.textBox_name.TabIndex = 0;
            // 
            // numericUpDown_number
            // 
            this.numericUpDown_number.Location = new Point(78, 39);
            this.numericUpDown_number.Minimum = 1;
            this.numericUpDown_number.Maximum = 8191;
            this.numericUpDown_number.Name = "numericUpDown_number";
            this.numericUpDown_number.Size = new Size(170, 21);
            this.numericUpDown_number.TabIndex = 1;
            // 
            // comboBox_type
            // 
            this.comboBox_type.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (string strModule in ms_modules)
            {
                this.comboBox_type.Items.Add(Module.GetChineseName(strModule));
            }
            this.comboBox_type.Location = new Point(78, 66);
            this.comboBox_type.Name = "comboBox_type";
            this.comboBox_type.Size = new Size(170, 20);
            this.comboBox_type.TabIndex = 2;
            // 
            // textBox_desc
            // 
            this.textBox_desc.Location = new Point(78, 93);
            this.textBox_desc.Name = "textBox_desc";
            this.textBox_desc.Size = new Size(170, 21);
            this.textBox_desc.TabIndex = 3;
            // 
            // button_ok
            // 
            this.button_ok.Location = new Point(92, 126);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 4;
            this.button_ok.Text = "确定";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(173, 126);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 5;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // DbForm
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new Size(262, 161);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_name);
            this.Controls.Add(this.numericUpDown_number);
            this.Controls.Add(this.comboBox_type);
            this.Controls.Add(this.textBox_desc);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DbForm";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_number)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            AdminMainForm mainForm = Owner as AdminMainForm;
            try
            {
                if (m_curDb != null)
                {
                    m_curDb.Description = textBox_desc.Text;
                    AdminManager.Instance.Update();
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                DB db = new DB();
                db.Name = textBox_name.Text;
                db.Number = (int)numericUpDown_number.Value;
                db.DbType = ms_modules[comboBox_type.SelectedIndex];
                db.Description = textBox_desc.Text;
                // "0" marks the database as this project's own, which is what lets
                // AdminManager.DeleteDb delete its file later.
                db.IncludeProjInfo = "0";
                // If a check fails, the handler returns without closing, so the user can correct
                // the input.
                if (!mainForm.CheckName(db.Name, m_listDB, null) || !mainForm.CheckDbNumber(db))
                {
                    return;
                }

                // The file is created first. If CreateDbFile throws, for example because the file
                // already exists, the list and Admin.mdb stay unchanged.
                AdminManager.Instance.CreateDbFile(db);
                m_listDB.Add(db);
                AdminManager.Instance.Update();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ee)
            {
                Pelretec.ErrorManager.Error(ee);
                MessageBox.Show(this, "创建数据库失败: " + ee.Message);
            }
        }
    }
}
