/*
 * Holds three doubles and supplies the vector algebra that the geometric types build on. In-place
 * methods such as Add, Multiply, Cross or Normalize alter this struct, while Added, Crossed,
 * Normalized and the operators return a new value. Each operator maps to a named method: * means
 * scaling, a matrix product or a dot product depending on the operands, and ^ means the cross
 * product. Equality compares each axis against an absolute tolerance, and the hash is constant to
 * stay consistent with it.
 */
using System;

namespace Pelretec.Graphics.GeometricProcessor
{
	[Serializable]
	public struct GeXYZ
	{
		internal double x;
		internal double y;
		internal double z;

		public GeXYZ(double X, double Y, double Z)
		{
			x = X;
			y = Y;
			z = Z;
		}

		/// <summary>
		/// Needs at least three elements and reads only the first three; a shorter array throws
		/// IndexOutOfRangeException.
		/// </summary>
		public GeXYZ(double[] xyz)
		{
			if ( xyz.Length > 2 )
			{
				x = xyz[0];
				y = xyz[1];
				z = xyz[2];
			}
			else throw new IndexOutOfRangeException();
		}

		public void SetCoord(double X, double Y, double Z)
		{
			x = X;
			y = Y;
			z = Z;
		}

		public void GetCoord(out double X, out double Y, out double Z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public double[] ToArray()
		{
			double[] ret = new double[3];

			ret[0] = x;
			ret[1] = y;
			ret[2] = z;

			return ret;
		}

		public double this[int i]
		{
			get
			{
				if ( i == 0 ) return x;
				else if ( i == 1 ) return y;
				else if ( i == 2 ) return z;
				else throw new IndexOutOfRangeException();
			}

			set
			{
				if ( i == 0 ) X = value;
				else if ( i == 1 ) Y = value;
				else if ( i == 2 ) Z = value;
				else throw new IndexOutOfRangeException();
			}
		}

		public double X
		{
			get { return x; }
			set { x = value; }
		}

		public double Y
		{
			get { return y; }
			set { y = value; }
		}

		public double Z
		{
			get { return z; }
			set { z = value; }
		}

		public double Modulus
		{
			get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
		}

		public double SquareModulus
		{
			get { return X * X + Y * Y + Z * Z; }
		}


		/// <summary>
		/// Divides by the length in place. Lengths at or below the tiny threshold throw
		/// OverflowException instead, so a zero vector never divides into NaN components.
		/// </summary>
		public void Normalize()
		{
			double D = Modulus;
			if ( D <= 2.2250738585072014e-308 )
				throw new OverflowException();
			x /= D;
			y /= D;
			z /= D;
		}

		public void Reverse()
		{
			x = -x;
			y = -y;
			z = -z;
		}

		public void Add(GeXYZ with)
		{
			X += with.X;
			Y += with.Y;
			Z += with.Z;
		}

		public void Subtract(GeXYZ Right)
		{
			x -= Right.x;
			y -= Right.y;
			z -= Right.z;
		}

		public void Multiply(double Scalar)
		{
			x *= Scalar;
			y *= Scalar;
			z *= Scalar;
		}

		/// <summary>
		/// Component-wise product, unlike the GeXYZ * GeXYZ operator, which returns the dot
		/// product.
		/// </summary>
		public void Multiply(GeXYZ Other)
		{
			x *= Other.x;
			y *= Other.y;
			z *= Other.z;
		}

		/// <summary>
		/// Treats this as a column vector and computes mat times it. The first two rows go to
		/// temporaries so that the third row still reads the original x and y before they are
		/// overwritten.
		/// </summary>
		public void Multiply(GeMatrix3d mat)
		{
			double xo = mat[0, 0] * x + mat[0, 1] * y + mat[0, 2] * z;
			double yo = mat[1, 0] * x + mat[1, 1] * y + mat[1, 2] * z;
			z = mat[2, 0] * x + mat[2, 1] * y + mat[2, 2] * z;

			x = xo;
			y = yo;
		}

		public void Divide(double Scalar)
		{
			x /= Scalar;
			y /= Scalar;
			z /= Scalar;
		}

		/// <summary>
		/// Cross product this × right, in place. The new X and Y wait in temporaries until the new
		/// Z, which still needs the old X and Y, has been written.
		/// </summary>
		public void Cross(GeXYZ right)
		{
			double xo = Y * right.Z - Z * right.Y;
			double yo = Z * right.X - X * right.Z;
			Z = X * right.Y - Y * right.X;

			X = xo;
			Y = yo;
		}

		/// <summary>
		/// Length of this × right without storing the vector; CrossSquareMagnitude skips the square
		/// root. Parallel inputs give 0.
		/// </summary>
		public double CrossMagnitude(GeXYZ right)
		{
			double xo = Y * right.Z - Z * right.Y;
			double yo = Z * right.X - X * right.Z;
			double zo = X * right.Y - Y * right.X;

			return Math.Sqrt(xo * xo + yo * yo + zo * zo);
		}

        public double CrossSquareMagnitude(GeXYZ right)
        {
            double xo = Y * right.Z - Z * right.Y;
            double yo = Z * right.X - X * right.Z;
            double zo = X * right.Y - Y * right.X;

            return xo * xo + yo * yo + zo * zo;
        }

		/// <summary>
		/// Sets this to this × (Coord1 × Coord2); the bracketed terms are the components of the
		/// inner cross product.
		/// </summary>
		public void CrossCross(GeXYZ Coord1, GeXYZ Coord2)
		{
			double v1 = Coord1.x;
			double v2 = Coord1.y;
			double v3 = Coord1.z;
			double v4 = Coord2.x;
			double v5 = Coord2.y;
			double v6 = Coord2.z;
			double xo = y * (v1 * v5 - v2 * v4) - z * (v3 * v4 - v1 * v6);
			double yo = z * (v2 * v6 - v3 * v5) - x * (v1 * v5 - v2 * v4);
			z = x * (v3 * v4 - v1 * v6) - y * (v2 * v6 - v3 * v5);

			x = xo;
			y = yo;
		}

		public double Dot(GeXYZ Other)
		{
			return x * Other.x + y * Other.y + z * Other.z;
		}

		/// <summary>
		/// Scalar triple product this · (Coord1 × Coord2). With this=(0,0,1), Coord1=(1,0,0) and
		/// Coord2=(0,1,0), the inner cross is (0,0,1) and the result is 1.
		/// </summary>
		public double DotCross(GeXYZ Coord1, GeXYZ Coord2)
		{
			double v1 = Coord1.y * Coord2.z - Coord1.z * Coord2.y;
			double v2 = Coord1.z * Coord2.x - Coord1.x * Coord2.z;
			double v3 = Coord1.x * Coord2.y - Coord1.y * Coord2.x;

			return x * v1 + y * v2 + z * v3;
		}


		/// <summary>
		/// Uses the same threshold as Normalize, but this copy-returning form throws
		/// IndexOutOfRangeException.
		/// </summary>
		public GeXYZ Normalized()
		{
			double D = Modulus;
			if ( D <= 2.2250738585072014e-308 )
				throw new IndexOutOfRangeException();

			return new GeXYZ(x / D, y / D, z / D);
		}

		public GeXYZ Reversed()
		{
			return new GeXYZ(-x, -y, -z);
		}

		public GeXYZ Added(GeXYZ with)
		{
			return new GeXYZ(X + with.X, Y + with.Y, Z + with.Z);
		}

		public GeXYZ Subtracted(GeXYZ Right)
		{
			return new GeXYZ(x - Right.x, y - Right.y, z - Right.z);
		}

		public GeXYZ Multiplied(double Scalar)
		{
			return new GeXYZ(x * Scalar, y * Scalar, z * Scalar);
		}

		public GeXYZ Multiplied(GeXYZ Other)
		{
			return new GeXYZ(x * Other.x, y * Other.y, z * Other.z);
		}

		public GeXYZ Multiplied(GeMatrix3d mat)
		{
			return new GeXYZ(mat[0, 0] * x + mat[0, 1] * y + mat[0, 2] * z,
							 mat[1, 0] * x + mat[1, 1] * y + mat[1, 2] * z,
							 mat[2, 0] * x + mat[2, 1] * y + mat[2, 2] * z);
		}

		public GeXYZ Divided(double Scalar)
		{
			return new GeXYZ(x / Scalar, y / Scalar, z / Scalar);
		}

		public GeXYZ Crossed(GeXYZ right)
		{
			return new GeXYZ(Y * right.Z - Z * right.Y, Z * right.X - X * right.Z, X * right.Y - Y * right.X);
		}

		public GeXYZ CrossCrossed(GeXYZ Coord1, GeXYZ Coord2)
		{
			GeXYZ A = this;
			A.CrossCross(Coord1, Coord2);
			return A;
		}


		/// <summary>
		/// Overwrites this with L*Left + R*Right; the other overloads treat a missing weight as 1
		/// or add more weighted terms. Left and Right are passed by value, so passing this struct's
		/// own value as an argument still reads the old components, as GePoint3d.BaryCenter does.
		/// </summary>
		public void SetLinearForm(double L, GeXYZ Left, double R, GeXYZ Right)
		{
			x = L * Left.x + R * Right.x;
			y = L * Left.y + R * Right.y;
			z = L * Left.z + R * Right.z;
		}

		public void SetLinearForm(double L, GeXYZ Left, GeXYZ Right)
		{
			x = L * Left.x + Right.x;
			y = L * Left.y + Right.y;
			z = L * Left.z + Right.z;
		}

		public void SetLinearForm(GeXYZ Left, GeXYZ Right)
		{
			x = Left.x + Right.x;
			y = Left.y + Right.y;
			z = Left.z + Right.z;
		}

		public void SetLinearForm(double A1, GeXYZ XYZ1, double A2, GeXYZ XYZ2, double A3, GeXYZ XYZ3)
		{
			x = (A1 * XYZ1.x + A2 * XYZ2.x + A3 * XYZ3.x);
			y = (A1 * XYZ1.y + A2 * XYZ2.y + A3 * XYZ3.y);
			z = (A1 * XYZ1.z + A2 * XYZ2.z + A3 * XYZ3.z);
		}

		public void SetLinearForm(double A1, GeXYZ XYZ1, double A2, GeXYZ XYZ2, GeXYZ XYZ3)
		{
			x = (A1 * XYZ1.x + A2 * XYZ2.x + XYZ3.x);
			y = (A1 * XYZ1.y + A2 * XYZ2.y + XYZ3.y);
			z = (A1 * XYZ1.z + A2 * XYZ2.z + XYZ3.z);
		}

		public void SetLinearForm(double A1, GeXYZ XYZ1, double A2, GeXYZ XYZ2, double A3, GeXYZ XYZ3, GeXYZ XYZ4)
		{
			x = (A1 * XYZ1.x + A2 * XYZ2.x + A3 * XYZ3.x + XYZ4.x);
			y = (A1 * XYZ1.y + A2 * XYZ2.y + A3 * XYZ3.y + XYZ4.y);
			z = (A1 * XYZ1.z + A2 * XYZ2.z + A3 * XYZ3.z + XYZ4.z);
		}


		/// <summary>
		/// Tolerant equality through IsEqualTo with 1e-10 on each axis.
		/// </summary>
		public static bool operator ==(GeXYZ left, GeXYZ right)
		{
			return left.IsEqualTo(right);
		}

		public static bool operator !=(GeXYZ left, GeXYZ right)
		{
			return !(left == right);
		}

		public static GeXYZ operator +(GeXYZ left, GeXYZ right)
		{
			return left.Added(right);
		}

		public static GeXYZ operator -(GeXYZ left, GeXYZ right)
		{
			return left.Subtracted(right);
		}

		public static GeXYZ operator *(GeXYZ left, double right)
		{
			return left.Multiplied(right);
		}
		public static GeXYZ operator *(double left, GeXYZ right)
		{
			return right.Multiplied(left);
		}

		/// <summary>
		/// Two GeXYZ operands give the dot product, a double, not a component-wise product.
		/// </summary>
		public static double operator *(GeXYZ left, GeXYZ right)
		{
			return left.Dot(right);
		}

		public static GeXYZ operator *(GeMatrix3d left, GeXYZ right)
		{
			return right.Multiplied(left);
		}

		public static GeXYZ operator /(GeXYZ left, double right)
		{
			return left.Divided(right);
		}

		public static GeXYZ operator ^(GeXYZ left, GeXYZ right)
		{
			return left.Crossed(right);
		}

		public bool IsEqualTo(GeXYZ other)
		{
			return IsEqualTo(other, 1e-10);
		}

		/// <summary>
		/// The absolute difference on each axis must not exceed tolerance, and the first axis that
		/// does returns false. For tolerance 0.1, (0,0,0) and (0.09,0.09,0.09) are equal, though
		/// their distance is about 0.156.
		/// </summary>
		public bool IsEqualTo(GeXYZ other, double tolerance)
		{
			double delta = x - other.x;
			if (delta < 0) delta = -delta;

			if (delta > tolerance) return false;

			delta = y - other.y;
			if (delta < 0) delta = -delta;

			if (delta > tolerance) return false;

			delta = z - other.z;
			if (delta < 0) delta = -delta;

			if (delta > tolerance) return false;

			return true;
		}


		/// <summary>
		/// Null returns false, and any object that is not a boxed GeXYZ throws InvalidCastException
		/// from the unboxing cast.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ( obj == null )
				return false;

			return this.IsEqualTo((GeXYZ) obj);
		}

		public override int GetHashCode()
		{
			// Equality is approximate and not transitive, so only a constant hash keeps equal values in one bucket.
			return 0;
		}

		/// <summary>
		/// Formats with the current culture and puts commas between the coordinates.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0},{1},{2}", X, Y, Z);
		}

	}
}
