// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ArcDimension): the
// length of an arc about a center from one extension line point to the other.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ArcDimension : Dimension
    {
        Point3d m_centerPoint, m_xLine1Point, m_xLine2Point, m_arcPoint, m_leader1Point, m_leader2Point;

        public ArcDimension() { }

        public ArcDimension(Point3d centerPoint, Point3d xLine1Point, Point3d xLine2Point, Point3d arcPoint, string dimensionText, ObjectId dimensionStyle)
        {
            m_centerPoint = centerPoint;
            m_xLine1Point = xLine1Point;
            m_xLine2Point = xLine2Point;
            m_arcPoint = arcPoint;
            DimensionText = dimensionText;
            DimensionStyle = dimensionStyle;
        }

        public Point3d CenterPoint { get { return m_centerPoint; } set { m_centerPoint = value; } }
        public Point3d XLine1Point { get { return m_xLine1Point; } set { m_xLine1Point = value; } }
        public Point3d XLine2Point { get { return m_xLine2Point; } set { m_xLine2Point = value; } }
        public Point3d ArcPoint { get { return m_arcPoint; } set { m_arcPoint = value; } }
        public Point3d Leader1Point { get { return m_leader1Point; } set { m_leader1Point = value; } }
        public Point3d Leader2Point { get { return m_leader2Point; } set { m_leader2Point = value; } }
        public double ArcStartParam { get; set; }
        public double ArcEndParam { get; set; }
        public int ArcSymbolType { get; set; }
        public bool HasLeader { get; set; }
        public bool IsPartial { get; set; }

        /// <summary>The arc's length: its radius (center to the first point) times its angle.</summary>
        public override double Measurement
        {
            get { return m_centerPoint.DistanceTo(m_xLine1Point) * (m_xLine1Point - m_centerPoint).GetAngleTo(m_xLine2Point - m_centerPoint); }
        }

        protected override Point3d DefaultTextPosition { get { return m_arcPoint; } }

        protected internal override Point3d[] GetBoundaryPoints() { return new Point3d[] { m_xLine1Point, m_xLine2Point, m_arcPoint }; }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            m_centerPoint = m_centerPoint.TransformBy(transform);
            m_xLine1Point = m_xLine1Point.TransformBy(transform);
            m_xLine2Point = m_xLine2Point.TransformBy(transform);
            m_arcPoint = m_arcPoint.TransformBy(transform);
            m_leader1Point = m_leader1Point.TransformBy(transform);
            m_leader2Point = m_leader2Point.TransformBy(transform);
        }
    }
}
