using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Box solid in the database, sized by the box primitive's lengths.
    /// </summary>
    public interface IDBBox : IGeBox, IDBParameterizedSolid3d
    {
    }
}
