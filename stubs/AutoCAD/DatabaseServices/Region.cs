// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Region): a planar
// area bounded by closed loops of curves. The stand-in keeps each loop as a polygon of points on
// its curves: outer loops add to the area, holes (from subtraction) take from it; an
// intersection clips the loops by the other region's first loop (taken as convex).
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Keeps each loop as a polygon of sampled points rather than as curves, so Area and Perimeter
    /// are polygon measures; AutoCAD keeps the true curved boundary, so for arcs and splines the
    /// results differ.
    /// </summary>
    public class Region : Entity
    {
        List<Point3d[]> m_loops = new List<Point3d[]>();
        List<Point3d[]> m_holes = new List<Point3d[]>();
        Vector3d m_normal = Vector3d.ZAxis;

        public Region() { }

        internal List<Point3d[]> Loops { get { return m_loops; } }

        /// <summary>A region for each closed loop the curves form, end to end.</summary>
        public static DBObjectCollection CreateFromCurves(DBObjectCollection curveSegments)
        {
            List<Curve> left = new List<Curve>();
            foreach (DBObject o in curveSegments)
            {
                Curve c = o as Curve;
                if (c == null)
                    throw new Runtime.Exception(ErrorStatus.WrongObjectType, o.GetType().Name);
                left.Add(c);
            }
            DBObjectCollection regions = new DBObjectCollection();
            while (left.Count > 0)
            {
                Curve first = left[0];
                left.RemoveAt(0);
                List<Point3d> loop = new List<Point3d>(Sample(first, false));
                Point3d start = first.StartPoint, end = first.EndPoint;
                bool closed = first.Closed || start.IsEqualTo(end, new Tolerance(1e-6, 1e-6));
                while (!closed)
                {
                    int next = left.FindIndex(c => c.StartPoint.IsEqualTo(end, new Tolerance(1e-6, 1e-6)) || c.EndPoint.IsEqualTo(end, new Tolerance(1e-6, 1e-6)));
                    if (next < 0)
                        break;
                    Curve c2 = left[next];
                    left.RemoveAt(next);
                    bool reversed = !c2.StartPoint.IsEqualTo(end, new Tolerance(1e-6, 1e-6));
                    loop.AddRange(Sample(c2, reversed));
                    end = reversed ? c2.StartPoint : c2.EndPoint;
                    closed = end.IsEqualTo(start, new Tolerance(1e-6, 1e-6));
                }
                if (!closed)
                    throw new Runtime.Exception(ErrorStatus.InvalidInput, "the curves form no closed loop");
                Region r = new Region();
                r.m_loops.Add(loop.ToArray());
                r.m_normal = PolygonNormal(r.m_loops[0]);
                regions.Add(r);
            }
            return regions;
        }

        /// <summary>The curve's points from one end (the last left out: the next curve begins there).</summary>
        static IEnumerable<Point3d> Sample(Curve c, bool reversed)
        {
            // A line gives only its start point; any other curve gives 64 evenly spaced parameter
            // points, so a circle loop becomes a 64-sided polygon.
            int n = c is Line ? 1 : 64;
            for (int i = 0; i < n; i++)
            {
                double f = reversed ? 1 - (double)i / n : (double)i / n;
                yield return c.GetPointAtParameter(c.StartParam + (c.EndParam - c.StartParam) * f);
            }
        }

        static Vector3d AreaVector(Point3d[] polygon)
        {
            Vector3d sum = new Vector3d();
            for (int i = 1; i + 1 < polygon.Length; i++)
                sum += (polygon[i] - polygon[0]).CrossProduct(polygon[i + 1] - polygon[0]);
            return sum / 2;
        }

        static Vector3d PolygonNormal(Point3d[] polygon) { return AreaVector(polygon).GetNormal(); }

        public bool IsNull { get { return m_loops.Count == 0; } }
        public Vector3d Normal { get { return m_normal; } }

        public double Area
        {
            get
            {
                double a = 0;
                foreach (Point3d[] l in m_loops)
                    a += AreaVector(l).Length;
                // Subtraction only records the other region's loops as holes, so a hole lying
                // partly or wholly outside the region still lowers the area here, where AutoCAD
                // removes only the overlap. Likewise, united loops that overlap are both counted,
                // where AutoCAD counts the shared area once.
                foreach (Point3d[] h in m_holes)
                    a -= AreaVector(h).Length;
                return Math.Max(0, a);
            }
        }

        public double Perimeter
        {
            get
            {
                double p = 0;
                foreach (List<Point3d[]> set in new List<Point3d[]>[] { m_loops, m_holes })
                    foreach (Point3d[] l in set)
                        for (int i = 0; i < l.Length; i++)
                            p += l[i].DistanceTo(l[(i + 1) % l.Length]);
                return p;
            }
        }

        /// <summary>Unites, subtracts or intersects the other region into this one; the other is left empty.</summary>
        public void BooleanOperation(BooleanOperationType operation, Region otherRegion)
        {
            if (operation == BooleanOperationType.BoolUnite)
            {
                m_loops.AddRange(otherRegion.m_loops);
                m_holes.AddRange(otherRegion.m_holes);
            }
            else if (operation == BooleanOperationType.BoolSubtract)
                m_holes.AddRange(otherRegion.m_loops);
            else
            {
                // Intersection clips each loop by the other region's first loop alone, treated as
                // convex, and ignores holes on both sides; AutoCAD intersects the full areas,
                // including concave loops.
                if (otherRegion.m_loops.Count == 0)
                    m_loops.Clear();
                else
                {
                    List<Point3d[]> clipped = new List<Point3d[]>();
                    foreach (Point3d[] l in m_loops)
                    {
                        Point3d[] c = Clip(l, otherRegion.m_loops[0]);
                        if (c.Length >= 3)
                            clipped.Add(c);
                    }
                    m_loops = clipped;
                }
            }
            otherRegion.m_loops.Clear();
            otherRegion.m_holes.Clear();
        }

        /// <summary>The polygon clipped by the convex one (Sutherland-Hodgman, in the regions' plane).</summary>
        Point3d[] Clip(Point3d[] subject, Point3d[] clip)
        {
            Vector3d n = m_normal;
            if (AreaVector(clip).DotProduct(n) < 0)
                Array.Reverse(clip = (Point3d[])clip.Clone());
            List<Point3d> output = new List<Point3d>(subject);
            for (int i = 0; i < clip.Length && output.Count > 0; i++)
            {
                Point3d a = clip[i], b = clip[(i + 1) % clip.Length];
                Vector3d inward = n.CrossProduct(b - a);
                List<Point3d> input = output;
                output = new List<Point3d>();
                for (int j = 0; j < input.Count; j++)
                {
                    Point3d p = input[j], q = input[(j + 1) % input.Count];
                    double dp = (p - a).DotProduct(inward), dq = (q - a).DotProduct(inward);
                    if (dp >= 0)
                        output.Add(p);
                    if ((dp >= 0) != (dq >= 0))
                        output.Add(p + (q - p) * (dp / (dp - dq)));
                }
            }
            return output.ToArray();
        }

        protected internal override Point3d[] GetBoundaryPoints()
        {
            List<Point3d> all = new List<Point3d>();
            foreach (Point3d[] l in m_loops)
                all.AddRange(l);
            return all.ToArray();
        }

        protected internal override Plane GetEntityPlane()
        {
            return m_loops.Count == 0 ? null : new Plane(m_loops[0][0], m_normal);
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            foreach (List<Point3d[]> set in new List<Point3d[]>[] { m_loops, m_holes })
                for (int k = 0; k < set.Count; k++)
                    set[k] = Array.ConvertAll(set[k], p => p.TransformBy(transform));
            m_normal = m_normal.TransformBy(transform).GetNormal();
        }

        public override object Clone()
        {
            Region copy = (Region)base.Clone();
            copy.m_loops = new List<Point3d[]>();
            foreach (Point3d[] l in m_loops)
                copy.m_loops.Add((Point3d[])l.Clone());
            copy.m_holes = new List<Point3d[]>();
            foreach (Point3d[] h in m_holes)
                copy.m_holes.Add((Point3d[])h.Clone());
            return copy;
        }
    }
}
