using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Rectangular torus solid in the database, defined by the torus primitive.
    /// </summary>
    public interface IDBRectangularTorus : IGeRectangularTorus, IDBParameterizedSolid3d
    {
    }
}
