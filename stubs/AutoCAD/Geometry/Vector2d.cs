// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Vector2d): a vector in
// the plane, with real arithmetic.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Vector2d
    {
        double m_x, m_y;

        public Vector2d(double x, double y)
        {
            m_x = x;
            m_y = y;
        }

        public static Vector2d XAxis { get { return new Vector2d(1, 0); } }
        public static Vector2d YAxis { get { return new Vector2d(0, 1); } }

        public double X { get { return m_x; } }
        public double Y { get { return m_y; } }
        public double Length { get { return Math.Sqrt(m_x * m_x + m_y * m_y); } }

        /// <summary>The angle from the X axis, 0 to 2 pi.</summary>
        public double Angle
        {
            get
            {
                double a = Math.Atan2(m_y, m_x);
                return a < 0 ? a + 2 * Math.PI : a;
            }
        }

        public static Vector2d operator +(Vector2d a, Vector2d b) { return new Vector2d(a.m_x + b.m_x, a.m_y + b.m_y); }
        public static Vector2d operator -(Vector2d a, Vector2d b) { return new Vector2d(a.m_x - b.m_x, a.m_y - b.m_y); }
        public static Vector2d operator -(Vector2d a) { return new Vector2d(-a.m_x, -a.m_y); }
        public static Vector2d operator *(Vector2d a, double s) { return new Vector2d(a.m_x * s, a.m_y * s); }
        public static Vector2d operator *(double s, Vector2d a) { return a * s; }

        public Vector2d RotateBy(double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return new Vector2d(c * m_x - s * m_y, s * m_x + c * m_y);
        }

        public Vector2d GetNormal()
        {
            double l = Length;
            return l == 0 ? this : new Vector2d(m_x / l, m_y / l);
        }

        public double DotProduct(Vector2d v) { return m_x * v.m_x + m_y * v.m_y; }

        public double GetAngleTo(Vector2d v)
        {
            double c = DotProduct(v) / (Length * v.Length);
            return Math.Acos(Math.Max(-1, Math.Min(1, c)));
        }

        public override bool Equals(object obj) { return obj is Vector2d && ((Vector2d)obj).m_x == m_x && ((Vector2d)obj).m_y == m_y; }
        public override int GetHashCode() { return m_x.GetHashCode() ^ m_y.GetHashCode() * 7; }
        public override string ToString() { return "(" + m_x + "," + m_y + ")"; }
    }
}
