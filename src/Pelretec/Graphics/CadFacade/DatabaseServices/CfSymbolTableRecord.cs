/*
 * Base for facade objects that wrap symbol table records. Each property opens a CfDBObjectAccessor
 * on this object for the length of one read or write and reaches the record through
 * WrappedSymbolTableRecord, so that property is read only while an accessor is open. The static
 * ConvertFrom methods turn an underlying record, or an id, into the facade subclass that matches
 * the record's kind.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
  public abstract class CfSymbolTableRecord : CfDBObject, ISymbolTableRecord
  {
    protected CfSymbolTableRecord(ISymbolTableRecord wrappee)
      : base(wrappee)
    {
    }

    protected CfSymbolTableRecord(IObjectId wrappeeId)
      : base(wrappeeId)
    {
    }

    /// <summary>
    /// The tests run in the order shown and the first matching interface wins; a null record or any
    /// other record kind gives null.
    /// </summary>
    public static CfSymbolTableRecord ConvertFrom(ISymbolTableRecord wrappee)
    {
      if (wrappee is IBlockTableRecord) return new CfBlockTableRecord((IBlockTableRecord)wrappee);
      if (wrappee is IDimStyleTableRecord) return new CfDimStyleTableRecord((IDimStyleTableRecord)wrappee);
      if (wrappee is ILayerTableRecord) return new CfLayerTableRecord((ILayerTableRecord)wrappee);
      if (wrappee is IRegAppTableRecord) return new CfRegAppTableRecord((IRegAppTableRecord)wrappee);
      if (wrappee is ITextStyleTableRecord) return new CfTextStyleTableRecord((ITextStyleTableRecord)wrappee);
      return null;
    }

    public static CfSymbolTableRecord ConvertFrom(IObjectId wrappee)
    {
      // Reads the record in a transaction that ends with this method, then clears the wrapped
      // object so the facade keeps no object taken from that transaction.
      using (ITransaction trans = wrappee.Database.TransactionManager.StartTransaction())
      {
        CfSymbolTableRecord wrap = CfSymbolTableRecord.ConvertFrom(trans.GetObject(wrappee, AccessMode.Read) as ISymbolTableRecord);
        if (wrap != null) wrap.WrappedDBObject = null;
        return wrap;
      }
    }

    public bool IsDependent
    {
      get
      {
        using (new CfDBObjectAccessor<CfSymbolTableRecord, ISymbolTableRecord>(this))
        {
          return WrappedSymbolTableRecord.IsDependent;
        }
      }
    }

    public bool IsResolved
    {
      get
      {
        using (new CfDBObjectAccessor<CfSymbolTableRecord, ISymbolTableRecord>(this))
        {
          return WrappedSymbolTableRecord.IsResolved;
        }
      }
    }

    public string Name
    {
      get
      {
        using (new CfDBObjectAccessor<CfSymbolTableRecord, ISymbolTableRecord>(this))
        {
          return WrappedSymbolTableRecord.Name;
        }
      }
      set
      {
        // Renaming needs write access; the reads above open the accessor with its default mode.
        using (new CfDBObjectAccessor<CfSymbolTableRecord, ISymbolTableRecord>(this, AccessMode.Write))
        {
          WrappedSymbolTableRecord.Name = value;
        }
      }
    }

    protected internal ISymbolTableRecord WrappedSymbolTableRecord
    {
      get 
      {
        return (WrappedRXObject as ISymbolTableRecord); 
      }
    }
 

  }
}
