/*
 * Lists four 2D element shape options; kDefault has value zero.
 */
namespace Pelretec.AutoCAD.BrepModel
{
    public enum Element2dShape
    {
        kDefault,
        kAllPolygons,
        kAllQuadrilaterals,
        kAllTriangles
    }
}
