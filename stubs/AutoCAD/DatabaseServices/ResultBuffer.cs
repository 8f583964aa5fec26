// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ResultBuffer): a
// list of typed values (extended data, system variables).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ResultBuffer : IDisposable, IEnumerable
    {
        readonly List<TypedValue> m_values = new List<TypedValue>();

        public ResultBuffer() { }

        public ResultBuffer(params TypedValue[] values)
        {
            m_values.AddRange(values);
        }

        public void Add(TypedValue value) { m_values.Add(value); }
        public void Add(object value) { m_values.Add((TypedValue)value); }

        public TypedValue[] AsArray() { return m_values.ToArray(); }

        public ResultBufferEnumerator GetEnumerator() { return new ResultBufferEnumerator(m_values); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public void Dispose() { }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("(");
            foreach (TypedValue tv in m_values)
                sb.Append(tv.ToString());
            return sb.Append(")").ToString();
        }
    }
}
