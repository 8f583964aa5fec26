// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.CursorType): the cursor
// a jig shows.
namespace Autodesk.AutoCAD.EditorInput
{
    public enum CursorType
    {
        NoSpecialCursor = -1,
        Crosshair = 0,
        RectangularCursor = 1,
        RubberBand = 2,
        NotRotated = 3,
        TargetBox = 4
    }
}
