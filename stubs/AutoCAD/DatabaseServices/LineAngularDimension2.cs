// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.LineAngularDimension2):
// the angle between two lines, its arc through a point.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LineAngularDimension2 : Dimension
    {
        Point3d m_xLine1Start, m_xLine1End, m_xLine2Start, m_xLine2End, m_arcPoint;

        public LineAngularDimension2() { }

        public LineAngularDimension2(Point3d line1Start, Point3d line1End, Point3d line2Start, Point3d line2End, Point3d arcPoint, string dimensionText, ObjectId dimensionStyle)
        {
            m_xLine1Start = line1Start;
            m_xLine1End = line1End;
            m_xLine2Start = line2Start;
            m_xLine2End = line2End;
            m_arcPoint = arcPoint;
            DimensionText = dimensionText;
            DimensionStyle = dimensionStyle;
        }

        public Point3d XLine1Start { get { return m_xLine1Start; } set { m_xLine1Start = value; } }
        public Point3d XLine1End { get { return m_xLine1End; } set { m_xLine1End = value; } }
        public Point3d XLine2Start { get { return m_xLine2Start; } set { m_xLine2Start = value; } }
        public Point3d XLine2End { get { return m_xLine2End; } set { m_xLine2End = value; } }
        public Point3d ArcPoint { get { return m_arcPoint; } set { m_arcPoint = value; } }

        protected override bool MeasuresAngle { get { return true; } }

        /// <summary>
        /// The angle between the two line directions is always taken from 0 to π and the arc point
        /// is not consulted, whereas the real class uses the arc point to choose which of the
        /// angles between the lines is dimensioned.
        /// </summary>
        public override double Measurement { get { return (m_xLine1End - m_xLine1Start).GetAngleTo(m_xLine2End - m_xLine2Start); } }

        protected override Point3d DefaultTextPosition { get { return m_arcPoint; } }

        protected internal override Point3d[] GetBoundaryPoints() { return new Point3d[] { m_xLine1Start, m_xLine1End, m_xLine2Start, m_xLine2End, m_arcPoint }; }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            m_xLine1Start = m_xLine1Start.TransformBy(transform);
            m_xLine1End = m_xLine1End.TransformBy(transform);
            m_xLine2Start = m_xLine2Start.TransformBy(transform);
            m_xLine2End = m_xLine2End.TransformBy(transform);
            m_arcPoint = m_arcPoint.TransformBy(transform);
        }
    }
}
