/*
 * A create dialog built on PelretecCreateNodeForm that supplies only the name. UpdateNode copies
 * the trimmed text into the node's Name, and the OK, Apply and Cancel buttons hand off to the base
 * OnOk, OnApply and OnCancel.
 */
using System;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.FrameWork;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// Dialog that creates a SITE (场地) under or beside the reference node, with the name typed in;
    /// the placement and the failure message are PelretecCreateNodeForm's.
    /// </summary>
    public class SiteForm : PelretecCreateNodeForm
    {
        private Label label_Name;
        private TextBox textBox_Name;
        private Button button_OK;
        private Button button_Apply;
        private Button button_Cancel;

        public SiteForm(string strType, NodeObject refNode)
            : base(strType, refNode)
        {
            InitializeComponent();
        }

        protected override void UpdateNode(NodeObject curObj, NodeObject refNode)
        {
            // Trim drops surrounding spaces, so a box holding only spaces gives an empty name.
            // Nothing here checks for that case.
            curObj.Name = textBox_Name.Text.Trim();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            OnOk();
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            OnApply();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            OnCancel();
        }

        private void InitializeComponent()
        {
            this.label_Name = new Label();
            this.textBox_Name = new TextBox();
            this.button_OK = new Button();
            this.button_Apply = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(12, 17);
            this.label_Name.Name = "label_Name";
            this.label_Name.Text = "名称:";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(60, 14);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(180, 21);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(60, 48);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(56, 23);
            this.button_OK.Text = "确 定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(122, 48);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(56, 23);
            this.button_Apply.Text = "应 用";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(184, 48);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(56, 23);
            this.button_Cancel.Text = "取 消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // SiteForm
            // 
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 80);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.textBox_Name);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SiteForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "创建场地";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
