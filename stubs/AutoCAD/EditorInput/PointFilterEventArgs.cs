// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PointFilterEventArgs): an input point passed to a point filter.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PointFilterEventArgs : EventArgs
    {
        readonly InputPointContext m_context;
        readonly InputPointResult m_result = new InputPointResult();

        internal PointFilterEventArgs(InputPointContext context)
        {
            m_context = context;
        }

        public InputPointContext Context { get { return m_context; } }
        public InputPointResult Result { get { return m_result; } }
    }
}
