/*
 * Represents a 3D coordinate frame as an origin with a main (Z) axis and separate X and Y
 * directions that may form either a right-handed or a left-handed set. Constructors build the
 * three directions from partial input. The property setters re-derive the other directions from
 * the one being set, and they read IsDirect before any change so the frame keeps its handedness.
 * The in-place transforms (Rotate, Scale, Mirror, Translate, Transform) change the fields
 * directly. Each "-ed" variant runs the matching in-place method on a copy of the value and
 * returns that copy.
 */
using System;

namespace Pelretec.Graphics.GeometricProcessor
{
	/// <summary>
	/// Summary description for GeGeneralCoordinateSystem3d.
	/// </summary>
	public struct GeGeneralCoordinateSystem3d
	{
		/// <summary>
		/// Holds the origin and the main (Z) direction; Location and Direction read and write
		/// through this field.
		/// </summary>
		private GeAxis3d axis;
		/// <summary>
		/// The Y direction; IsDirect compares (X × Y) with the Z direction to find the frame's
		/// handedness.
		/// </summary>
		private GeDirection3d vydir;
		private GeDirection3d vxdir;
		public GeGeneralCoordinateSystem3d(GePoint3d Loc, GeDirection3d XDir, GeDirection3d YDir, GeDirection3d ZDir)
		{
			axis = new GeAxis3d(Loc, ZDir);
			// X and Y are each passed through CrossCrossed with ZDir; the constructor never
			// cross-checks X against Y.
			vxdir = ZDir.CrossCrossed(XDir, ZDir);
			vydir = ZDir.CrossCrossed(YDir, ZDir);
		}

		public GeGeneralCoordinateSystem3d(GeCoordinateSystem3d A2)
		{
			axis = A2.Axis;
			vydir = A2.YDirection;
			vxdir = A2.XDirection;
		}

		public GeGeneralCoordinateSystem3d(GePoint3d P, GeDirection3d N, GeDirection3d Vx)
		{
			axis = new GeAxis3d(P, N);
			vydir = N;
			vxdir = N;
			// The X direction comes from CrossCrossed of Vx with N, and Y is then N × X, so this
			// constructor yields a right-handed frame.
			vxdir.CrossCross(Vx, N);
			vydir.Cross(vxdir);
		}

		public GeGeneralCoordinateSystem3d(GePoint3d P, GeDirection3d V)
		{
			axis = new GeAxis3d(P, V);
			vxdir = GeDirection3d.DX;
			// This picks an X direction when only Z is given. For V = DZ, X stays DX and Y = DZ ×
			// DX = DY. For V = -DZ, X is -DX. For any other V, X is -(V × DZ).
			if (V.IsOppositeTo(GeDirection3d.DZ))
			{
				vxdir = -GeDirection3d.DX;
			}
			else if (!V.IsEqualTo(GeDirection3d.DZ))
			{
				vxdir = -V.Crossed(GeDirection3d.DZ);
			}
			vydir = V.Crossed(vxdir);
		}

		public GeGeneralCoordinateSystem3d(GeAxis3d A1, GeDirection3d Vx) : this(A1.Location, A1.Direction, Vx)
		{
		}

		public GeGeneralCoordinateSystem3d(GeAxis3d A1) : this(A1.Location, A1.Direction)
		{
		}

		public GeGeneralCoordinateSystem3d(GePoint3d loc) : this(loc, GeDirection3d.DZ, GeDirection3d.DX)
		{
		}

		/// <summary>
		/// The world frame, built from GeCoordinateSystem3d.XOY through the conversion constructor.
		/// </summary>
		public static readonly GeGeneralCoordinateSystem3d WCS = new GeGeneralCoordinateSystem3d(GeCoordinateSystem3d.XOY);

		public GePoint3d Location
		{
			get
			{
				return axis.Location;
			}
			set
			{
				axis.Location = value;
			}
		}

		public GeDirection3d Direction
		{
			get
			{
				return axis.Direction;
			}
			set
			{
				// Handedness is captured before the Z direction changes, because IsDirect reads
				// the fields that are about to be rewritten.
				bool bDirect = IsDirect();
				axis.Direction = value;

				// If the new Z is parallel to the current X, X cannot be derived from it, so X is
				// rebuilt from Y and the new Z instead. The cross-product order is chosen so the
				// handedness stays the same.
				if (value.IsParallelTo(vxdir))
				{
					if (bDirect)
					{
						vxdir = vydir.Crossed(axis.Direction);
					}
					else
					{
						vxdir = axis.Direction.Crossed(vydir);
					}
				}
				else
				{
					vxdir = value.CrossCrossed(vxdir, value);
					if (bDirect)
					{
						vydir = value.Crossed(vxdir);
					}
					else
					{
						vydir = vxdir.Crossed(value);
					}
				}
			}
		}

		public GeDirection3d XDirection
		{
			get
			{
				return vxdir;
			}
			set
			{
				bool bDirect = IsDirect();
				// When the new X is parallel to Z, X is taken as given and Z is recomputed from X
				// and Y. Otherwise X is adjusted against the current Z and Y is rebuilt from them.
				if (value.IsParallelTo(axis.Direction))
				{
					vxdir = value;
					if (bDirect)
					{
						axis.Direction = vxdir.Crossed(vydir);
					}
					else
					{
						axis.Direction = vydir.Crossed(vxdir);
					}
				}
				else
				{
					vxdir = axis.Direction.CrossCrossed(value, axis.Direction);
					if (bDirect)
					{
						vydir = axis.Direction.Crossed(vxdir);
					}
					else
					{
						vydir = vxdir.Crossed(axis.Direction);
					}
				}
			}
		}

		public GeDirection3d YDirection
		{
			get
			{
				return vydir;
			}
			set
			{
				bool bDirect = IsDirect();
				if (value.IsParallelTo(axis.Direction))
				{
					vydir = value;
					if (bDirect)
					{
						axis.Direction = vxdir.Crossed(vydir);
					}
					else
					{
						axis.Direction = vydir.Crossed(vxdir);
					}
				}
				else
				{
					// With Z = DZ and value = DY, X = DY × DZ = DX and Y = DZ × DX = DY. A
					// left-handed frame then flips X to -DX, so (X × Y)·Z stays negative.
					vxdir = value.Crossed(axis.Direction);
					vydir = axis.Direction.Crossed(vxdir);
					if (!bDirect)
					{
						vxdir.Reverse();
					}
				}
			}
		}

		public GeAxis3d Axis
		{
			get
			{
				return axis;
			}
			set
			{
				bool bDirect = IsDirect();
				axis = value;
				// The old X is re-derived against the new axis direction, and Y is rebuilt in the
				// order that matches the captured handedness.
				vxdir = axis.Direction.CrossCrossed(vxdir, axis.Direction);
				if (bDirect)
				{
					vydir = axis.Direction.Crossed(vxdir);
				}
				else
				{
					vydir = vxdir.Crossed(axis.Direction);
				}
			}
		}

		public GeAxis3d XAxis
		{
			get
			{
				return new GeAxis3d(Location, XDirection);
			}
			set
			{
				Location = value.Location;
				XDirection = value.Direction;
			}
		}

		public GeAxis3d YAxis
		{
			get
			{
				return new GeAxis3d(Location, YDirection);
			}
			set
			{
				Location = value.Location;
				YDirection = value.Direction;
			}
		}

		public GeCoordinateSystem3d Ax2
		{
			get
			{
				GeDirection3d dir = axis.Direction;
				// A left-handed frame has its Z flipped here, so the GeCoordinateSystem3d is built
				// from the current X and a Z that form a right-handed pair.
				if (!IsDirect())
				{
					dir.Reverse();
				}
				return new GeCoordinateSystem3d(axis.Location, dir, vxdir);
			}
		}

		public void XReverse()
		{
			vxdir.Reverse();
		}

		public void YReverse()
		{
			vydir.Reverse();
		}

		public void ZReverse()
		{
			axis.Reverse();
		}

		public bool IsDirect()
		{
			// Returns true only for a strictly positive triple product; a zero result counts as
			// not direct.
			return vxdir.Crossed(vydir).Dot(axis.Direction) > 0.0;
		}

		public double AngleTo(GeGeneralCoordinateSystem3d Other)
		{
			return axis.AngleTo(Other.axis);
		}

		public bool IsEqualTo(GeGeneralCoordinateSystem3d Other)
		{
			// The default tolerances are 1e-10 for linear checks and 1e-12 for angular checks, and
			// they are passed to the three-argument overload.
			return IsEqualTo(Other, 1e-10, 1e-12);
		}

		public bool IsEqualTo(GeGeneralCoordinateSystem3d Other, double linearTolerance, double angularTolerance)
		{
			return axis.IsEqualTo(Other.axis, linearTolerance, angularTolerance)
				&& vxdir.IsEqualTo(Other.vxdir, angularTolerance)
				&& vydir.IsEqualTo(Other.vydir, angularTolerance);
		}

		public bool IsCoplanarTo(GeGeneralCoordinateSystem3d Other)
		{
			return IsCoplanarTo(Other, 1e-10, 1e-12);
		}

		public bool IsCoplanarTo(GeGeneralCoordinateSystem3d Other, double LinearTolerance, double AngularTolerance)
		{
			// Each frame's Z direction is dotted with the vector joining the two origins. Both
			// absolute values must be within the linear tolerance, and the two axes must be
			// parallel.
			GeVector3d P1P2 = new GeVector3d(axis.Location, Other.axis.Location);
			double dist1;
			double dist2;
			dist1 = ((GeVector3d) axis.Direction).Dot(P1P2);
			if (dist1 < 0.0)
			{
				dist1 = -dist1;
			}
			dist2 = ((GeVector3d) Other.axis.Direction).Dot(P1P2);
			if (dist2 < 0.0)
			{
				dist2 = -dist2;
			}
			return (dist1 <= LinearTolerance && dist2 <= LinearTolerance && axis.IsParallelTo(Other.axis, AngularTolerance));
		}

		public bool IsCoplanarTo(GeAxis3d A1)
		{
			return IsCoplanarTo(A1, 1e-10, 1e-12);
		}

		public bool IsCoplanarTo(GeAxis3d A1, double LinearTolerance, double AngularTolerance)
		{
			GeVector3d P1P2 = new GeVector3d(axis.Location, A1.Location);
			double dist1;
			double dist2;
			dist1 = ((GeVector3d) axis.Direction).Dot(P1P2);
			if (dist1 < 0.0)
			{
				dist1 = -dist1;
			}
			GeVector3d A1Direction = (GeVector3d) A1.Direction;
			// The cross product with A1's direction measures how far this origin lies off the line
			// of A1. A1 must also be perpendicular to this frame's Z axis.
			dist2 = A1Direction.Crossed(P1P2).Magnitude;
			if (dist2 < 0.0)
			{
				dist2 = -dist2;
			}
			return (dist1 <= LinearTolerance && dist2 <= LinearTolerance && axis.IsPerpendicularTo(A1, AngularTolerance));
		}

		public void Rotate(GeAxis3d A1, double Ang)
		{
			axis.Rotate(A1, Ang);
			vxdir.Rotate(A1, Ang);
			vydir.Rotate(A1, Ang);
		}

		public void Scale(GePoint3d P, double S)
		{
			axis.Scale(P, S);
			// A negative scale factor reverses X and Y here, while the axis is left to its own
			// Scale.
			if (S < 0.0)
			{
				vxdir.Reverse();
				vydir.Reverse();
			}
		}

		public void Transform(GeTransformation3d T)
		{
			axis.Transform(T);
			vxdir.Transform(T);
			vydir.Transform(T);
			// Re-setting X after the transform makes the setter re-derive X against the
			// transformed Z and rebuild Y from them.
			XDirection = vxdir;
		}

		public void Translate(GeVector3d V)
		{
			axis.Translate(V);
		}

		public void Translate(GePoint3d P1, GePoint3d P2)
		{
			Translate(new GeVector3d(P1, P2));
		}

		public void Mirror(GePoint3d P)
		{
			axis.Mirror(P);
			// Mirroring through a point reverses both X and Y; the axis handles its own location
			// and direction.
			vxdir.Reverse();
			vydir.Reverse();
		}

		public void Mirror(GeAxis3d A1)
		{
			vydir.Mirror(A1);
			vxdir.Mirror(A1);
			axis.Mirror(A1);
		}

		public void Mirror(GeCoordinateSystem3d A2)
		{
			vydir.Mirror(A2);
			vxdir.Mirror(A2);
			axis.Mirror(A2);
		}

		public GeGeneralCoordinateSystem3d Rotated(GeAxis3d A1, double Ang)
		{
			GeGeneralCoordinateSystem3d ax3n = this;
			ax3n.Rotate(A1, Ang);
			return ax3n;
		}

		public GeGeneralCoordinateSystem3d Scaled(GePoint3d P, double S)
		{
			GeGeneralCoordinateSystem3d ax3n = this;
			ax3n.Scale(P, S);
			return ax3n;
		}

		public GeGeneralCoordinateSystem3d Transformed(GeTransformation3d T)
		{
			GeGeneralCoordinateSystem3d ax3n = this;
			ax3n.Transform(T);
			return ax3n;
		}

		public GeGeneralCoordinateSystem3d Translated(GeVector3d V)
		{
			GeGeneralCoordinateSystem3d ax3n = this;
			ax3n.Translate(V);
			return ax3n;
		}

		public GeGeneralCoordinateSystem3d Translated(GePoint3d P1, GePoint3d P2)
		{
			return Translated(new GeVector3d(P1, P2));
		}

		public GeGeneralCoordinateSystem3d Mirrored(GePoint3d P)
		{
			GeGeneralCoordinateSystem3d ax3n = this;
			ax3n.Mirror(P);
			return ax3n;
		}

		public GeGeneralCoordinateSystem3d Mirrored(GeAxis3d A1)
		{
			GeGeneralCoordinateSystem3d ax3n = this;
			ax3n.Mirror(A1);
			return ax3n;
		}

		public GeGeneralCoordinateSystem3d Mirrored(GeCoordinateSystem3d A2)
		{
			GeGeneralCoordinateSystem3d ax3n = this;
			ax3n.Mirror(A2);
			return ax3n;
		}

		public static explicit operator GeCoordinateSystem3d(GeGeneralCoordinateSystem3d operand)
		{
			// Conversion goes through Ax2, which rebuilds the frame as a right-handed one.
			return operand.Ax2;
		}

		public static implicit operator GeGeneralCoordinateSystem3d(GeCoordinateSystem3d operand)
		{
			return new GeGeneralCoordinateSystem3d(operand);
		}

		public override bool Equals(System.Object other)
		{
			if (other == null)
			{
				return false;
			}
			if (!(other is GeGeneralCoordinateSystem3d))
			{
				return false;
			}

			// Equality uses the default tolerances, so two frames that differ by less than them
			// compare equal.
			return IsEqualTo((GeGeneralCoordinateSystem3d) other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return "{" + vxdir.ToString() + "," + vydir.ToString() + "," + axis.Direction.ToString() + "," + axis.Location.ToString() + "}";
		}
	}
}
