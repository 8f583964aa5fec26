/*
 * Flag selection of representations; CenterLineOrSolid is 1 | 2 = 3, covering both single modes.
 */
using System;

namespace Pelretec.Graphics.GeometricModel
{
    [Flags]
    public enum RepresentationMode
    {
        None = 0,
        CenterLineOnly = 1 << 0,
        SolidOnly = 1 << 1,
        CenterLineOrSolid = CenterLineOnly | SolidOnly
    }
}
