/*
 * Turns spreadsheet rows, each a RowData keyed by column name, into catalogue and specification
 * nodes, using the naming and column mappings held in m_Type. TransToPdms resets per-run state and
 * calls Create for each row. Create finds or builds, in order, a category with its component,
 * detail text and material text, a component-data node, a spec with its chain of selection nodes,
 * and finally a spec component that references them all. Creations, modifications and deletions
 * are queued on one ComboMultiTransaction and moves on another, and both run only after the last
 * row. Queued work is not yet visible, so the class keeps its own view of pending state in
 * m_ExistNode, m_HiberMap and m_NodeToNodeMap. Most problems are recorded as messages in
 * ErrorList, and the affected node is then skipped or left with default values.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Propcon.PropconDomain;
using Pelretec.CommonTransaction;
using System.Collections;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.SpecTransaction.ImportGEDI
{
    public class PDMSTransformService
    {
        /// <summary>
        /// Mapping definition that supplies every name pattern, column mapping, parameter list and
        /// the type name (for example "TUBE", VALV or TEE) that changes how nodes and selections
        /// are built.
        /// </summary>
        private GEDIType m_Type;

        /// <summary>
        /// Accessor of the catalogue module opened in TransToPdms; used to resolve full names to
        /// existing nodes and to assign ids to new ones.
        /// </summary>
        private PersistAccessor m_Accessor;

        /// <summary>
        /// Queue for creations, modifications and deletions; executed once, at the end of
        /// TransToPdms, before the cut queue.
        /// </summary>
        private ComboMultiTransaction m_ComboMultiTransaction;

        /// <summary>
        /// Queue for moves of existing nodes to a new owner. It executes after the main queue, so a
        /// destination parent created in the same run is committed before anything is moved under
        /// it.
        /// </summary>
        private ComboMultiTransaction m_ComboMultiTransactionForCut;

        /// <summary>
        /// Per-run cache from node name to the node already found or created for it, so later rows
        /// that produce the same name reuse that node instead of looking it up or creating it
        /// again.
        /// </summary>
        private Dictionary<string, NodeObject> m_ExistNode = new Dictionary<string, NodeObject>();

        /// <summary>
        /// Children lists per owner, copied lazily from SubObjects and then kept in step with
        /// queued creations and cuts, so lookups among siblings see changes that are not yet
        /// committed.
        /// </summary>
        private Dictionary<NodeObject, List<NodeObject>> m_HiberMap = new Dictionary<NodeObject, List<NodeObject>>();

        private int m_nScomCount;

        private int m_nSpcoCount;

        private int m_nCompCount;

        /// <summary>
        /// Number of rows passed to the last TransToPdms call; the three counters above hold how
        /// many SCOM, CMPD and SPCO results were non-null, whether found or newly created.
        /// </summary>
        private int m_nTotalCount;

        /// <summary>
        /// Maps an existing node to the object holding its pending state: the clone queued as its
        /// modification, or, for a category, the freshly built template copy. Readers use it to see
        /// the values the row is about to write.
        /// </summary>
        private Dictionary<NodeObject, NodeObject> m_NodeToNodeMap = new Dictionary<NodeObject, NodeObject>();

        /// <summary>
        /// Messages gathered during the run; each names the row or node that could not be processed
        /// as configured.
        /// </summary>
        private List<string> m_strErrorList = new List<string>();

        public PDMSTransformService(GEDIType type)
        {
            this.m_Type = type;
        }

        public List<string> ErrorList
        {
            get
            {
                return this.m_strErrorList;
            }
        }
        /// <summary>
        /// Multi-line summary: the total row count followed by one line each for the SCOM, CMPD and
        /// SPCO counters.
        /// </summary>
        public string ImportCount
        {
            get
            {
                string str = string.Format("数据总共有{0}条,成功导入或者修改的Scom、cmpd、spco的个数分别为\n", this.m_nTotalCount);
                str = string.Concat(str, string.Format("SCOM:{0}\n", this.m_nScomCount));
                str = string.Concat(str, string.Format("CMPD:{0}\n", this.m_nCompCount));
                return string.Concat(str, string.Format("SPCO:{0}\n", this.m_nSpcoCount));
            }
        }

        /// <summary>
        /// Clears the caches, error list and counters for each run, but m_HiberMap is carried
        /// over between runs.
        /// </summary>
        public void TransToPdms(List<RowData> datas)
        {
            // The accessor must be taken from the catalogue module before any row is processed,
            // because every lookup and id assignment goes through it.
            Module cataModule = Pelretec.FrameWork.Application.Instance().ActiveProject.OpenModule(Module.CataModule);
            this.m_Accessor = cataModule.Accessor;
            this.m_ComboMultiTransaction = new ComboMultiTransaction();
            this.m_ComboMultiTransactionForCut = new ComboMultiTransaction();
            // Name cache, clone map and error list are replaced for each run, so results from a
            // previous run are never reused by name.
            this.m_ExistNode = new Dictionary<string, NodeObject>();
            this.m_NodeToNodeMap = new Dictionary<NodeObject, NodeObject>();
            this.m_strErrorList = new List<string>();
            this.m_nScomCount = 0;
            this.m_nCompCount = 0;
            this.m_nSpcoCount = 0;
            this.m_nTotalCount = datas.Count;
            // Rows are processed strictly in order; later rows can reuse nodes that earlier rows
            // queued, through m_ExistNode and m_HiberMap.
            foreach (RowData data in datas)
            {
                this.Create(data);
            }
            // All queued work is applied here; until these two calls, the database still holds the
            // state from before the run.
            this.m_ComboMultiTransaction.Execute();
            this.m_ComboMultiTransactionForCut.Execute();
        }

        /// <summary>
        /// Normalises a name into a full name for lookup: spaces become underscores and a leading
        /// "/" is added. For example, "ab c" becomes "/ab_c". Null and "" are returned unchanged.
        /// </summary>
        private string ReplaceString(string strName)
        {
            if (strName != null)
            {
                strName = strName.Replace(" ", "_");
                if (!strName.StartsWith("/") && strName != "")
                {
                    strName = "/" + strName;
                }
            }
            return strName;
        }
        /// <summary>
        /// Builds a name by concatenating the parts of a GEDIName in order. Fixed parts are added
        /// as they are, and mapped parts add the row's value for that column. For example, a fixed
        /// "p-" followed by a mapped column holding "50" gives "P-50". Parts with an empty name, or
        /// of neither kind, are skipped.
        /// </summary>
        public string GetNameBy(GEDIName name, RowData data)
        {
            string strName = "";
            foreach (GEDINode node in name.Names)
            {
                if (node.Name == null || node.Name == "")
                {
                    continue;
                }
                if (node is GEDIFixName)
                {
                    strName = strName + node.Name;
                    continue;
                }
                else if (!(node is GEDIMapName))
                {
                    continue;
                }
                // A missing column or an empty cell adds an error and drops only that part, so the
                // returned name can be shorter than intended, or empty.
                if (!data.ContainsKey(node.Name))
                {
                    this.m_strErrorList.Add(string.Format("{0}在Excel表中没有对应的字段", node.Name));
                    continue;
                }
                else
                {
                    string str = data[node.Name];
                    if (str == null || str == "")
                    {
                        this.m_strErrorList.Add(string.Format("{0}在Excel表第{1}行数据对应的字段为空", node.Name, data.Row));
                        continue;
                    }
                    else
                    {
                        strName = strName + data[node.Name];
                        continue;
                    }
                }
            }
            // Names are upper-cased after joining; the fixed parts are upper-cased too.
            return strName.ToUpper();
        }

        /// <summary>
        /// Returns false with a null result when no column is configured, which is silent, or when
        /// the row lacks that column, which is logged. An existing column returns its value even if
        /// that value is empty.
        /// </summary>
        private bool TryGetStringFromMap(string strMap, RowData data, out string strResult)
        {
            strResult = null;
            if (strMap == null || strMap == "")
            {
                return false;
            }
            if (!data.ContainsKey(strMap))
            {
                this.m_strErrorList.Add(string.Format("第{1}行数据对应的Excel中不存在指定列{0}", strMap, data.Row));
                return false;
            }
            strResult = data[strMap];
            return true;
        }

        /// <summary>
        /// A missing column or unparsable text yields false with dResult 0. Callers that ignore the
        /// return value therefore store 0.
        /// </summary>
        private bool TryGetDoubleFromMap(string strMap, RowData data, out double dResult)
        {
            bool found;
            dResult = 0;
            string str = "";
            if (this.TryGetStringFromMap(strMap, data, out str) && double.TryParse(str, out dResult))
            {
                found = true;
            }
            else
            {
                found = false;
            }
            return found;
        }

        /// <summary>
        /// Text that parses as a number is returned as that number; any other text is turned into a
        /// number by StringOperations.EncodeStringToInt.
        /// </summary>
        private double StringToDouble(string strValue)
        {
            double dResult;
            bool parsed = double.TryParse(strValue, out dResult);
            double result;
            if (parsed)
            {
                result = dResult;
            }
            else
            {
                result = StringOperations.EncodeStringToInt(strValue);
            }
            return result;
        }

        private NodeObject FindOrCreate(string strType, string strName, RowData data, NodeObject parent)
        {
            return this.FindOrCreate(strType, strName, data, parent, null, null);
        }

        private NodeObject FindOrCreate(string strType, string strName, RowData data, NodeObject parent, PDMSTransformService.SetNodePropertyHandler handler)
        {
            return this.FindOrCreate(strType, strName, data, parent, handler, null);
        }

        /// <summary>
        /// Overload for callers that do not need to know whether a node was created; the flag's
        /// starting value is overwritten by the full overload.
        /// </summary>
        private NodeObject FindOrCreate(string strType, string strName, RowData data, NodeObject parent, PDMSTransformService.SetNodePropertyHandler handler, object args)
        {
            bool isCreated = true;
            return this.FindOrCreate(strType, strName, data, parent, handler, args, ref isCreated);
        }

        /// <summary>
        /// Central find-or-create. It returns the cached node for strName, or an existing node
        /// found by its normalised full name, or a new node queued for creation. A null parent, or
        /// a name already used by a node of a different type, gives null and an error. bIsCreate is
        /// true only when a new node was built.
        /// </summary>
        private NodeObject FindOrCreate(string strType, string strName, RowData data, NodeObject parent, PDMSTransformService.SetNodePropertyHandler handler, object args, ref bool bIsCreate)
        {
            bIsCreate = false;
            NodeObject result;
            if (parent == null)
            {
                this.m_strErrorList.Add(string.Format("第{0}行数据无法创建{1},因为其父节点为空", data.Row, strType));
                result = null;
                return result;
            }
            // The cache is keyed by the name as given, before normalisation.
            if (this.m_ExistNode.ContainsKey(strName))
            {
                result = this.m_ExistNode[strName];
            }
            else
            {
                string strFullName = this.ReplaceString(strName);
                NodeObject fromFullName = this.m_Accessor.GetFromFullName(strFullName);
                if (fromFullName == null)
                {
                    bIsCreate = true;
                    // New node: the id is assigned before queuing, and it is added to its parent's
                    // tracked children so later sibling searches in this run can find it.
                    NodeObject node = NodeObject.CreateInstance(strType);
                    node.Name = strName;
                    node.Owner = parent;
                    this.m_Accessor.BuildObjectsId(node);
                    if (strName == null || strType == "")
                    {
                        this.m_strErrorList.Add(string.Format("第{0}行数据创建的{1}节点名字为空,请检查数据是否正确", data.Row, strType));
                    }
                    else
                    {
                        this.m_ExistNode.Add(strName, node);
                    }
                    this.m_ComboMultiTransaction.AddCreatedNotAssignId(node, parent);
                    this.FindChildsFrom(parent).Add(node);
                    // On a new node the handler fills the node itself, which is what is queued for
                    // creation.
                    if (handler != null)
                    {
                        handler(node, data, args);
                    }
                    result = node;
                }
                else if (fromFullName.Type != strType)
                {
                    this.m_strErrorList.Add(string.Format("第{0}行数据创建{1}类型的节点命名为{2}，但是该命名已经被另外的节点所使用", new object[] {data.Row, strType, strFullName}));
                    result = null;
                }
                else
                {
                    // Existing node of the right type: a clone is queued as its modification and
                    // recorded in m_NodeToNodeMap. The handler writes to the clone, while the
                    // original is returned, so readers needing the new values must go through the
                    // map.
                    NodeObject clone = fromFullName.Clone() as NodeObject;
                    this.m_NodeToNodeMap.Add(fromFullName, clone);
                    this.m_ComboMultiTransaction.AddModify(fromFullName, clone, false);
                    // A node found under a different owner is moved to the requested parent, as a
                    // queued cut.
                    if (fromFullName.Owner != parent)
                    {
                        this.CutNode(fromFullName, parent);
                    }
                    this.m_ExistNode.Add(strName, fromFullName);
                    if (handler != null)
                    {
                        handler(clone, data, args);
                    }
                    result = fromFullName;
                }
            }
            return result;
        }

        /// <summary>
        /// Strategy-based variant of the lookup. Unlike the handler overloads, it passes the
        /// normalised full name to the strategy's Create or Modify. It does no caching or queuing
        /// itself, leaving that to the strategy.
        /// </summary>
        private NodeObject FindOrCreate(string strType, string strName, RowData data, NodeObject parent, INodeCreateOrModifyStrategy strategy)
        {
            NodeObject result;
            if (parent == null)
            {
                this.m_strErrorList.Add(string.Format("第{0}行数据无法创建{1},因为其父节点为空", data.Row, strType));
                result = null;
            }
            else if (this.m_ExistNode.ContainsKey(strName))
            {
                result =  this.m_ExistNode[strName];
            }
            else
            {
                string strFullName = this.ReplaceString(strName);
                NodeObject fromFullName = this.m_Accessor.GetFromFullName(strFullName);
                if (fromFullName == null)
                {
                    result =  strategy.Create(strType, strFullName, data, parent);
                }
                else if (fromFullName.Type != strType)
                {
                    this.m_strErrorList.Add(string.Format("第{0}行数据创建{1}类型的节点命名为{2}，但是该命名已经被另外的节点所使用", data.Row, strType, strFullName));
                    result = null;
                }
                else
                {
                    result = strategy.Modify(fromFullName, strType, strFullName, data, parent);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the tracked children of an owner. The first call for an owner copies its current
        /// SubObjects, and later calls return the same list, which callers change in place to
        /// reflect queued creations and moves.
        /// </summary>
        private List<NodeObject> FindChildsFrom(NodeObject theOwner)
        {
            List<NodeObject> result;
            if (this.m_HiberMap.ContainsKey(theOwner))
            {
                result = this.m_HiberMap[theOwner];
            }
            else
            {
                List<NodeObject> list = new List<NodeObject>();
                this.m_HiberMap.Add(theOwner, list);
                foreach (NodeObject node in theOwner.SubObjects)
                {
                    list.Add(node);
                }
                result = list;
            }
            return result;
        }

        /// <summary>
        /// Queues a move only when the node is not already under the destination and both share the
        /// same DbId. The tracked children of the old and new owner are updated at once, so sibling
        /// searches in this run see the move.
        /// </summary>
        private void CutNode(NodeObject srcNode, NodeObject descParentNode)
        {
            if (srcNode.Owner != descParentNode && srcNode.Id.DbId == descParentNode.Id.DbId)
            {
                this.m_ComboMultiTransactionForCut.AddCut(srcNode, descParentNode);
                List<NodeObject> oldOwnerChildren = this.FindChildsFrom(srcNode.Owner);
                oldOwnerChildren.Remove(srcNode);
                List<NodeObject> newOwnerChildren = this.FindChildsFrom(descParentNode);
                if (!newOwnerChildren.Contains(srcNode))
                {
                    newOwnerChildren.Add(srcNode);
                }
            }
        }

        /// <summary>
        /// Has the same parameter shape as the strategy's Create: builds a node with an id under
        /// parent, caches it by name, and queues its creation without adding it to the tracked
        /// children.
        /// </summary>
        public NodeObject Create(string strType, string strName, RowData data, NodeObject parent)
        {
            NodeObject node = NodeObject.CreateInstance(strType);
            node.Name = strName;
            node.Owner = parent;
            this.m_Accessor.BuildObjectsId(node);
            if (strName == null || strType == "")
            {
                this.m_strErrorList.Add(string.Format("第{0}行数据创建的{1}节点名字为空,请检查数据是否正确", data.Row, strType));
            }
            else
            {
                this.m_ExistNode.Add(strName, node);
            }
            this.m_ComboMultiTransaction.AddCreatedNotAssignId(node, parent);
            return node;
        }

        /// <summary>
        /// Has the same parameter shape as the strategy's Modify: queues an unchanged clone as the
        /// modification and caches the existing node. Nothing is written to the clone here, and the
        /// clone is not recorded in m_NodeToNodeMap.
        /// </summary>
        public NodeObject Modify(NodeObject srcNode, string strType, string strName, RowData data, NodeObject parent)
        {
            NodeObject clone = srcNode.Clone() as NodeObject;
            this.m_ComboMultiTransaction.AddModify(srcNode, clone, false);
            this.m_ExistNode.Add(strName, srcNode);
            return srcNode;
        }

        /// <summary>
        /// Finds or builds the category for a row. A fresh copy of the template is always built
        /// first. If a category with this name exists, it is updated to match that copy. Otherwise
        /// the copy itself is queued for creation. Null is returned when neither exists.
        /// </summary>
        private Category FindOrCreateCate(Section sect, string strName, RowData data)
        {
            Category result;
            if (this.m_ExistNode.ContainsKey(strName))
            {
                result = this.m_ExistNode[strName] as Category;
            }
            else
            {
                Category cate = this.CreateCate(sect, strName, data);
                string strFullName = this.ReplaceString(strName);
                NodeObject fromFullName = this.m_Accessor.GetFromFullName(strFullName);
                // Existing category: its description is updated on a queued clone, and its
                // children are reconciled with the template copy. The copy is also recorded in
                // m_NodeToNodeMap so parameter names are later read from the template layout
                // rather than the old one.
                if (fromFullName is Category)
                {
                    Category category = fromFullName as Category;
                    Category cloneNode = category.Clone() as Category;
                    cloneNode.Description = this.GetNameBy(this.m_Type.CateDesc, data);
                    if (cate != null)
                    {
                        this.m_ComboMultiTransaction.AddModify(category, cloneNode);
                        this.m_NodeToNodeMap.Add(category, cate);
                        List<NodeObject> list = this.ModifyCate(category, cate);
                        if (fromFullName.Owner != sect)
                        {
                            this.CutNode(fromFullName, sect);
                        }
                        // Existing children left unmatched by ModifyCate are deleted only if they
                        // are texts, data sets, port sets or geometry sets; other unmatched
                        // children are kept.
                        foreach (NodeObject node in list)
                        {
                            if (node is Text || node is DataSet || node is GTPortSet || node is GeometrySet)
                            {
                                this.m_ComboMultiTransaction.AddDelete(node);
                            }
                        }
                    }
                    // The existing category is cached even when the template copy failed, so later
                    // rows reuse it without retrying.
                    this.m_ExistNode.Add(strName, category);
                    result = category;
                }
                else if (cate != null)
                {
                    this.m_ExistNode.Add(strName, cate);
                    this.m_ComboMultiTransaction.AddCreatedNotAssignId(cate, sect);
                    result = cate;
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a new category as a deep copy of the template found from the row's template name.
        /// Refs are re-pointed to the copy's own port, geometry and data sets. Detail texts and
        /// components from the template are dropped. A new detail text carrying the description is
        /// added. Returns null if there is no template or the copy has no port set.
        /// </summary>
        private Category CreateCate(Section sect, string strName, RowData data)
        {
            string replacedName = this.ReplaceString(strName);
            string nameBy = this.GetNameBy(this.m_Type.CateTemplateName, data);
            string str = this.m_Type.GetCateTempNameBy(nameBy);
            str = this.ReplaceString(str);
            NodeObject fromFullName = this.m_Accessor.GetFromFullName(str);
            Category result;
            if (fromFullName == null || !(fromFullName is Category))
            {
                this.m_strErrorList.Add(string.Format("第{0}行找不到{1}对应的CATE模板", data.Row, nameBy));
                result = null;
            }
            else
            {
                // Copied refs are cleared first, because they still point into the template; they
                // are set again from the copy's own children below.
                Category category = fromFullName.DeepClone() as Category;
                category.Description = this.GetNameBy(this.m_Type.CateDesc, data);
                category.Purpose = "COMP";
                category.GType = this.m_Type.Name;
                category.Ptref = null;
                category.Gmref = null;
                category.Dtref = null;
                category.Owner = sect;
                this.m_Accessor.BuildObjectsId(category);
                ArrayList toRemove = new ArrayList();
                // Names in the copied subtree are rewritten from the template's name to the target
                // name, so copied children do not collide with the template's names.
                category.DeepReplacename(category.Name, replacedName);
                foreach (NodeObject node in category.SubObjects)
                {
                    if (node is GTPortSet)
                    {
                        category.Ptref = node.Id;
                        category.SetPortSet(node as GTPortSet);
                    }
                    else if (node is GeometrySet)
                    {
                        category.Gmref = node.Id;
                        category.SetGeometrySet(node as GeometrySet);
                    }
                    else if (node is DataSet)
                    {
                        category.Dtref = node.Id;
                        category.SetDataSet(node as DataSet);
                    }
                    else if (node is DetailText)
                    {
                        toRemove.Add(node);
                    }
                    else if (node is CatalogueComponent)
                    {
                        toRemove.Add(node);
                    }
                    else if (node is BoltSet && !string.IsNullOrEmpty(node.Name))
                    {
                        this.m_ExistNode.Add(node.Name, node);
                    }
                }
                foreach (NodeObject removed in toRemove)
                {
                    category.Remove(removed);
                }
                category.DeepReplacename(category.Name, replacedName);
                // A missing port set rejects the category. A missing geometry set only adds an
                // error and the category is still used.
                if (category.Ptref == null)
                {
                    this.m_strErrorList.Add(string.Format("找不到{0}对应CATE模板的点集", str));
                    result = null;
                }
                else
                {
                    if (category.Gmref == null)
                    {
                        this.m_strErrorList.Add(string.Format("找不到{0}对应CATE模板的型集", str));
                    }
                    // The new detail text is named after the category, for example "/PIPE_CAT"
                    // gives "/PIPE_CAT-CD". Cdetail is set to its id.
                    DetailText detailText = NodeObject.CreateInstance(PdmsTypeManager.SDTE) as DetailText;
                    detailText.Name = replacedName + "-CD";
                    detailText.Rtext = category.Description;
                    category.AddSub(detailText);
                    this.m_Accessor.BuildObjectsId(detailText);
                    category.Cdetail = detailText.Id;
                    category.SetDetailText(detailText);
                    result = category;
                }
            }
            return result;
        }

        /// <summary>
        /// Reconciles an existing node's children with a new version, pairing them by type and
        /// position. For example, the new version's second TEXT is paired with the existing node's
        /// second TEXT. New children without a pair are queued for creation. Paired ones are
        /// updated recursively. Returns the existing children that were not paired.
        /// </summary>
        private List<NodeObject> ModifyCate(NodeObject srcNode, NodeObject cloneNode)
        {
            List<NodeObject> matched = new List<NodeObject>();
            List<NodeObject> unmatched = new List<NodeObject>();
            // Running count per type, so that each new child asks for the next existing child of
            // the same type.
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            foreach (NodeObject node in cloneNode.SubObjects)
            {
                if (!dictionary.ContainsKey(node.Type))
                {
                    dictionary.Add(node.Type, 1);
                }
                else
                {
                    dictionary[node.Type]++;
                }
                NodeObject nodeObject = this.FindChildFromParentBy(srcNode, node.Type, dictionary[node.Type]);
                if (nodeObject == null)
                {
                    this.m_ComboMultiTransaction.AddCreated(node, srcNode);
                }
                else
                {
                    // The update copies the new child's properties but keeps the existing id and
                    // owner, so the pair stays the same node in the database.
                    NodeObject modified = nodeObject.Clone() as NodeObject;
                    modified.CopyPropertiesFrom(node);
                    modified.Id = nodeObject.Id;
                    modified.Owner = srcNode;
                    this.m_ComboMultiTransaction.AddModify(nodeObject, modified, false);
                    // Deeper leftovers are deleted whatever their type; only the top-level
                    // leftovers are filtered by the caller.
                    List<NodeObject> leftovers = this.ModifyCate(nodeObject, node);
                    foreach (NodeObject leftover in leftovers)
                    {
                        this.m_ComboMultiTransaction.AddDelete(leftover);
                    }
                    matched.Add(nodeObject);
                }
            }
            foreach (NodeObject child in srcNode.SubObjects)
            {
                if (!matched.Contains(child))
                {
                    unmatched.Add(child);
                }
            }
            return unmatched;
        }

        /// <summary>
        /// Returns the nNum-th child of the given type, counting from 1, or null if there are fewer
        /// than nNum such children.
        /// </summary>
        private NodeObject FindChildFromParentBy(NodeObject srcNode, string strType, int nNum)
        {
            int num = 1;
            NodeObject result;
            foreach (NodeObject node in srcNode.SubObjects)
            {
                if (!(node.Type != strType))
                {
                    if (num == nNum)
                    {
                        result = node;
                        return result;
                    }
                    num++;
                }
            }
            result = null;
            return result;
        }

        /// <summary>
        /// Collects ids of the bolt sets named by m_Type.BoltSets for this row. Each name is
        /// normalised first and looked up in the cache, then in the database. Names that resolve to
        /// nothing are left out, so the list can be shorter than the configuration.
        /// </summary>
        private StdArrayList GetBoltArray(RowData data)
        {
            StdArrayList result = new StdArrayList();
            foreach (GEDIName name in this.m_Type.BoltSets)
            {
                NodeObject nodeObject = null;
                string nameBy = this.GetNameBy(name, data);
                nameBy = this.ReplaceString(nameBy);
                if (this.m_ExistNode.ContainsKey(nameBy))
                {
                    nodeObject = this.m_ExistNode[nameBy];
                }
                else
                {
                    nodeObject = this.m_Accessor.GetFromFullName(nameBy);
                }
                if (nodeObject != null)
                {
                    result.Add(nodeObject.Id);
                }
            }
            return result;
        }

        /// <summary>
        /// Fills a component from its category and the row. The list in args holds the category at
        /// index 0. Port, data and geometry refs prefer the category's ref and fall back to the id
        /// of the category's set. Parameters are placed by the index their name has in the
        /// category's "-PA" texts, and UDAs are copied last.
        /// </summary>
        private void SetComponentProp(NodeObject sender, RowData data, object args)
        {
            Component catalogueComponent = sender as Component;
            List<object> list = args as List<object>;
            Category cate = list[0] as Category;
            catalogueComponent.GType = this.m_Type.Name;
            GTPortSet portSet = cate.GetPortSet();
            if (!ObjectId.IsNull(cate.Ptref))
            {
                catalogueComponent.Ptref = cate.Ptref;
            }
            else if (portSet != null)
            {
                catalogueComponent.Ptref = portSet.Id;
            }
            catalogueComponent.PortSet = portSet;
            DataSet dataSet = cate.GetDataSet();
            if (!ObjectId.IsNull(cate.Dtref))
            {
                catalogueComponent.Dtref = cate.Dtref;
            }
            else if (dataSet != null)
            {
                catalogueComponent.Dtref = dataSet.Id;
            }
            catalogueComponent.DataSet = dataSet;
            GeometrySet geometrySet = cate.GetGeometrySet();
            if (!ObjectId.IsNull(cate.Gmref))
            {
                catalogueComponent.Gmref = cate.Gmref;
            }
            else if (geometrySet != null)
            {
                catalogueComponent.Gmref = geometrySet.Id;
            }
            catalogueComponent.GeometrySet = geometrySet;
            catalogueComponent.Blrfarray = this.GetBoltArray(data);
            // The parameter list is pre-filled with zeros up to the highest index found, so each
            // value can be assigned by position; a category without "-PA" texts leaves it empty.
            catalogueComponent.Param = new StdArrayList();
            int maxIndex;
            Dictionary<string, int> paramNameToIndexMap = this.GetParamNameToIndexMap(cate, out maxIndex);
            for (int i = 0; i < maxIndex; i++)
            {
                catalogueComponent.Param.Add(0d);
            }
            foreach (GEDIMapParam param in this.m_Type.Params)
            {
                if (paramNameToIndexMap.ContainsKey(param.Name))
                {
                    if (!data.ContainsKey(param.ColumnName))
                    {
                        this.m_strErrorList.Add(string.Format("第{2}行数据对应的参数集中存在参数{0}，但是Excel中不存在指定列{1}", param.Name, param.ColumnName, data.Row));
                        continue;
                    }
                    else
                    {
                        string str = data[param.ColumnName];
                        double paramValue = 0;
                        // On a failed parse TryParse leaves 0, so the error is recorded but the
                        // slot still receives 0.
                        if (param.ParamType == ParamType.Double)
                        {
                            if (!double.TryParse(str, out paramValue))
                            {
                                this.m_strErrorList.Add(string.Format("第{0}行数据对应的参数集中参数{1}是double类型数据，但是Excel对应的列{2}不是double类型", data.Row, param.Name, param.ColumnName));
                            }
                        }
                        else if (param.ParamType == ParamType.Int)
                        {
                            int result = 0;
                            if (!int.TryParse(str, out result))
                            {
                                this.m_strErrorList.Add(string.Format("第{0}行数据对应的参数集中参数{1}是Int类型数据，但是Excel对应的列{2}不是Int类型", data.Row, param.Name, param.ColumnName));
                            }
                            paramValue = result;
                        }
                        else
                        {
                            // Parameters that are neither double nor int are stored as the number
                            // StringOperations.EncodeStringToInt gives for the text.
                            paramValue = StringOperations.EncodeStringToInt(str);
                        }
                        ((ArrayList)catalogueComponent.Param)[paramNameToIndexMap[param.Name] - 1] = paramValue;
                        // Each placed name is removed from the map, so whatever remains afterwards
                        // is a category parameter that no configured column filled. A name whose
                        // column was missing stays in the map and is reported again below.
                        paramNameToIndexMap.Remove(param.Name);
                    }
                }
            }
            foreach (KeyValuePair<string, int> pair in paramNameToIndexMap)
            {
                this.m_strErrorList.Add(string.Format("第{0}行数据对应的参数集中存在参数{1}，但是文件中没有进行配置！", data.Row, pair.Key));
            }
            this.HandleElementUda(sender, this.m_Type.ScomUda, data);
        }

        /// <summary>
        /// Reads parameter positions from the category's texts named like "...-PA&lt;n&gt;",
        /// mapping each text's Stext to n. For example, "X-PA1" with "DN" and "X-PA3" with "LEN"
        /// give {DN:1, LEN:3} and nMaxIndex 3. With no such texts nMaxIndex stays -1.
        /// </summary>
        private Dictionary<string, int> GetParamNameToIndexMap(Category cate, out int nMaxIndex)
        {
            nMaxIndex = -1;
            // For an existing category the pending template copy is read instead, so parameter
            // positions follow the layout this run is about to write.
            if (this.m_NodeToNodeMap.ContainsKey(cate))
            {
                cate = (this.m_NodeToNodeMap[cate] as Category);
            }
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            foreach (NodeObject node in cate.SubObjects)
            {
                if (node is Text && node.Name != null)
                {
                    int num = node.Name.LastIndexOf("-PA");
                    if (num != -1)
                    {
                        string str = node.Name.Substring(num + 3);
                        int result = 0;
                        if (int.TryParse(str, out result))
                        {
                            string stext = (node as Text).Stext;
                            // A repeated Stext keeps its first index and records an error, but its
                            // index still counts toward nMaxIndex.
                            if (dictionary.ContainsKey(stext))
                            {
                                string format = "cate={0}文本-PA{1}的定义{3}和文本-PA{2}有重复";
                                object[] args = new object[] {
                                    cate.Name, 
                                    result, 
                                    dictionary[stext], 
                                    stext
                                };
                                this.m_strErrorList.Add(string.Format(format, args));
                            }
                            else
                            {
                                dictionary.Add(stext, result);
                            }
                            if (nMaxIndex < result)
                            {
                                nMaxIndex = result;
                            }
                        }
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Finds or builds the catalogue under the root, the section under it, and the category
        /// under that, each named from the row. A failure at any level makes the lower levels fail
        /// on a null parent.
        /// </summary>
        private Category FindOrCreateCate(RowData data)
        {
            string nameBy = this.GetNameBy(this.m_Type.CataName, data);
            PDMSTransformService.SetNodePropertyHandler handler = new PDMSTransformService.SetNodePropertyHandler(this.SetCataProperty);
            Pelretec.Catalogue.CatalogueDomain.Catalogue parent = FindOrCreate(PdmsTypeManager.CATA, nameBy, data, this.m_Accessor.Owner.Root, handler) as Pelretec.Catalogue.CatalogueDomain.Catalogue;
            string name = this.GetNameBy(this.m_Type.SectionName, data);
            handler = new PDMSTransformService.SetNodePropertyHandler(this.SetSectionProperty);
            Section sect = FindOrCreate(PdmsTypeManager.SECT, name, data, parent, handler) as Section;
            string strName = this.GetNameBy(this.m_Type.CateName, data);
            return FindOrCreateCate(sect, strName, data);
        }

        private void SetSectionProperty(NodeObject node, RowData data, object args)
        {
            if (node is Section)
            {
                (node as Section).Gtype = this.m_Type.Name;
            }
        }

        private void SetCataProperty(NodeObject node, RowData data, object args)
        {
            if (node is Pelretec.Catalogue.CatalogueDomain.Catalogue)
            {
                (node as Pelretec.Catalogue.CatalogueDomain.Catalogue).Cstandard = args as string;
            }
        }

        /// <summary>
        /// Finds or builds the component world under the root, the component type under it, and the
        /// component data under that, each named from the row.
        /// </summary>
        private PropconComponentData CreateComponentData(RowData data)
        {
            string nameBy = this.GetNameBy(this.m_Type.CmpwName, data);
            ComponentWorld parent = FindOrCreate(PdmsTypeManager.CMPW, nameBy, data, this.m_Accessor.Owner.Root) as ComponentWorld;
            ComponentType type = FindOrCreate(PdmsTypeManager.CMPT, this.GetNameBy(this.m_Type.CmptName, data), data, parent) as ComponentType;
            return this.FindOrCreateComponentData(this.GetNameBy(this.m_Type.CMPD.CmpdName, data), data, type);
        }

        private PropconComponentData FindOrCreateComponentData(string strName, RowData data, NodeObject parent)
        {
            // TUBE mappings produce a TUBD node; every other type produces a CMPD node.
            string strType = (this.m_Type.Name == "TUBE") ? PdmsTypeManager.TUBD : PdmsTypeManager.CMPD;
            PDMSTransformService.SetNodePropertyHandler handler = new PDMSTransformService.SetNodePropertyHandler(this.SetComponentData);
            return FindOrCreate(strType, strName, data, parent, handler) as PropconComponentData;
        }

        /// <summary>
        /// Stores three thickness values plus weight and insulation weight. Any value whose column
        /// is missing or not numeric is stored as 0.
        /// </summary>
        private void SetComponentData(NodeObject node, RowData data, object args)
        {
            if (node is PropconComponentData)
            {
                PropconComponentData cmpd = node as PropconComponentData;
                cmpd.SdthicknessArray = new StdArrayList();
                double val = 0;
                this.TryGetDoubleFromMap(this.m_Type.CMPD.STDH1, data, out val);
                cmpd.SdthicknessArray.Add(val);
                this.TryGetDoubleFromMap(this.m_Type.CMPD.STDH2, data, out val);
                cmpd.SdthicknessArray.Add(val);
                this.TryGetDoubleFromMap(this.m_Type.CMPD.STDH3, data, out val);
                cmpd.SdthicknessArray.Add(val);
                this.TryGetDoubleFromMap(this.m_Type.CMPD.WEIG, data, out val);
                cmpd.Weight = val;
                this.TryGetDoubleFromMap(this.m_Type.CMPD.IWEIG, data, out val);
                cmpd.IWeight = val;
            }
        }

        private void SetSpecProperty(NodeObject node, RowData data, object args)
        {
            if (node is Spec)
            {
                Spec spec = node as Spec;
                spec.Purpose = "PIPI";
                spec.Question = "TYPE";
            }
        }

        /// <summary>
        /// Adds a "PIPING" text under the spec unless one already exists among its current
        /// SubObjects. The check does not see texts that are only queued.
        /// </summary>
        private void CreateTextForSpec(Spec spec)
        {
            if (spec != null)
            {
                foreach (NodeObject node in spec.SubObjects)
                {
                    if (node is Text)
                    {
                        Text text = node as Text;
                        if (text.Stext != null && text.Stext == "PIPING")
                        {
                            return;
                        }
                    }
                }
                Text pipingText = NodeObject.CreateInstance(PdmsTypeManager.TEXT) as Text;
                pipingText.Stext = "PIPING";
                pipingText.Owner = spec;
                this.m_Accessor.BuildObjectsId(pipingText);
                this.m_ComboMultiTransaction.AddCreatedNotAssignId(pipingText, spec);
            }
        }

        /// <summary>
        /// Fills a spec component from args, in the order FindOrCreateSpco builds it: component,
        /// detail text, material text, component data and parent selection. Each missing reference
        /// is left unset.
        /// </summary>
        private void SetSpcoProperty(NodeObject node, RowData data, object args)
        {
            if (node is Spco)
            {
                Spco spco = node as Spco;
                List<object> list = args as List<object>;
                CatalogueComponent catalogueComponent = list[0] as CatalogueComponent;
                DetailText detailText = list[1] as DetailText;
                MaterialText materialText = list[2] as MaterialText;
                PropconComponentData propconComponentData = list[3] as PropconComponentData;
                Sele seleParent = list[4] as Sele;
                if (seleParent != null)
                {
                    if (catalogueComponent != null)
                    {
                        spco.Catref = catalogueComponent.Id;
                    }
                    if (detailText != null)
                    {
                        spco.Detref = detailText.Id;
                    }
                    if (materialText != null)
                    {
                        spco.Matxt = materialText.Id;
                    }
                    if (propconComponentData != null)
                    {
                        spco.Cmpref = propconComponentData.Id;
                    }
                    // Under a selection that asks STYP, the answer is the row's STYP name, or "A"
                    // when blank, made unique among its siblings. Under any other question the
                    // answer is "TRUE".
                    if (seleParent.Question == "STYP")
                    {
                        string text = this.GetNameBy(this.m_Type.Spco.STypeName, data).Trim();
                        if (text == "")
                        {
                            text = "A";
                        }
                        List<NodeObject> siblings = this.FindChildsFrom(seleParent);
                        spco.Tanswer = this.GetNewSTypeFrom(siblings, spco, text);
                    }
                    else
                    {
                        spco.Tanswer = "TRUE";
                    }
                    this.HandleElementUda(spco, this.m_Type.Spco.Uda, data);
                }
            }
        }

        /// <summary>
        /// Same answer rule as the STYP branch above: the row's STYP name or "A", made unique among
        /// the selection's children while ignoring modifyNode itself.
        /// </summary>
        private string GetSType(Sele seleParent, NodeObject modifyNode, RowData data)
        {
            string text = this.GetNameBy(this.m_Type.Spco.STypeName, data).Trim();
            if (text == "")
            {
                text = "A";
            }
            List<NodeObject> list = this.FindChildsFrom(seleParent);
            return this.GetNewSTypeFrom(list, modifyNode, text);
        }

        /// <summary>
        /// Copies the mapped columns into the node's user-defined attributes, adding a leading ":"
        /// to names without one; for example "WEIGHT" becomes ":WEIGHT". Existing values are
        /// overwritten. A column missing from the row is logged and skipped.
        /// </summary>
        private void HandleElementUda(NodeObject node, List<GEDIMapParam> list, RowData data)
        {
            foreach (GEDIMapParam param in list)
            {
                string strResult = "";
                if (this.TryGetStringFromMap(param.ColumnName, data, out strResult))
                {
                    string name = param.Name;
                    if (!name.StartsWith(":"))
                    {
                        name = ":" + name;
                    }
                    if (!node.UserDefined.ContainsKey(name))
                    {
                        node.UserDefined.Add(name, strResult);
                    }
                    else
                    {
                        node.UserDefined[name] = strResult;
                    }
                }
            }
        }

        /// <summary>
        /// The order of args must match the indexes read in SetSpcoProperty. A null selection makes
        /// FindOrCreate return null with an error.
        /// </summary>
        private Spco FindOrCreateSpco(Sele sele, CatalogueComponent scom, DetailText dText, MaterialText mText, PropconComponentData cmpd, RowData data)
        {
            PDMSTransformService.SetNodePropertyHandler handler = new PDMSTransformService.SetNodePropertyHandler(this.SetSpcoProperty);
            List<object> args = new List<object>();
            args.Add(scom);
            args.Add(dText);
            args.Add(mText);
            args.Add(cmpd);
            args.Add(sele);
            return FindOrCreate(PdmsTypeManager.SPCO, this.GetNameBy(this.m_Type.Spco.SpcoName, data), data, sele, handler, args) as Spco;
        }

        /// <summary>
        /// Picks an answer that no other Spco or Sele sibling uses, reading pending values through
        /// m_NodeToNodeMap and skipping the node itself by id. The candidate is used if free;
        /// otherwise letters A to Z are appended in turn. For example, with "A" and "AA" taken, "A"
        /// gives "AB". If all 26 suffixed forms are taken, "A" is returned.
        /// </summary>
        private string GetNewSTypeFrom(List<NodeObject> siblings, NodeObject node, string strMayStype)
        {
            Dictionary<string, NodeObject> dictionary = new Dictionary<string, NodeObject>();
            foreach (NodeObject sibling in siblings)
            {
                if (sibling is Spco || sibling is Sele)
                {
                    if (node == null || sibling.Id != node.Id)
                    {
                        NodeObject current = sibling;
                        if (this.m_NodeToNodeMap.ContainsKey(sibling))
                        {
                            current = this.m_NodeToNodeMap[sibling];
                        }
                        string str = "";
                        if (current is Sele)
                        {
                            str = (current as Sele).Tanswer;
                        }
                        else if (current is Spco)
                        {
                            str = (current as Spco).Tanswer;
                        }
                        if (str != null)
                        {
                            str = str.Trim();
                            if (str != "" && !dictionary.ContainsKey(str))
                            {
                                dictionary.Add(str, sibling);
                            }
                        }
                    }
                }
            }
            string result;
            if (!dictionary.ContainsKey(strMayStype))
            {
                result = strMayStype;
            }
            else
            {
                for (char c = 'A'; c <= 'Z'; c++)
                {
                    if (!dictionary.ContainsKey(strMayStype + c))
                    {
                        result = strMayStype + c;
                        return result;
                    }
                }
                result = "A";
            }
            return result;
        }

        /// <summary>
        /// Builds the chain of selections under which the spec component goes, one level per
        /// question, reusing existing selections where they match. It returns the deepest one.
        /// Returns null when the spec or component is missing, or when the component yields no
        /// bores.
        /// </summary>
        private Sele FindOrCreateSeleFromScom(Spec spec, CatalogueComponent scom, RowData data)
        {
            if (scom == null || spec == null)
            {
                return null;
            }
            CatalogueComponent catalogueComponent = scom;
            // For an existing component the pending clone is read, so bores reflect the port set
            // this row assigns.
            if (this.m_NodeToNodeMap.ContainsKey(scom))
            {
                catalogueComponent = (this.m_NodeToNodeMap[scom] as CatalogueComponent);
            }
            List<double> boreList = catalogueComponent.GetBoreList();
            Sele result;
            if (boreList == null || boreList.Count == 0)
            {
                this.m_strErrorList.Add(string.Format("等级对应的SCOM={0}获取点集时不成功", scom.Name));
                result = null;
            }
            else
            {
                NodeObject ownerNode = spec;
                Sele firstSele = null;
                Sele lastSele = null;
                Sele sele = new Sele();
                sele.Tanswer = this.m_Type.Name;
                sele.Question = "PBOR";
                sele.Qualifier = 0;
                this.CreateSele(ref ownerNode, ref firstSele, ref lastSele, sele);
                int nBoreIndex = 0;
                // A second level on the first bore is added only for a positive second bore that
                // differs from the first, and never for valves. For example, bores [100, 50, 100]
                // add it with answer 100 and move nBoreIndex to 1.
                if (boreList.Count >= 2 && boreList[1] > 0 && !this.BoreEquals(boreList[0], boreList[1]) && this.m_Type.Name != PdmsTypeManager.VALV)
                {
                    sele = new Sele();
                    sele.Answer = (sele.Maxanswer = boreList[0]);
                    sele.Question = "PBOR";
                    sele.Qualifier = 2;
                    nBoreIndex = 1;
                    this.CreateSele(ref ownerNode, ref firstSele, ref lastSele, sele);
                }
                // A third level is added when the third bore differs from the first, or always for
                // tees. In the example [100, 50, 100] it is skipped for a non-tee, so the last
                // bore level answers 50.
                if (boreList.Count >= 3 && (!this.BoreEquals(boreList[2], boreList[0]) || this.m_Type.Name == PdmsTypeManager.TEE))
                {
                    sele = new Sele();
                    sele.Answer = (sele.Maxanswer = boreList[nBoreIndex]);
                    sele.Question = "PBOR";
                    sele.Qualifier = 3;
                    nBoreIndex = 2;
                    this.CreateSele(ref ownerNode, ref firstSele, ref lastSele, sele);
                }
                sele = new Sele();
                sele.Answer = (sele.Maxanswer = boreList[nBoreIndex]);
                sele.Question = "SHOP";
                Sele existedSele = this.GetExistedSele(ownerNode, sele);
                // When nothing new has been started and an equal SHOP selection already exists at
                // this level, that selection is reused and a STYP "TRUE" level goes under it.
                // Otherwise a STYP level is used, followed by a SHOP level for the component.
                if (firstSele == null && existedSele != null && existedSele.Question == "SHOP")
                {
                    sele.Question = "SHOP";
                    this.CreateSele(ref ownerNode, ref firstSele, ref lastSele, sele);
                    Sele stypSele = new Sele();
                    stypSele.Tanswer = "TRUE";
                    stypSele.Question = "STYP";
                    this.CreateSele(ref ownerNode, ref firstSele, ref lastSele, stypSele);
                }
                else
                {
                    sele.Question = "STYP";
                    this.CreateSele(ref ownerNode, ref firstSele, ref lastSele, sele);
                    string strFullName = this.ReplaceString(this.GetNameBy(this.m_Type.Spco.SpcoName, data));
                    NodeObject fromFullName = this.m_Accessor.GetFromFullName(strFullName);
                    // If the spec component already sits under a selection two levels below
                    // lastSele, that selection is reused and given a fresh, unique STYP answer
                    // through a queued clone. The map check keeps this from being queued twice.
                    if (fromFullName != null && fromFullName.Owner.Owner == lastSele)
                    {
                        Sele existingSele = fromFullName.Owner as Sele;
                        if (!this.m_NodeToNodeMap.ContainsKey(existingSele))
                        {
                            Sele modifiedSele = existingSele.Clone() as Sele;
                            modifiedSele.Tanswer = this.GetSType(lastSele, existingSele, data);
                            this.m_NodeToNodeMap.Add(existingSele, modifiedSele);
                            this.m_ComboMultiTransaction.AddModify(existingSele, modifiedSele, false);
                        }
                        this.CreateSele(ref ownerNode, ref firstSele, ref lastSele, existingSele);
                    }
                    else
                    {
                        Sele shopSele = new Sele();
                        shopSele.Tanswer = this.GetSType(lastSele, fromFullName, data);
                        shopSele.Question = "SHOP";
                        this.CreateSele(ref ownerNode, ref firstSele, ref lastSele, shopSele);
                    }
                }
                // Only the first newly started selection is queued; the levels after it were
                // nested into it by CreateSele and are committed with it under the deepest reused
                // owner.
                if (firstSele != null)
                {
                    firstSele.Owner = ownerNode;
                    this.m_Accessor.BuildObjectsId(firstSele);
                    this.m_ComboMultiTransaction.AddCreatedNotAssignId(firstSele, ownerNode);
                }
                result = lastSele;
            }
            return result;
        }

        /// <summary>
        /// Returns the first selection among the owner's tracked children that IsEquals reports
        /// equal to subSele, or null when there is none or either argument is null.
        /// </summary>
        private Sele GetExistedSele(NodeObject ownerNode, Sele subSele)
        {
            Sele result;
            if (ownerNode == null || subSele == null)
            {
                result = null;
            }
            else
            {
                List<NodeObject> list = this.FindChildsFrom(ownerNode);
                foreach (NodeObject node in list)
                {
                    if (node is Sele)
                    {
                        Sele sele = node as Sele;
                        if (sele.IsEquals(subSele))
                        {
                            result = sele;
                            return result;
                        }
                    }
                }
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Builds the selection chain one level at a time. Until a new Sele has been started
        /// (theFirstSele is null), an equal Sele under theOwner is reused and becomes the new
        /// owner. After that, every further level is nested under the last one, so the chain as a
        /// whole is committed once, through its first node.
        /// </summary>
        private void CreateSele(ref NodeObject theOwner, ref Sele theFirstSele, ref Sele theLastSele, Sele newSele)
        {
            if (theFirstSele != null)
            {
                theLastSele.AddSub(newSele);
                this.FindChildsFrom(theLastSele).Add(newSele);
                theLastSele = newSele;
            }
            else
            {
                Sele existedSele = this.GetExistedSele(theOwner, newSele);
                if (existedSele == null)
                {
                    theFirstSele = newSele;
                    theLastSele = newSele;
                    this.FindChildsFrom(theOwner).Add(theFirstSele);
                }
                else
                {
                    theOwner = existedSele;
                    theLastSele = existedSele;
                }
            }
        }

        /// <summary>
        /// Bores closer than 0.1 count as equal; for example 50.05 and 50 match, while 50.1 and 50
        /// do not.
        /// </summary>
        private bool BoreEquals(double dbBore1, double dbBore2)
        {
            return Math.Abs(dbBore1 - dbBore2) < 0.1;
        }

        /// <summary>
        /// Copies the mapped texts and the symbol key into a detail text; each value whose column
        /// is missing is set to null. The key scale is always 100.
        /// </summary>
        private void SetDetailTextProperty(NodeObject node, RowData data, object args)
        {
            if (node is DetailText)
            {
                DetailText rText = node as DetailText;
                string strResult = "";
                this.TryGetStringFromMap(this.m_Type.SDTE.RText, data, out strResult);
                rText.Rtext = strResult;
                this.TryGetStringFromMap(this.m_Type.SDTE.SText, data, out strResult);
                rText.Stext = strResult;
                this.TryGetStringFromMap(this.m_Type.SDTE.TText, data, out strResult);
                rText.Ttext = strResult;
                this.TryGetStringFromMap(this.m_Type.SDTE.SymbolKey, data, out strResult);
                rText.Skey = strResult;
                rText.SkeyScale = 100;
            }
        }

        /// <summary>
        /// Copies the three mapped material texts; each value whose column is missing is set to
        /// null.
        /// </summary>
        private void SetMaterialTextProperty(NodeObject node, RowData data, object args)
        {
            if (node is MaterialText)
            {
                MaterialText materialText = node as MaterialText;
                string strResult = "";
                this.TryGetStringFromMap(this.m_Type.SMTE.XText, data, out strResult);
                materialText.Xtext = strResult;
                this.TryGetStringFromMap(this.m_Type.SMTE.YText, data, out strResult);
                materialText.Ytext = strResult;
                this.TryGetStringFromMap(this.m_Type.SMTE.ZText, data, out strResult);
                materialText.Ztext = strResult;
            }
        }

        /// <summary>
        /// Processes one row. A row whose category cannot be found or built is skipped entirely.
        /// Otherwise the component, texts, component data, spec, selection chain and spec component
        /// are resolved in that order, because each later step takes the earlier results as parent
        /// or reference.
        /// </summary>
        private void Create(RowData data)
        {
            Category category = this.FindOrCreateCate(data);
            if (category != null)
            {
                string nameBy = this.GetNameBy(this.m_Type.ScomName, data);
                PDMSTransformService.SetNodePropertyHandler handler = new PDMSTransformService.SetNodePropertyHandler(this.SetComponentProp);
                List<object> list = new List<object>();
                list.Add(category);
                CatalogueComponent catalogueComponent = FindOrCreate(PdmsTypeManager.SCOM, nameBy, data, category, handler, list) as CatalogueComponent;
                if (catalogueComponent != null)
                {
                    // Counters count every non-null result, so an existing node that was only
                    // updated is counted the same as a new one.
                    this.m_nScomCount++;
                }
                handler = new PDMSTransformService.SetNodePropertyHandler(this.SetDetailTextProperty);
                string sDTEName = this.GetNameBy(this.m_Type.SDTE.SDTEName, data);
                DetailText detailText = FindOrCreate(PdmsTypeManager.SDTE, sDTEName, data, category, handler) as DetailText;
                handler = new PDMSTransformService.SetNodePropertyHandler(this.SetMaterialTextProperty);
                string sMTEName = this.GetNameBy(this.m_Type.SMTE.SMTEName, data);
                MaterialText materialText = FindOrCreate(PdmsTypeManager.SMTE, sMTEName, data, category, handler) as MaterialText;
                PropconComponentData propconComponentData = this.CreateComponentData(data);
                if (propconComponentData != null)
                {
                    this.m_nCompCount++;
                }
                string spwlName = this.GetNameBy(this.m_Type.SpwlName, data);
                Spwl spwl = FindOrCreate(PdmsTypeManager.SPWL, spwlName, data, this.m_Accessor.Owner.Root) as Spwl;
                handler = new PDMSTransformService.SetNodePropertyHandler(this.SetSpecProperty);
                bool specCreated = true;
                string specName = this.GetNameBy(this.m_Type.SpecName, data);
                Spec spec = this.FindOrCreate(PdmsTypeManager.SPEC, specName, data, spwl, handler, null, ref specCreated) as Spec;
                // The PIPING text is added only for a spec created in this run.
                if (specCreated)
                {
                    this.CreateTextForSpec(spec);
                }
                Sele sele = this.FindOrCreateSeleFromScom(spec, catalogueComponent, data);
                Spco spco = this.FindOrCreateSpco(sele, catalogueComponent, detailText, materialText, propconComponentData, data);
                if (spco != null)
                {
                    this.m_nSpcoCount++;
                }
            }
        }

        /// <summary>
        /// Callback that fills a node's properties. It is called with the new node on creation, or
        /// with the queued clone when an existing node is updated. args carries extra context, such
        /// as the category for a component or the related nodes for a spec component.
        /// </summary>
        private delegate void SetNodePropertyHandler(NodeObject sender, RowData data, object args);
    }
}
