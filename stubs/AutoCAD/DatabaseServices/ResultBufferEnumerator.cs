// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ResultBufferEnumerator):
// walks a result buffer's typed values.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ResultBufferEnumerator : IEnumerator
    {
        readonly List<TypedValue> m_values;
        int m_index = -1;

        internal ResultBufferEnumerator(List<TypedValue> values)
        {
            m_values = values;
        }

        public TypedValue Current { get { return m_values[m_index]; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++m_index < m_values.Count; }
        public void Reset() { m_index = -1; }
    }
}
