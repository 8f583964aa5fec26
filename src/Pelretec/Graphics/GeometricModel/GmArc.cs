using System;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// A circular arc about CenterPos in the plane normal to Normal. Its angles (radians) are
    /// measured counterclockwise about Normal from the X direction of the system
    /// GeGeneralCoordinateSystem3d(CenterPos, Normal), from StartAngle to EndAngle.
    /// </summary>
    public class GmArc : GmPrimitive
    {
        private GePoint3d m_ptCenter;
        private GeDirection3d m_vNormal = GeDirection3d.DZ;
        private double m_dRadius;
        private double m_dStartAngle;
        private double m_dEndAngle;

        public GmArc()
        {
        }

        public GePoint3d CenterPos
        {
            get { return m_ptCenter; }
            set { m_ptCenter = value; }
        }

        public GeDirection3d Normal
        {
            get { return m_vNormal; }
            set { m_vNormal = value; }
        }

        public double Radius
        {
            get { return m_dRadius; }
            set { m_dRadius = value; }
        }

        public double StartAngle
        {
            get { return m_dStartAngle; }
            set { m_dStartAngle = value; }
        }

        public double EndAngle
        {
            get { return m_dEndAngle; }
            set { m_dEndAngle = value; }
        }

        /// <summary>
        /// The axis at the start point of the arc, pointing along the arc (its tangent).
        /// </summary>
        public GeAxis3d GetAxisAtFirstPoint()
        {
            GeGeneralCoordinateSystem3d plane = new GeGeneralCoordinateSystem3d(m_ptCenter, m_vNormal);
            GeVector3d vX = new GeVector3d(plane.XDirection);
            GeVector3d vY = new GeVector3d(plane.YDirection);
            double c = Math.Cos(m_dStartAngle);
            double s = Math.Sin(m_dStartAngle);
            GePoint3d ptStart = m_ptCenter + (vX * c + vY * s) * m_dRadius;
            return new GeAxis3d(ptStart, vY * c - vX * s);
        }

        public override bool Equals(object obj)
        {
            GmArc aArc = obj as GmArc;
            if (aArc == null)
                return false;
            if (!m_ptCenter.IsEqualTo(aArc.m_ptCenter))
                return false;
            if (!m_vNormal.IsEqualTo(aArc.m_vNormal))
                return false;
            if (m_dRadius != aArc.m_dRadius)
                return false;
            if (m_dStartAngle != aArc.m_dStartAngle)
                return false;
            if (m_dEndAngle != aArc.m_dEndAngle)
                return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Carries the arc as a figure: centre, normal and start point are transformed and the
        /// angles are measured again in the new plane; the swept angle is kept. A transformation
        /// that reverses orientation (a mirror) reverses the normal so the arc still runs
        /// counterclockwise about it. The radius follows the scale factor.
        /// </summary>
        public override void TransformBy(GeTransformation3d form)
        {
            GeGeneralCoordinateSystem3d plane = new GeGeneralCoordinateSystem3d(m_ptCenter, m_vNormal);
            GeVector3d vStart = new GeVector3d(plane.XDirection) * Math.Cos(m_dStartAngle) + new GeVector3d(plane.YDirection) * Math.Sin(m_dStartAngle);
            double dSweep = m_dEndAngle - m_dStartAngle;

            m_ptCenter.Transform(form);
            m_vNormal.Transform(form);
            if (form.VectorialPart.Determinant < 0)
                m_vNormal.Reverse();
            vStart.Transform(form);
            m_dRadius = m_dRadius * Math.Abs(form.ScaleFactor);

            GeGeneralCoordinateSystem3d newPlane = new GeGeneralCoordinateSystem3d(m_ptCenter, m_vNormal);
            m_dStartAngle = newPlane.XDirection.AngleWithRefTo(vStart.Direction, m_vNormal);
            m_dEndAngle = m_dStartAngle + dSweep;
        }
    }
}
