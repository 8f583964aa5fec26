// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Curve): a curve
// given by a point for each parameter between StartParam and EndParam. Each kind of curve gives
// its points and derivatives; distances along it are integrated, closest points searched.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Curve : Entity
    {
        protected Curve() { }

        public abstract double StartParam { get; }
        public abstract double EndParam { get; }
        /// <summary>Each kind of curve tells whether it is closed; some can be opened or closed.</summary>
        public virtual bool Closed
        {
            get { return false; }
            set { throw new Runtime.Exception(ErrorStatus.NotApplicable, GetType().Name + ".Closed"); }
        }
        public virtual bool IsPeriodic { get { return false; } }

        public abstract Point3d GetPointAtParameter(double value);
        public abstract Vector3d GetFirstDerivative(double value);
        public abstract Vector3d GetSecondDerivative(double value);

        /// <summary>Moves the start point: each kind of curve keeps its own definition.</summary>
        public virtual Point3d StartPoint
        {
            get { return GetPointAtParameter(StartParam); }
            set { throw new Runtime.Exception(ErrorStatus.NotApplicable, GetType().Name + ".StartPoint"); }
        }

        public virtual Point3d EndPoint
        {
            get { return GetPointAtParameter(EndParam); }
            set { throw new Runtime.Exception(ErrorStatus.NotApplicable, GetType().Name + ".EndPoint"); }
        }

        /// <summary>The area the closed curve (or the curve and its chord) encloses, from the polygon of many of its points.</summary>
        public virtual double Area
        {
            get
            {
                const int n = 256;
                Vector3d sum = new Vector3d();
                Point3d o = StartPoint;
                Point3d prev = o;
                for (int i = 1; i <= n; i++)
                {
                    Point3d p = GetPointAtParameter(StartParam + (EndParam - StartParam) * i / n);
                    sum += (prev - o).CrossProduct(p - o);
                    prev = p;
                }
                return sum.Length / 2;
            }
        }

        void CheckParameter(double value)
        {
            const double tol = 1e-9;
            if (value < StartParam - tol || value > EndParam + tol)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "parameter " + value + " is off the curve");
        }

        /// <summary>The length between two parameters (Simpson's rule over the speed).</summary>
        protected virtual double LengthBetween(double from, double to)
        {
            const int n = 200;
            double h = (to - from) / n, s = 0;
            for (int i = 0; i <= n; i++)
            {
                double w = (i == 0 || i == n) ? 1 : (i % 2 == 1 ? 4 : 2);
                s += w * GetFirstDerivative(from + i * h).Length;
            }
            return s * h / 3;
        }

        public double GetDistanceAtParameter(double value)
        {
            CheckParameter(value);
            return LengthBetween(StartParam, value);
        }

        /// <summary>The parameter at the distance from the start (bisection).</summary>
        public double GetParameterAtDistance(double dist)
        {
            double total = LengthBetween(StartParam, EndParam);
            if (dist < 0 || dist > total + 1e-9)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "distance " + dist + " is off the curve");
            double lo = StartParam, hi = EndParam;
            for (int i = 0; i < 60; i++)
            {
                double mid = (lo + hi) / 2;
                if (LengthBetween(StartParam, mid) < dist)
                    lo = mid;
                else
                    hi = mid;
            }
            return (lo + hi) / 2;
        }

        public Point3d GetPointAtDist(double value) { return GetPointAtParameter(GetParameterAtDistance(value)); }

        /// <summary>The parameter of the curve's point nearest the given point (search, then golden-section refinement).</summary>
        protected double ClosestParameter(Point3d point, double from, double to)
        {
            const int n = 256;
            double best = from, bestD = double.MaxValue;
            for (int i = 0; i <= n; i++)
            {
                double t = from + (to - from) * i / n;
                double d = GetPointAtParameter(t).DistanceTo(point);
                if (d < bestD)
                {
                    bestD = d;
                    best = t;
                }
            }
            double step = (to - from) / n;
            double a = Math.Max(from, best - step), b = Math.Min(to, best + step);
            double g = (Math.Sqrt(5) - 1) / 2;
            for (int i = 0; i < 80; i++)
            {
                double c = b - g * (b - a), e = a + g * (b - a);
                if (GetPointAtParameter(c).DistanceTo(point) < GetPointAtParameter(e).DistanceTo(point))
                    b = e;
                else
                    a = c;
            }
            return (a + b) / 2;
        }

        /// <summary>The parameter of a point on the curve; a point off the curve is refused.</summary>
        public double GetParameterAtPoint(Point3d point)
        {
            double t = ClosestParameter(point, StartParam, EndParam);
            if (GetPointAtParameter(t).DistanceTo(point) > 1e-6 * Math.Max(1, point.GetAsVector().Length))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "point is not on the curve");
            return t;
        }

        public double GetDistAtPoint(Point3d point) { return GetDistanceAtParameter(GetParameterAtPoint(point)); }

        public Vector3d GetFirstDerivative(Point3d point) { return GetFirstDerivative(GetParameterAtPoint(point)); }

        public Vector3d GetSecondDerivative(Point3d point) { return GetSecondDerivative(GetParameterAtPoint(point)); }

        Runtime.Exception NotForThisCurve(string what)
        {
            return new Runtime.Exception(ErrorStatus.NotApplicable, what + " of a " + GetType().Name);
        }

        /// <summary>Moves the end nearer the parameter out (or in) to it.</summary>
        public void Extend(double newParameter)
        {
            ExtendTo(Math.Abs(newParameter - StartParam) < Math.Abs(newParameter - EndParam), GetPointAtParameter(newParameter));
        }

        /// <summary>Moves the start (or end) to the point on the curve's extension.</summary>
        public void Extend(bool extendStart, Point3d toPoint)
        {
            ExtendTo(extendStart, toPoint);
        }

        /// <summary>Each kind of curve that can be extended moves its own end.</summary>
        protected virtual void ExtendTo(bool start, Point3d point)
        {
            throw NotForThisCurve("Extend");
        }

        /// <summary>The curves at the distance on either side (positive: to the right of the
        /// direction, about the curve's normal); each kind of curve that can be offset gives its own.</summary>
        public DBObjectCollection GetOffsetCurves(double offsetDist)
        {
            DBObjectCollection c = new DBObjectCollection();
            c.Add(Offset(offsetDist, null));
            return c;
        }

        public DBObjectCollection GetOffsetCurvesGivenPlaneNormal(Vector3d normal, double offsetDist)
        {
            DBObjectCollection c = new DBObjectCollection();
            c.Add(Offset(offsetDist, normal));
            return c;
        }

        protected virtual Curve Offset(double distance, Vector3d? normal)
        {
            throw NotForThisCurve("Offset");
        }

        /// <summary>The pieces between the parameters (sorted), each a curve of this kind.</summary>
        public DBObjectCollection GetSplitCurves(DoubleCollection value)
        {
            List<double> cuts = new List<double>(value);
            cuts.Sort();
            DBObjectCollection pieces = new DBObjectCollection();
            double from = StartParam;
            foreach (double t in cuts)
            {
                if (t <= from || t >= EndParam)
                    continue;
                pieces.Add(Piece(from, t));
                from = t;
            }
            pieces.Add(Piece(from, EndParam));
            return pieces;
        }

        /// <summary>The pieces between the points on the curve.</summary>
        public DBObjectCollection GetSplitCurves(Point3dCollection points)
        {
            DoubleCollection cuts = new DoubleCollection();
            foreach (Point3d p in points)
                cuts.Add(GetParameterAtPoint(p));
            return GetSplitCurves(cuts);
        }

        protected virtual Curve Piece(double from, double to)
        {
            throw NotForThisCurve("Split");
        }

        /// <summary>The curve projected straight onto the plane.</summary>
        public Curve GetOrthoProjectedCurve(Plane planeToProjectOn)
        {
            return GetProjectedCurve(planeToProjectOn, planeToProjectOn.Normal);
        }

        /// <summary>The curve projected onto the plane along the direction; each kind of curve gives its own.</summary>
        public virtual Curve GetProjectedCurve(Plane planeToProjectOn, Vector3d projectionDirection)
        {
            throw NotForThisCurve("Projection");
        }

        /// <summary>The point moved along the direction onto the plane.</summary>
        protected static Point3d Project(Point3d p, Plane plane, Vector3d direction)
        {
            double along = direction.DotProduct(plane.Normal);
            if (Math.Abs(along) < 1e-12)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "direction parallel to the plane");
            return p + direction * ((plane.PointOnPlane - p).DotProduct(plane.Normal) / along);
        }

        /// <summary>The nearest point of the curve (of its extension too, for extend, where the kind of curve has one).</summary>
        public virtual Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
        {
            return GetPointAtParameter(ClosestParameter(givenPoint, StartParam, EndParam));
        }

        /// <summary>The point of the curve nearest the line through the given point along the direction.</summary>
        public Point3d GetClosestPointTo(Point3d givenPoint, Vector3d direction, bool extend)
        {
            Plane plane = new Plane(givenPoint, direction);
            Matrix3d flatten = Matrix3d.WorldToPlane(plane);
            double best = StartParam, bestD = double.MaxValue;
            for (int i = 0; i <= 256; i++)
            {
                double t = StartParam + (EndParam - StartParam) * i / 256;
                Point3d q = GetPointAtParameter(t).TransformBy(flatten);
                double d = q.X * q.X + q.Y * q.Y;
                if (d < bestD)
                {
                    bestD = d;
                    best = t;
                }
            }
            return GetPointAtParameter(best);
        }
    }
}
