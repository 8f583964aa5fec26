/*
 * A snout primitive placed by a coordinate system, with a height, a bottom radius, a top radius
 * and a center offset.
 */
namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;
  
    public interface IGeSnout : IGeEntity
    {
        GeGeneralCoordinateSystem3d Position { get; set; }
        double Height { get; set; }
        double CenterOffset { get; set; }
        double BottomRadius { get; set; }
        double TopRadius { get; set; }
    }
}
