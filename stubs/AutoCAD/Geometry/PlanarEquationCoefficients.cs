// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.PlanarEquationCoefficients):
// a, b, c, d of the plane a*x + b*y + c*z + d = 0.
namespace Autodesk.AutoCAD.Geometry
{
    public struct PlanarEquationCoefficients
    {
        double m_a, m_b, m_c, m_d;

        public PlanarEquationCoefficients(double a, double b, double c, double d)
        {
            m_a = a; m_b = b; m_c = c; m_d = d;
        }

        public double A { get { return m_a; } }
        public double B { get { return m_b; } }
        public double C { get { return m_c; } }
        public double D { get { return m_d; } }
    }
}
