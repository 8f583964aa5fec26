// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.SymbolTableEnumerator):
// walks the ids of a symbol table's records.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class SymbolTableEnumerator : IEnumerator
    {
        readonly List<ObjectId> m_ids;
        int m_index = -1;

        internal SymbolTableEnumerator(List<ObjectId> ids)
        {
            m_ids = ids;
        }

        public ObjectId Current { get { return m_ids[m_index]; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++m_index < m_ids.Count; }
        public void Reset() { m_index = -1; }
    }
}
