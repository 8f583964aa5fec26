using System;
using System.Windows.Forms;

namespace Pelretec.P3e
{
    /// <summary>
    /// 登陆P3e项目数据库的对话框: 数据库类型、服务器、数据库名、用户名和密码
    /// (P3ecProjectForm.LoginProject 读写这些值, 按OK后写回DbConfig)
    /// </summary>
    public class LoginForm : Form
    {
        private ComboBox m_comboDbType = new ComboBox();
        private TextBox m_textServiceName = new TextBox();
        private TextBox m_textDbName = new TextBox();
        private TextBox m_textUserName = new TextBox();
        private TextBox m_textPassWord = new TextBox();

        public LoginForm()
        {
            this.Text = "登陆P3e数据库";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(300, 190);

            //DbConfig.BuildXmlReader 只认这两种数据库类型
            m_comboDbType.Items.AddRange(new object[] { "MsSQL", "Oracle" });
            // Masks the password on screen. The PassWord property still reads and writes the plain
            // text.
            m_textPassWord.PasswordChar = '*';

            AddRow(0, "数据库类型", m_comboDbType);
            AddRow(1, "服务器", m_textServiceName);
            AddRow(2, "数据库", m_textDbName);
            AddRow(3, "用户名", m_textUserName);
            AddRow(4, "密码", m_textPassWord);

            Button buttonOK = new Button();
            buttonOK.Text = "确定";
            // Clicking OK closes the dialog with DialogResult.OK. No field is checked first, so
            // empty values are passed back as they are.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(130, 155, 75, 25);
            Button buttonCancel = new Button();
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(215, 155, 75, 25);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            // Enter triggers OK and Esc triggers Cancel, from any field.
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
        }

        private void AddRow(int nRow, string strLabel, Control control)
        {
            Label label = new Label();
            label.Text = strLabel;
            // Rows are 28 pixels apart, and each label sits 2 pixels lower to line up with its
            // 20-pixel control. Row 4 ends at y = 10 + 112 + 20 = 142, which leaves room for the
            // buttons at 155.
            label.SetBounds(10, 12 + nRow * 28, 80, 20);
            control.SetBounds(95, 10 + nRow * 28, 195, 20);
            this.Controls.Add(label);
            this.Controls.Add(control);
        }

        public string DbType
        {
            // The combo keeps the default editable style, so this returns whatever text was typed,
            // not only "MsSQL" or "Oracle".
            get { return m_comboDbType.Text; }
            set { m_comboDbType.Text = value; }
        }

        public string ServiceName
        {
            get { return m_textServiceName.Text; }
            set { m_textServiceName.Text = value; }
        }

        public string DbName
        {
            get { return m_textDbName.Text; }
            set { m_textDbName.Text = value; }
        }

        public string UserName
        {
            get { return m_textUserName.Text; }
            set { m_textUserName.Text = value; }
        }

        public string PassWord
        {
            get { return m_textPassWord.Text; }
            set { m_textPassWord.Text = value; }
        }
    }
}
