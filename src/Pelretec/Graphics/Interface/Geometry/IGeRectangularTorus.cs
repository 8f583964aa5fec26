/*
 * A torus primitive swept about an axis between a start angle and an end angle, with a rectangular
 * section of given width and height.
 */
namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface IGeRectangularTorus: IGeEntity
    {
        GeAxis3d Axis { get; set; }
        double Radius { get; set; }
        double StartAngle { get; set; }
        double EndAngle { get; set; }
        double SectionWidth { get; set; }
        double SectionHeight { get; set; }
    }
}
