// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Point3AngularDimension):
// the angle at a center between two points, its arc through a third.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Point3AngularDimension : Dimension
    {
        Point3d m_centerPoint, m_xLine1Point, m_xLine2Point, m_arcPoint;

        public Point3AngularDimension() { }

        public Point3AngularDimension(Point3d centerPoint, Point3d xLine1Point, Point3d xLine2Point, Point3d arcPoint, string dimensionText, ObjectId dimensionStyle)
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

        protected override bool MeasuresAngle { get { return true; } }

        /// <summary>
        /// The angle is always from 0 to π and the arc point is not consulted, whereas the real
        /// class uses the arc point to choose between the angle and its complement to a full turn.
        /// </summary>
        public override double Measurement { get { return (m_xLine1Point - m_centerPoint).GetAngleTo(m_xLine2Point - m_centerPoint); } }

        protected override Point3d DefaultTextPosition { get { return m_arcPoint; } }

        protected internal override Point3d[] GetBoundaryPoints() { return new Point3d[] { m_centerPoint, m_xLine1Point, m_xLine2Point, m_arcPoint }; }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            m_centerPoint = m_centerPoint.TransformBy(transform);
            m_xLine1Point = m_xLine1Point.TransformBy(transform);
            m_xLine2Point = m_xLine2Point.TransformBy(transform);
            m_arcPoint = m_arcPoint.TransformBy(transform);
        }
    }
}
