// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Point3d): a point in
// 3-D space, with real arithmetic.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        double m_x, m_y, m_z;

        public Point3d(double x, double y, double z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }

        public Point3d(double[] xyz) : this(xyz[0], xyz[1], xyz[2]) { }

        public static Point3d Origin { get { return new Point3d(0, 0, 0); } }

        public double X { get { return m_x; } }
        public double Y { get { return m_y; } }
        public double Z { get { return m_z; } }

        public double this[int index]
        {
            get { return index == 0 ? m_x : index == 1 ? m_y : m_z; }
        }

        public static Point3d operator +(Point3d p, Vector3d v) { return new Point3d(p.m_x + v.X, p.m_y + v.Y, p.m_z + v.Z); }
        public static Point3d operator -(Point3d p, Vector3d v) { return new Point3d(p.m_x - v.X, p.m_y - v.Y, p.m_z - v.Z); }
        public static Vector3d operator -(Point3d a, Point3d b) { return new Vector3d(a.m_x - b.m_x, a.m_y - b.m_y, a.m_z - b.m_z); }
        public static Point3d operator *(Matrix3d m, Point3d p) { return p.TransformBy(m); }
        public static Point3d operator *(double s, Point3d p) { return new Point3d(s * p.m_x, s * p.m_y, s * p.m_z); }
        public static Point3d operator *(Point3d p, double s) { return s * p; }
        public static Point3d operator /(Point3d p, double s) { return new Point3d(p.m_x / s, p.m_y / s, p.m_z / s); }
        public static bool operator ==(Point3d a, Point3d b) { return a.m_x == b.m_x && a.m_y == b.m_y && a.m_z == b.m_z; }
        public static bool operator !=(Point3d a, Point3d b) { return !(a == b); }

        public Point3d Add(Vector3d v) { return this + v; }
        public Point3d Subtract(Vector3d v) { return this - v; }
        public Point3d MultiplyBy(double s) { return this * s; }
        public Point3d DivideBy(double s) { return this / s; }
        public Vector3d GetAsVector() { return new Vector3d(m_x, m_y, m_z); }
        public Vector3d GetVectorTo(Point3d p) { return p - this; }
        public double DistanceTo(Point3d p) { return (p - this).Length; }
        public bool IsEqualTo(Point3d p) { return IsEqualTo(p, Tolerance.Global); }
        public bool IsEqualTo(Point3d p, Tolerance tol) { return DistanceTo(p) <= tol.EqualPoint; }
        public double[] ToArray() { return new double[] { m_x, m_y, m_z }; }

        public Point3d TransformBy(Matrix3d m)
        {
            double x = m[0, 0] * m_x + m[0, 1] * m_y + m[0, 2] * m_z + m[0, 3];
            double y = m[1, 0] * m_x + m[1, 1] * m_y + m[1, 2] * m_z + m[1, 3];
            double z = m[2, 0] * m_x + m[2, 1] * m_y + m[2, 2] * m_z + m[2, 3];
            double w = m[3, 0] * m_x + m[3, 1] * m_y + m[3, 2] * m_z + m[3, 3];
            if (w != 1.0 && w != 0.0)
            {
                x /= w; y /= w; z /= w;
            }
            return new Point3d(x, y, z);
        }

        /// <summary>The point's 2-D coordinates in the plane's own coordinate system.</summary>
        public Point2d Convert2d(Plane plane)
        {
            Point3d p = TransformBy(Matrix3d.WorldToPlane(plane));
            return new Point2d(p.m_x, p.m_y);
        }

        public Point3d OrthoProject(Plane plane)
        {
            Vector3d n = plane.Normal;
            return this - n * (this - plane.PointOnPlane).DotProduct(n);
        }

        public override bool Equals(object obj) { return obj is Point3d && (Point3d)obj == this; }
        public override int GetHashCode() { return m_x.GetHashCode() ^ m_y.GetHashCode() * 7 ^ m_z.GetHashCode() * 13; }
        public override string ToString() { return "(" + m_x + "," + m_y + "," + m_z + ")"; }
    }
}
