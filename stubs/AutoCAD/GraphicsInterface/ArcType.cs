// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.ArcType): how an arc is closed when it is drawn.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum ArcType
    {
        ArcSimple = 0,
        ArcSector = 1,
        ArcChord = 2
    }
}
