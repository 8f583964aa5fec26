// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Vertex2d): a vertex
// of a 2-D polyline: its position (in the polyline's coordinate system) and the bulge of the
// segment it starts.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Vertex2d : Vertex
    {
        Point3d m_position;
        double m_bulge;

        public Vertex2d() { }

        public Vertex2d(Point3d position, double bulge, double startWidth, double endWidth, double tangent)
        {
            m_position = position;
            m_bulge = bulge;
        }

        public Point3d Position { get { return m_position; } set { m_position = value; } }
        public double Bulge { get { return m_bulge; } set { m_bulge = value; } }

        protected internal override Point3d[] GetBoundaryPoints() { return new Point3d[] { m_position }; }

        protected internal override void TransformGeometry(Matrix3d transform) { m_position = m_position.TransformBy(transform); }
    }
}
