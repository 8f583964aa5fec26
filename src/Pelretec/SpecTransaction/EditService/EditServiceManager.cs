/*
 * Keeps one process-wide registry of grid edit services and of the column layout each one shows.
 * On first use of Instance, the constructor scans this assembly for non-abstract types marked with
 * EditServiceAttribute and creates one service per attribute key. It then loads the saved column
 * settings from CataToolColumnInfo.xml, and if nothing is loaded it derives settings from each
 * registered service. GetEditService resolves a service by object type and optional GType,
 * creating and caching one when no key matches. UpdateService merges a service's current grid
 * columns into the settings, ToColumnList turns settings back into grid columns, and SaveConfig,
 * which the finalizer also runs, writes every setting back to the file.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NHibernate;
using Pelretec.FrameWork;
using Pelretec.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction.EditService
{
    /// <summary>
    /// 编目输入界面外观配置
    /// </summary>
    public class EditServiceManager
    {
        #region 管理公共接口

        /// <summary>
        /// Created lazily by Instance and null until the first access.
        /// </summary>
        private static EditServiceManager ms_instance = null;

        private EditServiceManager()
        {
            // Order matters: InitializeEditServiceConfig falls back to building settings from
            // m_dicKeyToEditServiceIns, so the services must be registered first.
            InitializeEditService();
            InitializeEditServiceConfig();
        }


        ~EditServiceManager()
        {
            // Settings are also written when the instance is finalized, not only by an explicit
            // SaveConfig call.
            SaveConfig();
        }


        /// <summary>
        /// 获取管理类实例（单件）
        /// </summary>
        public static EditServiceManager Instance
        {
            get
            {
                // The first caller pays for the assembly scan and the config load; later calls
                // return the same object.
                if (ms_instance == null)
                {
                    ms_instance = new EditServiceManager();
                }
                return ms_instance;
            }
        }

        /// <summary>
        /// 初始化服务列表，搜索当前程序集中的各EditService服务
        /// </summary>
        private void InitializeEditService()
        {
            try
            {
                // The dictionary is created before the scan so that it exists, possibly partly
                // filled, even if the scan throws and is caught below.
                m_dicKeyToEditServiceIns = new SortedDictionary<string, EditServiceBase>();

                Type[] types = System.Reflection.Assembly.GetExecutingAssembly().GetTypes();
                foreach (Type type in types)
                {
                    // Abstract types cannot be instantiated, so they are skipped. Inherited
                    // attributes are not looked up (second argument false), so only a class that
                    // carries the attribute itself is registered.
                    if (!type.IsAbstract)
                    {
                        object[] atts = type.GetCustomAttributes
                             (typeof(EditServiceAttribute), false);
                        if (atts != null && atts.Length > 0)
                        {
                            foreach (object att in atts)
                            {
                                EditServiceAttribute ea = att as EditServiceAttribute;
                                if (ea != null)
                                {
                                    // The first type found for a key wins and a later type with
                                    // the same key is ignored. A type with several attributes gets
                                    // a separate instance for each key.
                                    if (!m_dicKeyToEditServiceIns.ContainsKey(ea.Key))
                                    {
                                        // The type needs a constructor that TypeDescriptor can
                                        // call with no arguments; an object that is not an
                                        // EditServiceBase is dropped.
                                        EditServiceBase serv =
                                            TypeDescriptor.CreateInstance(null, type, null, null) as EditServiceBase;
                                        if (serv != null)
                                        {
                                            // The instance takes its object type and GType from
                                            // the attribute, so one class can serve several keys
                                            // with different column settings.
                                            serv.ObjType = ea.ObjType;
                                            serv.GType = ea.GType;

                                            m_dicKeyToEditServiceIns.Add(ea.Key, serv);
                                        }
                                    }
                                }
                            }//end ff
                        }//end if
                    }

                }
            }
            catch (Exception exc)
            {
                // Any failure stops the scan; services registered before it stay available.
                ApplicationService.WriteMessageOfException(exc);
            }
        }
        /// <summary>
        /// 初始化服务的窗口配置
        /// </summary>
        private void InitializeEditServiceConfig()
        {
            m_dicKeyToEditServiceInfo = new SortedDictionary<string, EditServiceInfo>();

            // Load returns null when the file is missing or cannot be read, which leads to the
            // default settings below.
            AllEditServiceData myAllES = AllEditServiceData.Load();
            if (myAllES != null && myAllES.EditServices != null && myAllES.EditServices.Count > 0)
            {
                foreach (EditServiceInfo es in myAllES.EditServices)
                {
                    // Keys in the file must be unique, because Add throws on a repeated key.
                    m_dicKeyToEditServiceInfo.Add(es.Key, es);
                }
            }
            //若没有配置文件或配置信息,则用默认配置文件.
            if (m_dicKeyToEditServiceInfo.Count == 0)
            {
                // Derives a column layout from each registered service; these layouts reach disk
                // only through SaveConfig.
                foreach (KeyValuePair<string, EditServiceBase> kv in m_dicKeyToEditServiceIns)
                {
                    UpdateService(kv.Value);
                }
            }
        }

        /// <summary>
        /// 类型 字符串 --> 类型导入
        /// </summary>
        /// <param name="strGType"></param>
        /// <returns></returns>
        public static Type GetPelretecType(string strGType)
        {
            // Null or empty names resolve to no type, which makes the string overloads of
            // GetEditService return null.
            if (strGType == null || strGType == string.Empty)
            {
                return null;
            }
            Type t = NodeObject.GetType(strGType);
            if (t == null)
            {
                //特殊名称的类
                if (strGType.IndexOf("World") >= 0)
                {
                    // This is the fallback when NodeObject.GetType does not know the name: any
                    // name containing "World", such as "World" or "MyWorld", maps to the World
                    // class.
                    t = typeof(World);
                }
            }
            return t;
        }
        #endregion  //管理公共接口

        #region 数据定义
        /// <summary>
        /// 编辑服务信息,包含对象所有所有的列
        /// </summary>
        public class ColumnInfo
        {
            /// <summary>
            /// 显示的列头名称
            /// </summary>
            public string HeadText;

            /// <summary>
            /// 属性的名称
            /// </summary>
            public string PropertyName;

            /// <summary>
            /// 属性的类型(可省略）,
            /// 示例 System.String/System.Int32/System.Double/Pelretec.FrameWork.ValueTypes.AreaOrLengthDouble
            /// </summary>
            public string ValueType;


            /// <summary>
            /// 鼠标在表格的单元格上悬停时显示的信息
            /// 如果配置时“文本描述"缺失，就与“属性的名称”相同;否则采用设置信息；
            /// </summary>
            public string Description;

            /// <summary>
            /// 是否不允许为空值
            /// </summary>
            public bool NotNull;

            /// <summary>
            /// 是否隐藏
            /// </summary>
            public bool Hide;
            /// <summary>
            /// 列缺省宽度 
            /// </summary>
            public int ColumnWidth=80;


            /// <summary>
            /// 列的显示顺序
            /// </summary>
            public int DisplayIndex = -1;
            
        }

        /// <summary>
        /// 对象对象的配置信息
        /// </summary>
        public class EditServiceInfo
        {
            /// <summary>
            /// 对应类型+'|'+GType名称
            /// </summary>
            public string Key;

            /// <summary>
            /// 对象载对应的所有列（注：Key为对应的编辑对象类型） 
            /// </summary>
            public List<ColumnInfo> Columns;

            /// <summary>
            /// 查找某字段
            /// </summary>
            /// <param name="info"></param>
            /// <returns></returns>
            public int FindIndex(ColumnInfo info)
            {
                // Returns -1 when either side is missing, so callers treat the column as not
                // found.
                if (info == null || Columns == null)
                {
                    return -1;
                }
                int idx = 0;
                foreach (ColumnInfo c in Columns)
                {
                    // A column matches only when both header text and property name are equal, and
                    // the first match is returned. Width, order and visibility are not compared,
                    // so they can be replaced in place.
                    if (info.HeadText == c.HeadText
                        && info.PropertyName == c.PropertyName)
                    {
                        return idx;
                    }
                    idx++;
                }
                return -1;
            }

            /// <summary>
            /// 将列list 信息转换为DataGridViewColumn列表
            /// </summary>
            /// <param name="service"></param>
            /// <returns></returns>
            public List<System.Windows.Forms.DataGridViewColumn>
                ToColumnList(EditServiceBase service)
            {
                // Returns null rather than an empty list when there are no settings; callers must
                // handle null.
                if (Columns == null || Columns.Count == 0)
                {
                    return null;
                }

                List<System.Windows.Forms.DataGridViewColumn> ans =
                    new List<System.Windows.Forms.DataGridViewColumn>();

                foreach (ColumnInfo ci in Columns)
                {
                    // A column with no property name cannot be bound, so it is logged with the key
                    // and header text and skipped.
                    if (ci.PropertyName == null || ci.PropertyName == string.Empty)
                    {
                        ApplicationService.WriteMessage(WriteType.eOutputForm,
                            InfoType.eCommon,
                            string.Format("类信息配置不正确，类型'{0}'的列'{1}'，不包含节点属性名称！",
                            Key, ci.HeadText));
                        continue;
                    }

                    // Hidden columns are left out of the grid entirely rather than added as
                    // invisible columns.
                    if (ci.Hide == true)
                    {
                        continue;
                    }
                    DataGridViewColumn tdgvc =
                        new DataGridViewTextBoxColumn();

                    tdgvc.HeaderText = ci.HeadText;
                    tdgvc.Width = ci.ColumnWidth;
                    tdgvc.DisplayIndex = ci.DisplayIndex;
                    
                    tdgvc.DataPropertyName = ci.PropertyName;
                    tdgvc.ToolTipText = ci.Description;
                    // Type.GetType is told not to throw, so an unknown type name leaves ValueType
                    // null, the same as when no type was configured.
                    tdgvc.ValueType = ci.ValueType == null ? 
                        null : Type.GetType(ci.ValueType, false);
                    // The NotNull flag travels in the column Tag; CreateColumnInfoList reads it
                    // back when the tag is a TagOfColumn.
                    tdgvc.Tag = service.CreateColumnTag(null, ci.NotNull);
                    // In Programmatic mode a header click does not sort the grid by itself;
                    // sorting must be done in code.
                    tdgvc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    ans.Add(tdgvc);
                }
                return ans;
            }
        }

    
        #endregion //数据定义

        #region 数据持久化 =============================

        /// <summary>
        /// 存储配置文件
        /// </summary>
        [Serializable]
        public class AllEditServiceData
        {
            /// <summary>
            /// 配置文件存储路径
            /// </summary>
            private static readonly string
                ConfigPath = Pelretec.FrameWork.Application.Instance().PelretecPath + @"\Config\Default\CataToolColumnInfo.xml";



            /// <summary>
            /// 系列对象配置信息
            /// </summary>
            public List<EditServiceInfo> EditServices;

            /// <summary>
            /// 反序列化
            /// </summary>
            /// <returns></returns>
            public static AllEditServiceData Load()
            {
                System.IO.StreamReader sr = null;
                try
                {
                    // A missing file is not an error: null tells the caller to build default
                    // settings.
                    if (!System.IO.File.Exists(ConfigPath))
                    {
                        return null;
                    }
                    sr = new System.IO.StreamReader(ConfigPath);

                    System.Xml.Serialization.XmlSerializer xs =
                        new System.Xml.Serialization.XmlSerializer(typeof(AllEditServiceData));

                    // Malformed XML or an unexpected root element throws; the exception is logged
                    // below and null is returned.
                    object re = xs.Deserialize(sr);

                    return (re as AllEditServiceData);
                }
                catch (Exception exc) 
                {
                    ApplicationService.WriteMessageOfException(exc);
                    return null;
                }
                finally
                {
                    // Closes the reader whether deserialization succeeded or threw.
                    if (sr != null)
                    {
                        sr.Dispose();
                    }
                }
            }

            /// <summary>
            /// 序列化obj
            /// </summary>
            /// <param name="obj"></param>
            public static void Save(AllEditServiceData obj)
            {
                System.IO.Stream sw = null;
                try
                {
                    // A null object leaves the existing file untouched.
                    if (obj == null)
                    {
                        return;
                    }
                    // FileMode.Create replaces any existing file from the start.
                    sw = new System.IO.FileStream(ConfigPath,
                        System.IO.FileMode.Create);
                    System.Xml.Serialization.XmlSerializer xs =
                        new System.Xml.Serialization.XmlSerializer(obj.GetType());

                    xs.Serialize(sw, obj);
                }
                catch (Exception exc)
                {
                    ApplicationService.WriteMessageOfException(exc);
                }
                finally
                {
                    if (sw != null)
                    {
                        // Flushes and closes even when serialization threw, so the file handle is
                        // released.
                        sw.Flush();
                        sw.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 保存所有服务的配置信息
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                // Takes a snapshot of every setting currently held, including ones loaded from the
                // file and not touched in this session.
                AllEditServiceData data = new AllEditServiceData();
                data.EditServices = new List<EditServiceInfo>(m_dicKeyToEditServiceInfo.Values);
                // Save logs its own failures; any other failure in this method is silently ignored
                // by the empty catch.
                AllEditServiceData.Save(data);
            }
            catch (Exception)
            {
            }
        }
        #endregion //数据持久化

        /// <summary>
        /// {"类型字符串+[属性名称]"} -->类型模型 
        /// </summary>
        private SortedDictionary<string, EditServiceInfo> m_dicKeyToEditServiceInfo;

        /// <summary>
        /// {"类型字符串+[样式名称]"} -->编辑服务模型
        /// </summary>
        private SortedDictionary<string, EditServiceBase> m_dicKeyToEditServiceIns;

        #region 编辑服务 ===========================

        /// <summary>
        /// 获取对应服务(若不存在，产生一个缺省的服务实例)
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="strGType"></param>
        /// <returns></returns>
        public EditServiceBase GetEditService(Type objType, string strGType)
        {
            EditServiceBase serv = null;

            //查找 key
            string keyForObject = EditServiceAttribute.CreateKey(objType, null);
            // With a null strGType both keys are built from the same arguments, so a plain type
            // lookup and its cache entry use the type-only key.
            string keyForGType = EditServiceAttribute.CreateKey(objType, strGType);

            //按照【类型模型＋GType模型】          
            if (strGType != null && m_dicKeyToEditServiceIns.ContainsKey(keyForGType))
            {
                // An exact match on type plus GType takes priority over the service registered for
                // the type alone.
                serv = m_dicKeyToEditServiceIns[keyForGType];
            }
            //按照默认的类型
            else if (m_dicKeyToEditServiceIns.ContainsKey(keyForObject))
            {
                
                serv = m_dicKeyToEditServiceIns[keyForObject];
                // The type-only service is shared, so a GType request gets its own instance of the
                // same service type, cached under the type plus GType key.
                if (strGType != null)
                {
                    EditServiceBase shared = serv;
                    serv = TypeDescriptor.CreateInstance(null, shared.GetType(), null, null) as EditServiceBase;
                    serv.ObjType = shared.ObjType;
                    serv.GType = strGType;
                    // This Add cannot collide: if keyForGType were already present, the first
                    // branch would have been taken.
                    m_dicKeyToEditServiceIns.Add(keyForGType, serv);
                }
            }
            //产生一个新的类型模型
            else
            {
                // No service is registered for this type, so a plain EditServiceBase is cached and
                // repeat calls return that same object. keyForGType is absent here for the same
                // reason as in the branch above.
                serv = new EditServiceBase();
                serv.ObjType = objType;
                serv.GType = strGType;

                m_dicKeyToEditServiceIns.Add(keyForGType, serv);
            }
            return serv;
        }


        public EditServiceBase GetEditService(string strNodeType, string strGType)
        {
            // A type name that cannot be resolved returns null instead of creating a service.
            Type objType = GetPelretecType(strNodeType);
            if (objType != null)
            {
                return GetEditService(objType, strGType);
            }
            return null;
        }
        /// <summary>
        /// 获取节点类型服务
        /// </summary>
        /// <param name="strNodeType"></param>
        /// <returns></returns>
        public EditServiceBase GetEditService(string strNodeType)
        {
            return GetEditService(strNodeType, null);
        }

        /// <summary>
        /// 按行类型 信息
        /// </summary>
        /// <param name="objType"></param>
        /// <returns></returns>
        public EditServiceBase GetEditService(Type objType)
        {
            return GetEditService(objType, null);
        }

        /// <summary>
        /// 获取服务对应的配置信息
        /// </summary>
        /// <param name="service"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool TryGetEditServiceInfo(EditServiceBase service, out EditServiceInfo info)
        {
            info = null;
            if (service == null)
            {
                return false;
            }
            // Uses the same key scheme as UpdateService, so info is found only for the type and
            // GType that the service was updated with.
            string strKey = EditServiceAttribute.CreateKey(service.ObjType, service.GType);
            return m_dicKeyToEditServiceInfo.TryGetValue(strKey, out info);
        }

        /// <summary>
        /// 更新服务信息
        /// </summary>
        public void UpdateService(EditServiceBase service)
        {
            try
            {
                // Without an object type no key can be built, so nothing is stored.
                if (service == null || service.ObjType == null)
                {
                    return;
                }

                string strKey = EditServiceAttribute.CreateKey(service.ObjType, service.GType);

                EditServiceInfo info = null;
                // Captures the service's current columns; a null result, from an error or from no
                // columns, leaves the existing settings unchanged.
                List<ColumnInfo> listColumnInfo = CreateColumnInfoList(service);
                if (listColumnInfo == null)
                {
                    return;
                }
                if (m_dicKeyToEditServiceInfo.ContainsKey(strKey))
                {
                    info = m_dicKeyToEditServiceInfo[strKey];
                    //更新列显示状态
                    foreach (ColumnInfo tColumnInfo in listColumnInfo)
                    {
                        // Merge rule: a column that matches by header and property name replaces
                        // the stored one, a new column is appended, and stored columns absent from
                        // the grid are kept. New ColumnInfo objects always have Hide set to false,
                        // so replacing a stored hidden column makes it visible again.
                        int attIdx = info.FindIndex(tColumnInfo);
                        if (attIdx >= 0)
                        {
                            info.Columns[attIdx] = tColumnInfo;
                        }
                        else
                        {
                            info.Columns.Add(tColumnInfo);
                        }
                    }
                }
                else
                {
                    info = new EditServiceInfo();
                    info.Key = strKey;
                    // The freshly built list is stored by reference as the settings for this key.
                    info.Columns = listColumnInfo;

                    m_dicKeyToEditServiceInfo.Add(strKey, info);
                }
            }
            catch (Exception exc)
            {
                ApplicationService.WriteMessageOfException(exc);
            }
        }

        /// <summary>
        /// 依照EditService 信息生成列段信息
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        private List<ColumnInfo> CreateColumnInfoList(EditServiceBase editor)
        {
            try
            {
                List<ColumnInfo> ansList = new List<ColumnInfo>();
                //搜索所有的列
                System.Collections.IList columns = null;
                // Prefers the live grid so that widths and display order changed by the user are
                // captured; otherwise the service builds its default columns.
                if (editor.DataGridView != null)
                {
                    columns = editor.DataGridView.Columns;
                }
                else
                {
                    columns = editor.CreateColumns(null, editor.ObjType);
                }
                if (columns == null)
                {
                    return null;
                }
                // Each element must be a DataGridViewColumn; otherwise the cast throws and the
                // method returns null.
                foreach (DataGridViewColumn tdgvc in columns)
                {
                    // Unbound columns are left out, matching ToColumnList, which skips columns
                    // without a property name.
                    if (tdgvc.DataPropertyName == null || tdgvc.DataPropertyName == string.Empty)
                    {
                        continue;
                    }
                    ColumnInfo info = new ColumnInfo();
                    info.ColumnWidth = tdgvc.Width;
                    info.HeadText = tdgvc.HeaderText;
                    info.Hide = false;
                    info.Description = tdgvc.ToolTipText;
                    info.PropertyName = tdgvc.DataPropertyName;
                    // The type is stored by full name so that ToColumnList can resolve it again
                    // with Type.GetType.
                    info.ValueType = tdgvc.ValueType == null ? null : tdgvc.ValueType.FullName;
                    info.DisplayIndex = tdgvc.DisplayIndex;
                    TagOfColumn tTagOfColumn = tdgvc.Tag as TagOfColumn;
                    // NotNull stays false unless the column carries a TagOfColumn.
                    if (tTagOfColumn != null)
                    {
                        info.NotNull = tTagOfColumn.NotNull;
                    }
                    ansList.Add(info);
                }
                return ansList;
            }
            catch (Exception exc)
            {
                // Errors are logged and reported as null, which UpdateService treats as nothing to
                // update.
                ApplicationService.WriteMessageOfException(exc);
                return null;
            }
        }

        #endregion //EditService 编辑服务
    }
}
