// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Point2d): a point in the
// plane, with real arithmetic.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d
    {
        double m_x, m_y;

        public Point2d(double x, double y)
        {
            m_x = x;
            m_y = y;
        }

        public static Point2d Origin { get { return new Point2d(0, 0); } }

        public double X { get { return m_x; } }
        public double Y { get { return m_y; } }

        public static Point2d operator +(Point2d p, Vector2d v) { return new Point2d(p.m_x + v.X, p.m_y + v.Y); }
        public static Point2d operator -(Point2d p, Vector2d v) { return new Point2d(p.m_x - v.X, p.m_y - v.Y); }
        public static Vector2d operator -(Point2d a, Point2d b) { return new Vector2d(a.m_x - b.m_x, a.m_y - b.m_y); }
        public static bool operator ==(Point2d a, Point2d b) { return a.m_x == b.m_x && a.m_y == b.m_y; }
        public static bool operator !=(Point2d a, Point2d b) { return !(a == b); }

        public double DistanceTo(Point2d p) { return (p - this).Length; }
        public Vector2d GetVectorTo(Point2d p) { return p - this; }
        /// <summary>
        /// Unlike the library's Point2d, which also has an IsEqualTo overload that takes a
        /// Tolerance, this stub always compares against Tolerance.Global, so two points count as
        /// equal only within 1e-10 of each other.
        /// </summary>
        public bool IsEqualTo(Point2d p) { return DistanceTo(p) <= Tolerance.Global.EqualPoint; }
        public Vector2d GetAsVector() { return new Vector2d(m_x, m_y); }

        public override bool Equals(object obj) { return obj is Point2d && (Point2d)obj == this; }
        public override int GetHashCode() { return m_x.GetHashCode() ^ m_y.GetHashCode() * 7; }
        public override string ToString() { return "(" + m_x + "," + m_y + ")"; }
    }
}
