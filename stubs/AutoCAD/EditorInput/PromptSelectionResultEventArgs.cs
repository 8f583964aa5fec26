// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptSelectionResultEventArgs): a selection prompt ended.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptSelectionResultEventArgs : EventArgs
    {
        internal PromptSelectionResultEventArgs(PromptSelectionResult result)
        {
            m_result = result;
        }

        public PromptSelectionResult Result { get { return m_result; } }

        readonly PromptSelectionResult m_result;
    }
}
