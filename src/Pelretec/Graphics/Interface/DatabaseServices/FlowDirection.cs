/*
 * Flow directions with implicit values 0 to 5, matching the explicit numbers of the GeometricModel
 * FlowDirection.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public enum FlowDirection
    {
        NotSet,
        LefToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop,
        ByStyle,
    }
}
