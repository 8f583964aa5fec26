namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Symbol table of viewports.
    /// </summary>
    public interface IViewportTable : ISymbolTable
    {
    }
}
