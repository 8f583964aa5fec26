// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Plane): an unbounded
// plane through a point with a normal.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class Plane : Surface
    {
        Point3d m_origin;
        Vector3d m_normal;

        public Plane() : this(Point3d.Origin, Vector3d.ZAxis) { }

        public Plane(Point3d origin, Vector3d normal)
        {
            m_origin = origin;
            m_normal = normal.GetNormal();
        }

        public Plane(Point3d origin, Vector3d uAxis, Vector3d vAxis) : this(origin, uAxis.CrossProduct(vAxis)) { }

        public Vector3d Normal { get { return m_normal; } }
        public Point3d PointOnPlane { get { return m_origin; } }

        /// <summary>The plane's coordinate system: origin, and X axis by the arbitrary-axis rule.</summary>
        public CoordinateSystem3d GetCoordinateSystem()
        {
            Vector3d x = m_normal.GetPerpendicularVector();
            Vector3d y = m_normal.CrossProduct(x).GetNormal();
            return new CoordinateSystem3d(m_origin, x, y);
        }

        public double DistanceTo(Point3d point)
        {
            return Math.Abs((point - m_origin).DotProduct(m_normal));
        }

        public PlanarEquationCoefficients Coefficients
        {
            get
            {
                return new PlanarEquationCoefficients(m_normal.X, m_normal.Y, m_normal.Z, -m_origin.GetAsVector().DotProduct(m_normal));
            }
        }
    }
}
