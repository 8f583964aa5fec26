// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Polyline3d): a 3-D
// polyline of vertex objects; its parameter at vertex i is i. Spline fitting makes the vertices
// given control vertices and adds fit vertices on the B-spline through them (quadratic or cubic).
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Keeps vertex objects in a list, so that fitting, straightening and parameter lookups all
    /// work on that list; a fitted polyline keeps its original vertices as control vertices and
    /// appends fit vertices after them.
    /// </summary>
    public class Polyline3d : Curve, IEnumerable
    {
        List<PolylineVertex3d> m_vertices = new List<PolylineVertex3d>();
        bool m_closed;
        Poly3dType m_polyType = Poly3dType.SimplePoly;

        public Polyline3d() { }

        public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed)
        {
            foreach (Point3d p in vertices)
                m_vertices.Add(new PolylineVertex3d(p));
            m_closed = closed;
            if (type != Poly3dType.SimplePoly)
                ConvertToPolyType(type);
        }

        public override bool Closed { get { return m_closed; } set { m_closed = value; } }

        public Poly3dType PolyType
        {
            get { return m_polyType; }
            set { ConvertToPolyType(value); }
        }

        /// <summary>Adds the vertex at the end; its id when the polyline is in a database.</summary>
        public ObjectId AppendVertex(PolylineVertex3d vertexToAppend)
        {
            m_vertices.Add(vertexToAppend);
            return Database == null ? ObjectId.Null : vertexToAppend.AddToDatabase(Database, ObjectId);
        }

        /// <summary>Inserts the new vertex after the vertex of that id.</summary>
        public ObjectId InsertVertexAt(ObjectId indexVertexId, PolylineVertex3d newVertex)
        {
            int i = m_vertices.FindIndex(v => v.ObjectId == indexVertexId);
            if (i < 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "no such vertex");
            m_vertices.Insert(i + 1, newVertex);
            return Database == null ? ObjectId.Null : newVertex.AddToDatabase(Database, ObjectId);
        }

        public void InsertVertexAt(PolylineVertex3d indexVertex, PolylineVertex3d newVertex)
        {
            int i = m_vertices.IndexOf(indexVertex);
            if (i < 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "no such vertex");
            m_vertices.Insert(i + 1, newVertex);
        }

        /// <summary>The vertex objects, in order (control vertices of a fitted polyline left out).</summary>
        public IEnumerator GetEnumerator()
        {
            // In this stub, enumeration yields PolylineVertex3d objects and hides control
            // vertices; AutoCAD's Polyline3d enumerates vertex ObjectIds instead.
            return m_vertices.FindAll(v => v.VertexType != Vertex3dType.ControlVertex).GetEnumerator();
        }

        List<Point3d> Points
        {
            get { return m_vertices.FindAll(v => v.VertexType != Vertex3dType.ControlVertex && !v.IsErased).ConvertAll(v => v.Position); }
        }

        /// <summary>
        /// The stub always fits a cubic spline with 8 segments a span, and ConvertToPolyType uses 8
        /// as well; AutoCAD takes the fit type and segment count from the SPLINETYPE and SPLINESEGS
        /// system variables.
        /// </summary>
        public void SplineFit() { SplineFit(Poly3dType.CubicSplinePoly, 8); }

        /// <summary>The vertices become control vertices; segments fit vertices a span follow the B-spline.</summary>
        public void SplineFit(Poly3dType value, int segments)
        {
            if (value == Poly3dType.SimplePoly || segments < 1)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "spline fit");
            Straighten();
            List<Point3d> cv = Points;
            int degree = value == Poly3dType.QuadSplinePoly ? 2 : 3;
            if (cv.Count <= degree)
                return;
            foreach (PolylineVertex3d v in m_vertices)
                v.SetVertexType(Vertex3dType.ControlVertex);
            int spans = cv.Count - degree;
            for (int s = 0; s < spans; s++)
                for (int k = 0; k <= segments; k++)
                {
                    if (k == segments && s < spans - 1)
                        continue;
                    PolylineVertex3d fit = new PolylineVertex3d(BSpline(cv, s, degree, (double)k / segments));
                    fit.SetVertexType(Vertex3dType.FitVertex);
                    m_vertices.Add(fit);
                }
            m_polyType = value;
        }

        /// <summary>A point of the uniform B-spline span.</summary>
        static Point3d BSpline(List<Point3d> cv, int span, int degree, double t)
        {
            double[] w;
            if (degree == 2)
                w = new double[] { (1 - t) * (1 - t) / 2, (-2 * t * t + 2 * t + 1) / 2, t * t / 2 };
            else
                w = new double[] { Math.Pow(1 - t, 3) / 6, (3 * t * t * t - 6 * t * t + 4) / 6, (-3 * t * t * t + 3 * t * t + 3 * t + 1) / 6, t * t * t / 6 };
            Vector3d sum = new Vector3d();
            for (int i = 0; i < w.Length; i++)
                sum += cv[span + i].GetAsVector() * w[i];
            return sum.AsPoint();
        }

        /// <summary>Back to the control vertices as simple vertices.</summary>
        public void Straighten()
        {
            if (m_polyType == Poly3dType.SimplePoly)
                return;
            m_vertices.RemoveAll(v => v.VertexType == Vertex3dType.FitVertex);
            foreach (PolylineVertex3d v in m_vertices)
                v.SetVertexType(Vertex3dType.SimpleVertex);
            m_polyType = Poly3dType.SimplePoly;
        }

        public void ConvertToPolyType(Poly3dType newVal)
        {
            if (newVal == Poly3dType.SimplePoly)
                Straighten();
            else
                SplineFit(newVal, 8);
        }

        int Segments { get { int n = Points.Count; return n == 0 ? 0 : (m_closed ? n : n - 1); } }

        public override double StartParam { get { return 0; } }
        public override double EndParam { get { return Segments; } }

        public override Point3d GetPointAtParameter(double value)
        {
            List<Point3d> pts = Points;
            if (pts.Count == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "empty polyline");
            int i = Math.Min((int)Math.Floor(value), Math.Max(0, Segments - 1));
            if (Segments == 0)
                return pts[0];
            Point3d a = pts[i], b = pts[(i + 1) % pts.Count];
            return a + (b - a) * (value - i);
        }

        public override Vector3d GetFirstDerivative(double value)
        {
            List<Point3d> pts = Points;
            int i = Math.Min((int)Math.Floor(value), Math.Max(0, Segments - 1));
            return pts[(i + 1) % pts.Count] - pts[i];
        }

        public override Vector3d GetSecondDerivative(double value) { return new Vector3d(); }

        protected internal override Point3d[] GetBoundaryPoints() { return Points.ToArray(); }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            foreach (PolylineVertex3d v in m_vertices)
                v.TransformGeometry(transform);
        }

        public override object Clone()
        {
            Polyline3d copy = (Polyline3d)base.Clone();
            copy.m_vertices = m_vertices.ConvertAll(v => (PolylineVertex3d)v.Clone());
            return copy;
        }
    }
}
