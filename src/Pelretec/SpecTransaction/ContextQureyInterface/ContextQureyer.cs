/*
 * Looks up catalogue component data in a local Access database through two separate NHibernate
 * sessions. DatabaseGeomIndexQueryer maps the SpecTransaction index entities and answers filtered
 * lookups by item, type, end types, standard and label. DataBaseGeometryQueryer maps the catalogue
 * node classes and loads or saves NodeObject trees. ScomContextQueryer joins the two: it takes the
 * ContextKey of the first index match and fetches the "_GM", "_PT" and "_DT" node sets named after
 * it. Each queryer is reached through a static Instance, opens its session on the first call that
 * needs it, and keeps that session for later calls.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using NHibernate;
using NHibernate.Cfg;
using System.Windows.Forms;


namespace Pelretec.SpecTransaction.ContextQureyInterface
{
    /// <summary>
    /// 使用数据库抽取构型元素的基类
    /// </summary>
    abstract class DataBaseQueryBase
    {
        /// <summary>
        /// Session opened by ReadData; it stays null until a ReadData call succeeds, so a failed
        /// open is retried on the next call.
        /// </summary>
        protected ISession m_reader = null;
        /// <summary>
        /// Database file path, set by each subclass constructor; ReadData builds the NHibernate
        /// configuration from it.
        /// </summary>
        protected string m_strPath;
        /// <summary>
        /// Must open the session if needed and report success; every public query calls it first
        /// and returns null when it fails.
        /// </summary>
        abstract protected bool ReadData();
    }
    /// <summary>
    ///从数据库中查询构件设计几何信息的基础方法.
    /// </summary>
    class DataBaseGeometryQueryer : DataBaseQueryBase
    {
        /// <summary>
        /// Created when the type is first used, so its constructor reads the install path from the
        /// framework Application at that moment.
        /// </summary>
        private static DataBaseGeometryQueryer m_Instance = new DataBaseGeometryQueryer();
        /// <summary>
        /// Accessor wrapping m_reader, created together with the session in ReadData; Query looks
        /// up nodes through it.
        /// </summary>
        PelretecAccessor m_Accessor;
        public static DataBaseGeometryQueryer Instance
        {
            get { return DataBaseGeometryQueryer.m_Instance; }
        }
        /// <summary>
        /// Last id handed out by ExtractMaxId; cached so that ids keep rising within one run
        /// without querying the table again.
        /// </summary>
        ObjectId m_MaxID;
        public DataBaseGeometryQueryer()
        {
            m_strPath = Pelretec.FrameWork.Application.Instance().PelretecPath + "\\Config\\Default\\StandardData\\CataContextConfig.mdb";
        }
        /// <summary>
        /// 从数据库中读取构型数据实体信息
        /// </summary>
        protected override bool ReadData()
        {
            try
            {
                if (this.m_reader == null)
                {
                    // Only the first successful call reaches here; later calls find m_reader set
                    // and return true at once.
                    Configuration cfg = new Configuration().Configure(DbConfig.BuildXmlReader(m_strPath));
                    // These mapped assemblies let the session load NodeObject and its subtypes.
                    // One assembly: add its "CatalogueDomain." and "DomainFrame." mappings.
                    foreach (string strRes in typeof(NodeObject).Assembly.GetManifestResourceNames())
                    {
                        if ((strRes.StartsWith("CatalogueDomain.") || strRes.StartsWith("DomainFrame.")) && strRes.EndsWith(".hbm.xml"))
                        {
                            cfg = cfg.AddResource(strRes, typeof(NodeObject).Assembly);
                        }
                    }
                    m_reader = cfg.BuildSessionFactory().OpenSession();
                    // The accessor is created only together with a new session, so m_Accessor is
                    // non-null whenever ReadData has returned true.
                    m_Accessor = new PelretecAccessor();
                    m_Accessor.AddSession(m_reader);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged rather than rethrown, and the method reports false so
                // callers can return null.
                ErrorManager.Error(new Exception("DataBaseQueryer.ReadData()" + ex.Message));
            }
            return false;
        }
        /// <summary>
        ///根据构件的名称进行查询
        /// </summary>
        public System.Collections.Generic.IList<NodeObject> Query(string strName)
        {
            try
            {
                if (!ReadData())
                {
                    return null;
                }
                IList<NodeObject> result = new List<NodeObject>();
                // A name with no node throws here; the catch below logs it and the method returns
                // null rather than an empty list.
                NodeObject node = m_Accessor.Get(strName);
                if (node == null)
                {
                    throw (new Exception("没有找到--" + strName));
                }
                if (node != null)
                {
                    // Calls GetTree for the node's id with the argument 20 before the node is
                    // returned, so the call goes through the same accessor and session as Get.
                    m_Accessor.GetTree(node.Id, 20);
                    result.Add(node);
                }
                return result;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(new Exception("DataBaseQueryer.Query()" + ex.Message));
            }
            return null;
        }
        /// <summary>
        ///保存构件的设计几何表达
        /// </summary>
        /// <param name="gmContext">构件的设计几何信息</param>
        public bool Save(NodeObject gmContext)
        {
            // Only GeometrySet, GTPortSet and DataSet roots are accepted; any other node type
            // returns false without touching the database.
            if (!(gmContext is GeometrySet || gmContext is GTPortSet || gmContext is DataSet))
            {
                return false;
            }
            // Ids are assigned to the whole tree before the transaction starts; the first
            // ExtractMaxId call also opens m_reader through ReadData, which the transaction below
            // relies on.
            if (!BuildId(gmContext))
            {
                return false;
            }
            ITransaction tran = null;
            try
            {
                tran = m_reader.BeginTransaction();
                MultiSave(gmContext, m_reader);
                tran.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                // Rolls back only a transaction that was begun and is still active, then logs and
                // falls through to return false.
                if (tran != null && tran.IsActive)
                {
                    tran.Rollback();
                }
                ErrorManager.Error(new System.Exception("DataBaseGeometryQueryer.Save()" + ex.Message));
            }
            finally
            {
                if (tran != null)
                {
                    tran.Dispose();
                }
            }
            return false;
        }
        /// <summary>
        /// 保存构件的设计几何表达
        /// </summary>
        private bool MultiSave(NodeObject gmContext, ISession curISs)
        {
            // The parent is saved before its children, depth first, so each child is saved after
            // the node its OwnerId points to.
            curISs.Save(gmContext);
            foreach (NodeObject subObject in gmContext.SubObjects)
            {
                MultiSave(subObject, curISs);
            }
            return true;
        }
        /// <summary>
        /// 从数据库中抽取提取最大的ObjectId
        /// </summary>
        private ObjectId ExtractMaxId()
        {
            try
            {
                // The table maximum is read only once; after that the cached value is advanced in
                // memory.
                if (m_MaxID == null)
                {
                    if (!ReadData())
                    {
                        return null;
                    }
                    string strSql = string.Format("select Max(temp.Id) from NodeObject as temp");
                    IQuery iqr = m_reader.CreateQuery(strSql);
                    IList<ObjectId> objectIds = iqr.List<ObjectId>();
                    if (objectIds == null || objectIds.Count <= 0 || objectIds[0] == null)
                    {
                        // An empty table or a null maximum starts numbering from this fixed id, so
                        // the first id handed out is (3100, 100001).
                        m_MaxID = new ObjectId(3100, 100000);
                    }
                    else
                    {
                        m_MaxID = objectIds[0];
                    }
                }
                // Each call returns one more than the previous id in the same EnvId; if the table
                // maximum is (E, 500), successive calls give (E, 501), (E, 502) and so on.
                m_MaxID = new ObjectId(m_MaxID.EnvId, m_MaxID.ObjId + 1);
                return m_MaxID;
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(new Exception("DataBaseGeometryQueryer.ExtractMaxId()" + ex.Message));
            }
            return null;
        }
        /// <summary>
        ///在存贮次序中建立父子结构关系
        /// </summary>
        private bool BuildId(NodeObject curObject)
        {
            // Numbers the tree in pre-order: the node gets the next id, then each child is pointed
            // at it through OwnerId and numbered in turn.
            curObject.Id = ExtractMaxId();
            if (curObject.Id == null)
            {
                return false;
            }
            foreach (NodeObject subObject in curObject.SubObjects)
            {
                subObject.OwnerId = curObject.Id;
                BuildId(subObject);
            }
            return true;
        }
    }
    /// <summary>
    /// 从数据库中查询检索索引信息
    /// </summary>
    class DatabaseGeomIndexQueryer : DataBaseQueryBase
    {
        private static DatabaseGeomIndexQueryer m_Instance = new DatabaseGeomIndexQueryer();
        public static DatabaseGeomIndexQueryer Instance
        {
            get { return DatabaseGeomIndexQueryer.m_Instance; }
        }
        public DatabaseGeomIndexQueryer()
        {
            // Same database file as DataBaseGeometryQueryer, but this class opens its own session
            // with a different set of mappings.
            m_strPath = Pelretec.FrameWork.Application.Instance().PelretecPath + "\\Config\\Default\\StandardData\\CataContextConfig.mdb";
        }
        /// <summary>
        /// 从数据库中读取构型数据实体信息
        /// </summary>
        protected override bool ReadData()
        {
            try
            {
                if (this.m_reader == null)
                {
                    Configuration cfg = new Configuration().Configure(DbConfig.BuildXmlReader(m_strPath));
                    // One assembly: add its "SpecTransaction." mappings.
                    foreach (string strRes in typeof(NodeObject).Assembly.GetManifestResourceNames())
                    {
                        // Only "SpecTransaction." mapping resources are added, so this session can
                        // load ScomQueryEntity, StandardQueryEntity and LabelQueryEntity but not
                        // the catalogue nodes.
                        if (strRes.StartsWith("SpecTransaction.") && strRes.EndsWith(".hbm.xml"))
                        {
                            cfg = cfg.AddResource(strRes, typeof(NodeObject).Assembly);
                        }
                    }
                    m_reader = cfg.BuildSessionFactory().OpenSession();
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(new Exception("DataBaseQueryer.ReadData()" + ex.Message));
            }
            return false;
        }
        /// <summary>
        /// 根据构件名称查询对象
        /// </summary>
        public IList<ScomQueryEntity> QueryScom(ScomQueryEntity squery)
        {
            try
            {
                IDictionary<string, string> parameters = new Dictionary<string, string>();
                string strSql = "from ScomQueryEntity as temp where temp.Item =:item";
                // Item is always part of the filter, with null bound as an empty string; the other
                // fields are added only when non-empty.
                parameters.Add("item", squery.Item ?? "");
                if (squery.Type != null && squery.Type.Length > 0)
                {
                    // For example, Type "A" with all end types empty gives "... where temp.Item
                    // =:item and temp.Type=:type" with two bound parameters.
                    strSql += " and temp.Type=:type";
                    parameters.Add("type", squery.Type);
                }
                if (squery.EtFirst != null && squery.EtFirst.Length > 0)
                {
                    strSql += " and temp.EtFirst=:etFirst";
                    parameters.Add("etFirst", squery.EtFirst);
                }
                if (squery.EtSecond != null && squery.EtSecond.Length > 0)
                {
                    strSql += " and temp.EtSecond=:etSecond";
                    parameters.Add("etSecond", squery.EtSecond);
                }
                if (squery.EtThird != null && squery.EtThird.Length > 0)
                {
                    strSql += " and temp.EtThird=:etThird";
                    parameters.Add("etThird", squery.EtThird);
                }
                if (squery.EtFourth != null && squery.EtFourth.Length > 0)
                {
                    strSql += " and temp.EtFourth=:etFourth";
                    parameters.Add("etFourth", squery.EtFourth);
                }
                // The dictionary keys must match the named parameters added to strSql; Query binds
                // each one as a string.
                return Query(strSql, parameters);
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(new System.Exception("DataBaseQueryer.QueryScom()" + ex.Message));
            }
            return null;
        }
        /// <summary>
        /// 根据构件型号查询所有端型号
        /// </summary>
        public IList<ScomQueryEntity> QueryEndType(ScomQueryEntity squery)
        {
            try
            {
                // Unlike QueryScom, both item and type are always bound, with null sent as an
                // empty string, so end-type fields are never filtered.
                string strSql = "from ScomQueryEntity as temp where temp.Item =:item and temp.Type=:type";
                IDictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("item", squery.Item ?? "");
                parameters.Add("type", squery.Type ?? "");
                return Query(strSql, parameters);
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(new System.Exception("DataBaseQueryer.QueryEndType()" + ex.Message));
            }
            return null;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="strSQL">查询条件</param>
        /// <param name="parameters">查询参数</param>
        private IList<ScomQueryEntity> Query(string strSQL, IDictionary<string, string> parameters)
        {
            try
            {
                if (!ReadData())
                {
                    return null;
                }
                IQuery iqr = m_reader.CreateQuery(strSQL);
                // Every parameter is bound with SetString, so only string-valued HQL parameters
                // are supported here.
                foreach (KeyValuePair<string, string> param in parameters)
                {
                    iqr.SetString(param.Key, param.Value);
                }
                return iqr.List<ScomQueryEntity>();
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(new System.Exception("DataBaseQueryer.Query()" + ex.Message));
            }
            return null;
        }
        /// <summary>
        /// 根据项目名称查询所有设备名称
        /// </summary>
        public IList<StandardQueryEntity> QueryStdNumber(StandardQueryEntity squery)
        {
            try
            {
                if (!ReadData())
                {
                    return null;
                }
                // Standard and item name are both required by the query; a null in either is bound
                // as an empty string.
                string strSql = "from StandardQueryEntity as temp where temp.StdName =:stdName and temp.ItemName=:itemName";
                IQuery iqr = m_reader.CreateQuery(strSql);
                iqr.SetString("stdName", squery.StdName ?? "");
                iqr.SetString("itemName", squery.ItemName ?? "");
                return iqr.List<StandardQueryEntity>();
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(new System.Exception("DataBaseQueryer.QueryEndType()" + ex.Message));
            }
            return null;
        }
        /// <summary>
        /// 根据元件类型查询所有标签
        /// </summary>
        public IList<LabelQueryEntity> QueryLabelForType(LabelQueryEntity squery)
        {
            try
            {
                if (!ReadData())
                {
                    return null;
                }
                // The bound value comes from squery.RefType while the compared property is
                // StdName.
                string strSql = "from LabelQueryEntity as temp where temp.StdName =:refType";
                IQuery iqr = m_reader.CreateQuery(strSql);
                iqr.SetString("refType", squery.RefType ?? "");
                return iqr.List<LabelQueryEntity>();
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(new System.Exception("DataBaseQueryer.QueryEndType()" + ex.Message));
            }
            return null;
        }
    }
    /// <summary>
    /// Combines the index lookup with the geometry lookup and shapes the results for callers; it
    /// holds no state of its own.
    /// </summary>
    public class ScomContextQueryer
    {
        /// <summary>
        /// 查询构件的构型信息
        /// </summary>
        public ScomQueryResult QueryScom(ScomQueryEntity squery)
        {
            ScomQueryResult result = new ScomQueryResult();
            // Only the first index match is used; further matches are ignored.
            IList<ScomQueryEntity> entries = DatabaseGeomIndexQueryer.Instance.QueryScom(squery);
            if (entries != null && entries.Count > 0)
            {
                // The three sets are looked up by path "/" + ContextKey + suffix; for ContextKey
                // "K1" the paths are "/K1_GM", "/K1_PT" and "/K1_DT".
                IList<NodeObject> sets = DataBaseGeometryQueryer.Instance.Query("/" + entries[0].ContextKey + "_GM");
                if (sets != null && sets.Count > 0)
                {
                    result.geometrySet = sets[0];
                    // StrDesc is filled from the first found set while it is still empty, checked
                    // in the order geometry, point, data.
                    if (result.StrDesc == "")
                    {
                        result.StrDesc = GetSType(sets[0].Accessor, sets[0].OwnerId);
                    }
                }
                sets = DataBaseGeometryQueryer.Instance.Query("/" + entries[0].ContextKey + "_PT");
                if (sets != null && sets.Count > 0)
                {
                    result.pointSet = sets[0];
                    if (result.StrDesc == "")
                    {
                        result.StrDesc = GetSType(sets[0].Accessor, sets[0].OwnerId);
                    }
                }
                sets = DataBaseGeometryQueryer.Instance.Query("/" + entries[0].ContextKey + "_DT");
                if (sets != null && sets.Count > 0)
                {
                    result.dataSet = sets[0];
                    if (result.StrDesc == "")
                    {
                        result.StrDesc = GetSType(sets[0].Accessor, sets[0].OwnerId);
                    }
                }
                // With no index match the result is returned with none of its fields set here,
                // rather than null.
                result.Name = entries[0].ContextKey;
            }
            return result;
        }
        /// <summary>
        /// 获得类型的描述说明
        /// </summary>
        private string GetSType(Pelretec.FrameWork.PersistAccessor acc, Pelretec.FrameWork.ObjectId cateId)
        {
            string strType = "";
            // Goes two levels up: cateId names a node, and the description is the name of that
            // node's owner.
            NodeObject cate = acc.Get(cateId);
            if (cate != null)
            {
                NodeObject owner = acc.Get(cate.OwnerId);
                // If the owner is missing, the name is treated as null.
                strType = owner == null ? null : owner.Name;
                if (strType == null)
                {
                    strType = "";
                }
                else
                {
                    // Drops the first character of the owner's name; an owner named "/Valve" gives
                    // "Valve".
                    strType = strType.Substring(1);
                }
            }
            return strType;
        }
        /// <summary>
        /// 查询端型
        /// </summary>
        public IList<EndTypeQueryResult> QueryEndType(ScomQueryEntity squery)
        {
            IList<EndTypeQueryResult> ets = new List<EndTypeQueryResult>();
            IList<ScomQueryEntity> entries = DatabaseGeomIndexQueryer.Instance.QueryEndType(squery);
            if (entries != null && entries.Count > 0)
            {
                // One EndTypeQueryResult per index row, carrying that row's four end-type fields
                // in order.
                foreach (ScomQueryEntity sc in entries)
                {
                    ets.Add(new EndTypeQueryResult(sc.EtFirst, sc.EtSecond, sc.EtThird, sc.EtFourth));
                }
            }
            return ets;
        }
        /// <summary>
        /// 所有设备
        /// </summary>
        public IList<StandardQueryEntity> QueryStdNumbers(StandardQueryEntity squery)
        {
            return DatabaseGeomIndexQueryer.Instance.QueryStdNumber(squery);
        }
        /// <summary>
        /// 查询标签
        /// </summary>
        public IList<LabelQueryEntity> QueryLabelForType(LabelQueryEntity squery)
        {
            return DatabaseGeomIndexQueryer.Instance.QueryLabelForType(squery);
        }
    }
}
