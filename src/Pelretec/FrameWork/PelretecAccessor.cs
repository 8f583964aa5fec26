/*
 * Persistence accessor that spreads one node tree over several NHibernate sessions, one per
 * database number. Loaded nodes are cached in m_hash, keyed by ObjectId. Each id is routed to its
 * session through its DbId. Reads batch ids into HQL OR-queries of up to 250 terms, register the
 * results in the cache, and then link children to their owners while clearing proxy flags.
 * haveBeenGet records ids whose subtree has already been loaded, so GetTree skips them until
 * Refresh clears the set. Sessions with FlushMode.Never count as read-only references from other
 * projects: saves, updates and deletes on them show a message and throw, and they get no
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using System.Collections;
using Pelretec.FrameWork;

namespace Pelretec.FrameWork
{
    public class PelretecAccessor:PersistAccessor
	{
        #region session相关
        /// <summary>
        /// Registers the session under the DbCombo's DbNumber; a repeated number makes
        /// Dictionary.Add throw. The new database becomes current only when there is none yet, or
        /// when the current one is read-only or a reference database. Once a writable,
        /// non-reference database is current, later additions do not replace it.
        /// </summary>
        public void AddSession(ISession session, bool isRefDb)
        {
            DbCombo db = new DbCombo(session,isRefDb);
            this.m_dbIdToSession.Add(db.DbNumber, db);
            if (this.m_currentDb == null || this.m_currentDb.Session.FlushMode == FlushMode.Never || this.m_currentDb.IsRefDb)
            {
                this.m_currentDb = db;
            }
        }

        public void AddSession(ISession session)
        {
            this.AddSession(session, false);
        }

        /// <summary>
        /// Returns null for an unregistered DbId after logging a debug-level error; callers test
        /// for null.
        /// </summary>
        private ISession GetSession(ObjectId id)
        {
            DbCombo db = null;
            if (this.m_dbIdToSession.TryGetValue(id.DbId, out db))
            {
                return db.Session;
            }
            else
            {
                ErrorManager.Error(string.Format("{0}对应的数据库不存在", id), ErrorManager.eDebug);
                return null;
            }
        }

        public bool IsDbNumberExist(ObjectId id)
        {
            ISession session = this.GetSession(id);
            if (session == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Takes the text before ".mdb" and after the last backslash of each connection string, so
        /// "...\dir\pipe.mdb;..." is listed as "pipe". Every connection string must contain ".mdb".
        /// Read-only databases are flagged in the line.
        /// </summary>
        public List<string> GetDbList()
        {
            List<string> result = new List<string>();
            foreach (KeyValuePair<uint, DbCombo> comb in this.m_dbIdToSession)
            {
                string name = comb.Value.Session.Connection.ConnectionString;
                name = name.Remove(name.IndexOf(".mdb"));
                name = name.Substring(name.LastIndexOf("\\") + 1);
                
                result.Add(string.Format("数据库编号{0} 数据库名{1} {2}\n", comb.Value.DbNumber, name, comb.Value.Session.FlushMode == FlushMode.Never?"(引用自其他工程,只读)":""));
            }
            return result;
        }

        /// <summary>
        /// Only a registered, writable database can become the default; anything else throws.
        /// </summary>
        public uint DefaultDb
        {
            get
            {
                return this.m_currentDb.DbNumber;
            }
            set
            {
                DbCombo db = null;
                if (this.m_dbIdToSession.TryGetValue(value, out db))
                {
                    if (db.Session.FlushMode != FlushMode.Never)
                    {
                        this.m_currentDb = db;
                    }
                    else
                    {
                        throw new Exception("");
                    }
                }
                else
                {
                    throw new Exception("");
                }
            }
        }
        /// <summary>
        /// False both for an unknown database and for a read-only one.
        /// </summary>
        public override bool CanWrite(ObjectId id)
        {
            ISession session = this.GetSession(id);
            if (session == null || session.FlushMode == FlushMode.Never)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region 数据访问方法
        /// <summary>
        /// Builds one criteria per session inside a CriteriaList, so a query covers every
        /// registered database.
        /// </summary>
        public override ICriteria CreateCriteria(Type persistentClass)
        {
            CriteriaList crit = new CriteriaList(this);
            foreach(DbCombo db in m_dbIdToSession.Values)
            {
                crit.Add(db.Session.CreateCriteria(persistentClass));
            }
            return crit;
        }
        public override ICriteria CreateCriteria(Type persistentClass, string alias)
        {
            CriteriaList crit = new CriteriaList(this);
            foreach (DbCombo db in m_dbIdToSession.Values)
            {
                crit.Add(db.Session.CreateCriteria(persistentClass,alias));
            }
            return crit;
        }
        
        /// <summary>
        /// Read-only sessions are left out, so commit and rollback only touch writable databases.
        /// </summary>
        public override ITransaction BeginTransaction()
        {
            TransactionList trans = new TransactionList();
            foreach (DbCombo db in m_dbIdToSession.Values)
            {
                //只对可写的db开启事务
                if (db.Session.FlushMode != FlushMode.Never)
                {
                    trans.Add(db.Session.BeginTransaction(),db);
                }
            }
            return trans;
        }
        /// <summary>
        /// Always reports an assert-level error and then throws.
        /// </summary>
        public override void Flush()
        {
            Exception ex = new Exception("除了Admin模块 外界不允许显示调用这个接口");
            ErrorManager.Error(ex, ErrorManager.eAssert);
            throw ex;
        }
        
        private IList<NodeObject> QueryObjects(ISession session,string strHqlQuery)
        {
            IQuery q = session.CreateQuery(strHqlQuery);
           
            return q.List<NodeObject>();
        }

        /// <summary>
        /// Used as a set of ObjectIds whose children have been loaded; the values are always null.
        /// It is filled by GetTree(IList) and GetAllSubNode and emptied only by Refresh.
        /// </summary>
        private Hashtable haveBeenGet = new Hashtable();
        /// <summary>
        /// Loads the whole subtree, then returns through Get, which hides nodes whose owner chain
        /// does not reach a World.
        /// </summary>
        public override NodeObject GetTree(ObjectId id)
        {
            IList<ObjectId> rootIdList = new List<ObjectId>();
            rootIdList.Add(id);
            GetTree(rootIdList);
            return Get(id);
        }

        /// <summary>
        /// Depth-limited load. An id whose subtree is already loaded, or that does not resolve,
        /// returns without querying children.
        /// </summary>
        public override NodeObject GetTree(ObjectId id, int nLay)
        {
            NodeObject node = Get(id);
            if (haveBeenGet.ContainsKey(id))
            {
                return node;
            }
            if (node == null)
            {
                return null;
            }
            IList<ObjectId> rootIdList = new List<ObjectId>();
            rootIdList.Add(id);
            GetTree(rootIdList, nLay);
            return node;
        }

        /// <summary>
        /// Loads the roots by Id, then nLay layers of children by OwnerId; nLay 2 gives children
        /// and grandchildren. The caller's idList is cleared and refilled each layer, so afterwards
        /// it holds the unloaded frontier. Cached frontier nodes that were proxies are re-marked as
        /// proxy after CheckSubs clears the flags, so their own children still load lazily later.
        /// haveBeenGet is not updated here.
        /// </summary>
        public override void GetTree(IList<ObjectId> idList,int nLay)
        {
            IList<NodeObject> objList = GetElements(idList, this, "Id");
            while (nLay-- > 0 && idList.Count > 0)
            {
                IList<NodeObject> subList = GetElements(idList, this, "OwnerId");
                idList.Clear();

                foreach (NodeObject sub in subList)
                {
                    if (!haveBeenGet.ContainsKey(sub.Id))
                    {
                        idList.Add(sub.Id);
                    }
                    objList.Add(sub);
                }
            }
            List<NodeObject> alist = new List<NodeObject>();
            foreach (ObjectId a in idList)
            {
                NodeObject n = m_hash[a] as NodeObject;
                if (n != null)
                {
                    if (n.Id.ObjId > 0 && n.IsProxy())
                    {
                        alist.Add(n);
                    }
                }
            }
            CheckSubs(objList);
            foreach (NodeObject n in alist)
            {
                n.SetProxy(true);
            }
        }
        /// <summary>
        /// Drops null ids, the root id (ObjId 0) and already-loaded ids. It then takes every
        /// remaining id in the same session as the first one, loads those nodes and all their
        /// descendants, and recurses on the ids left over. The caller's list is consumed. In the
        /// design module it also pulls in referenced catalogue data.
        /// </summary>
        public override void GetTree(IList<ObjectId> rootIdList)
        {
            for (int i = 0; i < rootIdList.Count; i++)
            {
                if (rootIdList[i] == null || rootIdList[i].ObjId == 0 || haveBeenGet.ContainsKey(rootIdList[i]))
                {
                    // Decrementing i keeps the index on the element that shifted into this slot.
                    rootIdList.RemoveAt(i--);
                }
            }
            if (rootIdList.Count == 0)
            {
                return;
            }
            ISession session = GetSession(rootIdList[0]);
            IList<ObjectId> idsInSameDb = new List<ObjectId>();
            for (int i = 0; i < rootIdList.Count; i++)
            {
                if (session == GetSession(rootIdList[i]))
                {
                    // Ids are marked as loaded before the query runs, so a repeated id in a later
                    // call is not fetched again.
                    haveBeenGet.Add(rootIdList[i], null);
                    idsInSameDb.Add(rootIdList[i]);
                    rootIdList.RemoveAt(i--);
                }
            }
            IList<NodeObject> objList = 
                GetElements(idsInSameDb, this, "Id");
            GetAllSubNode(objList,session);
            if (Owner != null && Owner.Name == Module.DesignModule)
            {
                GetAllEntity(objList);
            }
            if (rootIdList.Count > 0)
            {
                GetTree(rootIdList);
            }
        }

        /// <summary>
        /// The loop is breadth-first over a growing list: children appended to objList are visited
        /// in turn, so the whole subtree below locked nodes is loaded. Only nodes whose Lock is
        /// true have their children queried. existedSubs prevents the same node from being added
        /// twice in one call.
        /// </summary>
        private void GetAllSubNode(IList<NodeObject> objList,ISession session)
        {
            IDictionary<NodeObject, int> existedSubs = new Dictionary<NodeObject, int>();
            foreach(NodeObject n in objList)
            {
                existedSubs.Add(n, 0);
            }
            StringBuilder finalImpl = null;
            int countImpl = 0;

            int hqlBufferLen = 250;


            for (int j = 0; j < objList.Count; j++)
            {
                if (objList[j].Lock)
                {
                    if (finalImpl == null)
                    {
                        finalImpl =
                            new StringBuilder(
                                string.Format("from NodeObject as temp where temp.OwnerId = '{0}'", objList[j].Id));
                    }
                    else
                    {
                        finalImpl.AppendFormat(" or temp.OwnerId = '{0}'", objList[j].Id);
                    }
                    countImpl++;
                }

                //每250句执行一次
                if (countImpl >= hqlBufferLen || j >= objList.Count-1 && finalImpl != null)
                {
                    IList<NodeObject> subs = QueryObjects(session, finalImpl.ToString());
                    foreach (NodeObject sub in subs)
                    {
                        // Skips nodes already in this batch or loaded by an earlier tree load. New
                        // nodes are cached and appended so their own children get queried.
                        if (!existedSubs.ContainsKey(sub) && !haveBeenGet.ContainsKey(sub.Id))
                        {
                            haveBeenGet.Add(sub.Id, null);
                            existedSubs.Add(sub, 0);
                            RegObj(sub);
                            objList.Add(sub);
                        }
                    }
                    finalImpl = null;
                    countImpl = 0;
                }
            }
            CheckSubs(objList);
        }

        /// <summary>
        /// Follows references into the catalogue module's accessor. First, Spref and Lstube ids
        /// give catalogue objects. Those objects' Catref ids, plus the objects themselves unless
        /// their Type is "Spco", are loaded next. Their Gmref, Ptref, Dtref, Ngmref and Pstref ids
        /// then have their full trees loaded. Objects without a given property are skipped.
        /// </summary>
        private void GetAllEntity(IList<NodeObject> objList)
        {
            PelretecAccessor catalogAccessor = Owner.Owner.OpenModule(Module.CataModule).Accessor as PelretecAccessor;
            IList<ObjectId> idList = GetIds(objList, "Spref Lstube");
            IList<NodeObject> objs = GetElements(idList, catalogAccessor, "Id");
            idList = GetIds(objs, "Catref");
            foreach (NodeObject n in objs)
            {
                if (n.Type != "Spco")
                {
                    idList.Add(n.Id);
                }
            }
            objs = GetElements(idList, catalogAccessor, "Id");
            idList = GetIds(objs, "Gmref Ptref Dtref Ngmref Pstref");
            catalogAccessor.GetTree(idList);
        }

        /// <summary>
        /// Collects the distinct cached owners of the batch that are still proxies, then clears the
        /// proxy flag on every batch node. A node is attached to its owner only if that owner is
        /// now non-proxy, which holds when the owner was itself in the batch. Owners outside the
        /// batch stay proxy and are not linked here.
        /// </summary>
        private void CheckSubs(IList<NodeObject> objList)
        {
            IDictionary<ObjectId, NodeObject> owners = new Dictionary<ObjectId, NodeObject>();
            NodeObject owner;
            
            foreach (NodeObject sub in objList)
            {
                owner = m_hash[sub.OwnerId] as NodeObject;
                if (owner != null)
                {
                    if (owner.IsProxy() && !owners.ContainsKey(owner.Id))
                    {
                        owners.Add(owner.Id, owner);
                    }
                }
            }
            foreach (NodeObject node in objList)
            {
                node.SetProxy(false);
            }
            NodeObject findOwner = null;
            foreach (NodeObject sub in objList)
            {
                if (owners.TryGetValue(sub.OwnerId, out findOwner))
                {
                    if (!findOwner.IsProxy())
                    {
                        findOwner.AddSubWithListKey(sub);
                    }
                }
            }
        }

        /// <summary>
        /// Groups ids by their session in acc, skipping ids with no database after a debug log.
        /// Each group is queried in 250-term batches on strField: "Id" fetches the nodes themselves
        /// and "OwnerId" fetches their children. Each distinct result is registered in acc's cache,
        /// which may belong to another module.
        /// </summary>
        private IList<NodeObject> GetElements(IList<ObjectId> elementIdList,PelretecAccessor acc,string strField)
        {
            IList<NodeObject> objList = new List<NodeObject>();
            IDictionary<ISession, IList> sessionToIDs = new Dictionary<ISession,IList>();
            ISession session;
            IList idList;

            foreach (ObjectId id in elementIdList)
            {
                session = acc.GetSession(id);
                if (session == null)
                {
                    ErrorManager.Error("找不到节点" + id.ToString(),ErrorManager.eDebug);
                    continue;
                }
                if (!sessionToIDs.TryGetValue(session, out idList))
                {
                    idList = new System.Collections.ArrayList();
                    sessionToIDs.Add(session, idList);
                }
                idList.Add(id);
            }
            foreach (ISession se in sessionToIDs.Keys)
            {
                foreach (string strHql in GetHqlList(strField, sessionToIDs[se]))
                {
                    foreach (NodeObject obj in QueryObjects(se, strHql))
                    {
                        if (objList.IndexOf(obj) < 0)
                        {
                            acc.RegObj(obj);
                            objList.Add(obj);
                        }
                    }
                }
            }
            return objList;
        }
        
        /// <summary>
        /// strRef is a space-separated list of property names read by reflection. The result keeps
        /// distinct, non-null ObjectId values, ordered by property and then by object.
        /// </summary>
        private IList<ObjectId> GetIds(IList<NodeObject> objlist, string strRef)
        {
            IList<ObjectId> ids = new List<ObjectId>();
            String[] refs = strRef.Split(new char[] { ' ' });
            foreach (string refOp in refs)
            {
                foreach (NodeObject obj in objlist)
                {
                    System.Reflection.PropertyInfo info = obj.GetType().GetProperty(refOp);
                    if (info != null)
                    {
                        ObjectId tmpId = info.GetValue(obj, null) as ObjectId;
                        if (tmpId != null && ids.IndexOf(tmpId) < 0)
                        {
                            ids.Add(tmpId);
                        }
                    }
                }
            }
            return ids;
        }
        
        /// <summary>
        /// Starts a new query at indices 0, 250, 500 and so on; 600 ids give three queries of 250,
        /// 250 and 100 terms. An empty list gives no queries. The list may hold ObjectIds or
        /// NodeObjects.
        /// </summary>
        private IList<string> GetHqlList(string strField, IList idOrObjList)
        {
            IList<string> strHqlList = new List<string>();
            StringBuilder finalImpl = null;
            for (int i = 0;i<idOrObjList.Count;i++)
            {
                object idOrObj = idOrObjList[i];
                ObjectId id = idOrObj is ObjectId ? idOrObj as ObjectId : (idOrObj as NodeObject).Id;
                if (i % 250 == 0)
                {
                    if (i > 0)
                    {
                        strHqlList.Add(finalImpl.ToString());
                        finalImpl = null;
                    }
                    
                    finalImpl =
                        new StringBuilder(
                            string.Format("from NodeObject as temp where temp.{0} = '{1}'", strField, id));
                }
                else
                {
                    finalImpl.AppendFormat(" or temp.{0} = '{1}'", strField, id);
                }
            }
            if (finalImpl != null)
            {
                strHqlList.Add(finalImpl.ToString());
            }
            return strHqlList;
        }
        #endregion
        
        #region 获取实体方法
        /// <summary>
        /// Concatenates the root's children from every session in dictionary order.
        /// </summary>
        public override System.Collections.IList ReadRootSubObjects()
        {
            //遍历整个session得到所有的session下的World的子
            IList objs = new System.Collections.ArrayList();
            foreach (DbCombo db in m_dbIdToSession.Values)
            {
                IList someObjs = GetSubObjects(Owner.Root,db.Session);
                foreach (object obj in someObjs)
                {
                    objs.Add(obj);
                }
            }
            return objs;
        }
        /// <summary>
        /// World children live in every database, so World is answered from all sessions; any other
        /// node is read from the session of its own DbId.
        /// </summary>
        public override System.Collections.IList GetSubObjects(NodeObject node)
        {
            if (node is World)
            {
                return ReadRootSubObjects();
            }
            return GetSubObjects(node,GetSession(node.Id));
        }
        public override NodeObject Get(string strName)
        {
            strName = strName.Trim();
            if (strName.Trim().IndexOf(' ') >= 0)
            {
                return GetFromFullName(strName);
            }
            if (strName.StartsWith("="))
            {
                return Get(new ObjectId(strName));
            }
            else if (strName == "/*")
            {
                return Get(new ObjectId(0, 0));
            }
            if (!strName.StartsWith("/"))
            {
                strName = "/" + strName;
            }
            foreach (DbCombo db in m_dbIdToSession.Values)
            {
                string strHql = "from NodeObject where Name = :name";
                IList<NodeObject> objs = db.Session.CreateQuery(strHql).SetString("name", strName).List<NodeObject>();

                if (objs.Count >= 1)
                {
                    RegObj(objs[0]);
                    return objs[0];
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the node only if it is a World or its owner chain reaches a World; nodes
        /// detached from the tree come back as null.
        /// </summary>
        public override NodeObject Get(ObjectId id)
        {
            NodeObject node =  GetNotCheckOwner(id);

            if (node == null)
            {
                return null;
            }
            if (node is World)
            {
                return node;
            }
            NodeObject fOwner = node.Owner;
            while (fOwner != null && !(fOwner is World))
            {
                fOwner = fOwner.Owner;
            }
            if (fOwner != null)
            {
                return node;
            }
            return null;
        }

        private NodeObject GetNotCheckOwner(ObjectId id)
        {
            if (id == null)
            {
                return null;
            }
            // ObjId 0 stands for the owning module's root World.
            if (id.ObjId == 0)
            {
                if (Owner == null)
                {
                    return null;
                }
                return Owner.Root;
            }
            if (m_hash.ContainsKey(id))
            {
                return m_hash[id] as NodeObject;
            }

            ISession session = GetSession(id);
            if (session == null)
            {
                return null;
            }
            
            // Exactly one row is required; zero or several rows give null.
            string strHql = string.Format("from NodeObject where id = '{0}'", id);
            IList< NodeObject> objs = QueryObjects(session, strHql);
            if (objs.Count == 1)
            {
                RegObj(objs[0]);
                return objs[0];
            }
            return null;
        }
        
        private IList GetSubObjects(NodeObject node,ISession session)
        {
            IQuery q = session.CreateQuery(string.Format("from NodeObject as temp where temp.OwnerId='{0}'",node.Id));
            IList objs = new System.Collections.ArrayList();
            foreach (NodeObject obj in q.List<NodeObject>())
            {
                RegObj(obj);
                objs.Add(obj);
            }
            return objs;
        }
        
        /// <summary>
        /// id must be an ObjectId, because the direct cast throws otherwise. The cache answers
        /// first, then the session's own Get, and any hit is registered.
        /// </summary>
        public override System.Object Get(System.Type clazz, System.Object id)
        {
            if (id == null)
            {
                return null;
            }
            ObjectId oid = (ObjectId)id;
            object result = m_hash[oid];
            if (result != null)
            {
                return result;
            }
            ISession session = GetSession(oid);
            if (session == null)
            {
                return null;
            }
            result = session.Get(clazz, oid);

            if (result != null)
            {
                RegObj(result as NodeObject);
            }
            return result;
        }
        #endregion
        
        #region 数据保存方法
        /// <summary>
        /// The target database comes from the node's DbId. An unknown database throws, and a
        /// read-only one shows a message before throwing.
        /// </summary>
        public override void SaveFromImport(NodeObject node)
        {
            DbCombo db = null;
            if (!m_dbIdToSession.TryGetValue(node.Id.DbId, out db))
            {
                throw new Exception(string.Format("找不到对应DbNumber({0})的数据库, 不能直接保存", node.Id.DbId));
            }
            //引用只读状态不允许保存
            if (db.Session.FlushMode == FlushMode.Never)
            {
                new Pelretec.Msg.Message("BaseTrans.MessageBox").AddParam("该数据库引用自其他工程,不允许修改").Invoke();
                throw new Exception("该数据库引用自其他工程,不允许修改");
            }
            Save(node, db);
        }
        /// <summary>
        /// Saves the node before its subtree; World itself is not saved, but its children are.
        /// db.MaxObjId tracks the highest ObjId written. Each child's Owner is set before it is
        /// saved, and a node enters the cache only after its whole subtree is done.
        /// </summary>
        private void Save(NodeObject node, DbCombo db)
        {
            if (!(node is World))
            {
                db.Session.Save(node);
                if (node.Id.ObjId > db.MaxObjId)
                {
                    db.MaxObjId = node.Id.ObjId;
                }
                //在识库中的已经注册过
                node.Accessor = this;
            }
            
            foreach (NodeObject sub in node.SubObjects)
            {
                sub.Owner = node;
                Save(sub, db);
            }
            if (!m_hash.ContainsKey(node.Id))
            {
                m_hash.Add(node.Id, node);
            }
        }

        #region refresh方法
        /// <summary>
        /// 刷新obj对应的对象
        /// </summary>
        /// <param name="obj">刷新的对象，一定要是被托管的对象</param>
        public override void Refresh(object obj)
        {
            NodeObject node = obj as NodeObject;
            if (node == null)
            {
                return;
            }

            // The refresh set is the node, its owner unless that is the World, and every cached
            // node that has the node on its cached owner chain.
            IList<NodeObject> toRefresh = new List<NodeObject>();
            toRefresh.Add(node);
            if (node.Owner != null && !(node.Owner is World))
            {
                toRefresh.Add(node.Owner);
            }

            //找到node下的所有子节点，包括所有的子节点，以及种子节点的 负责人节点
            foreach (NodeObject onSee in this.m_hash.Values)
            {
                NodeObject toSeeItsSubNode = onSee;
                if (IsItsSub(node, toSeeItsSubNode))
                {
                    toRefresh.Add(onSee);
                }
            }
            //清空所有的缓存并且使其变为集合节点
            foreach (NodeObject n in toRefresh)
            {
                // Each node is emptied, made a proxy, evicted from the cache and reloaded from its
                // session. A failed reload is logged and does not stop the rest.
                n.Clear();
                n.SetProxy(true);

                m_hash.Remove(n.Id);
                try
                {
                    this.GetSession(n.Id).Refresh(n);
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                }
            }
            //清空获取过队列
            haveBeenGet.Clear();
            //清空命令管理器
            this.Owner.CommandManager.Clear();
            // 必须这样,如果上一步Refresh(node) Hibernate层的缓存中存在node的话, 
            //Refresh(node)什么都不会做,node指向的对象就已经不正确了
            node = Get(node.Id);


            //消除界面上关于该节点的所有界面，重新创建该节点的所有节点树,并且自动更新名字管理
            this.Owner.Owner.ChangedEvent.DeleteNode(node);
            // Get can return null when the reloaded node no longer reaches a World; the UI node is
            // then only deleted, not recreated.
            if (node != null)
            {
                // 强制Get是该对象的SubObjects，确保树完整
                IList trash = node.SubObjects;
                this.Owner.Owner.ChangedEvent.CreateNode(node);
            }
        }
        /// <summary>
        /// Tests whether sub has itNode on its owner chain, walking up only through owners that
        /// are held in the cache.
        /// </summary>
        private bool IsItsSub(NodeObject itNode,NodeObject sub)
        {
            //判断itNode是node的子节点
            while (!(sub is World))
            {
                // Compares references, so only the cached instance of itNode counts.
                if (itNode == sub)
                {
                    return true;
                }
                // The walk stops with false at the first owner that is not cached.
                if (this.m_hash.ContainsKey(sub.OwnerId))
                {
                    //因为也执行了GetNode，所以到顶了之前都不用判断是否在识库里(可能是proxy)
                    sub = sub.Owner;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// The root World (ObjId 0) is ignored. A read-only database shows a message and then
        /// throws before any update.
        /// </summary>
        public override void Update(object obj)
        {
            NodeObject node = obj as NodeObject;
            NodeObject owner = node.Owner;
            if (node.Id.ObjId == 0)
            {
                return;
            }
            ISession session = GetSession(node.Id);
            //引用只读状态不允许修改
            if (session.FlushMode == FlushMode.Never)
            {
                new Pelretec.Msg.Message("BaseTrans.MessageBox").AddParam("该数据库引用自其他工程,不允许修改").Invoke();
                throw new Exception("该数据库引用自其他工程,不允许修改");
            }
            session.Update(obj);
            return;
        }

        //加载所有的子对象
        private void GetAllSubNoCache(NodeObject parent, List<NodeObject> list)
        {
            // Pre-order walk through SubObjects: each parent is listed before its descendants.
            list.Add(parent);
            foreach (NodeObject s in parent.SubObjects)
            {
                GetAllSubNoCache(s, list);
            }
        }
        /// <summary>
        /// Requires a NodeObject in a registered, writable database. GetAllSubNode first loads and
        /// caches the subtree below locked nodes. Every node in the pre-order list must be in the
        /// cache when it is deleted. Nodes leave the cache only after all deletes are issued, and
        /// then the node is detached from its owner.
        /// </summary>
        public override void Delete(object obj)
        {
            NodeObject node = obj as NodeObject;
            if (node == null)
            {
                throw new Exception("保存的类型" + obj.GetType().ToString() + "不匹配");
            }
            ISession session = GetSession(node.Id);
            if (session == null)
            {
                throw new Exception("不存在环境" + node.Id.EnvId.ToString() + "对应的数据库");
            }
            
            //引用只读状态不允许删除
            if (session.FlushMode == FlushMode.Never)
            {
                new Pelretec.Msg.Message("BaseTrans.MessageBox").AddParam("该数据库引用自其他工程,不允许修改").Invoke();
                throw new Exception("该数据库引用自其他工程,不允许修改");
            }
            
            IList<NodeObject> objList  = new List<NodeObject>();
            objList.Add(node);
            GetAllSubNode(objList, session);

            List<NodeObject> deleteList = new List<NodeObject>();
            GetAllSubNoCache(node, deleteList);
            foreach (NodeObject sub in deleteList)
            {
                if (!m_hash.ContainsKey(sub.Id))
                {
                    throw new Exception("重复删除" + sub.Id);
                }
                session.Delete(sub);
            }
            foreach (NodeObject sub in deleteList)
            {
                m_hash.Remove(sub.Id);
            }
            node.Owner.Remove(node);

            return;
        }
        #endregion
        
        #region 关闭方法
        /// <summary>
        /// Disposes the base accessor first, then closes and disposes each session and clears the
        /// table. Any exception is logged and swallowed, and so is a failure while logging it.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                base.Dispose();
                foreach (DbCombo db in m_dbIdToSession.Values)
                {
                    db.Session.Close();
                    db.Session.Dispose();
                }
                m_dbIdToSession.Clear();
            }
            catch (Exception e)
            {
                try
                {
                    ErrorManager.Error(e);
                }
                catch { }
            }
        }
        #endregion
	}   
}
