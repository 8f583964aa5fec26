namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Registered application name; extended data is stored under such a name.
    /// </summary>
    public interface IRegAppTableRecord : ISymbolTableRecord
    {
    }
}
