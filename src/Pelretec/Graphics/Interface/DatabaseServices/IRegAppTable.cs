namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Symbol table of registered applications.
    /// </summary>
    public interface IRegAppTable : ISymbolTable
    {
    }
}
