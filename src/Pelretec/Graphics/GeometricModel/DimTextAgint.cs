namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// How a dimension text lines up: always along the dimension line, or by the ISO rule (along
    /// the line inside the extension lines, horizontal outside them).
    /// </summary>
    public enum DimTextAgint
    {
        ALIGNED,
        ISO
    }
}
