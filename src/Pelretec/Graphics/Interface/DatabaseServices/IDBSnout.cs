using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Snout solid in the database, defined by the snout primitive.
    /// </summary>
    public interface IDBSnout : IGeSnout, IDBParameterizedSolid3d
    {
    }
}
