/*
 * Describes one layer entry in a symbol table. It holds the layer's display state (frozen, locked,
 * off, plottable), its color, linetype, line weight, plot style and transparency, plus a
 * description. The color appears twice: as a settable Color and as a read-only IEntityColor.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.Interface.GraphicsInterface;

    public interface ILayerTableRecord : ISymbolTableRecord
    {
        #region Properties

        Color Color { get; set; }
        string Description { get; set; }
        IEntityColor EntityColor { get; }
        bool IsFrozen { get; set; }
        bool IsLocked { get; set; }
        bool IsOff { get; set; }
        bool IsPlottable { get; set; }
        bool IsUsed { get; }
        IObjectId LinetypeObjectId { get; set; }
        LineWeight LineWeight { get; set; }
        string PlotStyleName { get; set; }
        IObjectId PlotStyleNameId { get; set; }
        double Transparency { get; set; }
        bool ViewportVisibilityDefault { get; set; }

        #endregion
    }
}
