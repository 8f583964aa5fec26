// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DxfCode): the
// group codes of the extended data the code writes (DXF group codes).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DxfCode
    {
        Start = 0,
        Text = 1,
        XCoordinate = 10,
        Real = 40,
        Int16 = 70,
        Int32 = 90,
        ExtendedDataAsciiString = 1000,
        ExtendedDataRegAppName = 1001,
        ExtendedDataControlString = 1002,
        ExtendedDataLayerName = 1003,
        ExtendedDataHandle = 1005,
        ExtendedDataXCoordinate = 1010,
        ExtendedDataWorldXCoordinate = 1011,
        ExtendedDataWorldXDisp = 1012,
        ExtendedDataWorldXDir = 1013,
        ExtendedDataReal = 1040,
        ExtendedDataDist = 1041,
        ExtendedDataScale = 1042,
        ExtendedDataInteger16 = 1070,
        ExtendedDataInteger32 = 1071
    }
}
