/*
 * Represents a right-handed-style 3D frame as an origin plus main axis (the `axis` field) with X
 * and Y directions held beside it. Constructors and setters derive X from the main direction first
 * and Y from both, so that ordering must be kept. Transforms act on the location through a local
 * copy and on X and Y in place, then usually rebuild the main direction from X and Y. Non-mutating
 * variants copy the struct, run the matching mutator and return the copy.
 */
namespace Pelretec.Graphics.GeometricProcessor
{
    using System;

    public struct GeCoordinateSystem3d
    {
        /// <summary>
        /// Each preset passes the plane normal first and the X direction second, so XOY has main
        /// direction DZ and X along DX.
        /// </summary>
        public static readonly GeCoordinateSystem3d XOY = new GeCoordinateSystem3d(GePoint3d.Origin, GeDirection3d.DZ, GeDirection3d.DX);
        public static readonly GeCoordinateSystem3d YOZ = new GeCoordinateSystem3d(GePoint3d.Origin, GeDirection3d.DX, GeDirection3d.DY);
        public static readonly GeCoordinateSystem3d ZOX = new GeCoordinateSystem3d(GePoint3d.Origin, GeDirection3d.DY, GeDirection3d.DZ);
        
        /// <summary>
        /// Holds both the origin and the main (normal) direction; vxdir and vydir must stay
        /// consistent with its direction.
        /// </summary>
        private GeAxis3d axis;
        private GeDirection3d 
            vydir,
            vxdir;

        /// <summary>
        /// Both fields start as N and are then reshaped in place, so vxdir must be finished before
        /// vydir is derived from it. Swapping the last two lines would build Y from N itself
        /// instead of the new X.
        /// </summary>
        public GeCoordinateSystem3d(GePoint3d P, GeDirection3d N, GeDirection3d Vx)
        {
            this.axis = new GeAxis3d(P, N);
            this.vydir = N;
            this.vxdir = N;
            this.vxdir.CrossCross(Vx, N);
            this.vydir.Cross(this.vxdir);
        }

        /// <summary>
        /// Picks an X direction automatically. When V equals DZ neither branch runs and X stays DX;
        /// when V is opposite DZ, X becomes -DX. Any other V takes X from the negated cross of V
        /// with DZ.
        /// </summary>
        public GeCoordinateSystem3d(GePoint3d P, GeDirection3d V)
        {
            this.axis = new GeAxis3d(P, V);
            this.vxdir = GeDirection3d.DX;
            if (V.IsOppositeTo(GeDirection3d.DZ))
            {
                this.vxdir = -GeDirection3d.DX;
            }
            else if (!V.IsEqualTo(GeDirection3d.DZ))
            {
                this.vxdir = -V.Crossed(GeDirection3d.DZ);
            }
            // Y is derived last, from the main direction and the chosen X.
            this.vydir = V.Crossed(this.vxdir);
        }

        public GeCoordinateSystem3d(GeAxis3d A1, GeDirection3d Vx)
            : this(A1.Location, A1.Direction, Vx)
        {
        }

        public GeCoordinateSystem3d(GeAxis3d A1)
            : this(A1.Location, A1.Direction)
        {
        }

        public GeCoordinateSystem3d(GePoint3d loc)
            : this(loc, GeDirection3d.DZ, GeDirection3d.DX)
        {
        }

        /// <summary>
        /// Moving the origin leaves all three directions untouched.
        /// </summary>
        public GePoint3d Location
        {
            get
            {
                return this.axis.Location;
            }
            set
            {
                this.axis.Location = value;
            }
        }

        public GeDirection3d Direction
        {
            get
            {
                return this.axis.Direction;
            }
            set
            {
                // The dot product with the current X detects whether the new main direction falls
                // onto the X line, where the generic rebuild below would have nothing
                // perpendicular to work from.
                double cosine = value * this.vxdir;
                if (Math.Abs((double)(Math.Abs(cosine) - 1.0)) <= 1E-12)
                {
                    // Parallel case (cosine near 1): the directions rotate roles, with old Y
                    // becoming X and the old main becoming Y.
                    if (cosine > 0.0)
                    {
                        this.vxdir = this.vydir;
                        this.vydir = this.axis.Direction;
                        this.axis.Direction = value;
                    }
                    else
                    {
                        // Antiparallel case: the old main becomes X while Y is kept.
                        this.vxdir = this.axis.Direction;
                        this.axis.Direction = value;
                    }
                }
                else
                {
                    // Generic case: the main direction is replaced first, then X is re-derived
                    // from the old X against it, then Y from both.
                    this.axis.Direction = value;
                    this.vxdir = value.CrossCrossed(this.vxdir, value);
                    this.vydir = value.Crossed(this.vxdir);
                }
            }
        }

        public GeDirection3d XDirection
        {
            get
            {
                return this.vxdir;
            }
            set
            {
                // The given value is only a hint: X is re-derived against the unchanged main
                // direction, and Y follows from main and the new X.
                this.vxdir = this.axis.Direction.CrossCrossed(value, this.axis.Direction);
                this.vydir = this.axis.Direction.Crossed(this.vxdir);
            }
        }

        public GeDirection3d YDirection
        {
            get
            {
                return this.vydir;
            }
            set
            {
                // X is computed from the requested Y and the main direction, then Y is re-derived,
                // so the stored Y may differ from the value passed.
                this.vxdir = value.Crossed(this.axis.Direction);
                this.vydir = this.axis.Direction.Crossed(this.vxdir);
            }
        }

        public GeAxis3d Axis
        {
            get
            {
                return this.axis;
            }
            set
            {
                // Same role-swapping logic as the Direction setter, but the whole axis, including
                // its location, is replaced.
                double cosine = value.Direction * this.vxdir;
                if (Math.Abs((double)(Math.Abs(cosine) - 1.0)) <= 1E-12)
                {
                    if (cosine > 0.0)
                    {
                        this.vxdir = this.vydir;
                        this.vydir = this.axis.Direction;
                        this.axis = value;
                    }
                    else
                    {
                        this.vxdir = this.axis.Direction;
                        this.axis = value;
                    }
                }
                else
                {
                    this.axis = value;
                    this.vxdir = this.axis.Direction.CrossCrossed(this.vxdir, this.axis.Direction);
                    this.vydir = this.axis.Direction.Crossed(this.vxdir);
                }
            }
        }

        public GeAxis3d XAxis
        {
            get
            {
                return new GeAxis3d(this.Location, this.XDirection);
            }
            set
            {
                // Location is set before XDirection; the main direction is kept and only X and Y
                // are re-derived.
                this.Location = value.Location;
                this.XDirection = value.Direction;
            }
        }

        public GeAxis3d YAxis
        {
            get
            {
                return new GeAxis3d(this.Location, this.YDirection);
            }
            set
            {
                this.Location = value.Location;
                this.YDirection = value.Direction;
            }
        }

        /// <summary>
        /// Compares main directions only; X and Y are ignored.
        /// </summary>
        public double AngleTo(GeCoordinateSystem3d Other)
        {
            return this.axis.AngleTo(Other.axis);
        }

        public bool IsEqualTo(GeCoordinateSystem3d Other)
        {
            return this.IsEqualTo(Other, 1E-10, 1E-12);
        }

        /// <summary>
        /// Y is not compared, only the axis (location and main direction) and X.
        /// </summary>
        public bool IsEqualTo(GeCoordinateSystem3d Other, double linearTolerance, double angularTolerance)
        {
            return (this.axis.IsEqualTo(Other.axis, linearTolerance, angularTolerance) && this.vxdir.IsEqualTo(Other.vxdir, angularTolerance));
        }

        public bool IsCoplanarTo(GeCoordinateSystem3d Other)
        {
            return this.IsCoplanarTo(Other, 1E-10, 1E-12);
        }

        public bool IsCoplanarTo(GeCoordinateSystem3d Other, double LinearTolerance, double AngularTolerance)
        {
            // Projects the offset between the two origins onto this main direction to get the
            // out-of-plane gap. The sign is dropped next, so either side of the plane counts.
            double distance = this.axis.Direction.X * (Other.axis.Location.X - this.axis.Location.X) + this.axis.Direction.Y * (Other.axis.Location.Y - this.axis.Location.Y) + this.axis.Direction.Z * (Other.axis.Location.Z - this.axis.Location.Z);
            if (distance < 0.0)
            {
                distance = -distance;
            }
            // The main directions need only be parallel, so opposite normals still count as
            // coplanar.
            return ((distance <= LinearTolerance) && this.axis.IsParallelTo(Other.axis, AngularTolerance));
        }

        public bool IsCoplanarTo(GeAxis3d A)
        {
            return this.IsCoplanarTo(A, 1E-10, 1E-12);
        }

        public bool IsCoplanarTo(GeAxis3d A, double LinearTolerance, double AngularTolerance)
        {
            double distance = this.axis.Direction.X * (A.Location.X - this.axis.Location.X) + this.axis.Direction.Y * (A.Location.Y - this.axis.Location.Y) + this.axis.Direction.Z * (A.Location.Z - this.axis.Location.Z);
            if (distance < 0.0)
            {
                distance = -distance;
            }
            // An axis lies in the plane when its location is within tolerance of it and it is
            // perpendicular to this main direction.
            return ((distance <= LinearTolerance) && this.axis.IsPerpendicularTo(A, AngularTolerance));
        }

        public void Rotate(GeAxis3d A1, double Ang)
        {
            // The location is copied into a local, changed, and written back. Calling Rotate on
            // this.axis.Location directly would only change the copy returned by the getter.
            GePoint3d location = this.axis.Location;
            location.Rotate(A1, Ang);
            this.axis.Location = location;
            this.vxdir.Rotate(A1, Ang);
            this.vydir.Rotate(A1, Ang);
            // The main direction is rebuilt from the rotated X and Y instead of being rotated on
            // its own.
            this.axis.Direction = this.vxdir.Crossed(this.vydir);
        }

        public void Scale(GePoint3d P, double S)
        {
            GePoint3d location = this.axis.Location;
            location.Scale(P, S);
            this.axis.Location = location;
            // A negative factor reverses X and Y while leaving the main direction as it is. For
            // example, S = -1 moves the origin through P and flips both in-plane directions.
            if (S < 0.0)
            {
                this.vxdir.Reverse();
                this.vydir.Reverse();
            }
        }

        public void Transform(GeTransformation3d T)
        {
            GePoint3d location = this.axis.Location;
            location.Transform(T);
            this.axis.Location = location;
            this.vxdir.Transform(T);
            this.vydir.Transform(T);
            // Rebuilding the main direction from the transformed X and Y ties it to them after the
            // transform.
            this.axis.Direction = this.vxdir.Crossed(this.vydir);
        }

        public void Translate(GeVector3d V)
        {
            // Delegates to the axis, which moves only the location; no direction changes.
            this.axis.Translate(V);
        }

        public void Translate(GePoint3d P1, GePoint3d P2)
        {
            this.axis.Translate(P1, P2);
        }

        public void Mirror(GePoint3d P)
        {
            GePoint3d location = this.axis.Location;
            location.Mirror(P);
            this.axis.Location = location;
            // Point mirroring reverses X and Y but not the main direction, as in Scale with a
            // negative factor.
            this.vxdir.Reverse();
            this.vydir.Reverse();
        }

        public void Mirror(GeAxis3d A1)
        {
            this.vydir.Mirror(A1);
            this.vxdir.Mirror(A1);
            GePoint3d location = this.axis.Location;
            location.Mirror(A1);
            this.axis.Location = location;
            // After mirroring X and Y, the main direction is recomputed from them rather than
            // mirrored separately.
            this.axis.Direction = this.vxdir.Crossed(this.vydir);
        }

        public void Mirror(GeCoordinateSystem3d A2)
        {
            this.vydir.Mirror(A2);
            this.vxdir.Mirror(A2);
            GePoint3d location = this.axis.Location;
            location.Mirror(A2);
            this.axis.Location = location;
            this.axis.Direction = this.vxdir.Crossed(this.vydir);
        }

        public GeCoordinateSystem3d Rotated(GeAxis3d A1, double Ang)
        {
            // Assigning the struct copies it, so the mutating call below leaves this instance
            // unchanged.
            GeCoordinateSystem3d result = this;
            result.Rotate(A1, Ang);
            return result;
        }

        public GeCoordinateSystem3d Scaled(GePoint3d P, double S)
        {
            GeCoordinateSystem3d result = this;
            result.Scale(P, S);
            return result;
        }

        public GeCoordinateSystem3d Transformed(GeTransformation3d T)
        {
            GeCoordinateSystem3d result = this;
            result.Transform(T);
            return result;
        }

        public GeCoordinateSystem3d Translated(GeVector3d V)
        {
            GeCoordinateSystem3d result = this;
            result.Translate(V);
            return result;
        }

        public GeCoordinateSystem3d Translated(GePoint3d P1, GePoint3d P2)
        {
            GeCoordinateSystem3d result = this;
            result.Translate(P1, P2);
            return result;
        }

        public GeCoordinateSystem3d Mirrored(GePoint3d P)
        {
            GeCoordinateSystem3d result = this;
            result.Mirror(P);
            return result;
        }

        public GeCoordinateSystem3d Mirrored(GeAxis3d A1)
        {
            GeCoordinateSystem3d result = this;
            result.Mirror(A1);
            return result;
        }

        public GeCoordinateSystem3d Mirrored(GeCoordinateSystem3d A2)
        {
            GeCoordinateSystem3d result = this;
            result.Mirror(A2);
            return result;
        }

        public override bool Equals(object other)
        {
            if (!(other is GeCoordinateSystem3d))
            {
                return false;
            }
            return this.IsEqualTo((GeCoordinateSystem3d)other);
        }

        /// <summary>
        /// Uses the default tolerances of IsEqualTo, so nearly equal frames compare equal.
        /// </summary>
        public static bool operator ==(GeCoordinateSystem3d vFrs, GeCoordinateSystem3d vScn)
        {
            return vFrs.IsEqualTo(vScn);
        }

        public static bool operator !=(GeCoordinateSystem3d vFrs, GeCoordinateSystem3d vScn)
        {
            return !vFrs.IsEqualTo(vScn);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // The output order is X, Y, main direction, then location.
            return ("{" + this.vxdir.ToString() + "," + this.vydir.ToString() + "," + this.axis.Direction.ToString() + "," + this.axis.Location.ToString() + "}");
        }
    }
}
