namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Symbol table of block table records (blocks).
    /// </summary>
    public interface IBlockTable : ISymbolTable
    {
    }
}
