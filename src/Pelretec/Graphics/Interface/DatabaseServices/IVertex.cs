namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Vertex entity of a polyline.
    /// </summary>
    public interface IVertex : IEntity
    {
    }
}
