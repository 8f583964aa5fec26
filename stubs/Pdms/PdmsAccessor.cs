using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using NHibernate;
using NHibernate.Transaction;
using Pelretec.FrameWork;

// Stand-in for PDMS's data access (PdmsDars.dll): the accessor of a PDMS project's elements. PDMS
// is not here, so its elements are the nodes saved through this accessor, held in memory for the
// session (by ObjectId, in the identity map); nothing is read from or written to a PDMS database.
// It derives from the plug-in's PersistAccessor and the plug-in derives from it (025), so it is
// built into Pelretec.dll; PdmsDars.dll forwards it there.
namespace Pelretec.PdmsDars
{
    public class PdmsAccessor : PersistAccessor
    {
        public PdmsAccessor()
        {
        }

        /// <summary>
        /// Adds a database; the first one added is where new elements go.
        /// </summary>
        public void AddDb(DbCombo db)
        {
            m_dbIdToSession.Add(db.DbNumber, db);
            if (m_currentDb == null)
                m_currentDb = db;
        }

        public override bool CanWrite(ObjectId id)
        {
            return id != null && m_dbIdToSession.ContainsKey(id.DbId);
        }

        public override ICriteria CreateCriteria(Type persistentClass)
        {
            throw new NotSupportedException("PDMS的数据库不能用条件查询");
        }

        public override ICriteria CreateCriteria(Type persistentClass, string alias)
        {
            throw new NotSupportedException("PDMS的数据库不能用条件查询");
        }

        public override ITransaction BeginTransaction()
        {
            return new MemoryTransaction();
        }

        public override void Flush()
        {
        }

        public override NodeObject GetTree(ObjectId id)
        {
            return Get(id);
        }

        public override NodeObject GetTree(ObjectId id, int nLay)
        {
            return Get(id);
        }

        public override void GetTree(IList<ObjectId> idList, int nLay)
        {
        }

        public override void GetTree(IList<ObjectId> rootIdList)
        {
        }

        /// <summary>
        /// The saved elements whose owner is the World (or none).
        /// </summary>
        public override IList ReadRootSubObjects()
        {
            ArrayList roots = new ArrayList();
            foreach (NodeObject node in m_hash.Values)
            {
                if (node.Owner == null || node.Owner is World)
                    roots.Add(node);
            }
            return roots;
        }

        /// <summary>
        /// The elements are kept in their tree, so none is stored apart from its owner.
        /// </summary>
        public override IList GetSubObjects(NodeObject node)
        {
            return new ArrayList();
        }

        public override NodeObject Get(string strName)
        {
            foreach (NodeObject node in m_hash.Values)
            {
                if (node.Name == strName)
                    return node;
            }
            return null;
        }

        public override NodeObject Get(ObjectId id)
        {
            if (id == null)
                return null;
            return m_hash[id] as NodeObject;
        }

        public override object Get(Type clazz, object id)
        {
            NodeObject node = Get(id as ObjectId);
            return clazz.IsInstanceOfType(node) ? node : null;
        }

        /// <summary>
        /// Keeps the node and its subtree (their ids given already) in the database of the node's id.
        /// </summary>
        public override void SaveFromImport(NodeObject node)
        {
            DbCombo db;
            if (!m_dbIdToSession.TryGetValue(node.Id.DbId, out db))
            {
                throw new Exception(string.Format("找不到对应DbNumber({0})的数据库, 不能直接保存", node.Id.DbId));
            }
            Save(node, db);
        }

        private void Save(NodeObject node, DbCombo db)
        {
            if (!(node is World))
            {
                if (node.Id.ObjId > db.MaxObjId)
                    db.MaxObjId = node.Id.ObjId;
                node.Accessor = this;
                m_hash[node.Id] = node;
            }
            foreach (NodeObject sub in node.SubObjects)
            {
                sub.Owner = node;
                Save(sub, db);
            }
        }

        public override void Refresh(object obj)
        {
        }

        public override void Update(object obj)
        {
        }

        public override void Delete(object obj)
        {
            NodeObject node = obj as NodeObject;
            if (node == null)
                return;
            foreach (NodeObject sub in node.SubObjects)
                Delete(sub);
            m_hash.Remove(node.Id);
        }

        /// <summary>
        /// A transaction over elements held in memory: they change as they are set, so there is
        /// nothing to write or to roll back.
        /// </summary>
        private class MemoryTransaction : ITransaction
        {
            private bool m_bActive = true;
            private bool m_bCommitted;
            private bool m_bRolledBack;

            public bool IsActive { get { return m_bActive; } }
            public bool WasRolledBack { get { return m_bRolledBack; } }
            public bool WasCommitted { get { return m_bCommitted; } }

            public void Begin() { m_bActive = true; }
            public void Begin(IsolationLevel isolationLevel) { m_bActive = true; }
            public void Commit() { m_bActive = false; m_bCommitted = true; }
            public void Rollback() { m_bActive = false; m_bRolledBack = true; }
            public Task CommitAsync(CancellationToken cancellationToken = default(CancellationToken)) { Commit(); return Task.FromResult(0); }
            public Task RollbackAsync(CancellationToken cancellationToken = default(CancellationToken)) { Rollback(); return Task.FromResult(0); }
            public void Enlist(IDbCommand command) { }
            public void Enlist(DbCommand command) { }
            public void RegisterSynchronization(ISynchronization synchronization) { }
            public void Dispose() { m_bActive = false; }
        }
    }
}
