/*
 * Selects the first or second dimension arrow, numbered 0 and 1.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public enum DimArrowFlag
    {
        FirstArrow,
        SecondArrow,
    }
}
