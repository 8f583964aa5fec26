// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.BooleanOperationType).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum BooleanOperationType
    {
        BoolUnite = 0,
        BoolIntersect = 1,
        BoolSubtract = 2
    }
}
