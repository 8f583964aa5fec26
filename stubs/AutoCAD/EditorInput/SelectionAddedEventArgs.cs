// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.SelectionAddedEventArgs): entities were added to the selection.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class SelectionAddedEventArgs : EventArgs
    {
        internal SelectionAddedEventArgs(SelectionSet addedObjects)
        {
            m_addedObjects = addedObjects;
        }

        public SelectionSet AddedObjects { get { return m_addedObjects; } }

        readonly SelectionSet m_addedObjects;
    }
}
