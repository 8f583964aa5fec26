// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Polyline): a
// lightweight polyline: 2-D vertices (with bulges and widths) in the plane of its normal at its
// elevation; its parameter at vertex i is i, along straight and arc segments in between.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Polyline : Curve
    {
        List<Point2d> m_points = new List<Point2d>();
        List<double> m_bulges = new List<double>();
        List<double> m_startWidths = new List<double>();
        List<double> m_endWidths = new List<double>();
        Vector3d m_normal = Vector3d.ZAxis;
        double m_elevation, m_thickness, m_constantWidth;
        bool m_closed, m_plinegen;

        public Polyline() { }

        public Polyline(int vertices)
        {
            if (vertices < 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "vertices");
            m_points.Capacity = vertices;
        }

        public int NumberOfVertices { get { return m_points.Count; } }
        public Vector3d Normal { get { return m_normal; } set { m_normal = value.GetNormal(); } }
        public double Elevation { get { return m_elevation; } set { m_elevation = value; } }
        public double Thickness { get { return m_thickness; } set { m_thickness = value; } }
        public bool Plinegen { get { return m_plinegen; } set { m_plinegen = value; } }


        public double ConstantWidth
        {
            get { return m_constantWidth; }
            set
            {
                m_constantWidth = value;
                for (int i = 0; i < m_points.Count; i++)
                    m_startWidths[i] = m_endWidths[i] = value;
            }
        }

        public bool HasBulges { get { return m_bulges.Exists(b => b != 0); } }
        public bool HasWidth { get { return m_startWidths.Exists(w => w > 0) || m_endWidths.Exists(w => w > 0); } }
        public bool IsOnlyLines { get { return !HasBulges; } }

        void Check(int index, int count)
        {
            if (index < 0 || index >= count)
                throw new Runtime.Exception(ErrorStatus.InvalidIndex, "vertex " + index);
        }

        /// <summary>A negative width takes the constant width.</summary>
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            Check(index, m_points.Count + 1);
            m_points.Insert(index, pt);
            m_bulges.Insert(index, bulge);
            m_startWidths.Insert(index, startWidth < 0 ? m_constantWidth : startWidth);
            m_endWidths.Insert(index, endWidth < 0 ? m_constantWidth : endWidth);
        }

        public void RemoveVertexAt(int index)
        {
            Check(index, m_points.Count);
            m_points.RemoveAt(index);
            m_bulges.RemoveAt(index);
            m_startWidths.RemoveAt(index);
            m_endWidths.RemoveAt(index);
        }

        /// <summary>Keeps the first vertices (reuse) or none.</summary>
        public void Reset(bool reuse, int vertices)
        {
            int keep = reuse ? Math.Min(vertices, m_points.Count) : 0;
            m_points.RemoveRange(keep, m_points.Count - keep);
            m_bulges.RemoveRange(keep, m_bulges.Count - keep);
            m_startWidths.RemoveRange(keep, m_startWidths.Count - keep);
            m_endWidths.RemoveRange(keep, m_endWidths.Count - keep);
        }

        public Point2d GetPoint2dAt(int index) { Check(index, m_points.Count); return m_points[index]; }
        public double GetBulgeAt(int index) { Check(index, m_points.Count); return m_bulges[index]; }
        public double GetStartWidthAt(int index) { Check(index, m_points.Count); return m_startWidths[index]; }
        public double GetEndWidthAt(int index) { Check(index, m_points.Count); return m_endWidths[index]; }
        public void SetPointAt(int index, Point2d point) { Check(index, m_points.Count); m_points[index] = point; }
        public void SetBulgeAt(int index, double bulge) { Check(index, m_points.Count); m_bulges[index] = bulge; }
        public void SetStartWidthAt(int index, double startWidth) { Check(index, m_points.Count); m_startWidths[index] = startWidth; }
        public void SetEndWidthAt(int index, double endWidth) { Check(index, m_points.Count); m_endWidths[index] = endWidth; }

        Matrix3d PlaneToWorld { get { return Matrix3d.PlaneToWorld(m_normal) * Matrix3d.Displacement(new Vector3d(0, 0, m_elevation)); } }

        public Point3d GetPoint3dAt(int index)
        {
            Check(index, m_points.Count);
            return new Point3d(m_points[index].X, m_points[index].Y, 0).TransformBy(PlaneToWorld);
        }

        /// <summary>Takes the vertices of a 2-D polyline (the stand-in has 2-D polylines only as this kind).</summary>
        public void ConvertFrom(Entity entity, bool transferId)
        {
            // transferId is ignored here, whereas the real class swaps object ids with the source
            // entity when it is true.
            Polyline other = entity as Polyline;
            if (other == null)
                throw new Runtime.Exception(ErrorStatus.WrongObjectType, entity.GetType().Name);
            m_points = new List<Point2d>(other.m_points);
            m_bulges = new List<double>(other.m_bulges);
            m_startWidths = new List<double>(other.m_startWidths);
            m_endWidths = new List<double>(other.m_endWidths);
            m_normal = other.m_normal;
            m_elevation = other.m_elevation;
            m_closed = other.m_closed;
            SetPropertiesFrom(other);
        }

        /// <summary>The same polyline as a 2-D polyline (vertices at the elevation, in the normal's coordinates).</summary>
        public Polyline2d ConvertTo(bool transferId)
        {
            // transferId is ignored here, whereas the real class gives the new 2-D polyline this
            // polyline's id when it is true.
            Polyline2d p = new Polyline2d();
            p.SetPropertiesFrom(this);
            p.Normal = m_normal;
            p.Closed = m_closed;
            for (int i = 0; i < m_points.Count; i++)
                p.AppendVertex(new Vertex2d(new Point3d(m_points[i].X, m_points[i].Y, m_elevation), m_bulges[i], m_startWidths[i], m_endWidths[i], 0));
            return p;
        }

        int Segments { get { return m_points.Count == 0 ? 0 : (m_closed ? m_points.Count : m_points.Count - 1); } }

        public override double StartParam { get { return 0; } }
        public override double EndParam { get { return Segments; } }
        public override bool Closed { get { return m_closed; } set { m_closed = value; } }

        /// <summary>The point of segment i at fraction f (the arc of bulge b turns 4 atan b).</summary>
        Point2d Segment(int i, double f)
        {
            Point2d a = m_points[i], b = m_points[(i + 1) % m_points.Count];
            double bulge = m_bulges[i];
            if (bulge == 0)
                return a + (b - a) * f;
            double theta = 4 * Math.Atan(bulge);
            double chord = a.DistanceTo(b);
            double r = chord / (2 * Math.Sin(theta / 2));
            Vector2d mid = (b - a) * 0.5;
            Vector2d perp = new Vector2d(-mid.Y, mid.X).GetNormal();
            double d = r * Math.Cos(theta / 2);
            Point2d c = a + mid + perp * d;
            double start = (a - c).Angle;
            double ang = start + theta * f;
            double rad = Math.Abs(r);
            return new Point2d(c.X + rad * Math.Cos(ang), c.Y + rad * Math.Sin(ang));
        }

        /// <summary>
        /// The parameter is not range-checked. For example, with three open vertices, Segments is 2
        /// and 5 gives i = 1 and f = 4, which extrapolates past the end of the last segment. The
        /// real class throws for a parameter outside StartParam to EndParam.
        /// </summary>
        public override Point3d GetPointAtParameter(double value)
        {
            if (m_points.Count == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "empty polyline");
            int i = Math.Min((int)Math.Floor(value), Math.Max(0, Segments - 1));
            Point2d p = Segments == 0 ? m_points[0] : Segment(i, value - i);
            return new Point3d(p.X, p.Y, 0).TransformBy(PlaneToWorld);
        }

        /// <summary>
        /// This is a finite difference over ±1e-6 in parameter, so at a vertex it blends the
        /// directions of the two segments that meet there, whereas the real class gives the
        /// analytic derivative of one segment.
        /// </summary>
        public override Vector3d GetFirstDerivative(double value)
        {
            const double h = 1e-6;
            double a = Math.Max(StartParam, value - h), b = Math.Min(EndParam, value + h);
            return (GetPointAtParameter(b) - GetPointAtParameter(a)) / (b - a);
        }

        public override Vector3d GetSecondDerivative(double value)
        {
            const double h = 1e-4;
            double a = Math.Max(StartParam, value - h), b = Math.Min(EndParam, value + h);
            return (GetFirstDerivative(b) - GetFirstDerivative(a)) / (b - a);
        }

        protected internal override Point3d[] GetBoundaryPoints()
        {
            List<Point3d> pts = new List<Point3d>();
            if (m_points.Count == 0)
                return null;
            for (int i = 0; i < Segments; i++)
                for (int k = 0; k < 16; k++)
                    pts.Add(GetPointAtParameter(i + k / 16.0));
            pts.Add(GetPointAtParameter(EndParam));
            return pts.ToArray();
        }

        protected internal override Plane GetEntityPlane()
        {
            return new Plane(Point3d.Origin + m_normal * m_elevation, m_normal);
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            Matrix3d oldToWorld = PlaneToWorld;
            Vector3d normal = m_normal.TransformBy(transform).GetNormal();
            Point3d origin = Point3d.Origin.TransformBy(oldToWorld).TransformBy(transform);
            m_normal = normal;
            m_elevation = origin.GetAsVector().DotProduct(normal);
            Matrix3d toPlane = PlaneToWorld.Inverse();
            for (int i = 0; i < m_points.Count; i++)
            {
                Point3d p = new Point3d(m_points[i].X, m_points[i].Y, 0).TransformBy(oldToWorld).TransformBy(transform).TransformBy(toPlane);
                m_points[i] = new Point2d(p.X, p.Y);
            }
        }
    }
}
