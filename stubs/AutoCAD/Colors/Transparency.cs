// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Colors.Transparency): an alpha value.
namespace Autodesk.AutoCAD.Colors
{
    public struct Transparency
    {
        byte m_alpha;

        public Transparency(byte alpha)
        {
            m_alpha = alpha;
        }

        public byte Alpha { get { return m_alpha; } }
    }
}
