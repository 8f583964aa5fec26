namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Operations that can be performed by a transaction object
    /// </summary>
    public interface ITransactionOperations
    {
        /// <summary>
        /// The addOrRemove flag picks whether the object is added to or removed from the
        /// transaction.
        /// </summary>
        void AddNewlyCreatedDatabaseResidentObject(IDBObject obj, bool addOrRemove);
        IDBObject GetObject(IObjectId id, AccessMode mode);
        IDBObject GetObject(IObjectId id, AccessMode mode, bool openErased);
        /// <summary>
        /// Overloads add options to open erased objects and objects on locked layers.
        /// </summary>
        IDBObject GetObject(IObjectId id, AccessMode mode, bool openErased, bool forceOpenOnLockedLayer);
        IDBObjectCollection GetAllObjects();
    }
}
