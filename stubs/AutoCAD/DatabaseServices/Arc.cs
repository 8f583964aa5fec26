// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Arc): an arc of a
// circle, counter-clockwise about its normal from the start angle to the end angle; its parameter
// is the angle.
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Arc : Curve
    {
        Point3d m_center;
        Vector3d m_normal = Vector3d.ZAxis;
        double m_radius, m_startAngle, m_endAngle;
        double m_thickness;

        public Arc() { }

        public Arc(Point3d center, double radius, double startAngle, double endAngle)
            : this(center, Vector3d.ZAxis, radius, startAngle, endAngle) { }

        public Arc(Point3d center, Vector3d normal, double radius, double startAngle, double endAngle)
        {
            m_center = center;
            m_normal = normal.GetNormal();
            m_radius = radius;
            m_startAngle = startAngle;
            m_endAngle = endAngle;
        }

        public Point3d Center { get { return m_center; } set { m_center = value; } }
        public Vector3d Normal { get { return m_normal; } set { m_normal = value.GetNormal(); } }
        public double Radius { get { return m_radius; } set { m_radius = value; } }
        public double StartAngle { get { return m_startAngle; } set { m_startAngle = value; } }
        public double EndAngle { get { return m_endAngle; } set { m_endAngle = value; } }
        public double Thickness { get { return m_thickness; } set { m_thickness = value; } }

        /// <summary>The swept angle, 0 to 2 pi.</summary>
        public double TotalAngle
        {
            get
            {
                double a = (m_endAngle - m_startAngle) % (2 * Math.PI);
                return a <= 0 ? a + 2 * Math.PI : a;
            }
        }

        public double Length { get { return TotalAngle * m_radius; } }

        public override double StartParam { get { return m_startAngle; } }
        public override double EndParam { get { return m_startAngle + TotalAngle; } }

        CoordinateSystem3d Cs { get { return Matrix3d.PlaneToWorld(new Plane(m_center, m_normal)).CoordinateSystem3d; } }

        public override Point3d GetPointAtParameter(double value)
        {
            CoordinateSystem3d cs = Cs;
            return m_center + cs.Xaxis * (m_radius * Math.Cos(value)) + cs.Yaxis * (m_radius * Math.Sin(value));
        }

        public override Vector3d GetFirstDerivative(double value)
        {
            CoordinateSystem3d cs = Cs;
            return cs.Xaxis * (-m_radius * Math.Sin(value)) + cs.Yaxis * (m_radius * Math.Cos(value));
        }

        public override Vector3d GetSecondDerivative(double value) { return m_center - GetPointAtParameter(value); }

        protected override double LengthBetween(double from, double to) { return (to - from) * m_radius; }

        protected internal override Point3d[] GetBoundaryPoints()
        {
            Point3d[] pts = new Point3d[37];
            for (int i = 0; i <= 36; i++)
                pts[i] = GetPointAtParameter(StartParam + TotalAngle * i / 36);
            return pts;
        }

        double AngleOf(Point3d point)
        {
            return Cs.Xaxis.GetAngleTo(point - m_center, m_normal);
        }

        protected override void ExtendTo(bool start, Point3d point)
        {
            if (start)
                m_startAngle = AngleOf(point);
            else
                m_endAngle = AngleOf(point);
        }

        /// <summary>Outward (positive) or inward by the distance; an arc about the same center.</summary>
        protected override Curve Offset(double distance, Vector3d? normal)
        {
            double r = m_radius + (normal != null && normal.Value.DotProduct(m_normal) < 0 ? -distance : distance);
            if (r <= 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "offset beyond the center");
            Arc a = (Arc)Clone();
            a.m_radius = r;
            return a;
        }

        protected override Curve Piece(double from, double to)
        {
            Arc a = (Arc)Clone();
            a.m_startAngle = from;
            a.m_endAngle = to;
            return a;
        }

        /// <summary>Onto a plane parallel to the arc's, along any direction: the same arc there.</summary>
        public override Curve GetProjectedCurve(Plane planeToProjectOn, Vector3d projectionDirection)
        {
            // A plane not parallel to the arc's raises an exception in this stub, while AutoCAD
            // returns the projected shape as an elliptical arc (an Ellipse).
            if (!m_normal.IsParallelTo(planeToProjectOn.Normal))
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "projection of an arc onto a plane not parallel to it");
            Arc a = (Arc)Clone();
            a.m_center = Project(m_center, planeToProjectOn, projectionDirection);
            return a;
        }

        protected internal override Plane GetEntityPlane()
        {
            return new Plane(m_center, m_normal);
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            Point3d start = StartPoint.TransformBy(transform), end = EndPoint.TransformBy(transform);
            Point3d mid = GetPointAtParameter(StartParam + TotalAngle / 2).TransformBy(transform);
            m_center = m_center.TransformBy(transform);
            Vector3d n = (start - m_center).CrossProduct(mid - m_center);
            m_normal = n.IsZeroLength() ? m_normal.TransformBy(transform).GetNormal() : n.GetNormal();
            if ((mid - m_center).CrossProduct(end - m_center).DotProduct(m_normal) < 0 && TotalAngle < Math.PI)
                m_normal = -m_normal;
            m_radius = start.DistanceTo(m_center);
            Vector3d x = Matrix3d.PlaneToWorld(new Plane(m_center, m_normal)).CoordinateSystem3d.Xaxis;
            m_startAngle = x.GetAngleTo(start - m_center, m_normal);
            m_endAngle = x.GetAngleTo(end - m_center, m_normal);
        }
    }
}
