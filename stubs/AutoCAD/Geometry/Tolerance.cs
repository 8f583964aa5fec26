// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Tolerance): the
// distances below which points and vectors count as equal.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Tolerance
    {
        double m_equalPoint, m_equalVector;

        public Tolerance(double equalVector, double equalPoint)
        {
            m_equalVector = equalVector;
            m_equalPoint = equalPoint;
        }

        public static Tolerance Global { get { return new Tolerance(1e-12, 1e-10); } }
        public double EqualPoint { get { return m_equalPoint; } }
        public double EqualVector { get { return m_equalVector; } }
    }
}
