namespace Pelretec.Graphics.Interface.GraphicsInterface
{
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.Interface.DatabaseServices;
    using Pelretec.Graphics.Interface.Runtime;

    /// <summary>
    /// Face visibility, color, layer and normal overrides for drawn objects
    /// </summary>
    public interface IFaceData: IRXObject
    {
        /// <summary>
        /// Each array holds per-face overrides, one entry per face.
        /// </summary>
        short[] Colors { get; set; }
        IObjectId[] Layers { get; set; }
        GeVector3d[] NormalVectors { get; set; }
        IEntityColor[] TrueColors { get; set; }
        byte[] Visibility { get; set; }
    }
}
