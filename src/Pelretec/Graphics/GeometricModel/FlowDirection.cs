/*
 * Flow direction codes with explicit values 0 to 5; the DatabaseServices FlowDirection enum
 * declares the same names in the same order.
 */
namespace Pelretec.Graphics.GeometricModel
{
    public enum FlowDirection
    {
        NotSet = 0,
        LefToRight = 1,
        RightToLeft = 2,
        TopToBottom = 3,
        BottomToTop = 4,
        ByStyle = 5
    }
}
