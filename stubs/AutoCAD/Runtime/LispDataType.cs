// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.LispDataType): the type codes
// of result buffer values (the native RTxxx codes).
namespace Autodesk.AutoCAD.Runtime
{
    public enum LispDataType
    {
        Int16 = 5003
    }
}
