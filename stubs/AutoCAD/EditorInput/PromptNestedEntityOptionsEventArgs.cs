// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptNestedEntityOptionsEventArgs): a nested-entity prompt starts.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptNestedEntityOptionsEventArgs : EventArgs
    {
        internal PromptNestedEntityOptionsEventArgs(PromptNestedEntityOptions options)
        {
            m_options = options;
        }

        public PromptNestedEntityOptions Options { get { return m_options; } }

        readonly PromptNestedEntityOptions m_options;
    }
}
