using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Dish solid in the database, defined by the dish primitive.
    /// </summary>
    public interface IDBDish : IGeDish, IDBParameterizedSolid3d
    {
    }
}
