// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.ExternalBoundedSurface):
// the surface of a face of a solid's boundary representation, which the solid modeller bounds by
// the face's loops; BaseSurface is the unbounded surface it lies on.
namespace Autodesk.AutoCAD.Geometry
{
    public class ExternalBoundedSurface : Surface
    {
        readonly Surface m_base;

        public ExternalBoundedSurface(Surface baseSurface)
        {
            m_base = baseSurface;
        }

        public Surface BaseSurface { get { return m_base; } }
    }
}
