namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Symbol table of views.
    /// </summary>
    public interface IViewTable : ISymbolTable
    {
    }
}
