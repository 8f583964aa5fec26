// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.LineSpacingStyle): how multiline text lines are spaced.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum LineSpacingStyle
    {
        AtLeast = 1,
        Exactly = 2
    }
}
