/*
 * Classifies loops; each kLoop-prefixed member is an alias of the unprefixed member with the same
 * value, zero to three.
 */
namespace Pelretec.AutoCAD.BrepModel
{
    public enum LoopType
    {
        kUnclassified = 0,
        kExterior = 1,
        kInterior = 2,
        kWinding = 3,
        kLoopUnclassified = 0,
        kLoopExterior = 1,
        kLoopInterior = 2,
        kLoopWinding = 3
    }
}
