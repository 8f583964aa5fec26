/*
 * Builds three report tables from a flat list of BasalItem: a material list grouped by pipe
 * branch, a summary with one row per branch, and a total material list grouped by component type,
 * subtype, material text and bore, with subtotals. Each material table first folds the items into
 * nested dictionaries, then walks those dictionaries in enumeration order to write rows. The
 * abstract base supplies the shared column keys and the bore and spec-name helpers. Both material
 * tables use the same rules for units and for scaling tube quantities. Rows are written in a fixed
 * order of header row, detail rows, spacer rows and subtotal rows, and CreateBlankRecord calls
 * whose result is discarded add the spacers.
 */
using System;
using System.Collections.Generic;
using Pelretec.Draft.Report;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;

namespace Pelretec.ZennoDex.TALROVIO
{
    #region LPEC管线表集合头
    /// <summary>
    /// LPEC国外管道材料表
    /// </summary>
    public abstract class TALROVIOTableHead : SingleMutiSchemaTableService
    {
        /// <summary>
        /// Column keys used to index each Record. Both material tables inherit them, so the two
        /// share one column layout.
        /// </summary>
        public static readonly string C0_Index = "序号";
        public static readonly string C1_NameAndSpec = "名称及规格";
        public static readonly string C2_SpecName = "等级";
        public static readonly string C3_Quantity = "数量";
        public static readonly string C4_Unit = "单位";
        public static readonly string C5_SingleWeight = "单重";
        public static readonly string C6_TotalWeight = "总重";
        public static readonly string C7_TRemarks = "技术条件";
        public static readonly string C8_Remarks = "备注";
        /// <summary>
        /// 根据构件类型获取构件规格
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetBoreDes(BasalItem item)
        {
            // Non-bolt items keep the bore text from item.GetBoreDes(). Bolts fall back to it when
            // no StandardBolt or diameter name is found.
            string strBoreDes = item.GetBoreDes();
            if (item.GType == "BOLT")
            {
                Catalogue.CatalogueDomain.StandardBolt theBolt = item.StandardBolt as Catalogue.CatalogueDomain.StandardBolt;
                if (theBolt != null)
                {
                    NodeObject boltDiameter = theBolt.BoltDiameterTable;
                    if (boltDiameter != null && boltDiameter.Name!=null)
                    {
                        // Drops the first character of the diameter name and appends the bolt
                        // length. For example, a diameter name "D20" with Length 80 gives "20X80".
                        strBoreDes = string.Format("{0}X{1}", boltDiameter.Name.Substring(1), theBolt.Length);
                    }
                }
            }
            return strBoreDes;
        }
        public static string GetSpecName(BasalItem item)
        {
            // Returns an empty string when the item, its Spco, the owning Spec or the Spec name is
            // missing or empty. Otherwise it returns the owning Spec name without its first
            // character.
            string strRet = string.Empty;
            //等级
            if (item != null && item.TheSpco != null)
            {
                Catalogue.CatalogueDomain.Spco theSpco = item.TheSpco as Catalogue.CatalogueDomain.Spco;
                if (theSpco != null)
                {
                    Catalogue.CatalogueDomain.Spec theSpec = theSpco.GetOwnerSpec();
                    if (theSpec != null && theSpec.Name!=null &&theSpec.Name.Length>0)
                    {
                        strRet = theSpec.Name.Substring(1);
                    }
                }
            }
            return strRet;
        }
    }
    #endregion

    #region LPEC管线材料表
    /// <summary>
    /// LPEC国外管道材料表
    /// </summary>
    public sealed class TALROVIOPipeMaterialTableByPipe : TALROVIOTableHead
    {
        #region 名称
        public override string Name
        {
            get { return "LPEC管段材料表"; }
        }
        #endregion

        #region 数据计算
        /// <summary>
        /// 管道号:Specstring Type  Bore    Specname  Unit   SingleWeight     Flag
        /// </summary>
        private class ItemBranchToSpecString
        {
            /// <summary>
            /// Outer grouping level of the per-branch table. Each Branch maps to the spec-string
            /// groups of the items it owns.
            /// </summary>
            private Dictionary<Design.Pipe.Branch, ItemSpecStringToMin> m_dicBranchToSpecString = new System.Collections.Generic.Dictionary<Design.Pipe.Branch, ItemSpecStringToMin>();
            public Dictionary<Design.Pipe.Branch, ItemSpecStringToMin> Items
            {
                get { return m_dicBranchToSpecString; }
            }
            public void AddItem(BasalItem item)
            {
                // Items without a Branch owner are skipped, since Dictionary throws on a null key.
                Design.Pipe.Branch branch = item.OwnerBranch as Design.Pipe.Branch;
                if (branch == null)
                    return;
                ItemSpecStringToMin itemSpecStringToMin = null;
                // TryGetValue leaves the out value null when the branch is not yet a key, so the
                // branch gets its own group on first sight.
                this.Items.TryGetValue(branch, out itemSpecStringToMin);
                if (itemSpecStringToMin == null)
                {
                    itemSpecStringToMin = new ItemSpecStringToMin();
                    this.Items.Add(branch, itemSpecStringToMin);
                }
                itemSpecStringToMin.AddItem(CreateBranchDescription(branch), item);
            }
            /// <summary>
            /// Builds the branch header text: the "管道号:" prefix followed by the branch name without
            /// its first character. A null or empty name leaves only the prefix.
            /// </summary>
            public static string CreateBranchDescription(Design.Pipe.Branch branch)
            {
                string strBranchName = string.Empty;
                if (branch != null && branch.Name!=null && branch.Name.Length>0)
                    strBranchName = branch.Name.Substring(1);
                return string.Format("管道号:{0}", strBranchName);
            }
        }
        /// <summary>
        /// Second grouping level. Items of one branch with the same spec string (type name, subtype
        /// name and bore) merge into a single ItemMin row.
        /// </summary>
        private class ItemSpecStringToMin
        {
            private Dictionary<string, ItemMin> m_dicSpecStringToMin = new System.Collections.Generic.Dictionary<string, ItemMin>();
            public Dictionary<string, ItemMin> Items
            {
                get { return m_dicSpecStringToMin; }
            }
            public void AddItem(string strBranchName, BasalItem item)
            {
                ItemMin itemMin = null;
                // This key decides merging. Two items merge only when their GType and SType names
                // and their bore text all match.
                string strSpecString = CreateSpecString(item);
                this.Items.TryGetValue(strSpecString, out itemMin);
                //计算数值
                if (itemMin == null)
                {
                    // Only the first item of a group sets the descriptive fields and the unit.
                    // Later items with the same key add to the numbers only.
                    itemMin = new ItemMin();
                    this.Items.Add(strSpecString, itemMin);
                    itemMin.NameAndSpec = strSpecString;//Name       GType(SType) Bore   
                    itemMin.SpecName = GetSpecName(item);//Spec
                    string strM = item.MTexts != null && item.MTexts.Length > 0 ? item.MTexts[0] : string.Empty;
                    string strStandard = item.Standard;
                    // The rating is prefixed with "PN". For example, Rating 16 becomes "PN16",
                    // which follows the first material text and the standard in TDescription.
                    string strRating = string.Format("PN{0}", item.Rating);
                    itemMin.TDescription = string.Format("{0}{1}{2}", strM, strStandard, strRating);
                    
                    // Tubes (TUBE or FTUB) get metres and a divisor of 1000. Bolts get "付" and
                    // every other type gets "个", and these two keep the divisor of 1.
                    if (item.GType == "TUBE" || item.GType == "FTUB")
                    {
                        //管子
                        itemMin.dQuantityScale = 1000;
                        itemMin.Unit="米";
                    }
                    else if (item.GType == "BOLT")
                    {
                        itemMin.Unit = "付";
                    }
                    else
                    {
                        itemMin.Unit = "个";
                    }
                }
                // Quantity and TotalWeight accumulate while Weight is overwritten. TotalWeight
                // sums each item's quantity times its own weight. Tubes are
                // scaled by 1000 before adding, so 2500 becomes 2.5 metres.
                itemMin.Quantity += item.Quantity / itemMin.dQuantityScale;     //Count
                itemMin.Weight = item.Weight;//SingleWeight 
                itemMin.TotalWeight += item.Quantity / itemMin.dQuantityScale * item.Weight;//TotalWeight     (Num * 单重)
            }
            /// <summary>
            /// Null GType or SType becomes empty before the name lookups. The result has the form
            /// "TypeName(SubTypeName) bore".
            /// </summary>
            public static string CreateSpecString(BasalItem item)
            {
                string strGType = item.GType != null ? item.GType : string.Empty;
                string strSType = item.SType != null ? item.SType : string.Empty;
                string strBores = GetBoreDes(item);
                return string.Format("{0}({1}) {2}", ClassRelationManager.Instance.GetNameByType(strGType), ClassRelationManager.Instance.GetNameBySType(strSType), strBores);
            }
        }
        /// <summary>
        /// Row data for one spec-string group. Quantity and TotalWeight build up over the group's
        /// items, and dQuantityScale stays fixed once the first item sets it.
        /// </summary>
        private class ItemMin
        {
            public string Index = string.Empty;
            public string NameAndSpec = string.Empty;
            public string SpecName = string.Empty;
            public double Quantity ;
            public string Unit = string.Empty;
            public double Weight;
            public double TotalWeight ;
            public string TDescription = string.Empty;
            public string Remarks = string.Empty;
            /// <summary>
            /// Every item's quantity is divided by this value. It stays 1 unless the group is a
            /// tube group.
            /// </summary>
            public double dQuantityScale = 1;
        }
        #endregion

        #region CreateRecord
        /// <summary>
        /// Two passes: first fold every item into the branch tree, then write the whole tree out as
        /// rows.
        /// </summary>
        protected override void CreateRecord(List<BasalItem> basalItems)
        {
            ItemBranchToSpecString itemBranchToSpecString = new ItemBranchToSpecString();
            foreach (BasalItem item in basalItems)
            {
                itemBranchToSpecString.AddItem(item);
            }
            ToRecord(itemBranchToSpecString);
        }
        /// <summary>
        /// For each branch it writes a header row, one detail row per spec-string group and then
        /// two spacer rows. Two branches with three groups each therefore give 2 × (1 + 3 + 2) = 12
        /// rows.
        /// </summary>
        private void ToRecord(ItemBranchToSpecString itemBranchToSpecString)
        {
            Record record = null;
            //管道ID
            int theNo = 0;
            foreach (KeyValuePair<Design.Pipe.Branch, ItemSpecStringToMin> keyValue in itemBranchToSpecString.Items)
            {
                //同一个管道ID最终是一行，必须合并
                theNo++;
                //写第一行
                record=CreateBlankRecord(true);
                // The branch header gets a running number, from 1, that counts branches in
                // dictionary enumeration order.
                record[C0_Index] = theNo;
                record[C1_NameAndSpec] = ItemBranchToSpecString.CreateBranchDescription(keyValue.Key);
                ///循环写数据
                int jj = 0;
                ItemSpecStringToMin itemSpecStringToMin = keyValue.Value;
                foreach (KeyValuePair<string, ItemMin> keyValueSpecStringToMin in itemSpecStringToMin.Items)
                {
                    jj++;//物料清单行号
                    ItemMin itemMin=keyValueSpecStringToMin.Value;
                    record = CreateBlankRecord(true);
                    // Detail rows are numbered <1>, <2> and so on, and jj restarts for each
                    // branch.
                    record[C0_Index] = string.Format("<{0}>", jj);
                    record[C1_NameAndSpec] = itemMin.NameAndSpec;
                    record[C2_SpecName] = itemMin.SpecName;
                    // Rounding to MSpec.DecimalNumber happens only here at output. The stored sums
                    // stay unrounded.
                    record[C3_Quantity] = RoundDouble(itemMin.Quantity, MSpec.DecimalNumber);
                    record[C4_Unit] = itemMin.Unit;
                    record[C5_SingleWeight] = RoundDouble(itemMin.Weight, MSpec.DecimalNumber);
                    record[C6_TotalWeight] = RoundDouble(itemMin.TotalWeight, MSpec.DecimalNumber);
                    record[C7_TRemarks] = itemMin.TDescription;
                    record[C8_Remarks] = itemMin.Remarks;
                }
                //写上2个空白行数据
                CreateBlankRecord(true);
                CreateBlankRecord(true);
            }
        }
        #endregion
    }
    #endregion

    #region 管道概要表(TEXT)
    /// <summary>
    /// LPEC国外管线概要表
    /// </summary>
    public sealed class GuanDaoTable : SingleMutiSchemaTableService
    {
        /// <summary>
        /// Column keys private to the pipeline summary table, kept apart from the material-table
        /// columns.
        /// </summary>
        private static readonly string C0_Index = "序号";
        private static readonly string C1_PipeNumber = "管道编号";
        private static readonly string C2_MediumName = "介质名称";
        private static readonly string C3_Flow = "流量";
        private static readonly string C4_Start = "自";
        private static readonly string C5_End = "至";
        private static readonly string C6_Bore = "公称直径";
        private static readonly string C7_Spec = "管道等级";
        private static readonly string C8_Temperature = "操作温度";
        private static readonly string C9_Pressure = "操作压力";
        private static readonly string C10_Temperature = "设计温度";
        private static readonly string C11_Pressure = "设计压力";
        private static readonly string C12_TestPreWater = "实验水压";
        private static readonly string C13_TestPreAir = "实验气压";
        private static readonly string C14_IType = "隔热类型";
        private static readonly string C15_IThicness = "隔热厚度";
        private static readonly string C16_IOther = "吹扫";
        private static readonly string C17_MapIndex = "图号";
        private static readonly string C18_TestSpec = "检验级别";
        private static readonly string C19_Remark = "备注";

        #region 名称
        public override string Name
        {
            get { return "LPEC管道表"; }
        }
        #endregion

        #region CreateRecord
        protected override void CreateRecord(List<BasalItem> basalItems)
        {
            // With no items the table gets no rows, and the method returns before any dictionary
            // work.
            if (basalItems == null || basalItems.Count == 0)
                return;
            // The indexer assignment below overwrites, so each branch keeps the last item seen for
            // it. That item's Bore fills the nominal-diameter column.
            Dictionary<Design.Pipe.Branch, BasalItem> diBranchToBasalItem=new System.Collections.Generic.Dictionary<Design.Pipe.Branch,BasalItem>();
            foreach (BasalItem item in basalItems)
            {
                Design.Pipe.Branch ownerBranch = item.OwnerBranch as Design.Pipe.Branch;
                if (ownerBranch != null)
                    diBranchToBasalItem[ownerBranch] = item;
            }
            int theNo=0;
            // One row per distinct owner branch. Items without a Branch owner play no part.
            foreach (KeyValuePair<Design.Pipe.Branch,BasalItem> keyValue in diBranchToBasalItem)
            {
                theNo ++;
                Record record = CreateBlankRecord();
                record[C0_Index] = theNo.ToString();
                // Needs a name of at least two characters. Otherwise the pipe number is empty
                // instead of the name without its first character.
                record[C1_PipeNumber] = keyValue.Key.Name != null && keyValue.Key.Name.Length > 1 ? keyValue.Key.Name.Substring(1) : "";
                record[C2_MediumName] = keyValue.Key.Duty;//介质名称
                record[C3_Flow] = string.Empty;//流量
                // The start and end come from the branch's Href and Tref references, resolved
                // through GetBranchRef.
                record[C4_Start] = GetBranchRef(keyValue.Key, keyValue.Key.Href);                           //自
                record[C5_End] = GetBranchRef(keyValue.Key, keyValue.Key.Tref);                             //至
                record[C6_Bore] = keyValue.Value.Bore;//公称直径
                record[C7_Spec] = GetSpecName(keyValue.Key);//管道等级
                // Operating temperature and pressure are written as 0, and the flow column and
                // every column from test pressure on stay empty.
                record[C8_Temperature] = 0d;//操作温度
                record[C9_Pressure] = 0d;   //操作压力
                // A design temperature of -1000 or lower is written as 0. For example, -1000 gives
                // 0 and -999 stays -999.
                record[C10_Temperature] = keyValue.Key.Temperature > -1000 ? keyValue.Key.Temperature : 0;//设计温度
                record[C11_Pressure] = keyValue.Key.Pressure;//设计压力    
                record[C12_TestPreWater] = string.Empty;//实验水压
                record[C13_TestPreAir] = string.Empty;//实验气压
                record[C14_IType] = string.Empty;//隔热类型
                record[C15_IThicness] = string.Empty;//隔热厚度
                record[C16_IOther] = string.Empty;//吹扫
                record[C17_MapIndex] = string.Empty;//图号
                record[C18_TestSpec] = string.Empty;//检验级别
                record[C19_Remark] = string.Empty;//备注
                // Rows here come from the parameterless CreateBlankRecord and are then passed to
                // AddRecord one by one.
                AddRecord(record);
            }
        }
        /// <summary>
        /// 端部
        /// </summary>
        /// <param name="branch"></param>
        /// <param name="refId"></param>
        /// <returns></returns>
        string GetBranchRef(Design.Pipe.Branch branch, ObjectId refId)
        {
            // Resolves the reference through the branch's accessor and reports the name of the
            // referenced node's owner, not of the node itself.
            NodeObject theNode = branch.Accessor.Get(refId);
            if (theNode != null && theNode.Owner != null)
            {
                theNode = theNode.Owner;
                if(theNode.Name!=null && theNode.Name.Length>1)
                 return theNode.Name.Substring(1);
            }
            // Empty when the reference does not resolve, the node has no owner, or the owner's
            // name is shorter than two characters.
            return string.Empty;
        }
        /// <summary>
        /// Looks up the branch's Pspec in the current catalogue module and returns that node's name
        /// without its first character. Any missing step gives an empty string.
        /// </summary>
        private string GetSpecName(Design.Pipe.Branch theBranch)
        {
            if (theBranch == null || theBranch.Pspec == null)
                return "";
            FrameWork.Module theModuleC = Catalogue.Interface.SpecInterface.CurrentCataModule();
            if (theModuleC == null)
                return "";
            NodeObject theSpec = theModuleC.Accessor.Get(theBranch.Pspec);
            if (theSpec == null || theSpec.Name==null)
                return "";
            return theSpec.Name.Substring(1);
        }
        #endregion
    }
    #endregion

    #region LPEC管段材料表
    /// <summary>
    /// LPEC国外管道材料表
    /// </summary>
    public sealed class TALROVIOPipeMaterialTableTotal : TALROVIOTableHead
    {
        #region 名称
        public override string Name
        {
            get { return "LPEC管道材料表"; }
        }
        #endregion

        #region 数据计算
        /// <summary>
        /// 材料小类_2级
        /// </summary>
        private class ItemBoreToSub
        {
            /// <summary>
            /// Innermost grouping level: the bore description maps to the ItemMin that collects all
            /// items sharing the type, subtype, material text and bore.
            /// </summary>
            private Dictionary<string, ItemMin> m_dicBoreToSubItems = new System.Collections.Generic.Dictionary<string, ItemMin>();
            public Dictionary<string, ItemMin> Items
            {
                get { return m_dicBoreToSubItems; }
            }
            /// <summary>
            /// 公称直径+材料类型
            /// </summary>
            /// <param name="item"></param>
            /// <param name="strGType"></param>
            /// <param name="strSType"></param>
            /// <param name="strMText"></param>
            public void AddItem(BasalItem item,string strGType,string strSType,string strMText)
            {
                string strBoreDes = TALROVIOTableHead.GetBoreDes(item);
                ItemMin itemMin = null;
                Items.TryGetValue(strBoreDes, out itemMin);
                if (itemMin == null)
                {
                    // The chained assignment stores the new ItemMin under the bore key and keeps a
                    // reference to it, so the code below fills the stored entry.
                    Items[strBoreDes]= itemMin = new ItemMin();
                    itemMin.GType = strGType;
                    itemMin.SType = strSType;
                    itemMin.MText = strMText;
                    itemMin.BoreDes = strBoreDes;
                    itemMin.SpecName = GetSpecName(item);
                    // Unlike the per-branch table, this description joins the material text, the
                    // standard and the subtype, with no rating.
                    itemMin.TDescription = string.Format("{0}{1}{2}", strMText, item.Standard, strSType);
                    if (item.GType == "TUBE" || item.GType == "FTUB")
                    {
                        //管子
                        itemMin.dQuantityScale = 1000;
                        itemMin.Unit = "米";
                    }
                    else if (item.GType == "BOLT")
                    {
                        itemMin.Unit = "付";
                    }
                    else
                    {
                        itemMin.Unit = "个";
                    }
                }
                itemMin.Quantity += item.Quantity / itemMin.dQuantityScale;//Count
                // SingleWeight comes from the most recent item, while TotalWeight below sums each
                // item's own weight.
                itemMin.SingleWeight = item.Weight;//SingleWeight
                // TotalWeight sums each item's quantity times its own Weight. With 2 units at a
                // weight of 4 and 3 units at a weight of 5, the result is 8 + 15 = 23.
                itemMin.TotalWeight += item.Quantity / itemMin.dQuantityScale * item.Weight;//TotalWeight     (Num * 单重)
            }
        }
        /// <summary>
        /// 材料小类_2级
        /// </summary>
        private class ItemMTextToSub
        {
            /// <summary>
            /// Third grouping level, keyed by the first material text of each item.
            /// </summary>
            private Dictionary<string, ItemBoreToSub> m_dicMaterialToItems = new System.Collections.Generic.Dictionary<string, ItemBoreToSub>();
            public Dictionary<string, ItemBoreToSub> Items
            {
                get { return m_dicMaterialToItems; }
            }
            /// <summary>
            /// 公称直径+材料类型
            /// </summary>
            /// <param name="item"></param>
            /// <param name="strGType"></param>
            /// <param name="strSType"></param>
            public void AddItem(BasalItem item,string strGType, string strSType)
            {
                string strMText = string.Empty;
                // Only MTexts[0] counts. A missing array, an empty array or a null first entry all
                // become the empty key.
                if (item.MTexts != null && item.MTexts.Length > 0)
                {
                    strMText = item.MTexts[0];
                }
                if (strMText == null) strMText = string.Empty;
               ItemBoreToSub itemBoreToSub = null;
                Items.TryGetValue(strMText, out itemBoreToSub);
                if (itemBoreToSub == null)
                {
                    Items[strMText]= itemBoreToSub = new ItemBoreToSub();
                }
                itemBoreToSub.AddItem(item, strGType, strSType, strMText);
            }
        }
        /// <summary>
        /// 材料大类
        /// </summary>
        private class ItemSTypeToSub
        {
            /// <summary>
            /// Second grouping level, keyed by subtype. A null SType becomes the empty key.
            /// </summary>
            private Dictionary<string, ItemMTextToSub> m_dicSTypeToItems = new System.Collections.Generic.Dictionary<string, ItemMTextToSub>();
            public Dictionary<string, ItemMTextToSub> Items
            {
                get { return m_dicSTypeToItems; }
            }
            /// <summary>
            /// 公称直径+材料类型
            /// </summary>
            /// <param name="item"></param>
            /// <param name="strGType"></param>
            public void AddItem(BasalItem item,string strGType)
            {
                string strSType = item.SType != null ? item.SType : string.Empty;
                ItemMTextToSub itemMaterialToSub = null;
                Items.TryGetValue(strSType, out itemMaterialToSub);
                if (itemMaterialToSub == null)
                {
                    Items[strSType]= itemMaterialToSub = new ItemMTextToSub();
                }
                itemMaterialToSub.AddItem(item, strGType, strSType);
            }
        }
        private class ItemGTypeToSub
        {
            /// <summary>
            /// Top grouping level, keyed by component type. Its AddItem is the only entry point,
            /// and it passes each level's key down to the next.
            /// </summary>
            private Dictionary<string, ItemSTypeToSub> m_dicGTypeToItems = new System.Collections.Generic.Dictionary<string, ItemSTypeToSub>();
            public Dictionary<string, ItemSTypeToSub> Items
            {
                get { return m_dicGTypeToItems; }
            }
            /// <summary>
            /// 公称直径+材料类型
            /// </summary>
            /// <param name="item"></param>
            public void AddItem(BasalItem item)
            {
                // Null entries in the input list are skipped here, so they never reach the lower
                // levels.
                if (item == null)
                    return;
                string strGType = item.GType != null ? item.GType : string.Empty;
                ItemSTypeToSub itemSTypeToSub = null;
                Items.TryGetValue(strGType, out itemSTypeToSub);
                if (itemSTypeToSub == null)
                {
                    Items[strGType] = itemSTypeToSub = new ItemSTypeToSub();
                }
                itemSTypeToSub.AddItem(item,strGType);
            }
        }
        /// <summary>
        /// Row data for one bore group. The type, subtype and material fields record which groups
        /// the row belongs to.
        /// </summary>
        private class ItemMin
        {
            public double Quantity ;
            public double SingleWeight;
            public double TotalWeight;
            public string GType = string.Empty;
            public string SType = string.Empty;
            public string MText = string.Empty;
            public string BoreDes = string.Empty;
            public string SpecName = string.Empty;
            public string Unit = string.Empty;
            public string TDescription = string.Empty;
            public string Remarks = string.Empty;
            public double dQuantityScale = 1;
        }
        #endregion

        #region CreateRecord
        /// <summary>
        /// Two passes, as in the per-branch table: build the four-level tree, then write it out.
        /// </summary>
        protected override void CreateRecord(List<BasalItem> basalItems)
        {
            ItemGTypeToSub itemGTypeToSub = new ItemGTypeToSub();
            foreach (BasalItem item in basalItems)
            {
                itemGTypeToSub.AddItem(item);
            }
            ToRecords(itemGTypeToSub);
        }
        /// <summary>
        /// Row layout per type: a header row numbered n, then for each subtype a header row
        /// numbered n.m, then for each material text a name row, its bore detail rows, a spacer, a
        /// "小计" row and a spacer. A "总计" row and a spacer close the type.
        /// </summary>
        private void ToRecords(ItemGTypeToSub itemGTypeToSub)
        {
            int nIndex1 = 0;//A    序号
            int nIndex2 = 0;//1.1  序号
            Record record = null;
            foreach (KeyValuePair<string, ItemSTypeToSub> itemKeyValue in itemGTypeToSub.Items)
            {
                nIndex1++;
                record = CreateBlankRecord(true);
                record[C0_Index] = nIndex1.ToString();
                record[C1_NameAndSpec] = ClassRelationManager.Instance.GetNameByType(itemKeyValue.Key);
                //大类材料小计
                double dITotalS = 0;
                double dITotalQ = 0;
                // The unit text and the type-level totals reset for each component type. The
                // bore-level sums reset inside the material loop.
                string strUnitTemp = string.Empty;
                // Subtype numbering restarts at 1 for each type, giving 1.1, 1.2, then 2.1.
                nIndex2 = 0;
                ItemSTypeToSub itemSTypeToSub = itemKeyValue.Value;
                //同构件类型、同材料分类
                foreach (KeyValuePair<string, ItemMTextToSub> itemSTypeKeyValue in itemSTypeToSub.Items)
                {
                    nIndex2++;
                    //构件类型、分类
                    record = CreateBlankRecord(true);
                    record[C0_Index] = string.Format("{0}.{1}", nIndex1, nIndex2);
                    record[C1_NameAndSpec] = ClassRelationManager.Instance.GetNameBySType(itemSTypeKeyValue.Key);
                    ItemMTextToSub itemMTextToSub = itemSTypeKeyValue.Value;
                    //同材料、同管径
                    foreach (KeyValuePair<string, ItemBoreToSub> keyValueMTextToSub in itemMTextToSub.Items)
                    {
                        
                        record = CreateBlankRecord(true);
                        // The material-text row has no index. An empty key gives a row with an
                        // empty name.
                        record[C1_NameAndSpec] = keyValueMTextToSub.Key;
                        //小计
                        double dSTotalS = 0;
                        double dSTotalQ = 0;
                        ItemBoreToSub itemBoreToSub = keyValueMTextToSub.Value;
                        //直径、材料、类型
                        foreach (KeyValuePair<string, ItemMin> itemBoreSubToSub in itemBoreToSub.Items)
                        {
                            ItemMin itemMin=itemBoreSubToSub.Value;
                            record = CreateBlankRecord(true);
                            record[C1_NameAndSpec] = itemMin.BoreDes;
                            record[C2_SpecName] = itemMin.SpecName;
                            // Detail values are written unrounded here. The subtotal sums below
                            // use each value after RoundDouble.
                            record[C3_Quantity] = itemMin.Quantity;
                            record[C4_Unit] = itemMin.Unit;
                            record[C5_SingleWeight] = itemMin.SingleWeight;
                            record[C6_TotalWeight] = itemMin.TotalWeight;
                            record[C7_TRemarks] = itemMin.TDescription;
                            record[C8_Remarks] = itemMin.Remarks;
                            // For example, quantities 1.234 and 2.341 with two decimals add up as
                            // 1.23 + 2.34 = 3.57 if RoundDouble rounds to that many places.
                            dSTotalQ += RoundDouble(itemMin.Quantity, MSpec.DecimalNumber);
                            dSTotalS += RoundDouble(itemMin.TotalWeight, MSpec.DecimalNumber);
                            // Only the first detail row of the current type sets the unit. Every
                            // subtotal and the total of that type show this unit, even where a
                            // later group uses another one.
                            if (strUnitTemp == string.Empty)
                            {
                                strUnitTemp = itemMin.Unit;
                            }
                        }
                        // The type totals add the subtotals that were already rounded, not the raw
                        // values.
                        dITotalQ += dSTotalQ;
                        dITotalS += dSTotalS;
                        //大小计
                        CreateBlankRecord(true);
                        record = CreateBlankRecord(true);
                        record[C1_NameAndSpec] = "小计";
                        // A subtotal of zero shows as an empty cell instead of 0. The weight
                        // subtotal follows the same rule.
                        record[C3_Quantity] = dSTotalQ != 0 ? MSpec.ToString(dSTotalQ) : string.Empty;
                        record[C4_Unit] = strUnitTemp;
                        record[C6_TotalWeight] = dSTotalS != 0 ? MSpec.ToString(dSTotalS) : string.Empty;
                        //最小计
                        CreateBlankRecord(true);
                    }
                }
                //总计
                record = CreateBlankRecord(true);
                record[C1_NameAndSpec] = "总计";
                // The type total follows the same rule: it uses MSpec.ToString for non-zero sums
                // and leaves the cell empty for zero.
                record[C3_Quantity] = dITotalQ != 0 ? MSpec.ToString(dITotalQ) : string.Empty;
                record[C4_Unit] = strUnitTemp;
                record[C6_TotalWeight] = dITotalS != 0 ? MSpec.ToString(dITotalS) : string.Empty;
                //写上1个空白行数据
                CreateBlankRecord(true);
            }
        }
        #endregion
    }
    #endregion
}
