// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.CoordinateSystem3d): an
// origin with X, Y and Z axes.
namespace Autodesk.AutoCAD.Geometry
{
    public struct CoordinateSystem3d
    {
        Point3d m_origin;
        Vector3d m_x, m_y;

        public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis)
        {
            m_origin = origin;
            m_x = xAxis;
            m_y = yAxis;
        }

        public Point3d Origin { get { return m_origin; } }
        public Vector3d Xaxis { get { return m_x; } }
        public Vector3d Yaxis { get { return m_y; } }
        public Vector3d Zaxis { get { return m_x.CrossProduct(m_y); } }
    }
}
