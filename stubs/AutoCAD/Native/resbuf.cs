// Stand-in for the CAD system's native result buffer (resbuf, with its value union ads_u_val): a
// node of a list of typed values in native memory (Autodesk.AutoCAD.Runtime.NativeResultBuffers).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public unsafe struct resbuf
{
    public resbuf* rbnext;
    public short restype;
    public ads_u_val resval;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe struct ads_u_val
{
    [FieldOffset(0)] public ushort* rstring;
}
