/*
 * Gives scoped read or write access to the database object behind a CfDBObject wrapper. On
 * construction or Set it first checks whether the wrapper is already open enough. If so it does
 * nothing. Otherwise it starts a transaction from the object's database transaction manager and
 * opens the object by id into the wrapper's WrappedDBObject. Disposal commits and disposes that
 * transaction and clears WrappedDBObject, so the opened object lives only as long as the accessor.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	internal class CfDBObjectAccessor<TCfDBObject, TIDBObject> : IDisposable
        where TCfDBObject : CfDBObject
        where TIDBObject : IDBObject
	{
		private TCfDBObject m_DBObjectWrapper;
		/// <summary>
		/// Stays null when the wrapper was already enabled; DisposeTransaction relies on that to
		/// leave such objects untouched.
		/// </summary>
		private ITransaction Transaction;

		public CfDBObjectAccessor(TCfDBObject aDBObject) : this(aDBObject, AccessMode.kForRead, false, false) {}

		public CfDBObjectAccessor(TCfDBObject aDBObject, AccessMode theAccessMode) : this(aDBObject, theAccessMode, false, false) {}

		public CfDBObjectAccessor(TCfDBObject aDBObject, AccessMode theAccessMode, bool openErased, bool forceOpenOnLockedLayer)
		{
			SetPrivate(aDBObject, theAccessMode, openErased, forceOpenOnLockedLayer);
		}

		public void Set(TCfDBObject aDBObject, AccessMode theAccessMode, bool openErased, bool forceOpenOnLockedLayer)
		{
			// Any transaction from the previous binding is committed and closed before the
			// accessor is pointed at the new object.
			DisposeTransaction();
			SetPrivate(aDBObject, theAccessMode, openErased, forceOpenOnLockedLayer);
		}

		private void SetPrivate(TCfDBObject aDBObject, AccessMode theAccessMode, bool openErased, bool forceOpenOnLockedLayer)
		{
			m_DBObjectWrapper = aDBObject;

			if (AccessMode.kForWrite == theAccessMode)
			{
				// An object that is already write-enabled needs no transaction, and its
				// WrappedDBObject is kept as it is.
				if (m_DBObjectWrapper.IsWriteEnabled)
					return; // already write-enabled (e.g. newly created object)
				else
					Transaction = TransactionManager.StartWriteTransaction();
			}
			else
			{
				if (m_DBObjectWrapper.IsReadEnabled)
					return; // already read or write-enabled (e.g. newly created object)
				else
					Transaction = TransactionManager.StartTransaction();
			}

			// This is reached only after a transaction was started. It replaces the wrapper's
			// WrappedDBObject with the object opened in the requested mode, which
			// DisposeTransaction later resets to null.
			m_DBObjectWrapper.WrappedDBObject = Transaction.GetObject(m_DBObjectWrapper.Id, theAccessMode, openErased, forceOpenOnLockedLayer);
		}

		public void AddNewlyCreatedDatabaseResidentObject(CfDBObject aNDRObject, bool addOrRemove)
		{
			TransactionManager.AddNewlyCreatedDatabaseResidentObject(aNDRObject.WrappedDBObject, addOrRemove);
		}

		private IDatabaseTransactionManager TransactionManager
		{
			// This is looked up through the bound wrapper's Id on every use, so it follows
			// whichever object Set bound last.
			get { return m_DBObjectWrapper.Id.Database.TransactionManager; }
		}
		
		private void DisposeTransaction()
		{
			if (null != Transaction)
			{
				// Read transactions are committed as well. Committing before Dispose keeps any
				// changes made through a write accessor.
				Transaction.Commit();
				Transaction.Dispose();
				Transaction = null;
				m_DBObjectWrapper.WrappedDBObject = null;
			}
		}

		public TIDBObject WrappedDBObject
		{
			get { return (TIDBObject)m_DBObjectWrapper.WrappedDBObject; }
		}

		public TCfDBObject DBObjectWrapper
		{
			get { return m_DBObjectWrapper; }
		}


		#region IDisposable Members

		void IDisposable.Dispose()
		{
			DisposeTransaction();
		}

		#endregion
	}	
}
