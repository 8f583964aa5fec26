// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Scale3d): scale factors
// along X, Y and Z.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Scale3d
    {
        double m_x, m_y, m_z;

        public Scale3d(double factor) : this(factor, factor, factor) { }

        public Scale3d(double x, double y, double z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }

        public double X { get { return m_x; } }
        public double Y { get { return m_y; } }
        public double Z { get { return m_z; } }

        public double[] ToArray() { return new double[] { m_x, m_y, m_z }; }
    }
}
