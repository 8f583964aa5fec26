/*
 * Defines the two sizing modes, fixed or fitting, for layout height and width.
 */
namespace Pelretec.Draft.Layout
{
    using Pelretec.Draft.DraftCommon;
    
    public enum MeasureHeight
    {
        FixedHeight,
        FittingHeight
    }

    public enum MeasureWidth
    {
        FixedWidth,
        FittingWidth
    }

}
