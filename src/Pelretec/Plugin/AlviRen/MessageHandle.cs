/*
 * Opens the plugin form as one modeless window owned by the host main window when the registered
 * message arrives, and reuses that form while it is open.
 */
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Licence;

namespace Pelretec.Plugin.AlviRen
{
    class MessageHandle
    {
        private static AlviRenForm m_Form;

        [Pelretec.Licence.RegisterFeature(RegisterFeature.FeatureEnum.eAlviRen)]
        [Pelretec.Msg.RegisterMessage("AlviRen")]
        public static void AlviRen()
        {
            if (m_Form == null)
            {
                m_Form = new AlviRenForm();
                m_Form.FormClosed += new FormClosedEventHandler(FormClosed);
            }
            if (!m_Form.Visible)
            {
                m_Form.Show(Pelretec.FrameWork.Application.CadMainWnd);
            }

        }

        /// <summary>
        /// Clearing the field makes the next call build a new form, since a modeless form is
        /// disposed when it closes.
        /// </summary>
        private static void FormClosed(object sender, FormClosedEventArgs e)
        {
            m_Form = null;
        }
    }
}
