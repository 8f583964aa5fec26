/*
 * Text attachment positions; NotSet is 0 and the default, then TopLeft 1 through TopMid 24 in
 * declaration order.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public enum AttachmentPoint
    {
        NotSet,

        /// <summary>
        /// Nine grid positions run from 1 to 9, top to bottom and left to right, before the Base,
        /// Align, Fit and Mid variants.
        /// </summary>
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        BaseLeft,
        BaseCenter,
        BaseRight,
        BaseAlign,
        BottomAlign,
        MiddleAlign,
        TopAlign,
        BaseFit,
        BottomFit,
        MiddleFit,
        TopFit,
        BaseMid,
        BottomMid,
        MiddleMid,
        TopMid,
    }
}
