// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.TypedValue): a
// value with its group code.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct TypedValue
    {
        short m_typeCode;
        object m_value;

        public TypedValue(int typeCode, object value)
        {
            m_typeCode = (short)typeCode;
            m_value = value;
        }

        public TypedValue(int typeCode) : this(typeCode, null) { }

        public short TypeCode { get { return m_typeCode; } }
        public object Value { get { return m_value; } }

        public override string ToString() { return "(" + m_typeCode + "," + m_value + ")"; }
    }
}
