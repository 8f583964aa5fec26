using System.Collections.Generic;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
  /// <summary>
  /// A specialized cf block reference which will permit to add entities directly
  /// inside blocktable entity 
  /// </summary>
  public class CfSmartBlockReference: CfBlockReference
  {
    #region Constructors
    /// <summary>
    /// Class constructor through wrapped object
    /// </summary>
    /// <param name="theWrappedBlockReference">IBlockRefence corresponding to this block reference</param>
    public CfSmartBlockReference(IBlockReference theWrappedBlockReference)
      : base(theWrappedBlockReference)
    { }

    /// <summary>
    /// Constructor over the id of an existing block reference; nothing new is created in the block
    /// table.
    /// </summary>
    public CfSmartBlockReference(IObjectId theWrappedBlockReferenceId)
        : base(theWrappedBlockReferenceId)
    { }

    /// <summary>
    /// Accepts the creation of a simple block at the current location
    /// </summary>
    /// <param name="theLocation">The block's origin point</param>
    /// <param name="theReferencedBlockTableRecord">The block table record containing the entities punt the block </param>
    public CfSmartBlockReference(GePoint3d theLocation, CfBlockTableRecord theReferencedBlockTableRecord)
      : base(theLocation, theReferencedBlockTableRecord)
    {}

    /// <summary>
    /// Accepts the creation of a simple block at the current location
    /// </summary>
    /// <param name="theLocation">The block's origin point</param>
    /// <param name="theReferencedBlockTableRecordId">The id of the block table record containing the entities punt the block </param>
    public CfSmartBlockReference(GePoint3d theLocation, IObjectId theReferencedBlockTableRecordId)
      : base(theLocation, theReferencedBlockTableRecordId)
    { }
    /// <summary>
    /// Accepts the creation of a simple block at a specific position
    /// </summary>
    /// <param name="thePosition"></param>
    /// <param name="theReferencedBlockTableRecord"></param>
    public CfSmartBlockReference(GeGeneralCoordinateSystem3d thePosition, CfBlockTableRecord theReferencedBlockTableRecord)
      : base(thePosition, theReferencedBlockTableRecord)
    { }

    /// <summary>
    /// Accepts the creation of a simple block at a specific position
    /// </summary>
    /// <param name="thePosition"></param>
    /// <param name="theReferencedBlockTableRecordId"></param>
    public CfSmartBlockReference(GeGeneralCoordinateSystem3d thePosition, IObjectId theReferencedBlockTableRecordId)
      : base(thePosition, theReferencedBlockTableRecordId)
    { }

    
    /// <summary>
    /// Accepts the creation of a simple block at the WCS origin
    /// </summary>
    public CfSmartBlockReference()
      : this(GeGeneralCoordinateSystem3d.WCS)
    { }
    /// <summary>
    /// Accepts the creation of a simple block at a specific position
    /// </summary>
    /// <param name="thePosition"></param>
    public CfSmartBlockReference(GeGeneralCoordinateSystem3d thePosition):this(CfDatabase.CurrentDatabase.ModelSpaceId, thePosition)
    {
    }
    /// <summary>
    /// Accepts the creation of a simple block at a specific position
    /// </summary>
    /// <param name="thePosition"></param>
    public CfSmartBlockReference(IObjectId theHostBlockTableRecordId, GeGeneralCoordinateSystem3d thePosition)
        : this(thePosition, CreatePersistentBlockTableRecord(theHostBlockTableRecordId.Database,thePosition.Location))
    {
    }
    /// <summary>
    /// Accepts the creation of a simple block at the specified point
    /// </summary>
    /// <param name="theLocation">The block's origin point</param>
    public CfSmartBlockReference(GePoint3d theLocation):this(CfDatabase.CurrentDatabase.ModelSpaceId,theLocation)
    { }

    /// <summary>
    /// Accepts the creation of a simple block at the specified point
    /// </summary>
    /// <param name="theLocation">The block's origin point</param>
    public CfSmartBlockReference(IObjectId theHostBlockTableRecordId, GePoint3d theLocation)
      : this(theLocation, CreatePersistentBlockTableRecord(theHostBlockTableRecordId.Database, theLocation))
    { }
    #endregion

    /// <summary>
    /// Makes an empty block table record whose origin is the insertion point and registers it in
    /// the host database's block table, so the reference always points at its own persistent
    /// definition.
    /// </summary>
    private static CfBlockTableRecord CreatePersistentBlockTableRecord(IDatabase theHostDatabase, GePoint3d theLocation)
    {
      CfBlockTableRecord cfchildBlockTable = new CfBlockTableRecord();
      // The definition origin equals the reference location, so entities added later in world
      // coordinates keep their place under the reference.
      cfchildBlockTable.Origin = theLocation;
      //implicitly add it to block table
      CfDatabase cfhostCfDatabase = new CfDatabase(theHostDatabase);
      // Only the database of the host record is used; the record itself is not touched, so any
      // space in the same database works as host.
      cfhostCfDatabase.BlockTable.Add(cfchildBlockTable);
      
      return cfchildBlockTable;
    }

    /// <summary>
    /// Adds a new entity in the persistant BlockTableRecord
    /// </summary>
    /// <param name="ent"></param>
    /// <returns></returns>
    public IObjectId AddEntity(CfEntity ent)
    {
      // Entities are added only when a referenced record exists; otherwise nothing is added and
      // null is returned.
      if (BlockTableRecord != null)
        return BlockTableRecord.AddEntity(ent);
      return null;
    }

    /// <summary>
    /// Adds a collection of new entities in the persistant BlockTableRecord
    /// </summary>
    /// <param name="ents"></param>
    /// <returns></returns>
    public void AddEntities(IEnumerable<CfEntity> ents)
    {
      // With no referenced record the whole collection is ignored silently.
      if (BlockTableRecord != null)
        BlockTableRecord.AddEntities(ents);
    }

    /// <summary>
    /// Adds an array  of new entities in the persistant BlockTableRecord
    /// </summary>
    /// <param name="ents"></param>
    /// <returns></returns>
    public void AddEntities(params CfEntity[] ents)
    {
      if (BlockTableRecord != null)
        BlockTableRecord.AddEntities(ents);
    }

    
    /// <summary>
    /// Calls this method when internal
    /// block Table record was updated
    /// </summary>
    public void UpdateOnReferencedBlockChanged()
    {
      // Re-assigning the same record runs the base setter again, so the reference picks up changes
      // made to the definition's entities.
      BlockTableRecord = BlockTableRecord;
    }


    /// <summary>
    /// Provides an enumerator over the referenced block table object
    /// </summary>
    /// <returns></returns>
    public new CfBlockTableRecord.Enumerator GetEnumerator()
    {
      // Returns null without a record, so callers that enumerate directly must check for null
      // first.
      if (BlockTableRecord != null)
        return BlockTableRecord.GetEnumerator();

      return null;
    }

    /// <summary>
    /// Setting the color also recolors every entity inside the private definition, so the block
    /// looks uniform whatever the entities' own colors were.
    /// </summary>
    public override Color Color
    {
      get
      {
        return base.Color;
      }
      set
      {
        base.Color = value;

        // This enumerator is null when no record is referenced, and the loop below would then
        // fail.
        CfBlockTableRecord.Enumerator enumerateur = GetEnumerator();

        while (enumerateur.MoveNext())
          enumerateur.Current.Color = value;

        // Refreshes the reference after its definition changed so the new colors are shown.
        UpdateOnReferencedBlockChanged();
      }
    }
  }
}
