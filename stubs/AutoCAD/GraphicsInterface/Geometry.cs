// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.Geometry): what a drawable draws with. The stand-in host has no display: each primitive is counted, in world coordinates through the model transforms pushed; drawing never aborts (false).
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class Geometry
    {
        readonly Stack<Matrix3d> m_transforms = new Stack<Matrix3d>();
        int m_primitives;

        internal Geometry() { }

        /// <summary>The primitives drawn so far.</summary>
        internal int PrimitiveCount { get { return m_primitives; } }

        public Matrix3d ModelToWorldTransform
        {
            get { return m_transforms.Count == 0 ? Matrix3d.Identity : m_transforms.Peek(); }
        }

        public Matrix3d WorldToModelTransform
        {
            get { return ModelToWorldTransform.Inverse(); }
        }

        public bool PushModelTransform(Matrix3d matrix)
        {
            m_transforms.Push(ModelToWorldTransform * matrix);
            return false;
        }

        public bool PushModelTransform(Vector3d normal)
        {
            return PushModelTransform(Matrix3d.PlaneToWorld(normal));
        }

        public bool PopModelTransform()
        {
            if (m_transforms.Count > 0)
                m_transforms.Pop();
            return false;
        }

        bool Drawn()
        {
            m_primitives++;
            return false;
        }

        public bool Circle(Point3d center, double radius, Vector3d normal) { return Drawn(); }
        public bool Circle(Point3d firstPoint, Point3d secondPoint, Point3d thirdPoint) { return Drawn(); }
        public bool CircularArc(Point3d start, Point3d point, Point3d endingPoint, ArcType arcType) { return Drawn(); }
        public bool CircularArc(Point3d center, double radius, Vector3d normal, Vector3d startVector, double sweepAngle, ArcType arcType) { return Drawn(); }
        public bool Polygon(Point3dCollection points) { return Drawn(); }
        public bool Polyline(Point3dCollection points, Vector3d normal, int subEntityMarker) { return Drawn(); }
        public bool Polyline(Polyline value, int fromIndex, int segments) { return Drawn(); }
        public bool WorldLine(Point3d startPoint, Point3d endPoint) { return Drawn(); }
        public bool Ray(Point3d point1, Point3d point2) { return Drawn(); }
        public bool Xline(Point3d point1, Point3d point2) { return Drawn(); }
        public bool Text(Point3d position, Vector3d normal, Vector3d direction, double height, double width, double oblique, string message) { return Drawn(); }
        public bool Mesh(int rows, int columns, Point3dCollection points, EdgeData edgeData, FaceData faceData, VertexData vertexData, bool bAutoGenerateNormals) { return Drawn(); }
        public bool Shell(Point3dCollection points, IntegerCollection faces, EdgeData edgeData, FaceData faceData, VertexData vertexData, bool bAutoGenerateNormals) { return Drawn(); }

        /// <summary>Draws an entity (counted as one primitive).</summary>
        public bool Draw(Drawable value) { return Drawn(); }
    }
}
