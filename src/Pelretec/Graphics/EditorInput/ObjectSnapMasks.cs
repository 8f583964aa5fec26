using System;

namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// Object snap modes, a bit mask. The low bits are the CAD system's own snap modes as its
    /// OSMODE variable holds them; ops_PPOINT is the key point snap of the model, a bit above them.
    /// </summary>
    [Flags]
    public enum ObjectSnapMasks
    {
        ops_PPOINT = 0x10000
    }
}
