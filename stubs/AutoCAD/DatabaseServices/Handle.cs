// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Handle): an
// object's persistent handle (the stand-in uses its id's number).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct Handle
    {
        long m_value;

        public Handle(long value)
        {
            m_value = value;
        }

        public long Value { get { return m_value; } }

        public override string ToString() { return m_value.ToString("X"); }
    }
}
