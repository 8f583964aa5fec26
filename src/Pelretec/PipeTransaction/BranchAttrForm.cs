using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.Design.Pipe;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// 分支属性对话框: shows the branch dialog's BranchAttParm (design code, schedule, paint spec,
    /// duty, references, temperature, pressure ...) one row a value, and on OK writes the edited
    /// values back to the owning BranchForm's BranchAttr, which a new branch takes on create.
    /// </summary>
    public class BranchAttrForm : PelretecBaseForm
    {
        private Branch m_branch;
        private TableLayoutPanel m_table;
        private Button m_btnOK;
        private Button m_btnCancel;
        /// <summary>
        /// Public instance fields only. m_texts[i] is the text box for m_fields[i].
        /// </summary>
        private FieldInfo[] m_fields = typeof(BranchAttParm).GetFields();
        private TextBox[] m_texts;

        public BranchAttrForm(Branch branch)
        {
            m_branch = branch;
            InitializeComponent();
            Text = branch == null || branch.Name == null ? "分支属性" : "分支属性 - " + branch.Name;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The values come from the owner form. If the owner is not a BranchForm, every box
            // stays empty.
            BranchForm owner = Owner as BranchForm;
            if (owner == null)
            {
                return;
            }
            object parm = owner.BranchAttr;
            for (int i = 0; i < m_fields.Length; i++)
            {
                object value = m_fields[i].GetValue(parm);
                m_texts[i].Text = value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            BranchForm owner = Owner as BranchForm;
            if (owner == null)
            {
                Close();
                return;
            }
            // The struct is boxed once so that every FieldInfo.SetValue below changes this same
            // copy. Setting fields on an unboxed struct would only change temporary copies.
            object parm = owner.BranchAttr;
            for (int i = 0; i < m_fields.Length; i++)
            {
                string strText = m_texts[i].Text.Trim();
                Type type = m_fields[i].FieldType;
                try
                {
                    object value;
                    if (type == typeof(ObjectId))
                    {
                        // Empty text stores null for a reference or a string.
                        value = strText == "" ? null : new ObjectId(strText);
                    }
                    else if (type == typeof(string))
                    {
                        value = strText == "" ? null : strText;
                    }
                    else
                    {
                        // Numeric fields read empty text as 0 and are parsed with the invariant
                        // culture, so write "1.5", not "1,5".
                        value = Convert.ChangeType(strText == "" ? "0" : strText, type, CultureInfo.InvariantCulture);
                    }
                    m_fields[i].SetValue(parm, value);
                }
                catch (Exception ex)
                {
                    // The first bad field stops the loop before the write-back below, so the owner
                    // keeps all its old values. Fields already set in the boxed copy are dropped.
                    MessageBox.Show(m_fields[i].Name + ": " + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_texts[i].Focus();
                    return;
                }
            }
            // The edits reach BranchForm only through this unbox and assignment.
            owner.BranchAttr = (BranchAttParm)parm;
            Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// One 24-pixel row for each field. With 17 fields the table is 408 high, the buttons sit
        /// at y = 424 and the client area is 456 high. m_fields is set by its initializer before
        /// the constructor body runs this.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_table = new TableLayoutPanel();
            this.m_btnOK = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            // 
            // m_table
            // 
            this.m_table.ColumnCount = 2;
            this.m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_table.Location = new Point(8, 8);
            this.m_table.Size = new Size(300, 24 * m_fields.Length);
            m_texts = new TextBox[m_fields.Length];
            for (int i = 0; i < m_fields.Length; i++)
            {
                Label label = new Label();
                label.Text = m_fields[i].Name;
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.Dock = DockStyle.Fill;
                m_texts[i] = new TextBox();
                m_texts[i].Dock = DockStyle.Fill;
                this.m_table.Controls.Add(label, 0, i);
                this.m_table.Controls.Add(m_texts[i], 1, i);
            }
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new Point(152, 16 + 24 * m_fields.Length);
            this.m_btnOK.Size = new Size(75, 23);
            this.m_btnOK.Text = "确定";
            this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new Point(233, 16 + 24 * m_fields.Length);
            this.m_btnCancel.Size = new Size(75, 23);
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            // 
            // BranchAttrForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new Size(316, 48 + 24 * m_fields.Length);
            this.Controls.Add(this.m_table);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
