// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PointMonitorEventArgs): an input point shown to a point monitor.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PointMonitorEventArgs : EventArgs
    {
        readonly InputPointContext m_context;

        internal PointMonitorEventArgs(InputPointContext context)
        {
            m_context = context;
        }

        public InputPointContext Context { get { return m_context; } }

        public void AppendToolTipText(string value) { }
    }
}
