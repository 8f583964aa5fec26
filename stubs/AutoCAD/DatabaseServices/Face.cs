// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Face): a 3-D face
// of three or four corners, each edge visible or not.
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Face : Entity
    {
        Point3d[] m_vertices = new Point3d[4];
        bool[] m_edgeVisible = { true, true, true, true };

        public Face() { }

        public Face(Point3d pointer1, Point3d pointer2, Point3d pointer3, bool value1, bool value2, bool value3, bool value4)
            : this(pointer1, pointer2, pointer3, pointer3, value1, value2, value3, value4) { }

        public Face(Point3d pointer1, Point3d pointer2, Point3d pointer3, Point3d pointer4, bool value1, bool value2, bool value3, bool value4)
        {
            m_vertices = new Point3d[] { pointer1, pointer2, pointer3, pointer4 };
            m_edgeVisible = new bool[] { value1, value2, value3, value4 };
        }

        static void Check(short index)
        {
            if (index < 0 || index > 3)
                throw new Runtime.Exception(ErrorStatus.InvalidIndex, "corner " + index);
        }

        public Point3d GetVertexAt(short index) { Check(index); return m_vertices[index]; }
        public void SetVertexAt(short index, Point3d point) { Check(index); m_vertices[index] = point; }
        public bool IsEdgeVisibleAt(short index) { Check(index); return m_edgeVisible[index]; }
        public void MakeEdgeVisibleAt(short index) { Check(index); m_edgeVisible[index] = true; }
        public void MakeEdgeInvisibleAt(short index) { Check(index); m_edgeVisible[index] = false; }

        protected internal override Point3d[] GetBoundaryPoints() { return (Point3d[])m_vertices.Clone(); }

        protected internal override Plane GetEntityPlane()
        {
            Vector3d n = (m_vertices[1] - m_vertices[0]).CrossProduct(m_vertices[2] - m_vertices[0]);
            if (n.IsZeroLength()) return null;
            Plane p = new Plane(m_vertices[0], n);
            return p.DistanceTo(m_vertices[3]) <= 1e-9 ? p : null;
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            m_vertices = System.Array.ConvertAll(m_vertices, p => p.TransformBy(transform));
        }

        public override object Clone()
        {
            Face copy = (Face)base.Clone();
            copy.m_vertices = (Point3d[])m_vertices.Clone();
            copy.m_edgeVisible = (bool[])m_edgeVisible.Clone();
            return copy;
        }
    }
}
