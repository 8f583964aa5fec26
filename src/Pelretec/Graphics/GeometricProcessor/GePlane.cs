/*
 * Represents an unbounded plane as a coordinate system whose main direction is the normal and
 * whose location is a point on the plane. Constructors and Set derive an X direction perpendicular
 * to the normal. Most measurements are the dot product of the normal with an offset from the
 * location. Projections and intersections work together with GeLine3d: GeLine3d hands its plane
 * intersection to this class, and point projection builds a GeLine3d along the projection
 * direction and intersects it with this plane.
 */
using System;

namespace Pelretec.Graphics.GeometricProcessor
{
    public class GePlane : GeEntity3d
    {
        private GeGeneralCoordinateSystem3d pos;

        public GePlane() { }

        public GePlane(GeGeneralCoordinateSystem3d A3)
        {
            pos = A3;
        }

        public GePlane(GePoint3d loc, GeVector3d normal)
        {
            Set(loc, normal);
        }

        public GePlane(GePoint3d loc, GeVector3d x, GeVector3d y)
        {
            Set(loc, x, y);
        }

        public GePlane(GePoint3d loc, GePoint3d x, GePoint3d y)
        {
            Set(loc, x, y);
        }

        /// <summary>
        /// Builds the plane A·x + B·y + C·z + D = 0. The coefficient of smallest magnitude is
        /// zeroed in the X direction, which is built from the other two to be perpendicular to
        /// (A,B,C). The location sits on the axis of the larger of those two, so the division
        /// avoids the smallest coefficient. Example: 0, 0, 2, −4 gives location (0,0,2) and X
        /// direction (2,0,0).
        /// </summary>
        public GePlane(double A, double B, double C, double D)
        {
            double aA = A, aB = B, aC = C;
            if (aA < 0) aA = -aA;
            if (aB < 0) aB = -aB;
            if (aC < 0) aC = -aC;
            if (aB <= aA && aB <= aC)
            {
                if (aA > aC)
                    pos = new GeGeneralCoordinateSystem3d(new GePoint3d(-D / A, 0, 0),
                      new GeDirection3d(A, B, C),
                      new GeDirection3d(-C, 0, A));
                else
                    pos = new GeGeneralCoordinateSystem3d(new GePoint3d(0, 0, -D / C),
                      new GeDirection3d(A, B, C),
                      new GeDirection3d(C, 0, -A));
            }
            else if (aA <= aB && aA <= aC)
            {
                if (aB > aC)
                    pos = new GeGeneralCoordinateSystem3d(new GePoint3d(0, -D / B, 0),
                      new GeDirection3d(A, B, C),
                      new GeDirection3d(0, -C, B));
                else
                    pos = new GeGeneralCoordinateSystem3d(new GePoint3d(0, 0, -D / C),
                      new GeDirection3d(A, B, C),
                      new GeDirection3d(0, C, -B));
            }
            else if (aA > aB)
                pos = new GeGeneralCoordinateSystem3d(new GePoint3d(-D / A, 0, 0),
                  new GeDirection3d(A, B, C),
                  new GeDirection3d(-B, A, 0));
            else
                pos = new GeGeneralCoordinateSystem3d(new GePoint3d(0, -D / B, 0),
                  new GeDirection3d(A, B, C),
                    new GeDirection3d(B, -A, 0));
        }

        public GePlane(GePlane Other) : this(Other.pos)
        {
        }

        /// <summary>
        /// Negated signed distance of the origin. For normal Z through (0,0,3) the origin lies at
        /// −3, so the elevation is 3.
        /// </summary>
        public double Elevation => -SignedDistanceTo(GePoint3d.Origin);

        public GePoint3d Location
        {
            get => pos.Location;
            set => pos.Location = value;
        }

        public GeDirection3d Normal => Axis.Direction;

        public GeAxis3d Axis
        {
            get => pos.Axis;
            set => pos.Axis = value;
        }

        public GeGeneralCoordinateSystem3d Position
        {
            get => pos;
            set => pos = value;
        }

        public GeAxis3d XAxis => new GeAxis3d(pos.Location, pos.XDirection);

        public GeAxis3d YAxis => new GeAxis3d(pos.Location, pos.YDirection);

        /// <summary>
        /// The normal is flipped when the coordinate system is not direct, then D =
        /// −(A,B,C)·Location. Normal Z through (0,0,3) in a direct system gives 0, 0, 1, −3.
        /// </summary>
        public void Coefficients(out double A, out double B, out double C, out double D)
        {
            GeDirection3d D3 = pos.Direction;
            if (pos.IsDirect())
            {
                A = D3.X;
                B = D3.Y;
                C = D3.Z;
            }
            else
            {
                A = -D3.X;
                B = -D3.Y;
                C = -D3.Z;
            }
            GePoint3d O = pos.Location;
            D = -(A * O.X + B * O.Y + C * O.Z);
        }

        /// <summary>
        /// Uses the same X-direction rule as the coefficient constructor, applied to the normal's
        /// direction, so normal (0,0,1) gives X direction (1,0,0).
        /// </summary>
        public void Set(GePoint3d loc, GeVector3d normal)
        {
            GeDirection3d D = normal.Direction;
            double a1 = D.X, a2 = D.Y, a3 = D.Z;
            double aA = a1, aB = a2, aC = a3;
            if (aA < 0) aA = -aA;
            if (aB < 0) aB = -aB;
            if (aC < 0) aC = -aC;
            if (aB <= aA && aB <= aC)
            {
                if (aA > aC)
                    pos = new GeGeneralCoordinateSystem3d(loc, D, new GeDirection3d(-a3, 0, a1));
                else
                    pos = new GeGeneralCoordinateSystem3d(loc, D, new GeDirection3d(a3, 0, -a1));
            }
            else if (aA <= aB && aA <= aC)
            {
                if (aB > aC)
                    pos = new GeGeneralCoordinateSystem3d(loc, D, new GeDirection3d(0, -a3, a2));
                else
                    pos = new GeGeneralCoordinateSystem3d(loc, D, new GeDirection3d(0, a3, -a2));
            }
            else if (aA > aB)
                pos = new GeGeneralCoordinateSystem3d(loc, D, new GeDirection3d(-a2, a1, 0));
            else
                pos = new GeGeneralCoordinateSystem3d(loc, D, new GeDirection3d(a2, -a1, 0));
        }

        /// <summary>
        /// x fixes the X direction and x × y the normal, so y only chooses the side. For example, x
        /// (1,0,0) and y (1,1,0) give normal (0,0,1).
        /// </summary>
        public void Set(GePoint3d loc, GeVector3d x, GeVector3d y)
        {
            GeDirection3d D = x.Crossed(y).Direction;
            pos = new GeGeneralCoordinateSystem3d(loc, D, x.Direction);
        }

        /// <summary>
        /// The points are turned into vectors from loc.
        /// </summary>
        public void Set(GePoint3d loc, GePoint3d x, GePoint3d y)
        {
            Set(loc, x - loc, y - loc);
        }

        public bool Direct()
        {
            return pos.IsDirect();
        }

        public void UReverse()
        {
            pos.XReverse();
        }

        public void VReverse()
        {
            pos.YReverse();
        }

        /// <summary>
        /// Positive on the side the normal points to. For normal Z through (0,0,3), P (1,2,5) gives
        /// 2.
        /// </summary>
        public double SignedDistanceTo(GePoint3d P)
        {
            GePoint3d O = pos.Location;
            GeDirection3d D = pos.Direction;
            return D.X * (P.X - O.X) + D.Y * (P.Y - O.Y) + D.Z * (P.Z - O.Z);
        }

        /// <summary>
        /// Only a line perpendicular to the normal, tested with the smallest normal double as
        /// tolerance, has a distance. Any other line crosses the plane and gives 0.
        /// </summary>
        public double SignedDistanceTo(GeLine3d L)
        {
            double Dist = 0;
            if (pos.Direction.IsPerpendicularTo(L.Direction, 2.2250738585072014e-308))
            {
                GePoint3d P = L.Location;
                GePoint3d O = pos.Location;
                GeDirection3d D = pos.Direction;
                Dist = D.X * (P.X - O.X) + D.Y * (P.Y - O.Y) + D.Z * (P.Z - O.Z);
            }
            return Dist;
        }

        /// <summary>
        /// Non-parallel planes intersect and give 0; for parallel ones the distance is measured to
        /// Other's location.
        /// </summary>
        public double SignedDistanceTo(GePlane Other)
        {
            double Dist = 0;
            if (pos.Direction.IsParallelTo(Other.pos.Direction, 2.2250738585072014e-308))
            {
                GePoint3d P = Other.pos.Location;
                GePoint3d O = pos.Location;
                GeDirection3d D = pos.Direction;
                Dist = D.X * (P.X - O.X) + D.Y * (P.Y - O.Y) + D.Z * (P.Z - O.Z);
            }
            return Dist;
        }

        public double DistanceTo(GePoint3d P)
        {
            GePoint3d O = pos.Location;
            GeDirection3d D = pos.Direction;
            double Dist = D.X * (P.X - O.X) + D.Y * (P.Y - O.Y) + D.Z * (P.Z - O.Z);
            if (Dist < 0)
                Dist = -Dist;
            return Dist;
        }

        /// <summary>
        /// Absolute form of SignedDistanceTo(GeLine3d), zero for lines that are not parallel to the
        /// plane.
        /// </summary>
        public double DistanceTo(GeLine3d L)
        {
            double Dist = 0;
            if (pos.Direction.IsPerpendicularTo(L.Direction, 2.2250738585072014e-308))
            {
                GePoint3d P = L.Location;
                GePoint3d O = pos.Location;
                GeDirection3d D = pos.Direction;
                Dist = D.X * (P.X - O.X) + D.Y * (P.Y - O.Y) + D.Z * (P.Z - O.Z);
                if (Dist < 0)
                    Dist = -Dist;
            }
            return Dist;
        }

        public double DistanceTo(GePlane Other)
        {
            double Dist = 0;
            if (pos.Direction.IsParallelTo(Other.pos.Direction, 2.2250738585072014e-308))
            {
                GePoint3d P = Other.pos.Location;
                GePoint3d O = pos.Location;
                GeDirection3d D = pos.Direction;
                Dist = D.X * (P.X - O.X) + D.Y * (P.Y - O.Y) + D.Z * (P.Z - O.Z);
                if (Dist < 0)
                    Dist = -Dist;
            }
            return Dist;
        }

        public double SquareDistanceTo(GePoint3d P)
        {
            double Dist = DistanceTo(P);
            return Dist * Dist;
        }

        public double SquareDistanceTo(GeLine3d L)
        {
            double Dist = DistanceTo(L);
            return Dist * Dist;
        }

        public double SquareDistanceTo(GePlane Other)
        {
            double Dist = DistanceTo(Other);
            return Dist * Dist;
        }

        public virtual bool Contains(GePoint3d P)
        {
            return Contains(P, 1e-10);
        }

        public virtual bool Contains(GeLine3d L)
        {
            return Contains(L, 1e-10, 1e-12);
        }

        public bool IsCoplanarTo(GePlane otherPlanarEntity)
        {
            return IsCoplanarTo(otherPlanarEntity, 1e-10, 1e-12);
        }

        public bool IsParallelTo(GeLine3d linearEntity)
        {
            return IsParallelTo(linearEntity, 1e-12);
        }
        public bool IsParallelTo(GePlane otherPlanarEntity)
        {
            return IsParallelTo(otherPlanarEntity, 1e-12);
        }
        public bool IsPerpendicularTo(GeLine3d linearEntity)
        {
            return IsPerpendicularTo(linearEntity, 1e-12);
        }

        public bool IsPerpendicularTo(GePlane linearEntity)
        {
            return IsPerpendicularTo(linearEntity, 1e-12);
        }

        /// <summary>
        /// True when dir is perpendicular to the normal, that is, the vector runs along the plane,
        /// under that method's default tolerance.
        /// </summary>
        internal bool IsParallelWith(GeVector3d dir)
        {
            return pos.Direction.IsPerpendicularTo(dir.Direction);
        }

        public bool Contains(GePoint3d P, double LinearTolerance)
        {
            return DistanceTo(P) <= LinearTolerance;
        }

        /// <summary>
        /// The line must pass near the plane at its location and run perpendicular to the normal.
        /// </summary>
        public bool Contains(GeLine3d L, double LinearTolerance, double AngularTolerance)
        {
            if (Contains(L.Location, LinearTolerance))
                return pos.Direction.IsPerpendicularTo(L.Direction, AngularTolerance);
            return false;
        }

        public bool IsCoplanarTo(GePlane otherPlanarEntity, double linearTolerance, double angularTolerance)
        {
            return pos.IsCoplanarTo(otherPlanarEntity.pos, linearTolerance, angularTolerance);
        }

        /// <summary>
        /// A line parallel to the plane means the normal axis is perpendicular to the line; the
        /// perpendicular test below is the reverse.
        /// </summary>
        public bool IsParallelTo(GeLine3d linearEntity, double angularTolerance)
        {
            return Axis.IsPerpendicularTo(linearEntity.Position, angularTolerance);
        }

        public bool IsParallelTo(GePlane otherPlanarEntity, double angularTolerance)
        {
            return pos.Direction.IsParallelTo(otherPlanarEntity.pos.Direction, angularTolerance);
        }

        public bool IsPerpendicularTo(GeLine3d linearEntity, double angularTolerance)
        {
            return Axis.IsParallelTo(linearEntity.Position, angularTolerance);
        }

        /// <summary>
        /// Planes are perpendicular when their normal axes are perpendicular.
        /// </summary>
        public bool IsPerpendicularTo(GePlane linearEntity, double angularTolerance)
        {
            return Axis.IsPerpendicularTo(linearEntity.Axis, angularTolerance);
        }

        /// <summary>
        /// Moves pt back along the normal by its signed distance. For normal Z through (0,0,3),
        /// (1,2,5) becomes (1,2,3).
        /// </summary>
        public GePoint3d GetOrthogonalProjection(GePoint3d pt)
        {
            var norm = Axis.Direction;
            double sdist = SignedDistanceTo(pt);
            return pt - norm * sdist;
        }

        /// <summary>
        /// When CrossCrossed gives OrignAxis, OrignAxis is returned. Otherwise tmp is normalized
        /// and scaled by |v|·cos(angle), which equals v·tmp. For example, v (3,0,4) with in-plane
        /// direction (1,0,0) gives 5·3/5 = 3, which is (3,0,0).
        /// </summary>
        public GeVector3d GetOrthogonalProjection(GeVector3d v)
        {
            GeVector3d normal = Normal;
            GeVector3d tmp = normal.CrossCrossed(v, normal);
            if (tmp.IsEqualTo(GeVector3d.OrignAxis))
            {
                return GeVector3d.OrignAxis;
            }

            tmp.Normalize();
            return tmp * (v.Magnitude * Math.Cos(tmp.AngleTo(v)));
        }

        internal GeLine3d GetOrthogonalProjection(GeLine3d ln)
        {
            return GetProjection(ln, Normal);
        }

        /// <summary>
        /// Intersects the line through pt along projDir with this plane, so the result is null when
        /// projDir runs parallel to the plane.
        /// </summary>
        public GePoint3d[] GetProjection(GePoint3d pt, GeVector3d projDir)
        {
            GeLine3d lnPrj = new GeLine3d(pt, projDir);
            return lnPrj.IntersectWith(this);
        }

        /// <summary>
        /// A vector projects as the difference between the projections of its two end points, the
        /// origin and origin + v. A projDir along the plane has no projection and gives null.
        /// </summary>
        public GeVector3d[] GetProjection(GeVector3d v, GeVector3d projDir)
        {
            if (projDir.IsPerpendicularTo(Normal))
            {
                return null;
            }

            GePoint3d[] reverseProj = GetProjection(GePoint3d.Origin, projDir);
            GePoint3d[] curProj = GetProjection(GePoint3d.Origin + v, projDir);
            GeVector3d[] rslt = new GeVector3d[1];
            rslt[0] = curProj[0] - reverseProj[0];
            return rslt;
        }

        /// <summary>
        /// Returns null when either the location or the direction cannot be projected.
        /// </summary>
        public GeLine3d GetProjection(GeLine3d ln, GeVector3d projDir)
        {
            GePoint3d[] projLocation = GetProjection(ln.Location, projDir);
            GeVector3d[] projDirection = GetProjection(ln.Direction, projDir);
            if (projLocation == null || projDirection == null)
            {
                return null;
            }
            return new GeLine3d(projLocation[0], projDirection[0]);
        }

        public GePoint3d[] IntersectWith(GeLine3d line)
        {
            return IntersectWith(line, 1e-12);
        }

        /// <summary>
        /// The signed distance of the line's location, divided by the cosine of its angle to the
        /// normal, is the distance along the line to the plane for unit directions. For the plane z
        /// = 0 and a line through (0,0,4) along (0,0,−1), the angle is π and the result is (0,0,4)
        /// − (0,0,−1)·(−4) = (0,0,0).
        /// </summary>
        public GePoint3d[] IntersectWith(GeLine3d line, double angularTolerance)
        {
            if (IsParallelTo(line, angularTolerance))
            {
                return null;
            }

            double signedDist = SignedDistanceTo(line.Location);
            double angle = Normal.AngleTo(line.Direction);
            signedDist /= Math.Cos(angle);
            GePoint3d[] pts = new GePoint3d[1];
            pts[0] = line.Location - line.Direction * signedDist;
            return pts;
        }

        /// <summary>
        /// The direction is n1 × n2, and null is returned when its length is at most the smallest
        /// normal double. The location starts at pln.Location and moves within pln along vDir × n2
        /// by d/|vDir|², where d is that location's signed distance from this plane; this puts it
        /// on this plane too. Example: z = 0 and x = 2 through (2,0,5) give direction (0,1,0) and d
        /// = 5, so the location is (2,0,5) + (0,0,−1)·5 = (2,0,0).
        /// </summary>
        public GeLine3d IntersectWith(GePlane pln, double angularTolerance)
        {
            GeVector3d vDir = new GeVector3d(Normal).Crossed(pln.Normal);
            if (vDir.Magnitude <= 2.2250738585072014e-308)
            {
                return null;
            }

            GeLine3d retVal = new GeLine3d()
            {
                Direction = vDir.Direction,
                Location = pln.Location + vDir.Crossed(pln.Normal) * SignedDistanceTo(pln.Location) / (vDir.Magnitude * vDir.Magnitude)
            };
            return retVal;
        }

        protected internal override GeEntity3d Copy()
        {
            return new GePlane(pos);
        }

        public override void Transform(GeTransformation3d T)
        {
            pos.Transform(T);
        }

        /// <summary>
        /// Coordinate planes through the origin. YOZ and ZOX pass DX and DY as main direction, with
        /// DY and DZ as their X directions.
        /// </summary>
        public static readonly GePlane XOY = new GePlane(GeGeneralCoordinateSystem3d.WCS);

        public static readonly GePlane YOZ = new GePlane(new GeGeneralCoordinateSystem3d(
              GePoint3d.Origin, GeDirection3d.DX, GeDirection3d.DY));

        public static readonly GePlane ZOX = new GePlane(new GeGeneralCoordinateSystem3d(
              GePoint3d.Origin, GeDirection3d.DY, GeDirection3d.DZ));
    }
}
