/*
 * A read-only, unwrapped text page subscribed in its constructor to
 * ApplicationService.eWriteMessage. It appends each message flagged for the output form as one
 * timestamped line. Closing only hides it, so lines keep collecting.
 */
using System;
using System.Windows.Forms;

using Pelretec.Windows.Forms;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 信息输出: the page that collects every message written with WriteType.eOutputForm, one line
    /// each, newest last.
    /// </summary>
    public class FormOutput : DockContent
    {
        private TextBox m_tBoxOutput;

        public FormOutput()
        {
            m_tBoxOutput = new TextBox();
            m_tBoxOutput.Name = "m_tBoxOutput";
            m_tBoxOutput.Multiline = true;
            m_tBoxOutput.ReadOnly = true;
            m_tBoxOutput.ScrollBars = ScrollBars.Both;
            m_tBoxOutput.WordWrap = false;
            m_tBoxOutput.Dock = DockStyle.Fill;
            this.Controls.Add(m_tBoxOutput);
            this.Text = this.TabText = "信息输出";
            this.HideOnClose = true;

            ApplicationService.eWriteMessage += new dWriteMessage(ApplicationService_eWriteMessage);
        }

        void ApplicationService_eWriteMessage(WriteType eType, InfoType eInfoType, string strMessage)
        {
            // eType is tested as a bit flag, so a message may target several outputs at once.
            // Messages without the eOutputForm bit are skipped.
            if ((eType & WriteType.eOutputForm) == 0)
            {
                return;
            }
            // The time uses a 24-hour clock. A line reads like "[14:03:07] <info type>: text".
            m_tBoxOutput.AppendText(string.Format("[{0}] {1}: {2}{3}", DateTime.Now.ToString("HH:mm:ss"), eInfoType, strMessage, Environment.NewLine));
        }
    }
}
