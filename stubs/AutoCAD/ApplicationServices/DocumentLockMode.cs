// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentLockMode): how a document is locked.
namespace Autodesk.AutoCAD.ApplicationServices
{
    [System.Flags]
    public enum DocumentLockMode
    {
        NotLocked = 0,
        AutoWrite = 1,
        NotLockedAutoWrite = 2,
        Write = 4,
        ProtectedAutoWrite = 20,
        Read = 32,
        ExclusiveWrite = 64
    }
}
