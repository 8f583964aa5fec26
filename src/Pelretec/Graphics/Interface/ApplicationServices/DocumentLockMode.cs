/*
 * Document lock modes with non-consecutive values; ProtectedAutoWrite, 20, shares bit 4 with
 * Write.
 */
namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public enum DocumentLockMode
    {
        None = 0,
        AutoWrite = 1,
        NotLocked = 2,
        Write = 4,
        ProtectedAutoWrite = 20,
        Read = 32,
        ExclusiveWrite = 64
    }
}
