using System;

namespace Pelretec.Graphics.GeometricProcessor
{
	/// <summary>
	/// A 3-D transformation: a point P maps to ScaleFactor * HVectorialPart * P + TranslationPart.
	/// HVectorialPart stays a rotation (determinant +1) for every rigid form; a mirror in a plane
	/// or in a point carries its reversal in a negative scale factor.
	/// Composition follows the matrix product: (A * B) applied to P is A applied to (B applied to
	/// P), so B acts first; Multiply(B) makes this A * B and PreMultiply(A) makes this A * this.
	/// The default value (all fields zero) has the form gp_Identity and acts as the identity.
	/// </summary>
	public struct GeTransformation3d
	{
		private GeTransformationForm m_form;
		private double m_scale;
		private GeMatrix3d m_matrix;
		private GeXYZ m_loc;

		public static readonly GeTransformation3d Identity = new GeTransformation3d(GeTransformationForm.gp_Identity, 1.0, GeMatrix3d.Identity, new GeXYZ(0, 0, 0));

		private GeTransformation3d(GeTransformationForm form, double scale, GeMatrix3d matrix, GeXYZ loc)
		{
			m_form = form;
			m_scale = scale;
			m_matrix = matrix;
			m_loc = loc;
		}

		internal GeTransformationForm Form
		{
			get { return m_form; }
		}

		public double ScaleFactor
		{
			get
			{
				if ( m_form == GeTransformationForm.gp_Identity )
					return 1.0;
				return m_scale;
			}
		}

		public GeXYZ TranslationPart
		{
			get
			{
				if ( m_form == GeTransformationForm.gp_Identity )
					return new GeXYZ(0, 0, 0);
				return m_loc;
			}
		}

		/// <summary>
		/// The matrix without the scale factor.
		/// </summary>
		public GeMatrix3d HVectorialPart
		{
			get
			{
				if ( m_form == GeTransformationForm.gp_Identity )
					return GeMatrix3d.Identity;
				return m_matrix;
			}
		}

		/// <summary>
		/// The linear part as it acts on vectors: the scale factor times HVectorialPart.
		/// </summary>
		public GeMatrix3d VectorialPart
		{
			get
			{
				if ( m_form == GeTransformationForm.gp_Identity )
					return GeMatrix3d.Identity;
				return m_matrix.Multiplied(m_scale);
			}
		}

		public void SetTranslation(GeVector3d V)
		{
			m_form = GeTransformationForm.gp_Translation;
			m_scale = 1.0;
			m_matrix = GeMatrix3d.Identity;
			m_loc = V.XYZ;
		}

		/// <summary>
		/// Moves by P2 - P1.
		/// </summary>
		public void SetTranslation(GePoint3d P1, GePoint3d P2)
		{
			SetTranslation(new GeVector3d(P1, P2));
		}

		/// <summary>
		/// Rotation by Ang radians about A1, counterclockwise when looking against A1's direction.
		/// </summary>
		public void SetRotation(GeAxis3d A1, double Ang)
		{
			m_form = GeTransformationForm.gp_Rotation;
			m_scale = 1.0;
			m_matrix = new GeMatrix3d();
			m_matrix.SetRotation(A1.Direction.XYZ, Ang);
			SetFixedPoint(A1.Location.XYZ);
		}

		/// <summary>
		/// Scaling by S about P, which stays fixed.
		/// </summary>
		public void SetScale(GePoint3d P, double S)
		{
			m_form = GeTransformationForm.gp_Scale;
			m_scale = S;
			m_matrix = GeMatrix3d.Identity;
			m_loc = P.XYZ.Multiplied(1.0 - S);
		}

		/// <summary>
		/// Point symmetry about P: X maps to 2P - X.
		/// </summary>
		public void SetMirror(GePoint3d P)
		{
			m_form = GeTransformationForm.gp_PntMirror;
			m_scale = -1.0;
			m_matrix = GeMatrix3d.Identity;
			m_loc = P.XYZ.Multiplied(2.0);
		}

		/// <summary>
		/// Axial symmetry about A1: a half turn about the axis.
		/// </summary>
		public void SetMirror(GeAxis3d A1)
		{
			m_form = GeTransformationForm.gp_Ax1Mirror;
			m_scale = 1.0;
			m_matrix = HalfTurn(A1.Direction.XYZ);
			SetFixedPoint(A1.Location.XYZ);
		}

		/// <summary>
		/// Symmetry in the plane of A2 (through its location, normal to its main direction): a half
		/// turn about the normal followed by a point reversal (scale -1).
		/// </summary>
		public void SetMirror(GeCoordinateSystem3d A2)
		{
			m_form = GeTransformationForm.gp_Ax2Mirror;
			m_scale = -1.0;
			m_matrix = HalfTurn(A2.Direction.XYZ);
			SetFixedPoint(A2.Location.XYZ);
		}

		/// <summary>
		/// Changes coordinates: a point given in FromSystem1's coordinates gets its coordinates in
		/// ToSystem2. With ToSystem2 = WCS this is the placement of FromSystem1 (local to world);
		/// with FromSystem1 = WCS it takes world points into ToSystem2's coordinates.
		/// </summary>
		public void SetTransformation(GeGeneralCoordinateSystem3d FromSystem1, GeGeneralCoordinateSystem3d ToSystem2)
		{
			GeMatrix3d from = new GeMatrix3d(FromSystem1.XDirection.XYZ, FromSystem1.YDirection.XYZ, FromSystem1.Direction.XYZ);
			GeMatrix3d toInv = new GeMatrix3d(ToSystem2.XDirection.XYZ, ToSystem2.YDirection.XYZ, ToSystem2.Direction.XYZ).Inverted();
			m_form = GeTransformationForm.gp_CompoundTrsf;
			m_scale = 1.0;
			m_matrix = toInv.Multiplied(from);
			m_loc = FromSystem1.Location.XYZ.Subtracted(ToSystem2.Location.XYZ);
			m_loc.Multiply(toInv);
		}

		/// <summary>
		/// Sets the transformation from the three rows of a 3x4 matrix: aN1..aN3 the linear part,
		/// aN4 the translation. The linear part is split into a rotation and the scale factor
		/// (cube root of its determinant, negative for a reflection); throws for a singular one.
		/// </summary>
		public void SetValues(double a11, double a12, double a13, double a14,
			double a21, double a22, double a23, double a24,
			double a31, double a32, double a33, double a34)
		{
			GeMatrix3d m = new GeMatrix3d(a11, a12, a13, a21, a22, a23, a31, a32, a33);
			double det = m.Determinant;
			if ( Math.Abs(det) <= 2.2250738585072014e-308 )
				throw new DivideByZeroException();
			m_form = GeTransformationForm.gp_CompoundTrsf;
			m_scale = det > 0 ? Math.Pow(det, 1.0 / 3.0) : -Math.Pow(-det, 1.0 / 3.0);
			m_matrix = m.Divided(m_scale);
			m_loc = new GeXYZ(a14, a24, a34);
		}

		/// <summary>
		/// Applies this transformation to the coordinates in place.
		/// </summary>
		public void Transforms(ref GeXYZ coord)
		{
			if ( m_form == GeTransformationForm.gp_Identity )
				return;
			coord.Multiply(m_matrix);
			if ( m_scale != 1.0 )
				coord.Multiply(m_scale);
			coord.Add(m_loc);
		}

		/// <summary>
		/// this = this * T: T acts first, then this.
		/// </summary>
		public void Multiply(GeTransformation3d T)
		{
			if ( T.m_form == GeTransformationForm.gp_Identity )
				return;
			if ( m_form == GeTransformationForm.gp_Identity )
			{
				this = T;
				return;
			}
			GeXYZ tloc = T.m_loc;
			Transforms(ref tloc);
			GeTransformationForm form = GeTransformationForm.gp_CompoundTrsf;
			if ( m_form == GeTransformationForm.gp_Rotation && T.m_form == GeTransformationForm.gp_Rotation )
				form = GeTransformationForm.gp_Rotation;
			else if ( IsPlain(m_form) && IsPlain(T.m_form) )
				form = PlainForm(m_scale * T.m_scale);
			m_form = form;
			m_loc = tloc;
			m_matrix.Multiply(T.m_matrix);
			m_scale = m_scale * T.m_scale;
		}

		/// <summary>
		/// this = T * this: this acts first, then T.
		/// </summary>
		public void PreMultiply(GeTransformation3d T)
		{
			GeTransformation3d left = T;
			left.Multiply(this);
			this = left;
		}

		public GeTransformation3d Multiplied(GeTransformation3d T)
		{
			GeTransformation3d ret = this;
			ret.Multiply(T);
			return ret;
		}

		/// <summary>
		/// Throws DivideByZeroException for a transformation that cannot be reversed (zero scale,
		/// projection).
		/// </summary>
		public void Invert()
		{
			if ( m_form == GeTransformationForm.gp_Identity )
				return;
			if ( Math.Abs(m_scale) <= 2.2250738585072014e-308 )
				throw new DivideByZeroException();
			m_matrix.Invert();
			m_scale = 1.0 / m_scale;
			m_loc.Multiply(m_matrix);
			m_loc.Multiply(-m_scale);
		}

		public GeTransformation3d Inverted()
		{
			GeTransformation3d ret = this;
			ret.Invert();
			return ret;
		}

		/// <summary>
		/// The image of the world system XOY under this transformation (for a placement: the
		/// local system in world coordinates).
		/// </summary>
		public GeCoordinateSystem3d ToCoordinateSystem()
		{
			return GeCoordinateSystem3d.XOY.Transformed(this);
		}

		public static GeTransformation3d Translation(GeVector3d V)
		{
			GeTransformation3d T = new GeTransformation3d();
			T.SetTranslation(V);
			return T;
		}

		public static GeTransformation3d Translation(GePoint3d P1, GePoint3d P2)
		{
			GeTransformation3d T = new GeTransformation3d();
			T.SetTranslation(P1, P2);
			return T;
		}

		public static GeTransformation3d Rotation(GeAxis3d A1, double Ang)
		{
			GeTransformation3d T = new GeTransformation3d();
			T.SetRotation(A1, Ang);
			return T;
		}

		/// <summary>
		/// The rotation about A1 that turns the direction From into To (both seen about A1).
		/// </summary>
		public static GeTransformation3d Rotation(GeAxis3d A1, GeDirection3d From, GeDirection3d To)
		{
			return Rotation(A1, From.AngleWithRefTo(To, A1.Direction));
		}

		public static GeTransformation3d Scaling(GePoint3d P, double S)
		{
			GeTransformation3d T = new GeTransformation3d();
			T.SetScale(P, S);
			return T;
		}

		public static GeTransformation3d Mirroring(GeCoordinateSystem3d A2)
		{
			GeTransformation3d T = new GeTransformation3d();
			T.SetMirror(A2);
			return T;
		}

		/// <summary>
		/// See SetTransformation.
		/// </summary>
		public static GeTransformation3d Transformation(GeGeneralCoordinateSystem3d FromSystem1, GeGeneralCoordinateSystem3d ToSystem2)
		{
			GeTransformation3d T = new GeTransformation3d();
			T.SetTransformation(FromSystem1, ToSystem2);
			return T;
		}

		/// <summary>
		/// The placement of the system whose origin and main direction are given by A1 (X direction
		/// chosen as GeGeneralCoordinateSystem3d does): local coordinates to world.
		/// </summary>
		public static GeTransformation3d Transformation(GeAxis3d A1)
		{
			return Transformation(new GeGeneralCoordinateSystem3d(A1), GeGeneralCoordinateSystem3d.WCS);
		}

		/// <summary>
		/// The placement of the system at P with main direction V: local coordinates to world.
		/// </summary>
		public static GeTransformation3d Transformation(GePoint3d P, GeDirection3d V)
		{
			return Transformation(new GeGeneralCoordinateSystem3d(P, V), GeGeneralCoordinateSystem3d.WCS);
		}

		/// <summary>
		/// Moves a shape placed in FromSystem1 so that it sits the same way in ToSystem2.
		/// </summary>
		public static GeTransformation3d Displacement(GeGeneralCoordinateSystem3d FromSystem1, GeGeneralCoordinateSystem3d ToSystem2)
		{
			return Transformation(ToSystem2, GeGeneralCoordinateSystem3d.WCS) * Transformation(GeGeneralCoordinateSystem3d.WCS, FromSystem1);
		}

		/// <summary>
		/// Parallel projection onto Pln along Dir (Dir must not lie in the plane).
		/// </summary>
		public static GeTransformation3d Projection(GePlane Pln, GeDirection3d Dir)
		{
			GeXYZ n = Pln.Normal.XYZ;
			GeXYZ d = Dir.XYZ;
			double dn = d.Dot(n);
			GeMatrix3d dnt = new GeMatrix3d(d.Multiplied(n.X / dn), d.Multiplied(n.Y / dn), d.Multiplied(n.Z / dn));
			return new GeTransformation3d(GeTransformationForm.gp_Other, 1.0, GeMatrix3d.Identity.Subtracted(dnt), d.Multiplied(Pln.Location.XYZ.Dot(n) / dn));
		}

		public static GeTransformation3d operator *(GeTransformation3d left, GeTransformation3d right)
		{
			return left.Multiplied(right);
		}

		/// <summary>
		/// m_matrix already set: the translation that keeps P fixed.
		/// </summary>
		private void SetFixedPoint(GeXYZ P)
		{
			GeXYZ moved = P;
			moved.Multiply(m_matrix);
			moved.Multiply(m_scale);
			m_loc = P.Subtracted(moved);
		}

		/// <summary>
		/// Rotation by PI about the unit direction d: 2 d dT - I.
		/// </summary>
		private static GeMatrix3d HalfTurn(GeXYZ d)
		{
			GeMatrix3d m = new GeMatrix3d();
			m.SetDot(d);
			m.Multiply(2.0);
			m.Subtract(GeMatrix3d.Identity);
			return m;
		}

		/// <summary>
		/// Forms whose matrix is the identity.
		/// </summary>
		private static bool IsPlain(GeTransformationForm form)
		{
			return form == GeTransformationForm.gp_Translation || form == GeTransformationForm.gp_Scale || form == GeTransformationForm.gp_PntMirror;
		}

		private static GeTransformationForm PlainForm(double scale)
		{
			if ( scale == 1.0 )
				return GeTransformationForm.gp_Translation;
			if ( scale == -1.0 )
				return GeTransformationForm.gp_PntMirror;
			return GeTransformationForm.gp_Scale;
		}
	}
}
