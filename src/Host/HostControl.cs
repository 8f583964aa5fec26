/*
 * Shows a design surface's View control by making it a child of this control and docking it to
 * fill it. The surface is kept for callers, and DesignerHost looks up the surface's IDesignerHost
 * service on every read.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Host
{
    /// <summary>
    /// Shows a design surface's view (the root component being designed) filling the control.
    /// </summary>
    public class HostControl : UserControl
    {
        private HostSurface m_hostSurface;

        public HostControl(HostSurface hostSurface)
        {
            m_hostSurface = hostSurface;
            Control control = m_hostSurface.View as Control;
            control.Parent = this;
            control.Dock = DockStyle.Fill;
            control.Visible = true;
        }

        public HostSurface HostSurface
        {
            get { return m_hostSurface; }
        }

        public IDesignerHost DesignerHost
        {
            get { return (IDesignerHost)m_hostSurface.GetService(typeof(IDesignerHost)); }
        }
    }
}
