/*
 * A fixed-size dialog takes a macro file path, typed or picked with a save dialog. On Save it
 * opens the active project's design module and hands the module's Root to NodeMacro, which writes
 * the file. Errors are logged through ErrorManager and shown. The form stays open after a save or
 * a failure, so the user can save again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Plugin.PdmsMacro;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.FrameWork.Plugin
{
    /// <summary>
    /// 保存PDMS工作: writes the whole design of the active project (its World, as "OLD /*" with
    /// every element under it) as one PDMS macro file, for PDMS to run.
    /// </summary>
    class SavePdmsWorkForm : Form
    {
        private TextBox m_txtFile;
        private Button m_btnBrowse;
        private Button m_btnSave;
        private Button m_btnClose;

        public SavePdmsWorkForm()
        {
            this.Text = "保存PDMS工作";
            this.ClientSize = new Size(420, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            m_txtFile = new TextBox();
            // The text box spans x 12..368 and the browse button 374..408, leaving a 12-pixel
            // margin in the 420-wide client area.
            m_txtFile.SetBounds(12, 12, 356, 21);
            m_btnBrowse = new Button();
            m_btnBrowse.SetBounds(374, 11, 34, 23);
            m_btnBrowse.Text = "...";
            m_btnBrowse.Click += new EventHandler(Browse);
            m_btnSave = new Button();
            m_btnSave.SetBounds(252, 45, 75, 23);
            m_btnSave.Text = "保存";
            m_btnSave.Click += new EventHandler(Save);
            m_btnClose = new Button();
            m_btnClose.SetBounds(333, 45, 75, 23);
            m_btnClose.Text = "关闭";
            m_btnClose.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { m_txtFile, m_btnBrowse, m_btnSave, m_btnClose });
            // Enter clicks Save and Escape clicks Close.
            this.AcceptButton = m_btnSave;
            this.CancelButton = m_btnClose;
        }

        /// <summary>
        /// 宏文件
        /// </summary>
        public string FileName
        {
            get { return m_txtFile.Text; }
            set { m_txtFile.Text = value; }
        }

        private void Browse(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "PDMS宏文件(*.mac)|*.mac|所有文件(*.*)|*.*";
                // The dialog starts at the current path, and the text changes only when the user
                // confirms with OK.
                dlg.FileName = this.FileName;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    this.FileName = dlg.FileName;
            }
        }

        private void Save(object sender, EventArgs e)
        {
            // A blank or whitespace-only path is refused before any module is opened.
            if (this.FileName.Trim().Length == 0)
            {
                MessageBox.Show(this, "请指定宏文件");
                return;
            }
            try
            {
                // The design module is opened through the active project, and its Root is the node
                // NodeMacro writes from.
                Module module = Application.Instance().ActiveProject.OpenModule(Module.DesignModule);
                new NodeMacro(module.Root).WriteToFile(this.FileName.Trim());
                MessageBox.Show(this, "PDMS工作已保存");
            }
            catch (Exception ex)
            {
                // The exception is logged first and its message then shown; it is not rethrown.
                ErrorManager.Error(ex);
                MessageBox.Show(this, ex.Message);
            }
        }
    }
}
