// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsSystem.Model): a set of
// drawables a view shows.
namespace Autodesk.AutoCAD.GraphicsSystem
{
    public class Model
    {
        public Model() { }
    }
}
