// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptSelectionOptionsEventArgs): a selection prompt starts.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptSelectionOptionsEventArgs : EventArgs
    {
        internal PromptSelectionOptionsEventArgs(PromptSelectionOptions options)
        {
            m_options = options;
        }

        public PromptSelectionOptions Options { get { return m_options; } }

        readonly PromptSelectionOptions m_options;
    }
}
