/*
 * Transaction entry point reached through IDatabase.TransactionManager. It starts plain or write
 * transactions, reports the count of active transactions and the TopTransaction, and inherits
 * further operations from ITransactionOperations.
 */
using System;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
	public interface IDatabaseTransactionManager :
		IRXObject,
		ICloneable,
		ICopyable,
		IComparable,
		IDisposableWrapper,
		IObjectWrapper,
		IDisposable,
		ITransactionOperations 
	{
		// Properties
		int NumberOfActiveTransactions { get; }
		ITransaction TopTransaction { get; }

		// Methods
		ITransaction StartTransaction();
		ITransaction StartWriteTransaction();
		void QueueForGraphicsFlush();
	}
}
