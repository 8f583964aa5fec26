// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.FlowDirection): which way multiline text flows.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum FlowDirection
    {
        LeftToRight = 1,
        RightToLeft = 2,
        TopToBottom = 3,
        BottomToTop = 4,
        ByStyle = 5
    }
}
