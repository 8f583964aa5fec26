/*
 * Wraps a block table record from the graphics interface layer so callers can add CfEntity
 * wrappers to it, read or set its origin, list the references to it and enumerate its contents as
 * CfEntity objects. Every access to the wrapped record goes through a CfDBObjectAccessor opened in
 * read or write mode inside a using block, so the accessor is disposed when the member returns or
 * throws. Adding funnels through AddEntityPrivate, and enumeration hands back an Enumerator that
 * converts each item the wrapped record yields into a CfEntity.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using CfGe = Pelretec.Graphics.GeometricProcessor;
using CfGi = Pelretec.Graphics.Interface.GraphicsInterface;

namespace Pelretec.Graphics.CadFacade.DatabaseServices {
  public sealed class CfBlockTableRecord : CfSymbolTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord {
    #region public constructors
    /// <summary>
    /// Asks the application's DBObjectFactory for a new block table record and passes it to the
    /// wrapping constructor.
    /// </summary>
    public CfBlockTableRecord() 
      : this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateBlockTableRecord()) { }
    public CfBlockTableRecord(Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord acadBlk)
      : base(acadBlk) { }
    public CfBlockTableRecord(Pelretec.Graphics.Interface.DatabaseServices.IObjectId id)
      : base(id) { }
    #endregion

    /// <summary>
    /// The copy from CloneWrappedDBObject is wrapped in a new instance; if the copy is not an
    /// IBlockTableRecord the cast throws InvalidCastException.
    /// </summary>
    public override object Clone() {
      return new CfBlockTableRecord((Interface.DatabaseServices.IBlockTableRecord)CloneWrappedDBObject());
    }

    [Obsolete]
    public void AddToBlockTable(CfDatabase db) {
      // Delegates entirely to the database's block table; a null db throws NullReferenceException
      // here.
      db.BlockTable.Add(this);
    }

    public Pelretec.Graphics.Interface.DatabaseServices.IObjectId AddEntity(CfEntity ent) {
      using (CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord> accessor = new CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
        return AddEntityPrivate(accessor, ent);
      }
    }

    /// <summary>
    /// One write accessor covers the whole sequence rather than one per entity. If an entity fails
    /// partway, the exception leaves the loop, the accessor is still disposed, and entities handled
    /// before it stay added.
    /// </summary>
    public void AddEntities(IEnumerable<CfEntity> ents) {
      using(CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord> accessor = new CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
        foreach(CfEntity ent in ents) {
          AddEntityPrivate(accessor, ent);
        }
      }
    }

    /// <summary>
    /// The cast is needed: without it a CfEntity[] argument binds to this params overload again,
    /// because an exact array match beats IEnumerable&lt;CfEntity&gt;, and the call recurses until
    /// the stack overflows.
    /// </summary>
    public void AddEntities(params CfEntity[] ents) {
      AddEntities((IEnumerable<CfEntity>)ents);
    }

    /// <summary>
    /// Order matters: the wrapped record's AddEntity takes the entity's WrappedEntity and returns
    /// the new id, which is stored in InternalId before the entity is registered with the accessor;
    /// only then is WrappedDBObject set to null, and Id is read last.
    /// </summary>
    private Pelretec.Graphics.Interface.DatabaseServices.IObjectId AddEntityPrivate(CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord> accessor, CfEntity ent) {
      ent.InternalId = accessor.WrappedDBObject.AddEntity(ent.WrappedEntity);
      accessor.AddNewlyCreatedDatabaseResidentObject(ent, true);
      ent.WrappedDBObject = null;
      return ent.Id;
    }

    /// <summary>
    /// Both accessors pass the same two extra true arguments as GetEnumerator; the point is read or
    /// written on the wrapped record while the accessor is in scope.
    /// </summary>
    public Pelretec.Graphics.GeometricProcessor.GePoint3d Origin {
      get {
        using (CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord> readAccess = new CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead, true, true))
          return readAccess.WrappedDBObject.Origin;
      }
      set {
        using (CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord> writeAccess = new CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite, true, true))
          writeAccess.WrappedDBObject.Origin = value;
      }
    }

    #region private members
    /// <summary>
    /// Uses as, so it yields null instead of throwing when the wrapped object is not an
    /// IBlockTableRecord; the setter assigns the base WrappedDBObject directly.
    /// </summary>
    private Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord WrappedBlockTableRecrod {
      get { return WrappedDBObject as Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord; }
      set { WrappedDBObject = value; }
    }
    #endregion

    /// <summary>
    /// An IEntity that is not a CfEntity becomes null here, and AddEntityPrivate then throws
    /// NullReferenceException when it reads WrappedEntity.
    /// </summary>
    public Pelretec.Graphics.Interface.DatabaseServices.IObjectId AddEntity(Pelretec.Graphics.Interface.DatabaseServices.IEntity entity) {
      return this.AddEntity(entity as CfEntity);
    }

    public Pelretec.Graphics.Interface.DatabaseServices.IObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity) {
      using (CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord> readAccess = new CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
        return readAccess.WrappedDBObject.GetBlockReferenceIds(directOnly, forceValidity);
      }
    }

    /// <summary>
    /// Adapts the wrapped record's non-generic enumerator, whose items are cast to IObjectId, into
    /// an IEnumerator&lt;CfEntity&gt;.
    /// </summary>
    public class Enumerator : IEnumerator<CfEntity> {
      private IEnumerator WrappedEnumerator;

      internal Enumerator(IEnumerator theWrappedEnumerator) {
        WrappedEnumerator = theWrappedEnumerator;
      }
      /// <summary>
      /// Each read calls CfEntity.ConvertFrom again, so reading Current twice at one position
      /// converts twice; an item that is not an IObjectId throws InvalidCastException.
      /// </summary>
      public CfEntity Current {
        get { return CfEntity.ConvertFrom((Pelretec.Graphics.Interface.DatabaseServices.IObjectId)WrappedEnumerator.Current); }
      }

      public void Dispose() { }

      object IEnumerator.Current {
        get { return this.Current; }
      }

      public bool MoveNext() {
        return WrappedEnumerator.MoveNext();
      }

      public void Reset() {
        WrappedEnumerator.Reset();
      }
    }

    [Obsolete]
    public void AddToBlockTable(Interface.DatabaseServices.IDatabase db) {
      AddToBlockTable(db as CfDatabase);
    }

    /// <summary>
    /// The wrapped enumerator is fetched while the read accessor is open, but the accessor is
    /// disposed when this method returns, so every MoveNext runs after it is gone.
    /// </summary>
    public CfBlockTableRecord.Enumerator GetEnumerator() {
      using (CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord> readAccess = new CfDBObjectAccessor<CfBlockTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IBlockTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead, true, true))
        return new CfBlockTableRecord.Enumerator(((IEnumerable)readAccess.WrappedDBObject).GetEnumerator());
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  }
}
