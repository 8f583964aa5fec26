/*
 * Hosts a color configuration control and a close button. Initialize passes the color settings to
 * the control. When the user closes a modeless window, it is hidden rather than disposed, so the
 * same instance can be shown again.
 */
using System;
using System.Windows.Forms;

using Pelretec;
using Pelretec.FrameWork.Config;
using Pelretec.Msg;

namespace Pelretec.CommandUI.GlobalConfig
{
    [Obsolete("被替代了", false)]
    public partial class GlobalColorConfigForm : Form
    {
        public GlobalColorConfigForm()
        {
            InitializeComponent();
        }

        public void Initialize(ColorConfig colorConfig)
        {
            m_globalColorConfigControl.Initialize(colorConfig);
        }
        
        private void m_btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GlobalColorConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A modal dialog still closes normally, so the call that opened it returns.
            if (e.CloseReason == CloseReason.UserClosing && !Modal)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
