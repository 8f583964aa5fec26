/*
 * Represents an unbounded straight line as a location and a direction held in one GeAxis3d, which
 * every query and setter works through. Distances, angles and the parallel, perpendicular and
 * coaxial tests use the axis or plain vector algebra, with default tolerances of 1e-10 for lengths
 * and 1e-12 for angles. Tests against planes are passed to GePlane. Projected intersection chains
 * GePlane projections with line-line intersection. As a GeCurve3d the line is parametrized as
 * Location + U·Direction through ElCLib.
 */
using System;

namespace Pelretec.Graphics.GeometricProcessor
{
    public sealed class GeLine3d : GeCurve3d
    {
        /// <summary>
        /// Holds both location and direction; the parameterless constructor leaves it at its
        /// default.
        /// </summary>
        private GeAxis3d pos;

        public GeLine3d() { }

        public GeLine3d(GeAxis3d A1)
        {
            pos = A1;
        }

        public GeLine3d(GePoint3d point, GeVector3d vector)
        {
            pos.Location = point;
            pos.Direction = vector.Direction;
        }

        /// <summary>
        /// The direction is point1 − point2, so it points from point2 toward point1.
        /// </summary>
        public GeLine3d(GePoint3d point1, GePoint3d point2) : this(point1, point1 - point2)
        {
        }

        public void Set(GeAxis3d A1)
        {
            pos = A1;
        }

        public void Set(GePoint3d P, GeDirection3d V)
        {
            pos.Location = P;
            pos.Direction = V;
        }

        public void Set(GePoint3d point, GeVector3d vector)
        {
            pos.Location = point;
            pos.Direction = (GeDirection3d)vector;
        }

        /// <summary>
        /// point1 becomes the location, and the direction runs from point1 to point2.
        /// </summary>
        public void Set(GePoint3d point1, GePoint3d point2)
        {
            pos.Location = point1;
            pos.Direction = (GeDirection3d)new GeVector3d(point1, point2);
        }

        public GeDirection3d Direction
        {
            get => pos.Direction;
            set => pos.Direction = value;
        }

        public GePoint3d Location
        {
            get => pos.Location;
            set => pos.Location = value;
        }

        public GeAxis3d Position
        {
            get => pos;
            set => pos = value;
        }

        /// <summary>
        /// Folds the angle between the directions into [0, π/2]. Opposite directions give 0, and
        /// 2.5 rad becomes π − 2.5 ≈ 0.64.
        /// </summary>
        public double AngleTo(GeLine3d Other)
        {
            double Angle = pos.Direction.AngleTo(Other.pos.Direction);
            if (Angle > (Math.PI / 2)) Angle = Math.PI - Angle;
            return Angle;
        }

        /// <summary>
        /// Length of (P − Location) × Direction, which is the perpendicular distance for a unit
        /// direction. For the X axis and P (3,4,0) the cross product is (0,0,−4), so the distance
        /// is 4.
        /// </summary>
        public double DistanceTo(GePoint3d P)
        {
            GeXYZ XYZ = P.XYZ;
            GeXYZ O = pos.Location.XYZ;
            XYZ.Subtract(O);
            GeXYZ D = pos.Direction.XYZ;
            XYZ.Cross(D);
            return XYZ.Modulus;
        }

        /// <summary>
        /// Parallel lines, tested with the smallest normal double as angular tolerance, reduce to a
        /// point-to-line distance. Otherwise the offset between the two locations is projected on
        /// the unit common normal. For the X axis and a Y-direction line through (0,0,5), the
        /// normal is Z and the result is 5.
        /// </summary>
        public double DistanceTo(GeLine3d Other)
        {
            if (pos.IsParallelTo(Other.pos, 2.2250738585072014e-308))
                return Other.DistanceTo(pos.Location);

            GeDirection3d D = new GeDirection3d(pos.Direction.Crossed(Other.pos.Direction));
            double I = new GeVector3d(pos.Location, Other.pos.Location).Dot(new GeVector3d(D));
            if (I < 0)
                I = -I;
            return I;
        }

        /// <summary>
        /// Same cross product as DistanceTo(P), but returns its squared magnitude without taking a
        /// square root.
        /// </summary>
        public double SquareDistanceTo(GePoint3d P)
        {
            GePoint3d O = pos.Location;
            GeVector3d Vec = new GeVector3d(P.X - O.X, P.Y - O.Y, P.Z - O.Z);
            Vec.Cross(pos.Direction);
            return Vec.SquareMagnitude;
        }

        public double SquareDistanceTo(GeLine3d Other)
        {
            double Ds = DistanceTo(Other);
            return Ds * Ds;
        }

        public bool Contains(GePoint3d P)
        {
            return Contains(P, 1e-10);
        }

        public bool Contains(GePoint3d P, double LinearTolerance)
        {
            return DistanceTo(P) <= LinearTolerance;
        }

        public bool IsColinearTo(GeLine3d line)
        {
            return IsColinearTo(line, 1e-12, 1e-10);
        }

        public bool IsColinearTo(GeLine3d line, double angularTolerance, double linearTolerance)
        {
            return pos.IsCoaxialTo(line.pos, angularTolerance, linearTolerance);
        }

        public bool IsParallelTo(GeLine3d line)
        {
            return IsParallelTo(line, 1e-12);
        }

        public bool IsParallelTo(GeLine3d line, double angularTolerance)
        {
            return pos.IsParallelTo(line.pos, angularTolerance);
        }

        public bool IsPerpendicularTo(GeLine3d line)
        {
            return IsPerpendicularTo(line, 1e-12);
        }

        public bool IsPerpendicularTo(GeLine3d line, double angularTolerance)
        {
            return pos.IsPerpendicularTo(line.pos, angularTolerance);
        }

        public bool IsCoplanarTo(GeLine3d line)
        {
            return IsCoplanarTo(line, 1e-10, 1e-12);
        }

        /// <summary>
        /// Parallel lines, and lines sharing a location, count as coplanar at once. Otherwise the
        /// normal starts as the direction between the two locations and is crossed with a line
        /// direction that is not parallel to it, giving the normal of a plane that holds the
        /// connection. The lines are coplanar when Direction × line.Direction is parallel to that
        /// normal.
        /// </summary>
        public bool IsCoplanarTo(GeLine3d line, double linearTolerance, double angularTolerance)
        {
            if (IsParallelTo(line, angularTolerance))
            {
                return true;
            }

            if (Location.IsEqualTo(line.Location, linearTolerance))
            {
                return true;
            }

            GeDirection3d normal = (line.Location - Location).Direction;
            if (normal.IsParallelTo(Direction, angularTolerance))
            {
                normal.Cross(line.Direction);
            }
            else
            {
                normal.Cross(Direction);
            }

            GeDirection3d thisDir = Direction;
            if (thisDir.Crossed(line.Direction).IsParallelTo(normal, angularTolerance))
            {
                return true;
            }

            return false;
        }

        public bool IsOn(GePlane plane)
        {
            return IsOn(plane, 1e-10, 1e-12);
        }

        public bool IsOn(GePlane plane, double linearTolerance, double angularTolerance)
        {
            return plane.Contains(this, linearTolerance, angularTolerance);
        }

        public bool IsParallelTo(GePlane plane)
        {
            return IsParallelTo(plane, 1e-12);
        }

        /// <summary>
        /// A line is parallel to a plane when it is perpendicular to the plane's normal axis.
        /// </summary>
        public bool IsParallelTo(GePlane plane, double angularTolerance)
        {
            return Position.IsPerpendicularTo(plane.Axis, angularTolerance);
        }

        public bool IsPerpendicularTo(GePlane plane)
        {
            return IsPerpendicularTo(plane, 1e-12);
        }

        /// <summary>
        /// A line is perpendicular to a plane when it is parallel to the plane's normal axis.
        /// </summary>
        public bool IsPerpendicularTo(GePlane plane, double angularTolerance)
        {
            return Position.IsParallelTo(plane.Axis, angularTolerance);
        }

        /// <summary>
        /// Subtracts the offset of P from the line, giving the foot of the perpendicular. For the X
        /// axis and P (3,4,0) the offset is (0,4,0) and the result is (3,0,0).
        /// </summary>
        public GePoint3d GetOrthogonalProjection(GePoint3d P)
        {
            GeVector3d nV = GetNormalVectorToPoint(P);
            return P - nV;
        }

        /// <summary>
        /// Since (a×D)×D = D(a·D) − a(D·D), the negated double cross product is a − (a·D)D for a
        /// unit D, the part of the offset perpendicular to the line.
        /// </summary>
        private GeVector3d GetNormalVectorToPoint(GePoint3d pt)
        {
            GeVector3d vec = pt - Location;
            GeVector3d perpend = -vec.Crossed(Direction).Crossed(Direction);
            return perpend;
        }

        /// <summary>
        /// When P lies along the line, the vector from Location to P gives no normal. DZ is used in
        /// its place, or DX when that vector runs along Z, before CrossCrossed with the line
        /// direction. The returned line passes through P.
        /// </summary>
        public GeLine3d GetNormal(GePoint3d P)
        {
            GePoint3d O = pos.Location;
            GeDirection3d V = new GeDirection3d(P.X - O.X, P.Y - O.Y, P.Z - O.Z);
            if (V.IsParallelTo(pos.Direction))
            {
                if (V.IsParallelTo(GeDirection3d.DZ))
                    V = GeDirection3d.DX;
                else
                    V = GeDirection3d.DZ;
            }
            V = pos.Direction.CrossCrossed(V, pos.Direction);
            return new GeLine3d(P, V);
        }

        /// <summary>
        /// Plane through the given point whose normal is this line's direction.
        /// </summary>
        public GePlane GetPerpendicularPlane(GePoint3d intersectionPoint)
        {
            return new GePlane(intersectionPoint, Direction);
        }

        public GePoint3d[] IntersectWith(GeLine3d line)
        {
            return IntersectWith(line, 1e-10, 1e-12);
        }

        /// <summary>
        /// Returns null for parallel lines, otherwise one point on this line. It solves Location +
        /// t·V1 = line.Location + s·V3 with the 2×2 system whose determinant, a component of V1 ×
        /// V3, has the largest magnitude, which avoids dividing by a near-zero value.
        /// </summary>
        public GePoint3d[] IntersectWith(GeLine3d line, double linearTolerance, double angularTolerance)
        {
            if (IsParallelTo(line, angularTolerance))
            {
                return null;
            }
            else
            {
                GeDirection3d V1 = Direction;
                GeDirection3d V3 = line.Direction;
                GeVector3d V13 = line.Location - Location;
                GePoint3d Pint;
                double a1 = V1.X, a2 = V1.Y, a3 = V1.Z;
                double b1 = V3.X, b2 = V3.Y, b3 = V3.Z;

                // calculate the denominator
                double n1 = a1 * b2 - a2 * b1;
                double n2 = a2 * b3 - a3 * b2;
                double n3 = a3 * b1 - a1 * b3;

                if (Math.Abs(n1) >= Math.Abs(n2))
                {
                    // n1 or n3  is the biggest denominator
                    if (Math.Abs(n1) >= Math.Abs(n3))
                    {
                        // Example: this line is the X axis and the other runs along Y through
                        // (2,5,0). Then n1 = 1 and n2 = n3 = 0, so t = (2·1 − 5·0)/1 = 2 and the
                        // point is (2,0,0).
                        Pint = Location + V1 * ((V13.X * b2 - V13.Y * b1) / n1);
                    }
                    else
                    {
                        Pint = Location + V1 * ((V13.Z * b1 - V13.X * b3) / n3);
                    }
                }
                else if (Math.Abs(n2) >= Math.Abs(n3))
                {
                    Pint = Location + V1 * ((V13.Y * b3 - V13.Z * b2) / n2);
                }
                else
                {
                    Pint = Location + V1 * ((V13.Z * b1 - V13.X * b3) / n3);
                }
                GePoint3d[] pts = new GePoint3d[1];
                pts[0] = Pint;
                return pts;
            }
        }

        public GePoint3d[] IntersectWith(GePlane plane)
        {
            return IntersectWith(plane, 1e-12);
        }

        public GePoint3d[] IntersectWith(GePlane plane, double angularTolerance)
        {
            return plane.IntersectWith(this, angularTolerance);
        }

        public bool OrthogonalProjectedIntersectWith(GeLine3d line, ref GePoint3d ptOnThis, ref GePoint3d ptOnThat)
        {
            return OrthogonalProjectedIntersectWith(line, ref ptOnThis, ref ptOnThat, 1e-10, 1e-12);
        }

        /// <summary>
        /// Projecting along the common perpendicular Direction × line.Direction makes the two
        /// returned points the ends of the shortest segment between the lines.
        /// </summary>
        public bool OrthogonalProjectedIntersectWith(GeLine3d line, ref GePoint3d ptOnThis, ref GePoint3d ptOnThat, double linearTolerance, double angularTolerance)
        {
            GeDirection3d pDir = Direction.Crossed(line.Direction);

            return ProjectedIntersectWith(line, pDir, ref ptOnThis, ref ptOnThat, linearTolerance, angularTolerance);
        }

        public bool ProjectedIntersectWith(GeLine3d line, GeDirection3d projectionDirection, ref GePoint3d ptOnThis, ref GePoint3d ptOnThat)
        {
            return ProjectedIntersectWith(line, projectionDirection, ref ptOnThis, ref ptOnThat, 1e-10, 1e-12);
        }

        /// <summary>
        /// Builds a plane through Location normal to projectionDirection, projects both lines onto
        /// it and intersects the projections. A line through that crossing along
        /// projectionDirection then meets each original line at the returned points. Returns false
        /// when the lines are parallel, when the projection direction is parallel to either line,
        /// or when any step yields null.
        /// </summary>
        public bool ProjectedIntersectWith(GeLine3d line, GeDirection3d projectionDirection, ref GePoint3d ptOnThis, ref GePoint3d ptOnThat, double linearTolerance, double angularTolerance)
        {
            if (line.Direction.IsParallelTo(Direction, angularTolerance))
                return false;

            if (projectionDirection.IsParallelTo(Direction, angularTolerance) ||
                projectionDirection.IsParallelTo(line.Direction, angularTolerance))
                return false;

            GePlane proPlane = new GePlane(Location, projectionDirection);
            GeLine3d projThis = proPlane.GetOrthogonalProjection(this);
            if (projThis == null) return false;

            GeLine3d projThat = proPlane.GetOrthogonalProjection(line);
            if (projThat == null) return false;

            GePoint3d[] pIntersects = projThis.IntersectWith(projThat, linearTolerance, angularTolerance);
            if (pIntersects == null) return false;

            // projThis is reused as the line through the crossing point along projectionDirection.
            projThis.Set(pIntersects[0], projectionDirection);

            pIntersects = projThis.IntersectWith(this, linearTolerance, angularTolerance);
            if (pIntersects == null) return false;

            // ptOnThis is written before the last intersection, so a false return below can still
            // leave it changed.
            ptOnThis = pIntersects[0];

            pIntersects = projThis.IntersectWith(line, linearTolerance, angularTolerance);
            if (pIntersects == null) return false;

            ptOnThat = pIntersects[0];

            return true;
        }

        public override bool IsClosed => false;
        public override bool IsPeriodic => false;

        public override GeContinuity Continuity => GeContinuity.GeomAbs_CN;

        public override double FirstParameter => -1e100 * 2;

        public override double LastParameter => 1e100 * 2;

        public override void Reverse()
        {
            pos.Reverse();
        }

        /// <summary>
        /// Reverse flips the direction about the same location, so the point at U before reversal
        /// lies at −U after it.
        /// </summary>
        public override double ReversedParameter(double U)
        {
            return -U;
        }

        public override bool IsCN(int N)
        {
            return true;
        }

        public override void D0(double U, out GePoint3d P)
        {
            P = ElCLib.LineValue(U, pos);
        }

        public override void D1(double U, out GePoint3d P, out GeVector3d V1)
        {
            ElCLib.LineD1(U, pos, out P, out V1);
        }

        public override void D2(double U, out GePoint3d P, out GeVector3d V1, out GeVector3d V2)
        {
            ElCLib.LineD1(U, pos, out P, out V1);
            V2 = new GeVector3d(0, 0, 0);
        }

        public override void D3(double U, out GePoint3d P, out GeVector3d V1, out GeVector3d V2, out GeVector3d V3)
        {
            ElCLib.LineD1(U, pos, out P, out V1);
            V2 = new GeVector3d(0, 0, 0);
            V3 = new GeVector3d(0, 0, 0);
        }

        /// <summary>
        /// N must be at least 1. The first derivative is the direction, and every higher one is
        /// zero because the point is linear in U.
        /// </summary>
        public override GeVector3d DN(double U, int N)
        {
            if (N <= 0) throw new InvalidOperationException();

            if (N == 1) return new GeVector3d(pos.Direction);

            return new GeVector3d(0, 0, 0);
        }

        /// <summary>
        /// Parameters scale by the absolute scale factor, so U = 3 under factor −2 becomes 6;
        /// values that Precision.IsInfinite reports pass through unchanged.
        /// </summary>
        public override double TransformedParameter(double U, GeTransformation3d T)
        {
            if (Precision.IsInfinite(U)) return U;
            return U * Math.Abs(T.ScaleFactor);
        }

        public override double ParametricTransformation(GeTransformation3d T)
        {
            return Math.Abs(T.ScaleFactor);
        }

        protected internal override GeEntity3d Copy()
        {
            return new GeLine3d(pos);
        }

        public override void Transform(GeTransformation3d T)
        {
            pos.Transform(T);
        }
    }
}
