// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.OrientationType): which way a shell's faces turn.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum OrientationType
    {
        Clockwise = 0,
        CounterClockwise = 1,
        NoOrientation = 2
    }
}
