using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Cone solid in the database, defined by the cone primitive.
    /// </summary>
    public interface IDBCone : IGeCone, IDBParameterizedSolid3d
    {
    }
}
