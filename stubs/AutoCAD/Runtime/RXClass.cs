// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.RXClass): the run-time
// class of a CAD object, named after its managed type.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public class RXClass
    {
        Type m_type;

        internal RXClass(Type type)
        {
            m_type = type;
        }

        public string Name { get { return m_type.Name; } }
        public string DxfName { get { return m_type.Name.ToUpperInvariant(); } }

        public bool IsDerivedFrom(RXClass other)
        {
            return other.m_type.IsAssignableFrom(m_type);
        }

        public override bool Equals(object obj) { return obj is RXClass && ((RXClass)obj).m_type == m_type; }
        public override int GetHashCode() { return m_type.GetHashCode(); }
    }
}
