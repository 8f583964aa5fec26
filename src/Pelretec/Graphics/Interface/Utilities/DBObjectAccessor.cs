using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.Interface.Utilities
{
    /// <summary>
    /// Utility class used to get ahold of a DBObject
    /// </summary>
    public abstract class DBObjectAccessor : AbstractDBObjectAccessor
    {
        /// <summary>
        /// Caches the object from the DBObject getter. It is cleared when the transaction is
        /// released, so the next read opens the object again.
        /// </summary>
        protected IDBObject m_DBObject;

        protected DBObjectAccessor(IObjectId id) : base(id) { }
        protected DBObjectAccessor(IObjectId id, AccessMode mode) : base(id, mode) { }

        /// <summary>
        /// The base releases the transaction before the cached object is dropped. Subclasses commit
        /// or abort before calling this.
        /// </summary>
        protected override void DisposeTransaction()
        {
            base.DisposeTransaction();
            m_DBObject = null;
        }

        /// <summary>
        /// Gets the DBObject. Starts a transaction if necessary.
        /// </summary>
        public IDBObject DBObject
        {
            get
            {
                if (m_DBObject != null)
                {
                    return m_DBObject;
                }

                // A null Id returns null without starting a transaction.
                if (Id == null)
                {
                    return null;
                }

                // The transaction starts on first access and stays open until it is committed,
                // aborted or released.
                if (Transaction == null)
                {
                    Transaction = TransactionManager.StartTransaction(); 
                }

                // Opens with this accessor's mode, erased and locked-layer settings, and caches
                // the result.
                m_DBObject = Transaction.GetObject(Id, AccessMode, OpenErased, ForceOpenOnLockedLayer);

                return m_DBObject;
            }
        }
    }

    /// <summary>
    /// Use of the 'general' accessor does not imply the intent to explicitly write to the database.
    /// The transaction stays open until Commit or Abort is called.
    /// </summary>
    public class GeneralDBObjectAccessor : DBObjectAccessor
    {
        public GeneralDBObjectAccessor(IObjectId id) : base(id) {}
        public GeneralDBObjectAccessor(IObjectId id, AccessMode mode) : base(id, mode) { }

        public void Commit()
        {
            // With no open transaction this does nothing.
            if (Transaction != null)
            {
                Transaction.Commit();
                DisposeTransaction();
            }
        }

        public void Abort()
        {
            if (Transaction != null)
            {
                Transaction.Abort();
                DisposeTransaction();
            }
        }

    }

    /// <summary>
    /// Use of this accessor forces the transaction to be committed to the database when the
    /// accessor is disposed
    /// </summary>
    public class ForceCommitDBObjectAccessor : DBObjectAccessor
    {
        public ForceCommitDBObjectAccessor(IObjectId id) : base(id) { }
        public ForceCommitDBObjectAccessor(IObjectId id, AccessMode mode) : base(id, mode) { }

        protected override void DisposeTransaction()
        {
            // Commits before releasing. With no open transaction nothing happens, and the cached
            // object is not cleared.
            if (Transaction != null)
            {
                Transaction.Commit();
                base.DisposeTransaction();
            }
        }
    }

    /// <summary>
    /// Use of this accessor forces the transaction to be aborted from the database when the
    /// accessor is disposed
    /// </summary>
    public class ForceAbortDBObjectAccessor : DBObjectAccessor
    {
        public ForceAbortDBObjectAccessor(IObjectId id) : base(id) { }
        public ForceAbortDBObjectAccessor(IObjectId id, AccessMode mode) : base(id, mode) { }

        protected override void DisposeTransaction()
        {
            // Aborts before releasing. With no open transaction nothing happens, and the cached
            // object is not cleared.
            if (Transaction != null)
            {
                Transaction.Abort();
                base.DisposeTransaction();
            }
        }
    }

    /// <summary>
    /// Utility class used to get ahold of a DBObject
    /// </summary>
    public abstract class DBObjectAccessor<T> : AbstractDBObjectAccessor
        where T : class, IDBObject
    {
        protected T m_DBObject;

        protected DBObjectAccessor(IObjectId id) : base(id) { }
        protected DBObjectAccessor(IObjectId id, AccessMode mode) : base(id, mode) { }

        protected override void DisposeTransaction()
        {
            base.DisposeTransaction();
            m_DBObject = null;
        }

        /// <summary>
        /// Gets the DBObject. Starts a transaction if necessary.
        /// </summary>
        public T DBObject
        {
            get
            {
                if (m_DBObject != null)
                {
                    return m_DBObject;
                }

                if (Id == null)
                {
                    return null;
                }

                if (Transaction == null)
                {
                    Transaction = TransactionManager.StartTransaction();
                }

                // The as-cast yields null when the object is not a T. Null is not cached, so every
                // later read calls GetObject again.
                m_DBObject = Transaction.GetObject(Id, AccessMode, OpenErased, ForceOpenOnLockedLayer) as T;

                return m_DBObject;
            }
        }
    }
}
