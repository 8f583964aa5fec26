// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d):
// a vertex of a 3-D polyline.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class PolylineVertex3d : Vertex
    {
        Point3d m_position;
        Vertex3dType m_vertexType = Vertex3dType.SimpleVertex;

        public PolylineVertex3d() { }

        public PolylineVertex3d(Point3d position)
        {
            m_position = position;
        }

        public Point3d Position { get { return m_position; } set { m_position = value; } }
        public Vertex3dType VertexType { get { return m_vertexType; } }

        internal void SetVertexType(Vertex3dType type) { m_vertexType = type; }

        protected internal override Point3d[] GetBoundaryPoints() { return new Point3d[] { m_position }; }

        protected internal override void TransformGeometry(Matrix3d transform) { m_position = m_position.TransformBy(transform); }
    }
}
