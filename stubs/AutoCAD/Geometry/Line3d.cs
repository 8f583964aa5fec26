// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Line3d): an unbounded line
// through a point along a direction.
namespace Autodesk.AutoCAD.Geometry
{
    public class Line3d
    {
        Point3d m_point;
        Vector3d m_direction;

        public Line3d(Point3d point, Vector3d vector)
        {
            m_point = point;
            m_direction = vector;
        }

        public Point3d StartPoint { get { return m_point; } }
        public Vector3d Direction { get { return m_direction; } }
    }
}
