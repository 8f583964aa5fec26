// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Surface): the base of the
// geometry library's surfaces (plane, cylinder, cone, sphere, torus), as a face of a solid's
// boundary representation gives its surface.
namespace Autodesk.AutoCAD.Geometry
{
    public abstract class Surface
    {
    }
}
