namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Symbol table of user coordinate systems.
    /// </summary>
    public interface IUcsTable : ISymbolTable
    {
    }
}
