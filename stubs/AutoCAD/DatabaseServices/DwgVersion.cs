// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DwgVersion): the
// drawing file format to save in.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DwgVersion
    {
        AC1015 = 23,
        AC1021 = 27,
        AC1024 = 29,
        Current = 29
    }
}
