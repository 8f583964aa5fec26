// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ResultBuffer): a
// list of typed values (extended data, system variables).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ResultBuffer : Runtime.DisposableWrapper, IEnumerable
    {
        readonly List<TypedValue> m_values = new List<TypedValue>();

        /// <summary>A result buffer of the stand-in is its own native object (the native entry points take it).</summary>
        public ResultBuffer() : base(IntPtr.Zero, true)
        {
            SetUnmanagedObject(Runtime.NativeObjects.NewWeak(this));
        }

        public ResultBuffer(params TypedValue[] values) : this()
        {
            m_values.AddRange(values);
        }

        /// <summary>Replaces the values (the native entry points write their results so).</summary>
        internal void SetValues(params TypedValue[] values)
        {
            m_values.Clear();
            m_values.AddRange(values);
        }

        public void Add(TypedValue value) { m_values.Add(value); }
        public void Add(object value) { m_values.Add((TypedValue)value); }

        public TypedValue[] AsArray() { return m_values.ToArray(); }

        public ResultBufferEnumerator GetEnumerator() { return new ResultBufferEnumerator(m_values); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }


        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("(");
            foreach (TypedValue tv in m_values)
                sb.Append(tv.ToString());
            return sb.Append(")").ToString();
        }
    }
}
