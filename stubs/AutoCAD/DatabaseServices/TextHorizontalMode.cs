// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.TextHorizontalMode): how a text lines up horizontally.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum TextHorizontalMode
    {
        TextLeft = 0,
        TextCenter = 1,
        TextRight = 2,
        TextAlign = 3,
        TextMid = 4,
        TextFit = 5
    }
}
