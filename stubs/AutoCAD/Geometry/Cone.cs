// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Cone): a circular cone
// about an axis, given by its base circle (centre, radius) and its half angle (cosine and sine);
// the radius shrinks along the axis by tan(half angle) a unit of height. The reference axis
// (perpendicular to the axis) is where its angle is zero.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class Cone : Surface
    {
        readonly double m_cosine;
        readonly double m_sine;
        readonly Point3d m_baseCenter;
        readonly double m_baseRadius;
        readonly Vector3d m_axis;
        readonly Vector3d m_refAxis;

        public Cone(double cosineAngle, double sineAngle, Point3d baseOrigin, double baseRadius, Vector3d axisOfSymmetry, Vector3d refAxis)
        {
            double length = Math.Sqrt(cosineAngle * cosineAngle + sineAngle * sineAngle);
            if (!(length > 0) || !(baseRadius >= 0))
                throw new ArgumentException("cone");
            m_cosine = cosineAngle / length;
            m_sine = sineAngle / length;
            m_baseCenter = baseOrigin;
            m_baseRadius = baseRadius;
            m_axis = axisOfSymmetry.GetNormal();
            m_refAxis = (refAxis - m_axis * refAxis.DotProduct(m_axis)).GetNormal();
        }

        public Point3d BaseCenter { get { return m_baseCenter; } }
        public double BaseRadius { get { return m_baseRadius; } }
        public Vector3d AxisOfSymmetry { get { return m_axis; } }
        public Vector3d ReferenceAxis { get { return m_refAxis; } }
        public double HalfAngle { get { return Math.Atan2(m_sine, m_cosine); } }

        /// <summary>The apex, where the radius comes to zero (none for a half angle of zero).</summary>
        public Point3d Apex
        {
            get
            {
                if (m_sine == 0)
                    throw new InvalidOperationException("a cone of half angle zero has no apex");
                return m_baseCenter + m_axis * (m_baseRadius * m_cosine / m_sine);
            }
        }
    }
}
