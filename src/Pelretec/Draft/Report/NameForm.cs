/*
 * A small modal dialog that shows a report's root and item names for editing. The caller reads
 * RootName and ItemName after ShowDialog returns OK.
 */
using System.Windows.Forms;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 报表名称: asks for a report format's names, the root (the report's name) and the item (the
    /// name of one row); both are given trimmed.
    /// </summary>
    public class NameForm : Form
    {
        private Label label_Root;
        private Label label_Item;
        private TextBox textBox_Root;
        private TextBox textBox_Item;
        private Button button_OK;
        private Button button_Cancel;

        public NameForm(string strRootName, string strItemName)
        {
            // The text boxes only exist after InitializeComponent, so it has to run before they
            // are filled.
            InitializeComponent();
            textBox_Root.Text = strRootName;
            textBox_Item.Text = strItemName;
        }

        public string RootName
        {
            // The text is trimmed on every read: "  Pipe " reads as "Pipe", and a box holding only
            // blanks gives the empty string.
            get { return textBox_Root.Text.Trim(); }
        }

        public string ItemName
        {
            get { return textBox_Item.Text.Trim(); }
        }

        private void InitializeComponent()
        {
            this.label_Root = new Label();
            this.label_Item = new Label();
            this.textBox_Root = new TextBox();
            this.textBox_Item = new TextBox();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            this.label_Root.AutoSize = true;
            this.label_Root.Location = new System.Drawing.Point(12, 15);
            this.label_Root.Text = "报表名称:";
            this.textBox_Root.Location = new System.Drawing.Point(80, 12);
            this.textBox_Root.Size = new System.Drawing.Size(200, 21);
            this.textBox_Root.TabIndex = 0;
            this.label_Item.AutoSize = true;
            this.label_Item.Location = new System.Drawing.Point(12, 42);
            this.label_Item.Text = "项名称:";
            this.textBox_Item.Location = new System.Drawing.Point(80, 39);
            this.textBox_Item.Size = new System.Drawing.Size(200, 21);
            this.textBox_Item.TabIndex = 1;
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(124, 72);
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "确定";
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(205, 72);
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "取消";
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(294, 107);
            this.Controls.AddRange(new Control[] { this.label_Root, this.textBox_Root, this.label_Item, this.textBox_Item, this.button_OK, this.button_Cancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "报表名称";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
