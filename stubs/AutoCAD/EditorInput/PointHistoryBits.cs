// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PointHistoryBits): how an input point came about.
namespace Autodesk.AutoCAD.EditorInput
{
    [System.Flags]
    public enum PointHistoryBits
    {
        Gripped = 1,
        CartSnapped = 2,
        OrthoOn = 4,
        FromKeyboard = 8,
        PickAborted = 16,
        XPending = 32,
        YPending = 64,
        ZPending = 128,
        Osnapped = 256,
        PolarAngle = 512,
        NotInteractive = 1024,
        NotDigitizer = 2048,
        Aligned = 8192
    }
}
