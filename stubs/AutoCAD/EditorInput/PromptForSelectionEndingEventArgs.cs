// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptForSelectionEndingEventArgs): a selection prompt is about to end.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptForSelectionEndingEventArgs : EventArgs
    {
        internal PromptForSelectionEndingEventArgs(SelectionSet selection)
        {
            m_selection = selection;
        }

        public SelectionSet Selection { get { return m_selection; } }

        readonly SelectionSet m_selection;
    }
}
