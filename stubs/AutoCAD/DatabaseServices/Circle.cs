// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Circle): a circle
// in the plane of its normal; its parameter is the angle from the plane's X axis.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Circle : Curve
    {
        Point3d m_center;
        Vector3d m_normal = Vector3d.ZAxis;
        double m_radius;
        double m_thickness;

        public Circle() { }

        public Circle(Point3d center, Vector3d normal, double radius)
        {
            m_center = center;
            m_normal = normal.GetNormal();
            m_radius = radius;
        }

        public Point3d Center { get { return m_center; } set { m_center = value; } }
        public Vector3d Normal { get { return m_normal; } set { m_normal = value.GetNormal(); } }
        public double Radius { get { return m_radius; } set { m_radius = value; } }
        public double Thickness { get { return m_thickness; } set { m_thickness = value; } }
        public double Diameter { get { return 2 * m_radius; } }
        public double Circumference { get { return 2 * Math.PI * m_radius; } }

        public override double StartParam { get { return 0; } }
        public override double EndParam { get { return 2 * Math.PI; } }
        public override bool Closed { get { return true; } set { throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotApplicable, "Closed"); } }
        public override bool IsPeriodic { get { return true; } }
        public override double Area { get { return Math.PI * m_radius * m_radius; } }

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

        public override Vector3d GetSecondDerivative(double value)
        {
            return m_center - GetPointAtParameter(value);
        }

        protected override double LengthBetween(double from, double to) { return (to - from) * m_radius; }

        protected internal override Point3d[] GetBoundaryPoints()
        {
            Point3d[] pts = new Point3d[72];
            for (int i = 0; i < 36; i++)
            {
                pts[i] = GetPointAtParameter(i * Math.PI / 18);
                pts[36 + i] = pts[i] + m_normal * m_thickness;
            }
            return pts;
        }

        /// <summary>Outward (positive) or inward by the distance; a circle about the same center.</summary>
        protected override Curve Offset(double distance, Vector3d? normal)
        {
            double r = m_radius + (normal != null && normal.Value.DotProduct(m_normal) < 0 ? -distance : distance);
            if (r <= 0)
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, "offset beyond the center");
            Circle c = (Circle)Clone();
            c.m_radius = r;
            return c;
        }

        /// <summary>The arcs between the parameters (angles).</summary>
        protected override Curve Piece(double from, double to)
        {
            return new Arc(m_center, m_normal, m_radius, from, to);
        }

        public override Curve GetProjectedCurve(Plane planeToProjectOn, Vector3d projectionDirection)
        {
            // A plane not parallel to the circle's raises an exception in this stub, while AutoCAD
            // returns the projected shape as an Ellipse.
            if (!m_normal.IsParallelTo(planeToProjectOn.Normal))
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotApplicable, "projection of a circle onto a plane not parallel to it");
            Circle c = (Circle)Clone();
            c.m_center = Project(m_center, planeToProjectOn, projectionDirection);
            return c;
        }

        protected internal override Plane GetEntityPlane()
        {
            return new Plane(m_center, m_normal);
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            Point3d onCircle = GetPointAtParameter(0).TransformBy(transform);
            m_center = m_center.TransformBy(transform);
            m_normal = m_normal.TransformBy(transform).GetNormal();
            m_radius = onCircle.DistanceTo(m_center);
        }
    }
}
