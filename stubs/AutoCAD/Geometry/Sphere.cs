// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Sphere): a sphere about a
// centre, of a radius, with its north axis and reference axis, bounded in latitude (U, from -pi/2
// at the south pole to pi/2 at the north pole) and longitude (V, from the reference axis about the
// north axis).
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class Sphere : Surface
    {
        readonly double m_radius;
        readonly Point3d m_center;
        readonly Vector3d m_northAxis;
        readonly Vector3d m_refAxis;
        readonly double m_startU, m_endU, m_startV, m_endV;

        public Sphere(double radius, Point3d center)
            : this(radius, center, Vector3d.ZAxis, Vector3d.XAxis, -Math.PI / 2, Math.PI / 2, 0, 2 * Math.PI)
        {
        }

        public Sphere(double radius, Point3d center, Vector3d northAxis, Vector3d refAxis, double startAngleU, double endAngleU, double startAngleV, double endAngleV)
        {
            if (!(radius > 0))
                throw new ArgumentException("radius " + radius);
            m_radius = radius;
            m_center = center;
            m_northAxis = northAxis.GetNormal();
            m_refAxis = (refAxis - m_northAxis * refAxis.DotProduct(m_northAxis)).GetNormal();
            m_startU = startAngleU;
            m_endU = endAngleU;
            m_startV = startAngleV;
            m_endV = endAngleV;
        }

        public double Radius { get { return m_radius; } }
        public Point3d Center { get { return m_center; } }
        public Vector3d NorthAxis { get { return m_northAxis; } }
        public Vector3d ReferenceAxis { get { return m_refAxis; } }

        /// <summary>The latitudes it spans: start, end.</summary>
        public double[] GetAnglesInU() { return new double[] { m_startU, m_endU }; }

        /// <summary>The longitudes it spans: start, end.</summary>
        public double[] GetAnglesInV() { return new double[] { m_startV, m_endV }; }
    }
}
