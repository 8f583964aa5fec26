/*
 * A polyline vertex with a settable position and a read-only type.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface IPolylineVertex3d : IVertex
    {
        GePoint3d Position { get; set; }
        Vertex3dType VertexType { get; }
    }
}
