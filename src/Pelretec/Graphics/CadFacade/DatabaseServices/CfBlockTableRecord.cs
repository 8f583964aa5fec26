/*
 * Presents a block table record through the facade. Each member opens a CfDBObjectAccessor on this
 * object in read or write mode, works on the underlying IBlockTableRecord it exposes, and disposes
 * it before returning. Adding an entity hands its wrapped object to the underlying record, stores
 * the returned id on the entity and registers the entity with the accessor; after that the entity
 * keeps only its id. Enumeration copies the record's ids while the accessor is open and turns each
 * id into a CfEntity only when Current is read.
 */
using System;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using System.Collections.Generic;
using System.Collections;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
  public sealed class CfBlockTableRecord : CfSymbolTableRecord, IBlockTableRecord
  {
    /// <summary>
    /// Creates a new underlying record through the application-wide object factory and wraps it.
    /// </summary>
    public CfBlockTableRecord()
      : this((Application.Instance.DBObjectFactory.CreateBlockTableRecord()))
    {
    }

    public CfBlockTableRecord(IBlockTableRecord acadBlk)
      : base(acadBlk)
    {
    }

    public CfBlockTableRecord(IObjectId id) : base(id) { }

    #region ICloneable Members

    /// <summary>
    /// Clones the wrapped object and wraps the copy in a separate facade; the cast requires the
    /// clone to be an IBlockTableRecord.
    /// </summary>
    public override object Clone()
    {
      return new CfBlockTableRecord((IBlockTableRecord)CloneWrappedDBObject());
    }

    #endregion

    [Obsolete]
    public void AddToBlockTable(CfDatabase db)
    {
      db.BlockTable.Add(this);
    }

    public IObjectId AddEntity(CfEntity ent)
    {
      // This write accessor covers only this one addition and is disposed as soon as the id is
      // returned.
      using (CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord> accessor =
        new CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord>(this, AccessMode.Write))
      {
        return AddEntityPrivate(accessor, ent);
      }
    }

    public void AddEntities(IEnumerable<CfEntity> ents)
    {
      // One write accessor spans the whole sequence, so every entity in ents is added while the
      // same record is open.
      using (CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord> accessor =
        new CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord>(this, AccessMode.Write))
      {
        foreach (CfEntity ent in ents)
        {
          AddEntityPrivate(accessor, ent);
        }
      }
    }

    public void AddEntities(params CfEntity[] ents)
    {
      // The cast sends the array to the IEnumerable overload; without it this call would resolve
      // to itself and recurse.
      AddEntities((IEnumerable<CfEntity>)ents);
    }

    private IObjectId AddEntityPrivate(CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord> accessor, CfEntity ent)
    {
      // The id returned by the underlying record becomes the entity's internal id, which the
      // return below reads back through ent.Id.
      ent.InternalId = accessor.WrappedDBObject.AddEntity(ent.WrappedEntity);
      accessor.AddNewlyCreatedDatabaseResidentObject(ent, true);
      // Dispose of our wrapper, the underlying dbObject has been cloned and added to the database.
      ent.WrappedDBObject = null;
      return ent.Id;
    }

    public CfBlockTableRecord.Enumerator GetEnumerator()
    {
        using (CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord> accessor =
         new CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord>(this, AccessMode.Read, true, true))
      {
        ArrayList ids = new ArrayList();
        IEnumerator wrapped = accessor.WrappedDBObject.GetEnumerator();
        while (wrapped.MoveNext())
          ids.Add(wrapped.Current);
        // The ids were copied into a list because the accessor is disposed when this method
        // returns; the enumerator walks that copy.
        return new Enumerator(ids.GetEnumerator());
      }

    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// Each get and each set opens and disposes its own accessor, so every assignment goes through
    /// a separate write access.
    /// </summary>
    public GePoint3d Origin
    {
        get 
        {
            using (CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord> accessor =
                 new CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord>(this, AccessMode.Read,
                true,
                true))
            {
                return accessor.WrappedDBObject.Origin;
            }
        }
        set 
        {
            using (CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord> accessor =
            new CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord>(this, AccessMode.Write,
                    true,
                    true))
            {
                accessor.WrappedDBObject.Origin = value;
            }
        }
    }

    public IObjectId AddEntity(IEntity entity)
    {
      // An IEntity that is not a CfEntity reaches AddEntity as null.
      return AddEntity(entity as CfEntity);
    }

    public IObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
    {
      using (CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord> accessor =
      new CfDBObjectAccessor<CfBlockTableRecord, IBlockTableRecord>(this, AccessMode.Read))
      {
        return accessor.WrappedDBObject.GetBlockReferenceIds(directOnly, forceValidity);
      }
    }

    [Obsolete]
    public void AddToBlockTable(IDatabase db)
    {
      // An IDatabase that is not a CfDatabase is passed on as null.
      AddToBlockTable(db as CfDatabase);
    }

    private IBlockTableRecord WrappedBlockTableRecord
    {
      get { return WrappedDBObject as IBlockTableRecord; }
      set { WrappedDBObject = value; }
    }

    #region Nested type: Enumerator

    public class Enumerator : IEnumerator<CfEntity>
    {
      private IEnumerator WrappedEnumerator;

      internal Enumerator(IEnumerator theWrappedEnumerator)
      {
        WrappedEnumerator = theWrappedEnumerator;
      }

      #region IEnumerator<CfEntity> Members

      public CfEntity Current
      {
        // ConvertFrom runs on every read of Current; the result is not kept between reads.
        get { return CfEntity.ConvertFrom((IObjectId)WrappedEnumerator.Current); }
      }

      #endregion

      #region IDisposable Members

      public void Dispose()
      {
      }

      #endregion
        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

      #region IEnumerator Members

      public bool MoveNext()
      {
        return WrappedEnumerator.MoveNext();
      }

      public void Reset()
      {
        WrappedEnumerator.Reset();
      }

      #endregion
    }

    #endregion
  }
}
