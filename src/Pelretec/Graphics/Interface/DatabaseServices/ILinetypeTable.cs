namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Symbol table of linetypes.
    /// </summary>
    public interface ILinetypeTable : ISymbolTable
    {
    }
}
