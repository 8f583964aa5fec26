/*
 * Flag filter for positive and negative primitives; PositiveOrNegative is 1 | 2 = 3, covering both
 * single flags.
 */
using System;

namespace Pelretec.Graphics.GeometricModel
{
    [Flags]
    public enum PositiveNegativeFilterEnum
    {
        None = 0x0,
        PositiveOnly = 1 << 0,
        NegativeOnly = 1 << 1,
        PositiveOrNegative = PositiveOnly | NegativeOnly
    }
}
