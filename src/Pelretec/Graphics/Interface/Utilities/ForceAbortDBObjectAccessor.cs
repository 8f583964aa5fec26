/*
 * Accessor that abandons its changes: disposing it aborts any open transaction before the base
 * releases it.
 */
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.Interface.Utilities
{
     public class ForceAbortDBObjectAccessor<T> : DBObjectAccessor<T> where T : class ,IDBObject
    {
		public ForceAbortDBObjectAccessor(IObjectId id) : base(id) { }

		public ForceAbortDBObjectAccessor(IObjectId id, AccessMode mode) : base(id, mode) { }

		/// <summary>
		///   在DOcumentAccessor析构时强制取消事务
		/// </summary>
		protected override void DisposeTransaction()
		{
			if (Transaction != null)
			{
				// Abort must come before the base call, which disposes the transaction.
				Transaction.Abort();

				base.DisposeTransaction();
			}
		}
    }
}
