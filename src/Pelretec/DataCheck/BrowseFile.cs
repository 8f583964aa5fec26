/*
 * A reusable control that pairs a file path text box with a browse button. Clicking the button
 * opens a file-open dialog that uses FileFilter, or an all-files filter when FileFilter is null or
 * empty. A confirmed choice is written into the text box, and FileName reads and writes that text
 * box directly.
 */
using System;
using System.Windows.Forms;

namespace Pelretec.DataCheck
{
    public partial class BrowseFile : UserControl
    {
        public BrowseFile()
        {
            InitializeComponent();
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog theOpenDialog = new OpenFileDialog();
            theOpenDialog.CheckFileExists = true;
            // An unset or empty FileFilter falls back to the all-files pattern, so the dialog
            // always gets a filter.
            if (string.IsNullOrEmpty(FileFilter))
            {
                theOpenDialog.Filter = "All files (*.*)|*.*";
            }
            else
            {
                theOpenDialog.Filter = FileFilter;
            }
            // Cancelling the dialog leaves the current text unchanged.
            if (theOpenDialog.ShowDialog(this) == DialogResult.OK)
            {
                textBox_FileName.Text = theOpenDialog.FileName;
            }
        }

        /// <summary>
        /// There is no separate storage, so text the user types by hand is returned here exactly as
        /// the dialog's choice would be.
        /// </summary>
        public string FileName
        {
            get
            {
                return textBox_FileName.Text;
            }
            set
            {
                textBox_FileName.Text = value;
            }
        }

        /// <summary>
        /// This is used only when the dialog opens and is passed unchanged as the dialog's Filter
        /// string.
        /// </summary>
        private string m_strFileFilter;
        public string FileFilter
        {
            get
            {
                return m_strFileFilter;
            }
            set
            {
                m_strFileFilter = value;
            }
        }
    }
}
