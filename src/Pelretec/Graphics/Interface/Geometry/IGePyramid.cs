/*
 * A pyramid primitive placed by a coordinate system, with separate bottom and top X and Y sizes, a
 * height, and X and Y offsets.
 */
namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface IGePyramid: IGeEntity
    {
        GeGeneralCoordinateSystem3d Position { get; set; }
        double Height { get; set; }
        double TopX { get; set; }
        double TopY { get; set; }
        double BottomX { get; set; }
        double BottomY { get; set; }
        double OffsetX { get; set; }
        double OffsetY { get; set; }
    }
}
