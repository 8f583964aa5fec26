namespace Pelretec.Graphics.Interface.GraphicsInterface
{
    using Pelretec.Graphics.Interface.DatabaseServices;
    using Pelretec.Graphics.Interface.Runtime;

    /// <summary>
    /// Edge visibility and color modifiers for drawn objects
    /// </summary>
    public interface IEdgeData: IRXObject
    {
        /// <summary>
        /// Each array holds per-edge overrides, one entry per edge.
        /// </summary>
        short[] Colors { get; set; }
        IObjectId[] Layers { get; set; }
        IObjectId[] LineTypes { get; set; }
        IEntityColor[] TrueColors { get; set; }
        byte[] Visibility { get; set; }
    }
}
