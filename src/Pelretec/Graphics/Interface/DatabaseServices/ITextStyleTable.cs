namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Symbol table of text styles.
    /// </summary>
    public interface ITextStyleTable : ISymbolTable
    {
    }
}
