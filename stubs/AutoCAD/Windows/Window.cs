// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Windows.Window): the host's main
// window; the stand-in host's is a form that is never shown, the owner of the plug-in's dialogs.
using System;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    public class Window : IWin32Window
    {
        readonly Form m_form = new Form();

        internal Window()
        {
            m_form.Text = "CAD host stand-in";
        }

        public IntPtr Handle { get { return m_form.Handle; } }

        public string Text
        {
            get { return m_form.Text; }
            set { m_form.Text = value; }
        }
    }
}
