// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Polyline2d): a 2-D
// polyline of vertex objects (enumerated as the vertices) in the plane of its normal.
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Keeps vertex positions in the plane of Normal and maps them to world through PlaneToWorld
    /// when measured or transformed; enumerating it yields the Vertex2d objects themselves,
    /// skipping erased ones, whereas AutoCAD's Polyline2d enumerates vertex ObjectIds.
    /// </summary>
    public class Polyline2d : Entity, IEnumerable
    {
        List<Vertex2d> m_vertices = new List<Vertex2d>();
        Vector3d m_normal = Vector3d.ZAxis;
        bool m_closed;

        public Polyline2d() { }

        public bool Closed { get { return m_closed; } set { m_closed = value; } }
        public Vector3d Normal { get { return m_normal; } set { m_normal = value.GetNormal(); } }

        public ObjectId AppendVertex(Vertex2d vertexToAppend)
        {
            m_vertices.Add(vertexToAppend);
            return Database == null ? ObjectId.Null : vertexToAppend.AddToDatabase(Database, ObjectId);
        }

        public IEnumerator GetEnumerator() { return m_vertices.FindAll(v => !v.IsErased).GetEnumerator(); }

        protected internal override Point3d[] GetBoundaryPoints()
        {
            Matrix3d toWorld = Matrix3d.PlaneToWorld(m_normal);
            return m_vertices.ConvertAll(v => v.Position.TransformBy(toWorld)).ToArray();
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            Matrix3d toWorld = Matrix3d.PlaneToWorld(m_normal);
            Vector3d normal = m_normal.TransformBy(transform).GetNormal();
            Matrix3d toPlane = Matrix3d.WorldToPlane(normal);
            foreach (Vertex2d v in m_vertices)
                v.Position = v.Position.TransformBy(toWorld).TransformBy(transform).TransformBy(toPlane);
            m_normal = normal;
        }

        public override object Clone()
        {
            Polyline2d copy = (Polyline2d)base.Clone();
            copy.m_vertices = m_vertices.ConvertAll(v => (Vertex2d)v.Clone());
            return copy;
        }
    }
}
