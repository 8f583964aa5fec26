// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Cylinder): a circular
// cylinder about an axis through its origin, of a radius; the reference axis (perpendicular to
// the axis) is where its angle is zero.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class Cylinder : Surface
    {
        readonly double m_radius;
        readonly Point3d m_origin;
        readonly Vector3d m_axis;
        readonly Vector3d m_refAxis;

        public Cylinder(double radius, Point3d origin, Vector3d axisOfSymmetry, Vector3d refAxis)
        {
            if (!(radius > 0))
                throw new ArgumentException("radius " + radius);
            m_radius = radius;
            m_origin = origin;
            m_axis = axisOfSymmetry.GetNormal();
            m_refAxis = (refAxis - m_axis * refAxis.DotProduct(m_axis)).GetNormal();
        }

        public double Radius { get { return m_radius; } }
        public Point3d Origin { get { return m_origin; } }
        public Vector3d AxisOfSymmetry { get { return m_axis; } }
        public Vector3d ReferenceAxis { get { return m_refAxis; } }
    }
}
