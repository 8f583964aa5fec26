/*
 * A cylinder primitive placed by a coordinate system, with a radius, a height, and separate X and
 * Y slopes at its top and bottom ends.
 */
namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface IGeSlopeEndCylinder: IGeEntity
    {
        GeGeneralCoordinateSystem3d Position { get; set; }
        double Radius { get; set; }
        double Height { get; set; }
        double TopXSlope { get; set; }
        double TopYSlope { get; set; }
        double BottomXSlope { get; set; }
        double BottomYSlope { get; set; }
    }
}
