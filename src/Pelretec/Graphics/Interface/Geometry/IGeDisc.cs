namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    /// <summary>
    /// Used to create disc shaped solids.
    /// </summary>
    public interface IGeDisc: IGeEntity
    {
        /// <summary>
        /// Disc primitive; Axis gives its centre and orientation.
        /// </summary>
        GeAxis3d Axis { get; set; }
        double Radius { get; set; }
    }
}
