// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Solid3d): a 3-D
// solid. The stand-in keeps no boundary representation: a solid is its primitive (kind and shape
// parameters, in its own coordinates, centred at the origin as the CAD system makes them) or its
// swept profile, placed by a transform, with the solids united, subtracted or intersected into
// it. Its extents come from the shape; interference is the overlap of extents; a section is the
// section of its extents.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Records a solid as its primitive's kind and parameters (or a swept point profile), a
    /// placement transform and a list of boolean operands, instead of a boundary representation
    /// like AutoCAD's solid. Queries answer from that record: extents from the shape's box,
    /// interference from overlapping boxes, sections from the box, and area from the primitive's
    /// formula. Results therefore match AutoCAD only for boxes and other cases where the solid
    /// fills its extents.
    /// </summary>
    public class Solid3d : Entity
    {
        string m_kind;
        double[] m_parameters = new double[0];
        Point3d[] m_profile = new Point3d[0];
        Matrix3d m_transform = Matrix3d.Identity;
        List<KeyValuePair<BooleanOperationType, Solid3d>> m_operands = new List<KeyValuePair<BooleanOperationType, Solid3d>>();

        public Solid3d() { }

        /// <summary>The primitive's kind (Box, Frustum, Sphere, Torus, Wedge, Pyramid, Extrusion, Revolution, Sweep); null for an empty solid.</summary>
        public string PrimitiveKind { get { return m_kind; } }

        /// <summary>The primitive's shape parameters, in the order the Create method took them.</summary>
        public double[] GetPrimitiveParameters() { return (double[])m_parameters.Clone(); }

        /// <summary>From the primitive's own coordinates to world.</summary>
        public Matrix3d PrimitiveTransform { get { return m_transform; } }

        public bool IsNull { get { return m_kind == null; } }

        void Make(string kind, double[] parameters, Point3d[] profile)
        {
            foreach (double p in parameters)
                if (double.IsNaN(p) || double.IsInfinity(p))
                    throw new Runtime.Exception(ErrorStatus.InvalidInput, kind);
            if (Database != null)
                Database.TransactionManager.Changing(this);
            m_kind = kind;
            m_parameters = parameters;
            m_profile = profile ?? new Point3d[0];
            m_transform = Matrix3d.Identity;
            m_operands = new List<KeyValuePair<BooleanOperationType, Solid3d>>();
        }

        static void Positive(params double[] values)
        {
            foreach (double v in values)
                if (!(v > 0))
                    throw new Runtime.Exception(ErrorStatus.InvalidInput, "length " + v);
        }

        public void CreateBox(double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            Positive(lengthAlongX, lengthAlongY, lengthAlongZ);
            Make("Box", new double[] { lengthAlongX, lengthAlongY, lengthAlongZ }, null);
        }

        public void CreateWedge(double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            Positive(lengthAlongX, lengthAlongY, lengthAlongZ);
            Make("Wedge", new double[] { lengthAlongX, lengthAlongY, lengthAlongZ }, null);
        }

        /// <summary>A cone frustum along Z, its base (radii along X and Y) at -height/2.</summary>
        public void CreateFrustum(double height, double xRadius, double yRadius, double topXRadius)
        {
            Positive(height, xRadius, yRadius);
            if (topXRadius < 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "top radius " + topXRadius);
            Make("Frustum", new double[] { height, xRadius, yRadius, topXRadius }, null);
        }

        public void CreateSphere(double radius)
        {
            Positive(radius);
            Make("Sphere", new double[] { radius }, null);
        }

        /// <summary>A torus about Z.</summary>
        public void CreateTorus(double majorRadius, double minorRadius)
        {
            Positive(minorRadius);
            if (majorRadius == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "major radius 0");
            Make("Torus", new double[] { majorRadius, minorRadius }, null);
        }

        public void CreatePyramid(double height, int sides, double radius, double topRadius)
        {
            Positive(height, radius);
            if (sides < 3 || topRadius < 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "pyramid");
            Make("Pyramid", new double[] { height, sides, radius, topRadius }, null);
        }

        /// <summary>The region swept along its normal by the height (tapered by the angle).</summary>
        public void Extrude(Region region, double height, double taperAngle)
        {
            if (region == null || region.IsNull || height == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "extrusion");
            Make("Extrusion", new double[] { height, taperAngle }, Profile(region, region.Normal * height));
        }

        /// <summary>The region swept along the path.</summary>
        public void ExtrudeAlongPath(Region region, Curve path, double taperAngle)
        {
            if (region == null || region.IsNull || path == null)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "sweep");
            Vector3d move = path.EndPoint - path.StartPoint;
            List<Point3d> profile = new List<Point3d>(Profile(region, move));
            foreach (Point3d p in path.GetBoundaryPoints() ?? new Point3d[0])
                profile.Add(p);
            Make("Sweep", new double[] { taperAngle }, profile.ToArray());
        }

        /// <summary>The region revolved about the axis by the angle.</summary>
        public void Revolve(Region region, Point3d axisPoint, Vector3d axisDir, double angleOfRevolution)
        {
            if (region == null || region.IsNull || axisDir.IsZeroLength() || angleOfRevolution == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "revolution");
            List<Point3d> profile = new List<Point3d>();
            foreach (Point3d[] loop in region.Loops)
                foreach (Point3d p in loop)
                    for (int i = 0; i <= 36; i++)
                        profile.Add(p.TransformBy(Matrix3d.Rotation(angleOfRevolution * i / 36, axisDir, axisPoint)));
            Make("Revolution", new double[] { axisPoint.X, axisPoint.Y, axisPoint.Z, axisDir.X, axisDir.Y, axisDir.Z, angleOfRevolution }, profile.ToArray());
        }

        static Point3d[] Profile(Region region, Vector3d move)
        {
            List<Point3d> pts = new List<Point3d>();
            foreach (Point3d[] loop in region.Loops)
                foreach (Point3d p in loop)
                {
                    pts.Add(p);
                    pts.Add(p + move);
                }
            return pts.ToArray();
        }

        /// <summary>Points whose box is the primitive's box, in its own coordinates.</summary>
        Point3d[] LocalBox()
        {
            double[] q = m_parameters;
            double x, y, z;
            switch (m_kind)
            {
                case "Box":
                case "Wedge":
                    x = q[0] / 2; y = q[1] / 2; z = q[2] / 2;
                    break;
                case "Frustum":
                    x = Math.Max(q[1], q[3]); y = Math.Max(q[2], q[3] * q[2] / q[1]); z = q[0] / 2;
                    break;
                case "Sphere":
                    x = y = z = q[0];
                    break;
                case "Torus":
                    x = y = Math.Abs(q[0]) + q[1]; z = q[1];
                    break;
                case "Pyramid":
                    x = y = Math.Max(q[2], q[3]); z = q[0] / 2;
                    break;
                default:
                    return m_profile;
            }
            return new Point3d[] { new Point3d(-x, -y, -z), new Point3d(x, y, z) };
        }

        protected internal override Point3d[] GetBoundaryPoints()
        {
            if (m_kind == null)
                return null;
            Extents3d box;
            Point3d[] local = LocalBox();
            if (local.Length == 0)
                return null;
            box = new Extents3d(local[0], local[0]);
            foreach (Point3d p in local)
                box.AddPoint(p);
            box.TransformBy(m_transform);
            foreach (KeyValuePair<BooleanOperationType, Solid3d> op in m_operands)
            {
                Point3d[] other = op.Value.GetBoundaryPoints();
                if (other == null)
                    continue;
                Extents3d ob = new Extents3d(other[0], other[0]);
                foreach (Point3d p in other)
                    ob.AddPoint(p);
                // Subtracted operands leave the box unchanged, so extents here never shrink after
                // a subtraction, unlike AutoCAD's, which follow the remaining material.
                if (op.Key == BooleanOperationType.BoolUnite)
                    box.AddExtents(ob);
                else if (op.Key == BooleanOperationType.BoolIntersect)
                    box = new Extents3d(
                        new Point3d(Math.Max(box.MinPoint.X, ob.MinPoint.X), Math.Max(box.MinPoint.Y, ob.MinPoint.Y), Math.Max(box.MinPoint.Z, ob.MinPoint.Z)),
                        new Point3d(Math.Min(box.MaxPoint.X, ob.MaxPoint.X), Math.Min(box.MaxPoint.Y, ob.MaxPoint.Y), Math.Min(box.MaxPoint.Z, ob.MaxPoint.Z)));
            }
            return new Point3d[] { box.MinPoint, box.MaxPoint };
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            m_transform = transform * m_transform;
            foreach (KeyValuePair<BooleanOperationType, Solid3d> op in m_operands)
                op.Value.TransformGeometry(transform);
        }

        /// <summary>
        /// Unites, subtracts or intersects the other solid into this one; the other is left empty.
        /// An empty solid is the empty set: united into, it becomes the other solid.
        /// </summary>
        public void BooleanOperation(BooleanOperationType operation, Solid3d solid)
        {
            if (solid == null)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "boolean operation with no solid");
            if (Database != null)
                Database.TransactionManager.Changing(this);
            Solid3d operand = (Solid3d)solid.Clone();
            if (IsNull && operation == BooleanOperationType.BoolUnite)
            {
                m_kind = operand.m_kind;
                m_parameters = operand.m_parameters;
                m_profile = operand.m_profile;
                m_transform = operand.m_transform;
                m_operands = operand.m_operands;
            }
            else if (solid.IsNull && operation == BooleanOperationType.BoolIntersect)
            {
                m_kind = null;
                m_operands = new List<KeyValuePair<BooleanOperationType, Solid3d>>();
            }
            else if (!IsNull && !solid.IsNull)
                m_operands.Add(new KeyValuePair<BooleanOperationType, Solid3d>(operation, operand));
            solid.m_kind = null;
            solid.m_operands = new List<KeyValuePair<BooleanOperationType, Solid3d>>();
        }

        /// <summary>True when the solids' extents overlap.</summary>
        public bool CheckInterference(Solid3d otherSolid)
        {
            // This compares axis-aligned extents only: two spheres whose boxes overlap at a corner
            // count as interfering here, where AutoCAD tests the actual solids.
            Point3d[] a = GetBoundaryPoints(), b = otherSolid.GetBoundaryPoints();
            if (a == null || b == null)
                return false;
            return a[0].X <= b[1].X && a[1].X >= b[0].X && a[0].Y <= b[1].Y && a[1].Y >= b[0].Y && a[0].Z <= b[1].Z && a[1].Z >= b[0].Z;
        }

        /// <summary>The stand-in keeps no topology, so there is none to clean.</summary>
        public void CleanBody() { }

        /// <summary>Grows (or shrinks) the primitive's faces by the distance.</summary>
        public void OffsetBody(double offsetDistance)
        {
            // Only the primitive's parameters change: operands are not offset, and swept or
            // revolved solids throw NotApplicable, whereas AutoCAD offsets the faces of any solid.
            // For example, a 10×10×10 box offset by 1 becomes 12×12×12.
            double d = offsetDistance;
            double[] q = (double[])m_parameters.Clone();
            switch (m_kind)
            {
                case "Box":
                case "Wedge":
                    q[0] += 2 * d; q[1] += 2 * d; q[2] += 2 * d;
                    break;
                case "Frustum":
                    q[0] += 2 * d; q[1] += d; q[2] += d; q[3] += q[3] > 0 ? d : 0;
                    break;
                case "Sphere":
                    q[0] += d;
                    break;
                case "Torus":
                    q[1] += d;
                    break;
                case "Pyramid":
                    q[0] += 2 * d; q[2] += d; q[3] += q[3] > 0 ? d : 0;
                    break;
                default:
                    throw new Runtime.Exception(ErrorStatus.NotApplicable, "offset of a " + m_kind);
            }
            if (Database != null)
                Database.TransactionManager.Changing(this);
            m_parameters = q;
        }

        /// <summary>The united solids whose extents don't touch this one's primitive become separate solids.</summary>
        public Solid3d[] SeparateBody()
        {
            // Only united operands whose extents miss the bare primitive's extents are split off;
            // AutoCAD separates every disjoint lump of the body, whatever operations made it.
            List<Solid3d> separate = new List<Solid3d>();
            Solid3d core = (Solid3d)Clone();
            core.m_operands = new List<KeyValuePair<BooleanOperationType, Solid3d>>();
            foreach (KeyValuePair<BooleanOperationType, Solid3d> op in m_operands.ToArray())
                if (op.Key == BooleanOperationType.BoolUnite && !core.CheckInterference(op.Value))
                {
                    separate.Add(op.Value);
                    m_operands.Remove(op);
                }
            return separate.ToArray();
        }

        /// <summary>The section of the solid's extents by the plane; null when the plane misses them.</summary>
        public Region GetSection(Plane plane)
        {
            // Cuts the extents box rather than the solid: a sphere sectioned through its centre
            // gives a square here, where AutoCAD gives a circle.
            Point3d[] b = GetBoundaryPoints();
            if (b == null)
                return null;
            Vector3d n = plane.Normal;
            List<Point3d> cut = new List<Point3d>();
            Point3d[] c = new Point3d[8];
            for (int i = 0; i < 8; i++)
                c[i] = new Point3d((i & 1) == 0 ? b[0].X : b[1].X, (i & 2) == 0 ? b[0].Y : b[1].Y, (i & 4) == 0 ? b[0].Z : b[1].Z);
            for (int i = 0; i < 8; i++)
                for (int j = i + 1; j < 8; j++)
                {
                    int diff = i ^ j;
                    if (diff != 1 && diff != 2 && diff != 4)
                        continue;
                    double di = (c[i] - plane.PointOnPlane).DotProduct(n), dj = (c[j] - plane.PointOnPlane).DotProduct(n);
                    if ((di <= 0) != (dj <= 0) || di == 0)
                        cut.Add(c[i] + (c[j] - c[i]) * (di / (di - dj == 0 ? 1 : di - dj)));
                }
            if (cut.Count < 3)
                return null;
            Point3d centre = new Point3d();
            foreach (Point3d p in cut)
                centre += p.GetAsVector() / cut.Count;
            Vector3d x = (cut[0] - centre).GetNormal(), y = n.CrossProduct(x);
            cut.Sort((p, q) => Math.Atan2((p - centre).DotProduct(y), (p - centre).DotProduct(x)).CompareTo(Math.Atan2((q - centre).DotProduct(y), (q - centre).DotProduct(x))));
            DBObjectCollection edges = new DBObjectCollection();
            for (int i = 0; i < cut.Count; i++)
                edges.Add(new Line(cut[i], cut[(i + 1) % cut.Count]));
            return (Region)Region.CreateFromCurves(edges)[0];
        }

        /// <summary>The primitive's surface area by its formula (of the first primitive only, for a solid with booleans).</summary>
        public double Area
        {
            get
            {
                // Only the first primitive's formula counts, so booleans are ignored, and wedges,
                // pyramids, swept solids and elliptic frustums throw NotApplicable, where AutoCAD
                // measures the surface of any solid.
                double[] q = m_parameters;
                switch (m_kind)
                {
                    case "Box":
                        return 2 * (q[0] * q[1] + q[1] * q[2] + q[0] * q[2]);
                    case "Sphere":
                        return 4 * Math.PI * q[0] * q[0];
                    case "Torus":
                        return 4 * Math.PI * Math.PI * Math.Abs(q[0]) * q[1];
                    case "Frustum":
                        if (q[1] != q[2])
                            break;
                        double s = Math.Sqrt(q[0] * q[0] + (q[1] - q[3]) * (q[1] - q[3]));
                        return Math.PI * (q[1] + q[3]) * s + Math.PI * (q[1] * q[1] + q[3] * q[3]);
                }
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "area of a " + (m_kind ?? "empty solid"));
            }
        }

        static string Numbers(System.Collections.Generic.IEnumerable<double> values)
        {
            List<string> parts = new List<string>();
            foreach (double v in values)
                parts.Add(v.ToString("R", CultureInfo.InvariantCulture));
            return string.Join(" ", parts.ToArray());
        }

        static double[] ReadNumbers(string line)
        {
            string[] parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return Array.ConvertAll(parts, p => double.Parse(p, CultureInfo.InvariantCulture));
        }

        /// <summary>Writes the shape as lines: kind, parameters, placement, profile points, then each boolean's operation and operand.</summary>
        internal void WriteShape(TextWriter w)
        {
            w.WriteLine(m_kind ?? "-");
            w.WriteLine(Numbers(m_parameters));
            w.WriteLine(Numbers(m_transform.ToArray()));
            List<double> profile = new List<double>();
            foreach (Point3d p in m_profile)
                profile.AddRange(p.ToArray());
            w.WriteLine(Numbers(profile));
            w.WriteLine(m_operands.Count);
            foreach (KeyValuePair<BooleanOperationType, Solid3d> op in m_operands)
            {
                w.WriteLine((int)op.Key);
                op.Value.WriteShape(w);
            }
        }

        internal static Solid3d ReadShape(TextReader r)
        {
            Solid3d s = new Solid3d();
            string kind = r.ReadLine();
            s.m_kind = kind == "-" ? null : kind;
            s.m_parameters = ReadNumbers(r.ReadLine());
            s.m_transform = new Matrix3d(ReadNumbers(r.ReadLine()));
            double[] profile = ReadNumbers(r.ReadLine());
            s.m_profile = new Point3d[profile.Length / 3];
            for (int i = 0; i < s.m_profile.Length; i++)
                s.m_profile[i] = new Point3d(profile[3 * i], profile[3 * i + 1], profile[3 * i + 2]);
            int n = int.Parse(r.ReadLine(), CultureInfo.InvariantCulture);
            for (int i = 0; i < n; i++)
            {
                BooleanOperationType op = (BooleanOperationType)int.Parse(r.ReadLine(), CultureInfo.InvariantCulture);
                s.m_operands.Add(new KeyValuePair<BooleanOperationType, Solid3d>(op, ReadShape(r)));
            }
            return s;
        }

        public override object Clone()
        {
            Solid3d copy = (Solid3d)base.Clone();
            copy.m_parameters = (double[])m_parameters.Clone();
            copy.m_profile = (Point3d[])m_profile.Clone();
            copy.m_operands = new List<KeyValuePair<BooleanOperationType, Solid3d>>();
            foreach (KeyValuePair<BooleanOperationType, Solid3d> op in m_operands)
                copy.m_operands.Add(new KeyValuePair<BooleanOperationType, Solid3d>(op.Key, (Solid3d)op.Value.Clone()));
            return copy;
        }
    }
}
