// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Line): a line
// segment; its parameter is the distance from the start point.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Line : Curve
    {
        Point3d m_start, m_end;
        Vector3d m_normal = Vector3d.ZAxis;
        double m_thickness;

        public Line() { }

        public Line(Point3d pointer1, Point3d pointer2)
        {
            m_start = pointer1;
            m_end = pointer2;
        }

        public override Point3d StartPoint { get { return m_start; } set { m_start = value; } }
        public override Point3d EndPoint { get { return m_end; } set { m_end = value; } }
        public Vector3d Delta { get { return m_end - m_start; } }
        public Vector3d Normal { get { return m_normal; } set { m_normal = value.GetNormal(); } }
        public double Thickness { get { return m_thickness; } set { m_thickness = value; } }
        public double Length { get { return Delta.Length; } }

        public override double StartParam { get { return 0; } }
        public override double EndParam { get { return Delta.Length; } }
        public override double Area { get { return 0; } }

        public override Point3d GetPointAtParameter(double value) { return m_start + Delta.GetNormal() * value; }
        public override Vector3d GetFirstDerivative(double value) { return Delta.GetNormal(); }
        public override Vector3d GetSecondDerivative(double value) { return new Vector3d(); }
        protected override double LengthBetween(double from, double to) { return to - from; }

        public override Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
        {
            double t = (givenPoint - m_start).DotProduct(Delta.GetNormal());
            if (!extend)
                t = System.Math.Max(0, System.Math.Min(Delta.Length, t));
            return GetPointAtParameter(t);
        }

        protected internal override Point3d[] GetBoundaryPoints()
        {
            Vector3d h = m_normal * m_thickness;
            return new Point3d[] { m_start, m_end, m_start + h, m_end + h };
        }

        protected override void ExtendTo(bool start, Point3d point)
        {
            if (start)
                m_start = point;
            else
                m_end = point;
        }

        protected override Curve Offset(double distance, Vector3d? normal)
        {
            Vector3d n = normal ?? m_normal;
            Vector3d side = Delta.CrossProduct(n).GetNormal() * distance;
            Line l = (Line)Clone();
            l.m_start = m_start + side;
            l.m_end = m_end + side;
            return l;
        }

        protected override Curve Piece(double from, double to)
        {
            Line l = (Line)Clone();
            l.m_start = GetPointAtParameter(from);
            l.m_end = GetPointAtParameter(to);
            return l;
        }

        public override Curve GetProjectedCurve(Plane planeToProjectOn, Vector3d projectionDirection)
        {
            Line l = (Line)Clone();
            l.m_start = Project(m_start, planeToProjectOn, projectionDirection);
            l.m_end = Project(m_end, planeToProjectOn, projectionDirection);
            l.m_normal = planeToProjectOn.Normal;
            return l;
        }

        protected internal override Plane GetEntityPlane()
        {
            Vector3d d = Delta;
            return new Plane(m_start, d.IsParallelTo(m_normal) || d.IsZeroLength() ? m_normal : d.CrossProduct(m_normal.CrossProduct(d)).GetNormal());
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            m_start = m_start.TransformBy(transform);
            m_end = m_end.TransformBy(transform);
            m_normal = m_normal.TransformBy(transform).GetNormal();
        }
    }
}
