// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.Glyph): the marker
// an object snap mode shows at the snapped point.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class Glyph : Drawable
    {
        protected Glyph() { }

        public abstract void SetLocation(Point3d point);

        protected abstract void SubViewportDraw(ViewportDraw vd);
    }
}
