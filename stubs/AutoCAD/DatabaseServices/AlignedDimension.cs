// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.AlignedDimension):
// the distance between two points, its dimension line through a third.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AlignedDimension : Dimension
    {
        Point3d m_xLine1Point, m_xLine2Point, m_dimLinePoint;

        public AlignedDimension() { }

        public AlignedDimension(Point3d xLine1Point, Point3d xLine2Point, Point3d dimensionLinePoint, string dimensionText, ObjectId dimensionStyle)
        {
            m_xLine1Point = xLine1Point;
            m_xLine2Point = xLine2Point;
            m_dimLinePoint = dimensionLinePoint;
            DimensionText = dimensionText;
            DimensionStyle = dimensionStyle;
        }

        public Point3d XLine1Point { get { return m_xLine1Point; } set { m_xLine1Point = value; } }
        public Point3d XLine2Point { get { return m_xLine2Point; } set { m_xLine2Point = value; } }
        public Point3d DimLinePoint { get { return m_dimLinePoint; } set { m_dimLinePoint = value; } }
        public double Oblique { get; set; }

        public override double Measurement { get { return m_xLine1Point.DistanceTo(m_xLine2Point); } }

        /// <summary>Above the middle of the dimension line.</summary>
        protected override Point3d DefaultTextPosition
        {
            get
            {
                Vector3d along = m_xLine2Point - m_xLine1Point;
                Vector3d off = m_dimLinePoint - m_xLine1Point;
                Vector3d perp = along.IsZeroLength() ? off : off - along.GetNormal() * off.DotProduct(along.GetNormal());
                return m_xLine1Point + along / 2 + perp;
            }
        }

        protected internal override Point3d[] GetBoundaryPoints() { return new Point3d[] { m_xLine1Point, m_xLine2Point, m_dimLinePoint, DefaultTextPosition }; }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            m_xLine1Point = m_xLine1Point.TransformBy(transform);
            m_xLine2Point = m_xLine2Point.TransformBy(transform);
            m_dimLinePoint = m_dimLinePoint.TransformBy(transform);
        }
    }
}
