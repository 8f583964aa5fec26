namespace Pelretec.Graphics.Interface.GraphicsInterface
{
    /// <summary>
    /// Defines the scheme to determine entity color value
    /// </summary>
    public enum ColorMethod
    {
        /// <summary>
        /// Values run in sequence from 0xc0 to 0xc8.
        /// </summary>
        ByLayer = 0xc0,
        ByBlock= 0xc1,
        ByColor= 0xc2,
        ByAci= 0xc3,
        ByPen= 0xc4,
        Foreground = 0xc5,
        LayerOff = 0xc6,
        LayerFrozen= 0xc7,
        None = 0xc8
    }
}
