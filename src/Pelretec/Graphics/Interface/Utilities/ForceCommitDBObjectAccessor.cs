/*
 * Accessor that keeps its changes: disposing it commits any open transaction and then lets the
 * base release it.
 */
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.Interface.Utilities
{
    public class ForceCommitDBObjectAccessor<T> : DBObjectAccessor<T> where T : class, IDBObject
    {
        public ForceCommitDBObjectAccessor(IObjectId id) : base(id) { }

        public ForceCommitDBObjectAccessor(IObjectId id, AccessMode mode) : base(id, mode) { }

        protected override void DisposeTransaction()
        {
            if (Transaction != null)
            {
                // Commit comes before the base call so the changes are saved before the
                // transaction is disposed.
                Transaction.Commit();

                base.DisposeTransaction();
            }
        }
    }
}
