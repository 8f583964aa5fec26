// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.ErrorStatus): the error
// codes the stand-in's exceptions carry.
namespace Autodesk.AutoCAD.Runtime
{
    public enum ErrorStatus
    {
        OK = 0,
        InvalidInput = 3,
        KeyNotFound = 52,
        DuplicateKey = 53,
        NullObjectId = 62,
        WasErased = 78,
        NotOpenForWrite = 80,
        FileNotFound = 90,
        InvalidIndex = 104,
        NotApplicable = 106,
        DuplicateRecordName = 149,
        WrongObjectType = 3005
    }
}
