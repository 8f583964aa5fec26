using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Cylinder solid in the database, defined by the cylinder primitive.
    /// </summary>
    public interface IDBCylinder : IGeCylinder, IDBParameterizedSolid3d
    {
    }
}
