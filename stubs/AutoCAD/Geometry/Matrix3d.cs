// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Matrix3d): a 4x4
// transformation matrix (row-major, points as columns), with real arithmetic.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Matrix3d
    {
        double[] m_data;

        public Matrix3d(double[] data)
        {
            m_data = (double[])data.Clone();
        }

        double[] Data
        {
            get
            {
                if (m_data == null)
                    m_data = new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
                return m_data;
            }
        }

        public static Matrix3d Identity { get { return new Matrix3d(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }); } }

        public double this[int row, int column]
        {
            get { return Data[row * 4 + column]; }
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            double[] r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++)
                        s += a[i, k] * b[k, j];
                    r[i * 4 + j] = s;
                }
            return new Matrix3d(r);
        }

        public static bool operator ==(Matrix3d a, Matrix3d b)
        {
            for (int i = 0; i < 16; i++)
                if (a.Data[i] != b.Data[i])
                    return false;
            return true;
        }

        public static bool operator !=(Matrix3d a, Matrix3d b) { return !(a == b); }

        /// <summary>This = left * this (the left transformation applies after this one).</summary>
        public Matrix3d PreMultiplyBy(Matrix3d left)
        {
            m_data = (left * this).Data;
            return this;
        }

        /// <summary>This = this * right (the right transformation applies before this one).</summary>
        public Matrix3d PostMultiplyBy(Matrix3d right)
        {
            m_data = (this * right).Data;
            return this;
        }

        public Matrix3d Transpose()
        {
            double[] r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    r[j * 4 + i] = this[i, j];
            return new Matrix3d(r);
        }

        /// <summary>The inverse, by Gauss-Jordan elimination with partial pivoting.</summary>
        public Matrix3d Inverse()
        {
            double[,] a = new double[4, 8];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                    a[i, j] = this[i, j];
                a[i, 4 + i] = 1;
            }
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++)
                    if (Math.Abs(a[r, c]) > Math.Abs(a[p, c]))
                        p = r;
                if (a[p, c] == 0)
                    throw new InvalidOperationException("singular matrix");
                for (int j = 0; j < 8; j++)
                {
                    double t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t;
                }
                double d = a[c, c];
                for (int j = 0; j < 8; j++)
                    a[c, j] /= d;
                for (int r = 0; r < 4; r++)
                {
                    if (r == c || a[r, c] == 0)
                        continue;
                    double f = a[r, c];
                    for (int j = 0; j < 8; j++)
                        a[r, j] -= f * a[c, j];
                }
            }
            double[] res = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    res[i * 4 + j] = a[i, 4 + j];
            return new Matrix3d(res);
        }

        public double[] ToArray() { return (double[])Data.Clone(); }

        public Vector3d Translation { get { return new Vector3d(this[0, 3], this[1, 3], this[2, 3]); } }

        public CoordinateSystem3d CoordinateSystem3d
        {
            get
            {
                return new CoordinateSystem3d(new Point3d(this[0, 3], this[1, 3], this[2, 3]),
                    new Vector3d(this[0, 0], this[1, 0], this[2, 0]),
                    new Vector3d(this[0, 1], this[1, 1], this[2, 1]));
            }
        }

        public static Matrix3d Displacement(Vector3d v)
        {
            return new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });
        }

        public static Matrix3d Scaling(double scale, Point3d center)
        {
            double s = scale;
            return new Matrix3d(new double[] {
                s, 0, 0, (1 - s) * center.X,
                0, s, 0, (1 - s) * center.Y,
                0, 0, s, (1 - s) * center.Z,
                0, 0, 0, 1 });
        }

        /// <summary>Rotation by angle (radians, right hand) about the axis through center.</summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double x = u.X, y = u.Y, z = u.Z;
            Matrix3d r = new Matrix3d(new double[] {
                t * x * x + c,     t * x * y - s * z, t * x * z + s * y, 0,
                t * x * y + s * z, t * y * y + c,     t * y * z - s * x, 0,
                t * x * z - s * y, t * y * z + s * x, t * z * z + c,     0,
                0, 0, 0, 1 });
            Vector3d o = center.GetAsVector();
            return Displacement(o) * r * Displacement(-o);
        }

        /// <summary>Mirroring in a plane.</summary>
        public static Matrix3d Mirroring(Plane plane)
        {
            Vector3d n = plane.Normal;
            double d = plane.PointOnPlane.GetAsVector().DotProduct(n);
            return new Matrix3d(new double[] {
                1 - 2 * n.X * n.X, -2 * n.X * n.Y, -2 * n.X * n.Z, 2 * d * n.X,
                -2 * n.Y * n.X, 1 - 2 * n.Y * n.Y, -2 * n.Y * n.Z, 2 * d * n.Y,
                -2 * n.Z * n.X, -2 * n.Z * n.Y, 1 - 2 * n.Z * n.Z, 2 * d * n.Z,
                0, 0, 0, 1 });
        }

        /// <summary>Mirroring through a point.</summary>
        public static Matrix3d Mirroring(Point3d point)
        {
            return Scaling(-1, point);
        }

        /// <summary>Maps the coordinate system (from) onto the coordinate system (to).</summary>
        public static Matrix3d AlignCoordinateSystem(Point3d fromOrigin, Vector3d fromXAxis, Vector3d fromYAxis, Vector3d fromZAxis,
            Point3d toOrigin, Vector3d toXAxis, Vector3d toYAxis, Vector3d toZAxis)
        {
            Matrix3d from = Basis(fromOrigin, fromXAxis, fromYAxis, fromZAxis);
            Matrix3d to = Basis(toOrigin, toXAxis, toYAxis, toZAxis);
            return to * from.Inverse();
        }

        static Matrix3d Basis(Point3d o, Vector3d x, Vector3d y, Vector3d z)
        {
            return new Matrix3d(new double[] {
                x.X, y.X, z.X, o.X,
                x.Y, y.Y, z.Y, o.Y,
                x.Z, y.Z, z.Z, o.Z,
                0, 0, 0, 1 });
        }

        /// <summary>From the plane's coordinate system (its X axis by the arbitrary-axis rule) to world.</summary>
        public static Matrix3d PlaneToWorld(Plane plane)
        {
            CoordinateSystem3d cs = plane.GetCoordinateSystem();
            return Basis(cs.Origin, cs.Xaxis, cs.Yaxis, cs.Zaxis);
        }

        public static Matrix3d PlaneToWorld(Vector3d normal)
        {
            return PlaneToWorld(new Plane(Point3d.Origin, normal));
        }

        public static Matrix3d WorldToPlane(Plane plane) { return PlaneToWorld(plane).Inverse(); }

        public static Matrix3d WorldToPlane(Vector3d normal) { return PlaneToWorld(normal).Inverse(); }

        public override bool Equals(object obj) { return obj is Matrix3d && (Matrix3d)obj == this; }
        public override int GetHashCode() { return Data[3].GetHashCode() ^ Data[7].GetHashCode() ^ Data[11].GetHashCode(); }
    }
}
