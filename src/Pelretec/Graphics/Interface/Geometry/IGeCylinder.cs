namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    /// <summary>
    /// Used to create cylinder shaped solids around a centre point
    /// </summary>
    public interface IGeCylinder: IGeEntity
    {
        /// <summary>
        /// Cylinder primitive placed along Axis.
        /// </summary>
        GeAxis3d Axis { get; set; }
        double Radius { get; set; }
        double Height { get; set; }
    }
}
