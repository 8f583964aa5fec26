// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.OrientationType): which way a shell's faces turn.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum OrientationType
    {
        Clockwise = -1,
        NoOrientation = 0,
        CounterClockwise = 1
    }
}
