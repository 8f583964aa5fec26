/*
 * Opens one database object through its own ArxTransaction and keeps both alive until disposal, so
 * a caller can read DBObject inside a using block. Every constructor and Set go through
 * SetPrivate. SetPrivate starts a transaction on the id's database and opens the object. If
 * opening fails, it disposes the transaction before rethrowing. Set and Dispose end the current
 * transaction through DisposeTransaction, which commits before disposing.
 */
using System;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    using Pelretec.Graphics.Interface.DatabaseServices;

    using OAXTransaction = Autodesk.AutoCAD.DatabaseServices.Transaction;
    using OAXTransactionManager = Autodesk.AutoCAD.DatabaseServices.TransactionManager;

    /// <summary>
    /// Utility class to simplify access to DBObject.
    /// </summary>
    public class ArxDBObjectAccessor<TArxDBObject> : IDisposable
        where TArxDBObject : ArxDBObject
    {
        /// <summary>
        /// Holds the opened object; the as cast leaves it null when the opened object is not a
        /// TArxDBObject.
        /// </summary>
        private TArxDBObject m_DBObject = null;
        private ArxTransaction Transaction = null;

        public ArxDBObjectAccessor(ArxObjectId aDBObjectId)
            : this(aDBObjectId, AccessMode.Read, false, false)
        {
        }

        public ArxDBObjectAccessor(ArxObjectId aDBObjectId, AccessMode theAccessMode)
            : this(aDBObjectId, theAccessMode, false, false)
        {
        }

        public ArxDBObjectAccessor(ArxObjectId aDBObjectId, AccessMode theAccessMode, bool openErased, bool forceOpenOnLockedLayer)
        {
            this.SetPrivate(aDBObjectId, theAccessMode, openErased, forceOpenOnLockedLayer);
        }

        public void Set(ArxObjectId aDBObjectId, AccessMode theAccessMode, bool openErased, bool forceOpenOnLockedLayer)
        {
            // Ends the previous transaction first, committing it, so one accessor never holds two
            // transactions at once.
            this.DisposeTransaction();
            this.SetPrivate(aDBObjectId, theAccessMode, openErased, forceOpenOnLockedLayer);
        }

        private void SetPrivate(ArxObjectId aDBObjectId, AccessMode theAccessMode, bool openErased, bool forceOpenOnLockedLayer)
        {
            // Write access uses StartWriteTransaction; every other mode uses a plain
            // StartTransaction.
            if (theAccessMode == AccessMode.Write)
                this.Transaction = aDBObjectId.Database.TransactionManager.StartWriteTransaction();
            else
                this.Transaction = aDBObjectId.Database.TransactionManager.StartTransaction();

            try
            {
                this.m_DBObject = this.Transaction.GetObject(aDBObjectId, theAccessMode, openErased, forceOpenOnLockedLayer) as TArxDBObject;
            }
            catch
            {
                // A throwing constructor gives the caller no accessor to dispose, so the
                // transaction is released here before the exception moves on.
                this.Transaction.Dispose();
                this.Transaction = null;
                throw;
            }
        }

        private void DisposeTransaction()
        {
            if (this.Transaction != null)
            {
                // Commit runs in every access mode, so edits made to a write-opened object are
                // kept.
                this.Transaction.Commit();
                this.Transaction.Dispose();
                this.Transaction = null;
                this.m_DBObject = null;
            }
        }

        public TArxDBObject DBObject
        {
            get
            {
                return this.m_DBObject;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Explicit implementation: Dispose is reachable only through an IDisposable reference,
        /// such as the one a using statement holds.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.DisposeTransaction();
        }

        #endregion
    }
}
