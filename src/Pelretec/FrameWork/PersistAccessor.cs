using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 数据访问基类: a module's databases (DbCombo by database number), the identity map of the
    /// nodes read (m_hash, by ObjectId) and the id building of new nodes.
    /// </summary>
    public abstract class PersistAccessor : IDisposable
    {
        protected Dictionary<uint, DbCombo> m_dbIdToSession = new Dictionary<uint, DbCombo>();
        protected DbCombo m_currentDb;
        protected Hashtable m_hash = new Hashtable();
        private Module m_owner;
        private uint m_nCurrentUserId;

        /// <summary>
        /// 所属模块
        /// </summary>
        public Module Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        /// <summary>
        /// The user number that new ids carry.
        /// </summary>
        public uint CurrentUserId
        {
            get { return m_nCurrentUserId; }
            set { m_nCurrentUserId = value; }
        }

        /// <summary>
        /// 识库: the nodes read or saved, by ObjectId.
        /// </summary>
        public Hashtable HashCache
        {
            get { return m_hash; }
        }

        /// <summary>
        /// The number of the database new nodes under the World go to.
        /// </summary>
        public uint DefaultDbNum
        {
            get { return m_currentDb.DbNumber; }
        }

        /// <summary>
        /// 注册读出的对象: the node reads through this accessor and is kept in the identity map.
        /// A node met for the first time is a proxy: its children are read when first asked for.
        /// </summary>
        public void RegObj(NodeObject obj)
        {
            if (obj == null)
            {
                return;
            }
            obj.Accessor = this;
            if (!m_hash.ContainsKey(obj.Id))
            {
                obj.SetProxy(true);
                m_hash.Add(obj.Id, obj);
            }
        }

        /// <summary>
        /// Gives node and its subtree new ids in the database of node's owner (the default
        /// database under the World), counting on from the database's highest ObjId.
        /// </summary>
        public void BuildObjectsId(NodeObject node)
        {
            NodeObject owner = node.Owner;
            DbCombo db = m_currentDb;
            if (owner != null && !(owner is World))
            {
                if (!m_dbIdToSession.TryGetValue(owner.Id.DbId, out db))
                {
                    throw new Exception(string.Format("找不到对应DbNumber({0})的数据库", owner.Id.DbId));
                }
            }
            BuildObjectsId(node, db);
        }

        private void BuildObjectsId(NodeObject node, DbCombo db)
        {
            ObjectId id = new ObjectId(0, ++db.MaxObjId);
            id.DbId = db.DbNumber;
            id.UserId = m_nCurrentUserId;
            node.Id = id;
            foreach (NodeObject sub in node.SubObjects)
            {
                sub.Owner = node;
                BuildObjectsId(sub, db);
            }
        }

        /// <summary>
        /// 保存新建的节点: it gets new ids, then is stored with its subtree.
        /// </summary>
        public virtual void Save(NodeObject node)
        {
            BuildObjectsId(node);
            SaveFromImport(node);
        }

        /// <summary>
        /// Looks the name up in every database; the first match is returned.
        /// </summary>
        public virtual NodeObject GetFromFullName(string strFullName)
        {
            foreach (DbCombo db in m_dbIdToSession.Values)
            {
                IList<NodeObject> objs = db.Session.CreateQuery("from NodeObject where Name = :name")
                    .SetString("name", strFullName).List<NodeObject>();
                if (objs.Count >= 1)
                {
                    RegObj(objs[0]);
                    return objs[0];
                }
            }
            return null;
        }

        public abstract bool CanWrite(ObjectId id);
        public abstract ICriteria CreateCriteria(Type persistentClass);
        public abstract ICriteria CreateCriteria(Type persistentClass, string alias);
        public abstract ITransaction BeginTransaction();
        public abstract void Flush();
        public abstract NodeObject GetTree(ObjectId id);
        public abstract NodeObject GetTree(ObjectId id, int nLay);
        public abstract void GetTree(IList<ObjectId> idList, int nLay);
        public abstract void GetTree(IList<ObjectId> rootIdList);
        public abstract IList ReadRootSubObjects();
        public abstract IList GetSubObjects(NodeObject node);
        public abstract NodeObject Get(string strName);
        public abstract NodeObject Get(ObjectId id);
        public abstract object Get(Type clazz, object id);
        public abstract void SaveFromImport(NodeObject node);
        public abstract void Refresh(object obj);
        public abstract void Update(object obj);

        /// <summary>
        /// 更新对象: Update(obj) with the given options.
        /// </summary>
        public virtual void Update(object obj, UpdateOptions options)
        {
            Update(obj);
        }
        public abstract void Delete(object obj);

        /// <summary>
        /// Empties the identity map.
        /// </summary>
        public virtual void Dispose()
        {
            m_hash.Clear();
        }
    }
}
