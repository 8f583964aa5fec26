using System;

namespace Pelretec.Graphics.GeometricProcessor
{
	/// <summary>
	/// A simple 3x3 matrix used in the geometry system.  This matrix
	/// uses a right-handed coordinate system.
	/// </summary>
	public struct GeMatrix3d 
	{
		/// <summary>
		/// Arguments arrive row by row but storage is by column, so each column is gathered from
		/// one argument per row. For example, r0c1, r1c1 and r2c1 become column 1 with components
		/// X, Y and Z.
		/// </summary>
		public GeMatrix3d(double r0c0, double r0c1, double r0c2, 
			double r1c0, double r1c1, double r1c2, 
			double r2c0, double r2c1, double r2c2 ) : 
			this ( new GeXYZ ( r0c0, r1c0, r2c0 ), 
				new GeXYZ ( r0c1, r1c1, r2c1 ), 
				new GeXYZ ( r0c2, r1c2, r2c2 ) )
		{
		}

		public GeMatrix3d ( GeXYZ col0, GeXYZ col1, GeXYZ col2 ) 
		{
			m_colx = col0;
			m_coly = col1;
			m_colz = col2;
		}

		public GeMatrix3d ( GeMatrix3d other ) :
			this ( other.m_colx, other.m_coly, other.m_colz )
		{
		}

		public void SetCols ( GeXYZ col0, GeXYZ col1, GeXYZ col2 )
		{
			m_colx = col0;
			m_coly = col1;
			m_colz = col2;
		}

		/// <summary>
		/// Each column takes one component from each row, so the rows end up transposed into the
		/// column fields.
		/// </summary>
		public void SetRows ( GeXYZ row0, GeXYZ row1, GeXYZ row2 )
		{
			m_colx.SetCoord ( row0.X, row1.X, row2.X );
			m_coly.SetCoord ( row0.Y, row1.Y, row2.Y );
			m_colz.SetCoord ( row0.Z, row1.Z, row2.Z );
		}

		public void SetCol ( int index, GeXYZ col )
		{
			switch ( index )
			{
				case 0 :
					m_colx = col;
					break;
				case 1 :
					m_coly = col;
					break;
				case 2 :
					m_colz = col;
					break;
				default :
					throw new System.IndexOutOfRangeException();
			}
		}

		public void SetRow ( int index, GeXYZ row )
		{
			switch ( index )
			{
				case 0 :
					m_colx.X = row.X;
					m_coly.X = row.Y;
					m_colz.X = row.Z;
					break;
				case 1 :
					m_colx.Y = row.X;
					m_coly.Y = row.Y;
					m_colz.Y = row.Z;
					break;
				case 2 :
					m_colx.Z = row.X;
					m_coly.Z = row.Y;
					m_colz.Z = row.Z;
					break;
				default :
					throw new System.IndexOutOfRangeException();
			}
		}

		public GeXYZ Col ( int col )
		{
			switch ( col )
			{
				case 0 :
					return m_colx;
				case 1 :
					return m_coly;
				case 2 :
					return m_colz;
				default :
					throw new System.IndexOutOfRangeException();
			}
		}

		public GeXYZ Row ( int row )
		{
			switch ( row )
			{
				case 0 :
					return new GeXYZ ( m_colx.X, m_coly.X, m_colz.X );
				case 1 :
					return new GeXYZ ( m_colx.Y, m_coly.Y, m_colz.Y );
				case 2 :
					return new GeXYZ ( m_colx.Z, m_coly.Z, m_colz.Z );
				default :
					throw new System.IndexOutOfRangeException();
			}
		}

		public double this [ int row, int col ]
		{
			get
			{
				if ( row < 0 || row > 2 || col < 0 || col > 2 )
					throw new System.IndexOutOfRangeException();

				// Row selects the X, Y or Z component and col selects the field. For example,
				// [0,1] is m_coly.X.
				if ( row == 0 )
					if ( col == 0 )
						return m_colx.X;
					else
						if ( col == 1 )
						return m_coly.X;
					else
						return m_colz.X;
				else
					if ( row == 1 )
					if ( col == 0 )
						return m_colx.Y;
					else
						if ( col == 1 )
						return m_coly.Y;
					else
						return m_colz.Y;
				else
					if ( col == 0 )
					return m_colx.Z;
				else
					if ( col == 1 )
					return m_coly.Z;
				else
					return m_colz.Z;
			}
			set
			{
				if ( row < 0 || row > 2 || col < 0 || col > 2 )
					throw new System.IndexOutOfRangeException();

				if ( row == 0 )
					if ( col == 0 )
						m_colx.X = value;
					else
						if ( col == 1 )
						m_coly.X = value;
					else
						m_colz.X = value;
				else
					if ( row == 1 )
					if ( col == 0 )
						m_colx.Y = value;
					else
						if ( col == 1 )
						m_coly.Y = value;
					else
						m_colz.Y = value;
				else
					if ( col == 0 )
					m_colx.Z = value;
				else
					if ( col == 1 )
					m_coly.Z = value;
				else
					m_colz.Z = value;
			}
		}

		public GeXYZ this [ int col ]
		{
			get
			{
				return Col ( col );
			}
			set
			{
				SetCol ( col, value );
			}
		}

		public GeXYZ Diagonal
		{
			get
			{
				return new GeXYZ ( m_colx.X, m_coly.Y, m_colz.Z );
			}
			set
			{
				m_colx.X = value.X;
				m_coly.Y = value.Y;
				m_colz.Z = value.Z;
			}
		}

		public double Determinant
		{
			get
			{
				// Cofactor expansion along row 0. For example, diag(2,3,4) gives 24.
				return ( m_colx.X * ( m_coly.Y * m_colz.Z - m_coly.Z * m_colz.Y ) -
					m_coly.X * ( m_colx.Y * m_colz.Z - m_colx.Z * m_colz.Y ) +
					m_colz.X * ( m_colx.Y * m_coly.Z - m_colx.Z * m_coly.Y ) );
			}
		}

		public bool IsSingular
		{
			get
			{
				double det = Determinant;
				if ( det < 0.0 )
					det = -det;
				// Only a determinant whose magnitude is at most this value counts as singular. For
				// example, a determinant of 1e-300 is not singular here.
				return det <= 2.2250738585072014e-308;
			}
		}

		/// <summary>
		/// Sets the matrix to be cross product matrix. 
		///
		/// Given a vector A, and another vector V, AxV can be replaced by
		/// SxV where S is the tilde matrix of A.
		/// </summary>
		/// <param name="with">The cross product vector.</param>
		public void SetCross ( GeXYZ with )
		{
			// With (a,b,c) = with, the rows become (0,−c,b), (c,0,−a) and (−b,a,0), so this·v
			// equals with × v. For example, with = (0,0,1) and v = (1,0,0) give (0,1,0).
			m_colx.X = 0;
			m_coly.Y = 0;
			m_colz.Z = 0;
			m_coly.X = -with.Z;
			m_colz.X = with.Y;
			m_colz.Y = -with.X;
			m_colx.Y = with.Z;
			m_colx.Z = -with.Y;
			m_coly.Z = with.X;
		}

		/// <summary>
		/// Sets the matrix to the dotted matrix for this vector.
		/// </summary>
		/// <param name="with">This sets the value used in the dot product matrix.</param>
		public void SetDot ( GeXYZ with )
		{
			m_colx.X = with.X * with.X;
			m_coly.Y = with.Y * with.Y;
			m_colz.Z = with.Z * with.Z;

			m_coly.X = with.X * with.Y;
			m_colz.X = with.X * with.Z;
			m_colz.Y = with.Y * with.Z;

			// The mirrored entries must be copied after the upper entries are computed. For
			// example, with = (1,2,3) gives a diagonal of 1, 4, 9 and [0,1] = [1,0] = 2.
			m_colx.Y = m_coly.X;
			m_colx.Z = m_colz.X;
			m_coly.Z = m_colz.Y;
		}

		/// <summary>
		/// Sets the matrix to be the rotation matrix of the given angle around this axis.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <param name="angle">The angle.</param>
		public void SetRotation ( GeXYZ axis, double angle )
		{
			// Builds I + sin(angle)·K + (1 − cos(angle))·K², where K is the cross matrix of the
			// normalized axis, so the axis length does not matter and the angle is in radians. For
			// example, axis (0,0,5) and angle π/2 map (1,0,0) to (0,1,0).
			GeXYZ naxis = axis.Normalized ( );
			// SetCross overwrites all nine entries, so whatever this matrix held before has no
			// effect on the result.
			SetCross ( naxis );
			Multiply ( Math.Sin ( angle ) );

			GeMatrix3d squaremat = new GeMatrix3d ( );
			squaremat.SetScale ( 1.0 );

			Add ( squaremat );

			// These three rows replace all of squaremat's identity values. For a unit axis they
			// equal K², that is n·nᵀ minus the identity.
			squaremat.SetRow ( 0, new GeXYZ (
				-( naxis.Z * naxis.Z + naxis.Y * naxis.Y ),
				naxis.X * naxis.Y,
				naxis.X * naxis.Z ) );
			squaremat.SetRow ( 1, new GeXYZ (
				naxis.X * naxis.Y,
				-( naxis.X * naxis.X + naxis.Z * naxis.Z ),
				naxis.Y * naxis.Z ) );
			squaremat.SetRow ( 2, new GeXYZ (
				naxis.X * naxis.Z,
				naxis.Y * naxis.Z,
				-( naxis.X * naxis.X + naxis.Y * naxis.Y ) ) );

			squaremat.Multiply (  1.0 - Math.Cos ( angle ) );

			Add ( squaremat );
		}

		/// <summary>
		/// Sets the values of the diagonal.
		/// </summary>
		/// <param name="x1">value for m[0,0]</param>
		/// <param name="x2">value for m[1,1]</param>
		/// <param name="x3">value for m[2,2]</param>
		public void SetDiagonal ( double x1, double x2, double x3 )
		{
			m_colx.X = x1;
			m_coly.Y = x2;
			m_colz.Z = x3;
		}

		/// <summary>
		/// Sets this matrix to the identity matrix.
		/// </summary>
		public void SetIdentity ( )
		{
			m_colx.X = 1.0f;
			m_coly.Y = 1.0f;
			m_colz.Z = 1.0f;
			m_coly.X = 0.0f;
			m_colz.X = 0.0f;
			m_colx.Y = 0.0f;
			m_colz.Y = 0.0f;
			m_colx.Z = 0.0f;
			m_coly.Z = 0.0f;
		}

		/// <summary>
		/// Sets this matrix to a scale matrix with the given scale value.
		/// </summary>
		/// <param name="scale">The scale.</param>
		public void SetScale ( double scale )
		{
			// SetScale(1.0) gives the same matrix as SetIdentity.
			m_colx.X = scale;
			m_coly.Y = scale;
			m_colz.Z = scale;
			m_coly.X = 0.0f;
			m_colz.X = 0.0f;
			m_colx.Y = 0.0f;
			m_colz.Y = 0.0f;
			m_colx.Z = 0.0f;
			m_coly.Z = 0.0f;
		}

		public void Add ( GeMatrix3d other )
		{
			m_colx.X += other.m_colx.X;
			m_coly.X += other.m_coly.X;
			m_colz.X += other.m_colz.X;
			m_colx.Y += other.m_colx.Y;
			m_coly.Y += other.m_coly.Y;
			m_colz.Y += other.m_colz.Y;
			m_colx.Z += other.m_colx.Z;
			m_coly.Z += other.m_coly.Z;
			m_colz.Z += other.m_colz.Z;
		}

		public void Subtract ( GeMatrix3d other )
		{
			m_colx.X -= other.m_colx.X;
			m_coly.X -= other.m_coly.X;
			m_colz.X -= other.m_colz.X;
			m_colx.Y -= other.m_colx.Y;
			m_coly.Y -= other.m_coly.Y;
			m_colz.Y -= other.m_colz.Y;
			m_colx.Z -= other.m_colx.Z;
			m_coly.Z -= other.m_coly.Z;
			m_colz.Z -= other.m_colz.Z;

		}

		public void Divide ( double scalar )
		{
			double magni = scalar;
			if ( magni < 0.0 )
				magni = -magni;

			// A NaN scalar fails this comparison, so it does not throw, and every entry becomes
			// NaN.
			if ( magni <= 2.2250738585072014e-308 )
				throw new System.DivideByZeroException ( );

			// Multiplying by the reciprocal can differ in the last bit from dividing each entry by
			// scalar.
			double inverse = 1.0 / scalar;
			m_colx.X *= inverse;
			m_coly.X *= inverse;
			m_colz.X *= inverse;
			m_colx.Y *= inverse;
			m_coly.Y *= inverse;
			m_colz.Y *= inverse;
			m_colx.Z *= inverse;
			m_coly.Z *= inverse;
			m_colz.Z *= inverse;
		}

		public void Multiply ( GeMatrix3d other )
		{
			// All nine results are computed before anything is written back, because each one
			// reads original entries. This also keeps the result right when other is this same
			// matrix, as in Power's squaring step. Other sits on the right: entry [r,c] is row r
			// of this dotted with column c of other.
			double x11 = m_colx.X * other.m_colx.X + m_coly.X * other.m_colx.Y + m_colz.X * other.m_colx.Z;
			double x12 = m_colx.X * other.m_coly.X + m_coly.X * other.m_coly.Y + m_colz.X * other.m_coly.Z;
			double x13 = m_colx.X * other.m_colz.X + m_coly.X * other.m_colz.Y + m_colz.X * other.m_colz.Z;
			double y11 = m_colx.Y * other.m_colx.X + m_coly.Y * other.m_colx.Y + m_colz.Y * other.m_colx.Z;
			double y12 = m_colx.Y * other.m_coly.X + m_coly.Y * other.m_coly.Y + m_colz.Y * other.m_coly.Z;
			double y13 = m_colx.Y * other.m_colz.X + m_coly.Y * other.m_colz.Y + m_colz.Y * other.m_colz.Z;
			double z11 = m_colx.Z * other.m_colx.X + m_coly.Z * other.m_colx.Y + m_colz.Z * other.m_colx.Z;
			double z12 = m_colx.Z * other.m_coly.X + m_coly.Z * other.m_coly.Y + m_colz.Z * other.m_coly.Z;
			double z13 = m_colx.Z * other.m_colz.X + m_coly.Z * other.m_colz.Y + m_colz.Z * other.m_colz.Z;

			m_colx.X = x11;
			m_coly.X = x12;
			m_colz.X = x13;
			m_colx.Y = y11;
			m_coly.Y = y12;
			m_colz.Y = y13;
			m_colx.Z = z11;
			m_coly.Z = z12;
			m_colz.Z = z13;
		}

		public void PreMultiply ( GeMatrix3d other )
		{
			// Same as Multiply, but other sits on the left, so this becomes other × this.
			double x11 = other.m_colx.X * m_colx.X + other.m_coly.X * m_colx.Y + other.m_colz.X * m_colx.Z;
			double x12 = other.m_colx.X * m_coly.X + other.m_coly.X * m_coly.Y + other.m_colz.X * m_coly.Z;
			double x13 = other.m_colx.X * m_colz.X + other.m_coly.X * m_colz.Y + other.m_colz.X * m_colz.Z;
			double y11 = other.m_colx.Y * m_colx.X + other.m_coly.Y * m_colx.Y + other.m_colz.Y * m_colx.Z;
			double y12 = other.m_colx.Y * m_coly.X + other.m_coly.Y * m_coly.Y + other.m_colz.Y * m_coly.Z;
			double y13 = other.m_colx.Y * m_colz.X + other.m_coly.Y * m_colz.Y + other.m_colz.Y * m_colz.Z;
			double z11 = other.m_colx.Z * m_colx.X + other.m_coly.Z * m_colx.Y + other.m_colz.Z * m_colx.Z;
			double z12 = other.m_colx.Z * m_coly.X + other.m_coly.Z * m_coly.Y + other.m_colz.Z * m_coly.Z;
			double z13 = other.m_colx.Z * m_colz.X + other.m_coly.Z * m_colz.Y + other.m_colz.Z * m_colz.Z;

			m_colx.X = x11;
			m_coly.X = x12;
			m_colz.X = x13;
			m_colx.Y = y11;
			m_coly.Y = y12;
			m_colz.Y = y13;
			m_colx.Z = z11;
			m_coly.Z = z12;
			m_colz.Z = z13;
		}

		public void Multiply ( double Scalar )
		{
			m_colx.X *= Scalar;
			m_coly.X *= Scalar;
			m_colz.X *= Scalar;
			m_colx.Y *= Scalar;
			m_coly.Y *= Scalar;
			m_colz.Y *= Scalar;
			m_colx.Z *= Scalar;
			m_coly.Z *= Scalar;
			m_colz.Z *= Scalar;
		}

		public void Invert ( )
		{
			GeMatrix3d dest = new GeMatrix3d ( );
			// dest receives the adjugate, which is the transposed cofactors. For example,
			// dest[1,0] is the cofactor of entry [0,1].
			dest.m_colx.X = m_coly.Y * m_colz.Z - m_colz.Y * m_coly.Z;
			dest.m_colx.Y = -( m_colx.Y * m_colz.Z - m_colx.Z * m_colz.Y );
			dest.m_colx.Z = m_colx.Y * m_coly.Z - m_colx.Z * m_coly.Y;
			dest.m_coly.X = -( m_coly.X * m_colz.Z - m_coly.Z * m_colz.X );
			dest.m_coly.Y = m_colx.X * m_colz.Z - m_colx.Z * m_colz.X;
			dest.m_coly.Z = -( m_colx.X * m_coly.Z - m_colx.Z * m_coly.X );
			dest.m_colz.X = m_coly.X * m_colz.Y - m_coly.Y * m_colz.X;
			dest.m_colz.Y = -( m_colx.X * m_colz.Y - m_colx.Y * m_colz.X );
			dest.m_colz.Z = m_colx.X * m_coly.Y - m_coly.X * m_colx.Y;

			// The determinant is expanded along row 0, reusing the cofactors in dest's first
			// column.
			System.Double det = m_colx.X * dest.m_colx.X + m_coly.X * dest.m_colx.Y + m_colz.X * dest.m_colx.Z;

			double det_mag = det;
			if ( det_mag < 0.0f )
				det_mag = -det_mag;

			// The check comes before any field is written, so a throw leaves this matrix
			// unchanged. For example, diag(2,4,5) has det 40 and inverts to diag(0.5, 0.25, 0.2).
			if ( det_mag < 2.2250738585072014e-308 )
				throw new System.DivideByZeroException ( );

			det = 1.0 / det;

			m_colx.X = dest.m_colx.X;
			m_colx.Y = dest.m_colx.Y;
			m_colx.Z = dest.m_colx.Z;
			m_coly.X = dest.m_coly.X;
			m_coly.Y = dest.m_coly.Y;
			m_coly.Z = dest.m_coly.Z;
			m_colz.X = dest.m_colz.X;
			m_colz.Y = dest.m_colz.Y;
			m_colz.Z = dest.m_colz.Z;

			Multiply ( det );
		}

		public void Transpose ( )
		{
			// Only the three off-diagonal pairs are swapped; the diagonal stays in place.
			System.Double tmp = m_coly.X;
			m_coly.X = m_colx.Y;
			m_colx.Y = tmp;

			tmp = m_colz.X;
			m_colz.X = m_colx.Z;
			m_colx.Z = tmp;

			tmp = m_colz.Y;
			m_colz.Y = m_coly.Z;
			m_coly.Z = tmp;
		}

		public void Power ( int n )
		{
			if ( n == 1 )
				return;
			// n = 0 gives the identity without any inversion, even when the matrix is singular.
			if ( n == 0 )
			{
				SetIdentity ( );
				return;
			}
			if ( n == -1 )
			{
				Invert ( );
				return;
			}
			// A negative n inverts first, so a singular matrix makes this throw
			// DivideByZeroException.
			if ( n < 0 )
				Invert ( );

			int remainingPower = n;
			if ( remainingPower < 0 )
				remainingPower = -remainingPower;

			// This matrix already holds one factor, so only |n| − 1 more are multiplied in. For n
			// = 5, the count 4 squares the copy to A² and then A⁴, and the final step multiplies A
			// by A⁴.
			remainingPower--;

			// The copy is taken after any inversion, so a negative n raises the inverse to |n|.
			GeMatrix3d matPassThrough = new GeMatrix3d ( this );

			while ( true )
			{
				// Square-and-multiply: each odd count folds in the current power, and the loop
				// ends when the count reaches 1. Powers of one matrix commute, so the order of the
				// factors does not matter.
				if ( remainingPower % 2 == 1 )
					Multiply ( matPassThrough );

				if ( remainingPower == 1 )
					return;

				matPassThrough.Multiply ( matPassThrough );
				remainingPower >>= 1;
			}

		}

		/// <summary>
		/// Returns the sum of this matrix and another.
		/// </summary>
		/// <param name="other">The matrix to be added.</param>
		/// <returns>The sum of the matrices.</returns>
		public GeMatrix3d Added ( GeMatrix3d other )
		{
			GeMatrix3d ret = this;
			ret.Add ( other );
			return ret;
		}

		/// <summary>
		/// Returns the difference of this matrix and another.
		/// </summary>
		/// <param name="other">The matrix to be subtracted.</param>
		/// <returns>The difference of the matrices.</returns>
		public GeMatrix3d Subtracted ( GeMatrix3d other )
		{
			GeMatrix3d ret = this;
			ret.Subtract ( other );
			return ret;
		}

		/// <summary>
		/// Returns the quotient of this matrix by a scalar.  Throws an exception
		/// if the scalar is to small.
		/// </summary>
		/// <param name="scalar">The scalar to be used in the division.</param>
		/// <returns>The quotient.</returns>
		public GeMatrix3d Divided ( double scalar )
		{
			GeMatrix3d ret = this;
			ret.Divide ( scalar );
			return ret;
		}

		/// <summary>
		/// Returns the product of this matrix with another.
		/// </summary>
		/// <param name="other">The matrix to multiply with.</param>
		/// <returns>The product.</returns>
		public GeMatrix3d Multiplied ( GeMatrix3d other )
		{
			GeMatrix3d ret = this;
			ret.Multiply ( other );
			return ret;
		}

		/// <summary>
		/// Returns the product of this matrix with a scalar.
		/// </summary>
		/// <param name="scalar">The scalar to be used.</param>
		/// <returns>The product.</returns>
		public GeMatrix3d Multiplied ( double scalar )
		{
			GeMatrix3d ret = this;
			ret.Multiply ( scalar );
			return ret;
		}

		/// <summary>
		/// Returns this matrix premultiplied with another.
		/// </summary>
		/// <param name="other">The matrix with which to premultiply.</param>
		/// <returns>The matrix product.</returns>
		public GeMatrix3d PreMultiplied ( GeMatrix3d other )
		{
			GeMatrix3d ret = this;
			ret.PreMultiply ( other );
			return ret;
		}

		/// <summary>
		/// Returns the inverted matrix of this one.  Throws an exception if
		/// the determinant is too small.
		/// </summary>
		/// <returns>The inverted matrix.</returns>
		public GeMatrix3d Inverted ( )
		{
			// Same steps as Invert, but only dest is written, so this matrix is never modified.
			GeMatrix3d dest = new GeMatrix3d ( );
			dest.m_colx.X = m_coly.Y * m_colz.Z - m_colz.Y * m_coly.Z;
			dest.m_colx.Y = -( m_colx.Y * m_colz.Z - m_colx.Z * m_colz.Y );
			dest.m_colx.Z = m_colx.Y * m_coly.Z - m_colx.Z * m_coly.Y;
			dest.m_coly.X = -( m_coly.X * m_colz.Z - m_coly.Z * m_colz.X );
			dest.m_coly.Y = m_colx.X * m_colz.Z - m_colx.Z * m_colz.X;
			dest.m_coly.Z = -( m_colx.X * m_coly.Z - m_colx.Z * m_coly.X );
			dest.m_colz.X = m_coly.X * m_colz.Y - m_coly.Y * m_colz.X;
			dest.m_colz.Y = -( m_colx.X * m_colz.Y - m_colx.Y * m_colz.X );
			dest.m_colz.Z = m_colx.X * m_coly.Y - m_coly.X * m_colx.Y;

			double det = m_colx.X * dest.m_colx.X + m_coly.X * dest.m_colx.Y + m_colz.X * dest.m_colx.Z;

			double det_mag = det;
			if ( det_mag < 0.0f )
				det_mag = -det_mag;

			if ( det_mag < 2.2250738585072014e-308 )
				throw new System.DivideByZeroException ( );

			det = 1.0 / det;
			dest.Multiply ( det );

			return dest;
		}

		/// <summary>
		/// Returns the transposed matrix of this one.
		/// </summary>
		/// <returns>The transposed matrix.</returns>
		public GeMatrix3d Transposed ( )
		{
			GeMatrix3d ret = this;
			ret.Transpose ( );
			return ret;
		}

		/// <summary>
		///Raises a matrix to an arbitrary integer power.
		/// </summary>
		/// <param name="n">The integer exponent.</param>
		/// <returns>The mat^n matrix.</returns>
		public GeMatrix3d Powered ( int n )
		{
			GeMatrix3d ret = this;
			ret.Power ( n );
			return ret;
		}


		public static readonly GeMatrix3d Identity = new GeMatrix3d ( GeDirection3d.DX, GeDirection3d.DY, GeDirection3d.DZ );



		public static GeMatrix3d operator + ( GeMatrix3d left, GeMatrix3d right )
		{
			return left.Added ( right );
		}

		public static GeMatrix3d operator - ( GeMatrix3d left, GeMatrix3d right )
		{
			return left.Subtracted ( right );
		}

		public static GeMatrix3d operator * ( double scalar, GeMatrix3d mat3d )
		{
			return mat3d.Multiplied ( scalar );
		}

		public static GeMatrix3d operator * ( GeMatrix3d mat3d, double scalar )
		{
			return mat3d.Multiplied ( scalar );
		}

		public static GeMatrix3d operator * ( GeMatrix3d left, GeMatrix3d right )
		{
			return left.Multiplied ( right );
		}

		public static GeMatrix3d operator / ( GeMatrix3d mat3d, double scalar )
		{
			return mat3d.Divided ( scalar );
		}

		public bool IsEqualTo ( GeMatrix3d other )
		{
			return IsEqualTo ( other, 1.0e-12 );
		}

		/// <summary>
		/// Each column is compared as a whole vector, with the tolerance handed to GeXYZ.IsEqualTo.
		/// </summary>
		public bool IsEqualTo ( GeMatrix3d other, double angularTolerance )
		{
			return m_colx.IsEqualTo ( other.m_colx, angularTolerance ) &&
				m_coly.IsEqualTo ( other.m_coly, angularTolerance ) &&
				m_colz.IsEqualTo ( other.m_colz, angularTolerance );
		}

		public override bool Equals ( object other )
		{
			if ( other == null )
				return false;
			else
				return IsEqualTo ( ( GeMatrix3d ) other );
		}

		public override int GetHashCode ( )
		{
			return base.GetHashCode ( );
		}

		public override string ToString ( )
		{
			// The output lists columns, not rows.
			return m_colx.ToString ( ) + "," + m_coly.ToString ( ) + "," + m_colz.ToString ( );
		}

		/// <summary>
		/// Column-defined members used in calculations.
		/// </summary>
		private GeXYZ m_colx;
		private GeXYZ m_coly;
		private GeXYZ m_colz;
	}
}
