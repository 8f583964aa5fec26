// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Torus): a torus about a
// centre and an axis, its tube (minor radius) swept at the major radius; U is the sweep angle
// about the axis from the reference axis, V the angle round the tube.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class Torus : Surface
    {
        readonly double m_majorRadius;
        readonly double m_minorRadius;
        readonly Point3d m_center;
        readonly Vector3d m_axis;
        readonly Vector3d m_refAxis;
        readonly double m_startU, m_endU, m_startV, m_endV;

        public Torus(double majorRadius, double minorRadius, Point3d center, Vector3d axisOfSymmetry)
            : this(majorRadius, minorRadius, center, axisOfSymmetry, axisOfSymmetry.GetPerpendicularVector(), 0, 2 * Math.PI, 0, 2 * Math.PI)
        {
        }

        public Torus(double majorRadius, double minorRadius, Point3d center, Vector3d axisOfSymmetry, Vector3d refAxis, double startAngleU, double endAngleU, double startAngleV, double endAngleV)
        {
            if (!(minorRadius > 0))
                throw new ArgumentException("minor radius " + minorRadius);
            m_majorRadius = majorRadius;
            m_minorRadius = minorRadius;
            m_center = center;
            m_axis = axisOfSymmetry.GetNormal();
            m_refAxis = (refAxis - m_axis * refAxis.DotProduct(m_axis)).GetNormal();
            m_startU = startAngleU;
            m_endU = endAngleU;
            m_startV = startAngleV;
            m_endV = endAngleV;
        }

        public double MajorRadius { get { return m_majorRadius; } }
        public double MinorRadius { get { return m_minorRadius; } }
        public Point3d Center { get { return m_center; } }
        public Vector3d AxisOfSymmetry { get { return m_axis; } }
        public Vector3d ReferenceAxis { get { return m_refAxis; } }

        /// <summary>The sweep angles about the axis: start, end.</summary>
        public double[] GetAnglesInU() { return new double[] { m_startU, m_endU }; }

        /// <summary>The angles round the tube: start, end.</summary>
        public double[] GetAnglesInV() { return new double[] { m_startV, m_endV }; }
    }
}
