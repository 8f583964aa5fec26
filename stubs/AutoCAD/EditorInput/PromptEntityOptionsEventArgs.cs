// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptEntityOptionsEventArgs): an entity prompt starts.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptEntityOptionsEventArgs : EventArgs
    {
        internal PromptEntityOptionsEventArgs(PromptEntityOptions options)
        {
            m_options = options;
        }

        public PromptEntityOptions Options { get { return m_options; } }

        readonly PromptEntityOptions m_options;
    }
}
