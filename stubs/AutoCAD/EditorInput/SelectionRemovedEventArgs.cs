// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.SelectionRemovedEventArgs): entities were removed from the selection.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class SelectionRemovedEventArgs : EventArgs
    {
        internal SelectionRemovedEventArgs(SelectionSet removedObjects)
        {
            m_removedObjects = removedObjects;
        }

        public SelectionSet RemovedObjects { get { return m_removedObjects; } }

        readonly SelectionSet m_removedObjects;
    }
}
