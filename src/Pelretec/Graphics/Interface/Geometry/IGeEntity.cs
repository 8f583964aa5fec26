namespace Pelretec.Graphics.Interface.Geometry
{
    using Pelretec.Graphics.GeometricProcessor;

    /// <summary>
    /// Interface for all geometry solids
    /// </summary>
    public interface IGeEntity
    {
        // Gets coordinate system of the geometry entity
        GeGeneralCoordinateSystem3d Ecs { get; }

        // Tranforms the co-ordinates of the geometry entity
        void Transform(GeTransformation3d trsf);
    }
}
