// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Vector3d): a 3-D vector,
// with real arithmetic.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Vector3d
    {
        double m_x, m_y, m_z;

        public Vector3d(double x, double y, double z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }

        public Vector3d(double[] xyz) : this(xyz[0], xyz[1], xyz[2]) { }

        public static Vector3d XAxis { get { return new Vector3d(1, 0, 0); } }
        public static Vector3d YAxis { get { return new Vector3d(0, 1, 0); } }
        public static Vector3d ZAxis { get { return new Vector3d(0, 0, 1); } }

        public double X { get { return m_x; } }
        public double Y { get { return m_y; } }
        public double Z { get { return m_z; } }

        public double this[int index]
        {
            get { return index == 0 ? m_x : index == 1 ? m_y : m_z; }
        }

        public double Length { get { return Math.Sqrt(m_x * m_x + m_y * m_y + m_z * m_z); } }
        public double LengthSqrd { get { return m_x * m_x + m_y * m_y + m_z * m_z; } }

        public static Vector3d operator +(Vector3d a, Vector3d b) { return new Vector3d(a.m_x + b.m_x, a.m_y + b.m_y, a.m_z + b.m_z); }
        public static Vector3d operator -(Vector3d a, Vector3d b) { return new Vector3d(a.m_x - b.m_x, a.m_y - b.m_y, a.m_z - b.m_z); }
        public static Vector3d operator -(Vector3d a) { return new Vector3d(-a.m_x, -a.m_y, -a.m_z); }
        public static Vector3d operator *(Vector3d a, double s) { return new Vector3d(a.m_x * s, a.m_y * s, a.m_z * s); }
        public static Vector3d operator *(double s, Vector3d a) { return a * s; }
        public static Vector3d operator *(Matrix3d m, Vector3d v) { return v.TransformBy(m); }
        public static Vector3d operator /(Vector3d a, double s) { return new Vector3d(a.m_x / s, a.m_y / s, a.m_z / s); }
        public static bool operator ==(Vector3d a, Vector3d b) { return a.m_x == b.m_x && a.m_y == b.m_y && a.m_z == b.m_z; }
        public static bool operator !=(Vector3d a, Vector3d b) { return !(a == b); }

        public Vector3d Add(Vector3d v) { return this + v; }
        public Vector3d Subtract(Vector3d v) { return this - v; }
        public Vector3d Negate() { return -this; }
        public Vector3d MultiplyBy(double s) { return this * s; }
        public Vector3d DivideBy(double s) { return this / s; }
        public double DotProduct(Vector3d v) { return m_x * v.m_x + m_y * v.m_y + m_z * v.m_z; }

        public Vector3d CrossProduct(Vector3d v)
        {
            return new Vector3d(m_y * v.m_z - m_z * v.m_y, m_z * v.m_x - m_x * v.m_z, m_x * v.m_y - m_y * v.m_x);
        }

        public Vector3d GetNormal()
        {
            double l = Length;
            return l == 0 ? this : this / l;
        }

        /// <summary>
        /// The tolerance is ignored in this stub; the library's overload uses it to decide when the
        /// vector counts as zero length.
        /// </summary>
        public Vector3d GetNormal(Tolerance tol) { return GetNormal(); }

        /// <summary>The angle to the other vector, 0 to pi.</summary>
        public double GetAngleTo(Vector3d v)
        {
            double c = DotProduct(v) / (Length * v.Length);
            if (c > 1) c = 1;
            if (c < -1) c = -1;
            return Math.Acos(c);
        }

        /// <summary>The angle to the other vector, 0 to 2 pi, counter-clockwise about the reference.</summary>
        public double GetAngleTo(Vector3d v, Vector3d reference)
        {
            double a = GetAngleTo(v);
            if (CrossProduct(v).DotProduct(reference) < 0)
                a = 2 * Math.PI - a;
            return a;
        }

        /// <summary>A vector perpendicular to this one (the arbitrary-axis rule).</summary>
        public Vector3d GetPerpendicularVector()
        {
            Vector3d n = GetNormal();
            Vector3d x = (Math.Abs(n.m_x) < 1.0 / 64 && Math.Abs(n.m_y) < 1.0 / 64) ? YAxis.CrossProduct(n) : ZAxis.CrossProduct(n);
            return x.GetNormal();
        }

        public bool IsZeroLength() { return Length <= Tolerance.Global.EqualVector; }
        public bool IsUnitLength() { return Math.Abs(Length - 1) <= Tolerance.Global.EqualVector; }
        public bool IsEqualTo(Vector3d v) { return IsEqualTo(v, Tolerance.Global); }
        public bool IsEqualTo(Vector3d v, Tolerance tol) { return (this - v).Length <= tol.EqualVector; }
        public bool IsParallelTo(Vector3d v) { return IsParallelTo(v, Tolerance.Global); }
        public bool IsParallelTo(Vector3d v, Tolerance tol) { return GetNormal().CrossProduct(v.GetNormal()).Length <= tol.EqualVector; }
        public bool IsPerpendicularTo(Vector3d v) { return IsPerpendicularTo(v, Tolerance.Global); }
        public bool IsPerpendicularTo(Vector3d v, Tolerance tol) { return Math.Abs(GetNormal().DotProduct(v.GetNormal())) <= tol.EqualVector; }
        public bool IsCodirectionalTo(Vector3d v) { return IsParallelTo(v) && DotProduct(v) > 0; }
        public double[] ToArray() { return new double[] { m_x, m_y, m_z }; }

        public Vector3d TransformBy(Matrix3d m)
        {
            return new Vector3d(
                m[0, 0] * m_x + m[0, 1] * m_y + m[0, 2] * m_z,
                m[1, 0] * m_x + m[1, 1] * m_y + m[1, 2] * m_z,
                m[2, 0] * m_x + m[2, 1] * m_y + m[2, 2] * m_z);
        }

        public Vector3d RotateBy(double angle, Vector3d axis)
        {
            return TransformBy(Matrix3d.Rotation(angle, axis, Point3d.Origin));
        }

        public Point3d AsPoint() { return new Point3d(m_x, m_y, m_z); }

        public Vector2d Convert2d(Plane plane)
        {
            Vector3d v = TransformBy(Matrix3d.WorldToPlane(plane));
            return new Vector2d(v.m_x, v.m_y);
        }

        public override bool Equals(object obj) { return obj is Vector3d && (Vector3d)obj == this; }
        public override int GetHashCode() { return m_x.GetHashCode() ^ m_y.GetHashCode() * 7 ^ m_z.GetHashCode() * 13; }
        public override string ToString() { return "(" + m_x + "," + m_y + "," + m_z + ")"; }
    }
}
