/*
 * Wraps a database object either as a live instance held in the base class or as an object id, and
 * answers state questions from whichever of the two it currently has. The static ConvertFrom picks
 * the concrete wrapper from the object's interface type. Its id overload reads the object inside a
 * short transaction and then detaches it. Most property and method calls reach the object through
 * a CfDBObjectAccessor scoped to a using block. Delete and Dispose both clear the id, so
 * afterwards the wrapper no longer reports itself as database resident.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using IGrEntity = Pelretec.Graphics.Interface.IGrEntity;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfDBObject : CfRXObject, IDBObject
	{
		/// <summary>
		/// Id of the wrapped database object; null for a wrapper around a new, not yet stored
		/// object, and after Dispose or Delete.
		/// </summary>
		IObjectId m_id;

		protected CfDBObject()
		{
		}

		public CfDBObject( IDBObject wrappee )
		{
			WrappedDBObject = wrappee;

			// An object that is still new has no usable id yet, so the id is recorded only for
			// objects already in the database.
			if( ! WrappedDBObject.IsNewObject )
			{
				m_id = WrappedDBObject.Id;
			}
		}

		public CfDBObject( IObjectId id )
		{
			m_id = id;
		}

		public static CfDBObject ConvertFrom( IDBObject wrappee )
		{
			// Tested in order and the first matching interface decides the wrapper type; an object
			// of none of these kinds yields null.
			if( wrappee is IEntity )
			{
				return CfEntity.ConvertFrom( (IEntity)wrappee );
			}

			if( wrappee is ISymbolTableRecord )
			{
				return CfSymbolTableRecord.ConvertFrom( (ISymbolTableRecord)wrappee );
			}

			if( wrappee is ISymbolTable )
			{
				return CfSymbolTable.ConvertFrom( (ISymbolTable)wrappee );
			}

			if( wrappee is IDBDictionary )
			{
				return new CfDBDictionary( (IDBDictionary)wrappee ); 
			}

			if( wrappee is IXRecord )
			{
				return new CfXRecord( (IXRecord)wrappee ); 
			}

			return null;
		}

		public static CfDBObject ConvertFrom( IObjectId wrappee )
		{
			ITransaction tr;
	
			using( tr = wrappee.Database.TransactionManager.StartTransaction() )
			{
				CfDBObject obj = ConvertFrom( tr.GetObject( wrappee, AccessMode.kForRead ) );

				if( obj != null )
				{
					// Detaches the object read in the transaction before the transaction is
					// disposed. The object is dropped, not disposed, and from then on the wrapper
					// relies on the id its constructor recorded.
					obj.WrappedDBObject = null;
				}
				
				return obj;
			}
		}

		public override void Dispose()
		{
			if( WrappedDBObject != null )
			{
				WrappedDBObject.Dispose();
				WrappedDBObject = null;
			}

			// Clearing the id as well makes IsDatabaseResident and IsInitialized false after
			// disposal.
			m_id = null;
		}


		public override object Clone()
		{
			IDBObject obj = CloneWrappedDBObject();

			if( obj != null )
			{
				// The constructor records an id only when the clone does not report itself as new.
				return new CfDBObject( obj );
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Releases the live object but keeps the id, unlike Dispose.
		/// </summary>
		private void Close()
		{
			if( WrappedDBObject != null )
			{
				WrappedDBObject.Dispose();
				WrappedDBObject = null;
			}
		}

		protected IDBObject CloneWrappedDBObject()
		{
			using( CfDBObjectAccessor<CfDBObject,IDBObject> acc = new CfDBObjectAccessor<CfDBObject,IDBObject>( this, AccessMode.kForRead, true, true ) )
			{
				return acc.WrappedDBObject.Clone() as IDBObject;
			}
		}

		public bool IsDatabaseResident
		{
			get { return IsIdValid; }
		}

		bool IsIdValid
		{
			get { return ( m_id != null ) && m_id.IsValid; }
		}

		/// <summary>
		/// True when the wrapper can reach its object by either route: a valid id or a live wrapped
		/// object.
		/// </summary>
		protected bool IsInitialized
		{
			get { return ( IsIdValid || ( WrappedDBObject != null ) ); }
		}

		protected internal IObjectId InternalId
		{
			// Write-only; lets derived and same-assembly code replace the id without touching the
			// wrapped object.
			set { m_id = value; }
		}

		protected internal IDBObject WrappedDBObject
		{
			// Stored in the base class field; reads as null when that object is not an IDBObject.
			get { return WrappedRXObject as IDBObject; }
			set { WrappedRXObject = value; }
		}

		public IObjectId Id
		{
			get { return m_id; }
		}

		public bool IsNewObject
		{
			// True only while a live object is wrapped and no valid id is held. A wrapper built
			// from an id alone reports false.
			get { return !IsIdValid && ( WrappedDBObject != null ); }
		}

		public bool IsTransactionResident
		{
			get { return WrappedDBObject.IsTransactionResident; }
		}

		public bool IsWriteEnabled
		{
			get { return ( WrappedDBObject != null ) && WrappedDBObject.IsWriteEnabled; }
		}

		public bool IsReadEnabled
		{
			get { return ( WrappedDBObject != null ) && WrappedDBObject.IsReadEnabled; }
		}

		public bool IsErased
		{
			get 
			{
				using( CfDBObjectAccessor<CfDBObject,IDBObject> acc = new CfDBObjectAccessor<CfDBObject,IDBObject>( this, AccessMode.kForRead, true, true ) )
				{
					return acc.WrappedDBObject.IsErased;
				}
			}
			set 
			{
				using( CfDBObjectAccessor<CfDBObject,IDBObject> acc = new CfDBObjectAccessor<CfDBObject,IDBObject>( this, AccessMode.kForWrite, true, true ) )
				{
					// Any exception from setting the flag is caught here and not passed on to the
					// caller.
					try
					{
						acc.WrappedDBObject.IsErased = value;
					}
					catch {}
				}
			}
		}

		public IDBObjectExtendedData ExtendedData
		{
			get
			{
				using( CfDBObjectAccessor<CfDBObject,IDBObject> acc = new CfDBObjectAccessor<CfDBObject,IDBObject>( this, AccessMode.kForRead, true, true ) )
				{
					return acc.WrappedDBObject.ExtendedData;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfDBObject,IDBObject> acc = new CfDBObjectAccessor<CfDBObject,IDBObject>( this, AccessMode.kForWrite, true, true ) )
				{
					acc.WrappedDBObject.ExtendedData = value;
				}
			}
		}

		//
		// Methods
		//

		public IDBObjectExtendedData GetXDataForApplication( string appName )
		{
			using( CfDBObjectAccessor<CfDBObject,IDBObject> acc = new CfDBObjectAccessor<CfDBObject,IDBObject>( this, AccessMode.kForRead, true, true ) )
			{
				return acc.WrappedDBObject.GetXDataForApplication( appName );
			}
		}

		public void Delete()
		{
			// A stored object is flagged erased and its live instance released, while an unstored
			// one is disposed. Either way both the live instance and the id end up null, so
			// IsInitialized is false afterwards.
			if(IsDatabaseResident)
			{
				IsErased = true;
				Close();
			}
			else
			{
				Dispose();
			}
			m_id = null;
		}
	}
}
