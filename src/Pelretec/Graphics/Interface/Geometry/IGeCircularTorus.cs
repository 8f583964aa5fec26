namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    /// <summary>
    /// Used to create torus shaped solids around a centre point
    /// </summary>
    public interface IGeCircularTorus: IGeEntity
    {
        /// <summary>
        /// Axis places the ring; Radius is the ring radius and SectionRadius the tube radius.
        /// </summary>
        GeAxis3d Axis { get; set; }
        double Radius { get; set; }
        /// <summary>
        /// StartAngle and EndAngle limit the sweep to part of a turn.
        /// </summary>
        double StartAngle { get; set; }
        double EndAngle { get; set; }
        double SectionRadius { get; set; }
    }
}
