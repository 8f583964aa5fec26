/*
 * Wraps an interface-layer database and exposes its symbol tables, named-object dictionary, spaces
 * and current drawing settings. Id properties forward straight to the wrapped database, while the
 * table and space properties build a new facade from those ids on every read. The setters of
 * current settings, both Insert paths and SaveAs all run while holding the lock from LockDocument.
 * That lock is null when the database belongs to no open document, and a using block accepts the
 * null and skips disposal. Overloads that take interface types unwrap CfDatabase and CfDBObject
 * arguments before forwarding, while getters, ReadDwgFile and AddDBObject take no lock.
 */
using System;
using System.IO;

using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.GraphicsSystem;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public sealed class CfDatabase : CfRXObject, IDatabase
	{
		/// <summary>
		/// The parameterless and flag constructors both obtain a new database from the
		/// application's DBObjectFactory and wrap it, passing the two flags through unchanged.
		/// </summary>
		public CfDatabase()
			: this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateDatabase())
		{
		}
		public CfDatabase(bool buildDefaultDrawing, bool noDocument)
			: this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateDatabase(buildDefaultDrawing, noDocument))
		{

		}
		public CfDatabase(IDatabase wrappee) : base(wrappee)
		{

		}

		#region Static Properties
			/// <summary>
			/// A new facade is built around the active document's database on every read, so two
			/// reads give distinct wrapper objects over the same database. If ActiveDocument is
			/// null, the .Database access throws NullReferenceException.
			/// </summary>
			public static CfDatabase CurrentDatabase { get { return new CfDatabase(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DocumentManager.ActiveDocument.Database); } }
		#endregion
		#region Properties
		/// <summary>
		/// Each read constructs a fresh table facade from the matching id property, so nothing is
		/// cached and repeated reads allocate new wrappers.
		/// </summary>
		public CfBlockTable		BlockTable		{ get { return new CfBlockTable(this.BlockTableId);			} }
		public CfDimStyleTable	DimStyleTable	{ get { return new CfDimStyleTable(this.DimStyleTableId);	} }
		public CfLayerTable		LayerTable		{ get { return new CfLayerTable(this.LayerTableId);			} }
		public CfLinetypeTable	LinetypeTable	{ get { return new CfLinetypeTable(this.LinetypeTableId);	} }
		public CfRegAppTable		RegAppTable		{ get { return new CfRegAppTable(this.RegAppTableId); } }
		public CfTextStyleTable	TextStyleTable	{ get { return new CfTextStyleTable(this.TextStyleTableId);	} }
		public CfUcsTable		UcsTable		{ get { return new CfUcsTable(this.UcsTableId);				} }
		public CfViewportTable	ViewportTable	{ get { return new CfViewportTable(this.ViewportTableId);	} }
		public CfViewTable		ViewTable		{ get { return new CfViewTable(this.ViewTableId);			} }
		public CfDBDictionary		NamedObjectsDictionary		{ get { return new CfDBDictionary(this.NamedObjectsDictionaryId);		} }

		public CfBlockTableRecord CurrentSpace { get { return new CfBlockTableRecord(this.CurrentSpaceId); } }
		public CfBlockTableRecord ModelSpace { get { return new CfBlockTableRecord(this.ModelSpaceId); } }
		#endregion
		#region Methods
		/// <summary>
		/// The facade's wrapped object is handed to the database without taking the document lock,
		/// and a null appendIt throws NullReferenceException here.
		/// </summary>
		public IObjectId AddDBObject(CfDBObject appendIt)
		{
			return this.WrappedDatabase.AddDBObject(appendIt.WrappedDBObject);
		}

		public IObjectId Insert(String blockName, CfDatabase dataBase, bool preserveSourceDatabase)
		{
			using(LockDocument())
				try
				{
					return this.WrappedDatabase.Insert(blockName, dataBase.WrappedDatabase, preserveSourceDatabase);
				} catch(Exception ex)
				{
					throw ex;
				}
		}

		public IObjectId Insert(String sourceBlockName, String destinationBlockName, CfDatabase dataBase, bool preserveSourceDatabase)
		{
			using(LockDocument())
				try
				{
					return this.WrappedDatabase.Insert(sourceBlockName, destinationBlockName, dataBase.WrappedDatabase, preserveSourceDatabase);
				} catch(Exception ex)
				{
					throw ex;
				}
		}

		/// <summary>
		/// Returns null for a database that sits in no open document; the callers here pass the
		/// result to using or check it for null before calling Dispose. Otherwise the method
		/// returns the document's own lock, and the caller must dispose it. The document is looked
		/// up twice, once in IsDocumentResident and again here.
		/// </summary>
		internal IDocumentLock LockDocument()
		{
			if(!IsDocumentResident)
				return null;

			return this.Document.LockDocument();
		}

		public bool IsDocumentResident { get { return this.Document != null; } }

		/// <summary>
		/// Nothing is stored here: each access asks the document manager for the document that
		/// holds the wrapped database, so the answer reflects the manager's state at the moment of
		/// the call.
		/// </summary>
		public IDocument Document { get { return Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DocumentManager.GetDocument(this.WrappedDatabase); } }
		#region IDatabase Members
		/// <summary>
		/// The as cast gives null when the wrapped RX object is not an IDatabase. The setter swaps
		/// the underlying database that this facade forwards to.
		/// </summary>
		public IDatabase WrappedDatabase
		{ 
			get { return WrappedRXObject as IDatabase; }
			set { WrappedRXObject = value; }
		}

		public IDatabaseTransactionManager TransactionManager { get { return WrappedDatabase.TransactionManager; } }

		public IObjectId	BlockTableId			{ get { return WrappedDatabase.BlockTableId; } }
		public IObjectId	DimStyleTableId			{ get { return WrappedDatabase.DimStyleTableId; } }
		public IObjectId	LayerTableId			{ get { return WrappedDatabase.LayerTableId; } }
		public IObjectId	LinetypeTableId			{ get { return WrappedDatabase.LinetypeTableId; } }
		public IObjectId	RegAppTableId			{ get { return WrappedDatabase.RegAppTableId; } }
		public IObjectId	TextStyleTableId		{ get { return WrappedDatabase.TextStyleTableId; } }
		public IObjectId	UcsTableId				{ get { return WrappedDatabase.UcsTableId; } }
		public IObjectId	ViewportTableId			{ get { return WrappedDatabase.ViewportTableId; } }
		public IObjectId	ViewTableId				{ get { return WrappedDatabase.ViewTableId; } }
		public IObjectId	NamedObjectsDictionaryId		{ get { return WrappedDatabase.NamedObjectsDictionaryId; } }
		public IObjectId	ByBlockLinetypeId		{ get { return WrappedDatabase.ByBlockLinetypeId; } }
		public IObjectId	ByLayerLinetypeId		{ get { return WrappedDatabase.ByLayerLinetypeId; } }
		public IObjectId	CurrentLinetypeId		
		{ 
			get { return WrappedDatabase.CurrentLinetypeId; } 
			set 
			{ 
				using(LockDocument())
					try
					{
						WrappedDatabase.CurrentLinetypeId = value; 
					}catch(Exception ex)
					{
						throw ex;
					}
			} 
		}
		public IObjectId	CurrentLayerId			
		{ 
			get { return WrappedDatabase.CurrentLayerId; } 
			set 
			{ 
				using(LockDocument())
					try
					{
						WrappedDatabase.CurrentLayerId = value; 
					}catch(Exception ex)
					{
						throw ex;
					}
			} 
		}
		public IObjectId	ContinuousLinetypeId	{ get { return WrappedDatabase.ContinuousLinetypeId; } }
		public IObjectId	CurrentSpaceId			{ get { return WrappedDatabase.CurrentSpaceId; } }
		public IObjectId	ModelSpaceId			{ get { return WrappedDatabase.ModelSpaceId; } }
		public IObjectId	CurrentDimensionStyleId	
		{ 
			get { return WrappedDatabase.CurrentDimensionStyleId; } 
			set 
			{ 
				using(LockDocument())
					try
					{
						WrappedDatabase.CurrentDimensionStyleId = value; 
					}catch(Exception ex)
					{
						throw ex;
					}
			} 
		}
		/// <summary>
		/// A CfDimStyleTableRecord facade is opened for read just long enough to hand its
		/// underlying record to the database, so the database receives that record rather than the
		/// facade. Any other value, including null, is assigned as given.
		/// </summary>
		public IDimStyleTableRecord DimstyleData
		{ 
			get { return WrappedDatabase.DimstyleData; } 
			set 
			{
				using(LockDocument())
					try
					{
						if(value is CfDimStyleTableRecord)
						{
							using(CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> idsAccessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>((CfDimStyleTableRecord) value, AccessMode.Read))
								WrappedDatabase.DimstyleData = idsAccessor.WrappedDBObject;
						}
						else
							WrappedDatabase.DimstyleData = value;
					}catch(Exception ex)
					{
						throw ex;
					}
			}
		}
		public IObjectId	CurrentDimensionTextStyleId		
		{ 
			get { return WrappedDatabase.CurrentDimensionTextStyleId; } 
			set 
			{ 
				using(LockDocument())
					try
					{
						WrappedDatabase.CurrentDimensionTextStyleId = value; 
					}catch(Exception ex)
					{
						throw ex;
					}
			} 
		}
		public IObjectId	LayerZeroId				{ get { return WrappedDatabase.LayerZeroId; } }
		public IObjectId	PaperSpaceVportId		{ get { return WrappedDatabase.PaperSpaceVportId; } }
		public IObjectId	CurrentTextStyleId		
		{ 
			get { return WrappedDatabase.CurrentTextStyleId; } 
			set 
			{ 
				using(LockDocument())
					try
					{
						WrappedDatabase.CurrentTextStyleId = value; 
					}catch(Exception ex)
					{
						throw ex;
					}
			} 
		}
		public bool LineWeightDisplay		
		{ 
			get { return WrappedDatabase.LineWeightDisplay; } 
			set 
			{ 
				using(LockDocument())
					try
					{
						WrappedDatabase.LineWeightDisplay = value; 
					}catch(Exception ex)
					{
						throw ex;
					}
			} 
		}

		/// <summary>
		/// A facade that arrives typed as IDBObject is routed to the overload above so that its
		/// wrapped object is what gets added. Other values, and null, go to the database as given.
		/// </summary>
		public IObjectId AddDBObject(IDBObject appendIt)
		{
			if(appendIt is CfDBObject)
				return this.AddDBObject(appendIt as CfDBObject);
			return this.WrappedDatabase.AddDBObject(appendIt);
		}

		/// <summary>
		/// A CfDatabase source is unwrapped to its wrapped database before inserting, any other
		/// IDatabase is passed through, and both cases run under the document lock.
		/// </summary>
		public IObjectId Insert(String blockName, IDatabase dataBase, bool preserveSourceDatabase)
		{
			using(LockDocument())
				try
				{
					if(dataBase is CfDatabase)
						return this.WrappedDatabase.Insert(blockName, (dataBase as CfDatabase).WrappedDatabase, preserveSourceDatabase);
					return this.WrappedDatabase.Insert(blockName, dataBase, preserveSourceDatabase);
				} catch(Exception ex)
				{
					throw ex;
				}
		}

		public IObjectId Insert(String sourceBlockName, String destinationBlockName, IDatabase dataBase, bool preserveSourceDatabase)
		{
			using(LockDocument())
				try
				{
					if(dataBase is CfDatabase)
						return this.WrappedDatabase.Insert(sourceBlockName, destinationBlockName, (dataBase as CfDatabase).WrappedDatabase, preserveSourceDatabase);
					return this.WrappedDatabase.Insert(sourceBlockName, destinationBlockName, dataBase, preserveSourceDatabase);
				} catch(Exception ex)
				{
					throw ex;
				}
		}

		/// <summary>
		/// Forwards straight to the wrapped database, with no document lock and no exception
		/// handling.
		/// </summary>
		public void ReadDwgFile(string fileName, FileShare fileSharing, bool allowCPConversion,
			string password)
		{
			this.WrappedDatabase.ReadDwgFile(fileName, fileSharing, allowCPConversion, password);
		}

		/// <summary>
		/// Any failure while locking or saving is passed on to the caller, so the caller can tell
		/// whether the file was written.
		/// </summary>
		public void SaveAs(String fileName)
		{
			// The lock is declared outside the try so that the finally block can dispose whatever
			// lock was obtained. If LockDocument itself throws, the variable stays null and
			// nothing is disposed.
			IDocumentLock theLock = null;
            try
            {
                theLock = this.LockDocument();
                this.WrappedDatabase.SaveAs(fileName);
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                if (theLock != null)
                    theLock.Dispose();
            }
		}
			
		/// <summary>
		/// Clones the wrapped database and wraps the copy in a new facade, rather than copying this
		/// facade.
		/// </summary>
		public override object Clone()
		{
			return new CfDatabase(this.WrappedDatabase.Clone() as IDatabase);
		}
		#endregion
		#endregion
	}
}
