// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.Drawable): something that can be drawn.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public interface Drawable
    {
    }
}
