namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    /// <summary>
    /// Used to create spheres centered on a point
    /// </summary>
    public interface IGeSphere: IGeEntity
    {
        // Provides center and radius
        GePoint3d Center { get; set; }
        /// <summary>
        /// Sphere primitive sized by Radius around Center.
        /// </summary>
        double Radius { get; set; }
    }
}
