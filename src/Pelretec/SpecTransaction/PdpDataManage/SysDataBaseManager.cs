/*
 * Loads an EDB folder of DBF tables into typed objects and answers lookups over them. The
 * constructor reads OVERALL.DBF into RootIndices, then reads the file listed under "ref_tab" into
 * CodeReferenceTable, then fills two fixed string maps; this order matters because every later
 * table path is found through RootIndices. Query<T>(path) turns each DBF row into a new T by
 * matching column names to public properties, and caches the objects per path in m_connectionPool
 * so each file is parsed once. Query<T>() maps a known type to its RootIndices key and reuses the
 * path query, while the remaining methods are dictionary lookups with fallbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Pelretec.SpecTransaction.PdpDataManage
{
    class SysDataBaseManager
    {
        /// <summary>
        /// Root folder; its full path replaces the "&gt;EDB" marker in table paths read from
        /// OVERALL.DBF.
        /// </summary>
        private DirectoryInfo m_EdbDirectory;

        //EDB根索引
        //<键，具体数据索引文件路径>
        Dictionary<string, string> RootIndices = new Dictionary<string, string>();

        //物项表
        //<编码，节点>
        Dictionary<string, PdpItemRefNode> CodeReferenceTable = new Dictionary<string, PdpItemRefNode>();

        //连接池
        Dictionary<string, List<object>> m_connectionPool = new Dictionary<string, List<object>>();

        /// <summary>
        /// Maps an item name to the value returned by QueryPelretecGTypeByPdsoft; keys compare
        /// case-sensitively, so "elbo" misses and yields an empty string.
        /// </summary>
        private Dictionary<string, string> m_gTypeDict = new Dictionary<string, string>();
        /// <summary>
        /// Maps a source name to the value returned by QueryPelretecSkeyByPdsoft; many source names
        /// share one value, as the three GATEV entries do.
        /// </summary>
        private Dictionary<string, string> m_skeyDict = new Dictionary<string, string>();
        /// <summary>
        /// 具体表名定义
        /// </summary>
        private Dictionary<Type, string> m_type2DbDict = new Dictionary<Type, string>();

        /// <summary>
        /// Throws if the folder is missing. If OVERALL.DBF yields no "ref_tab" entry, the
        /// RootIndices lookup below throws KeyNotFoundException, so construction fails instead of
        /// leaving an empty reference table.
        /// </summary>
        public SysDataBaseManager(string strEdbPath)
        {
            this.m_EdbDirectory = new DirectoryInfo(strEdbPath);
            if (!this.m_EdbDirectory.Exists)
            {
                throw new Exception("EDB文件夹不存在");
            }

            // Each OVERALL.DBF row pairs an Attribute key with a table path; a path such as
            // ">EDB\REF.DBF" becomes the folder's full path followed by "\REF.DBF". A repeated
            // Attribute overwrites the earlier one.
            foreach (PdpRootIndex index in Query<PdpRootIndex>(this.m_EdbDirectory.FullName + "\\OVERALL.DBF"))
            {  
                RootIndices[index.Attribute] = index.DbName.Replace(">EDB", this.m_EdbDirectory.FullName);
            }

            // Keyed by ResRep so GetDescription can turn a code into its RefRep; when two rows
            // share a ResRep, the later row replaces the earlier.
            foreach (PdpItemRefNode node in Query<PdpItemRefNode>(RootIndices["ref_tab"]))  //ref_tab为项目参考集
            {
                CodeReferenceTable[node.ResRep] = node; //子节点索引为PdpItemRefNode的ResRep
            }

            // Called only here; it uses Add, so a second call would throw ArgumentException on the
            // first duplicate key.
            InitGTypeAndSKey();
        }

        private void InitGTypeAndSKey()
        {
            m_gTypeDict.Add("ELBO", "ELBO");
            m_gTypeDict.Add("CAP", "CAP");
            m_gTypeDict.Add("TEE", "TEE");
            m_gTypeDict.Add("GASK", "GASK");
            m_gTypeDict.Add("NOZZ", "NOZZ");
            // Some item names map to a value other than themselves, e.g. "RETURN" to "ELBO" and
            // "BLIND" to "FLAN"; unlisted items give an empty string from the query.
            m_gTypeDict.Add("RETURN", "ELBO");
            m_gTypeDict.Add("CROSS", "CROS");
            m_gTypeDict.Add("ERED", "REDU");
            m_gTypeDict.Add("BLIND", "FLAN");
            m_gTypeDict.Add("INST", "FILT");

            #region V
            // Keys are a prefix plus a suffix after the underscore. The suffixes of one prefix
            // mostly share a value, but not always: the ERED entries each map to their own value,
            // and YTV_FL differs from YTV_BW.
            m_skeyDict.Add("3BV_BW", "V3**");
            m_skeyDict.Add("3BV_CW", "V3**");
            m_skeyDict.Add("3BV_FL", "V3**");
            m_skeyDict.Add("3CV_BW", "V3**");
            m_skeyDict.Add("3CV_CW", "V3**");
            m_skeyDict.Add("3CV_FL", "V3**");
            m_skeyDict.Add("3PV_BW", "V3**");
            m_skeyDict.Add("3PV_CW", "V3**");
            m_skeyDict.Add("3PV_FL", "V3**");
            m_skeyDict.Add("3WV_BW", "V3**");
            m_skeyDict.Add("3WV_CW", "V3**");
            m_skeyDict.Add("3WV_FL", "V3**");
            m_skeyDict.Add("4BV_BW", "V4**");
            m_skeyDict.Add("4BV_CW", "V4**");
            m_skeyDict.Add("4BV_FL", "V4**");
            m_skeyDict.Add("4WV_BW", "V4**");
            m_skeyDict.Add("4WV_CW", "V4**");
            m_skeyDict.Add("4WV_FL", "V4**");
            m_skeyDict.Add("ACV_BW", "AV**");
            m_skeyDict.Add("ACV_CW", "AV**");
            m_skeyDict.Add("ACV_FL", "AV**");
            m_skeyDict.Add("ANGLV_BW", "AV**");
            m_skeyDict.Add("ANGLV_CW", "AV**");
            m_skeyDict.Add("ANGLV_FL", "AV**");
            m_skeyDict.Add("ASIGT_BW", "II**");
            m_skeyDict.Add("ASIGT_CW", "II**");
            m_skeyDict.Add("ASIGT_FL", "II**");
            m_skeyDict.Add("BALLVE_BW", "VB**");
            m_skeyDict.Add("BALLVE_FL", "VB**");
            m_skeyDict.Add("BALLVPH_BW", "VB**");
            m_skeyDict.Add("BALLVPH_FL", "VB**");
            m_skeyDict.Add("BALLV_BW", "VB**");
            m_skeyDict.Add("BALLV_CW", "VB**");
            m_skeyDict.Add("BALLV_FL", "VB**");
            m_skeyDict.Add("BALLV_SCO", "VB**");
            m_skeyDict.Add("BCV_BW", "VY**");
            m_skeyDict.Add("BCV_CW", "VY**");
            m_skeyDict.Add("BCV_FL", "VY**");
            m_skeyDict.Add("BEXPJ_BW", "IO**");
            m_skeyDict.Add("BEXPJ_CW", "IO**");
            m_skeyDict.Add("BEXPJ_FL", "IO**");
            m_skeyDict.Add("BFYV_BW", "VY**");
            m_skeyDict.Add("BFYV_CW", "VY**");
            m_skeyDict.Add("BFYV_FL", "VY**");
            m_skeyDict.Add("JBFYV_BW", "VY**");
            m_skeyDict.Add("JBFYV_CW", "VY**");
            m_skeyDict.Add("JBFYV_FL", "VY**");
            m_skeyDict.Add("BRV_BW", "VV**");
            m_skeyDict.Add("BRV_CW", "VV**");
            m_skeyDict.Add("BRV_FL", "VV**");
            m_skeyDict.Add("BUTTE_FL", "VV**");
            m_skeyDict.Add("ELV_BW", "VV**");
            m_skeyDict.Add("ELV_CW", "VV**");
            m_skeyDict.Add("ELV_FL", "VV**");
            m_skeyDict.Add("HPV_BW", "VV**");
            m_skeyDict.Add("HPV_CW", "VV**");
            m_skeyDict.Add("HPV_FL", "VV**");
            m_skeyDict.Add("CHAV_BW", "VV**");
            m_skeyDict.Add("CHAV_FL", "VV**");
            m_skeyDict.Add("CHKV_BW", "VC**");
            m_skeyDict.Add("CHKV_CW", "VC**");
            m_skeyDict.Add("CHKV_FL", "VC**");
            m_skeyDict.Add("CHKV_SCI", "VC**");
            m_skeyDict.Add("CHKV_SW", "VC**");
            m_skeyDict.Add("CRED_BW", "RC**");
            m_skeyDict.Add("CRED_CW", "RC**");
            m_skeyDict.Add("CRED_FL", "RC**");
            m_skeyDict.Add("CSV_BB", "VV**");
            m_skeyDict.Add("CSV_BF", "VV**");
            m_skeyDict.Add("CSV_BS", "VV**");
            m_skeyDict.Add("CSV_BW", "VV**");
            m_skeyDict.Add("CSV_CW", "VV**");
            m_skeyDict.Add("CSV_FB", "VV**");
            m_skeyDict.Add("CSV_FL", "VV**");
            m_skeyDict.Add("CSV_SB", "VV**");
            m_skeyDict.Add("CSV_SS", "VV**");
            m_skeyDict.Add("CTRLV_BW", "VV**");
            m_skeyDict.Add("CTRLV_CW", "VV**");
            m_skeyDict.Add("CTRLV_FL", "VV**");
            m_skeyDict.Add("CWV_BW", "VV**");
            m_skeyDict.Add("CWV_CW", "VV**");
            m_skeyDict.Add("CWV_FL", "VV**");
            m_skeyDict.Add("DIAPV_BW", "VV**");
            m_skeyDict.Add("DIAPV_CW", "VV**");
            m_skeyDict.Add("DIAPV_FL", "VV**");
            m_skeyDict.Add("DIAPV_SCO", "VV**");
            m_skeyDict.Add("DRV_BW", "VV**");
            m_skeyDict.Add("DRV_CW", "VV**");
            m_skeyDict.Add("DRV_FL", "VV**");
            m_skeyDict.Add("ELMV_BW", "VV**");
            m_skeyDict.Add("ELMV_CW", "VV**");
            m_skeyDict.Add("ELMV_FL", "VV**");
            m_skeyDict.Add("ERED_BW", "REBW");
            m_skeyDict.Add("ERED_CW", "RESC");
            m_skeyDict.Add("ERED_FL", "REFL");
            m_skeyDict.Add("FLAN_BL", "FLBL");
            m_skeyDict.Add("FLAN_CW", "FLSW");
            m_skeyDict.Add("RFLAN_CW", "FLSW");
            m_skeyDict.Add("FLAN_LJ", "FLLB");
            m_skeyDict.Add("FLAN_LJL", "FLLB");
            m_skeyDict.Add("FLAN_LSO", "FLLB");
            m_skeyDict.Add("FLAN_PSO", "FLSO");
            m_skeyDict.Add("FLAN_SO", "FLSO");
            m_skeyDict.Add("RFLAN_SO", "FLSO");
            m_skeyDict.Add("FLAN_WN", "FLWN");
            m_skeyDict.Add("FOOTV_BW", "VV**");
            m_skeyDict.Add("FOOTV_CW", "VV**");
            m_skeyDict.Add("FOOTV_FL", "VV**");
            m_skeyDict.Add("GATEV_BW", "VT**");
            m_skeyDict.Add("GATEV_CW", "VT**");
            m_skeyDict.Add("GATEV_FL", "VT**");
            m_skeyDict.Add("GATEV_SCI", "VT**");
            m_skeyDict.Add("GATEV_SW", "VT**");
            m_skeyDict.Add("GEARV_BW", "VV**");
            m_skeyDict.Add("GEARV_CW", "VV**");
            m_skeyDict.Add("GEARV_FL", "VV**");
            m_skeyDict.Add("GLBV_BW", "VG**");
            m_skeyDict.Add("GLBV_CW", "VG**");
            m_skeyDict.Add("GLBV_FL", "VG**");
            m_skeyDict.Add("GLBV_SCI", "VG**");
            m_skeyDict.Add("GLBV_SCO", "VG**");
            m_skeyDict.Add("GLBV_SW", "VG**");
            m_skeyDict.Add("HYPV_BW", "VV**");
            m_skeyDict.Add("HYPV_CW", "VV**");
            m_skeyDict.Add("HYPV_FL", "VV**");
            m_skeyDict.Add("JBV_BW", "VB**");
            m_skeyDict.Add("JBV_CW", "VB**");
            m_skeyDict.Add("JBV_FL", "VB**");
            m_skeyDict.Add("JGEV_BW", "VT**");
            m_skeyDict.Add("JGEV_CW", "VT**");
            m_skeyDict.Add("JGEV_FL", "VT**");
            m_skeyDict.Add("JGLBV_BW", "VG**");
            m_skeyDict.Add("JGLBV_CW", "VG**");
            m_skeyDict.Add("JGLBV_FL", "VG**");
            m_skeyDict.Add("JIV_BW", "VV**");
            m_skeyDict.Add("JIV_CW", "VV**");
            m_skeyDict.Add("JIV_FL", "VV**");
            m_skeyDict.Add("NEV_BW", "VN**");
            m_skeyDict.Add("NEV_CW", "VN**");
            m_skeyDict.Add("NEV_FL", "VN**");
            m_skeyDict.Add("NEW_BW", "VN**");
            m_skeyDict.Add("OSV_BW", "VV**");
            m_skeyDict.Add("OSV_CW", "VV**");
            m_skeyDict.Add("OSV_FL", "VV**");
            m_skeyDict.Add("OWV_BW", "VV**");
            m_skeyDict.Add("OWV_CW", "VV**");
            m_skeyDict.Add("OWV_FL", "VV**");
            m_skeyDict.Add("PIV_CW", "VV**");
            m_skeyDict.Add("PLUGV_BW", "VP**");
            m_skeyDict.Add("PLUGV_CW", "VP**");
            m_skeyDict.Add("PLUGV_FL", "VP**");
            m_skeyDict.Add("PNEUV_BW", "VV**");
            m_skeyDict.Add("PNEUV_CW", "VV**");
            m_skeyDict.Add("PNEUV_FL", "VV**");
            m_skeyDict.Add("PRV_BW", "AX**");
            m_skeyDict.Add("PRV_CW", "AX**");
            m_skeyDict.Add("PRV_FL", "AX**");
            m_skeyDict.Add("PSV_BW", "VV**");
            m_skeyDict.Add("PSV_CW", "VV**");
            m_skeyDict.Add("PSV_FL", "VV**");
            m_skeyDict.Add("RCHKV_BW", "VC**");
            m_skeyDict.Add("RCHKV_CW", "VC**");
            m_skeyDict.Add("RCHKV_FL", "VC**");
            m_skeyDict.Add("SGV_BW", "VV**");
            m_skeyDict.Add("SGV_CW", "VV**");
            m_skeyDict.Add("SGV_FL", "VV**");
            m_skeyDict.Add("STV_BW", "VR**");
            m_skeyDict.Add("STV_CW", "VR**");
            m_skeyDict.Add("STV_FL", "VR**");
            m_skeyDict.Add("THRV_BW", "VV**");
            m_skeyDict.Add("THRV_CW", "VV**");
            m_skeyDict.Add("THRV_FL", "VV**");
            m_skeyDict.Add("THRV_SCI", "VV**");
            m_skeyDict.Add("THRV_SCO", "VV**");
            m_skeyDict.Add("THRV_SW", "VV**");
            m_skeyDict.Add("YDV_BW", "VD**");
            m_skeyDict.Add("YDV_CW", "VD**");
            m_skeyDict.Add("YDV_FL", "VD**");
            m_skeyDict.Add("YTV_FL", "VD**");
            m_skeyDict.Add("YTBV_FL", "V3**");
            m_skeyDict.Add("YTV_BW", "VV**");
            m_skeyDict.Add("YTV_CW", "VV**");
            m_skeyDict.Add("ZV_BW", "VV**");
            m_skeyDict.Add("ZV_CW", "VV**");
            m_skeyDict.Add("ZV_FL", "VV**");
            #endregion
        }

        /// <summary>
        /// Reads a DBF file once and returns its rows as T objects; T needs a public parameterless
        /// constructor. The cache key is the path alone, so every call for one path must use the
        /// same T, because cached objects are cast to T when copied out. The returned list is new
        /// per call, but its elements are the shared cached instances, so changing one changes it
        /// for every caller.
        /// </summary>
        public IList<T> Query<T>(string databaseIdentifier)
        {
            IList<T> results = new List<T>();
            try
            {
                //创建后自动缓存到连接池
                List<object> connection;
                // A cache hit skips the file entirely; nothing in this class removes an entry, so
                // later changes to the file on disk are not seen.
                if (!m_connectionPool.TryGetValue(databaseIdentifier, out connection))
                {
                    connection = new List<object>();
                    DbfReader reader = new DbfReader();
                    reader.Read(databaseIdentifier);
                    foreach (List<object> record in reader.Records)
                    {
                        // One new T per record; every column of the record is then tried against
                        // its properties.
                        T result = Activator.CreateInstance<T>();
                        connection.Add(result);
                        for (int i = 0; i < reader.Columns.Count; ++i)
                        {
                            // Column names become property names: "MANU_TAG" becomes "Flag",
                            // "MANU_CODE" becomes "STDCODE", and "REF_REP" becomes "REFREP". The
                            // MANU_TAG replacement must run first, or that column would turn into
                            // "STDTAG". Matching then ignores case, and a column with no matching
                            // public instance property is skipped.
                            string sName = reader.Columns[i].Replace("MANU_TAG", "Flag").Replace("MANU_", "STD").Replace("_", "");
                            PropertyInfo property = result.GetType().GetProperty(sName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
                            object oValue = record[i];
                            if (property != null)
                            {
                                // For int properties the cell must hold a boxed double; the cast
                                // truncates toward zero, so 12.7 becomes 12 and -1.5 becomes -1.
                                // Any other boxed type throws InvalidCastException here.
                                if (property.PropertyType == typeof(int))
                                {
                                    oValue = (int)((double)oValue);
                                }
                                // Properties of other types receive the cell value as read;
                                // SetValue throws if its type does not fit the property.
                                property.SetValue(result, oValue, null);
                            }
                        }
                    }
                    // The pool entry is registered only after every row is read. If Read or a
                    // conversion throws, nothing is cached, and the next call reads the file again.
                    m_connectionPool.Add(databaseIdentifier, connection);
                }
                foreach (T row in connection)
                {
                    results.Add(row);
                }
            }
            catch (Exception ex)
            {
                // Any failure above lands here; if ErrorManager.Error returns, the caller gets
                // whatever was already added to results, which is empty when the failure came
                // before the final copy loop.
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
            return results;
        }

        /// <summary>
        /// Resolves T to a table key and then to a path through RootIndices, filling the type map
        /// lazily on the first call. An unlisted T throws, and a key absent from OVERALL.DBF makes
        /// RootIndices throw KeyNotFoundException; both escape to the caller, unlike failures
        /// inside Query&lt;T&gt;(path).
        /// </summary>
        public IList<T> Query<T>()
        {
            Type type = typeof(T);
            if (m_type2DbDict.Count == 0)
            {
                m_type2DbDict.Add(typeof(PdpDimensio), "size_tab");
                m_type2DbDict.Add(typeof(PdpMatchEndType), "end_mach");
                m_type2DbDict.Add(typeof(PdpParaRef), "p_para");
                m_type2DbDict.Add(typeof(PdpPathForComp), "standard");
                m_type2DbDict.Add(typeof(PdpPathForValve), "valve");
                m_type2DbDict.Add(typeof(PdpPathForInstru), "instru_idx");
            }
            string sName;
            if (m_type2DbDict.TryGetValue(type, out sName))
            {
                string path = RootIndices[sName];
                path = path.Replace(">EDB", m_EdbDirectory.FullName);
                return Query<T>(path);
            }
            throw new Exception("不识别的类型" + typeof(T).Name);
        }

        /// <summary>
        /// 获取描述
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetDescription(string code)
        {
            // Matches the code against ResRep keys and returns that node's RefRep; an unknown code
            // comes back unchanged. A null code makes ContainsKey throw ArgumentNullException.
            if (CodeReferenceTable.ContainsKey(code))
            {
                return CodeReferenceTable[code].RefRep;
            }
            return code;
        }

        /// <summary>
        /// Only strSourceName decides the result, e.g. "GATEV_FL" gives "VT**" and "FLAN_WN" gives
        /// "FLWN"; a name not in the table gives an empty string, not null.
        /// </summary>
        public string QueryPelretecSkeyByPdsoft(string strItem, string strSourceName)
        {
            string sKey;
            if (m_skeyDict.TryGetValue(strSourceName, out sKey))
            {
                return sKey;
            }
            return "";
        }

        /// <summary>
        /// Only strItem decides the result, e.g. "CROSS" gives "CROS" and "ELBO" gives itself; an
        /// unknown item gives an empty string.
        /// </summary>
        public string QueryPelretecGTypeByPdsoft(string strItem, string strSourceName)
        {
            string sGType;
            if (m_gTypeDict.TryGetValue(strItem, out sGType))
            {
                return sGType;
            }
            return "";
        }

        /// <summary>
        /// Full path of the EDB folder, resolved when the constructor created the DirectoryInfo.
        /// </summary>
        public string EDBFullPath { get { return this.m_EdbDirectory.FullName; } }
    }
}
