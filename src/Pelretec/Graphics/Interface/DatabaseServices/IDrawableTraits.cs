/*
 * Display traits named in the base list of every interface that also names IEntity. They cover
 * color, linetype scale, line weight, and layer and linetype, each given both as an IObjectId and
 * as a name string.
 */
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDrawableTraits
    {
        // Properties
        Color Color { get; set; }
        IObjectId LayerId { get; set; }
        IObjectId LineTypeId { get; set; }
        double LineTypeScale { get; set; }
        LineWeight LineWeight { get; set; }
        string Layer { get; set; }
        string Linetype { get; set; }
    }
}
