// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Ellipse): an
// elliptical arc about its center in the plane of its normal; its parameter t gives
// center + major*cos t + minor*sin t; its angles are measured from the major axis.
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Ellipse : Curve
    {
        Point3d m_center;
        Vector3d m_normal = Vector3d.ZAxis;
        Vector3d m_majorAxis;
        double m_radiusRatio = 1;
        double m_startParam, m_endParam = 2 * Math.PI;

        public Ellipse() { }

        public Ellipse(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
        {
            Set(center, unitNormal, majorAxis, radiusRatio, startAngle, endAngle);
        }

        public void Set(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
        {
            if (radiusRatio <= 0 || radiusRatio > 1 || majorAxis.IsZeroLength() || !unitNormal.IsPerpendicularTo(majorAxis, new Tolerance(1e-9, 1e-9)))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "ellipse");
            m_center = center;
            m_normal = unitNormal.GetNormal();
            m_majorAxis = majorAxis;
            m_radiusRatio = radiusRatio;
            m_startParam = GetParameterAtAngle(startAngle);
            m_endParam = GetParameterAtAngle(endAngle);
            if (m_endParam <= m_startParam)
                m_endParam += 2 * Math.PI;
        }

        public Point3d Center { get { return m_center; } set { m_center = value; } }
        public Vector3d Normal { get { return m_normal; } }
        public Vector3d MajorAxis { get { return m_majorAxis; } }
        public Vector3d MinorAxis { get { return m_normal.CrossProduct(m_majorAxis) * m_radiusRatio; } }
        /// <summary>
        /// This setter takes any ratio, where AutoCAD rejects one outside (0, 1] as Set does here;
        /// a ratio of zero or below then reaches GetParameterAtAngle's division and MinorAxis
        /// unchecked.
        /// </summary>
        public double RadiusRatio { get { return m_radiusRatio; } set { m_radiusRatio = value; } }
        public bool IsNull { get { return m_majorAxis.IsZeroLength(); } }

        public double StartAngle
        {
            get { return GetAngleAtParameter(m_startParam); }
            set { m_startParam = GetParameterAtAngle(value); }
        }

        public double EndAngle
        {
            get { return GetAngleAtParameter(m_endParam); }
            set
            {
                m_endParam = GetParameterAtAngle(value);
                if (m_endParam <= m_startParam)
                    m_endParam += 2 * Math.PI;
            }
        }

        /// <summary>The angle from the major axis of the point at the parameter.</summary>
        public double GetAngleAtParameter(double value)
        {
            double a = Math.Atan2(m_radiusRatio * Math.Sin(value), Math.Cos(value));
            double turns = Math.Floor(value / (2 * Math.PI));
            if (a < 0)
                a += 2 * Math.PI;
            return a + turns * 2 * Math.PI;
        }

        public double GetParameterAtAngle(double angle)
        {
            double t = Math.Atan2(Math.Sin(angle) / m_radiusRatio, Math.Cos(angle));
            double turns = Math.Floor(angle / (2 * Math.PI));
            if (t < 0)
                t += 2 * Math.PI;
            return t + turns * 2 * Math.PI;
        }

        public override double StartParam { get { return m_startParam; } }
        public override double EndParam { get { return m_endParam; } }
        public override bool Closed { get { return Math.Abs(m_endParam - m_startParam - 2 * Math.PI) < 1e-12; } set { throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotApplicable, "Closed"); } }

        public override Point3d GetPointAtParameter(double value)
        {
            return m_center + m_majorAxis * Math.Cos(value) + MinorAxis * Math.Sin(value);
        }

        public override Vector3d GetFirstDerivative(double value)
        {
            return -m_majorAxis * Math.Sin(value) + MinorAxis * Math.Cos(value);
        }

        public override Vector3d GetSecondDerivative(double value)
        {
            return m_center - GetPointAtParameter(value);
        }

        /// <summary>
        /// Extents here come from 73 sampled points, so between samples the curve can bulge
        /// slightly past the box, while AutoCAD's extents take in the whole curve.
        /// </summary>
        protected internal override Point3d[] GetBoundaryPoints()
        {
            Point3d[] pts = new Point3d[73];
            for (int i = 0; i <= 72; i++)
                pts[i] = GetPointAtParameter(m_startParam + (m_endParam - m_startParam) * i / 72);
            return pts;
        }

        protected internal override Plane GetEntityPlane()
        {
            return new Plane(m_center, m_normal);
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            Vector3d minor = MinorAxis.TransformBy(transform);
            m_center = m_center.TransformBy(transform);
            m_majorAxis = m_majorAxis.TransformBy(transform);
            m_normal = m_majorAxis.CrossProduct(minor).GetNormal();
            m_radiusRatio = minor.Length / m_majorAxis.Length;
        }
    }
}
