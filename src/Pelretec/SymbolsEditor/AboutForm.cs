/*
 * A small fixed About box built in code: a centred label fills the form above an OK button that
 * closes it with DialogResult.OK and also answers the Enter key.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.SymbolsEditor
{
    /// <summary>
    /// 关于符号编辑器
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Label label = new Label();
            label.Text = "Pdmax符号编辑器";
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Dock = DockStyle.Fill;
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Dock = DockStyle.Bottom;
            btnOK.DialogResult = DialogResult.OK;
            // The button is added after the label, so it docks first and takes the bottom strip,
            // and the filled label gets the rest.
            this.Controls.Add(label);
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
            this.ClientSize = new Size(240, 100);
            this.Text = "关于";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
        }
    }
}
