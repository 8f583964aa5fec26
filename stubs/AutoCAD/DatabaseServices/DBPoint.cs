// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DBPoint): a point
// entity.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBPoint : Entity
    {
        Point3d m_position;
        Vector3d m_normal = Vector3d.ZAxis;
        double m_thickness, m_ecsRotation;

        public DBPoint() { }

        public DBPoint(Point3d position)
        {
            m_position = position;
        }

        public Point3d Position { get { return m_position; } set { m_position = value; } }
        public Vector3d Normal { get { return m_normal; } set { m_normal = value.GetNormal(); } }
        public double Thickness { get { return m_thickness; } set { m_thickness = value; } }
        public double EcsRotation { get { return m_ecsRotation; } set { m_ecsRotation = value; } }

        protected internal override Point3d[] GetBoundaryPoints() { return new Point3d[] { m_position, m_position + m_normal * m_thickness }; }

        protected internal override Plane GetEntityPlane()
        {
            return new Plane(m_position, m_normal);
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            m_position = m_position.TransformBy(transform);
            m_normal = m_normal.TransformBy(transform).GetNormal();
        }
    }
}
