/*
 * A box primitive sized by its X, Y and Z lengths and placed by a settable coordinate system.
 */
namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface IGeBox: IGeEntity
    {
        GeGeneralCoordinateSystem3d Position { get; set; }
        double XLength { get; set; }
        double YLength { get; set; }
        double ZLength { get; set; }
    }
}
