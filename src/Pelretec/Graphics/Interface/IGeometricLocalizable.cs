/*
 * Anything exposing a read-only Ecs of type GeGeneralCoordinateSystem3d.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface
{
    public interface IGeometricLocalizable
    {
        GeGeneralCoordinateSystem3d Ecs { get; }
    }
}
