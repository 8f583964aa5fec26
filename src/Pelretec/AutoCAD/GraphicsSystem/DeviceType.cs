namespace Pelretec.AutoCAD.GraphicsSystem
{
    /// <summary>
    /// The kind of graphics device a Device is made for (its constructor takes one).
    /// </summary>
    public enum DeviceType
    {
    }
}
