namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    /// <summary>
    ///  Used to create cone shaped solids around a pointer
    /// </summary>
    public interface IGeCone: IGeEntity
    {
        /// <summary>
        /// Cone primitive placed along Axis.
        /// </summary>
        GeAxis3d Axis { get; set; }
        double Radius { get; set; }
        double Height { get; set; }
    }
}
