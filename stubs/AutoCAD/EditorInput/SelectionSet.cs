// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.SelectionSet): the entities of a selection, in the order picked.
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class SelectionSet : IEnumerable
    {
        readonly List<SelectedObject> m_objects = new List<SelectedObject>();

        internal SelectionSet(IEnumerable<ObjectId> ids)
        {
            foreach (ObjectId id in ids)
                m_objects.Add(new SelectedObject(id));
        }

        public int Count { get { return m_objects.Count; } }

        public SelectedObject this[int index] { get { return m_objects[index]; } }

        public ObjectId[] GetObjectIds()
        {
            ObjectId[] ids = new ObjectId[m_objects.Count];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = m_objects[i].ObjectId;
            return ids;
        }

        public IEnumerator GetEnumerator() { return m_objects.GetEnumerator(); }
    }
}
