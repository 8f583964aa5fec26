/*
 * Accessor whose caller decides the outcome by calling Commit or Abort; each ends the open
 * transaction and then releases it, and does nothing when none is open.
 */
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.Interface.Utilities
{
    public class GeneralDBObjectAccessor<T> : DBObjectAccessor<T> where T : class, IDBObject
    {
        public GeneralDBObjectAccessor(IObjectId id) : base(id) { }

        public GeneralDBObjectAccessor(IObjectId id, AccessMode mode) : base(id, mode) { }

        /// <summary>
        ///   以编程方式提交事务.
        /// </summary>
        public void Commit()
        {
            if (Transaction != null)
            {
                Transaction.Commit();

                // In AbstractDBObjectAccessor's version this disposes the transaction and clears
                // the field, so a later Commit, Abort or Dispose is a no-op.
                DisposeTransaction();
            }
        }

        /// <summary>
        ///   以编程方式取消事务
        /// </summary>
		public void Abort()
        {
            if (Transaction != null)
            {
                Transaction.Abort();

                DisposeTransaction();
            }
        }
    }

}
