namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// Vertical place of a dimension text; the value is the drawing's DIMTAD setting.
    /// </summary>
    public enum DimTextStyle
    {
        INLINE = 0,
        ABOVE = 1
    }
}
