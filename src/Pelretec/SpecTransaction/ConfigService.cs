/*
 * Tracks the catalogue, section, spec, component world, bolt table and project currently in use,
 * and raises a change event when any of the first five is set through its property. Setting
 * CurrentSect loads that section's tree the first time it is chosen and updates CurrentCata from
 * the section's owner. Setting CurrentSpec runs InitializeForSpec, which fills the spec's Spco
 * list and the category and bolt-owner lists that the lookup methods search. Static helpers build
 * parameter titles for a category and read or write an object id pair kept in a data set's
 * _EVN/_OBJ Data entries and the component's Param list. The Config object is saved to and loaded
 * from XML by reflection, and most methods log exceptions through ApplicationService instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using System.Xml;
using System.Reflection;
using System.ComponentModel;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using Pelretec.Catalogue.Interface;
using Pelretec.Propcon.PropconDomain;

namespace Pelretec.SpecTransaction
{
    using Catalogue = Pelretec.Catalogue.CatalogueDomain.Catalogue;

    public class ConfigService
    {
        /// <summary>
        /// Only stores the configuration; every Current* value starts out null until a caller
        /// assigns it.
        /// </summary>
        public ConfigService(Config config)
        {
            m_config = config;
        }

        /// <summary>
        /// Null until CurrentSpec is set to a non-null spec. InitializeForSpec resets it to null
        /// first, and GetScomResideSpco and GetBoltResideSpco return null while it is null.
        /// </summary>
        public List<Spco> AllSpcoInSpec;
        /// <summary>
        /// Distinct owners of the spec's catalogue components, limited to owners that are Category.
        /// It is rebuilt by InitializeForSpec.
        /// </summary>
        public List<NodeObject> AllCateReferSpec;
        /// <summary>
        /// Distinct owners of the spec's standard bolts, with no type check on the owner.
        /// </summary>
        public List<NodeObject> AllBlisReferSpec;

        #region Cata & Spec

        #region CurrentRes
        
        #region m_currentSect && m_currentCata
        /// <summary>
        /// The setter fires events in a fixed order: the catalogue event first, then the section
        /// event. Setting null clears both fields and raises both events with null. A non-null
        /// value raises the catalogue event only when the section's owner differs from the current
        /// catalogue, and it always raises the section event.
        /// </summary>
        public Section CurrentSect
        {
            get { return m_currentSect; }
            set
            {
                try
                {
                    // A null section also clears the catalogue, so CurrentCata never points at a
                    // catalogue while no section is chosen.
                    if (value == null)
                    {
                        m_currentCata = null;
                        if (m_eCurrentCataChanged != null)
                            m_eCurrentCataChanged(null);

                        m_currentSect = null;
                        if (m_eCurrentSectChanged != null)
                            m_eCurrentSectChanged(null);

                        return;
                    }

                    // The tree is fetched only the first time a section is set. The static list
                    // records which sections were fetched, and nothing in this class removes
                    // entries, so later selections reuse what is already loaded.
                    if(value != null && value.Accessor != null && !ms_listSectGetTreed.Contains(value))
                    {
                        value.Accessor.GetTree(value.Id, 2);
                        ms_listSectGetTreed.Add(value);
                    }

                    // This is a reference comparison. If the owner is not a Catalogue,
                    // m_currentCata becomes null and the catalogue event fires with null.
                    if (m_currentCata != value.Owner)
                    {
                        m_currentCata = value.Owner as Catalogue;
                        if (m_eCurrentCataChanged != null)
                            m_eCurrentCataChanged(m_currentCata);
                    }

                    m_currentSect = value;
                    if (m_eCurrentSectChanged != null)
                        m_eCurrentSectChanged(value);
                }
                catch (Exception ex)
                {
                    // An exception thrown by GetTree or a handler is only logged. The current
                    // fields may then be left part-way updated, for example with the catalogue
                    // changed but the section not.
                    ApplicationService.WriteMessageOfException(ex);
                }
            }
        }
        /// <summary>
        /// This list is shared by every instance and holds both sections and specs, since
        /// InitializeForSpec adds specs to it. The membership test is a linear search.
        /// </summary>
        private static List<NodeObject> ms_listSectGetTreed = new List<NodeObject>();

        /// <summary>
        /// Read-only, because it changes only as a side effect of setting CurrentSect.
        /// </summary>
        public Catalogue CurrentCata
        {
            get { return m_currentCata; }
        }
        #endregion

        #region m_currentSpec
        /// <summary>
        /// The spec lists are rebuilt before the event fires, so handlers already see the new
        /// AllSpcoInSpec. Assigning the same spec again still reruns InitializeForSpec and raises
        /// the event.
        /// </summary>
        public Spec CurrentSpec
        {
            get { return m_currentSpec; }
            set 
            {
                try
                {
                    m_currentSpec = value;
                    InitializeForSpec();

                    if (m_eCurrentSpecChanged != null)
                        m_eCurrentSpecChanged(value);
                }
                catch (Exception ex)
                {
                    ApplicationService.WriteMessageOfException(ex);
                }
            }
        }
        #endregion
        /// <summary>
        /// There is no equality check, so every assignment raises eCurrentPropChanged. Handler
        /// exceptions are logged, not rethrown.
        /// </summary>
        public ComponentWorld CurrentProp
        {
            get { return m_currentProp; }
            set
            {
                try
                {
                    m_currentProp = value;
                    if (m_eCurrentPropChanged != null)
                        m_eCurrentPropChanged(value);
                }
                catch (Exception ex)
                {
                    ApplicationService.WriteMessageOfException(ex);
                }
            }
        }
        /// <summary>
        /// This works like CurrentProp: store, then raise eCurrentBltaChanged on every assignment.
        /// </summary>
        public BoltTable CurrentBlta
        {
            get { return m_currentBlta; }
            set 
            {
                try
                {
                    m_currentBlta = value;
                    if (m_eCurrentBltaChanged != null)
                        m_eCurrentBltaChanged(value);
                }
                catch (Exception ex)
                {
                    ApplicationService.WriteMessageOfException(ex);
                }
            }
        }

        /// <summary>
        /// Unlike the other current values, setting the project raises no event.
        /// </summary>
        public Project CurrentProject
        {
            get { return m_currentProject; }
            set { m_currentProject = value; }
        }
        #endregion

        #region Event : Current Changed

        /// <summary>
        /// Each Current*Changed event is raised synchronously from the matching setter, inside that
        /// setter's try block, and the new value (possibly null) is passed to the handlers.
        /// </summary>
        private dNodeObjectChanged m_eCurrentCataChanged = null;
        public event dNodeObjectChanged eCurrentCataChanged
        {
            add { m_eCurrentCataChanged += value; }
            remove { m_eCurrentCataChanged -= value; }
        }

        private dNodeObjectChanged m_eCurrentSpecChanged = null;
        public event dNodeObjectChanged eCurrentSpecChanged
        {
            add { m_eCurrentSpecChanged += value; }
            remove { m_eCurrentSpecChanged -= value; }
        }

        private dNodeObjectChanged m_eCurrentSectChanged = null;
        public event dNodeObjectChanged eCurrentSectChanged
        {
            add { m_eCurrentSectChanged += value; }
            remove { m_eCurrentSectChanged -= value; }
        }

        private dNodeObjectChanged m_eCurrentPropChanged = null;
        public event dNodeObjectChanged eCurrentPropChanged
        {
            add { m_eCurrentPropChanged += value; }
            remove { m_eCurrentPropChanged -= value; }
        }

        private dNodeObjectChanged m_eCurrentBltaChanged = null;
        public event dNodeObjectChanged eCurrentBltaChanged
        {
            add { m_eCurrentBltaChanged += value; }
            remove { m_eCurrentBltaChanged -= value; }
        }
        #endregion

        #region Event : Config Changed

        /// <summary>
        /// Raised only through InvokeConfigChanged, which logs handler exceptions.
        /// </summary>
        private dConfigChanged m_eConfigChanged = null;
        public event dConfigChanged eConfigChanged
        {
            add { m_eConfigChanged += value; }
            remove { m_eConfigChanged -= value; }
        }

        /// <summary>
        /// Raised only through InvokeCategoryCreated, which has no try block, so a handler
        /// exception reaches the caller.
        /// </summary>
        private dConfigChanged m_eCategoryCreated = null;
        public event dConfigChanged eCategoryCreated
        {
            add { m_eCategoryCreated += value; }
            remove { m_eCategoryCreated -= value; }
        }

        public void InvokeConfigChanged()
        {
            try
            {
                if (m_eConfigChanged != null)
                    m_eConfigChanged();
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        public void InvokeCategoryCreated()
        {
            if (m_eCategoryCreated != null)
                m_eCategoryCreated();
        }
        #endregion

        /// <summary>
        /// Returns the direct Section children of the current catalogue whose Purpose is exactly
        /// "MATERIAL" or which hold at least one MaterialText child. Non-section children are
        /// skipped, and with no current catalogue the list is empty.
        /// </summary>
        public List<NodeObject> GetMaterialSections()
        {
            List<NodeObject> listMatSect = new List<NodeObject>();
            if (CurrentCata == null)
                return listMatSect;

            foreach (NodeObject sect in CurrentCata.SubObjects)
            {
                Section section=sect as Section ;
                if ( section== null)
                    continue ;
                if ( section.Purpose == "MATERIAL")
                    listMatSect.Add (section );
                else
                {
                    // Scans from the last child backwards and stops at the first MaterialText, so
                    // iEnd >= 0 means one was found. For example, with three children and a
                    // MaterialText at index 1, iEnd goes from 2 to 1 and breaks, and the section
                    // is added.
                    int iEnd = section.SubObjects.Count - 1 ;
                    while(iEnd>=0 )
                    {
                        if ( section.SubObjects[iEnd] is MaterialText)
                            break ;
                        iEnd--;
                    }
                    if (iEnd>=0 )
                        listMatSect.Add (section );
                }
            }
            return listMatSect;
        }

        /// <summary>
        /// This mirrors GetMaterialSections, using Purpose "DETAIL" and DetailText children.
        /// </summary>
        public List<NodeObject> GetDetailSections()
        {
            List<NodeObject> listMatSect = new List<NodeObject>();
            if (CurrentCata == null)
                return listMatSect;

            foreach (NodeObject sect in CurrentCata.SubObjects)
            {
                Section section=sect as Section ;
                if ( section== null)
                    continue ;
                if ( section.Purpose == "DETAIL")
                    listMatSect.Add (section );
                else
                {
                    int iEnd = section.SubObjects.Count - 1;
                    while(iEnd>=0 )
                    {
                        if (  section.SubObjects[iEnd] is  DetailText)
                            break ;
                        iEnd--;
                    }
                    if (iEnd>=0  )
                        listMatSect.Add (section );
                }
            }
            return listMatSect;
        }

        /// <summary>
        /// 专业查询, 给出该专业下的全部 mscom
        /// </summary>
        public void InitializeForSpec()
        {
            // Clears the spec lists, then returns with them null when there is no spec. Otherwise
            // it loads the spec's tree once, lists its Spco entries, batch-loads every distinct
            // bolt and catalogue reference, and only after that reads each Spco's
            // CatalogueComponent and StandardBolt to collect their owners.
            try
            {
                AllSpcoInSpec = null;
                AllCateReferSpec = null;
                
                Spec spec = CurrentSpec;
                if (spec == null)
                    return;

                // 获取SPEC下的对象
                bool bGotObjs = ms_listSectGetTreed.Contains(spec);
                // The spec is recorded as loaded before GetTree runs, so if GetTree throws, later
                // calls will not try to load that spec again.
                if (!bGotObjs)
                {
                    ms_listSectGetTreed.Add(spec);
                    spec.Accessor.GetTree(spec.Id );
                }

                SpecCriteria criteria = new SpecCriteria();
                AllSpcoInSpec = criteria.List(spec).GetListSpco();

                AllCateReferSpec = new List<NodeObject>();
                AllBlisReferSpec = new List<NodeObject>();
                // Gathers each non-null Bltref and Catref once, so all of them can be fetched in a
                // single GetTree call.
                List<ObjectId> listObjIdConsTGet = new List<ObjectId>();
                foreach (Spco comp in AllSpcoInSpec)
                {
                    if (!ObjectId.IsNull(comp.Bltref) && !listObjIdConsTGet.Contains(comp.Bltref))
                        listObjIdConsTGet.Add(comp.Bltref);

                    if (!ObjectId.IsNull(comp.Catref) && !listObjIdConsTGet.Contains(comp.Catref))
                        listObjIdConsTGet.Add(comp.Catref);
                }

                spec.Accessor.GetTree(listObjIdConsTGet);
                foreach (Spco comp in AllSpcoInSpec)
                {
                    NodeObject obj = comp.CatalogueComponent;
                    // Each owner is added only once, and only when it is a Category.
                    if (obj != null && obj.Owner != null && !AllCateReferSpec.Contains(obj.Owner) && obj.Owner is Category)
                    {
                        AllCateReferSpec.Add(obj.Owner);
                    }

                    obj = comp.StandardBolt;
                    if (obj != null && obj.Owner != null && !AllBlisReferSpec.Contains(obj.Owner))
                    {
                        AllBlisReferSpec.Add(obj.Owner);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On failure the error is logged and the lists keep whatever was filled so far.
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        /// <summary>
        /// Linear search by reference over AllSpcoInSpec that returns the first Spco whose
        /// CatalogueComponent is scom. It returns null when no spec is initialised or nothing
        /// matches.
        /// </summary>
        public Spco GetScomResideSpco(CatalogueComponent scom)
        {
            try
            {
                if (AllSpcoInSpec == null)
                    return null;

                foreach (Spco sp in AllSpcoInSpec)
                {
                    if (sp.CatalogueComponent == scom)
                        return sp;
                }
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }

            return null;
        }

        /// <summary>
        /// Same search as GetScomResideSpco, matching on StandardBolt instead.
        /// </summary>
        public Spco GetBoltResideSpco(NodeObject sbol)
        {
            try
            {
                if (AllSpcoInSpec == null)
                    return null;
                foreach (Spco sp in AllSpcoInSpec)
                {
                    if (sp.StandardBolt == sbol)
                        return sp;
                }
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }

            return null;
        }
        #endregion

        #region Category & Scom
        /// <summary>
        /// 获得所有类型
        /// </summary>
        public List<Category> GetCateList(string strGType, string strCStandard)
        {
            // A null argument means that field is not filtered, and when both are null the full
            // list is returned. A non-null argument must equal the category's GType or Cstandard
            // exactly, with case-sensitive string equality.
            List<Category> listAllCate = GetAllCategory();
            if (strGType == null && strCStandard == null)
                return listAllCate;

            List<Category> listCateFilter = new List<Category>();
            foreach (Category cate in listAllCate)
            {
                if (strGType != null && cate.GType != strGType)
                    continue;
                if (strCStandard != null && cate.Cstandard != strCStandard)
                    continue;

                listCateFilter.Add(cate);
            }

            return listCateFilter;
        }

        /// <summary>
        /// Looks exactly two levels down: the children of each direct child of the current
        /// catalogue. Categories nested deeper are not returned. A category with an empty or blank
        /// GType is still included, but an error is written on every call.
        /// </summary>
        protected List<Category> GetAllCategory()
        {
            List<Category> listCate = new List<Category>();
            if ( CurrentCata  == null)
                return listCate ;

            Catalogue cata = CurrentCata ;
            foreach(NodeObject  objSec in cata.SubObjects)
            {
                foreach(NodeObject  objCate in objSec.SubObjects)
                {
                    Category ccate = objCate as Category;
                    if (ccate == null)
                        continue;

                    listCate.Add(ccate);
                    if (ccate.GType == null || ccate.GType.Trim() == string.Empty)
                    {
                        ApplicationService.WriteMessageToOutputForm(InfoType.eDatabaseError, 
                            string.Format("'{0}(ID{1})', 元件类型未填写！", 
                            ccate.GetNavigationName(), ccate.Id ));
                    }
                }
            }

            return  listCate;
        }

        /// <summary>
        /// Returns only direct CatalogueComponent children, and an empty list for a null category.
        /// </summary>
        public static List<CatalogueComponent> GetScomList(Category cate)
        {
            List<CatalogueComponent> listScom = new List<CatalogueComponent>();
            if (cate != null)
            {
                foreach (NodeObject obj in cate.SubObjects)
                {
                    CatalogueComponent catalogueComponent = obj as CatalogueComponent;
                    if (catalogueComponent != null)
                        listScom.Add(catalogueComponent);
                }
            }

            return listScom;
        }

        /// <summary>
        /// 根据指定 Element::GTYPE 过滤出 Category
        /// </summary>
        /// <param name="sect"></param>
        /// <param name="strGType"></param>
        /// <returns></returns>
        public static List<Category> GetCateList(Section sect, string strGType)
        {
            // Returns the direct Category children of sect, keeping all of them when strGType is
            // null. A null sect gives an empty list.
            List<Category> listCate = new List<Category>();
            if (sect != null)
            {
                foreach (NodeObject obj in sect.SubObjects)
                {
                    Category cate = obj as Category;
                    if (cate == null)
                        continue;

                    // CATA的第一级SECT的子节点不强制为Category
                    if (strGType != null && cate.GType != strGType)
                        continue;

                    listCate.Add(cate);
                }
            }

            return listCate;
        }

        #region 构件参数定义集(注：一个组件下仅有且仅有一个DataSet)

        /// <summary>
        /// Maps a 1-based parameter index to its title, trying three sources in turn. First come
        /// the Data entries of the category's data set, through TryParseData. If that yields
        /// nothing, the category's Text children named with PA&lt;n&gt; are used. If that also
        /// yields nothing, placeholder titles are built from the first component's Param count.
        /// Despite its name, dicTitleToIndex is keyed by index.
        /// </summary>
        public static Dictionary<int, string> GetParamIndexToTitleDic(Category cate)
        {
            Dictionary<int, string> dicTitleToIndex = new Dictionary<int, string>();
            if (cate == null)
                return dicTitleToIndex;

            try
            {
                DataSet dataSet = cate.GetDataSet();

                if (dataSet != null)
                {
                    foreach (object subObj in dataSet.SubObjects)
                    {
                        Data item = subObj as Data;
                        if (item == null)
                            continue;

                        TryParseData(item, dicTitleToIndex);
                    }
                    // 一般情况，大数据量的情况下应该会走上面循环
                }

                if (dicTitleToIndex.Count == 0)
                {
                    // 组件库管理系统的标准，大部分导入的数据都是这种。
                    CatalogueComponent paraOwner = null;
                    foreach (NodeObject item in cate.SubObjects)
                    {
                        // Only the first CatalogueComponent child is kept as paraOwner. It is used
                        // solely by the placeholder fallback below.
                        if(paraOwner == null && item is CatalogueComponent )
                        {
                            paraOwner = (CatalogueComponent)item;
                        }
                        else if(item is Text)
                        {
                            // A Text child with a null Name makes Regex.Matches throw. The outer
                            // catch then ends the scan and returns the titles gathered so far.
                            int iParamIndx = TryGetPrarmIndexFromString(item.Name);
                            if (iParamIndx < 0      // 尝试解析参数失败
                                ||  dicTitleToIndex.ContainsKey(iParamIndx) // 已经存在
                                )
                                continue ;

                            Text textItem = (Text)item;
                            // The title is the trimmed text after the first '='. For example, a
                            // Text named "PA3" with Stext "PARA[3]= Bore" gives {3: "Bore"}. A
                            // null Stext gives "PARAM[3]", and the first Text found for an index
                            // wins.
                            string strTitle = textItem.Stext;
                            if (strTitle != null)
                            {
                                // 更改Text中 Text中的 "PARA[P1]=Diameter"
                                int iFind = strTitle.IndexOf("=");
                                if (iFind >= 0 && iFind < strTitle.Length)
                                {
                                    strTitle = strTitle.Substring(iFind + 1);
                                }

                                strTitle = strTitle.Trim();
                            }
                            else
                            {
                                strTitle = string.Format("PARAM[{0}]", iParamIndx);
                            }

                            dicTitleToIndex.Add( iParamIndx, strTitle);
                        }
                    }

                    // (更改数据库后，尝试在待发布库/未发布库重新发布该组件)
                    if (dicTitleToIndex.Count == 0)
                    {
                        if(paraOwner != null && paraOwner.Param != null)
                        {
                            // Placeholders run from 1 to Count. For example, a Param of 3 values
                            // gives PARAM[1], PARAM[2] and PARAM[3].
                            for (int i = 0; i < paraOwner.Param.Count; i++)
                            {
                                dicTitleToIndex.Add( i + 1, string.Format("PARAM[{0}]", i + 1));
                            }
                        }
                        else
                        {
                        ApplicationService.WriteMessage(WriteType.eOutputForm,
                            InfoType.eDatabaseError, string.Format("{0}(ID{1})，不存在参数定义引用，其无SCOM子节点！",
                            cate.GetNavigationName(), cate.Id ));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            return dicTitleToIndex ;
        }

        private static void TryParseData(Data data, Dictionary<int, string> indexToTitle)
        {
            // A Purpose starting with "PARA" takes the Data's Number and Dtitle directly and
            // overwrites any earlier title at that index. The name-based path below never
            // overwrites an existing title.
            if (data.Purpose != null && data.Purpose.StartsWith("PARA"))
            {
                indexToTitle[data.Number] = data.Dtitle;
                return;
            }

            // 尝试解析参数定义
            if (data.Name != null)
            {
                // SCOM的保留关键字, 不是参数
                if (data.Purpose != null && data.Purpose.StartsWith(SCOM_PARAM_PREFIX))
                    return;

                string strName = data.Name;
                int index = TryGetPrarmIndexFromString(strName);
                if (index < 0)
                    return;

                // The PA<n> index taken from the name must equal Number. A mismatch is reported
                // and the entry is ignored.
                if (index != data.Number)
                {
                    ApplicationService.WriteMessage(WriteType.eOutputForm,
                        InfoType.eDatabaseError, string.Format("{0}(ID{1})，其名称与Number属性指定的P参数索引不相符！",
                        data.GetNavigationName(), data.Id ));
                    return;
                }

                if (!indexToTitle.ContainsKey(index))
                {
                    indexToTitle[index] = data.Dtitle;
                }
                else
                {
                    ApplicationService.WriteMessage(WriteType.eOutputForm,
                        InfoType.eDatabaseError, string.Format("{0}(ID{1})下，包含了有相同Number属性的Data节点！",
                        data.Owner.GetNavigationName(), data.Owner.Id ));
                }
            }
        }

        /// <summary>
        /// Finds every "PA" followed by digits in the string, case-sensitively, and returns the
        /// smallest number found, or -1 when there is no match or that number is above 99. For
        /// example, "PA12_PA3" gives 3, "PA150" gives -1 and "PARA[P1]" gives -1. A digit run too
        /// long for int makes int.Parse throw to the caller.
        /// </summary>
        private static int TryGetPrarmIndexFromString(string strName)
        {
            int index = -1;

            // 从名称上判断其索引
            MatchCollection list = Regex.Matches(strName, "PA\\d+");
            if (list.Count > 0)
            {
                int minDelta = int.MaxValue;
                foreach (Match match in list)
                {
                    int delta = int.Parse(match.Value.Substring(2));
                    if (delta < minDelta)
                        minDelta = delta;
                }
                index = minDelta;
                if (index > 99)
                    index = -1;
            }

            return index;
        }
        #endregion

        #region 参数类型的写操作

        /// <summary>
        /// Reads the id pair stored under strKey. The Numbers of the last _EVN and _OBJ Data
        /// entries in the data set are 1-based positions in scom.Param, and both must lie in
        /// 1..Count. For example, _EVN 7 and _OBJ 8 with Param[6]=2.0 and Param[7]=15.0 give
        /// ObjectId(2, 15). The data set comes from scom.DataSet or the category's GetDataSet, not
        /// from the Dtref references that TryGetDataSet follows.
        /// </summary>
        private static ObjectId GetObjectIdInScomParam(CatalogueComponent scom, string strKey)
        {
            if (scom == null || scom.Param == null)
                return null;
            DataSet dataSet = scom.DataSet;
            if (dataSet == null)
            {
                Category cate = scom.Owner as Category ;
                if (cate != null)
                    dataSet = cate.GetDataSet();
            }
            if (dataSet == null || dataSet.SubObjects.Count == 0)
                return null;

            // Zero marks "not found yet", so a Data whose Number is 0 counts as missing and the
            // scan goes on.
            int indexEvn = 0;
            int indexObj = 0;
            string strEvnPuprpose = strKey + "_EVN";
            string strObjPurpose = strKey + "_OBJ";
            for (int i = dataSet.SubObjects.Count - 1; i >= 0; i--)
            {
                Data item = dataSet.SubObjects[i] as Data;
                if (item == null)
                    continue;

                if (indexEvn == 0 && item.Purpose == strEvnPuprpose)
                {
                    indexEvn = item.Number;
                    if (indexEvn != 0 && indexObj != 0)
                        break;
                    continue;
                }

                if (indexObj == 0 && item.Purpose == strObjPurpose)
                {
                    indexObj = item.Number;
                    if (indexEvn != 0 && indexObj != 0)
                        break;
                }
            }
            if (indexEvn <= 0 || indexEvn > scom.Param.Count || indexObj <= 0 || indexObj > scom.Param.Count)
                return null;
            // Unboxing needs each Param value to be a boxed double. Any other boxed type throws
            // InvalidCastException, which the public callers catch.
            uint evnId = (uint)(double)scom.Param[indexEvn - 1];
            uint objId = (uint)(double)scom.Param[indexObj - 1];
            return new ObjectId(evnId, objId);
        }

        /// <summary>
        /// Builds, but does not run, a transaction that stores idToSave under strKey. If the
        /// _EVN/_OBJ Data entries are missing, they are added to the data set in memory and
        /// recorded as a create operation. The Param slots are written either on a clone, recorded
        /// as a modify, or directly on scom when bAddScomModifyTrans is false. A null idToSave
        /// stores 0 and 0. The result is null when no data set exists, and an empty transaction
        /// when nothing needs to change.
        /// </summary>
        private static ComboMultiTransaction SaveObjectIdToScomParam(CatalogueComponent scom, 
            bool bAddScomModifyTrans, string strKey, ObjectId idToSave)
        {
            DataSet dataSet = TryGetDataSet(scom);
            if (dataSet == null)
            {
                ApplicationService.WriteMessageToOutputForm(InfoType.eDatabaseError,
                    string.Format("{0}(ID{1}) 没有参数定义集(DTSE)，并且其父节点也无参数定义集。请先为其创建参数定义集。",
                    scom.GetNavigationName(), scom.Id));
                return null;
            }

            // 获取当前信息
            double evnId = 0;
            double objId = 0;
            if (idToSave != null)
            {
                evnId = idToSave.EnvId;
                objId = idToSave.ObjId;
            }

            // 判断是否存储了PROPCON节点
            Data evnData = null;
            Data objData = null;
            string strEvnPuprpose = strKey + "_EVN";
            string strObjPurpose = strKey + "_OBJ";
            int maxIndex = 0;
            // maxIndex is only complete when the scan reaches the first child. That is the case
            // whenever _EVN is missing, which is the only case where maxIndex is used.
            for (int i = dataSet.SubObjects.Count - 1; i >= 0; i--)
            {
                Data item = dataSet.SubObjects[i] as Data;
                if (item == null)
                    continue;

                if (item.Number > maxIndex)
                    maxIndex = item.Number;

                if (objData == null && item.Purpose == strObjPurpose)
                {
                    objData = item;
                    if (evnData != null && objData != null)
                        break;
                    continue;
                }

                if (evnData == null && item.Purpose == strEvnPuprpose)
                {
                    evnData = item;
                    if (evnData != null && objData != null)
                        break;
                }
            }

            //// 需要检测其是否超出一定的范围
            int minIndexToSave = scom.Param != null ? scom.Param.Count : 0;
            // Looking up the category's titles may write database-error messages as a side effect.
            foreach (int titleIndex in GetParamIndexToTitleDic(scom.Owner as Category).Keys)
            {
                if (titleIndex > minIndexToSave)
                    minIndexToSave = titleIndex;
            }
            if (maxIndex < minIndexToSave)
            {
                maxIndex = minIndexToSave;
            }

            int indexEvn = 0;
            int indexObj = 0;
            ComboMultiTransaction comboTrans = new ComboMultiTransaction();
            if (evnData != null)
            {
                indexEvn = evnData.Number;
                indexObj = objData.Number;
            }
            else
            {
                // 添加 _EVN
                evnData = new Data();
                // New entries are numbered after the highest Number found, the highest known
                // parameter title index and the component's parameter count, so they never reuse
                // a slot that already holds a parameter. For example, with a highest Number of 4
                // and a highest title index of 6, _EVN gets 7 and _OBJ gets 8.
                indexEvn = evnData.Number = ++maxIndex;
                evnData.Purpose = strEvnPuprpose;
                evnData.Dtitle = strKey + "的环境Id";
                evnData.Pproperty = string.Format("( ATTRIB PARA[{0} ] )", evnData.Number);
                evnData.Ptype = "WORD";

                // 添加 _OBJ
                objData = new Data();
                indexObj = objData.Number = ++maxIndex;
                objData.Purpose = strObjPurpose;
                objData.Dtitle = strKey + "的节点Id";
                objData.Pproperty = string.Format("( ATTRIB PARA[{0} ] )", objData.Number);
                objData.Ptype = "WORD";

                dataSet.AddSub(evnData);
                dataSet.AddSub(objData);
                dataSet.Accessor.BuildObjectsId(objData);
                dataSet.Accessor.BuildObjectsId(evnData);

                MultiCreateOperate createOperate = new MultiCreateOperate();
                createOperate.IsImport = true;
                createOperate.SaveOnly = true;
                createOperate.Add(evnData, dataSet);
                createOperate.Add(objData, dataSet);
                comboTrans.Add(createOperate);
            }

            //// 编辑组件数据：
            if (scom.Param == null
                || scom.Param.Count < indexEvn || scom.Param.Count < indexObj
                || scom.Param[indexEvn - 1] == null
                || scom.Param[indexObj - 1] == null
                || (double)scom.Param[indexObj - 1] != objId
                || (double)scom.Param[indexEvn - 1] != evnId)
            {
                CatalogueComponent tempComponent = bAddScomModifyTrans ?
                    (CatalogueComponent)scom.Clone() : scom;

                if (tempComponent.Param == null)
                    tempComponent.Param = new StdArrayList();
                // Pads with 0.0 so both 1-based indexes are valid. For example, a Count of 5 with
                // indexes 7 and 8 adds three zeros, then sets [6] and [7].
                while (tempComponent.Param.Count < indexObj || tempComponent.Param.Count < indexEvn)
                {
                    tempComponent.Param.Add(0.0);
                }
                tempComponent.Param[indexEvn - 1] = evnId;
                tempComponent.Param[indexObj - 1] = objId;

                // When editing scom in place there is nothing to record, so the caller's
                // transaction carries only the create operation, if one was made.
                if (tempComponent != scom)
                {
                    comboTrans.AddModify(scom, tempComponent);
                }
            }

            return comboTrans;
        }

        /// <summary>
        /// Follows the component's own Dtref first, then its owning category's Dtref. It returns
        /// null for a null component, for missing references, when the result is not a DataSet, and
        /// on an error, which is logged.
        /// </summary>
        private static DataSet TryGetDataSet(CatalogueComponent scom)
        {
            try
            {
                if (scom == null)
                    return null;
                DataSet dataSet = null;
                if (!ObjectId.IsNull(scom.Dtref))
                {
                    dataSet = scom.Accessor.Get(scom.Dtref) as DataSet;
                }

                if (dataSet == null)
                {
                    Category cate = scom.Owner as Category;
                    if (cate != null && !ObjectId.IsNull(cate.Dtref))
                    {
                        dataSet = scom.Accessor.Get(cate.Dtref) as DataSet;
                    }
                }

                return dataSet;
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
                return null;
            }
        }

        #region PROPCON
        /// <summary>
        /// Reads the SPCO_PCON id pair and fetches that node through the component's accessor. It
        /// returns null when no pair is stored, the id is null, there is no accessor, or an error
        /// occurs.
        /// </summary>
        public static NodeObject GetPropconPreferScom(CatalogueComponent scom)
        {
            try
            {
                ObjectId propconId = GetObjectIdInScomParam(scom, SCOM_PROPCON);
                if (propconId != null && !ObjectId.IsNull(propconId) && scom.Accessor != null)
                    return scom.Accessor.Get(propconId);
                return null;
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
                return null;
            }
        }

        /// <summary>
        /// A caught exception also returns null, so callers cannot tell a failure from a missing
        /// data set.
        /// </summary>
        public static ComboMultiTransaction SavePropconPreferScom(CatalogueComponent scom,
            bool bAddScomModifyTrans, ObjectId idToSave)
        {
            try
            {
                return SaveObjectIdToScomParam(scom, bAddScomModifyTrans, SCOM_PROPCON, idToSave);
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
                return null;
            }
        }

        /// <summary>
        /// The same as SavePropconPreferScom, but the id pair is stored under the SPCO_MTEXT key.
        /// </summary>
        public static ComboMultiTransaction SaveMTextRreferScom(CatalogueComponent scom,
            bool bAddScomModifyTrans, ObjectId idToSave)
        {
            try
            {
                return SaveObjectIdToScomParam(scom, bAddScomModifyTrans, SCOM_MTEXT, idToSave);
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
                return null;
            }
        }

        /// <summary>
        /// TryParseData skips any Data whose Purpose starts with this prefix. The keys below
        /// produce Purposes such as "SPCO_PCON_EVN" and "SPCO_PCON_OBJ".
        /// </summary>
        public const string SCOM_PARAM_PREFIX = "SPCO_";
        public const string SCOM_PROPCON = SCOM_PARAM_PREFIX + "PCON";
        public const string SCOM_MTEXT = SCOM_PARAM_PREFIX + "MTEXT";
        public static void SavePropconToScom(CatalogueComponent scom, ObjectId propconId, 
            DataSet dataSet, PelretecAccessor accessor)
        {
            SaveDataToScom(scom, propconId, dataSet, accessor, SCOM_PROPCON);
        }

        public static void SaveMTextToScom(CatalogueComponent scom, ObjectId mtextId, 
            DataSet dataSet, PelretecAccessor accessor)
        {
            SaveDataToScom(scom, mtextId, dataSet, accessor, SCOM_MTEXT);
        }

        /// <summary>
        /// Writes the id pair immediately rather than through a transaction, using the data set and
        /// accessor it is given. A missing _EVN or _OBJ entry is created on its own and gets Name
        /// as well as Purpose. New Numbers follow only the highest existing Number, not the Param
        /// count. For example, with Numbers 1 to 4 and neither entry present, _EVN gets 5 and _OBJ
        /// gets 6, and a Param list of 3 is padded to 6. A null dataSet throws, and the error is
        /// logged.
        /// </summary>
        private static void SaveDataToScom(CatalogueComponent scom, ObjectId dataId,
            DataSet dataSet, PelretecAccessor accessor, string strKey)
        {
            try
            {
                double evnId = 0;
                double objId = 0;
                if (dataId != null)
                {
                    evnId = dataId.EnvId;
                    objId = dataId.ObjId;
                }

                // 判断是否存储了PROPCON节点
                int indexEvn = 0;
                int indexObj = 0;
                int maxIndex = 0;
                Data evnData = null;
                Data objData = null;
                string strEvnPuprpose = strKey + "_EVN";
                string strObjPurpose = strKey + "_OBJ";
                for (int i = dataSet.SubObjects.Count - 1; i >= 0; i--)
                {
                    Data item = dataSet.SubObjects[i] as Data;
                    if (item == null)
                        continue;

                    if (item.Number > maxIndex)
                        maxIndex = item.Number;
                    if (objData == null && item.Purpose == strObjPurpose)
                    {
                        objData = item;
                        if (evnData != null && objData != null)
                            break;
                        continue;
                    }

                    if (evnData == null && item.Purpose == strEvnPuprpose)
                    {
                        evnData = item;
                        if (evnData != null && objData != null)
                            break;
                    }
                }
                if (evnData != null)
                {
                    indexEvn = evnData.Number;
                }
                else
                {
                    evnData = new Data();
                    indexEvn = evnData.Number = ++maxIndex;
                    evnData.Purpose = evnData.Name = strEvnPuprpose;
                    evnData.Dtitle = strKey + "的环境Id";
                    dataSet.AddSub(evnData);
                    accessor.BuildObjectsId(evnData);
                }

                if (objData != null)
                {
                    indexObj = objData.Number;
                }
                else
                {
                    objData = new Data();
                    indexObj = objData.Number = ++maxIndex;
                    objData.Purpose = objData.Name = strObjPurpose;
                    objData.Dtitle = strKey + "的节点Id";
                    dataSet.AddSub(objData);
                    accessor.BuildObjectsId(objData);
                }

                // 编辑组件数据：
                if (scom.Param == null)
                    scom.Param = new StdArrayList();
                while (scom.Param.Count < indexObj || scom.Param.Count < indexEvn)
                {
                    scom.Param.Add(0.0);
                }
                scom.Param[indexEvn - 1] = evnId;
                scom.Param[indexObj - 1] = objId;
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        #endregion
        #endregion
        #endregion

        #region 数值与字符串转换
        /// <summary>
        /// The int cast drops the fraction (3.9 becomes 3) before decoding. Any exception from
        /// StringOperations yields an empty string.
        /// </summary>
        public static string ConvertDoubleToString( double  dValue)
        {
            try
            {
                return StringOperations.DecodeIntToString((int)dValue);
            }
            catch
            {
                return string.Empty ;
            }
        }

        /// <summary>
        /// Failure returns NaN, so callers must test with double.IsNaN, because NaN compares
        /// unequal to everything, itself included.
        /// </summary>
        public static double  ConvertStringToDouble( string strText)
        {
            try
            {
                return StringOperations.EncodeStringToInt(strText);
            }
            catch
            {
                return double.NaN;
            }
        }
        #endregion

        #region 配置文件保存 Save&Load
        public static string ConfigPath
        {
            // The settings file sits at a fixed path under the application's Pelretec folder.
            get { return Application.Instance().PelretecPath + "\\Config\\Default\\CataToolConfig.xml"; }
        }

        public void Save()
        {
            // Writes this instance's Config. A null config makes SaveTo do nothing.
            SaveTo(ConfigPath, Config);
        }

        /// <summary>
        /// Writes a root element named by config.ToString(), then a Property section and a Fields
        /// section in that order, because LoadFrom reads them by position. Only read/write
        /// properties, and public fields whose type converter works both to and from string, are
        /// written. Any error, including a root name that is not a valid XML name, is logged and
        /// nothing is saved.
        /// </summary>
        public static void SaveTo(string strPath, Config config)
        {
            try
            {
                if (config == null)
                    return;

                XmlDocument xd = new XmlDocument();
                XmlElement rootElement = xd.CreateElement(config.ToString());

                XmlElement elemProp = xd.CreateElement("Property");
                PropertyInfo[] props = config.GetType().GetProperties();
                foreach (PropertyInfo prop in props)
                {
                    if (prop.CanWrite && prop.CanRead)
                    {
                        TypeConverter converter = TypeDescriptor.GetConverter(prop.PropertyType);                        
                        if (converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)))
                        {
                            XmlElement elem = xd.CreateElement(prop.Name);
                            elem.InnerText = converter.ConvertToString(prop.GetValue(config, null));
                            elemProp.AppendChild(elem);
                        }
                    }
                }

                XmlElement elemFields = xd.CreateElement("Fields");
                FieldInfo[] fields = config.GetType().GetFields();
                foreach (FieldInfo field in fields)
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(field.FieldType);
                    if (converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)))
                    {
                        XmlElement elem = xd.CreateElement(field.Name);
                        elem.InnerText = converter.ConvertToString(field.GetValue(config));
                        elemFields.AppendChild(elem);
                    }
                }

                rootElement.AppendChild(elemProp);
                rootElement.AppendChild(elemFields);
                xd.AppendChild(rootElement);
                xd.Save(strPath);
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Reads the root's first child as properties and the next sibling as fields, ignoring
        /// their element names. Unknown member names are skipped, and members absent from the file
        /// keep the defaults of a new Config. A missing file or a bad value returns null and
        /// discards the partial result.
        /// </summary>
        public static Config LoadFrom(string strPath)
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.Load(strPath);
                Config config = new Config();
                Type typeConfig = typeof(Config);

                XmlElement rootElem = xd.DocumentElement;
                XmlElement elemProps = (XmlElement)rootElem.FirstChild;
                foreach (XmlElement elemProp in elemProps.ChildNodes)
                {
                    PropertyInfo prop = typeConfig.GetProperty(elemProp.Name);
                    if (prop != null)
                    {
                        TypeConverter converter = TypeDescriptor.GetConverter(prop.PropertyType);
                        prop.SetValue(config, converter.ConvertFromString(elemProp.InnerText), null);
                    }
                }

                XmlElement elemFields = (XmlElement)elemProps.NextSibling;
                foreach (XmlElement elemField in elemFields.ChildNodes)
                {
                    FieldInfo prop = typeConfig.GetField(elemField.Name);
                    if (prop != null)
                    {
                        TypeConverter converter = TypeDescriptor.GetConverter(prop.FieldType);
                        prop.SetValue(config, converter.ConvertFromString(elemField.InnerText));
                    }
                }
                return config;
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            return null;
        }

        /// <summary>
        /// Set only by the constructor. Save writes it and LoadFrom builds a separate instance.
        /// </summary>
        private Config m_config;
        public Config Config
        {
            get { return m_config; }
        }
        /// <summary>
        /// These hold the current values behind the properties above, and only their setters change
        /// them, or CurrentSect in the case of the catalogue.
        /// </summary>
        private Catalogue m_currentCata;
        private Section m_currentSect;
        private Spec m_currentSpec;
        private ComponentWorld m_currentProp;
        private BoltTable m_currentBlta;
        private Project m_currentProject;
        #endregion
    }
}
