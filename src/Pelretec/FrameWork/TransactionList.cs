/*
 * Acts as one NHibernate ITransaction over several databases. Add pairs each database's
 * transaction with its DbCombo and records that database's MaxObjId; every other member forwards
 * to all held transactions in the order they were added. Rollback restores each recorded MaxObjId
 * before rolling that transaction back, so ids handed out by PersistAccessor.BuildObjectsId inside
 * the transaction are given out again. The three lists are parallel: index i in each belongs to
 * the same database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using NHibernate;
using NHibernate.Transaction;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// One transaction over several databases: each writable database's transaction is committed
    /// or rolled back in turn. A rollback also sets the database's MaxObjId back to what it was
    /// when the transaction began.
    /// </summary>
    public class TransactionList : ITransaction
    {
        private List<ITransaction> m_listTrans = new List<ITransaction>();
        private List<DbCombo> m_listDb = new List<DbCombo>();
        private List<uint> m_listMaxObjId = new List<uint>();

        public void Add(ITransaction trans, DbCombo db)
        {
            m_listTrans.Add(trans);
            m_listDb.Add(db);
            // The MaxObjId is recorded here, at Add, not at Begin. For example, if 100 is recorded
            // and three new nodes take 101..103, Rollback sets it back to 100 and the next save
            // gets 101 again.
            m_listMaxObjId.Add(db.MaxObjId);
        }

        public void Begin()
        {
            foreach (ITransaction trans in m_listTrans)
            {
                trans.Begin();
            }
        }

        public void Begin(IsolationLevel isolationLevel)
        {
            foreach (ITransaction trans in m_listTrans)
            {
                trans.Begin(isolationLevel);
            }
        }

        public void Commit()
        {
            foreach (ITransaction trans in m_listTrans)
            {
                trans.Commit();
            }
        }

        public void Rollback()
        {
            for (int i = 0; i < m_listTrans.Count; i++)
            {
                // The counter is restored before the rollback call, so this database's counter is
                // already back if its Rollback throws.
                m_listDb[i].MaxObjId = m_listMaxObjId[i];
                m_listTrans[i].Rollback();
            }
        }

        public Task CommitAsync(CancellationToken cancellationToken)
        {
            // Runs synchronously and ignores the token; the returned task is already complete.
            Commit();
            return Task.FromResult(0);
        }

        public Task RollbackAsync(CancellationToken cancellationToken)
        {
            Rollback();
            return Task.FromResult(0);
        }

        public bool IsActive
        {
            get
            {
                foreach (ITransaction trans in m_listTrans)
                {
                    if (trans.IsActive)
                    {
                        // The list is active if any one transaction is.
                        return true;
                    }
                }
                return false;
            }
        }

        public bool WasRolledBack
        {
            get
            {
                foreach (ITransaction trans in m_listTrans)
                {
                    if (!trans.WasRolledBack)
                    {
                        return false;
                    }
                }
                // True only if each transaction was rolled back and there is at least one; an
                // empty list reports false, and WasCommitted works the same way.
                return m_listTrans.Count > 0;
            }
        }

        public bool WasCommitted
        {
            get
            {
                foreach (ITransaction trans in m_listTrans)
                {
                    if (!trans.WasCommitted)
                    {
                        return false;
                    }
                }
                return m_listTrans.Count > 0;
            }
        }

        public void Enlist(DbCommand command)
        {
            foreach (ITransaction trans in m_listTrans)
            {
                // Each command is enlisted in every held transaction.
                trans.Enlist(command);
            }
        }

        public void RegisterSynchronization(ISynchronization synchronization)
        {
            foreach (ITransaction trans in m_listTrans)
            {
                trans.RegisterSynchronization(synchronization);
            }
        }

        public void Dispose()
        {
            foreach (ITransaction trans in m_listTrans)
            {
                trans.Dispose();
            }
        }
    }
}
