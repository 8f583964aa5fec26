namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// What moves outside the extension lines first when text and arrows do not fit; the value is
    /// the drawing's DIMATFIT setting.
    /// </summary>
    public enum DimStyleTextAndArrow
    {
        FirstTextThenArrow = 2
    }
}
