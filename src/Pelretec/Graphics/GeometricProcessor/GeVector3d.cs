using System;
using System.ComponentModel;

using Pelretec.Converters;

namespace Pelretec.Graphics.GeometricProcessor
{
	
	/// <summary> class Vector in 3d space. GeVector3d objects can undergo
	///  operations such as translations, rotations, symmetrical 
	/// relative to a direction... </summary>
	[TypeConverter(typeof(GeVector3dConverter))]
	public struct GeVector3d
	{
		/// <summary>
		/// the reference vector: [1, 0, 0]</summary>
		public static readonly GeVector3d XAxis = new GeVector3d(1.0, 0.0, 0.0);
		/// <summary>
		/// the reference vector: [0, 1, 0]</summary>
		public static readonly GeVector3d YAxis = new GeVector3d(0.0, 1.0, 0.0);
		/// <summary>
		/// the reference vector: [0, 0, 1]</summary>
		public static readonly GeVector3d ZAxis = new GeVector3d(0.0, 0.0, 1.0);
		/// <summary>
		/// the null vector: [0, 0, 0]</summary>
		public static readonly GeVector3d OrignAxis = new GeVector3d(0.0, 0.0, 0.0);

		/// <summary>
		/// All state lives in this field. The struct is copied by value, so calls on a copy do not
		/// reach the original.
		/// </summary>
		private GeXYZ coord;

		/// <summary>Initializes a new instance of the <see cref="GeVector3d" /> structure. 
		/// From the three real numbers X, Y and Z </summary>
		/// <param name="X">The x.</param>
		/// <param name="Y">The y.</param>
		/// <param name="Z">The z.</param>
		public GeVector3d(double X, double Y, double Z)
		{
			coord.x = X;
			coord.y = Y;
			coord.z = Z;
		}

		/// <summary>Initializes a new instance of the <see cref="GeVector3d" /> class.
		/// Creates a 3D-vector from an array of three elements; 
		/// Coord(1) = X value, Coord(2) = Y value and Coord(3) = Z value. </summary>
		/// <param name="xyz">The XYZ.</param>
		public GeVector3d(double[] xyz)
		{
			coord=new GeXYZ(xyz);
		}

		/// <summary>Initializes a new instance of the <see cref="GeVector3d" /> class.
		/// Constructs in this class a 3D-vector from the X,Y and Z 
		/// arguments of the GeXYZ class. </summary>
		/// <param name="coords">The coords.</param>
		public GeVector3d(GeXYZ coords)
		{
			coord=coords;
		}

		/// <summary>Initializes a new instance of the <see cref="GeVector3d" /> class.
		/// Converts vector "dir" in a Vector type object </summary>
		/// <param name="dir">The dir.</param>
		public GeVector3d(GeDirection3d dir)
		{
			coord=dir.XYZ;
		}

		/// <summary>Initializes a new instance of the <see cref="GeVector3d" /> class.
		/// Creates a vector with three cartesian coordinates such that 
		/// P2.XYZ.Subtracted(P1.XYZ);
		/// </summary>
		/// <param name="P1">The P1.</param>
		/// <param name="P2">The P2.</param>
		public GeVector3d(GePoint3d P1, GePoint3d P2)
		{
			// Gives the vector from P1 to P2. Example: P1 = (1, 1, 0) and P2 = (4, 5, 0) give (3,
			// 4, 0), with magnitude 5.
			coord = P2.XYZ.Subtracted(P1.XYZ);
		}

		/// <summary>
		/// Assigns three real numbers of raw material to a Vector type object.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="z">The z.</param>
		public void SetCoord(double x, double y, double z)
		{
			this.coord.SetCoord(x, y, z);
		}

		/// <summary>
		/// Returns the three real numbers out of this class.
		/// </summary>
		/// <param name="x">The X.</param>
		/// <param name="y">The Y.</param>
		/// <param name="z">The Z.</param>
		public void Coord(out double x, out double y, out double z)
		{
			x = this.coord.X;
			y = this.coord.Y;
			z = this.coord.Z;
		}

		/// <summary>
		/// Gets or sets the coordinate at the given index.
		/// </summary>
		/// <value></value>
		public double this[int i]
		{
			get
			{
				if(i == 0) return X;
				if(i == 1) return Y;
				if(i == 2) return Z;
				// Only indices 0, 1 and 2 are valid.
				throw new IndexOutOfRangeException();
			}
			set
			{
				if(i == 0) { X = value; return; }
				if(i == 1) { Y = value; return; }
				if(i == 2) { Z = value; return; }
				throw new IndexOutOfRangeException();
			}
		}

		#region Properties
		/// <summary>
		/// Gets or sets the x coordinate.
		/// </summary>
		/// <value>The x.</value>
		public double X
		{
			get{ return this.coord.X; }
			set{ this.coord.X = value; }
		}

		/// <summary>
		/// Gets or sets the y coordinate.
		/// </summary>
		/// <value>The y.</value>
		public double Y
		{
			get{ return this.coord.Y; }
			set{ this.coord.Y = value; }
		}

		/// <summary>
		/// Gets or sets the z coordinate.
		/// </summary>
		/// <value>The z.</value>
		public double Z
		{
			get{ return this.coord.Z; }
			set{ this.coord.Z = value; }
		}

		/// <summary>
		/// Gets or sets the XYZ.
		/// </summary>
		/// <value>The XYZ.</value>
		[Browsable(false)]
		public GeXYZ XYZ
		{
			get{ return this.coord; }
			set{ this.coord = value; }
		}

		/// <summary>
		/// Gets the normalized direction of this vector.
		/// </summary>
		/// <value>The direction.</value>
		public GeDirection3d Direction
		{
			// Returns a normalized copy. A zero vector gives the zero direction instead of
			// throwing, unlike Normalize.
			get{ return (GeDirection3d)this; }
		}

		/// <summary>
		/// Gets the magnitude.
		/// </summary>
		/// <value>The magnitude.</value>
		public double Magnitude
		{
			get{ return this.coord.Modulus; }
		}

		/// <summary>
		/// Gets the square magnitude.
		/// </summary>
		/// <value>The square magnitude.</value>
		public double SquareMagnitude
		{
			get{ return this.coord.SquareModulus; }
		}
		#endregion

		#region Add,Subtract,Multiply,Divide,Cross
		/// <summary>
		/// Adds two vectors. 
		/// </summary>
		/// <param name="Other">The other.</param>
		public void Add(GeVector3d Other)
		{
			this.coord.Add(Other.coord);
		}

		/// <summary>
		///  Subtracts two vector. 
		/// </summary>
		/// <param name="Other">The other.</param>
		public void Subtract(GeVector3d Other)
		{
			this.coord.Subtract(Other.coord);
		}

		/// <summary>
		/// Multiplying vector by a scalar "Scalar". 
		/// </summary>
		/// <param name="Scalar">The scalar.</param>
		public void Multiply(double Scalar)
		{
			this.coord.Multiply(Scalar);
		}

		/// <summary>
		/// Pre multiplies the specified SPC.
		/// </summary>
		/// <param name="trsf">The TRSF.</param>
		public void PreMultiply(GeTransformation3d trsf)
		{
		    // Does the same as Transform; the transformation counts as the left operand, as in
		    // trsf * v.
		    this.Transform(trsf);
		}

		/// <summary>
		/// Divides this vector by a scalar "Scalar". 
		/// </summary>
		/// <param name="Scalar">The scalar.</param>
		public void Divide(double Scalar)
		{
			this.coord.Divide(Scalar);
		}

		/// <summary> The vector multiplication "Right" is 
		/// the cross product "Computes the cross product between two vectors. </summary>
		/// <param name="Right">The right.</param>
		public void Cross(GeVector3d Right)
		{
			this.coord.Cross(Right.coord);
		}

		/// <summary>Computes |PqOu | if PQ= P ^ q</summary>
		/// <param name="Right">The right.</param>
		/// <returns></returns>
		public double CrossMagnitude(GeVector3d Right)
		{
			return this.coord.CrossMagnitude(Right.coord);
		}

		/// <summary>Computes ((PqOu).(PqOu)) if PqOu =P ^ q</summary>
		/// <param name="Right">The right.</param>
		/// <returns></returns>
		public double CrossSquareMagnitude(GeVector3d Right)
		{
			return this.coord.CrossSquareMagnitude(Right);
		}

		/// <summary>CrossCross.</summary>
		/// <param name="V1">The v1.</param>
		/// <param name="V2">The v2.</param>
		public void CrossCross(GeVector3d V1, GeVector3d V2)
		{
			this.coord.CrossCross(V1.coord, V2.coord);
		}

		/// <summary>Dot.</summary>
		/// <param name="Other">The other.</param>
		/// <returns></returns>
		public double Dot(GeVector3d Other)
		{
			return this.coord.Dot(Other.coord);
		}

		/// <summary>Dots the cross.</summary>
		/// <param name="V1">The v1.</param>
		/// <param name="V2">The v2.</param>
		/// <returns></returns>
		public double DotCross(GeVector3d V1, GeVector3d V2)
		{
			return this.coord.DotCross(V1.coord, V2.coord);
		}

		/// <summary>
		/// Normalizes.
		/// </summary>
		public void Normalize()
		{
			double D = this.coord.Modulus;
			// 2.2250738585072014e-308 is the smallest positive normal double. A modulus at or
			// below it counts as zero, and Normalize throws rather than divide by it. The
			// Direction property returns the zero direction instead.
			if (D <= 2.2250738585072014e-308) throw new DivideByZeroException();
			this.coord.Divide(D);
		}

		/// <summary>
		/// Reverses this instance.
		/// </summary>
		public void Reverse()
		{
			this.coord.Reverse();
		}
		#endregion

		#region Calculant
		/// <summary>Calculant.</summary>
		/// <param name="Other">The other.</param>
		/// <returns></returns>
		public GeVector3d  Added(GeVector3d  Other)
		{
			// GeVector3d is a struct, so this line makes a copy. The methods ending in -ed change
			// only that copy and leave this instance as it was.
			GeVector3d temp = this;
			temp.coord.Add(Other.coord);
			return temp;
		}

		/// <summary>Subtracteds the specified other.</summary>
		/// <param name="Other">The other.</param>
		/// <returns></returns>
		public GeVector3d  Subtracted(GeVector3d  Other)
		{

			GeVector3d temp = this;
			temp.coord.Subtract(Other.coord);
			return temp;
		}

		/// <summary>Multiplieds the specified scalar.</summary>
		/// <param name="Scalar">The scalar.</param>
		/// <returns></returns>
		public GeVector3d  Multiplied(double  Scalar)
		{
			GeVector3d temp = this;
			temp.coord.Multiply(Scalar);
			return temp;
		}

		/// <summary>Pres the multiplied.</summary>
		/// <param name="trsf">The TRSF.</param>
		/// <returns></returns>
		public GeVector3d PreMultiplied(GeTransformation3d trsf)
		{
			return Transformed(trsf);
		}

		/// <summary>Divideds the specified scalar.</summary>
		/// <param name="Scalar">The scalar.</param>
		/// <returns></returns>
		public GeVector3d Divided(double Scalar)
		{
			GeVector3d temp = this;
			temp.coord.Divide(Scalar);
			return temp;
		}

		/// <summary>Crosseds the specified right.</summary>
		/// <param name="Right">The right.</param>
		/// <returns></returns>
		public GeVector3d Crossed(GeVector3d Right)
		{
			GeVector3d temp = this;
			temp.coord.Cross(Right.coord);
			return temp;
		}

		/// <summary>Cross the crossed.</summary>
		/// <param name="V1">The v1.</param>
		/// <param name="V2">The v2.</param>
		/// <returns></returns>
		public GeVector3d CrossCrossed(GeVector3d V1, GeVector3d V2)
		{
			GeVector3d temp = this;
			temp.coord.CrossCross(V1.coord, V2.coord);
			return temp;
		}

		/// <summary>Normalizeds this instance.</summary>
		/// <returns></returns>
		public GeVector3d Normalized()
		{
			GeVector3d temp = this;
			double D = temp.coord.Modulus;
			// Uses the same zero test as Normalize. Only the copy is normalized; this instance is
			// left unchanged.
			if (D <= 2.2250738585072014e-308) throw new DivideByZeroException();
			temp.coord.Divide(D);
			return temp;
		}

		/// <summary>Reverseds this instance.</summary>
		/// <returns></returns>
		public GeVector3d Reversed()
		{
			GeVector3d temp = this;
			temp.coord.Reverse();
			return temp;
		}

		/// <summary>Operator -.</summary>
		/// <param name="operand">The operand.</param>
		/// <returns>The result of the operator.</returns>
		public static GeVector3d operator -(GeVector3d operand)
		{
			return operand.Reversed();
		}

		/// <summary>Operator +.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static GeVector3d operator +(GeVector3d left, GeVector3d right)
		{
			return left.Added(right);
		}

		/// <summary>Operator -.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static GeVector3d operator -(GeVector3d left, GeVector3d right)
		{
			return left.Subtracted(right);
		}

		/// <summary>Operator *.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static GeVector3d operator *(GeVector3d left, double right)
		{
			return left.Multiplied(right);
		}

		/// <summary>Operator *.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static GeVector3d operator *(double left, GeVector3d right)
		{
			return right.Multiplied(left);
		}

		/// <summary>Operator *.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static double operator *(GeVector3d left, GeVector3d right)
		{
			// Vector * vector is the dot product and returns a scalar, not a componentwise
			// product.
			return left.Dot(right);
		}

		/// <summary>Operator *.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static GeVector3d operator *(GeTransformation3d left, GeVector3d right)
		{
			// The transformation must be the left operand.
			return right.PreMultiplied(left);
		}

		/// <summary>Operator /.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static GeVector3d operator /(GeVector3d left, double right)
		{
			return left.Divided(right);
		}

		/// <summary>Operator ^.</summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static GeVector3d operator ^(GeVector3d left, GeVector3d right)
		{
			// ^ is the cross product. In C#, ^ binds more loosely than + and *, so it needs
			// parentheses inside larger expressions.
			return left.Crossed(right);
		}
		#endregion
    
		#region Rotate,Scale,Mirror,Transform
		/// <summary>Rotates the specified axis.</summary>
		/// <param name="axis">The axis.</param>
		/// <param name="angle">The angle.</param>
		public void Rotate(GeVector3d axis, double angle)
		{
		    // The axis passes through the origin. Only the vectorial part of the rotation is
		    // applied to the coordinates.
		    this.coord.Multiply(GeTransformation3d.Rotation(new GeAxis3d(GePoint3d.Origin, axis), angle).VectorialPart);
		}

		/// <summary>Rotates the specified A1.</summary>
		/// <param name="A1">A1.</param>
		/// <param name="angle">The angle.</param>
		public void Rotate(GeAxis3d A1, double angle)
		{
		    GeTransformation3d aTrsf;
			aTrsf = new GeTransformation3d();
			aTrsf.SetRotation(A1, angle);
		    // Only the vectorial part is used, so the location of A1 has no effect on a vector.
		    this.coord.Multiply(aTrsf.VectorialPart);
		}

		/// <summary>Scales the specified scalar.</summary>
		/// <param name="Scalar">The scalar.</param>
		public void Scale(double Scalar)
		{
			this.coord.Multiply(Scalar);
		}

		/// <summary>Mirrors the specified V.</summary>
		/// <param name="V">The V.</param>
		public void Mirror(GeVector3d V)
		{
			// A zero or subnormal V leaves this vector unchanged. Otherwise V is normalized first,
			// so its length does not matter.
			double D = V.coord.Modulus;
			if (D > 2.2250738585072014e-308)
			{
				double X = V.coord.X / D;
				double Y = V.coord.Y / D;
				double Z = V.coord.Z / D;
				double XY = 2.0 * X * Y;
				double XZ = 2.0 * X * Z;
				double YZ = 2.0 * Y * Z;
				// The old coordinates are held here so the three rows below all read the values
				// from before the update.
				double mx = this.coord.X;
				double my = this.coord.Y;
				double mz = this.coord.Z;        
				// This is a half turn about the line of V: result = 2(n·m)n − m, where n is the
				// unit V and m is the old vector. Example: n = (1, 0, 0) and m = (0, 1, 0) give
				// (0, -1, 0).
				this.coord.x = (2.0 * X * X - 1.0) * mx + XY * my + XZ * mz;
				this.coord.y = XY * mx + (2.0 * Y * Y - 1.0) * my + YZ * mz;
				this.coord.z = XZ * mx + YZ * my + (2.0 * Z * Z - 1.0) * mz;
			}
		}

		/// <summary>Mirrors the specified A1.</summary>
		/// <param name="A1">A1.</param>
		public void Mirror(GeAxis3d A1)
		{
		    // Mirroring about an axis uses only its direction. The location of the axis has no
		    // effect on a vector.
		    Mirror(A1.Direction);
		}

		/// <summary>Mirrors the specified A2.</summary>
		/// <param name="A2">A2.</param>
		public void Mirror(GeCoordinateSystem3d A2)
		{
			// Reflects this vector in the plane whose normal is A2.Direction. V is zero when this
			// vector lies along that normal. Reflecting such a vector in the plane simply reverses
			// it.
			GeXYZ V1 = A2.Direction.XYZ;
			GeXYZ V = V1.Crossed(this.coord);
			if (V.Modulus <= 2.2250738585072014e-308)
			{
				this.coord.Reverse();
			}
			else
			{
				// V1 ^ (V1 ^ this) lies in the plane, along the in-plane part of this vector up to
				// sign. Mirroring about that line keeps the in-plane part and flips the normal
				// part. The sign of the line does not matter to Mirror.
				V1.Cross(V);
				this.Mirror((GeVector3d)V1);
			}
		}

		/// <summary>Transforms the specified T.</summary>
		/// <param name="T">The T.</param>
		public void Transform(GeTransformation3d T)
		{
			// The identity leaves the vector as it is.
			if (T.Form != GeTransformationForm.gp_Identity)
			{
				if (T.Form == GeTransformationForm.gp_Translation)
				{
					// A vector has no position, so a translation leaves it unchanged.
					return;
				}
				else if (T.Form == GeTransformationForm.gp_PntMirror)
				{
					// A point mirror reverses any vector.
					this.coord.Reverse();
				}
				else if (T.Form == GeTransformationForm.gp_Scale)
				{
					// A scale form only stretches the vector by the factor; a negative factor also
					// reverses it.
					this.coord.Multiply(T.ScaleFactor);
				}
				else
				{
					// Other forms apply only the vectorial part, so any translation in T is
					// ignored.
					this.coord.Multiply(T.VectorialPart);
				}
			}
		}

		/// <summary>
		/// Orthogonals the project.
		/// </summary>
		/// <param name="target">The target vector.</param>
		public void OrthogonalProject(GeVector3d target)
		{
		    // Replaces this vector with its projection onto target; see OrthogonalProjected.
		    this = OrthogonalProjected(target);
			
		}

		/// <summary>Rotateds the specified axis.</summary>
		/// <param name="axis">The axis.</param>
		/// <param name="angle">The angle.</param>
		/// <returns></returns>
		public GeVector3d Rotated(GeVector3d axis, double angle)
		{
			GeVector3d temp = this;
			temp.Rotate(axis, angle);
			return temp;
		}

		/// <summary>Rotateds the specified A1.</summary>
		/// <param name="A1">A1.</param>
		/// <param name="angle">The angle.</param>
		/// <returns></returns>
		public GeVector3d Rotated(GeAxis3d A1, double angle)
		{
			GeVector3d temp = this;
			temp.Rotate(A1, angle);
			return temp;
		}

		/// <summary>Scaleds the specified scalar.</summary>
		/// <param name="Scalar">The scalar.</param>
		/// <returns></returns>
		public GeVector3d Scaled(double Scalar)
		{
			GeVector3d temp = this;
			temp.coord.Multiply(Scalar);
			return temp;
		}

		/// <summary>Mirroreds the specified V.</summary>
		/// <param name="V">The V.</param>
		/// <returns></returns>
		public GeVector3d Mirrored(GeVector3d V)
		{
			GeVector3d temp = this;
			temp.Mirror(V);
			return temp;
		}

		/// <summary>Mirroreds the specified A1.</summary>
		/// <param name="A1">A1.</param>
		/// <returns></returns>
		public GeVector3d Mirrored(GeAxis3d A1)
		{
			return Mirrored(A1.Direction);
		}

		/// <summary>Mirroreds the specified A2.</summary>
		/// <param name="A2">A2.</param>
		/// <returns></returns>
		public GeVector3d Mirrored(GeCoordinateSystem3d A2)
		{
			GeVector3d temp = this;
			temp.Mirror(A2);
			return temp;
		}

		/// <summary>Transformeds the specified T.</summary>
		/// <param name="T">The T.</param>
		/// <returns></returns>
		public GeVector3d Transformed(GeTransformation3d T)
		{
			GeVector3d temp = this;
			temp.Transform(T);
			return temp;
		}

		/// <summary>
		/// Orthogonals the projected.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <returns></returns>
		public GeVector3d OrthogonalProjected(GeVector3d target)
		{
		    // Projects this vector onto the line of target: (target·this)/|target| scales the unit
		    // target. Example: this = (3, 4, 0) and target = (2, 0, 0) give 6 / 2 = 3 times (1, 0,
		    // 0), so (3, 0, 0). The target must have a non-zero magnitude, because it is divided
		    // by.
		    return target.Dot(this) / target.Magnitude * (GeDirection3d)target;
		}
		#endregion

		#region GetAxis,AngleTo,Magnitude,SquareMagnitude,IsEqualTo,IsNotEqualTo,IsParallelTo,IsOppositeTo,IsCodirectionalTo,IsPerpendicularTo
		
		/// <summary> Returns the angle in radians between this vector and Other.</summary>
		/// <param name="Other">The other.</param>
		/// <returns></returns>
		public double AngleTo(GeVector3d Other)
		{
			// GeDirection3d.AngleTo returns π/2 for a zero direction rather than failing. Zero
			// vectors are therefore rejected here, with OverflowException, before the conversion.
			if (this.coord.Modulus <= 2.2250738585072014e-308 || Other.coord.Modulus <= 2.2250738585072014e-308)
			{
				throw new OverflowException();
			}
			
			return ((GeDirection3d)this.coord).AngleTo((GeDirection3d)Other.coord);
		}

		/// <summary>Angles the with ref to.</summary>
		/// <param name="Other">The other.</param>
		/// <param name="Vref">The vref.</param>
		/// <returns></returns>
		public double AngleWithRefTo(GeVector3d Other, GeVector3d Vref)
		{
			if (this.coord.Modulus <= 2.2250738585072014e-308 || Vref.coord.Modulus <= 2.2250738585072014e-308 || Other.coord.Modulus <= 2.2250738585072014e-308)
			{
				throw new OverflowException();
			}
			// The result is signed, in −π..π. It is positive when this ^ Other points to the same
			// side as Vref. All three vectors must be non-zero.
			return ((GeDirection3d)this.coord).AngleWithRefTo((GeDirection3d)Other.coord, (GeDirection3d)Vref.coord);
		}
		/// <summary>Angles to plane.</summary>
		/// <param name="pln">The PLN.</param>
		/// <returns></returns>
		public double AngleToPlane(GePlane pln)
		{
			// Gives the angle between this vector and the plane, from 0 to π/2. A vector in the
			// plane gives 0; a vector along the normal gives π/2. A zero vector throws through
			// AngleTo.
			double ang = Math.PI/2.0 - this.AngleTo((GeVector3d)pln.Normal);
			if (ang<0) ang=-ang;
			return ang;
		}
		/// <summary>Angles to plane on.</summary>
		/// <param name="pln">The PLN.</param>
		/// <returns></returns>
		public double AngleOnPlane(GePlane pln)
		{
			GeVector3d normal = (GeVector3d)pln.Normal;
			// Gives an unsigned angle from the plane's X axis, from 0 to π, because AngleTo is
			// unsigned.
			return pln.XAxis.Direction.AngleTo((GeDirection3d)normal.CrossCrossed(this,normal));
		}
		/// <summary>
		/// Determines whether the specified Other is equal to.
		/// </summary>
		/// <param name="Other">The other.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is equal to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsEqualTo(GeVector3d Other)
		{
		    // Default tolerances are 1e-10 on length and 1e-12 radians on angle.
		    return IsEqualTo(Other, 1e-10, 1e-12);
		}

		/// <summary>Determines whether the specified Other is equal to.</summary>
		/// <param name="Other">The other.</param>
		/// <param name="LinearTolerance">The linear tolerance.</param>
		/// <param name="AngularTolerance">The angular tolerance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is equal to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsEqualTo(GeVector3d Other, double LinearTolerance, double AngularTolerance)
		{
			// When either vector is within LinearTolerance of zero, its angle means nothing and
			// AngleTo could throw. In that case only the lengths are compared. With the defaults,
			// (1e-11, 0, 0) equals (0, 1e-11, 0).
			if (this.Magnitude <= LinearTolerance || Other.Magnitude <= LinearTolerance)
			{
				double td = this.Magnitude - Other.Magnitude;
				if (td < 0) td = -td;
				return td <= LinearTolerance;
			}
			else
			{
				// Otherwise both the length difference and the angle must be within tolerance. The
				// linear tolerance is absolute and does not grow with the length of the vectors.
				double td = this.Magnitude - Other.Magnitude;
				if (td < 0) td = -td;
				return td <= LinearTolerance && this.AngleTo(Other) <= AngularTolerance;
			}
		}

		/// <summary>Determines whether the specified Other is parallel to.</summary>
		/// <param name="Other">The other.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is parallel to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsParallelTo(GeVector3d Other)
		{
			return this.IsParallelTo(Other,1e-12);
		}

		/// <summary>Determines whether the specified Other is parallel to.</summary>
		/// <param name="Other">The other.</param>
		/// <param name="angularTolerance">The angular tolerance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is parallel to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsParallelTo(GeVector3d Other, double angularTolerance)
		{
			double Ang = this.AngleTo(Other);
			// Opposite vectors also count as parallel. Zero vectors throw OverflowException
			// through AngleTo, and the same holds for the codirectional, opposite and
			// perpendicular tests.
			return Ang <= angularTolerance || Math.PI - Ang <= angularTolerance;
		}

		/// <summary>Determines whether the specified Other is codirectional to.</summary>
		/// <param name="Other">The other.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is codirectional to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsCodirectionalTo(GeVector3d Other)
		{
			return IsCodirectionalTo(Other,1e-12);
		}

		/// <summary>Determines whether the specified Other is codirectional to.</summary>
		/// <param name="Other">The other.</param>
		/// <param name="angularTolerance">The angular tolerance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is codirectional to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsCodirectionalTo(GeVector3d Other, double angularTolerance)
		{
			return this.AngleTo(Other) <= angularTolerance;
		}

		/// <summary>Determines whether the specified Other is opposite to.</summary>
		/// <param name="Other">The other.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is opposite to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsOppositeTo(GeVector3d Other)
		{
			return IsOppositeTo(Other,1e-12);
		}

		/// <summary>Determines whether the specified Other is opposite to.</summary>
		/// <param name="Other">The other.</param>
		/// <param name="angularTolerance">The angular tolerance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is opposite to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsOppositeTo(GeVector3d Other, double angularTolerance)
		{
			double Ang = Math.PI - this.AngleTo(Other);
			return Ang <= angularTolerance;
		}

		/// <summary>Determines whether the specified Other is perpendicular to.</summary>
		/// <param name="Other">The other.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is perpendicular to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPerpendicularTo(GeVector3d Other)
		{
			return IsPerpendicularTo(Other,1e-12);
		}

		/// <summary>Determines whether the specified Other is perpendicular to.</summary>
		/// <param name="Other">The other.</param>
		/// <param name="angularTolerance">The angular tolerance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Other is perpendicular to; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPerpendicularTo(GeVector3d Other, double angularTolerance)
		{
			// Takes the absolute distance from π/2, so angles on either side of a right angle
			// count alike.
			double Ang = Math.PI/2 - this.AngleTo(Other);
			if (Ang<0) Ang=-Ang;
			return Ang <= angularTolerance;
		}

		/// <summary>
		/// Operator ==.
		/// </summary>
		/// <param name="vFrs">The v FRS.</param>
		/// <param name="vScn">The v SCN.</param>
		/// <returns>
		/// 	<b>true</b> if the operator is true for these parameters; otherwise, <b>false</b>.
		/// </returns>
		public static bool operator ==(GeVector3d vFrs, GeVector3d vScn)
		{
			// Equality is based on tolerance, so it is not transitive: a == b and b == c do not
			// imply a == c.
			return vFrs.IsEqualTo(vScn);
		}

		/// <summary>
		/// Operator !=.
		/// </summary>
		/// <param name="vFrs">The v FRS.</param>
		/// <param name="vScn">The v SCN.</param>
		/// <returns>
		/// 	<b>true</b> if the operator is true for these parameters; otherwise, <b>false</b>.
		/// </returns>
		public static bool operator !=(GeVector3d vFrs, GeVector3d vScn)
		{
			return !(vFrs == vScn);
		}
		#endregion

		#region SetLinearForm
		/// <summary>this is a linear combination of vectors Left and Right (L*Left + R*Right).</summary>
		/// <param name="L">The L.</param>
		/// <param name="Left">The left.</param>
		/// <param name="R">The R.</param>
		/// <param name="Right">The right.</param>
		public void SetLinearForm(double L, GeVector3d Left, double R, GeVector3d Right)
		{
			this.coord.SetLinearForm(L, Left.coord, R, Right.coord);
		}

		/// <summary>this is a linear combination of vectors Left and Right (L*Left + Right).</summary>
		/// <param name="L">The L.</param>
		/// <param name="Left">The left.</param>
		/// <param name="Right">The right.</param>
		public void SetLinearForm(double L, GeVector3d Left, GeVector3d Right)
		{
			this.coord.SetLinearForm(L, Left.coord, Right.coord);
		}

		/// <summary>Sets the linear form.</summary>
		/// <param name="Left">The left.</param>
		/// <param name="Right">The right.</param>
		public void SetLinearForm(GeVector3d Left, GeVector3d Right)
		{
			this.coord.SetLinearForm(Left.coord, Right.coord);
		}

		/// <summary>this is a linear combination of vectors V1, V2 and V3 (A1*V1 + A2*V2 + A3*V3).</summary>
		/// <param name="A1">A1.</param>
		/// <param name="V1">The v1.</param>
		/// <param name="A2">A2.</param>
		/// <param name="V2">The v2.</param>
		/// <param name="A3">A3.</param>
		/// <param name="V3">The v3.</param>
		public void SetLinearForm(double A1, GeVector3d V1, double A2, GeVector3d V2, double A3, GeVector3d V3)
		{
			this.coord.SetLinearForm(A1, V1.coord, A2, V2.coord, A3, V3.coord);
		}

		/// <summary>Sets the linear form.</summary>
		/// <param name="A1">A1.</param>
		/// <param name="V1">The v1.</param>
		/// <param name="A2">A2.</param>
		/// <param name="V2">The v2.</param>
		/// <param name="V3">The v3.</param>
		public void SetLinearForm(double A1, GeVector3d V1, double A2, GeVector3d V2, GeVector3d V3)
		{
			this.coord.SetLinearForm(A1, V1.coord, A2, V2.coord, V3.coord);
		}

		/// <summary>Sets the linear form.</summary>
		/// <param name="A1">A1.</param>
		/// <param name="V1">The v1.</param>
		/// <param name="A2">A2.</param>
		/// <param name="V2">The v2.</param>
		/// <param name="A3">A3.</param>
		/// <param name="V3">The v3.</param>
		/// <param name="V4">The v4.</param>
		public void SetLinearForm(double A1, GeVector3d V1, double A2, GeVector3d V2, double A3, GeVector3d V3, GeVector3d V4)
		{
			this.coord.SetLinearForm(A1, V1.coord, A2, V2.coord, A3, V3.coord, V4.coord);
		}
		#endregion

		#region Converter
		/// <summary>Converts to array.</summary>
		/// <returns></returns>
		public double[] ToArray()
		{
		    return this.coord.ToArray();
		}

		/// <summary>Converts to point.</summary>
		/// <returns></returns>
		public GePoint3d ToPoint()
		{
		    return new GePoint3d(this.coord);
		}

		/// <summary>Converts to translation.</summary>
		/// <returns></returns>
		public GeTransformation3d ToTranslation()
		{
			// Starts from the identity, then uses this vector as the translation.
			GeTransformation3d trsf = GeTransformation3d.Identity;
			trsf.SetTranslation(this);
			return trsf;
		}

		/// <summary>Performs an explicit conversion from <see cref="Pelretec.Graphics.GeometricProcessor.GeVector3d"/> to <see cref="Pelretec.Graphics.GeometricProcessor.GeDirection3d"/>.</summary>
		/// <param name="operand">The operand.</param>
		/// <returns>
		/// The result of the conversion.
		/// </returns>
		public static explicit operator GeDirection3d(GeVector3d operand)
		{
			// Drops the magnitude. A zero or subnormal vector becomes the zero direction.
			return new GeDirection3d(operand);
		}

		/// <summary>Performs an implicit conversion from <see cref="Pelretec.Graphics.GeometricProcessor.GeDirection3d"/> to <see cref="Pelretec.Graphics.GeometricProcessor.GeVector3d"/>.</summary>
		/// <param name="operand">The operand.</param>
		/// <returns>
		/// The result of the conversion.
		/// </returns>
		public static implicit operator GeVector3d(GeDirection3d operand)
		{
			return new GeVector3d(operand);
		}

		/// <summary>Performs an implicit conversion from <see cref="Pelretec.Graphics.GeometricProcessor.GeVector3d"/> to <see cref="Pelretec.Graphics.GeometricProcessor.GeXYZ"/>.</summary>
		/// <param name="operand">The operand.</param>
		/// <returns>
		/// The result of the conversion.
		/// </returns>
		public static implicit operator GeXYZ(GeVector3d operand)
		{
			return operand.XYZ;
		}

		/// <summary>Performs an explicit conversion from <see cref="Pelretec.Graphics.GeometricProcessor.GeXYZ"/> to <see cref="Pelretec.Graphics.GeometricProcessor.GeVector3d"/>.</summary>
		/// <param name="operand">The operand.</param>
		/// <returns>
		/// The result of the conversion.
		/// </returns>
		public static explicit operator GeVector3d(GeXYZ operand)
		{
			return new GeVector3d(operand);
		}
		#endregion

		#region Override Methods
		/// <summary>Determines whether the specified <see cref="System.Object"/> is equal to this instance.</summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			if (obj==null)
				return false;
			// The exact type must match. A boxed GeDirection3d therefore never equals a
			// GeVector3d, even with the same coordinates.
			if (obj.GetType() != this.GetType()) 
				return false;
			else
			{
				GeVector3d objVal = (GeVector3d)obj;
				return this == objVal; 
			}
		}

		/// <summary>Serves as a hash function for a particular type.</summary>
		/// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
		public override int GetHashCode()
		{
		    return this.coord.GetHashCode();
		}
	
		/// <summary>Returns a <see cref="System.String"/> that represents this instance.</summary>
		/// <returns>A <see cref="System.String"/> that represents this instance.</returns>
		public override string ToString()
		{
		    return this.coord.ToString();
		}//ToString
		#endregion
	}//GeVector3d
} //namespace
