using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Straight line entity between StartPoint and EndPoint.
    /// </summary>
    public interface IDBLine : IDBCurve
    {
        void Set(GePoint3d startPnt, GePoint3d endPnt);
        /// <summary>
        /// The end point is loc + dir.
        /// </summary>
        void Set(GePoint3d loc, GeVector3d dir);
    }
}
