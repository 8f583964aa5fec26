/*
 * Represents a mutable 3D point as a value type that wraps one GeXYZ triple and hands its
 * arithmetic, distance and transformation work to GeXYZ and GeTransformation3d. In-place methods
 * such as Rotate, Scale or Mirror change the point itself. Their past-tense twins copy the struct,
 * run the in-place method on the copy and return it. The same struct also serves as an NHibernate
 * user type: it stores a point in one string column as three invariant-culture numbers separated
 * by spaces, and reads it back by splitting on spaces. Point equality is tolerant rather than
 * exact.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Globalization;

using Pelretec.Converters;

using NHibernate;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;
using NHibernate.Engine;
using NHibernate.Mapping;

using Pelretec.FrameWork;

namespace Pelretec.Graphics.GeometricProcessor
{
	#region GePoint3d

	[Serializable]
	[TypeConverter(typeof(GePoint3dConverter))]
	public struct GePoint3d : IPelretecUserType, IUserType
	{
		private GeXYZ coord;
		/// <summary>
		/// These are static readonly structs, so calling a mutating method such as Translate on
		/// them changes only a temporary copy, never the shared value.
		/// </summary>
		public static readonly GePoint3d Origin = new GePoint3d(0, 0, 0);
		public static readonly GePoint3d MaxValue = new GePoint3d(double.MaxValue, double.MaxValue, double.MaxValue);
		public static readonly GePoint3d MinValue = new GePoint3d(double.MinValue, double.MinValue, double.MinValue);
		
		/// <summary>
		/// Each persisted point uses a single string column, and SqlTypes returns this array.
		/// </summary>
		private static readonly SqlType[] TYPES = new SqlType[] { NHibernateUtil.String.SqlType };

		public GePoint3d(double x, double y, double z)
		{
			coord = new GeXYZ(x, y, z);
		}

		public GePoint3d(double[] xyz)
		{
			coord = new GeXYZ(xyz);
		}

		public GePoint3d(GeXYZ coords)
		{
			coord = coords;
		}

		/// <summary>
		/// Indexes 0, 1 and 2 map to X, Y and Z; any other index, negatives included, throws
		/// IndexOutOfRangeException.
		/// </summary>
		public double this[int i]
		{
			get
			{
				switch ( i )
				{
					case 0:
						return X;
					case 1:
						return Y;
					case 2:
						return Z;
					default:
						throw new IndexOutOfRangeException();
				}
			}
			set
			{
				switch ( i )
				{
					case 0:
						X = value;
						break;
					case 1:
						Y = value;
						break;
					case 2:
						Z = value;
						break;
					default:
						throw new IndexOutOfRangeException();
				}
			}
		}

		public double X { get { return coord.X; } set { coord.X = value; } }
		public double Y { get { return coord.Y; } set { coord.Y = value; } }
		public double Z { get { return coord.Z; } set { coord.Z = value; } }

		/// <summary>
		/// A coordinate as text, in the current culture (the symbol library file writes points so).
		/// </summary>
		[Browsable(false)]
		public string XString { get { return coord.X.ToString(); } }
		[Browsable(false)]
		public string YString { get { return coord.Y.ToString(); } }
		[Browsable(false)]
		public string ZString { get { return coord.Z.ToString(); } }

		[Browsable(false)]
		public GeXYZ XYZ { get { return coord; } set { coord = value; } }

		public void SetCoord(double x, double y, double z)
		{
			coord.SetCoord(x, y, z);
		}

		public void GetCoord(out double x, out double y, out double z)
		{
			x = coord.X;
			y = coord.Y;
			z = coord.Z;
		}

		/// <summary>
		/// Replaces this point with the weighted mean (A*this + B*P)/(A+B). For example, A=1, B=3,
		/// this X=0 and P X=4 gives X=(0+12)/4=3. When A+B is zero, the double division yields
		/// infinity or NaN.
		/// </summary>
		public void BaryCenter(double A, GePoint3d P, double B)
		{
			coord.SetLinearForm(A, coord, B, P.coord);
			coord.Divide((A + B));
		}

		public double[] ToArray()
		{
			return coord.ToArray();
		}

		public GeVector3d ToVector()
		{
			return new GeVector3d(X, Y, Z);
		}

		/// <summary>
		/// Sums the squared difference on each axis and takes the square root of the total.
		/// </summary>
		public double DistanceTo(GePoint3d other)
		{
			double SD = 0;
			double D1 = 0;

			D1 = coord.X;
			D1 -= other.X;
			D1 *= D1;
			SD += D1;

			D1 = coord.Y;
			D1 -= other.Y;
			D1 *= D1;
			SD += D1;

			D1 = coord.Z;
			D1 -= other.Z;
			D1 *= D1;
			SD += D1;

			return System.Math.Sqrt(SD);
		}

		/// <summary>
		/// Same sum as DistanceTo but without the square root, which is enough when only the
		/// ordering of distances matters.
		/// </summary>
		public double SquareDistanceTo(GePoint3d other)
		{
			double SD = 0;
			double D1 = 0;

			D1 = coord.X;
			D1 -= other.X;
			D1 *= D1;
			SD += D1;

			D1 = coord.Y;
			D1 -= other.Y;
			D1 *= D1;
			SD += D1;

			D1 = coord.Z;
			D1 -= other.Z;
			D1 *= D1;

			SD += D1;

			return SD;
		}

		public bool IsEqualTo(GePoint3d other)
		{
			return IsEqualTo(other, 1e-10);
		}

		/// <summary>
		/// Compares the Euclidean distance, so the tolerance forms a sphere around the point,
		/// whereas GeXYZ.IsEqualTo tests each axis separately, which forms a box.
		/// </summary>
		public bool IsEqualTo(GePoint3d other, double linearTolerance)
		{
			double SD = DistanceTo(other);
			return ( SD <= linearTolerance );
		}

		/// <summary>
		/// Builds a fresh rotation about the axis by the angle and applies it to coord by
		/// reference.
		/// </summary>
		public void Rotate(GeAxis3d A1, double angle)
		{
			GeTransformation3d T;
			T = new GeTransformation3d();
			T.SetRotation(A1, angle);
			T.Transforms(ref coord);
		}

		/// <summary>
		/// Scales about P: coord becomes S*coord + (1-S)*P, so P stays fixed. With P=(1,1,1), S=2
		/// and this=(2,2,2), the result is 4-1=3 on each axis, twice as far from P. V is a copy of
		/// P's coordinates, so P itself is not changed.
		/// </summary>
		public void Scale(GePoint3d P, double S)
		{
			GeXYZ V = P.coord;
			V.Multiply((1 - S));
			coord.Multiply(S);
			coord.Add(V);
		}

		public void Translate(GeVector3d V)
		{
			coord.Add(V.XYZ);
		}

		public void Translate(GePoint3d P1, GePoint3d P2)
		{
			coord.Add(P2.coord);
			coord.Subtract(P1.coord);
		}

		/// <summary>
		/// Point reflection through P: coord becomes 2*P - coord. For example, X=1 mirrored through
		/// X=2 gives -1+4=3.
		/// </summary>
		public void Mirror(GePoint3d P)
		{
			coord.Reverse();
			GeXYZ V = P.coord;
			V.Multiply(2);
			coord.Add(V);
		}

		public void Mirror(GeAxis3d A1)
		{
			GeTransformation3d T;
			T = new GeTransformation3d();
			T.SetMirror(A1);
			T.Transforms(ref coord);
		}

		public void Mirror(GeCoordinateSystem3d A2)
		{
			GeTransformation3d T;
			T = new GeTransformation3d();
			T.SetMirror(A2);
			T.Transforms(ref coord);
		}

		/// <summary>
		/// Handles the identity, translation, scale and point-mirror forms directly on coord and
		/// falls back to GeTransformation3d.Transforms for every other form; identity returns
		/// without touching the point. The scale branch multiplies by ScaleFactor before adding
		/// TranslationPart, and the point-mirror branch negates before adding, so the order of
		/// those steps matters.
		/// </summary>
		public void Transform(GeTransformation3d T)
		{
			if ( T.Form == GeTransformationForm.gp_Identity )
				return ;

			if ( T.Form == GeTransformationForm.gp_Translation )
				coord.Add(T.TranslationPart);
			else if ( T.Form == GeTransformationForm.gp_Scale )
			{
				coord.Multiply(T.ScaleFactor);
				coord.Add(T.TranslationPart);
			}
			else if ( T.Form == GeTransformationForm.gp_PntMirror )
			{
				coord.Reverse();
				coord.Add(T.TranslationPart);
			}
			else
				T.Transforms(ref coord);
		}


		/// <summary>
		/// Each returning variant copies the struct into A, applies the matching in-place method to
		/// A and returns it; this stays unchanged because the struct is copied by value.
		/// </summary>
		public GePoint3d Rotated(GeAxis3d A1, double angle)
		{
			GePoint3d A = this;
			A.Rotate(A1, angle);
			return A;
		}

		public GePoint3d Scaled(GePoint3d P, double S)
		{
			GePoint3d A = this;
			A.Scale(P, S);
			return A;
		}

		public GePoint3d Translated(GeVector3d V)
		{
			GePoint3d A = this;
			A.coord.Add(V.XYZ);
			return A;
		}

		public GePoint3d Translated(GePoint3d P1, GePoint3d P2)
		{
			GePoint3d A = this;
			A.Translate(P1, P2);
			return A;
		}

		public GePoint3d Mirrored(GePoint3d P)
		{
			GePoint3d A = this;
			A.Mirror(P);
			return A;
		}

		public GePoint3d Mirrored(GeAxis3d A1)
		{
			GePoint3d A = this;
			A.Mirror(A1);
			return A;
		}

		public GePoint3d Mirrored(GeCoordinateSystem3d A2)
		{
			GePoint3d A = this;
			A.Mirror(A2);
			return A;
		}

		public GePoint3d Transformed(GeTransformation3d T)
		{
			GePoint3d A = this;
			A.Transform(T);
			return A;
		}


		public void Add(GeVector3d v)
		{
			coord.Add(v.XYZ);
		}

		public void Subtract(GeVector3d v)
		{
			coord.Subtract(v.XYZ);
		}

		public void Multiply(double scale)
		{
			coord.Multiply(scale);
		}

		/// <summary>
		/// Same as Transform. PreMultiplied routes to Transformed, and the
		/// transformation-times-point operator routes to PreMultiplied.
		/// </summary>
		public void PreMultiply(GeTransformation3d trsf)
		{
			this.Transform(trsf);
		}

		public void Divide(double scale)
		{
			coord.Divide(scale);
		}

		public GePoint3d Added(GeVector3d v)
		{
			return new GePoint3d(this.coord + v.XYZ);
		}

		public GePoint3d Subtracted(GeVector3d v)
		{
			return new GePoint3d(this.coord - v.XYZ);
		}

		public GeVector3d Subtracted(GePoint3d pt)
		{
			return new GeVector3d(this.coord - pt.XYZ);
		}

		public GePoint3d Multiplied(double scale)
		{
			return new GePoint3d(this.coord * scale);
		}

		public GePoint3d PreMultiplied(GeTransformation3d trsf)
		{
			return this.Transformed(trsf);
		}

		public GePoint3d Divided(double scale)
		{
			return new GePoint3d(this.coord / scale);
		}

		/// <summary>
		/// Uses the tolerant IsEqualTo with 1e-10, so two points within that distance compare equal
		/// even when their coordinates differ.
		/// </summary>
		public static bool operator ==(GePoint3d ptFrs, GePoint3d ptScn)
		{
			return ptFrs.IsEqualTo(ptScn);
		}

		public static bool operator !=(GePoint3d ptFrs, GePoint3d ptScn)
		{
			return !( ptFrs == ptScn );
		}

		public static GePoint3d operator +(GePoint3d ptFrs, GeVector3d vScn)
		{
			return new GePoint3d(ptFrs.X + vScn.X, ptFrs.Y + vScn.Y, ptFrs.Z + vScn.Z);
		}

		public static GePoint3d operator -(GePoint3d ptFrs, GeVector3d vScn)
		{
			return new GePoint3d(ptFrs.X - vScn.X, ptFrs.Y - vScn.Y, ptFrs.Z - vScn.Z);
		}

		public static GeVector3d operator -(GePoint3d ptFrs, GePoint3d ptScn)
		{
			return new GeVector3d(ptFrs.X - ptScn.X, ptFrs.Y - ptScn.Y, ptFrs.Z - ptScn.Z);
		}

		public static GePoint3d operator *(GePoint3d ptFrs, double dScale)
		{
			return new GePoint3d(ptFrs.X * dScale, ptFrs.Y * dScale, ptFrs.Z * dScale);
		}

		public static GePoint3d operator *(double left, GePoint3d right)
		{
			return right.Multiplied(left);
		}

		public static GePoint3d operator *(GeTransformation3d left, GePoint3d right)
		{
			return right.PreMultiplied(left);
		}

		public static GePoint3d operator /(GePoint3d ptFrs, double dScale)
		{
			return new GePoint3d(ptFrs.X / dScale, ptFrs.Y / dScale, ptFrs.Z / dScale);
		}

		public static implicit operator GeXYZ(GePoint3d operand) { return operand.XYZ; }

		public static explicit operator GePoint3d(GeXYZ operand) { return new GePoint3d(operand); }

		#region IPelretecUserType Members
		
		/// <summary>
		/// Returns false for null or for any boxed value whose runtime type is not exactly
		/// GePoint3d, such as a boxed GeXYZ; otherwise it uses the tolerant == operator.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ( obj == null )
				return false;

			if ( obj.GetType() != this.GetType() )
				return false;

			GePoint3d right = (GePoint3d)obj;

			return ( this == right );
		}

		/// <summary>
		/// Forwards to GeXYZ.GetHashCode, so all points share one hash value.
		/// </summary>
		public override int GetHashCode()
		{
			return coord.GetHashCode();
		}

		/// <summary>
		/// Delegates to GeXYZ, giving comma-separated coordinates in the current culture, which is
		/// not the persisted format.
		/// </summary>
		public override string ToString()
		{
			return coord.ToString();
		}


		#region IUserType Members

		/// <summary>
		/// NHibernate equality: two nulls are equal and a single null is not; otherwise the 1e-10
		/// distance test applies, and non-point arguments throw on the cast.
		/// </summary>
		public new bool Equals(object a, object b)
		{
			if ( a == null && b == null )
				return true;
			else if ( a == null || b == null )
				return false;
			else
				return ( (GePoint3d)a ).IsEqualTo((GePoint3d)b);
		}

		public object Assemble(object cached, object owner)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public object DeepCopy(object value)
		{
			if ( value != null )
				this = (GePoint3d)value;

			return value == null ? null : this;
		}

		public object Disassemble(object value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public new int GetHashCode(object x)
		{
			return ( (GePoint3d)x ).GetHashCode();
		}

		[Browsable(false)]
		public bool IsMutable { get { return false; } }

		/// <summary>
		/// Reads the first mapped column as a string. A database null gives a null result, and any
		/// other value goes through DbToValue.
		/// </summary>
		public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
		{
			string Value = (string)NHibernateUtil.String.NullSafeGet(rs, names[0], session);
			if ( Value != null )
				return DbToValue(ref Value);

			return null;
		}

		/// <summary>
		/// The persisted text is X, Y and Z formatted with G10 and separated by single spaces, so
		/// values keep at most ten significant digits; 1.23456789012 is stored as 1.23456789.
		/// </summary>
		public string GetNullSafeSetString()
		{
			//Can't use .ToString() because the locale may not be english!
			return string.Format(CultureInfo.InvariantCulture, "{0:G10} {1:G10} {2:G10}", this.X, this.Y, this.Z);
		}

		/// <summary>
		/// Writes the formatted string for a point, and passes null straight through so the column
		/// is set to null.
		/// </summary>
		public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
		{
			if ( value != null )
			{
				GePoint3d point3d = (GePoint3d)value;
				NHibernateUtil.String.NullSafeSet(cmd, point3d.GetNullSafeSetString(), index, session);
			}
			else
				NHibernateUtil.String.NullSafeSet(cmd, value, index, session);
		}

		public object Replace(object original, object target, object owner)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[Browsable(false)]
		public Type ReturnedType { get { return typeof(GePoint3d); } }

		[Browsable(false)]
		[XmlIgnore]
		public SqlType[] SqlTypes { get { return TYPES; } }

		
		
		/// <summary>
		/// Parses the text written by GetNullSafeSetString; parts beyond the third are ignored.
		/// Null or empty input returns the default point (0,0,0). Fewer than three space-separated
		/// parts throw IndexOutOfRangeException, and doubled spaces produce empty parts that
		/// double.Parse rejects with FormatException.
		/// </summary>
		private GePoint3d DbToValue(ref string strValue)
		{
			GePoint3d point3d = new GePoint3d();

			if ( strValue == null || strValue == "" )
				return point3d;

			string[] values = ( strValue ).Split(' ');
			GeXYZ xyz = new GeXYZ(double.Parse(values[0], CultureInfo.InvariantCulture), double.Parse(values[1], CultureInfo.InvariantCulture), double.Parse(values[2], CultureInfo.InvariantCulture));

			point3d.XYZ = xyz;

			return point3d;
		}

		
		#endregion
		#endregion
		
	}
	#endregion
}
