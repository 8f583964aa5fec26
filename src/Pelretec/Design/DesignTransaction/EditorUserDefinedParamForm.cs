/*
 * Lays out one label and text box per entry of the caller's dictionary, keeping each box under its
 * key in m_boxes. On OK, each text is converted back and written into that same dictionary, so the
 * caller sees the edits through its own reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.CommandUI;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// Edits user-defined parameters (name -> value) in place, one text box a parameter; OK
    /// writes each typed text back converted to its value's type and closes with DialogResult.OK.
    /// </summary>
    public class EditorUserDefinedParamForm : PelretecBaseForm
    {
        private IDictionary<string, object> m_params;
        private Dictionary<string, TextBox> m_boxes = new Dictionary<string, TextBox>();
        private Button button_OK;
        private Button button_Cancel;

        public EditorUserDefinedParamForm(IDictionary<string, object> param, string title)
        {
            // m_params must be set before InitializeComponent, which enumerates it to build the
            // rows; a null dictionary fails there.
            m_params = param;
            InitializeComponent();
            Text = title;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // All texts are converted before anything is written, so a bad entry changes nothing.
                Dictionary<string, object> values = new Dictionary<string, object>();
                foreach (KeyValuePair<string, TextBox> pair in m_boxes)
                {
                    object old = m_params[pair.Key];
                    // A null old value keeps the raw text, so that parameter becomes a string.
                    // Otherwise Convert.ChangeType converts to the old value's type with the
                    // current culture: for an old int, "12" gives 12 and "abc" throws
                    // FormatException.
                    values[pair.Key] = (old == null) ? pair.Value.Text : Convert.ChangeType(pair.Value.Text, old.GetType());
                }
                foreach (KeyValuePair<string, object> pair in values)
                {
                    m_params[pair.Key] = pair.Value;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // The dialog stays open so the entry can be corrected.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rows are 27 pixels apart from y = 10, and the buttons and client height follow the last
        /// row: with 2 parameters y ends at 64, the buttons sit at 70 and the client area is 102
        /// high.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            int y = 10;
            foreach (KeyValuePair<string, object> pair in m_params)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(10, y + 3);
                label.Text = pair.Key;
                TextBox box = new TextBox();
                box.Location = new System.Drawing.Point(120, y);
                box.Size = new System.Drawing.Size(140, 21);
                box.Text = (pair.Value == null) ? "" : pair.Value.ToString();
                m_boxes[pair.Key] = box;
                this.Controls.Add(label);
                this.Controls.Add(box);
                y += 27;
            }
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(124, y + 6);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(66, 23);
            this.button_OK.Text = "确 定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(196, y + 6);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(66, 23);
            this.button_Cancel.Text = "取 消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // EditorUserDefinedParamForm
            // 
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(272, y + 38);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "EditorUserDefinedParamForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
