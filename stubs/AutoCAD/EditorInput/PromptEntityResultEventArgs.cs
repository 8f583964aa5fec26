// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptEntityResultEventArgs): an entity prompt ended.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptEntityResultEventArgs : EventArgs
    {
        internal PromptEntityResultEventArgs(PromptEntityResult result)
        {
            m_result = result;
        }

        public PromptEntityResult Result { get { return m_result; } }

        readonly PromptEntityResult m_result;
    }
}
