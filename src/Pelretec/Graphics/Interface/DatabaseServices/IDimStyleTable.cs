namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Symbol table of dimension styles.
    /// </summary>
    public interface IDimStyleTable : ISymbolTable
    {
    }
}
