// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.TransactionManager):
// the nested transactions of one database.
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TransactionManager : RXObject
    {
        readonly Database m_database;
        readonly List<Transaction> m_transactions;

        internal TransactionManager(Database database)
        {
            m_database = database;
            m_transactions = new List<Transaction>();
        }

        /// <summary>A manager of the same transactions as the other (a document's, of its database's).</summary>
        internal TransactionManager(Database database, TransactionManager sharing)
        {
            m_database = database;
            m_transactions = sharing.m_transactions;
        }

        public Database Database { get { return m_database; } }

        public virtual Transaction StartTransaction()
        {
            Transaction t = new Transaction(this);
            m_transactions.Add(t);
            return t;
        }

        public Transaction TopTransaction
        {
            get { return m_transactions.Count == 0 ? null : m_transactions[m_transactions.Count - 1]; }
        }

        public int NumberOfActiveTransactions { get { return m_transactions.Count; } }

        internal bool Holds(DBObject obj)
        {
            foreach (Transaction t in m_transactions)
                if (t.Holds(obj))
                    return true;
            return false;
        }

        /// <summary>The objects the open transactions have opened.</summary>
        public DBObjectCollection GetAllObjects()
        {
            DBObjectCollection all = new DBObjectCollection();
            foreach (Transaction t in m_transactions)
                foreach (DBObject o in t.GetAllObjects())
                    if (!all.Contains(o))
                        all.Add(o);
            return all;
        }

        /// <summary>The stand-in host has no display to flush.</summary>
        public void QueueForGraphicsFlush() { }

        internal void End(Transaction t)
        {
            m_transactions.Remove(t);
        }

        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return GetObject(id, mode, false);
        }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            if (TopTransaction == null)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "no transaction");
            return TopTransaction.GetObject(id, mode, openErased);
        }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            if (TopTransaction == null)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "no transaction");
            return TopTransaction.GetObject(id, mode, openErased, forceOpenOnLockedLayer);
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (TopTransaction == null)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "no transaction");
            TopTransaction.AddNewlyCreatedDBObject(obj, add);
        }

        /// <summary>Remembers an object about to change, for the open transaction's Abort.</summary>
        internal void Changing(DBObject obj)
        {
            if (TopTransaction != null)
                TopTransaction.Remember(obj);
        }

    }
}
