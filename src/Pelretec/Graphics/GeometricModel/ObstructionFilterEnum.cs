/*
 * Flag filter over obstruction levels; SoftOrHardObstruction is 2 | 4 = 6 and leaves out
 * NoObstructionOnly, 1.
 */
using System;

namespace Pelretec.Graphics.GeometricModel
{
    [Flags]
    public enum ObstructionFilterEnum
    {
        None = 0,
        NoObstructionOnly = 1,
        SoftObstructionOnly = 2,
        HardObstructionOnly = 4,
        SoftOrHardObstruction = SoftObstructionOnly | HardObstructionOnly,
    }
}
