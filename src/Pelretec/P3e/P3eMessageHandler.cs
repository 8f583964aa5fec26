/*
 * Keeps one static P3ecProjectForm, creating it on the first call and showing that same instance
 * on every call.
 */
using Pelretec.Msg;

namespace Pelretec.P3e
{
    class P3eMessageHandler
    {
        private static P3ecProjectForm m_Form;
        [RegisterMessage("P3eManager")]
        protected void LoadP3eManager()
        {
            if (m_Form == null)
            {
                m_Form = new P3ecProjectForm();
            }

            m_Form.Show();
            
        }
    }
}
