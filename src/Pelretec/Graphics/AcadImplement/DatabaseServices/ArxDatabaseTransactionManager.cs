/*
 * Adapts AutoCAD's database TransactionManager to IDatabaseTransactionManager, pairing it with the
 * ArxDatabase it serves. Each method forwards to the native manager and wraps what comes back:
 * transactions become new ArxTransaction objects that refer back to this manager, and opened
 * objects pass through ArxDBObject.ConvertFrom. Interface overloads cast their arguments to the
 * Arx types and call the typed overloads.
 */
using System;

using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Provides utility method to help make dealing with
    /// lower level database objects easier.
    /// </summary>
    public class ArxDatabaseTransactionManager : IDatabaseTransactionManager
    {
        private Autodesk.AutoCAD.DatabaseServices.TransactionManager m_WrappedTransactionManager;
        private ArxDatabase m_Database;
        
        /// <summary>
        /// Internal. The database is stored as given and exposed through Database.
        /// </summary>
        internal ArxDatabaseTransactionManager(Autodesk.AutoCAD.DatabaseServices.TransactionManager theWrappedTransactionManager, ArxDatabase theDatabase)
        { 
            m_WrappedTransactionManager = theWrappedTransactionManager;
            m_Database = theDatabase;
        }

        /// <summary>
        /// Get the number of existing active transactions
        /// </summary>
        /// <returns>Count of the number of active transactions</returns>
        public int NumberOfActiveTransactions
        {
            get { return WrappedTransactionManager.NumberOfActiveTransactions; }
        }

        /// <summary>
        /// Get the most recently started pending transaction
        /// </summary>
        /// <returns>Most recent pending transaction</returns>
        public ArxTransaction TopTransaction
        {
            // Builds a new ArxTransaction on each read, so two reads return different wrapper
            // objects even for the same native transaction.
            get { return new ArxTransaction(WrappedTransactionManager.TopTransaction, this); }
        }

        /// <summary>
        /// Keep track of newly created database-resident objects
        /// </summary>
        /// <param name="obj">Object which is now database-resident</param>
        /// <param name="add">The status of the objects database-residency</param>
        public void AddNewlyCreatedDatabaseResidentObject(ArxDBObject obj,  bool add)
        {
           // Objects whose native object is null are skipped without error; otherwise the native
           // manager records the object, with add passed through unchanged.
           if(obj.WrappedDBObject != null)
               WrappedTransactionManager.AddNewlyCreatedDBObject( obj.WrappedDBObject, add ) ;
        }

        public ArxDBObject GetObject(ArxObjectId id, AccessMode mode)
        { 
            // AccessMode is cast by number to OpenMode, so the two enums must keep matching
            // values. The opened native object is wrapped through ConvertFrom.
            return ArxDBObject.ConvertFrom( WrappedTransactionManager.GetObject( id.WrappedObjectId , (Autodesk.AutoCAD.DatabaseServices.OpenMode)mode)) ;
        }

        public ArxDBObject GetObject(ArxObjectId id, AccessMode mode, bool openErased)
        {
            // Same as the two-argument overload, with openErased passed through so that erased
            // objects can be opened.
            return ArxDBObject.ConvertFrom(WrappedTransactionManager.GetObject(id.WrappedObjectId, (Autodesk.AutoCAD.DatabaseServices.OpenMode)mode, openErased) );
        }

        public ArxDBObject GetObject(ArxObjectId id, AccessMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            // Also passes forceOpenOnLockedLayer through to the native call.
            return ArxDBObject.ConvertFrom( WrappedTransactionManager.GetObject(id.WrappedObjectId, (Autodesk.AutoCAD.DatabaseServices.OpenMode)mode, openErased, forceOpenOnLockedLayer) );
        }

        public ArxDBObjectCollection GetAllObjects()
        {
            // Wraps the native result in a new ArxDBObjectCollection on each call.
            return new ArxDBObjectCollection(WrappedTransactionManager.GetAllObjects());
        }


        public ArxTransaction StartTransaction() 
        {
            // Every call starts a new native transaction; the caller is responsible for committing
            // or disposing the returned wrapper.
            return new ArxTransaction(WrappedTransactionManager.StartTransaction(), this);
        }

        public ArxTransaction StartWriteTransaction()
        {
            ArxTransaction tr = new ArxTransaction(WrappedTransactionManager.StartTransaction(), this);
            // Differs from StartTransaction only here: LockDocument is called on the transaction
            // before it is returned, so callers receive it with that step already done.
            tr.LockDocument();
            return tr;
        }

        #region ARX
        public Autodesk.AutoCAD.DatabaseServices.TransactionManager WrappedTransactionManager
        {
            get { return m_WrappedTransactionManager; }
        }
        #endregion ARX

        public ArxDatabase Database
        {
            get { return m_Database; }
        }

        #region IObjectServices Members

        ITransaction IDatabaseTransactionManager.TopTransaction
        {
            get { return TopTransaction; }
        }

        ITransaction IDatabaseTransactionManager.StartTransaction()
        {
            return StartTransaction();
        }

        ITransaction IDatabaseTransactionManager.StartWriteTransaction()
        {
            return StartWriteTransaction() ;
        }

        public void QueueForGraphicsFlush()
        {
            WrappedTransactionManager.QueueForGraphicsFlush();
        }

        #endregion

        #region IObjectServices Members


        public void AddNewlyCreatedDatabaseResidentObject(IDBObject obj, bool addOrRemove)
        {
            AddNewlyCreatedDatabaseResidentObject(obj as ArxDBObject, addOrRemove);
        }

        public IDBObject GetObject(IObjectId id, AccessMode mode)
        {
            // Interface overloads cast IObjectId to ArxObjectId as a reference cast, so an id from
            // another implementation throws InvalidCastException.
            return GetObject((ArxObjectId)id, mode);
        }

        public IDBObject GetObject(IObjectId id, AccessMode mode, bool openErased)
        {
            return GetObject((ArxObjectId)id, mode, openErased);
        }

        public IDBObject GetObject(IObjectId id, AccessMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            return GetObject((ArxObjectId)id, mode, openErased, forceOpenOnLockedLayer);
        }


        IDBObjectCollection ITransactionOperations.GetAllObjects()
        {
            return GetAllObjects();
        }

        #endregion

        #region IObjectWrapper Members

        public object WrappedObject
        {
            get
            {
                return WrappedTransactionManager;
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public void Dispose()
        {
            // Disposes the native transaction manager itself, not only this wrapper.
            WrappedTransactionManager.Dispose();
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region ICopyable Members

        public void CopyFrom(object source)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
