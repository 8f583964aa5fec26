// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.OpenMode).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1,
        ForNotify = 2
    }
}
