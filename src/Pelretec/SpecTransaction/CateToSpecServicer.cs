/*
 * Creates or updates specification components (SPCO) in the catalogue database from a
 * configuration that maps specs to categories of catalogue components. Perform walks each
 * configured spec and category. For every component it builds a chain of selector nodes (Sele)
 * under the spec, keyed on type and bore. It then finds or creates an SPCO under the last selector
 * and points it at the component, the detail text and the material text. All changes are queued in
 * two combo transactions: one for creations and modifications, one for moves between owners. Both
 * run only at the end of Perform, so the class keeps its own shadow child lists and a map of
 * pending clones so that later lookups see changes not yet written.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using Pelretec.SpecTransaction.ImportGEDI;

namespace Pelretec.SpecTransaction
{
    /// <summary>
    /// 根据配置文件转换
    /// </summary>
    public class CateToSpecServicer
    {
        /// <summary>
        /// 从XML文件生成操作配置文档
        /// </summary>
        private CataToSpecConfig m_Config = null;

        /// <summary>
        /// Cache from raw node name to the node found or created during the current Perform run, so
        /// a repeated name returns the same node instead of queueing a second create or modify;
        /// reset at the start of Perform.
        /// </summary>
        private Dictionary<string, NodeObject> m_ExistNode = new Dictionary<string, NodeObject>();

        /// <summary>
        /// Shadow child lists per owner node, filled lazily by FindChildsFrom and kept current as
        /// nodes are queued for creation or moved, because the real SubObjects do not change until
        /// the transactions execute.
        /// </summary>
        private Dictionary<NodeObject, List<NodeObject>> m_HiberMap = new Dictionary<NodeObject, List<NodeObject>>();
        /// <summary>
        /// 修改的节点和修改前节点映射关系
        /// </summary>
        private Dictionary<NodeObject, NodeObject> m_NodeToNodeMap = new Dictionary<NodeObject, NodeObject>();

        /// <summary>
        /// 持久化接口
        /// </summary>
        private PersistAccessor m_Accessor = null;

        /// <summary>
        /// pdms的combo事务
        /// </summary>
        private ComboMultiTransaction m_ComboMultiTransaction = null;

        /// <summary>
        /// Transaction that holds only cut (move to new owner) operations; Perform executes it
        /// after the main transaction.
        /// </summary>
        private ComboMultiTransaction m_ComboMultiTransactionForCut = null;

        /// <summary>
        /// 导入失败的错误列表
        /// </summary>
        private List<string> m_strErrorList = new List<string>();

        /// <summary>
        /// 导入的Scom计数
        /// </summary>
        private int m_nScomCount = 0;

        /// <summary>
        /// 导入的Spco计数
        /// </summary>
        private int m_nSpcoCount = 0;

        /// <summary>
        /// 导入的Comp计数
        /// </summary>
        private int m_nCompCount = 0;

        /// <summary>
        /// 总共数据量
        /// </summary>
        private int m_nTotalCount = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="config"></param>
        public CateToSpecServicer(CataToSpecConfig config)
        {
            // Only stores the configuration; the accessor and transactions are obtained in
            // Perform, so nothing else in the class works before Perform is called.
            m_Config = config;        
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        public void Perform()
        {
            // The catalogue module's accessor is used for every lookup by name and for building
            // ids of new nodes.
            Module _codelistModule = Application.Instance().ActiveProject.OpenModule(Module.CataModule);
            m_Accessor = _codelistModule.Accessor;

            // Fresh transactions per run, so a second Perform does not re-execute operations
            // queued by the first.
            m_ComboMultiTransaction = new ComboMultiTransaction();
            m_ComboMultiTransactionForCut = new ComboMultiTransaction();

            m_ExistNode = new Dictionary<string, NodeObject>();

            m_strErrorList = new List<string>();

            m_nScomCount = 0;
            m_nCompCount = 0;
            m_nSpcoCount = 0;

            // The total is the number of spec maps, not the number of components processed;
            // ImportCount reports it as is.
            m_nTotalCount = m_Config.SpecToCateMaps.Count;

            NodeObject node = null;

            // The material section is optional; without it node stays null and GetMaterial returns
            // null for every lookup, so no material text is set and no material error is logged.
            if (!string.IsNullOrEmpty( m_Config.MaterialSection))
            {
                node = m_Accessor.Get(m_Config.MaterialSection);
            }

            foreach(SpecToCateMap map in m_Config.SpecToCateMaps)
            {
                Spec spec = m_Accessor.Get(map.SpecName) as Spec;
                if (spec == null)
                {
                    // A spec name that does not resolve to a Spec is skipped silently, with
                    // nothing added to the error list.
                    continue;
                }

                MaterialText mText = GetMaterial(node, map.Material);

                foreach (CategoryInfo cat in map.CategoryInfos)
                {
                    // The try sits per category, so one failing category is reported through
                    // ErrorManager and the loop goes on with the next category and spec.
                    try
                    {
                        if (cat.Name == null)
                        {
                            continue;
                        }

                        NodeObject nodeCat = m_Accessor.Get(cat.Name);
                        if (nodeCat == null)
                        {
                            continue;
                        }

                        Category category = nodeCat as Category;
                        if (category == null)
                        {
                            continue;
                        }

                        // A category-level material overrides the spec map's material; an empty
                        // one keeps the map's value.
                        MaterialText catText = mText;
                        if (!string.IsNullOrEmpty(cat.Material))
                        {
                            catText = GetMaterial(node, cat.Material);
                        }
                    
                         DetailText dText = null;

                         List<CatalogueComponent> cataList = new List<CatalogueComponent>();

                        //遍历Category
                        foreach (NodeObject sub in category.SubObjects)
                        {
                            // If a category holds several DetailText children, the last one in
                            // SubObjects order is the one used.
                            if (sub is DetailText)
                            {
                                dText = sub as DetailText;
                            }
                            if (sub is CatalogueComponent)
                            {
                                cataList.Add(sub as CatalogueComponent);
                            }
                        }

                        // Passes the category itself, not cataList; Create iterates the category's
                        // children on its own.
                        Create(category, spec, catText, dText);
                    }
                    catch (Exception ex)
                    {
                        ErrorManager.Error(ex);
                    }
                }
            }

            // Creations and modifications run before cuts, so any new owner node that a cut refers
            // to already exists when the cut runs.
            m_ComboMultiTransaction.Execute();

            m_ComboMultiTransactionForCut.Execute();
        }

        private MaterialText GetMaterial(NodeObject node, string strMaterial)
        {
            // A missing material section yields null without logging, unlike a missing material
            // name below.
            if (node == null)
            {
                return null;
            }

            foreach (NodeObject sub in node.SubObjects)
            {
                if (sub is MaterialText)
                {
                    MaterialText mText = sub as MaterialText;
                    // Returns the first MaterialText whose Xtext matches ignoring case under the
                    // current culture, e.g. "cs" matches "CS".
                    if (mText.Xtext.Equals(strMaterial, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return mText;
                    }                   
                }
            }

            // Logged with the section's type and id so the user can see which section was
            // searched.
            m_strErrorList.Add(string.Format("无法从{0}{1}找到材料{2}", node.Type, node.Id, strMaterial));

            return null;
        }

        /// <summary>
        /// 用于UI输出的错误列表
        /// </summary>
        public List<string> ErrorList
        {
            get {return m_strErrorList;}
        }

        /// <summary>
        /// 导入数量统计信息
        /// </summary>
        public string ImportCount
        {
            get
            {
                // Builds a multi-line summary with one line per counter after the total line.
                string strImportCount = string.Format("数据总共有{0}条,成功导入或者修改的Scom、cmpd、spco的个数分别为\n", m_nTotalCount);
                strImportCount += string.Format("SCOM:{0}\n", m_nScomCount);
                strImportCount += string.Format("CMPD:{0}\n", m_nCompCount);
                strImportCount += string.Format("SPCO:{0}\n", m_nSpcoCount);
                return strImportCount;
            }
        }

        /// <summary>
        /// 将母材名称的空格替换为下划线
        /// </summary>
        /// <param name="strName">母材名称</param>
        /// <returns>替换后的名称</returns>
        private string ReplaceString(string strName)
        {
            if (strName != null)
            {
                // Example: "SPEC A" becomes "/SPEC_A", and "/X Y" becomes "/X_Y" with no second
                // slash; null and "" are returned unchanged.
                strName = strName.Replace(" ", "_");
                if (!strName.StartsWith("/"))
                {
                    if (strName != "")
                    {
                        strName = "/" + strName;
                    }
                }
            }

            return strName;
        }

        /// <summary>
        /// 从Excel表生成创建的节点名字的方法
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetNameBy(Pelretec.SpecTransaction.ImportGEDI.GEDIName name, RowData data)
        {
            string strName = "";

            // Joins the name parts in order: fixed parts are taken literally, mapped parts are
            // looked up as column names in the row. Parts with an empty name are skipped.
            foreach(GEDINode node in name.Names)
            {
                if (node.Name == null || node.Name == "" )
                {
                    continue;
                }
                            
                if (node is GEDIFixName)
                {
                    strName += node.Name;
                }
                else if (node is GEDIMapName)
                {
                    if (data.ContainsKey(node.Name))
                    {   
                        string strProName=data[node.Name];
                        if (strProName == null && strProName == "")
                        {
                            m_strErrorList.Add(string.Format("{0}在Excel表第{1}行数据对应的字段为空",node.Name,data.Row));
                        }
                        else
                        {
                            strName += data[node.Name];
                        }                        
                    }
                    else 
                    {
                        // A missing column logs an error but does not stop the name being built,
                        // so the result may lack that part.
                        m_strErrorList.Add(string.Format("{0}在Excel表中没有对应的字段",node.Name));
                    }
                }
            }

            // Example: fixed "P" followed by a mapped cell "abc" gives "PABC".
            return strName.ToUpper();
        }  
  
        /// <summary>
        /// 根据指定的Excel列名称获取单元格中的字符串
        /// </summary>
        /// <param name="strMap">Excel列名称</param>
        /// <param name="data">每个记录的数据</param>
        /// <param name="strResult">返回的字符串对象</param>
        /// <returns>是否成功</returns>
        private bool TryGetStringFromMap(string strMap, RowData data, out string strResult)
        {
            // On every failure path strResult stays null; an empty column name fails without
            // logging, a missing column fails and logs the row.
            strResult = null;
            if (strMap == null || strMap == "")
            {
                return false;
            }

            if (!data.ContainsKey(strMap))
            {    
                m_strErrorList.Add(string.Format("第{1}行数据对应的Excel中不存在指定列{0}", strMap, data.Row));
                return false;
            }

            strResult = data[strMap];

            return true;
        }
        /// <summary>
        /// 根据指定的Excel列名称获取单元格中的双精度数字
        /// </summary>
        /// <param name="strMap">Excel列名称</param>
        /// <param name="data">每个记录的数据</param>
        /// <param name="dResult">返回的双精度数字</param>
        /// <returns>是否成功</returns>
        private bool TryGetDoubleFromMap(string strMap, RowData data, out double dResult)
        {
            dResult = 0.0;
            string strDouble = "";
            // Fails if the column is missing or the text is not a number under double.TryParse
            // with the current culture; dResult is then 0.
            if (!TryGetStringFromMap(strMap, data, out strDouble))
            {
                return false;
            }

            if (!double.TryParse(strDouble, out dResult))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 将字符串转换为浮点数,如果不能转换就用StringOpreations
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private double StringToDouble(string strValue)
        {
            double dResult;
            if (!double.TryParse(strValue, out dResult))
            {
                // Non-numeric text is not rejected; it is turned into a number through
                // StringOperations.EncodeStringToInt.
                return StringOperations.EncodeStringToInt(strValue);
            }
            return dResult;
        }
        #region Find && Create && Modify节点方法
        /// <summary>
        /// 查找节点，如果没找到就创建，如果找到并且类型相同就是修改
        /// </summary>
        /// <param name="strType">查找和修改的节点类型</param>
        /// <param name="data">Excel表的行数据</param>
        /// <param name="parent">指定父节点的对象</param>
        /// <returns>找到的或者新创建的节点对象</returns>
        private NodeObject FindOrCreate(string strType, string strName, RowData data, NodeObject parent)
        {
            // Shorter overloads pass null for the handler and its argument and discard the created
            // flag.
            return FindOrCreate(strType, strName, data, parent, null, null);
        }

        /// <summary>
        /// 查找节点，如果没找到就创建，如果找到并且类型相同就是修改
        /// </summary>
        /// <param name="strType">查找和修改的节点类型</param>
        /// <param name="data">Excel表的行数据</param>
        /// <param name="parent">指定父节点的对象</param>
        /// <param name="handler">件创建和修改中设置节点属性的方法</param>
        /// <returns>找到的或者新创建的节点对象</returns>
        private NodeObject FindOrCreate(string strType, string strName, RowData data, NodeObject parent, SetNodePropertyHandler handler)
        {
            return FindOrCreate(strType, strName, data, parent, handler, null);
        }

        /// <summary>
        /// <param name="strType">查找和修改的节点类型</param>
        /// <param name="data">Excel表的行数据</param>
        /// <param name="parent">指定父节点的对象</param>
        /// <param name="handler">件创建和修改中设置节点属性的方法</param>
        /// <param name="args">件创建和修改中设置节点属性的方法中的使用参数</param>
        /// <returns>找到的或者新创建的节点对象</returns>
        private NodeObject FindOrCreate(string strType, string strName, RowData data, NodeObject parent, SetNodePropertyHandler handler, object args)
        {
            bool bIsCreate = true;
            return FindOrCreate(strType, strName, data, parent, handler, args, ref bIsCreate);
        }

        /// <summary>
        /// Core find-or-create: the cache by raw name is checked first, then the database by
        /// slash-prefixed full name. A missing node is created and queued; one of another type is
        /// refused; one of the same type is cloned and queued as a modification. bIsCreate is true
        /// only when a new node was made in this call, and a cache hit returns false even if that
        /// node was created earlier in the run.
        /// </summary>
        private NodeObject FindOrCreate(string strType, string strName, RowData data, NodeObject parent, SetNodePropertyHandler handler, object args, ref bool bIsCreate)
        {
            bIsCreate = false;
            if (parent == null)
            {
                m_strErrorList.Add(string.Format("第{0}行数据无法创建{1},因为其父节点为空", data.Row, strType));
                return null;
            }
            
            if (m_ExistNode.ContainsKey(strName))
            {
                return m_ExistNode[strName];
            }

            string strReplace = ReplaceString(strName);
            //根据名称查找是否存在该节点
            NodeObject findNode = m_Accessor.GetFromFullName(strReplace);
            if (findNode == null)
            {
                bIsCreate = true;
                //创建节点
                NodeObject newNode = NodeObject.CreateInstance(strType);
                newNode.Name = strName;
                newNode.Owner = parent;
                m_Accessor.BuildObjectsId(newNode);
                // A null name is logged and not cached, which keeps the null key out of the
                // dictionary, whose Add would throw on it; the node is still queued for creation.
                if (strName == null || strType == "")
                {
                    m_strErrorList.Add(string.Format("第{0}行数据创建的{1}节点名字为空,请检查数据是否正确", data.Row, strType));
                }
                else
                {
                    m_ExistNode.Add(strName, newNode);
                }

                //添加节点到Combo事务
                m_ComboMultiTransaction.AddCreatedNotAssignId(newNode, parent);

                // Keeps the parent's shadow child list in step so later Sele and stype lookups see
                // this pending node.
                FindChildsFrom(parent).Add(newNode);               

                if (handler != null)
                {
                    // The handler runs after the node is queued; it fills in properties on the new
                    // node object itself.
                    handler(newNode, data, args);
                }
                return newNode;
            }

            if (findNode.Type != strType)
            {
                //并且类型不一致
                m_strErrorList.Add(string.Format("第{0}行数据创建{1}类型的节点命名为{2}，但是该命名已经被另外的节点所使用", data.Row, strType, strReplace));
                return null;
            }
            
            //存在的话修改节点
            NodeObject modifyNode = findNode.Clone() as NodeObject;

            m_NodeToNodeMap.Add(findNode, modifyNode);
            //添加修改节点到Combo事务
            m_ComboMultiTransaction.AddModify(findNode, modifyNode, false);

            if (findNode.Owner != parent)
            {
                // An existing node under a different parent is moved through the separate cut
                // transaction, which may skip the move.
                CutNode(findNode, parent);                
            }

            // The original, not the clone, is cached and returned, so callers get the database
            // node, whose Id and Owner other nodes can refer to.
            m_ExistNode.Add(strName, findNode);

            if (handler != null)
            {
                handler(modifyNode, data, args);
            }
            return findNode;
        }

        /// <summary>
        /// Strategy variant: the same parent, cache and type checks, but creating or modifying is
        /// left to the strategy. The strategy receives the slash-prefixed name, not the raw one,
        /// and this method does not cache the result itself.
        /// </summary>
        private NodeObject FindOrCreate(string strType, string strName, RowData data, NodeObject parent, INodeCreateOrModifyStrategy strategy)
        {
            if (parent == null)
            {
                m_strErrorList.Add(string.Format("第{0}行数据无法创建{1},因为其父节点为空", data.Row, strType));
                return null;
            }
           
            if (m_ExistNode.ContainsKey(strName))
            {
                return m_ExistNode[strName];
            }

            string strReplace = ReplaceString(strName);
            NodeObject nodeExisted = m_Accessor.GetFromFullName(strReplace);
            if (nodeExisted == null)
            {
                return strategy.Create(strType, strReplace, data, parent);
            }
            else if (nodeExisted.Type != strType)
            {
                m_strErrorList.Add(string.Format("第{0}行数据创建{1}类型的节点命名为{2}，但是该命名已经被另外的节点所使用", data.Row, strType, strReplace));
                return null;
            }
            else
            {
                return strategy.Modify(nodeExisted, strType, strReplace, data, parent);
            }
        }

        private List<NodeObject> FindChildsFrom(NodeObject theOwner)
        {
            // The list is a snapshot of SubObjects on first request and is then only changed by
            // this class, e.g. a parent with children X and Y gives [X, Y], and a node queued
            // later gives [X, Y, new].
            if (m_HiberMap.ContainsKey(theOwner))
            {
                return m_HiberMap[theOwner];
            }

            List<NodeObject> list = new List<NodeObject>();
            m_HiberMap.Add(theOwner, list);
            foreach (NodeObject nodeChild in theOwner.SubObjects)
            {
                list.Add(nodeChild);
            }

            return list;
        }

        /// <summary>
        /// 将节点剪切到新的父节点下
        /// </summary>
        /// <param name="srcNode"></param>
        private void CutNode(NodeObject srcNode,NodeObject descParentNode)
        {
            // Moving to the current owner is a no-op.
            if (srcNode.Owner == descParentNode)
            {
                return ;
            }

            // Nodes are moved only within the same database; if the ids' DbId differ, nothing is
            // queued and the shadow lists stay as they are.
            if (srcNode.Id.DbId != descParentNode.Id.DbId)
            {
                return;
            }

            m_ComboMultiTransactionForCut.AddCut(srcNode, descParentNode);

            // Updates both shadow lists so later sibling lookups match the state after the cut
            // runs.
            List<NodeObject> listSrcParentNodes = FindChildsFrom(srcNode.Owner);
            listSrcParentNodes.Remove(srcNode);

            List<NodeObject> listDescParentNodes = FindChildsFrom(descParentNode);
            if (!listDescParentNodes.Contains(srcNode))
            {
                listDescParentNodes.Add(srcNode);
            }
        }

        /// <summary>
        /// 创建节点
        /// </summary>
        /// <param name="strType">节点类型</param>
        /// <param name="data">Excel表的行数据</param>
        /// <param name="parent">父节点</param>
        /// <returns>节点对象</returns>
        public NodeObject Create(string strType, string strName, RowData data, NodeObject parent)
        {
            //创建节点
            NodeObject newNode = NodeObject.CreateInstance(strType);  
            newNode.Name = strName;
            newNode.Owner = parent;
            m_Accessor.BuildObjectsId(newNode);
            if (strName == null || strType == "")
            {
                m_strErrorList.Add(string.Format("第{0}行数据创建的{1}节点名字为空,请检查数据是否正确", data.Row, strType));
            }
            else
            {
                m_ExistNode.Add(strName, newNode);
            }
            //添加节点到Combo事务
            m_ComboMultiTransaction.AddCreatedNotAssignId(newNode, parent);

            return newNode;
        }
        /// <summary>
        /// 修改节点，打快照
        /// </summary>
        /// <param name="srcNode">源节点</param>
        /// <param name="data">Excel表的行数据</param>
        /// <param name="strName">修改节点的名字</param>
        /// <returns>节点对象</returns>
        public NodeObject Modify(NodeObject srcNode, string strType, string strName, RowData data, NodeObject parent)
        {
            // Queues a modify with an unchanged clone as the new state and caches the original
            // under strName. No clone-map entry is made, so GetNewSTypeFrom reads this node's own
            // values.
            NodeObject param = srcNode.Clone() as NodeObject;
            m_ComboMultiTransaction.AddModify(srcNode, param, false);
            m_ExistNode.Add(strName, srcNode);
            return srcNode;
        }
        #endregion
        /// <summary>
        /// 根据sele和新生成的一个sele的类型，计算得到一个sele正确的类型
        /// </summary>
        /// <param name="seleParent">sele的父节点</param>
        /// <param name="modifyNode">把参数直接传给getnewStype方法</param>
        /// <returns></returns>
        private string GetSType(Sele seleParent, NodeObject modifyNode)
        {
            // Stype candidates start at "A"; siblings come from the shadow list, so selectors and
            // components queued in this run also count as used.
            string strMayStype = "A";
            List<NodeObject> seles = FindChildsFrom(seleParent);
            return GetNewSTypeFrom(seles, modifyNode, strMayStype);
        }

        /// <summary>
        /// 获取一个list中的Answer且不同的字符
        /// </summary>
        /// <param name="list">节点列表</param>
        /// <param name="node">要比较的节点，如果节点list中有这个节点，就不用比较了</param>
        /// <param name="strMayStype">Stype要从A开始</param>
        /// <returns>未被使用的Stype</returns>
        private string GetNewSTypeFrom(List<NodeObject> list, NodeObject node, string strMayStype)
        {
            // Collects the trimmed Tanswer values of sibling Spco and Sele nodes, reading a
            // pending clone's value when one is mapped. The node being assigned is skipped by Id
            // so its own old answer does not block it.
            Dictionary<string, NodeObject> dictionaryAnswer = new Dictionary<string, NodeObject>();
            foreach (NodeObject nodeSpco in list)
            {
                if (nodeSpco is Spco == false && nodeSpco is Sele == false)
                {
                    continue;
                }

                if (node != null)
                {
                    if (nodeSpco.Id == node.Id)
                    {
                        continue;
                    }
                }
             
                NodeObject nodeShow = nodeSpco;
                if (m_NodeToNodeMap.ContainsKey(nodeSpco))
                {
                    nodeShow = m_NodeToNodeMap[nodeSpco];
                }

                string strStype = "";
                if (nodeShow is Sele)
                {
                    strStype = (nodeShow as Sele).Tanswer;
                }
                else if (nodeShow is Spco)
                {
                    strStype = (nodeShow as Spco).Tanswer;
                }
                if (strStype == null)
                {
                    continue;
                }

                strStype = strStype.Trim();
                if (strStype == "")
                {
                    continue;
                }

                if (!dictionaryAnswer.ContainsKey(strStype))
                {
                    dictionaryAnswer.Add(strStype, nodeSpco);
                }                
            }

            // Example: with "A" and "AA" used, "A" is taken, so the loop returns "AB".
            if (!dictionaryAnswer.ContainsKey(strMayStype))
            {
                return strMayStype;
            }

            for (char letter = 'A'; letter <= 'Z'; letter++)
            {
                if (!dictionaryAnswer.ContainsKey(strMayStype + letter))
                {
                    return strMayStype + letter;
                }
            }

            // When "A" and all of "AA" to "AZ" are used, "A" is returned even though it is already
            // taken.
            return "A";
        }
        /// <summary>
        /// 从SCom节点和尺寸创建或者修改Sele(不带先前存在的节点)
        /// </summary>
        /// <param name="spec">spec节点的名字，用来拼接SPCO的名字</param>
        /// <param name="scom">根据SCOM获取点集</param>
        /// <param name="strSpcoName">输出SPCO的名字</param>
        /// <returns>被Spco引用的Sele</returns>
        private Sele FindOrCreateSeleFromScom(Spec spec, CatalogueComponent scom, out string strSpcoName)
        {
            // Reads bores from the pending clone if this component was modified earlier in the
            // run.
            strSpcoName = "";
            CatalogueComponent catalogueComp = scom;
            if (m_NodeToNodeMap.ContainsKey(scom))
            {
                catalogueComp = m_NodeToNodeMap[scom] as CatalogueComponent;
            }

            List<double> lstBore = catalogueComp.GetBoreList();
            if (lstBore == null || lstBore.Count == 0)
            {
                m_strErrorList.Add(string.Format("等级对应的SCOM={0}获取点集时不成功", scom.Name));
                return null;
            }

            // The component's type comes from the GType of its owning Category.
            string strType = (scom.Owner as Pelretec.Catalogue.CatalogueDomain.Category).GType;

            // The SPCO name is the spec name plus category name plus ":" plus bores. Example: spec
            // "S1", category "ELBOW", bores [50] gives "S1ELBOW:50"; for REDU with [100, 80] the
            // suffix is "100x80"; for TEE, bores 0 and 2 are joined.
            strSpcoName = spec.Name+scom.Owner.Name+":";
            if (strType == PdmsTypeManager.REDU)
            {
                strSpcoName += string.Format("{0}x{1}", lstBore[0], lstBore[1]);                
            }
            else if (strType == PdmsTypeManager.TEE)
            {
                strSpcoName += string.Format("{0}x{1}", lstBore[0], lstBore[2]);
            }
            else
            {
                strSpcoName += string.Format("{0}", lstBore[0]);
            }

            //根节点和第一个sele
            NodeObject theOwner=spec;
            Sele theFirstSele = null;
            Sele theLastSele = null;

            // The top selector answers the component type under question PBOR.
            Sele newSele = new Sele();
            newSele.Tanswer = strType;
            newSele.Question = "PBOR";
            newSele.Qualifier = 0.0;
          

            CreateSele(ref theOwner, ref theFirstSele, ref theLastSele,newSele);

            int index = 0;            
            
            // A second PBOR level (qualifier 2) is added only when there are at least two bores,
            // bore 1 is positive and differs from bore 0, and the type is not VALV. The following
            // levels then take bore 1.
            if (lstBore.Count < 2 || lstBore[1] <= 0 || BoreEquals(lstBore[0], lstBore[1]) || strType == PdmsTypeManager.VALV)
            {
            }
            else
            {                
                newSele = new Sele();
                newSele.Answer = newSele.Maxanswer = lstBore[0];
                newSele.Question = "PBOR";
                newSele.Qualifier = 2.0;
                index = 1;
                CreateSele(ref theOwner, ref theFirstSele, ref theLastSele, newSele);                
            }

            // A third PBOR level (qualifier 3) is added when there are three bores, unless bore 2
            // equals bore 0 and the type is not TEE. Its answer is the bore at the current index,
            // after which the index moves to 2.
            if (lstBore.Count >= 3)
            {
                if (BoreEquals(lstBore[2], lstBore[0]) && strType != PdmsTypeManager.TEE)
                {
                }
                else
                {                     
                    newSele = new Sele();
                    newSele.Answer = newSele.Maxanswer = lstBore[index];
                    newSele.Question = "PBOR";
                    newSele.Qualifier = 3.0;
                    index = 2;
                    CreateSele(ref theOwner, ref theFirstSele, ref theLastSele, newSele);                    
                }
            }

            newSele = new Sele();
            newSele.Answer = newSele.Maxanswer = lstBore[index];
            newSele.Question = "SHOP";

            // Checks whether a SHOP selector with this bore already exists at the current existing
            // level; this decides between the two endings below.
            Sele old = GetExistedSele(theOwner, newSele);

            // Only when every level so far matched existing nodes: descend into the existing SHOP
            // selector and end with an STYP selector answering TRUE.
            if (theFirstSele == null && old != null && old.Question == "SHOP")
            {
                newSele.Question = "SHOP";
                CreateSele(ref theOwner, ref theFirstSele, ref theLastSele, newSele);

                Sele subSele = new Sele();
                subSele.Tanswer = "TRUE";
                subSele.Question = "STYP";
                CreateSele(ref theOwner, ref theFirstSele, ref theLastSele, subSele);
                //结束
            }
            else
            {
                // Otherwise the bore level becomes an STYP question, and below it goes a SHOP
                // selector whose stype must not clash with its siblings.
                newSele.Question = "STYP";
                CreateSele(ref theOwner, ref theFirstSele, ref theLastSele, newSele);

                string strReplace = ReplaceString(strSpcoName);
                NodeObject findNode = m_Accessor.GetFromFullName(strReplace);
                // If the SPCO already sits under a selector directly below the current last one,
                // that selector gets a fresh stype, excluding its own, and is reused as the end of
                // the chain instead of creating a new one.
                if (findNode != null && findNode.Owner.Owner == theLastSele)
                {
                    //修改递归中的某个节点的STYPE
                    Sele old_sele = findNode.Owner as Sele;
                    Sele modifySele = old_sele.Clone() as Sele;

                    modifySele.Tanswer = GetSType(theLastSele, old_sele);

                    m_NodeToNodeMap.Add(old_sele, modifySele);
                    m_ComboMultiTransaction.AddModify(old_sele, modifySele, false);
                    CreateSele(ref theOwner, ref theFirstSele, ref theLastSele, old_sele);
                }
                else
                {
                    Sele subSele = new Sele();
                    subSele.Tanswer = GetSType(theLastSele, findNode);
                    subSele.Question = "SHOP";
                    CreateSele(ref theOwner, ref theFirstSele, ref theLastSele, subSele);
                }
            }

            // Only the root of the new chain is attached and queued; the selectors below it were
            // linked with AddSub, so they go in with it.
            if (theFirstSele != null)
            {
                theFirstSele.Owner = theOwner;
                m_Accessor.BuildObjectsId(theFirstSele);
                //添加到事物中
                m_ComboMultiTransaction.AddCreatedNotAssignId(theFirstSele, theOwner);
            }

            // The SPCO is placed under this selector; null only when no bores were found.
            return theLastSele;
        }

        private Sele GetExistedSele(NodeObject ownerNode, Sele subSele)
        {
            if (ownerNode == null || subSele == null)
            {
                return null;
            }

            // Searches the shadow list, so selectors queued earlier in this run also match and are
            // reused.
            List<NodeObject> listSubSele = FindChildsFrom(ownerNode);
            foreach(NodeObject sele in listSubSele)
            {
                if (sele is Sele)
                {
                    Sele modelSele = sele as Sele;
                    if (modelSele.IsEquals(subSele))
                    {
                        return modelSele;
                    }
                }
            }

            return null;
        }

        private void CreateSele(ref NodeObject theOwner, ref Sele theFirstSele, ref Sele theLastSele, Sele newSele)
        {
            // Once a new chain has started, each later selector is simply linked below the last
            // one and recorded in its shadow list.
            if (theFirstSele != null)
            {
                theLastSele.AddSub(newSele);

                List<NodeObject> list = FindChildsFrom(theLastSele);
                list.Add(newSele);
                theLastSele = newSele;
            }
            else
            {
                // Before a new chain starts, a matching existing selector is reused and becomes
                // both the attach point and the last selector; otherwise this selector starts the
                // chain.
                Sele existedSele = GetExistedSele(theOwner, newSele);
                if (existedSele == null)
                {
                    theFirstSele = newSele;
                    theLastSele = newSele;
                    List<NodeObject> list = FindChildsFrom(theOwner);
                    list.Add(theFirstSele);
                }
                else
                {
                    theOwner = existedSele;
                    theLastSele = existedSele;
                }
            }
        }

        private bool BoreEquals(double dbBore1, double dbBore2)
        {
            // Bores within 0.1 count as equal, e.g. 50 and 50.05 match but 50 and 50.2 do not.
            return Math.Abs(dbBore1 - dbBore2) < 0.1;
        }

        /// <summary>
        /// 查找节点，如果没找到就创建，如果找到并且类型相同就是修改
        /// </summary>
        /// <param name="strType">查找和修改的节点类型</param>
        /// <param name="parent">指定父节点的对象</param>
        /// <param name="handler">件创建和修改中设置节点属性的方法</param>
        /// <returns>找到的或者新创建的节点对象</returns>
        private NodeObject FindOrCreate(string strType, string strName,  NodeObject parent, SetNodePropertyHandler handler, object args, ref bool bIsCreate)
        {
            bIsCreate = false;
            if (parent == null)
            {
                // A null parent, e.g. a component whose bores could not be read, yields null with
                // no error added here.
                return null;
            }

            if (m_ExistNode.ContainsKey(strName))
            {
                return m_ExistNode[strName];
            }

            string strReplace = ReplaceString(strName);
            //根据名称查找是否存在该节点
            NodeObject findNode = m_Accessor.GetFromFullName(strReplace);
            if (findNode == null)
            {
                bIsCreate = true;
                //创建节点
                NodeObject newNode = NodeObject.CreateInstance(strType);
                newNode.Name = strName;
                newNode.Owner = parent;
                m_Accessor.BuildObjectsId(newNode);

                m_ExistNode.Add(strName, newNode);

                //添加节点到Combo事务
                m_ComboMultiTransaction.AddCreatedNotAssignId(newNode, parent);

                FindChildsFrom(parent).Add(newNode);               

                if (handler != null)
                {
                    handler(newNode, null, args);
                }
                return newNode;
            }
            
            //存在的话修改节点
            NodeObject modifyNode = findNode.Clone() as NodeObject;

            m_NodeToNodeMap.Add(findNode, modifyNode);
            //添加修改节点到Combo事务
            m_ComboMultiTransaction.AddModify(findNode, modifyNode, false);

            if (findNode.Owner != parent)
            {
                CutNode(findNode, parent);                
            }

            m_ExistNode.Add(strName, findNode);

            if (handler != null)
            {
                handler(modifyNode, null, args);
            }
            return findNode;
        }

        #region 用于创建具体类型节点的方法
        /// <summary>
        /// 创建SPCO节点，并设置其属性
        /// </summary>
        /// <param name="cate"></param>
        private void Create(Category cate,Spec spec, MaterialText mText,  DetailText dText)
        {           
            foreach (NodeObject scom in cate.SubObjects)
            {
                CatalogueComponent catalog = scom as CatalogueComponent;
                if (catalog == null)
                {
                    continue;
                }

                string strSpcoName = "";
                Sele sele = FindOrCreateSeleFromScom(spec, catalog, out strSpcoName);
                SetNodePropertyHandler handler = SetSpcoProperty;
                // Handler arguments are positional: component, detail text, material text, an
                // unused property slot and selector. SetSpcoProperty reads them in this same
                // order.
                List<object> list = new List<object>();
                list.Add(catalog);
                list.Add(dText);
                list.Add(mText);
                list.Add(null);
                list.Add(sele);
                bool bIsCreate = false;
                Spco result = FindOrCreate(PdmsTypeManager.SPCO, strSpcoName, sele, handler, list, ref bIsCreate) as Spco;
                if (result != null)
                {
                    if (bIsCreate)
                    {
                        m_nSpcoCount++;
                    }
                }
            }
        }

        /// <summary>
        /// 设置SPCO的属性--SCOM
        /// </summary>
        /// <param name="node"></param>
        /// <param name="data"></param>
        /// <param name="args"></param>
        private void SetSpcoProperty(NodeObject node, RowData data, object args)
        {
            // On modification the handler receives the clone, so the references below are written
            // into the pending state, not the database node.
            if (node is Spco == false)
            {
                return;
            }

            Spco spco = node as Spco;
            List<object> param=args as List<object>;
            CatalogueComponent catalog = param[0] as CatalogueComponent;
            DetailText text=param[1] as DetailText ;
            MaterialText mateText=param[2] as MaterialText;
            Pelretec.Propcon.PropconDomain.PropconComponentData pc = param[3] as Pelretec.Propcon.PropconDomain.PropconComponentData;
            Sele sel=param[4] as Sele ;
            
            // Without a selector, no references or answer are set.
            if (sel == null)
            {
                return ;
            }

            if (catalog != null)
            {
                spco.Catref = catalog.Id;
            }

            if (text != null)
            {
                spco.Detref = text.Id;
            }

            if (mateText != null)
            {
                spco.Matxt = mateText.Id;
            }

            if (pc != null)
            {
                spco.Cmpref = pc.Id;
            }

            // Under an STYP selector the SPCO takes the first free stype among that selector's
            // children, excluding itself. Under any other selector its answer is TRUE.
            if (sel.Question == "STYP")
            {
                string strMayStype = "A";
                List<NodeObject> lstSeles = FindChildsFrom(sel);
                spco.Tanswer =GetNewSTypeFrom(lstSeles, spco, strMayStype);
            }
            else
            {
                spco.Tanswer = "TRUE";
            }
        }
        #endregion

        #region 处理创建and修改的公共方法

        /// <summary>
        /// Called with the new node or the modification clone, the row data (null from the row-less
        /// path) and the argument passed to FindOrCreate.
        /// </summary>
        private delegate void SetNodePropertyHandler(NodeObject sender, RowData data, object args);

        #endregion
    }
}
