using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Cylinder with sloped ends in the database, defined by the primitive's slopes.
    /// </summary>
    public interface IDBSlopeEndCylinder : IGeSlopeEndCylinder, IDBParameterizedSolid3d
    {
    }
}
