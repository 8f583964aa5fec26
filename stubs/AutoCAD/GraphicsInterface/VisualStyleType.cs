// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.VisualStyleType):
// the visual styles a graphics-system view can be drawn in.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum VisualStyleType
    {
        Flat,
        FlatWithEdges,
        Gouraud,
        GouraudWithEdges,
        Wireframe2D,
        Wireframe3D,
        Hidden,
        Basic,
        Realistic,
        Conceptual,
        Custom
    }
}
