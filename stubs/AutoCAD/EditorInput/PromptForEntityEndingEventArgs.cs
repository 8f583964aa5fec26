// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptForEntityEndingEventArgs): an entity prompt is about to end.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptForEntityEndingEventArgs : EventArgs
    {
        internal PromptForEntityEndingEventArgs(PromptEntityResult result)
        {
            m_result = result;
        }

        public PromptEntityResult Result { get { return m_result; } }

        readonly PromptEntityResult m_result;
    }
}
