// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.WorldDraw): the context a drawable draws itself in, the same in every view.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class WorldDraw
    {
        readonly Geometry m_geometry = new Geometry();
        readonly SubEntityTraits m_traits = new SubEntityTraits();

        internal WorldDraw() { }

        public Geometry Geometry { get { return m_geometry; } }
        public SubEntityTraits SubEntityTraits { get { return m_traits; } }
        public bool RegenAbort { get { return false; } }
        public bool IsDragging { get { return false; } }
    }
}
