/*
 * Seven relation results, from kUnknown at zero through kIntersect at six.
 */
namespace Pelretec.AutoCAD.BrepModel
{
    public enum Relation
    {
        kUnknown,
        kOutside,
        kInside,
        kBoundary,
        kCoincident,
        kTangent,
        kIntersect
    }
}
