using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;

using NHibernate;
using NHibernate.SqlTypes;
using NHibernate.Type;
using NHibernate.UserTypes;
using NHibernate.Engine;

using Pelretec.Converters;
using Pelretec.FrameWork;

namespace Pelretec.Graphics.GeometricProcessor
{
	/// <summary>a direction is a normalized 3d vector. The vector must be normalized, 
	/// ie must satisfy the condition u = u / Math.Sqrt (X ^ 2 + Y ^ 2 + Z ^ 2).
	/// If X, Y and Z are zero, the result is identical to vector 0, 0, 0.
	/// </summary>
	[TypeConverter(typeof(GeDirection3dConverter))]
	public struct GeDirection3d : IPelretecUserType, IUserType
	{ 
		/// <summary>
		/// the reference vector: [1, 1, 1]</summary>
		public static readonly GeDirection3d DO = new GeDirection3d(1.0,1.0,1.0);
		/// <summary>
		/// the reference vector: [1, 0, 0]</summary>
		public static readonly GeDirection3d DX = new GeDirection3d(1.0,0.0,0.0);
		/// <summary>
		/// the reference vector: [0, 1, 0]</summary>
		public static readonly GeDirection3d DY = new GeDirection3d(0.0,1.0,0.0);
		/// <summary>
		/// the reference vector: [0, 0, 1]</summary>
		public static readonly GeDirection3d DZ = new GeDirection3d(0.0,0.0,1.0);
		/// <summary>
		/// The DOrign.</summary>
		public static readonly GeDirection3d DOrigin = new GeDirection3d(0.0,0.0,0.0);

		/// <summary>
		/// The constructors and setters here keep this at unit length or all zero. They divide by
		/// the length, and a length at or below the smallest normal double gives (0, 0, 0).
		/// Example: (3, 0, 4) is stored as (0.6, 0, 0.8).
		/// </summary>
		private GeXYZ coord;

		/// <summary>Initializes a new instance of the <see cref="GeDirection3d" /> structure.
		/// Creates a Unit vector from the three real numbers X , Y and Z.</summary>
		/// <param name="X">The x.</param>
		/// <param name="Y">The y.</param>
		/// <param name="Z">The z.</param>
		public GeDirection3d(double X, double Y, double Z)
		{
			// Zero input gives the zero direction, not an exception. DO, built from (1, 1, 1),
			// holds about 0.57735 in each component.
			double D = Math.Sqrt(X*X + Y*Y + Z*Z);
			if (D <= 2.2250738585072014e-308)
			{
				coord.x = 0;
				coord.y = 0;
				coord.z = 0;
			}
			else
			{
				coord.x = X/D;
				coord.y = Y/D;
				coord.z = Z/D;
			}
		}

		/// <summary>Initializes a new instance of the <see cref="GeDirection3d" /> structure.
		/// Constructs in this class a 3D-direction normalized from the 3D-vector
		/// X, Y and Z arguments of the 3D-vector class. </summary>
		/// <param name="XYZ">The XYZ.</param>
		public GeDirection3d(GeXYZ XYZ):this(XYZ.X, XYZ.Y, XYZ.Z)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GeDirection3d" /> structure.
		/// Constructs in this class a 3D-direction normalized from the 3D-vector. </summary>
		/// <param name="V">The V.</param>
		public GeDirection3d(GeVector3d V):this(V.X, V.Y, V.Z)
		{
		}

		/// <summary>
		/// Sets the coord.
		/// </summary>
		/// <param name="X">The x.</param>
		/// <param name="Y">The y.</param>
		/// <param name="Z">The z.</param>
		public void SetCoord(double X, double Y, double Z)
		{
			double D = Math.Sqrt(X*X + Y*Y + Z*Z);
			if (D <= 2.2250738585072014e-308)
			{
				coord.x = 0;
				coord.y = 0;
				coord.z = 0;
			}
			else
			{
				coord.x = X/D;
				coord.y = Y/D;
				coord.z = Z/D;
			}
		}

		/// <summary>
		/// Returns the real numbers from this class.
		/// </summary>
		/// <param name="x">The X.</param>
		/// <param name="y">The Y.</param>
		/// <param name="z">The Z.</param>
		public void Coord(out double x, out double y, out double z)
		{
			x = coord.X;
			y = coord.Y;
			z = coord.Z;
		}

		/// <summary>
		/// Gets the double.
		/// </summary>
		/// <value></value>
		public double this[int i]
		{
			get
			{
				if(i == 0) return X;
				if(i == 1) return Y;
				if(i == 2) return Z;
				// This indexer is read-only, and only 0, 1 and 2 are valid. Components can be set
				// only through SetCoord or XYZ, which keep the direction normalized.
				throw new IndexOutOfRangeException();
			}
		}

		#region Properties
		/// <summary>
		/// Get the Coord
		/// </summary>
		/// <value>The x.</value>
		public double X
		{
			get{ return coord.X; }
		}

		/// <summary>
		/// Get the Coord
		/// </summary>
		/// <value>The y.</value>
		public double Y
		{
			get{ return coord.Y; }
		}

		/// <summary>
		/// Get the Coord
		/// </summary>
		/// <value>The z.</value>
		public double Z
		{
			get{ return coord.Z; }
		}

		/// <summary>
		/// Gets or sets the XYZ.
		/// </summary>
		/// <value>The XYZ.</value>
		[Browsable(false)]
		public GeXYZ XYZ
		{
			get{ return coord; }
			// Normalizes the incoming value, so reading XYZ back can differ from what was set.
			set
			{
				double X = value.X;
				double Y = value.Y;
				double Z = value.Z;
				double D = Math.Sqrt(X*X + Y*Y + Z*Z);
				if (D <= 2.2250738585072014e-308)
				{
					coord.x = 0;
					coord.y = 0;
					coord.z = 0;
				}
				else
				{
					coord.x = X/D;
					coord.y = Y/D;
					coord.z = Z/D;
				}
			}
		}
		#endregion

		#region Calculant
		/// <summary>Returns the angle in radians between 0 and PI. If  "this" et "Other" are normalized then "Angle" is  equal to ACos(athis.Dot(other))</summary>
		/// <param name="Other">The other.</param>
		/// <returns></returns>
		public double AngleTo(GeDirection3d Other)
		{
			// Both operands are taken as unit length. With the zero direction the dot product is
			// 0, so the result is π/2.
			double D = coord.Dot(Other.coord);
			// Acos loses precision near ±1, where the cosine barely changes with the angle.
			// Between ±0.7071, which is cos 45°, Acos is used. Outside that band, the angle comes
			// from Asin of the cross-product length, which stays accurate for nearly parallel or
			// opposite directions. Example: for an angle of 1e-8 the dot product rounds to 1 and
			// Acos gives 0, while the cross length is still 1e-8.
			if (-0.70710678118655 < D && D < 0.70710678118655)
			{
				return (Math.Acos(D));
			}
			else
			{
				double D2 = coord.Crossed(Other.coord).Modulus;
				// A negative dot product means the angle is past π/2, while Asin alone returns
				// only 0..π/2.
				if (D < 0.0) return (Math.PI - Math.Asin(D2));
				else return (Math.Asin(D2));
			}
		}

		/// <summary>Return the oriented angle between "Other" and "Vref". </summary>
		/// <param name="Other">The other.</param>
		/// <param name="Vref">The vref.</param>
		/// <returns>return the angle value in radians between -PI and PI. </returns>
		public double AngleWithRefTo(GeDirection3d Other, GeDirection3d Vref)
		{
			double l_ang;
			GeXYZ D = this.coord.Crossed(Other.coord);
			double cfxnrm = this.coord.Dot(Other.coord);
			double D2 = D.Modulus;
			// Uses the same Acos/Asin split as AngleTo, for precision near 0 and near π.
			if (-.7071067811865476 < cfxnrm && cfxnrm < .7071067811865476) {
				l_ang = Math.Acos(cfxnrm);
			} else if (cfxnrm < 0.0) {
			    l_ang = Math.PI - Math.Asin(D2);
			} else { 
				l_ang = Math.Asin(D2);
			}
			// The sign comes from Vref: the result is positive when this ^ Other has a
			// non-negative component along Vref. Parallel or opposite directions have a zero cross
			// product, so they always give a non-negative result.
			if (D.Dot(Vref.coord) >= 0) return l_ang;
			else return -l_ang;
		}

		/// <summary>Determines whether the specified Other is equal to.</summary>
		/// <param name="Other">The other.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is equal to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsEqualTo(GeDirection3d Other)
		{
			return IsEqualTo(Other, 1e-12);
		}

		/// <summary>Determines whether the specified other is equal to.</summary>
		/// <param name="other">The other.</param>
		/// <param name="angularTolerance">The angular tolerance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified other is equal to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsEqualTo(GeDirection3d other, double angularTolerance)
		{
			// Passes the tolerance to the GeXYZ comparison. The == operator and Equals use 1e-12.
			return coord.IsEqualTo(other.coord, angularTolerance);
		}

		/// <summary>Determines whether the specified Other is parallel to.</summary>
		/// <param name="Other">The other.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is parallel to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsParallelTo(GeDirection3d Other)
		{
			return IsParallelTo(Other, 1e-12);
		}

		/// <summary>Determines whether the specified Other is parallel to.</summary>
		/// <param name="Other">The other.</param>
		/// <param name="angularTolerance">The angular tolerance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is parallel to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsParallelTo(GeDirection3d Other, double angularTolerance)
		{
			double Ang = this.AngleTo(Other);
			// Opposite directions also count as parallel.
			return Ang <= angularTolerance || Math.PI - Ang <= angularTolerance;
		}

		/// <summary>Determines whether the specified Other is opposite to.</summary>
		/// <param name="Other">The other.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is opposite to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsOppositeTo(GeDirection3d Other)
		{
			return IsOppositeTo(Other, 1e-12);
		}

		/// <summary>Determines whether the specified Other is opposite to.</summary>
		/// <param name="Other">The other.</param>
		/// <param name="angularTolerance">The angular tolerance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is opposite to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsOppositeTo(GeDirection3d Other, double angularTolerance)
		{
			double Ang = Math.PI - this.AngleTo(Other);
			return Ang <= angularTolerance;
		}

		/// <summary>Determines whether the specified Other is perpendicular to.</summary>
		/// <param name="Other">The other.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is perpendicular to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPerpendicularTo(GeDirection3d Other)
		{
			return IsPerpendicularTo(Other, 1e-12);
		}

		/// <summary>Determines whether the specified Other is perpendicular to.</summary>
		/// <param name="Other">The other.</param>
		/// <param name="angularTolerance">The angular tolerance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is perpendicular to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPerpendicularTo(GeDirection3d Other, double angularTolerance)
		{
			double Ang = Math.PI/2 - this.AngleTo(Other);
			if (Ang<0) Ang=-Ang;
			return Ang <= angularTolerance;
		}

		/// <summary>Dots the specified Other.</summary>
		/// <param name="Other">The other.</param>
		/// <returns></returns>
		public double Dot(GeDirection3d Other)
		{
		    return coord.Dot(Other.coord);
		}

		/// <summary>Dots the cross.</summary>
		/// <param name="V1">The v1.</param>
		/// <param name="V2">The v2.</param>
		/// <returns></returns>
		public double DotCross(GeDirection3d V1, GeDirection3d V2)
		{
		    return coord.Dot(V1.coord.Crossed(V2.coord));
		}

		/// <summary>Crosses the specified right.</summary>
		/// <param name="right">The right.</param>
		public void Cross(GeDirection3d right)
		{
		    coord.Cross(right.coord);
		    double D = coord.Modulus;
		    // Parallel or opposite directions have a zero cross product, which cannot be
		    // normalized, so this throws DivideByZeroException.
		    if (D <= 2.2250738585072014e-308) throw new DivideByZeroException();
		    coord.Divide(D);
		}

		/// <summary>CrossCross.</summary>
		/// <param name="V1">The v1.</param>
		/// <param name="V2">The v2.</param>
		public void CrossCross(GeDirection3d V1, GeDirection3d V2)
		{
		    coord.CrossCross(V1.coord, V2.coord);
		    double D = coord.Modulus;
		    // Throws DivideByZeroException when the result has zero length.
		    if (D <= 2.2250738585072014e-308) throw new DivideByZeroException();
		    coord.Divide(D);
		}

		/// <summary>
		/// Reverses this instance.
		/// </summary>
		public void Reverse()
		{
		    coord.Reverse();
		}

		/// <summary>Mirrors the specified V.</summary>
		/// <param name="V">The V.</param>
		public void Mirror(GeDirection3d V)
		{
			// V is used as it is, with no normalization. The formula 2(V·m)V − m mirrors correctly
			// only for a unit V. A zero V gives −m, which is a reversal.
			double X = V.coord.X;
			double Y = V.coord.Y;
			double Z = V.coord.Z;
			double mx = this.coord.X;
			double my = this.coord.Y;
			double mz = this.coord.Z;
			double XY = 2.0*X*Y;
			double XZ = 2.0*X*Z;
			double YZ = 2.0*Y*Z;      
			// This is a half turn about the line of V. Example: V = (0, 0, 1) and m = (1, 0, 0)
			// give (-1, 0, 0).
			double px = (2.0*X*X-1.0)*mx + XY*my + XZ*mz;
			double py = XY*mx + (2.0*Y*Y-1.0)*my + YZ*mz;
			double pz = XZ*mx + YZ*my + (2.0*Z*Z-1.0)*mz;
			this.coord.SetCoord(px, py, pz);
		}

		/// <summary>Mirrors the specified A1.</summary>
		/// <param name="A1">A1.</param>
		public void Mirror(GeAxis3d A1)
		{
		    Mirror(A1.Direction);
		}

		/// <summary>Mirrors the specified A2.</summary>
		/// <param name="A2">A2.</param>
		public void Mirror(GeCoordinateSystem3d A2)
		{
		    // Reflects in the plane with normal A2.Direction. A direction along that normal is
		    // simply reversed.
		    GeXYZ V1 = A2.Direction.XYZ;
			GeXYZ V = V1.Crossed(this.coord);
			if (V.Modulus <= 2.2250738585072014e-308) coord.Reverse();
			else 
            {
			    // V1 ^ (V1 ^ this) lies in the plane, along the in-plane part of this direction.
			    // It is normalized here because Mirror needs a unit axis.
			    V1.Cross(V);
			    GeDirection3d V3 = new GeDirection3d(V1);
			    Mirror(V3);
			}
		}

		/// <summary>Rotates the specified A1.</summary>
		/// <param name="A1">A1.</param>
		/// <param name="Ang">The ang.</param>
		public void Rotate(GeAxis3d A1, double Ang)
		{
		    GeTransformation3d aTrsf;
			aTrsf = new GeTransformation3d();
			aTrsf.SetRotation(A1, Ang);
			coord.Multiply(aTrsf.HVectorialPart);
		}

		/// <summary>Transforms the specified T.</summary>
		/// <param name="T">The T.</param>
		public void Transform(GeTransformation3d T)
		{
			if (T.Form != GeTransformationForm.gp_Identity)
			{
				if (T.Form == GeTransformationForm.gp_Translation)
				{
					// A translation does not change a direction.
					return;
				}
				else if (T.Form == GeTransformationForm.gp_PntMirror)
				{
					coord.Reverse();
				}
				else if (T.Form == GeTransformationForm.gp_Scale)
				{
					// A direction keeps unit length under scaling. Only a negative factor changes
					// it, by reversing it.
					if (T.ScaleFactor < 0)
					{
						coord.Reverse();
					}
				}
				else
				{
					coord.Multiply(T.HVectorialPart);
					// The result is normalized again so it stays a unit direction. A negative
					// scale factor then also reverses it.
					double D = coord.Modulus;
					coord.Divide(D);
					if (T.ScaleFactor < 0)
					{
						coord.Reverse();
					}
				}
			}
		}
		#endregion

		#region Calculant
		/// <summary>Crosseds the specified right.</summary>
		/// <param name="right">The right.</param>
		/// <returns></returns>
		public GeDirection3d Crossed(GeDirection3d right)
		{
			GeDirection3d temp = this;
			temp.Cross(right);
			return temp;
		}

		/// <summary>CrossCrosseds the specified V1.</summary>
		/// <param name="V1">The v1.</param>
		/// <param name="V2">The v2.</param>
		/// <returns></returns>
		public GeDirection3d CrossCrossed(GeDirection3d V1, GeDirection3d V2)
		{
			GeDirection3d temp = this;
			temp.CrossCross(V1, V2);
			return temp;
		}

		/// <summary>Reverseds this instance.</summary>
		/// <returns></returns>
		public GeDirection3d Reversed()
		{
			GeDirection3d temp = this;
			temp.coord.Reverse();
			return temp;
		}

		/// <summary>Mirroreds the specified V.</summary>
		/// <param name="V">The V.</param>
		/// <returns></returns>
		public GeDirection3d Mirrored(GeDirection3d V)
		{
			GeDirection3d temp = this;
			temp.Mirror(V);
			return temp;
		}

		/// <summary>Mirroreds the specified A1.</summary>
		/// <param name="A1">A1.</param>
		/// <returns></returns>
		public GeDirection3d Mirrored(GeAxis3d A1)
		{
			GeDirection3d temp = this;
			temp.Mirror(A1);
			return temp;
		}

		/// <summary>Mirroreds the specified A2.</summary>
		/// <param name="A2">A2.</param>
		/// <returns></returns>
		public GeDirection3d Mirrored(GeCoordinateSystem3d A2)
		{
			GeDirection3d temp = this;
			temp.Mirror(A2);
			return temp;
		}

		/// <summary>Rotateds the specified A1.</summary>
		/// <param name="A1">A1.</param>
		/// <param name="Ang">The ang.</param>
		/// <returns></returns>
		public GeDirection3d Rotated(GeAxis3d A1, double Ang)
		{
			GeDirection3d temp = this;
			temp.Rotate(A1, Ang);
			return temp;
		}

		/// <summary>Transformeds the specified T.</summary>
		/// <param name="T">The T.</param>
		/// <returns></returns>
		public GeDirection3d Transformed(GeTransformation3d T)
		{
			GeDirection3d temp = this;
			temp.Transform(T);
			return temp;
		}
		#endregion

		#region Operator Methods
		/// <summary>Operator ==.</summary>
		/// <param name="vFrs">The v FRS.</param>
		/// <param name="vScn">The v SCN.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator == (GeDirection3d vFrs, GeDirection3d vScn)
		{
			// Equality is based on tolerance, so it is not transitive.
			return vFrs.IsEqualTo(vScn);
		}

		/// <summary>Operator !=.</summary>
		/// <param name="vFrs">The v FRS.</param>
		/// <param name="vScn">The v SCN.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator != (GeDirection3d vFrs, GeDirection3d vScn)
		{
			return !(vFrs == vScn);
		}

		/// <summary>Operator -.</summary>
		/// <param name="operand">The operand.</param>
		/// <returns>The result of the operator.</returns>
		public static GeDirection3d operator -(GeDirection3d operand)
		{
			return operand.Reversed();
		}

		/// <summary>Operator *.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static double operator * (GeDirection3d left, GeDirection3d right)
		{
			return left.Dot(right);
		}

		/// <summary>Operator *.</summary>
		/// <param name="left">The left.</param>
		/// <param name="scalar">The scalar.</param>
		/// <returns>The result of the operator.</returns>
		public static GeVector3d operator * (GeDirection3d left, double scalar)
		{
			// The direction has unit length, so the magnitude of the resulting vector is |scalar|.
			return new GeVector3d(left.coord * scalar);
		}

		/// <summary>Operator *.</summary>
		/// <param name="scalar">The scalar.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static GeVector3d operator * (double scalar, GeDirection3d right)
		{
			return new GeVector3d(right.coord * scalar);
		}

		/// <summary>Operator *.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static GeDirection3d operator * (GeTransformation3d left, GeDirection3d right)
		{
			return right.Transformed(left);
		}

		/// <summary>Operator ^.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static GeDirection3d operator ^ (GeDirection3d left, GeDirection3d right)
		{
			// In C#, ^ binds more loosely than + and *, so it needs parentheses inside larger
			// expressions.
			return left.Crossed(right);
		}
		
		/// <summary>Performs an implicit conversion.</summary>
		/// <param name="operand">The operand.</param>
		/// <returns>The result of the conversion.</returns>
		public static implicit operator GeXYZ (GeDirection3d operand)
		{
			return operand.XYZ;
		}
		
		/// <summary>Performs an explicit conversion</summary>
		/// <param name="operand">The operand.</param>
		/// <returns>The result of the conversion.</returns>
		public static explicit operator GeDirection3d (GeXYZ operand)
		{
			return new GeDirection3d(operand);
		}
		#endregion

		#region Override Methods
		/// <summary>Determines whether the specified <see cref="System.Object" /> is equal to this instance.</summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			if (obj==null)
				return false;
			// The exact type must match, so a boxed GeVector3d never equals a direction.
			if(obj.GetType()!=this.GetType()) 
				return false;
			else
			{
				GeDirection3d objVal = (GeDirection3d)obj;
				return this == objVal; 
			}
		}

		/// <summary>Serves as a hash function for a particular type.</summary>
		/// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
		public override int GetHashCode()
		{
		    return this.coord.GetHashCode();
		}
	
		/// <summary>Returns a <see cref="System.String" /> that represents this instance.</summary>
		/// <returns>A <see cref="System.String" /> that represents this instance.</returns>
		public override string ToString()
		{
		    return this.coord.ToString();
		}//ToString
		#endregion
		
		#region Private Data
		/// <summary>
		/// The direction is stored as a single string column.
		/// </summary>
		private static readonly SqlType[] TYPES = new SqlType[] { NHibernateUtil.String.SqlType };
		#endregion

		#region Private Methods
		private GeDirection3d DbToValue(ref string strValue)
		{
			GeDirection3d val = new GeDirection3d();
			
			// Null or empty text yields the default, all-zero direction.
			if ((strValue == null) || (strValue == ""))
			{
				return val;
			}

			string[] values;
			GeXYZ xyz;

			// Expects at least three tokens separated by single spaces. Fewer tokens throw
			// IndexOutOfRangeException. Doubled spaces yield empty tokens that Double.Parse
			// rejects. Double.Parse here uses the invariant culture, as String.Format does in
			// GetNullSafeSetString.
			values = strValue.Split(' ');
			xyz = new GeXYZ(Double.Parse(values[0], CultureInfo.InvariantCulture), Double.Parse(values[1], CultureInfo.InvariantCulture), Double.Parse(values[2], CultureInfo.InvariantCulture));
			// Goes through the XYZ setter, so values rounded to 10 digits on write are normalized
			// again here.
			val.XYZ = xyz;
			return val;
		}
		#endregion


		#region IUserType Members
		
		/// <summary>Not implemented.</summary>
		public object Assemble(object cached, object owner)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>Copies the specified value into this instance.</summary>
		public object DeepCopy(object value)
		{
			if (value != null)
			{
				// The struct is copied by assignment and returned boxed, so the caller gets an
				// independent value. A null value returns null.
				this = (GeDirection3d)value;
			}
			return value == null ? null : this;
		}

		/// <summary>Not implemented.</summary>
		public object Disassemble(object value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>Gets the hash code of the specified value.</summary>
		public int GetHashCode(object x)
		{
			return ((GeDirection3d)x).GetHashCode();
		}

		/// <summary>Gets a value indicating whether this type is mutable.</summary>
		public bool IsMutable
		{
			get
			{
				return false;
			}
		}

		/// <summary>Reads the direction from the data reader.</summary>
		public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
		{
			// The value is a string formed "aa bb cc".
			// Where aa is the x coord and bb the y coord and cc the z coord.
			// Parse the string into the Direction values.
			string data = (string)(NHibernateUtil.String.NullSafeGet(rs, names[0], session));

			// A database NULL gives null, while an empty string gives the zero direction.
			if (data != null)
			{
				return DbToValue(ref data);
			}
			return null;
		}

		/// <summary>
		/// Gets the null safe set string.
		/// </summary>
		/// <returns></returns>
		public string GetNullSafeSetString()
		{
			// G10 keeps 10 significant digits; for example, 0.5773502691896258 is written as
			// 0.5773502692. DbToValue splits on the single spaces written here.
			return String.Format(CultureInfo.InvariantCulture, "{0:G10} {1:G10} {2:G10}",
				X, Y, Z);
		}

		/// <summary>Writes the direction to the command.</summary>
		public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
		{
			if (value != null)
			{
				GeDirection3d Direction = (GeDirection3d)value;
				string valstr = Direction.GetNullSafeSetString();
				NHibernateUtil.String.NullSafeSet(cmd, valstr, index, session);
			}
			else
			{
				NHibernateUtil.String.NullSafeSet(cmd, value, index, session);
			}
		}

		/// <summary>Not implemented.</summary>
		public object Replace(object original, object target, object owner)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>Gets the returned type.</summary>
		public System.Type ReturnedType
		{
			get
			{
				return typeof(GeDirection3d);
			}
		}

		/// <summary>Gets the SQL types.</summary>
		public SqlType[] SqlTypes
		{
			get
			{
				return TYPES;
			}
		}

		/// <summary>Compares two values for equality.</summary>
		public bool	Equals(object x, object y)
		{
			if (x == null && y == null)
			{
				return true;
			}

			if ((x == null) || (y == null))
			{
				return false;
			}

			GeDirection3d xval = (GeDirection3d)x;
			GeDirection3d yval = (GeDirection3d)y;
			// Uses the tolerant IsEqualTo, so a direction changed by less than 1e-12 compares
			// equal to the old one.
			return xval.IsEqualTo(yval);
		}
		#endregion
	}//GeDirection3d
} //namespace
