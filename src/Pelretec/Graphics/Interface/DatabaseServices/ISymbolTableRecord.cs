/*
 * A named symbol-table entry with read-only dependency and resolution flags.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
  public interface ISymbolTableRecord : IDBObject
  {
      bool IsDependent { get; }
      bool IsResolved { get; }
      string Name { get; set; } 
  }
}
