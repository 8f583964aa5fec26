/*
 * Text box for a search query that shows a bracketed hint while empty and raises eSearch when the
 * user presses Enter or F3. Any text wrapped in square brackets is treated as the hint: it is
 * selected on focus or click so that typing replaces it, and a search with it passes null.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion // Using Directives

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 搜索框
    /// </summary>
    public class ControlSearchTextBox : TextBox
    {
        private const string MESSAGE = "[按回车键或F3查找]";

        public ControlSearchTextBox()
        {
            this.AcceptsReturn = true;
            this.Text = MESSAGE;
            this.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.KeyUp += new KeyEventHandler(ControlSearchTextBox_KeyUp);
            this.Enter += new EventHandler(ControlSearchTextBox_Enter);
            this.Click += new EventHandler(ControlSearchTextBox_Click);
            this.LostFocus += new EventHandler(ControlSearchTextBox_LostFocus);
        }

        void ControlSearchTextBox_LostFocus(object sender, EventArgs e)
        {
            // Restores the hint only when the box is empty, so a typed query survives losing
            // focus.
            if (this.Text == null || this.Text == "")
            {
                this.Text = MESSAGE;
            }
        }

        void ControlSearchTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so Shift+Enter or Ctrl+F3 does not start a search.
            if (e.KeyData == Keys.Return || e.KeyData ==Keys.F3)
            {
                if (eSearch != null)
                {
                    // Examples: " pipe " raises "pipe"; "[abc]" or an empty box raises null; text
                    // of only spaces raises an empty string.
                    if (this.Text != null && this.Text != ""
                        && !(this.Text.StartsWith("[") && this.Text.EndsWith("]")))
                    {
                        eSearch(this.Text.Trim());
                    }
                    else
                    {
                        eSearch(null);
                    }
                }
            }
        }

        void ControlSearchTextBox_Click(object sender, EventArgs e)
        {
            TrySelectAll();
        }

        void ControlSearchTextBox_Enter(object sender, EventArgs e)
        {
            TrySelectAll();
        }

        private void TrySelectAll()
        {
            try
            {
                if (this.Text != null && this.Text.StartsWith("[") && this.Text.EndsWith("]"))
                {
                    this.SelectAll();
                }
            }
            catch (Exception exc)
            {
                ApplicationService.WriteMessageOfException(exc);
            }
        }
        public delegate void dSearch(string strTextToSearch);
        public event dSearch eSearch=null;
    }
}
