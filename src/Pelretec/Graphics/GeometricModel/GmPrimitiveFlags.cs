/*
 * Bit flags for primitives: five single-bit values from 1 to 16 that combine with bitwise OR, and
 * None as 0.
 */
using System;

namespace Pelretec.Graphics.GeometricModel
{
    [Flags]
    public enum GmPrimitiveFlags
    {
        None = 0,
        CenterLine = 1 << 0,
        Solid = 1 << 1,
        Obstruction = 1 << 2,
        HardObstruction = 1 << 3,
        Positive = 1 << 4
    }
}
