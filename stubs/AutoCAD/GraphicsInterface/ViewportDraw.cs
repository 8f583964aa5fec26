// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.ViewportDraw): the context a drawable draws itself in for one viewport.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class ViewportDraw
    {
        readonly Geometry m_geometry = new Geometry();
        readonly SubEntityTraits m_traits = new SubEntityTraits();
        readonly Viewport m_viewport = new Viewport();

        internal ViewportDraw() { }

        public Geometry Geometry { get { return m_geometry; } }
        public SubEntityTraits SubEntityTraits { get { return m_traits; } }
        public Viewport Viewport { get { return m_viewport; } }
        public bool RegenAbort { get { return false; } }
    }
}
