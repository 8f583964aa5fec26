// Stand-in for the CAD system's native class AcBrComplexShellTraverser (its boundary-representation library (AcBr)): managed code only holds
// pointers to it, so it is an opaque type; the object behind a pointer is a stand-in object
// (Autodesk.AutoCAD.Runtime.NativeObjects).
public struct AcBrComplexShellTraverser
{
}
