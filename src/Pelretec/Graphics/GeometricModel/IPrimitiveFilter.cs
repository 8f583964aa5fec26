/*
 * Predicate contract that decides whether a GmEntity passes a filter;
 * IDraw.GetGraphicRepresentation takes one as its argument.
 */
using Pelretec.Graphics.Interface;

namespace Pelretec.Graphics.GeometricModel
{
    public interface IPrimitiveFilter
    {
        bool IsMatchedBy(GmEntity aGmEntity);
    }
}
