using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Pyramid solid in the database, defined by the pyramid primitive.
    /// </summary>
    public interface IDBPyramid : IGePyramid, IDBParameterizedSolid3d
    {
    }
}
