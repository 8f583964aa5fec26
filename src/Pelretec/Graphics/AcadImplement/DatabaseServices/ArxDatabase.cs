/*
 * Wraps an AutoCAD Database behind the IDatabase interface and exposes its object ids as
 * ArxObjectId and its current settings as get/set pairs. Each Add… method opens an ArxTransaction
 * through StartTransaction and delegates the insertion to the matching ArxTransaction method. It
 * then commits and disposes the transaction in a finally block, so every call is one
 * self-contained transaction. Most ids come straight from the wrapped database, while ModelSpaceId
 * and PaperSpaceId look up their block by name through GetBlock, which runs its own transaction.
 * The ArxDatabaseTransactionManager is created lazily and rebuilt whenever WrappedDatabase is
 * replaced.
 */
using System.Windows.Forms;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    using Pelretec.Graphics.Interface.DatabaseServices;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.AcadImplement.ApplicationServices;

    using OAXApplication = Autodesk.AutoCAD.ApplicationServices.Application;
    using OAXDatabase = Autodesk.AutoCAD.DatabaseServices.Database;
    using OAXDBObject = Autodesk.AutoCAD.DatabaseServices.DBObject;
    using OAXObjectIdCollection = Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection;
    using OAXDBObjectCollection = Autodesk.AutoCAD.DatabaseServices.DBObjectCollection;
    using OAXTransactionManager = Autodesk.AutoCAD.DatabaseServices.TransactionManager;
    using OAXTransaction = Autodesk.AutoCAD.DatabaseServices.Transaction;
    using OAXSymbolTempleteRecord = Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord;
    using OAXSymbolTable = Autodesk.AutoCAD.DatabaseServices.SymbolTable;
    using OAXDimStyleTableRecord = Autodesk.AutoCAD.DatabaseServices.DimStyleTableRecord;
    using OAXBlockTableRecord = Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
    using OAXObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;
    using OAXDocument = Autodesk.AutoCAD.ApplicationServices.Document;
    using OAXDocumentCollection = Autodesk.AutoCAD.ApplicationServices.DocumentCollection;
    using OAXDocumentLock = Autodesk.AutoCAD.ApplicationServices.DocumentLock;
    using OAXDwgVersion = Autodesk.AutoCAD.DatabaseServices.DwgVersion;
    using OAXTransactionManager2 = Autodesk.AutoCAD.DatabaseServices.TransactionManager;

    /// <summary>
    /// ArxDatabase class .
    /// </summary>
    public sealed class ArxDatabase : ArxRXObject, IDatabase
    {
        #region fields
        /// <summary>
        /// Cached wrapper over the AutoCAD transaction manager; it is null until TransactionManager
        /// is first read or WrappedDatabase is assigned.
        /// </summary>
        private ArxDatabaseTransactionManager m_ArxTransactionManager;
        #endregion

        #region constructor
        /// <summary>
        /// Creates a fresh AutoCAD Database with its default constructor and wraps it.
        /// </summary>
        public ArxDatabase()
            : this(new OAXDatabase())
        {
        }

        /// <summary>
        /// Both flags go unchanged to the AutoCAD Database constructor: buildDefaultDrawing
        /// requests the default tables and objects, and noDocument marks the database as not bound
        /// to an editor document.
        /// </summary>
        public ArxDatabase(bool buildDefaultDrawing, bool noDocument)
            : this(new OAXDatabase(buildDefaultDrawing, noDocument))
        {
        }
        /// <summary>
        /// Wraps an existing database; this constructor does not create the transaction manager
        /// itself, which TransactionManager builds on first access.
        /// </summary>
        public ArxDatabase(OAXDatabase wrappee)
            : base(wrappee)
        {
        }
        #endregion

        #region public method
        /// <summary>
        /// Add a new object of type DBObject to (this) Database.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Id of the added object</returns>
        public OAXObjectId AddDBObject(OAXDBObject obj)
        {
            // Commit comes before Dispose so the new object stays in the database. If AddDBObject
            // throws, the transaction is disposed without being committed.
            ArxTransaction oT = StartTransaction();
            try
            {
                // Selecting the owner and appending the object are left to
                // ArxTransaction.AddDBObject; this method only frames the transaction around it.
                OAXObjectId OId = oT.AddDBObject(obj);
                oT.Commit();
                return OId;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add new object of type Entity to ModelSpace (this) Database.
        /// </summary>
        /// <returns>Id of the added object</returns>
        public OAXObjectId AddEntityToModelSpace(Autodesk.AutoCAD.DatabaseServices.Entity ent)
        {
            // Uses the same single-transaction pattern as AddDBObject; the model space block is
            // resolved inside ArxTransaction.AddEntityToModelSpace.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectId OId = oT.AddEntityToModelSpace(ent);
                oT.Commit();
                return OId;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a new object of type Entity to PaperSpace (this) Database.
        /// </summary>
        /// <returns>Id of the added object</returns>
        public OAXObjectId AddEntityToPaperSpace(Autodesk.AutoCAD.DatabaseServices.Entity ent)
        {
            // Paper space variant of the same pattern; the target block is resolved inside the
            // transaction.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectId OId = oT.AddEntityToPaperSpace(ent);
                oT.Commit();
                return OId;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a new object of type Entity to the current valid space.
        /// </summary>
        /// <returns>Id of the added object</returns>
        public OAXObjectId AddEntityToCurrentSpace(Autodesk.AutoCAD.DatabaseServices.Entity ent)
        {
            // The current space is decided by ArxTransaction.AddEntityToCurrentSpace within the
            // same transaction that adds the entity.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectId OId = oT.AddEntityToCurrentSpace(ent);
                oT.Commit();
                return OId;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a new object of type Entity to the given block in (this).
        /// </summary>
        /// <param name="blockId"></param>
        /// <param name="ent"></param>
        /// <returns></returns>
        public OAXObjectId AddEntityToBlock(OAXObjectId blockId, Autodesk.AutoCAD.DatabaseServices.Entity ent)
        {
            // The block id is passed to the transaction unchanged; opening the block and appending
            // the entity both happen inside ArxTransaction.AddEntityToBlock.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectId OId = oT.AddEntityToBlock(blockId, ent);
                oT.Commit();
                return OId;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a new object of type Entity to the given block in (this).
        /// </summary>
        /// <param name="block"></param>
        /// <param name="ent"></param>
        /// <returns></returns>
        public OAXObjectId AddEntityToBlock(OAXBlockTableRecord block, Autodesk.AutoCAD.DatabaseServices.Entity ent)
        {
            // Overload taking a block record object rather than its id; the record is handed to
            // the transaction as it is.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectId OId = oT.AddEntityToBlock(block, ent);
                oT.Commit();
                return OId;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a group of new objects of type DBObject to (this) Database.
        /// </summary>
        /// <param name="Objs"></param>
        /// <returns>Ids of the added objects</returns>
        public OAXObjectIdCollection AddDBObjects(OAXDBObjectCollection objs)
        {
            // The whole collection is added inside one transaction, so one Commit covers every
            // object. If an add throws first, the transaction is disposed without a commit and
            // none of the additions from this call are kept.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddDBObjects(objs);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a Group of objects of type Entity to ModelSpace (this) Database.
        /// </summary>
        /// <param name="ents"></param>
        /// <returns>Ids of the added objects</returns>
        public OAXObjectIdCollection AddEntitiesToModelSpace(OAXDBObjectCollection ents)
        {
            // Collection variant for model space: all entities share one transaction and one
            // Commit.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddEntitiesToModelSpace(ents);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a Group of objects of type Entity to PaperSpace (this) Database.
        /// </summary>
        /// <param name="ents"></param>
        /// <returns>Ids of the added objects</returns>
        public OAXObjectIdCollection AddEntitiesToPaperSpace(OAXDBObjectCollection ents)
        {
            // Collection variant for paper space, committed once for all entities.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddEntitiesToPaperSpace(ents);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a group of objects of type Entity to the current valid space.
        /// </summary>
        /// <param name="ents"></param>
        /// <returns>Ids of the added objects</returns>
        public OAXObjectIdCollection AddEntitiesToCurrentSpace(OAXDBObjectCollection ents)
        {
            // Collection variant for the current space, committed once for all entities.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddEntitiesToCurrentSpace(ents);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a group of objects of type Entity to the given block in (this).
        /// </summary>
        /// <param name="blockId"></param>
        /// <param name="ents"></param>
        /// <returns></returns>
        public OAXObjectIdCollection AddEntitiesToBlock(OAXObjectId blockId, OAXDBObjectCollection ents)
        {
            // Collection variant for a block given by id; the id and entities go to the
            // transaction unchanged.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddEntitiesToBlock(blockId, ents);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a group of objects of type Entity to the given block in (this).
        /// </summary>
        /// <param name="block"></param>
        /// <param name="ents"></param>
        /// <returns></returns>
        public OAXObjectIdCollection AddEntitiesToBlock(OAXBlockTableRecord block, OAXDBObjectCollection ents)
        {
            // Collection variant for a block given as a record object.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddEntitiesToBlock(block, ents);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a group of new objects of type DBObject to (this) Database.
        /// </summary>
        /// <param name="Objs"></param>
        /// <returns>Ids of the added objects</returns>
        public OAXObjectIdCollection AddDBObjects(params OAXDBObject[] objs)
        {
            // The params overload lets callers list objects inline; for example, AddDBObjects(a,
            // b) passes a two-element array, and a call with no arguments passes a zero-length
            // array.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddDBObjects(objs);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a Group of objects of type Entity to ModelSpace (this) Database.
        /// </summary>
        /// <param name="ents"></param>
        /// <returns>Ids of the added objects</returns>
        public OAXObjectIdCollection AddEntitiesToModelSpace(params Autodesk.AutoCAD.DatabaseServices.Entity[] ents)
        {
            // The params form of AddEntitiesToModelSpace follows the same one-commit pattern as
            // the collection form.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddEntitiesToModelSpace(ents);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a Group of objects of type Entity to PaperSpace (this) Database.
        /// </summary>
        /// <param name="ents"></param>
        /// <returns>Ids of the added objects</returns>
        public OAXObjectIdCollection AddEntitiesToPaperSpace(params Autodesk.AutoCAD.DatabaseServices.Entity[] ents)
        {
            // The params form for paper space, with one commit for the whole array.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddEntitiesToPaperSpace(ents);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a group of objects of type Entity to the current valid space.
        /// </summary>
        /// <param name="ents"></param>
        /// <returns>Ids of the added objects</returns>
        public OAXObjectIdCollection AddEntitiesToCurrentSpace(params Autodesk.AutoCAD.DatabaseServices.Entity[] ents)
        {
            // The params form for the current space, with one commit for the whole array.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddEntitiesToCurrentSpace(ents);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a group of objects of type Entity to the given block in (this).
        /// </summary>
        /// <param name="ents"></param>
        /// <param name="blockId"></param>
        /// <returns></returns>
        public OAXObjectIdCollection AddEntitiesToBlock(OAXObjectId blockId, params Autodesk.AutoCAD.DatabaseServices.Entity[] ents)
        {
            // The params form for a block given by id.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddEntitiesToBlock(blockId, ents);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        /// <summary>
        /// Add a group of objects of type Entity to the given block in (this).
        /// </summary>
        /// <param name="block"></param>
        /// <param name="ents"></param>
        /// <returns></returns>
        public OAXObjectIdCollection AddEntitiesToBlock(OAXBlockTableRecord block, params Autodesk.AutoCAD.DatabaseServices.Entity[] ents)
        {
            // The params form for a block given as a record object.
            ArxTransaction oT = StartTransaction();
            try
            {
                OAXObjectIdCollection OIdc = oT.AddEntitiesToBlock(block, ents);
                oT.Commit();
                return OIdc;
            }
            finally
            {
                oT.Dispose();
            }
        }

        public ArxObjectId AddDBObject(ArxDBObject obj)
        {
            // Unlike the OAXDBObject overload, this calls the wrapped database's AddDBObject
            // directly without an ArxTransaction, then wraps the returned AutoCAD id.
            return new ArxObjectId(this.WrappedDatabase.AddDBObject(obj.WrappedDBObject));
        }
        #endregion

        public GeGeneralCoordinateSystem3d CurrentUCS
        {
            get
            {
                // The UCS is rebuilt on every read from the database's Ucsorg, Ucsxdir and Ucsydir
                // values, each converted through TranslatorForAcad.
                GePoint3d origin = Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.ToPoint3d(this.WrappedDatabase.Ucsorg);
                GeDirection3d xDir = Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.ToVector3d(this.WrappedDatabase.Ucsxdir).Direction;
                GeDirection3d yDir = Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.ToVector3d(this.WrappedDatabase.Ucsydir).Direction;

                // The third axis is the cross product of x and y. For example, x (1,0,0) and y
                // (0,1,0) give z (0,0,1).
                return new GeGeneralCoordinateSystem3d(origin, xDir, yDir, xDir.Crossed(yDir));
            }
        }

        public ArxObjectId GetBlock(string name)
        {
            // The name lookup runs in its own transaction, which is committed and then disposed
            // before the id is returned.
            ArxTransaction oT = StartTransaction();
            OAXObjectId OI = oT.GetBlockId(name);
            oT.Commit();
            oT.Dispose();
            // The AutoCAD ObjectId is converted to the wrapper type through an explicit cast.
            return (ArxObjectId)OI;
        }

        public ArxObjectId Insert(string blockName, ArxDatabase dataBase, bool preserveSourceDatabase)
        {
            // Forwards to Database.Insert with the source wrapper's underlying Database; the
            // AutoCAD id that comes back is cast to ArxObjectId.
            return (ArxObjectId)this.WrappedDatabase.Insert(blockName, dataBase.WrappedDatabase, preserveSourceDatabase);
        }

        public ArxObjectId Insert(string sourceBlockName, string destinationBlockName, ArxDatabase dataBase, bool preserveSourceDatabase)
        {
            // Variant with separate source and destination block names; the arguments are passed
            // through in the same order.
            return (ArxObjectId)this.WrappedDatabase.Insert(sourceBlockName, destinationBlockName, dataBase.WrappedDatabase, preserveSourceDatabase);
        }

        #region private method
        private ArxTransaction StartTransaction()
        {
            // Every Add… method and GetBlock obtain their transaction here, bound to this
            // database.
            return ArxTransaction.StartTransaction(this);
        }

        /// <summary>
        /// Lock current document.
        /// The ByPass condition is needed as the program can be run 'outside' AutoCAD (e.g. for testing).
        /// </summary>
        /// <returns></returns>
        internal OAXDocumentLock LockDocument()
        {
            // The lock is taken only when a document holds this database. Otherwise null is
            // returned, which callers must allow for, for example as the resource of a using
            // statement.
            if (this.IsDocumentResident)
                return this.AcadDocument.LockDocument();

            return null;
        }
        #endregion

        #region public properties
        public bool IsDocumentResident
        {
            get
            {
                // True when the AutoCAD document manager finds a document for the wrapped
                // database.
                return this.AcadDocument != null;
            }
        }

        /// <summary>
        /// Current database.
        /// </summary>
        public static ArxDatabase CurrentDatabase
        {
            get
            {
                // Follows the active document, so the result changes whenever another drawing
                // becomes active.
                return ArxApplication.DocumentManager.ActiveDocument.Database;
            }
        }

        /// <summary>
        /// Document associated to the (this) database if any is resident.
        /// </summary>
        private OAXDocument AcadDocument
        {
            get
            {
                // Looked up on each access; the result is null when no open document holds this
                // database.
                return OAXApplication.DocumentManager.GetDocument(this.WrappedDatabase);
            }
        }

        new public OAXDatabase WrappedDatabase
        {
            get
            {
                // Because of the as cast, the result is null when the wrapped object is not an
                // AutoCAD Database.
                return this.WrappedRXObject as OAXDatabase;
            }
            set
            {
                this.WrappedRXObject = value;
                // The manager is rebuilt here so that it always belongs to the database currently
                // wrapped, not to the one that was replaced.
                this.m_ArxTransactionManager = new ArxDatabaseTransactionManager(this.AcadTransactionManager, this);
            }
        }

        public ArxDatabaseTransactionManager TransactionManager
        {
            get
            {
                // Built lazily when no manager exists yet, for example for a wrapper whose
                // WrappedDatabase setter has never run.
                if (this.m_ArxTransactionManager == null)
                    this.m_ArxTransactionManager = new ArxDatabaseTransactionManager(this.AcadTransactionManager, this);

                return this.m_ArxTransactionManager;
            }
        }

        private OAXTransactionManager2 AcadTransactionManager
        {
            get
            {
                // Read from the wrapped database on every access, so it tracks any replacement
                // made through WrappedDatabase.
                return this.WrappedDatabase.TransactionManager;
            }
        }

        /// <summary>
        /// This id and the table ids that follow are read straight from the wrapped database on
        /// each access and wrapped in a new ArxObjectId each time.
        /// </summary>
        public ArxObjectId BlockTableId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.BlockTableId);
            }
        }
        public ArxObjectId DimStyleTableId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.DimStyleTableId);
            }
        }
        public ArxObjectId LayerTableId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.LayerTableId);
            }
        }
        public ArxObjectId LinetypeTableId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.LinetypeTableId);
            }
        }
        public ArxObjectId RegAppTableId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.RegAppTableId);
            }
        }
        public ArxObjectId TextStyleTableId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.TextStyleTableId);
            }
        }
        public ArxObjectId UcsTableId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.UcsTableId);
            }
        }
        public ArxObjectId ViewportTableId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.ViewportTableId);
            }
        }
        public ArxObjectId ViewTableId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.ViewTableId);
            }
        }
        public ArxObjectId NamedObjectsDictionaryId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.NamedObjectsDictionaryId);
            }
        }

        /// <summary>
        /// ByBlock, ByLayer and Continuous are the standard linetype records that every drawing
        /// database holds.
        /// </summary>
        public ArxObjectId ByBlockLinetypeId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.ByBlockLinetype);
            }
        }
        public ArxObjectId ByLayerLinetypeId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.ByLayerLinetype);
            }
        }
        public ArxObjectId CurrentLinetypeId
        {
            get
            {
                // Celtype is the database's current linetype. The setter stores the AutoCAD id
                // that the given wrapper carries.
                return new ArxObjectId(this.WrappedDatabase.Celtype);
            }
            set
            {
                this.WrappedDatabase.Celtype = value.WrappedObjectId;
            }
        }
        public ArxObjectId CurrentLayerId
        {
            get
            {
                // Clayer is the current layer; new entities take it unless told otherwise.
                return new ArxObjectId(this.WrappedDatabase.Clayer);
            }
            set
            {
                this.WrappedDatabase.Clayer = value.WrappedObjectId;
            }
        }
        public ArxObjectId ContinuousLinetypeId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.ContinuousLinetype);
            }
        }
        public ArxObjectId CurrentSpaceId
        {
            get
            {
                // This value comes from the database itself, whereas ModelSpaceId and PaperSpaceId
                // below look their block up by name.
                return new ArxObjectId(this.WrappedDatabase.CurrentSpaceId);
            }
        }
        public ArxObjectId ModelSpaceId
        {
            get
            {
                // Each read goes through GetBlock, so it opens and commits a transaction instead
                // of reading a stored property.
                return this.GetBlock(OAXBlockTableRecord.ModelSpace);
            }
        }
        public ArxObjectId PaperSpaceId
        {
            get
            {
                // Same name lookup as ModelSpaceId, using the paper space block name.
                return this.GetBlock(OAXBlockTableRecord.PaperSpace);
            }
        }
        public ArxObjectId CurrentDimensionStyleId
        {
            get
            {
                // Dimstyle is the current dimension style id; the setter writes the wrapped
                // AutoCAD id back to it.
                return new ArxObjectId(this.WrappedDatabase.Dimstyle);
            }
            set
            {
                this.WrappedDatabase.Dimstyle = value.WrappedObjectId;
            }
        }

        public IDimStyleTableRecord DimstyleData
        {
            get
            {
                // Each read wraps the database's current dimension settings in a new
                // ArxDimStyleTableRecord.
                return new ArxDimStyleTableRecord(this.WrappedDatabase.GetDimstyleData());
            }
            set
            {
                // The value must be an ArxDimStyleTableRecord; the cast throws for any other
                // IDimStyleTableRecord.
                this.WrappedDatabase.SetDimstyleData(((ArxDimStyleTableRecord)value).WrappedDimStyleTableRecord);
            }
        }
        public ArxObjectId CurrentDimensionTextStyleId
        {
            get
            {
                // Dimtxsty is the text style used for dimension text.
                return new ArxObjectId(this.WrappedDatabase.Dimtxsty);
            }
            set
            {
                this.WrappedDatabase.Dimtxsty = value.WrappedObjectId;
            }
        }
        public ArxObjectId LayerZeroId
        {
            get
            {
                // This is the id of layer 0, which every drawing database contains.
                return new ArxObjectId(this.WrappedDatabase.LayerZero);
            }
        }
        public ArxObjectId PaperSpaceVportId
        {
            get
            {
                return new ArxObjectId(this.WrappedDatabase.PaperSpaceVportId);
            }
        }
        public ArxObjectId CurrentTextStyleId
        {
            get
            {
                // Textstyle is the current text style used for new text.
                return new ArxObjectId(this.WrappedDatabase.Textstyle);
            }
            set
            {
                this.WrappedDatabase.Textstyle = value.WrappedObjectId;
            }
        }
        #endregion

        #region IDatabase Members

        IDatabaseTransactionManager IDatabase.TransactionManager
        {
            // The explicit IDatabase members below expose the public ArxObjectId properties above
            // through IObjectId, adding no logic of their own.
            get { return this.TransactionManager; }
        }

        IObjectId IDatabase.BlockTableId
        {
            get { return this.BlockTableId; }
        }

        IObjectId IDatabase.DimStyleTableId
        {
            get { return this.DimStyleTableId; }
        }

        IObjectId IDatabase.LayerTableId
        {
            get { return this.LayerTableId; }
        }
        IObjectId IDatabase.LinetypeTableId
        {
            get { return this.LinetypeTableId; }
        }
        IObjectId IDatabase.RegAppTableId
        {
            get { return this.RegAppTableId; }
        }

        IObjectId IDatabase.TextStyleTableId
        {
            get { return this.TextStyleTableId; }
        }

        IObjectId IDatabase.UcsTableId
        {
            get { return this.UcsTableId; }
        }

        IObjectId IDatabase.ViewportTableId
        {
            get { return this.ViewportTableId; }
        }

        IObjectId IDatabase.ViewTableId
        {
            get { return this.ViewTableId; }
        }

        IObjectId IDatabase.NamedObjectsDictionaryId
        {
            get { return this.NamedObjectsDictionaryId; }
        }

        IObjectId IDatabase.ByBlockLinetypeId
        {
            get { return this.ByBlockLinetypeId; }
        }

        IObjectId IDatabase.ByLayerLinetypeId
        {
            get { return this.ByLayerLinetypeId; }
        }

        IObjectId IDatabase.CurrentLinetypeId
        {
            get
            {
                return this.CurrentLinetypeId;
            }
            set
            {
                // The interface setters cast the incoming IObjectId to ArxObjectId, so only
                // ArxObjectId values are accepted; the same holds for the other settable ids
                // below.
                this.CurrentLinetypeId = (ArxObjectId) value;
            }
        }

        IObjectId IDatabase.CurrentLayerId
        {
            get
            {
                return this.CurrentLayerId;
            }
            set
            {
                this.CurrentLayerId = (ArxObjectId) value;
            }
        }

        IObjectId IDatabase.ContinuousLinetypeId
        {
            get { return this.ContinuousLinetypeId; }
        }

        IObjectId IDatabase.CurrentSpaceId
        {
            get { return this.CurrentSpaceId; }
        }

        IObjectId IDatabase.ModelSpaceId
        {
            get { return this.ModelSpaceId; }
        }

        IObjectId IDatabase.CurrentDimensionStyleId
        {
            get
            {
                return this.CurrentDimensionStyleId;
            }
            set
            {
                this.CurrentDimensionStyleId = (ArxObjectId) value;
            }
        }

        IObjectId IDatabase.CurrentDimensionTextStyleId
        {
            get
            {
                return this.CurrentDimensionTextStyleId;
            }
            set
            {
                this.CurrentDimensionTextStyleId = (ArxObjectId) value;
            }
        }

        IObjectId IDatabase.LayerZeroId
        {
            get { return this.LayerZeroId; }
        }

        IObjectId IDatabase.PaperSpaceVportId
        {
            get { return this.PaperSpaceVportId; }
        }

        IObjectId IDatabase.CurrentTextStyleId
        {
            get
            {
                return this.CurrentTextStyleId;
            }
            set
            {
                this.CurrentTextStyleId = (ArxObjectId) value;
            }
        }

        public bool LineWeightDisplay
        {
            get
            {
                // This passes straight through to the database's lineweight display flag.
                return this.WrappedDatabase.LineWeightDisplay;
            }
            set
            {
                this.WrappedDatabase.LineWeightDisplay = value;
            }
        }

        IObjectId IDatabase.AddDBObject(IDBObject appendIt)
        {
            // appendIt is expected to be an ArxDBObject; any other IDBObject becomes null through
            // the as cast before WrappedDBObject is read. As in the ArxDBObject overload, no
            // ArxTransaction is opened.
            return new ArxObjectId(this.WrappedDatabase.AddDBObject((appendIt as ArxDBObject).WrappedDBObject));
        }

        public void ReadDwgFile(string fileName, System.IO.FileShare fileSharing, bool allowCPConversion, string password)
        {
            // The arguments are handed unchanged to Database.ReadDwgFile, which loads the drawing
            // into the wrapped database.
            this.WrappedDatabase.ReadDwgFile(fileName, fileSharing, allowCPConversion, password);
        }

        public IObjectId Insert(string blockName, IDatabase dataBase, bool preserveSourceDatabase)
        {
            // dataBase is expected to be an ArxDatabase, because the overload this forwards to
            // reads its WrappedDatabase.
            return this.Insert(blockName, dataBase as ArxDatabase, preserveSourceDatabase);
        }

        public IObjectId Insert(string sourceBlockName, string destinationBlockName, IDatabase dataBase, bool preserveSourceDatabase)
        {
            // Same forwarding as the overload above, with separate source and destination block
            // names.
            return this.Insert(sourceBlockName, destinationBlockName, dataBase as ArxDatabase, preserveSourceDatabase);
        }

        public void SaveAs(string fileName)
        {
            // The file is always saved in the AC1024 DWG format, whatever format the database was
            // read from.
            this.WrappedDatabase.SaveAs(fileName, OAXDwgVersion.AC1024);
        }

        #endregion

        public override object Clone()
        {
            // Clones the wrapped AutoCAD database and wraps the copy; the new wrapper builds its
            // own transaction manager on first use.
            return new ArxDatabase(this.WrappedDatabase.Clone() as Autodesk.AutoCAD.DatabaseServices.Database);
        }
    }

}
