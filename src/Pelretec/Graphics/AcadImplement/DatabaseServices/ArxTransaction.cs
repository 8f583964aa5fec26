/*
 * Wraps an AutoCAD database transaction and adds typed helpers for opening symbol tables and their
 * records, looking up record ids by name, and adding objects or entities to the database or to a
 * block. Most write paths (opening for write, adding records, appending entities, erasing) take a
 * temporary document lock from the owning ArxDatabase and release it in a finally block when the
 * call returns. Each newly added object is then registered with the AutoCAD transaction manager,
 * so it commits or rolls back with the transaction. The ArxDatabase and the underlying AutoCAD
 * Database are both reached through the transaction manager passed to the constructor. A
 * longer-lived lock can also be held with LockDocument; UnlockDocument or Dispose releases it.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.AcadImplement.ApplicationServices;
using Pelretec.Graphics.AcadImplement.GraphicsInterface;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using ArxDatabase = Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDatabase;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// Adapts the AutoCAD Transaction to ITransaction, and translates Arx and interface ids and
	/// modes into the AutoCAD calls below.
	/// </summary>
	public sealed class ArxTransaction : ITransaction
	{
		/// <summary>
		/// The AutoCAD transaction doing the real work. Dispose sets it to null, which turns later
		/// Commit, Abort and Dispose calls into no-ops.
		/// </summary>
		private Autodesk.AutoCAD.DatabaseServices.Transaction m_WrappedTransaction = null;
		/// <summary>
		/// Gives access to the ArxDatabase, through the Database property, and to the AutoCAD
		/// transaction manager used to register new objects.
		/// </summary>
		private ArxDatabaseTransactionManager m_TransactionManager = null;
		
		/// <summary>
		/// Lock held from LockDocument until UnlockDocument or Dispose. It is separate from the
		/// short per-call locks taken inside the write helpers.
		/// </summary>
		private DocumentLock m_docLock = null;
		
		/// <summary>
		/// Instances are created through ArxDatabaseTransactionManager.StartTransaction, as the
		/// static helpers below show, so the manager and the transaction it wraps belong together.
		/// </summary>
		internal ArxTransaction( Autodesk.AutoCAD.DatabaseServices.Transaction theWrappedTransaction,
			ArxDatabaseTransactionManager theTransactionManager )
		{
			m_TransactionManager = theTransactionManager;
			m_WrappedTransaction = theWrappedTransaction;
		}

		public static ArxTransaction StartTransaction( ArxDatabase db )
		{
			// Delegates to the given database's transaction manager, which creates and returns the
			// wrapper.
			return db.TransactionManager.StartTransaction();
		}
		/// <summary>
		/// 取得当前激活文档数据库事物
		/// </summary>
		public static ArxTransaction StartTransaction()
		{
			// The active document is resolved at call time, so the transaction belongs to
			// whichever drawing is active at that moment.
			return ArxApplication.DocumentManager.ActiveDocument.Database.TransactionManager.StartTransaction();
		}
		public static ArxTransaction StartWriteTransaction()
		{
			// Same as StartTransaction() against the active document, but goes through the
			// manager's StartWriteTransaction.
			return ArxApplication.DocumentManager.ActiveDocument.Database.TransactionManager.StartWriteTransaction();
		}
		#region Methods
		#region ITransaction Members

		public void Commit()
		{
			if( m_WrappedTransaction != null)
				m_WrappedTransaction.Commit();
		}
		public void Abort()
		{
			if( m_WrappedTransaction != null)
				m_WrappedTransaction.Abort();
		}
		/// <summary>
		/// Releases any long-lived document lock before disposing the wrapped transaction.
		/// Disposing an AutoCAD transaction that was never committed aborts it. Clearing the field
		/// makes a second Dispose do nothing.
		/// </summary>
		public void Dispose()
		{
			if( m_WrappedTransaction != null)
			{
				UnlockDocument();
				m_WrappedTransaction.Dispose();
				m_WrappedTransaction = null;
			}
		}

		/// <summary>
		/// ForWrite opens happen inside a temporary document lock that is released as soon as this
		/// method returns. The lock covers only the open, not later edits made to the returned
		/// object. Every other mode goes straight to the wrapped transaction.
		/// </summary>
		public DBObject GetObject( ObjectId id, OpenMode mode )
		{
			if( mode == OpenMode.ForWrite )
			{
				// LockDocument's result is null-checked in finally, so a null lock is tolerated.
				DocumentLock docLock = Database.LockDocument();
				try
				{
					return m_WrappedTransaction.GetObject( id, mode );
				}
				catch{}
				finally
				{
					if( docLock != null )
						docLock.Dispose();
				}
			}
			return m_WrappedTransaction.GetObject( id, mode );
		}
		/// <summary>
		/// Same lock-around-open pattern as the two-argument overload, and also passes openErased
		/// through.
		/// </summary>
		public DBObject GetObject( ObjectId id, OpenMode mode, bool openErased)
		{
			if( mode == OpenMode.ForWrite )
			{
				DocumentLock docLock = Database.LockDocument();
				try
				{
					return m_WrappedTransaction.GetObject( id, mode, openErased );
				}
				catch{}
				finally
				{
					if( docLock != null )
						docLock.Dispose();
				}
			}
			return m_WrappedTransaction.GetObject( id, mode, openErased );
		}

		/// <summary>
		/// Same pattern, and also passes forceOpenOnLockedLayer through.
		/// </summary>
		public DBObject GetObject( ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer )
		{
			if( mode == OpenMode.ForWrite )
			{
				DocumentLock docLock = Database.LockDocument();
				try
				{
					return m_WrappedTransaction.GetObject( id, mode, openErased, forceOpenOnLockedLayer );
				}
				catch{}
				finally
				{
					if( docLock != null )
						docLock.Dispose();
				}
			}
			return m_WrappedTransaction.GetObject( id, mode, openErased, forceOpenOnLockedLayer );
		}
		#endregion		

		#region Symboltables
		/// <summary>
		/// Each parameterless getter opens its table read-only by the underlying database's table
		/// id. The as-cast returns null rather than throwing on a type mismatch.
		/// </summary>
		public BlockTable GetBlockTable()
		{
			return GetObject( AcadDatabase.BlockTableId, OpenMode.ForRead ) as BlockTable;
		}
		public LayerTable GetLayerTable()
		{
			return GetObject( AcadDatabase.LayerTableId, OpenMode.ForRead ) as LayerTable;
		}
		public LinetypeTable GetLinetypeTable()
		{
			return GetObject( AcadDatabase.LinetypeTableId, OpenMode.ForRead ) as LinetypeTable;
		}
		public DimStyleTable GetDimStyleTable()
		{
			return GetObject( AcadDatabase.DimStyleTableId, OpenMode.ForRead ) as DimStyleTable;
		}
		public TextStyleTable GetTextStyleTable()
		{
			return GetObject( AcadDatabase.TextStyleTableId, OpenMode.ForRead ) as TextStyleTable;
		}
		public RegAppTable GetRegAppTable()
		{
			return GetObject( AcadDatabase.RegAppTableId, OpenMode.ForRead ) as RegAppTable;
		}
		public ViewTable GetViewTable()
		{
			return GetObject( AcadDatabase.ViewTableId, OpenMode.ForRead ) as ViewTable;
		}
		public ViewportTable GetViewportTable()
		{
			return GetObject( AcadDatabase.ViewportTableId, OpenMode.ForRead ) as ViewportTable;
		}
		public UcsTable GetUcsTable()
		{
			return GetObject( AcadDatabase.UcsTableId, OpenMode.ForRead ) as UcsTable;
		}
		
		/// <summary>
		/// Mode overloads of the table getters. Passing ForWrite routes through GetObject's locking
		/// branch.
		/// </summary>
		public BlockTable GetBlockTable( OpenMode mode )
		{
			return GetObject( AcadDatabase.BlockTableId, mode ) as BlockTable;
		}
		public LayerTable GetLayerTable( OpenMode mode )
		{
			return GetObject( AcadDatabase.LayerTableId, mode ) as LayerTable;
		}
		public LinetypeTable GetLinetypeTable( OpenMode mode )
		{
			return GetObject( AcadDatabase.LinetypeTableId, mode ) as LinetypeTable;
		}
		public DimStyleTable GetDimStyleTable( OpenMode mode )
		{
			return GetObject( AcadDatabase.DimStyleTableId, mode ) as DimStyleTable;
		}
		public TextStyleTable GetTextStyleTable( OpenMode mode )
		{
			return GetObject( AcadDatabase.TextStyleTableId, mode ) as TextStyleTable;
		}
		public RegAppTable GetRegAppTable( OpenMode mode )
		{
			return GetObject( AcadDatabase.RegAppTableId, mode ) as RegAppTable;
		}
		public ViewTable GetViewTable( OpenMode mode )
		{
			return GetObject( AcadDatabase.ViewTableId, mode ) as ViewTable;
		}
		public ViewportTable GetViewportTable( OpenMode mode )
		{
			return GetObject( AcadDatabase.ViewportTableId, mode ) as ViewportTable;
		}
		public UcsTable GetUcsTable( OpenMode mode )
		{
			return GetObject( AcadDatabase.UcsTableId, mode ) as UcsTable;
		}
		#endregion

		#region ADD SymbolTableRecords

		/// <summary>
		/// Opens the block table for write, adds the record, then registers it with the
		/// transaction. Add must come first so the record is database-resident before registration.
		/// An exception from either step propagates after the lock is released.
		/// </summary>
		public ObjectId AddBlock( BlockTableRecord record )
		{
			ObjectId ret = ObjectId.Null;
			// This outer lock spans both the table open and the registration. The open also takes
			// its own nested lock inside GetObject.
			DocumentLock docLock = Database.LockDocument();
			try
			{
				ret = GetBlockTable( OpenMode.ForWrite ).Add( record );
				AddNewlyCreatedDBObject( record );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		/// <summary>
		/// Same add-and-register pattern as AddBlock, applied to the layer table.
		/// </summary>
		public ObjectId AddLayer( LayerTableRecord record )
		{
			ObjectId ret = ObjectId.Null;
			DocumentLock docLock = Database.LockDocument();
			try
			{
				ret = GetLayerTable( OpenMode.ForWrite ).Add( record );
				AddNewlyCreatedDBObject( record );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		/// <summary>
		/// Same pattern, applied to the linetype table.
		/// </summary>
		public ObjectId AddLinetype( LinetypeTableRecord record )
		{
			ObjectId ret = ObjectId.Null;
			DocumentLock docLock = Database.LockDocument();
			try
			{
				ret = GetLinetypeTable( OpenMode.ForWrite ).Add( record );
				AddNewlyCreatedDBObject( record );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		/// <summary>
		/// Same pattern, applied to the dimension style table.
		/// </summary>
		public ObjectId AddDimStyle( DimStyleTableRecord record )
		{
			ObjectId ret = ObjectId.Null;
			DocumentLock docLock = Database.LockDocument();
			try
			{
				ret = GetDimStyleTable( OpenMode.ForWrite ).Add( record );
				AddNewlyCreatedDBObject( record );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		/// <summary>
		/// Same pattern, applied to the text style table.
		/// </summary>
		public ObjectId AddTextStyle( TextStyleTableRecord record )
		{
			ObjectId ret = ObjectId.Null;
			DocumentLock docLock = Database.LockDocument();
			try
			{
				ret = GetTextStyleTable( OpenMode.ForWrite ).Add( record );
				AddNewlyCreatedDBObject( record );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		/// <summary>
		/// Same pattern, applied to the registered application table.
		/// </summary>
		public ObjectId AddRegApp( RegAppTableRecord record )
		{
			ObjectId ret = ObjectId.Null;
			DocumentLock docLock = Database.LockDocument();
			try
			{
				ret = GetRegAppTable( OpenMode.ForWrite ).Add( record );
				AddNewlyCreatedDBObject( record );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		/// <summary>
		/// Same pattern, applied to the view table.
		/// </summary>
		public ObjectId AddView( ViewTableRecord record )
		{
			ObjectId ret = ObjectId.Null;
			DocumentLock docLock = Database.LockDocument();
			try
			{
				ret = GetViewTable( OpenMode.ForWrite ).Add( record );
				AddNewlyCreatedDBObject( record );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		/// <summary>
		/// Same pattern, applied to the viewport table.
		/// </summary>
		public ObjectId AddViewport( ViewportTableRecord record )
		{
			ObjectId ret = ObjectId.Null;
			DocumentLock docLock = Database.LockDocument();
			try
			{
				ret = GetViewportTable( OpenMode.ForWrite ).Add( record );
				AddNewlyCreatedDBObject( record );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		/// <summary>
		/// Same pattern, applied to the UCS table.
		/// </summary>
		public ObjectId AddUcs( UcsTableRecord record )
		{
			ObjectId ret = ObjectId.Null;
			DocumentLock docLock = Database.LockDocument();
			try
			{
				ret = GetUcsTable( OpenMode.ForWrite ).Add( record );
				AddNewlyCreatedDBObject( record );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		#endregion

		#region Get SymbolTableRecords Ids
		/// <summary>
		/// Opens the table read-only and returns whatever id its string indexer gives for the name.
		/// No Has check is made first.
		/// </summary>
		public ObjectId GetBlockId( string key )
		{
			return GetBlockTable()[key];
		}
		public ObjectId GetLayerId( string key )
		{
			return GetLayerTable()[key];
		}
		public ObjectId GetLinetypeId( string key )
		{
			return GetLinetypeTable()[key];
		}
		public ObjectId GetDimStyleId( string key )
		{
			return GetDimStyleTable()[key];
		}
		public ObjectId GetTextStyleId( string key )
		{
			return GetTextStyleTable()[key];
		}
		public ObjectId GetRegAppId( string key )
		{
			return GetRegAppTable()[key];
		}
		public ObjectId GetViewId( string key )
		{
			return GetViewTable()[key];
		}
		public ObjectId GetViewportId( string key )
		{
			return GetViewportTable()[key];
		}
		public ObjectId GetUcsId( string key )
		{
			return GetUcsTable()[key];
		}
		#endregion
		#region Get Symboltables

		/// <summary>
		/// Two steps: a read-only table open to resolve the name to an id, then an open of the
		/// record in the requested mode. Only the second step takes the ForWrite lock.
		/// </summary>
		public BlockTableRecord GetBlock( string key, OpenMode mode )
		{
			return GetObject( GetBlockTable()[key], mode ) as BlockTableRecord;
		}
		public LayerTableRecord GetLayer( string key, OpenMode mode )
		{
			return GetObject( GetLayerTable()[key], mode ) as LayerTableRecord;
		}
		public LinetypeTableRecord GetLinetype( string key, OpenMode mode )
		{
			return GetObject( GetLinetypeTable()[key], mode ) as LinetypeTableRecord;
		}
		public DimStyleTableRecord GetDimStyle( string key, OpenMode mode )
		{
			return GetObject( GetDimStyleTable()[key], mode ) as DimStyleTableRecord;
		}
		public TextStyleTableRecord GetTextStyle( string key, OpenMode mode )
		{
			return GetObject( GetTextStyleTable()[key], mode ) as TextStyleTableRecord;
		}
		public RegAppTableRecord GetRegApp( string key, OpenMode mode )
		{
			return GetObject( GetRegAppTable()[key], mode ) as RegAppTableRecord;
		}
		public ViewTableRecord GetView( string key, OpenMode mode )
		{
			return GetObject( GetViewTable()[key], mode ) as ViewTableRecord;
		}
		public ViewportTableRecord GetViewport( string key, OpenMode mode )
		{
			return GetObject( GetViewportTable()[key], mode ) as ViewportTableRecord;
		}
		public UcsTableRecord GetUcs( string key, OpenMode mode )
		{
			return GetObject( GetUcsTable()[key], mode ) as UcsTableRecord;
		}

		/// <summary>
		/// Id-based overloads. If the id refers to a different kind of object, the as-cast yields
		/// null.
		/// </summary>
		public BlockTableRecord GetBlock( ObjectId id, OpenMode mode )
		{
			return GetObject( id, mode ) as BlockTableRecord;
		}
		public LayerTableRecord GetLayer( ObjectId id, OpenMode mode )
		{
			return GetObject( id, mode ) as LayerTableRecord;
		}
		public LinetypeTableRecord GetLinetype( ObjectId id, OpenMode mode )
		{
			return GetObject( id, mode ) as LinetypeTableRecord;
		}
		public DimStyleTableRecord GetDimStyle( ObjectId id, OpenMode mode )
		{
			return GetObject( id, mode ) as DimStyleTableRecord;
		}
		public TextStyleTableRecord GetTextStyle( ObjectId id, OpenMode mode )
		{
			return GetObject( id, mode ) as TextStyleTableRecord;
		}
		public RegAppTableRecord GetRegApp( ObjectId id, OpenMode mode )
		{
			return GetObject( id, mode ) as RegAppTableRecord;
		}
		public ViewTableRecord GetView( ObjectId id, OpenMode mode )
		{
			return GetObject( id, mode ) as ViewTableRecord;
		}
		public ViewportTableRecord GetViewport( ObjectId id, OpenMode mode )
		{
			return GetObject( id, mode ) as ViewportTableRecord;
		}
		public UcsTableRecord GetUcs( ObjectId id, OpenMode mode )
		{
			return GetObject( id, mode ) as UcsTableRecord;
		}

		// common blocks:
		public BlockTableRecord GetModelSpace( OpenMode mode )
		{
			// BlockTableRecord.ModelSpace is a block name, so this goes through the name overload
			// and its block table lookup.
			return GetBlock( BlockTableRecord.ModelSpace, mode );
		}
		public BlockTableRecord GetPaperSpace( OpenMode mode )
		{
			return GetBlock( BlockTableRecord.PaperSpace, mode );
		}
		public BlockTableRecord GetCurrentSpace( OpenMode mode )
		{
			// CurrentSpaceId is already an id, so this uses the id overload and skips the name
			// lookup.
			return GetBlock( AcadDatabase.CurrentSpaceId, mode );
		}
		#endregion

		#region Database Object stuff
		/// <summary>
		/// Database.AddDBObject makes the object database-resident and returns its new id. The
		/// object is then registered with the transaction. Both steps run under one document lock.
		/// </summary>
		public ObjectId AddDBObject( DBObject obj )
		{
			ObjectId id = ObjectId.Null;
			DocumentLock docLock = Database.LockDocument();
			try
			{
				id = AcadDatabase.AddDBObject( obj );
				AddNewlyCreatedDBObject( obj );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return id;
		}

		/// <summary>
		/// The target block is opened ForWrite first, which takes and releases its own lock.
		/// AddEntityToBlock then locks again around the append.
		/// </summary>
		public ObjectId AddEntityToModelSpace( Entity ent )
		{
			return AddEntityToBlock( GetModelSpace( OpenMode.ForWrite ), ent );
		}
		public ObjectId AddEntityToPaperSpace( Entity ent )
		{
			return AddEntityToBlock( GetPaperSpace( OpenMode.ForWrite ), ent );
		}
		public ObjectId AddEntityToCurrentSpace( Entity ent )
		{
			return AddEntityToBlock( GetCurrentSpace( OpenMode.ForWrite ), ent );
		}
		public ObjectId AddEntityToBlock( ObjectId blockId, Entity ent )
		{
			return AddEntityToBlock( GetBlock( blockId, OpenMode.ForWrite ), ent );
		}
		/// <summary>
		/// Core single-entity path that the other entity helpers funnel into. The entity is
		/// appended to the block, which assigns its id, and is then registered with the
		/// transaction.
		/// </summary>
		public ObjectId AddEntityToBlock( BlockTableRecord block, Entity ent )
		{
			ObjectId ret = ObjectId.Null;
			DocumentLock docLock = Database.LockDocument();
			try
			{
				ret = block.AppendEntity( ent );
				AddNewlyCreatedDBObject( ent );
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		/// <summary>
		/// Objects are added and registered one at a time under a single lock. If the third of five
		/// throws, the first two are already in the database and the transaction, and the partial
		/// id collection is not returned. Aborting the transaction undoes those two.
		/// </summary>
		public ObjectIdCollection AddDBObjects( DBObjectCollection objs )
		{
			ObjectIdCollection ret = new ObjectIdCollection();
			DocumentLock docLock = Database.LockDocument();
			try
			{
				foreach( DBObject obj in objs )
				{
					ret.Add( AcadDatabase.AddDBObject( obj ) );
					AddNewlyCreatedDBObject( obj );
				}
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}

		/// <summary>
		/// Overloads taking a DBObjectCollection: each opens the target block ForWrite and hands
		/// off to the block-record overload.
		/// </summary>
		public ObjectIdCollection AddEntitiesToModelSpace( DBObjectCollection ents )
		{
			return AddEntitiesToBlock( GetModelSpace( OpenMode.ForWrite ), ents );
		}
		public ObjectIdCollection AddEntitiesToPaperSpace( DBObjectCollection ents )
		{
			return AddEntitiesToBlock( GetPaperSpace( OpenMode.ForWrite ), ents );
		}
		public ObjectIdCollection AddEntitiesToCurrentSpace( DBObjectCollection ents )
		{
			return AddEntitiesToBlock( GetCurrentSpace( OpenMode.ForWrite ), ents );
		}
		public ObjectIdCollection AddEntitiesToBlock( ObjectId blockId, DBObjectCollection ents )
		{
			return AddEntitiesToBlock( GetBlock( blockId, OpenMode.ForWrite ), ents );
		}
		public ObjectIdCollection AddEntitiesToBlock( BlockTableRecord block, DBObjectCollection ents )
		{
			ObjectIdCollection ret = new ObjectIdCollection();
			DocumentLock docLock = Database.LockDocument();
			try
			{
				foreach( DBObject obj in ents )
				{
					// Items that are not Entity become null at this cast.
					ret.Add( block.AppendEntity( obj as Entity ) );
					AddNewlyCreatedDBObject( obj );
				}
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}

		/// <summary>
		/// Params form of AddDBObjects. With no arguments it still takes and releases the lock, and
		/// returns an empty collection.
		/// </summary>
		public ObjectIdCollection AddDBObjects( params DBObject[] objs )
		{
			ObjectIdCollection ret = new ObjectIdCollection();
			DocumentLock docLock = Database.LockDocument();
			try
			{
				foreach( DBObject obj in objs )
				{
					ret.Add( AcadDatabase.AddDBObject( obj ) );
					AddNewlyCreatedDBObject( obj );
				}
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}

		/// <summary>
		/// Params Entity overloads, mirroring the DBObjectCollection ones above.
		/// </summary>
		public ObjectIdCollection AddEntitiesToModelSpace( params Entity[] ents )
		{
			return AddEntitiesToBlock( GetModelSpace( OpenMode.ForWrite ), ents );
		}
		public ObjectIdCollection AddEntitiesToPaperSpace( params Entity[] ents )
		{
			return AddEntitiesToBlock( GetPaperSpace( OpenMode.ForWrite ), ents );
		}
		public ObjectIdCollection AddEntitiesToCurrentSpace( params Entity[] ents )
		{
			return AddEntitiesToBlock( GetCurrentSpace( OpenMode.ForWrite ), ents );
		}
		public ObjectIdCollection AddEntitiesToBlock( ObjectId blockId, params Entity[] ents )
		{
			return AddEntitiesToBlock( GetBlock( blockId, OpenMode.ForWrite ), ents );
		}
		public ObjectIdCollection AddEntitiesToBlock( BlockTableRecord block, params Entity[] ents )
		{
			ObjectIdCollection ret = new ObjectIdCollection();
			DocumentLock docLock = Database.LockDocument();
			try
			{
				foreach( Entity ent in ents )
				{
					ret.Add( block.AppendEntity( ent ) );
					AddNewlyCreatedDBObject( ent );
				}
			}
			catch( System.Exception ex )
			{
				throw ex;
			}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
			return ret;
		}
		#endregion

		/// <summary>
		/// Opens the object for write, which takes its own temporary lock, then locks again around
		/// Erase. Passing false for erasing unerases a previously erased object.
		/// </summary>
		public void EraseDBObject( ObjectId id, bool erasing )
		{
			DBObject obj = GetObject( id, OpenMode.ForWrite );
			DocumentLock docLock = Database.LockDocument();
			try
			{
				obj.Erase( erasing );
			}
			catch
			{}
			finally
			{
				if( docLock != null )
					docLock.Dispose();
			}
		}

		/// <summary>
		/// Registers the object with add set to true through the AutoCAD transaction manager, not
		/// through m_WrappedTransaction directly.
		/// </summary>
		private void AddNewlyCreatedDBObject( DBObject obj )
		{
			TransactionManager.WrappedTransactionManager.AddNewlyCreatedDBObject( obj, true );
		}

		/// <summary>
		/// Idempotent: a second call keeps the existing lock instead of taking another.
		/// </summary>
		public void LockDocument()
		{
			if( m_docLock == null )
				m_docLock = Database.LockDocument();
		}
		/// <summary>
		/// Idempotent. Dispose also calls this, so a held lock is released even if the caller never
		/// unlocks.
		/// </summary>
		public void UnlockDocument()
		{
			if( m_docLock != null )
			{
				m_docLock.Dispose();
				m_docLock = null;
			}
		}
		#endregion
		#region Properties
		/// <summary>
		/// Resolved on every access along the chain transaction manager → ArxDatabase →
		/// WrappedDatabase.
		/// </summary>
		private Autodesk.AutoCAD.DatabaseServices.Database AcadDatabase
		{
			get
			{
				return Database.WrappedDatabase;
			}
		}
		private ArxDatabase Database
		{
			get
			{
				return TransactionManager.Database;
			}
		}
		private Autodesk.AutoCAD.DatabaseServices.Transaction WrappedTransaction
		{
			get
			{
				return m_WrappedTransaction;
			}
		}
		public ArxDatabaseTransactionManager TransactionManager
		{
			get
			{
				return m_TransactionManager;
			}
		}
		#endregion

		#region ITransaction 成员
		#region ITransactionOperations 成员
		/// <summary>
		/// Registers directly on this wrapped transaction with the caller's flag. Unlike the Add
		/// helpers, it takes no document lock.
		/// </summary>
		public void AddNewlyCreatedDatabaseResidentObject( ArxDBObject obj, bool addOrRemove )
		{
			WrappedTransaction.AddNewlyCreatedDBObject( obj.WrappedDBObject, addOrRemove );
		}
		/// <summary>
		/// The cast maps AccessMode to OpenMode by underlying integer value, so the two enums must
		/// keep matching values. The opened object is then wrapped by ArxDBObject.ConvertFrom.
		/// </summary>
		public ArxDBObject GetObject( ArxObjectId id, AccessMode mode )
		{
			return ArxDBObject.ConvertFrom( GetObject( id.WrappedObjectId, (OpenMode)mode ) );
		}

		public ArxDBObject GetObject( ArxObjectId id, AccessMode mode, bool openErased )
		{
			return ArxDBObject.ConvertFrom( GetObject( id.WrappedObjectId, (OpenMode)mode, openErased ) );
		}

		public ArxDBObject GetObject( ArxObjectId id, AccessMode mode, bool openErased, bool forceOpenOnLockedLayer )
		{
			return ArxDBObject.ConvertFrom( GetObject( id.WrappedObjectId, (OpenMode)mode, openErased, forceOpenOnLockedLayer ) );
		}

		/// <summary>
		/// Wraps every object the wrapped transaction currently has open in an
		/// ArxDBObjectCollection.
		/// </summary>
		public ArxDBObjectCollection GetAllObjects()
		{
			return new ArxDBObjectCollection( WrappedTransaction.GetAllObjects() );
		}
		#endregion
		#endregion

		#region ITransaction 成员
		/// <summary>
		/// Explicit interface form that returns the same manager as the public property.
		/// </summary>
		IDatabaseTransactionManager ITransaction.TransactionManager
		{
			get
			{
				return m_TransactionManager;
			}
		}

		/// <summary>
		/// An object that is not an ArxDBObject becomes null at this cast before being passed on.
		/// </summary>
		public void AddNewlyCreatedDatabaseResidentObject( IDBObject obj, bool addOrRemov )
		{
			AddNewlyCreatedDatabaseResidentObject( obj as ArxDBObject, addOrRemov );
		}

		/// <summary>
		/// Rebuilds an ArxObjectId from the interface id's OldId, then uses the ArxObjectId
		/// overload with its mode cast and locking.
		/// </summary>
		public IDBObject GetObject( IObjectId id, AccessMode mode )
		{
			ArxObjectId arxId = new ArxObjectId(id.OldId);
			return GetObject( arxId, mode );
		}
		public IDBObject GetObject( IObjectId id, AccessMode mode, bool openErased )
		{
			ArxObjectId arxId = new ArxObjectId(id.OldId);
			return GetObject( arxId, mode, openErased );
		}
		public IDBObject GetObject( IObjectId id, AccessMode mode, bool openErased, bool forceOpenOnLockedLayer )
		{
			ArxObjectId arxId = new ArxObjectId(id.OldId);
			return GetObject( arxId, mode, openErased, forceOpenOnLockedLayer );
		}
		/// <summary>
		/// Explicit interface form, built the same way as the public GetAllObjects.
		/// </summary>
		IDBObjectCollection ITransactionOperations.GetAllObjects()
		{
			return new ArxDBObjectCollection( WrappedTransaction.GetAllObjects() );
		}
		#endregion

		#region ICloneable 成员
		/// <summary>
		/// Returns the wrapped AutoCAD transaction, which is null once Dispose has run.
		/// </summary>
		public object WrappedObject
		{
			get
			{
				return WrappedTransaction;
			}
			set
			{
				throw new Exception( "The method or operation is not implemented." );
			}
		}

		public object Clone()
		{
			throw new Exception( "The method or operation is not implemented." );
		}

		public void CopyFrom( object source )
		{
			throw new Exception( "The method or operation is not implemented." );
		}

		#endregion

		public int CompareTo( object obj )
		{
			throw new Exception( "The method or operation is not implemented." );
		}
	}
}
