using System;
using System.Collections.Generic;
using System.IO;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.Runtime;


namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
  /// <summary>
  /// Cad facade for a cad database 
  /// </summary>
  public sealed class CfDatabase: CfRXObject, IDatabase
  {
    #region Constructors

    /// <summary>
    /// Creates a new database through the application's object factory; it is not tied to any open
    /// document.
    /// </summary>
    public CfDatabase()
      : this(Application.Instance.DBObjectFactory.CreateDatabase())
    {    }

    /// <summary>
    /// Forwards both flags unchanged to the factory's database creation.
    /// </summary>
    public CfDatabase(bool buildDefaultDrawing, bool noDocument)
      : this(Application.Instance.DBObjectFactory.CreateDatabase(buildDefaultDrawing, noDocument))
    { }

    /// <summary>
    /// Class constructor through wrapped object
    /// </summary>
    /// <param name="wrappee">IDatabase corresponding to this database</param>
    public CfDatabase(IDatabase wrappee):base(wrappee)
    { }
    #endregion

    #region Properties

    /// <summary>
    /// Returns the current active database
    /// This property can be costly in performances 
    /// if there are lots of heterogeneous documents
    /// </summary>
    public static CfDatabase CurrentDatabase
    {
      get
      {
        // A new wrapper is built on every read, so two reads never return the same instance.
        return new CfDatabase(Application.Instance.DocumentManager.ActiveDocument.Database);
      }
    }

    /// <summary>
    /// BlockTable life access
    /// </summary>
    public CfBlockTable BlockTable
    {
      get
      {
        // Each table property builds a fresh wrapper from the table id on every call; keep the
        // result in a local when it is used repeatedly.
        return new CfBlockTable( this.BlockTableId);
      }
    }
    
    /// <summary>
    /// DimstyleTable life access
    /// </summary>
    public CfDimStyleTable DimStyleTable
    {
      get
      {
        return new CfDimStyleTable( this.DimStyleTableId);
      }
    }

    /// <summary>
    /// LayerTable life access
    /// </summary>
    public CfLayerTable LayerTable
    {
      get
      {
        return new CfLayerTable(this.LayerTableId);
      }
    }

    /// <summary>
    /// Linetype table life access
    /// </summary>
    public CfLinetypeTable LinetypeTable
    {
      get
      {
        return new CfLinetypeTable(this.LinetypeTableId);
      }
    }

    /// <summary>
    /// Regapp table life access
    /// </summary>
    public CfRegAppTable RegAppTable
    {
      get
      {
        return new CfRegAppTable(this.RegAppTableId);
      }
    }
    
    /// <summary>
    /// Text style table life access
    /// </summary>
    public CfTextStyleTable TextStyleTable
    {
      get
      {
        return new CfTextStyleTable( this.TextStyleTableId);
      }
    }
    
    /// <summary>
    /// Ucs table life access
    /// </summary>
    public CfUcsTable UcsTable
    {
      get
      {
        return new CfUcsTable( this.UcsTableId);
      }
    }
    
    /// <summary>
    /// Viewport table life access
    /// </summary>
    public CfViewportTable ViewportTable
    {
      get
      {
        return new CfViewportTable( this.ViewportTableId);
      }
    }
    
    /// <summary>
    /// View table life access
    /// </summary>
    public CfViewTable ViewTable
    {
      get
      {
        return new CfViewTable( this.ViewTableId);
      }
    }

    /// <summary>
    /// NamedObjects Dictionary life access
    /// </summary>
    public CfDBDictionary NamedObjectsDictionary
    {
      get
      {
        return new CfDBDictionary(this.NamedObjectsDictionaryId);
      }
    }


    /// <summary>
    /// Gets the current space block table record from the block table
    /// </summary>
    public CfBlockTableRecord CurrentSpace
    {
      get
      {
        // The current space may be model space or a paper space layout, depending on the active
        // document state.
        return new CfBlockTableRecord(this.CurrentSpaceId);
      }
    }

    /// <summary>
    /// Gets the model space block table record from the block table
    /// </summary>
    public CfBlockTableRecord ModelSpace
    {
      get
      {
        return new CfBlockTableRecord(this.ModelSpaceId);
      }
    }
    #endregion

    #region Drawing database additions

    /// <summary>
    /// Adds a cadfacade object
    /// </summary>
    /// <param name="appendIt"></param>
    /// <returns></returns>
    public IObjectId AddDBObject(CfDBObject appendIt)
    {
      return this.WrappedDatabase.AddDBObject(appendIt.WrappedDBObject);
    }
    #endregion

    #region Block Manipulations
    /// <summary>
    /// Creates a new block entry from an existing external block.
    /// </summary>
    /// <param name="blockName">The name of the block definition in the external drawing file</param>
    /// <param name="dataBase">An open database object containing a drawing and the block definition to insert into this database</param>
    /// <param name="preserveSourceDatabase">A bool representing whether or not to store the source database object used to create the new block</param>
    /// <returns>The ID of the new block table entry</returns>
    public IObjectId Insert(string blockName, CfDatabase dataBase, bool preserveSourceDatabase)
    {
      // The lock is taken only when the database belongs to an open document; otherwise it is
      // null, which using accepts and skips.
      using (this.LockDocument())
      {
        try
        {
          return this.WrappedDatabase.Insert(blockName, dataBase.WrappedDatabase,
            preserveSourceDatabase);
        }
        catch (Exception ex)
        {
          // Rethrowing with throw ex resets the stack trace to this method.
          throw ex;
        }
      }
    }

    /// <summary>
    /// Creates a new block entry from an existing external block.
    /// </summary>
    /// <param name="sourceBlockName">The block definition name in the external drawing file</param>
    /// <param name="destinationBlockName">The name of the new block</param>
    /// <param name="dataBase">An open database object containing a drawing and the block definition to insert into this database</param>
    /// <param name="preserveSourceDatabase">A bool representing whether or not to store the source database object used to create the new block</param>
    /// <returns>The ID of the new block table entry</returns>
    public IObjectId Insert(string sourceBlockName, string destinationBlockName, CfDatabase dataBase, bool preserveSourceDatabase)
    {
      using (this.LockDocument())
      {
        try
        {
          return this.WrappedDatabase.Insert(sourceBlockName, destinationBlockName, dataBase.WrappedDatabase,
            preserveSourceDatabase);
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }
    }
    #endregion


    #region Document management
    /// <summary>
    /// Returns a lock management because this method is not thread safe.
    /// Auto creates a document lock and handle it auto destruction in the case of more than one thread modifying at the same time the database.  
    /// Ensure then that all modifications string pulled or pushed in different threads are synchronized.
    /// </summary>
    /// <returns></returns>
    internal IDocumentLock LockDocument()
    {
      // Databases with no document, such as those read from file, cannot be locked and get null;
      // every using block here relies on that being accepted.
      if (IsDocumentResident)
      {
        return this.Document.LockDocument();
      }

      return null;
    }

    public bool IsDocumentResident
    {
      get
      {
        return (this.Document != null);
      }
    }

    /// <summary>
    /// The document hosting the current database
    /// </summary>
    /// <remarks>
    /// Can return null if the database is not a cad document database
    /// </remarks>
    public IDocument Document
    {
      get
      {
        // Searches the document manager on every call, so IsDocumentResident and LockDocument each
        // repeat this lookup.
        return Application.Instance.DocumentManager.GetDocument(this.WrappedDatabase);
      }
    }
    #endregion

    #region database wrapping
    /// <summary>
    /// Wrapped object properties
    /// </summary>
    public IDatabase WrappedDatabase 
    {
      get
      {
        return (this.WrappedRXObject as IDatabase);
      }
      set
      {
        this.WrappedRXObject = value;
      }
    }
    #endregion

    #region Database special values
    /// <summary>
    /// The transaction manager
    /// </summary>
    public IDatabaseTransactionManager TransactionManager
    {
      get
      {
        return this.WrappedDatabase.TransactionManager;
      }
    }

    /// <summary>
    /// The Block table container Id
    /// </summary>
    public IObjectId BlockTableId
    {
      get
      {
        return this.WrappedDatabase.BlockTableId;
      }
    }
    /// <summary>
    /// The dimension style table container Id
    /// </summary>
    public IObjectId DimStyleTableId
    {
      get
      {
        return this.WrappedDatabase.DimStyleTableId;
      }
    }

    /// <summary>
    /// The layer table container Id
    /// </summary>
    public IObjectId LayerTableId
    {
      get
      {
        return this.WrappedDatabase.LayerTableId;
      }
    }
    /// <summary>
    /// The Linetype table container Id
    /// </summary>
    public IObjectId LinetypeTableId
    {
      get
      {
        return this.WrappedDatabase.LinetypeTableId;
      }
    }
    /// <summary>
    /// The registry application table container Id
    /// </summary>
    public IObjectId RegAppTableId
    {
      get
      {
        return this.WrappedDatabase.RegAppTableId;
      }
    }
    /// <summary>
    /// The text style table container Id
    /// </summary>
    public IObjectId TextStyleTableId
    {
      get
      {
        return this.WrappedDatabase.TextStyleTableId;
      }
    }
    /// <summary>
    /// The Ucs table container Id
    /// </summary>
    public IObjectId UcsTableId
    {
      get
      {
        return this.WrappedDatabase.UcsTableId;
      }
    }
    /// <summary>
    /// The viewport table container Id
    /// </summary>
    public IObjectId ViewportTableId
    {
      get
      {
        return this.WrappedDatabase.ViewportTableId;
      }
    }
    /// <summary>
    /// The View table container Id
    /// </summary>
    public IObjectId ViewTableId
    {
      get
      {
        return this.WrappedDatabase.ViewTableId;
      }
    }
    /// <summary>
    /// The Named object dictionary container Id
    /// </summary>
    public IObjectId NamedObjectsDictionaryId
    {
      get
      {
        return this.WrappedDatabase.NamedObjectsDictionaryId;
      }
    }
    /// <summary>
    /// The byblock linetype object Id
    /// </summary>
    public IObjectId ByBlockLinetypeId
    {
      get
      {
        return this.WrappedDatabase.ByBlockLinetypeId;
      }
    }
    /// <summary>
    /// The bylayer linetype object Id
    /// </summary>
    public IObjectId ByLayerLinetypeId
    {
      get
      {
        return this.WrappedDatabase.ByLayerLinetypeId;
      }
    }
    /// <summary>
    /// The document current Linetype object Id
    /// </summary>
    public IObjectId CurrentLinetypeId
    {
      get
      {
        return this.WrappedDatabase.CurrentLinetypeId;
      }
      set
      {
        using (this.LockDocument())
        {
          try
          {
            this.WrappedDatabase.CurrentLinetypeId = value;
          }
          catch (Exception ex)
          {
            throw ex;
          }
        }
      }
    }
    /// <summary>
    /// The document current Layer object Id
    /// </summary>
    public IObjectId CurrentLayerId
    {
      get
      {
        return this.WrappedDatabase.CurrentLayerId;
      }
      set
      {
        using (this.LockDocument())
        {
          try
          {
            this.WrappedDatabase.CurrentLayerId = value;
          }
          catch (Exception ex)
          {
            throw ex;
          }
        }
      }
    }
    /// <summary>
    /// Gets the object id of the CONTINUOUS linetype.
    /// </summary>
    public IObjectId ContinuousLinetypeId
    {
      get
      {
        return this.WrappedDatabase.ContinuousLinetypeId;
      }
    }

    /// <summary>
    /// Object id of the current space block table record 
    /// </summary>
    public IObjectId CurrentSpaceId
    {
      get
      {
        return this.WrappedDatabase.CurrentSpaceId;
      }
    }

    /// <summary>
    /// Object id of the model space block table record 
    /// </summary>
    public IObjectId ModelSpaceId
    {
      get
      {
        return this.WrappedDatabase.ModelSpaceId;
      }
    }

    /// <summary>
    /// Object id of the current dimension style
    /// </summary>
    public IObjectId CurrentDimensionStyleId
    {
      get
      {
        return this.WrappedDatabase.CurrentDimensionStyleId;
      }
      set
      {
        using (this.LockDocument())
        {
          try
          {
            this.WrappedDatabase.CurrentDimensionStyleId = value;
          }
          catch (Exception ex)
          {
            throw ex;
          }
        }
      }
    }

    /// <summary>
    /// Current dimstyle data
    /// </summary>
    public IDimStyleTableRecord DimstyleData
    {
      get
      {
        return this.WrappedDatabase.DimstyleData;
      }
      set
      {
        using (this.LockDocument())
        {
          try
          {
            // The value must be a CfDimStyleTableRecord; any other implementation fails this cast
            // with an InvalidCastException, which is then rethrown.
            using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc = 
              new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>((CfDimStyleTableRecord)value, AccessMode.ForRead))
            {
              // The wrapped record is only opened for read while it is copied into the database
              // dimstyle data, and is closed again when the accessor is disposed.
              this.WrappedDatabase.DimstyleData = acc.WrappedDBObject;
            }
          }
          catch (Exception ex)
          {
            throw ex;
          }
        }
      }
    }
    
    /// <summary>
    /// Gets or sets the object id of the current dimensions text style in use.
    /// </summary>
    public IObjectId CurrentDimensionTextStyleId
    {
      get
      {
        return this.WrappedDatabase.CurrentDimensionTextStyleId;
      }
      set
      {
        using (this.LockDocument())
        {
          try
          {
            this.WrappedDatabase.CurrentDimensionTextStyleId = value;
          }
          catch (Exception ex)
          {
            throw ex;
          }
        }
      }
    }
    
    /// <summary>
    /// Object id of the layer zero
    /// </summary>
    public IObjectId LayerZeroId
    {
      get
      {
        return this.WrappedDatabase.LayerZeroId;
      }
    }

    /// <summary>
    /// Object Id of the paperspace viewport
    /// </summary>
    public IObjectId PaperSpaceVportId
    {
      get
      {
        return this.WrappedDatabase.PaperSpaceVportId;
      }
    }

    /// <summary>
    /// Gets or sets the object id of the Current text style.
    /// </summary>
    public IObjectId CurrentTextStyleId
    {
      get
      {
        return this.WrappedDatabase.CurrentTextStyleId;
      }
      set
      {
        using (this.LockDocument())
        {
          try
          {
            this.WrappedDatabase.CurrentTextStyleId = value;
          }
          catch(Exception ex)
          {
            throw ex;
          }
        }
      }
    }
    /// <summary>
    /// Gets or sets whether or not the line weight is enabled for display.
    /// </summary>
    public bool LineWeightDisplay
    {
      get
      {
        return this.WrappedDatabase.LineWeightDisplay;
      }
      set
      {
        using (this.LockDocument())
        {
          try
          {
            this.WrappedDatabase.LineWeightDisplay = value;
          }
          catch (Exception ex)
          {
            throw ex;
          }
        }
      }
    }

    #endregion

    #region IDatabase implementation

    /// <summary>
    /// IDatabase interface adding.
    /// </summary>
    /// <param name="appendIt"></param>
    /// <returns></returns>
    public IObjectId AddDBObject(IDBObject appendIt)
    {
      // A facade object is unwrapped before it is added, so the underlying database never receives
      // a wrapper.
      return (appendIt is CfDBObject) ? this.AddDBObject(appendIt as CfDBObject) : this.WrappedDatabase.AddDBObject(appendIt);
    }

    public IObjectId Insert(string blockName, IDatabase dataBase, bool preserveSourceDatabase)
    {
      using (this.LockDocument())
      {
        try
        {
          // A CfDatabase source is unwrapped to its inner database; any other IDatabase is passed
          // through unchanged.
          return (dataBase is CfDatabase)? this.WrappedDatabase.Insert(blockName,
            (dataBase as CfDatabase).WrappedDatabase,
            preserveSourceDatabase): this.WrappedDatabase.Insert(blockName, dataBase,
            preserveSourceDatabase);
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }
    }

    public IObjectId Insert(string sourceBlockName, string destinationBlockName, IDatabase dataBase, bool preserveSourceDatabase)
    {
      using (this.LockDocument())
      {
        try
        {
          return (dataBase is CfDatabase) ? this.WrappedDatabase.Insert(sourceBlockName, destinationBlockName,
            (dataBase as CfDatabase).WrappedDatabase,
            preserveSourceDatabase) : this.WrappedDatabase.Insert(sourceBlockName, destinationBlockName, dataBase,
            preserveSourceDatabase);
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }
    } 
    #endregion

    #region Drawing Format releases
    /// <summary>
    /// No document lock is taken here, because a database being read is expected to have no
    /// document.
    /// </summary>
    public void ReadDwgFile(string fileName, FileShare fileSharing, bool allowCPConversion, string password)
    {
      this.WrappedDatabase.ReadDwgFile(fileName, fileSharing, allowCPConversion, password);
    }

    /// <summary>
    /// Saves the current database on file
    /// </summary>
    /// <param name="fileName"></param>
    public void SaveAs(string fileName)
    {
      // Declared outside the try so that finally can release a lock obtained before a failure.
      IDocumentLock lck = null;
      try
      {
        // Null when the database has no document; saving then proceeds without a lock.
        lck = this.LockDocument();
        // Any exception from the save is passed on to the caller, so a failed write is reported.
        this.WrappedDatabase.SaveAs(fileName);
      }
      catch (Exception)
      {
        throw;
      }
      finally
      {
        if (lck != null)
          lck.Dispose();
      }
    }
    #endregion

    #region Clonables

    /// <summary>
    /// Provide a cloned database from a current database
    /// </summary>
    /// <returns></returns>
    public override object Clone()
    {
      // Wraps the clone returned by the inner database; this gives null wrapped content if the
      // clone is not an IDatabase.
      return new CfDatabase(this.WrappedDatabase.Clone() as IDatabase);
    }
    #endregion
  }
}
