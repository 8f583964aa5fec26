/*
 * A dish primitive set about an axis, with a radius, a height and an IsEllipse flag.
 */
namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface IGeDish: IGeEntity
    {
        GeAxis3d Axis { get; set; }
        double Radius { get; set; }
        double Height { get; set; }
        bool IsEllipse { get; set; }
    }
}
