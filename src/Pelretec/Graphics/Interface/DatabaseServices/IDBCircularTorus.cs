using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Circular torus solid in the database, defined by the torus primitive.
    /// </summary>
    public interface IDBCircularTorus : IGeCircularTorus, IDBParameterizedSolid3d
    {
    }
}
