// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptNestedEntityResultEventArgs): a nested-entity prompt ended.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptNestedEntityResultEventArgs : EventArgs
    {
        internal PromptNestedEntityResultEventArgs(PromptNestedEntityResult result)
        {
            m_result = result;
        }

        public PromptNestedEntityResult Result { get { return m_result; } }

        readonly PromptNestedEntityResult m_result;
    }
}
