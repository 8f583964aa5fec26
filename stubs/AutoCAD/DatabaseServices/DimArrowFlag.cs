// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DimArrowFlag).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DimArrowFlag
    {
        FirstArrow = 0,
        SecondArrow = 1
    }
}
