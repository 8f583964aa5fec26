// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.TextVerticalMode): how a text lines up vertically.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum TextVerticalMode
    {
        TextBase = 0,
        TextBottom = 1,
        TextVerticalMid = 2,
        TextTop = 3
    }
}
