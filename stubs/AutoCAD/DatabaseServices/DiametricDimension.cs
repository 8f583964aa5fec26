// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DiametricDimension):
// the diameter between a chord point and the point across the circle from it.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DiametricDimension : Dimension
    {
        Point3d m_chordPoint, m_farChordPoint;

        public DiametricDimension() { }

        public DiametricDimension(Point3d chordPoint, Point3d farChordPoint, double leaderLength, string dimensionText, ObjectId dimensionStyle)
        {
            m_chordPoint = chordPoint;
            m_farChordPoint = farChordPoint;
            LeaderLength = leaderLength;
            DimensionText = dimensionText;
            DimensionStyle = dimensionStyle;
        }

        public Point3d ChordPoint { get { return m_chordPoint; } set { m_chordPoint = value; } }
        public Point3d FarChordPoint { get { return m_farChordPoint; } set { m_farChordPoint = value; } }
        public double LeaderLength { get; set; }

        public override double Measurement { get { return m_chordPoint.DistanceTo(m_farChordPoint); } }

        /// <summary>Beyond the chord point by the leader length.</summary>
        protected override Point3d DefaultTextPosition
        {
            get { return m_chordPoint + (m_chordPoint - m_farChordPoint).GetNormal() * LeaderLength; }
        }

        /// <summary>
        /// The box here covers only the two chord points and the default text point, with no text
        /// size or arrowheads; in the CAD system the extents take in the drawn text and arrows.
        /// </summary>
        protected internal override Point3d[] GetBoundaryPoints() { return new Point3d[] { m_chordPoint, m_farChordPoint, DefaultTextPosition }; }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            m_chordPoint = m_chordPoint.TransformBy(transform);
            m_farChordPoint = m_farChordPoint.TransformBy(transform);
        }
    }
}
