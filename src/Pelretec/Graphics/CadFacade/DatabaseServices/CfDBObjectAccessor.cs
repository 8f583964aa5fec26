using System;

using Pelretec.Graphics.Interface.DatabaseServices;


namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary> 
	/// An RAII object used for accessing Cad managed database objects.
	/// All Cad managed database objects use this accessor type to
	/// manage accessing/opening database objects.
	/// <para>
	/// When an instance of this object is constructed, it opens a suitable
	/// and open CAD database object used by the wrapped managed object
	/// thereby puting the managed object in a buildable state. 
	/// When the instance of this object is destructed/disposed, it then
	/// closes the underlying CAD datatabase object using its DBTransaction
	/// instance (<see cref="Transaction"/>) thereby putting the corresponding 
	/// managed object in a non-buildable state.
	/// </para>
	/// </summary>
	internal class CfDBObjectAccessor<TCfDBObject,TIDBObject> : IDisposable
		where TCfDBObject : CfDBObject
		where TIDBObject : IDBObject
	{
		// remember the database object wrapper that we are managing its
		// underlying database every so often
		private TCfDBObject m_DBObjectWrapper = null;
		/// <summary>
		/// Stays null when the object was already open in the requested mode; disposal then leaves
		/// the object's open state untouched.
		/// </summary>
		private ITransaction Transaction = null;

		public const AccessMode READ = AccessMode.Read;
		public const AccessMode WRITE = AccessMode.Write;

		/// <summary> 
		/// Constructs a new instance with the argument <paramref name="aDBObject"/>.
		/// </summary>
		/// <param name="aDBObject">
		/// The DBObject instance to manage.
		/// </param>
		/// <remarks>
		/// 
		/// The DBObject is opened for read only operation in this
		/// constructor mode.
		/// 
		/// </remarks>
		public CfDBObjectAccessor(TCfDBObject aDBObject) : 
			this(aDBObject,AccessMode.Read,false,false) { }

		/// <summary> 
		/// Constructs a new instance with the argument <paramref name="aDBObject"/>.
		/// </summary>
		/// <param name="aDBObject">
		/// The DBObject instance to manage.
		/// </param>
		/// <param name="theAccessMode">
		/// The DBObject open mode i.e. <c>AccessMode.Read</c> or <c>AccessMode.Write</c>.
		/// </param>
		/// <remarks>
		/// No transaction is started when the DBObject is already
		/// open for the requested access mode.
		/// </remarks>
		public CfDBObjectAccessor(TCfDBObject aDBObject,AccessMode theAccessMode) : 
			this(aDBObject,theAccessMode,false,false) { }

		/// <summary> 
		/// Constructs a new instance with the argument <paramref name="aDBObject"/>.
		/// </summary>
		/// <param name="aDBObject">
		/// The DBObject instance to manage.
		/// </param>
		/// <param name="theAccessMode">
		/// The DBObject open mode i.e. <c>READ</c> or <c>WRITE</c>.
		/// </param>
		/// <param name="openErased">
		///	<c>true</c> indicates to open erase objects; <c>false</c> otherwise
		/// </param>
		/// <param name="forceOpenOnLockedLayer">
		///	<c>true</c> indicates to open objects on locked layers; <c>false</c> otherwise
		/// </param>
		/// <remarks>
		/// No transaction is started when the DBObject is already
		/// open for the requested access mode.
		/// </remarks>
		public CfDBObjectAccessor(TCfDBObject aDBObject,
								  AccessMode theAccessMode,
								  bool openErased,
								  bool forceOpenOnLockedLayer) {
			SetPrivate(aDBObject,theAccessMode,
					   openErased,forceOpenOnLockedLayer);
		}

		public void Set(TCfDBObject aDBObject,
						AccessMode theAccessMode,
						bool openErased,
						bool forceOpenOnLockedLayer) {
			// The previous transaction is committed, and the previous object's wrapped reference
			// cleared, before the accessor is retargeted.
			DisposeTransaction();
			SetPrivate(aDBObject,theAccessMode,
					   openErased,forceOpenOnLockedLayer);
		}

		/// <summary>
		/// Order matters: the wrapper must be stored first, because TransactionManager reads
		/// m_DBObjectWrapper.Id.Database.
		/// </summary>
		private void SetPrivate(TCfDBObject aDBObject,
								AccessMode theAccessMode,
								bool openErased,
								bool forceOpenOnLockedLayer) {

			m_DBObjectWrapper = aDBObject;
			if (theAccessMode == AccessMode.Write) {
				// Opening an object that is already open would be redundant; returning early also
				// leaves Transaction null, so dispose does nothing.
				if (m_DBObjectWrapper.IsWriteEnabled) return;
				Transaction = TransactionManager.StartWriteTransaction();
			}
			else {
				if (m_DBObjectWrapper.IsReadEnabled) return;
				Transaction = TransactionManager.StartTransaction();
			}
			// The opened object is attached to the wrapper and detached again in
			// DisposeTransaction.
			try {
				m_DBObjectWrapper.WrappedDBObject = 
					Transaction.GetObject(m_DBObjectWrapper.Id,theAccessMode,openErased,forceOpenOnLockedLayer);
			}
			catch {
				Transaction.Dispose();
				Transaction = null;
				throw;
			}
		}

		/// <summary>
		/// Uses the database of the managed object, not of aNDRObject, so both must belong to the
		/// same database.
		/// </summary>
		public void AddNewlyCreatedDatabaseResidentObject(CfDBObject aNDRObject, bool addOrRemove) {
			TransactionManager.AddNewlyCreatedDatabaseResidentObject(
				aNDRObject.WrappedDBObject,addOrRemove);
		}
		private IDatabaseTransactionManager TransactionManager {
			get { return m_DBObjectWrapper.Id.Database.TransactionManager; }
		}

		/// <summary>
		/// Commits rather than aborts, so changes made through the accessor persist even when the
		/// using block exits by exception.
		/// </summary>
		private void DisposeTransaction() {
			if (Transaction != null) {
				Transaction.Commit();
				Transaction.Dispose();
				Transaction = null;
				// Clearing the wrapped object puts the wrapper back in its unopened state, so
				// later accesses open it again.
				m_DBObjectWrapper.WrappedDBObject = null;
			}
		}

		/// <value> 
		/// Retrieves the managed DBObject shared reference that this macro
		/// object is wrapping "under the cover".
		/// Accessing of such properties are proceduraal in nature; therefore,
		/// care should taken when calling the following CAD-specific 
		/// accesor methods: <c>SetAsErased, Lock, Delete, Close, Clone, and
		/// Copy</c>.
		/// </value>
		public TIDBObject WrappedDBObject { 
   			// Throws InvalidCastException if the wrapped object is not a TIDBObject; yields null
   			// if nothing is open.
   			get { return (TIDBObject)m_DBObjectWrapper.WrappedDBObject; } 
		}

		/// <value>
		/// Retrieves the wrapped DBObject object instance.
		/// </value>
		public TCfDBObject DBObjectWrapper {
			get { return m_DBObjectWrapper; }
		}

		#region IDisposable Members

		/// <summary>
		/// Explicit implementation, so Dispose is reachable only through IDisposable, as with a
		/// using block.
		/// </summary>
		void IDisposable.Dispose()
		{
			DisposeTransaction();
		}

		#endregion
	}
}
