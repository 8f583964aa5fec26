/*
 * Factory for graphics-interface colors and for vertex, edge and face data objects.
 */
namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public interface IGiObjectFactory
    {
        GraphicsInterface.IEntityColor CreateEntityColor(GraphicsInterface.ColorMethod value);        
        /// <summary>
        /// Colors come from a color method, a packed int, a method plus a short index, or three
        /// byte channels each 0 to 255.
        /// </summary>
        GraphicsInterface.IEntityColor CreateEntityColor(int trueColor);
        GraphicsInterface.IEntityColor CreateEntityColor(GraphicsInterface.ColorMethod value, short index);
        GraphicsInterface.IEntityColor CreateEntityColor(byte red, byte green, byte blue);
        GraphicsInterface.IVertexData CreateVertexData();
        GraphicsInterface.IEdgeData CreateEdgeData();
        GraphicsInterface.IFaceData CreateFaceData();
    }
}
