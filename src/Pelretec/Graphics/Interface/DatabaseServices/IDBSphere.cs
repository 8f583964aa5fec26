using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Sphere solid in the database, defined by the sphere primitive.
    /// </summary>
    public interface IDBSphere : IGeSphere, IDBParameterizedSolid3d
    {
    }
}
