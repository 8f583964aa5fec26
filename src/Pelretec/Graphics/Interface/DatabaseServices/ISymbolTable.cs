/*
 * A table of records. Adding a record yields its ID, and lookup works either by ID or by string
 * key.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using System.Collections.Generic;
    using System.Collections;

    /// <summary>
    /// CADD Symbol Table
    /// </summary>
    public interface ISymbolTable: IDBObject, IEnumerable
    {
        IObjectId Add(ISymbolTableRecord value);
        bool Has(IObjectId id);
        bool Has(string key);

        IObjectId this[string key] { get; }
    }
}
