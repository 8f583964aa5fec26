/*
 * A password dialog. For an administrator the old-password box is disabled and not checked; anyone
 * else must enter the user's current password. User must be set before OK is pressed, because the
 * check reads it. OK also requires the new and confirmed passwords to match; two empty boxes
 * match. The dialog changes nothing on the user: the caller reads ChangePassword after a
 * DialogResult of OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Admin.Transaction
{
    /// <summary>
    /// 修改密码. An administrator sets a new password without the old one; anyone else must give
    /// the user's old password. ChangePassword holds the new password after OK, else null.
    /// </summary>
    public class ModifyPassword : Form
    {
        private bool m_bIsAdmin;
        private User m_user;
        private string m_strChangePassword;

        private Label label_old;
        private Label label_new;
        private Label label_confirm;
        private TextBox textBox_old;
        private TextBox textBox_new;
        private TextBox textBox_confirm;
        private Button button_ok;
        private Button button_cancel;

        public ModifyPassword(bool bIsAdmin)
        {
            m_bIsAdmin = bIsAdmin;
            InitializeComponent();
            label_old.Enabled = textBox_old.Enabled = !bIsAdmin;
        }

        public User User
        {
            get { return m_user; }
            set
            {
                m_user = value;
                Text = "修改密码 " + value.Name;
            }
        }

        public string ChangePassword
        {
            get { return m_strChangePassword; }
        }

        private void InitializeComponent()
        {
            this.label_old = new Label();
            this.label_new = new Label();
            this.label_confirm = new Label();
            this.textBox_old = new TextBox();
            this.textBox_new = new TextBox();
            this.textBox_confirm = new TextBox();
            this.button_ok = new Button();
            this.button_cancel = new Button();
            this.SuspendLayout();
            this.label_old.Location = new Point(12, 15);
            this.label_old.Size = new Size(70, 18);
            this.label_old.Text = "旧密码";
            this.label_new.Location = new Point(12, 42);
            this.label_new.Size = new Size(70, 18);
            this.label_new.Text = "新密码";
            this.label_confirm.Location = new Point(12, 69);
            this.label_confirm.Size = new Size(70, 18);
            this.label_confirm.Text = "确认新密码";
            this.textBox_old.Location = new Point(88, 12);
            this.textBox_old.Name = "textBox_old";
            this.textBox_old.PasswordChar = '*';
            this.textBox_old.Size = new Size(160, 21);
            this.textBox_old.TabIndex = 0;
            this.textBox_new.Location = new Point(88, 39);
            this.textBox_new.Name = "textBox_new";
            this.textBox_new.PasswordChar = '*';
            this.textBox_new.Size = new Size(160, 21);
            this.textBox_new.TabIndex = 1;
            this.textBox_confirm.Location = new Point(88, 66);
            this.textBox_confirm.Name = "textBox_confirm";
            this.textBox_confirm.PasswordChar = '*';
            this.textBox_confirm.Size = new Size(160, 21);
            this.textBox_confirm.TabIndex = 2;
            this.button_ok.Location = new Point(92, 98);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 3;
            this.button_ok.Text = "确定";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(173, 98);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 4;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new Size(262, 133);
            this.Controls.Add(this.label_old);
            this.Controls.Add(this.label_new);
            this.Controls.Add(this.label_confirm);
            this.Controls.Add(this.textBox_old);
            this.Controls.Add(this.textBox_new);
            this.Controls.Add(this.textBox_confirm);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyPassword";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // The short-circuit skips CheckPassword for administrators.
            if (!m_bIsAdmin && !m_user.CheckPassword(textBox_old.Text))
            {
                MessageBox.Show(this, "旧密码不正确");
                return;
            }
            if (textBox_new.Text != textBox_confirm.Text)
            {
                MessageBox.Show(this, "两次输入的新密码不一致");
                return;
            }
            // Only set on success, so after Cancel it is still null.
            m_strChangePassword = textBox_new.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
