/*
 * Transformable object that also reports its extents as a GeExtents3d.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface
{
    public interface IGeometricOccupying : ITransformable
    {
        GeExtents3d GeomExtents { get; }
    }
}
