/*
 * Builds a summary table with one block of rows per pipe, listing the tubes, valves, flanges,
 * gaskets, bolts and fittings that belong to it. CreateRecord routes every BasalItem through
 * PipeContiner, which groups items by owning Pipe, and then through a SpecContiner per pipe, which
 * turns each item into a typed ItemBase and merges items with equal STypeAndSpec keys by summing
 * quantities. After grouping, the schema's records are cleared and CreateSchemaRecord splits each
 * pipe's merged items by concrete subclass. It writes the i-th item of every category into row i
 * of that pipe's block, puts pipe-level attributes on the first row only, and then adds the rows
 * to the schema.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using System.Collections.Generic;
using Pelretec.Draft.Report;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Design;
using Pelretec.Propcon.PropconDomain;
using Pelretec.Catalogue;

namespace Pelretec.ZennoDex.TORLALIA
{
    public sealed class TZTotalTable : SingleMutiSchemaTableService
    {
        #region ==== 列名 ===================================

        /// <summary>
        /// Column headers, used as keys into each Record's indexer; C0 to C5 are pipe-level columns
        /// and are filled only on the first row of each pipe block.
        /// </summary>
        private static readonly string C0_PipeName = "管道号";
        private static readonly string C1_PipeStart = "起始点";
        private static readonly string C2_PipeEnd = "终止点";
        private static readonly string C3_PipeMedium = "介质";
        private static readonly string C4_PipeRatting = "压力等级";
        private static readonly string C5_PipeTempreture = "温度";
        
        /// <summary>
        /// Each item category has its own group of columns, so one row can carry a tube, a valve, a
        /// flange and so on side by side.
        /// </summary>
        private static readonly string C6_TubeStype = "管子类型";
        private static readonly string C7_TubeSpec = "管子规格";
        private static readonly string C8_TubeMText = "管子材料";
        private static readonly string C9_TubeQuantity = "管子数量";
        private static readonly string C10_TubeStandard = "管子标准或图号";

        private static readonly string C11_ValvStype = "阀门类型";
        private static readonly string C12_ValvSpec = "阀门规格";
        private static readonly string C13_ValvMText = "阀门材料";
        private static readonly string C14_ValvQuantity = "阀门数量";
        private static readonly string C15_ValvStandard = "阀门标准或图号";

        private static readonly string C16_FlanStype = "法兰类型";
        private static readonly string C17_FlanSpec = "法兰规格";
        private static readonly string C18_FlanMText = "法兰材料";
        private static readonly string C19_FlanQuantity = "法兰数量";
        private static readonly string C20_FlanRatting = "法兰公称压力";
        private static readonly string C21_FlanStandard = "法兰标准或图号";

        private static readonly string C22_GaskStype = "垫片名称";
        private static readonly string C23_GaskSpec = "垫片规格";
        private static readonly string C24_GaskMText = "垫片材料";
        private static readonly string C25_GaskQuantity = "垫片数量";

        private static readonly string C26_BoltType = "螺栓名称";
        private static readonly string C27_BoltSpec = "螺栓规格";
        private static readonly string C28_BoltMText = "螺栓材料";
        private static readonly string C29_BoltQuantity = "螺栓数量";
        private static readonly string C30_BoltRatting = "螺栓公称压力";
        private static readonly string C31_BoltStandard = "螺栓标准或图号";

        private static readonly string C32_PcomStype = "管件名称";
        private static readonly string C33_PcomSpec = "管件规格";
        private static readonly string C34_PcomMText = "管件材料";
        private static readonly string C35_PcomQuantity = "管件数量";
        private static readonly string C36_PcomStandard = "管件标准或图号";

        private static readonly string C37_ = "应力消除";
        private static readonly string C38_ = "清洗";
        private static readonly string C39_ = "坡口形式";
        private static readonly string C40_ = "检验等级";
        private static readonly string C41_ = "隔热代号";
        private static readonly string C42_ = "是否防腐";
        private static readonly string C43_ = "实验介质";
        private static readonly string C44_ = "所在管道布置图号";
        private static readonly string C45_ = "备注";

        public override string Name { get { return "管道提资总单"; } }
        #endregion

        
        #region ==== 创建 类 ItemBase ========================================

        /// <summary>
        /// One merged line of the table; the subclass is picked from GType, and that concrete type
        /// later decides which column group the line is written into.
        /// </summary>
        abstract class ItemBase
        {
            public string GType = string.Empty;
            public string SType = string.Empty;
            public string Spec = string.Empty;
            public string STypeAndSpec = string.Empty;
            public string MText = string.Empty;
            public string Standard = string.Empty;
            public string Category = string.Empty;
            public double Quantity = 0.0;
            public string Ratting = string.Empty;
            /// <summary>
            /// Stays -1 unless a subclass override of CreateThiness returns something else; only
            /// GaskItem does.
            /// </summary>
            public double Thikness = -1;

            /// <summary>
            /// CreateItem runs first so that the virtual Create* overrides of the chosen subclass
            /// are used when CreateFrom fills the fields.
            /// </summary>
            public static ItemBase Create(BasalItem item)
            {
                ItemBase itembase = CreateItem(item.GType);
                if (itembase != null)
                {
                    itembase.CreateFrom(item);
                }
                return itembase;
            }

            /// <summary>
            /// "PCOM" and any code not listed, including null, fall through to PcomItem.
            /// </summary>
            private static ItemBase CreateItem(string strGType)
            {

                switch (strGType)
                {
                    case "TUBE":
                        return new TubeItem();
                    case "VALV":
                        return new ValvItem();
                    case "FLAN":
                        return new FlanItem();
                    case "GASK":
                        return new GaskItem();
                    case "BOLT":
                        return new BoltItem();
                    case "PCOM":
                    default:
                        return new PcomItem();
                }
            }

            /// <summary>
            /// Fills the fields from the source item; MTexts must hold at least one element.
            /// STypeAndSpec is computed last because SpecContiner uses it as the merge key.
            /// </summary>
            private void CreateFrom(BasalItem item)
            {
                if (item != null)
                {
                    GType = item.GType;
                    MText = item.MTexts[0];
                    Standard = item.Standard;
                    this.Quantity = item.Quantity;
                    string sType = item.SType;
                    // If the lookup hands back the input unchanged, no specific name was found and
                    // the name for the whole GType is used instead.
                    this.SType = ClassRelationManager.Instance.GetNameBySType(item.SType, item.GType);
                    if (this.SType == sType)
                        this.SType = ClassRelationManager.Instance.GetNameByType(item.GType);

                    // A rating of zero or less becomes 1.0; "{0, 3:0.0}" gives one decimal, padded
                    // to width 3: 1.6 gives "1.6MPa", 0 gives "1.0MPa", 10 gives "10.0MPa".
                    this.Ratting = string.Format("{0, 3:0.0}MPa", item.Rating > 0 ? item.Rating : 1.0);
                    // Spec starts out empty on a new object, so this branch runs whenever
                    // CreateFrom is called on a fresh item.
                    if ((Spec == null) || (Spec == string.Empty))
                    {
                        if (GType == "BOLT")
                        {
                            // Bolts get spec and length joined by "x", e.g. Spec "M16" and Length
                            // 80 give "M16x80".
                            Spec = string.Format("{0}x{1}", item.Spec, item.Length);
                        }
                        else
                        {
                            if ((item.Bores != null) && (item.Bores.Length > 0))
                            {
                                // Other items use the first bore, e.g. 50 gives "DN50"; with no
                                // bores Spec stays empty.
                                Spec = string.Format("DN{0}", item.Bores[0]);
                            }
                        }
                    }

                    Thikness = CreateThiness(item);

                    Category = CreateCategory(item);

                    STypeAndSpec = CreateSTypeAndSpec(item);
                }
            }

            /// <summary>
            /// Returns the detail text's Cspc when TheSpco is a Spco that has detail text,
            /// otherwise null. FlanItem and GaskItem use null as the signal to fall back to other
            /// text sources.
            /// </summary>
            protected virtual string CreateSTypeAndSpec(BasalItem item)
            {
                Spco spco = item.TheSpco as Spco;
                if (spco != null)
                {
                    if (spco.Detailtext != null)
                        return spco.Detailtext.Cspc;
                }
                return null;
            }

            /// <summary>
            /// Empty when TheSpco is not a Spco.
            /// </summary>
            protected virtual string CreateCategory(BasalItem item)
            {
                string result = string.Empty;
                Spco spco = item.TheSpco as Spco;
                if (spco != null)
                {
                    result = spco.GetSdteTtext();
                }
                return result;
            }

            protected virtual double CreateThiness(BasalItem item) { return -1; }
        }
        #endregion


        #region ==== 创建 类 TubeItem ========================================

        /// <summary>
        /// Tube key is "SType diameterXthickness". Diameter is catalogue Param[1] and thickness is
        /// the first SdthicknessArray entry. A missing or non-positive value leaves its slot empty,
        /// e.g. "P 57X3.5" or "P X". Tubes with equal keys are merged and their lengths summed.
        /// </summary>
        class TubeItem : ItemBase
        {
            protected override string CreateSTypeAndSpec(BasalItem item)
            {
                double fThickness = -1.0;
                double fDiameter = -1.0;
                Spco spco = item.TheSpco as Spco;
                if (spco != null)
                {
                    PropconComponentData pData = spco.PropconComponentData;
                    if (pData != null)
                    {
                        if (pData.SdthicknessArray != null)
                        {
                            if (pData.SdthicknessArray.Count > 0)
                            {
                                fThickness = (double)pData.SdthicknessArray[0];
                            }
                        }
                    }
                    CatalogueComponent category = spco.CatalogueComponent;
                    if (category != null)
                    {
                        if (category.Param != null)
                        {
                            if (category.Param.Count > 1)
                            {
                                fDiameter = (double)category.Param[1];
                            }
                        }
                    }
                }
                // Uses the raw item.SType, not the display name that CreateFrom stored in SType.
                return string.Format("{0} {1}X{2}", item.SType, fDiameter > 0 ? fDiameter.ToString() : string.Empty, fThickness > 0 ? fThickness.ToString() : string.Empty);
            }
        }
        #endregion


        #region ==== 创建 类 ValvItem ========================================

        /// <summary>
        /// Valve key is "SType PNrating,DNbore". Example: SType "GATE", rating 1.6, bore 50 give
        /// "GATE PN1.6,DN50". A rating of zero or less leaves the PN part empty, giving "GATE
        /// ,DN50".
        /// </summary>
        class ValvItem : ItemBase
        {
            protected override string CreateSTypeAndSpec(BasalItem item)
            {
                string sType = item.SType;
                string sRating = string.Empty;
                string strDiam = string.Empty;

                if ((item.Bores != null) && (item.Bores.Length > 0))
                {
                    strDiam = string.Format("DN{0}", item.Bores[0]);
                }

                if (item.Rating > 0)
                    sRating = string.Format("PN{0}", item.Rating);

                return string.Format("{0} {1},{2}", item.SType, sRating, strDiam);
            }
        }
        #endregion


        #region ==== 创建 类 FlanItem ========================================

        /// <summary>
        /// Tries three sources in order: the base Cspc, then GetSdteStext, then GetSdteRtext. From
        /// the last one the middle part is taken only when splitting on ';' gives exactly three
        /// parts ("a;b;c" gives "b"); any other Rtext is used whole.
        /// </summary>
        class FlanItem : ItemBase
        {
            protected override string CreateSTypeAndSpec(BasalItem item)
            {
                string result = base.CreateSTypeAndSpec(item);
                if (result == null)
                {
                    Spco spco = item.TheSpco as Spco;
                    if (spco != null)
                    {
                        result = spco.GetSdteStext();
                        if ((result == null) || (result == string.Empty))
                        {
                            result = spco.GetSdteRtext();
                            if (result != null)
                            {
                                string[] strs = result.Split(';');
                                if (strs.Length == 3)
                                {
                                    result = strs[1];
                                }
                            }
                        }
                    }
                }
                // Null becomes empty, so flanges with no text at all share the empty key.
                return result == null ? string.Empty : result;
            }
        }
        #endregion


        #region ==== 创建 类 GaskItem ========================================

        /// <summary>
        /// Same fallback chain as FlanItem, but the Rtext is reduced to its first part only when it
        /// splits into exactly two parts ("x;y" gives "x").
        /// </summary>
        class GaskItem : ItemBase
        {
            protected override string CreateSTypeAndSpec(BasalItem item)
            {
                string result = base.CreateSTypeAndSpec(item);
                if (result == null)
                {
                    Spco spco = item.TheSpco as Spco;
                    if (spco != null)
                    {
                        result = spco.GetSdteStext();
                        if ((result == null) || (result == string.Empty))
                        {
                            result = spco.GetSdteRtext();
                            if (result != null)
                            {
                                string[] strs = result.Split(';');
                                if (strs.Length == 2)
                                {
                                    result = strs[0];
                                }
                            }
                        }
                    }
                }
                return result == null ? string.Empty : result;
            }

            /// <summary>
            /// Gasket thickness is the distance between the component's arrive and leave points;
            /// without a PipeComponent it is 0, not the base default of -1.
            /// </summary>
            protected override double CreateThiness(BasalItem item)
            {
                PipeComponent pipeCom = item.PipeComponent as PipeComponent;
                if (pipeCom != null)
                {
                    var posa = pipeCom.GetArrivePoint();
                    var posb = pipeCom.GetLeavePoint();

                    return posa.Axis.Location.DistanceTo(posb.Axis.Location);
                }
                return 0;
            }
        }
        #endregion


        #region ==== 创建 类 BoltItem ========================================

        /// <summary>
        /// Bolt key equals the bolt Spec format, so bolts with the same spec and length merge into
        /// one line.
        /// </summary>
        class BoltItem : ItemBase
        {
            protected override string CreateSTypeAndSpec(BasalItem item)
            {
                return string.Format("{0}x{1}", item.Spec, item.Length);
            }
        }
        #endregion

        #region ==== 创建 类 PcomItem ========================================

        /// <summary>
        /// Key is "SType Cspc", trimmed. Only when both parts are blank does it fall back to
        /// DTexts[0], whose first two ';' parts are joined with no separator ("ELBOW;90" gives
        /// "ELBOW90"). DTexts must then have at least one element.
        /// </summary>
        class PcomItem : ItemBase
        {
            protected override string CreateSTypeAndSpec(BasalItem item)
            {
                string type = item.SType;
                string spec = base.CreateSTypeAndSpec(item);
                spec = string.Format("{0} {1}", type, spec);
                if (spec.Trim() == string.Empty)
                {
                    string desc = item.DTexts[0];
                    if (desc != null)
                    {
                        string[] strs = desc.Split(';');
                        if (strs.Length > 1)
                        {
                            spec = strs[0] + strs[1];
                        }
                        else if (strs.Length > 0)
                        {
                            spec = strs[0];
                        }
                    }
                }
                return spec.Trim();
            }
        }
        #endregion

        #region ==== 创建 类 SpecContiner ========================================

        /// <summary>
        /// Holds one pipe's merged lines, keyed by STypeAndSpec across all categories. The first
        /// item with a key is kept and later ones add only their Quantity, so their other fields
        /// are dropped. Items of different categories whose keys are equal also land on the first
        /// one's line.
        /// </summary>
        class SpecContiner
        {
            private Dictionary<
                string, ItemBase> m_dicSpecToItem = new Dictionary<string, ItemBase>();

            public void Add(BasalItem item)
            {
                ItemBase itemBase = ItemBase.Create(item);
                if (itemBase != null)
                {
                    string strKey = Key(itemBase);
                    // Example: a stored line with Quantity 2 and a new item with Quantity 3 end as
                    // one line with 5.
                    if (m_dicSpecToItem.ContainsKey(strKey))
                    {
                        double fOldQuantity = itemBase.Quantity;
                        itemBase = m_dicSpecToItem[strKey];
                        itemBase.Quantity += fOldQuantity;
                    }
                    else
                    {
                        m_dicSpecToItem.Add(strKey, itemBase);
                    } 
                }
            }

            public Dictionary<string, ItemBase>Data
            {
                get { return m_dicSpecToItem; }
            }

            /// <summary>
            /// A null STypeAndSpec maps to the empty key, so all such items merge into a single
            /// line.
            /// </summary>
            private string Key(ItemBase item)
            {
                string strResult = item.STypeAndSpec;
                return strResult == null ? string.Empty : strResult;
            }
        }
        #endregion

        #region ==== 创建 类 PipeContiner ========================================

        /// <summary>
        /// Groups items by their owning Pipe, with one SpecContiner per pipe.
        /// </summary>
        class PipeContiner
        {
            #region 成员变量

            Dictionary<Pipe, SpecContiner> m_dicPipeData =
                 new Dictionary<Pipe, SpecContiner>();

            #endregion

            public void Add(BasalItem item)
            {
                // Items with no OwnerBranch, or whose branch is not owned by a Pipe, are skipped
                // and never appear in the table.
                if ((item.OwnerBranch != null) &&
                    (item.OwnerBranch.Owner is Pipe))
                {
                    Pipe owner = item.OwnerBranch.Owner as Pipe;
                    SpecContiner specContiner = null;
                    // TryGetValue leaves specContiner null when the pipe is absent, so a container
                    // is created only on a pipe's first item.
                    m_dicPipeData.TryGetValue(owner, out specContiner);
                    if (specContiner == null)
                    {
                        specContiner = new SpecContiner();
                        m_dicPipeData.Add(owner, specContiner);
                    }
                    specContiner.Add(item);
                }
            }

            public Dictionary<Pipe, SpecContiner> Data
            {
                get { return m_dicPipeData; }
            }
        }
        #endregion


        #region ==== 创建 类成员函数， GetNameString、GetRecord ==============

        /// <summary>
        /// Every item is grouped before the schema's records are cleared; each pipe then adds its
        /// own block of rows.
        /// </summary>
        protected override void CreateRecord(List<BasalItem> basalItems)
        {
            PipeContiner pipeData = new PipeContiner();

            foreach (BasalItem item in basalItems)
            {
                pipeData.Add(item);
            }
            Schema.ClearRecord();
            foreach (KeyValuePair<Pipe, SpecContiner
                    > kvp in pipeData.Data)
            {
                CreateSchemaRecord(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Builds one pipe's block of rows. Each category list is written downward from row 0, so
        /// the block is as tall as the longest category list.
        /// </summary>
        void CreateSchemaRecord(Pipe pipe, SpecContiner specContiner)
        {
            List<ItemBase> tubeItems = new List<ItemBase>();
            List<ItemBase> valvItems = new List<ItemBase>();
            List<ItemBase> flanItems = new List<ItemBase>();
            List<ItemBase> gaskItems = new List<ItemBase>();
            List<ItemBase> boltItems = new List<ItemBase>();
            List<ItemBase> pcomItems = new List<ItemBase>();

            // Keyed by concrete subclass; GetType returns the runtime type, and all six subclasses
            // are registered, so the lookup below finds a list for every item.
            Dictionary<Type, List<ItemBase>>
                dicItems = new Dictionary<Type, List<ItemBase>>();
            dicItems.Add(typeof(TubeItem), tubeItems);
            dicItems.Add(typeof(ValvItem), valvItems);
            dicItems.Add(typeof(FlanItem), flanItems);
            dicItems.Add(typeof(GaskItem), gaskItems);
            dicItems.Add(typeof(BoltItem), boltItems);
            dicItems.Add(typeof(PcomItem), pcomItems);

            foreach (ItemBase itemBase in specContiner.Data.Values)
            {
                dicItems[itemBase.GetType()].Add(itemBase);
            }

            List<Record> records = new List<Record>();

            #region 装配管综记录
            // Example: 3 tubes and 5 flanges give 5 rows, and rows 3 and 4 have empty tube
            // columns.
            for (int i = 0; i < tubeItems.Count; i++)
            {
                ItemBase item = tubeItems[i];
                Record record = GetRecord(i, records);
                record[C10_TubeStandard] = item.Standard;
                record[C6_TubeStype] = item.SType;
                record[C7_TubeSpec] = item.Spec;
                record[C8_TubeMText] = item.MText;
                // Tube quantity is scaled by 1/1000 before RoundDouble with 1, e.g. 12345 becomes
                // 12.345 first.
                record[C9_TubeQuantity] = RoundDouble(item.Quantity / 1000.0, 1);
            }

            for (int i = 0; i < valvItems.Count; i++)
            {
                ItemBase item = valvItems[i];
                Record record = GetRecord(i, records);
                record[C15_ValvStandard] = item.Standard;
                record[C11_ValvStype] = item.SType;
                record[C12_ValvSpec] = item.Spec;
                record[C13_ValvMText] = item.MText;
                record[C14_ValvQuantity] = item.Quantity;
            }

            for (int i = 0; i < flanItems.Count; i++)
            {
                ItemBase item = flanItems[i];
                Record record = GetRecord(i, records);
                record[C21_FlanStandard] = item.Standard;
                record[C16_FlanStype] = item.SType;
                record[C17_FlanSpec] = item.Spec;
                record[C18_FlanMText] = item.MText;
                record[C19_FlanQuantity] = item.Quantity;
                record[C20_FlanRatting] = item.Ratting;
            }

            for (int i = 0; i < gaskItems.Count; i++)
            {
                ItemBase item = gaskItems[i];
                Record record = GetRecord(i, records);
                record[C22_GaskStype] = item.SType;
                record[C23_GaskSpec] = item.Spec;
                record[C24_GaskMText] = item.MText;
                record[C25_GaskQuantity] = item.Quantity;
            }
            for (int i = 0; i < boltItems.Count; i++)
            {
                ItemBase item = boltItems[i];
                Record record = GetRecord(i, records);
                record[C26_BoltType] = item.SType;
                record[C27_BoltSpec] = item.Spec;
                record[C28_BoltMText] = item.MText;
                record[C29_BoltQuantity] = item.Quantity;
                record[C30_BoltRatting] = item.Ratting;
                record[C31_BoltStandard] = item.Standard;
            }
            for (int i = 0; i < pcomItems.Count; i++)
            {
                ItemBase item = pcomItems[i];
                Record record = GetRecord(i, records);
                record[C32_PcomStype] = item.SType;
                record[C33_PcomSpec] = item.Spec;
                record[C34_PcomMText] = item.MText;
                record[C35_PcomQuantity] = item.Quantity;
                record[C36_PcomStandard] = item.Standard;
            }
            #endregion
            
            // A pipe whose items all got lost still gets one blank row, so its pipe-level columns
            // are written.
            if (records.Count == 0)
            {
                records.Add(Schema.CreateBlankRecord());
            }
            // Pipe-level values go only on the first row of the block.
            Record rd = records[0];
            #region 管线级别属性
            rd[C0_PipeName] = GetNameString(pipe);
            rd[C1_PipeStart] = GetPipeStart(pipe);
            rd[C2_PipeEnd] = GetPipeEnd(pipe);
            rd[C3_PipeMedium] = GetPipeMedium(pipe);
            // Same pressure format as the item ratings: zero or less shows as "1.0MPa".
            rd[C4_PipeRatting] = string.Format("{0, 3:0.0}MPa", pipe.Pressure>0?pipe.Pressure:1.0);
            // The temperature is shown only when it is above -273; otherwise the cell is set to
            // null.
            rd[C5_PipeTempreture] = pipe.Temperature > -273 ? pipe.Temperature : null;

            #endregion
 
            // Rows are created blank from the schema but added to it only here, after every cell
            // is filled.
            foreach (Record record in records)
            {
                record.AddToSchema();
            }
        }

        /// <summary>
        /// The Duty value fills the medium column.
        /// </summary>
        private object GetPipeMedium(Pipe pipe)
        {
            return pipe.Duty;
        }

        /// <summary>
        /// Walks the branches in order and checks the component each branch tail refers to. The
        /// first component whose owner is not directly owned by this pipe supplies the name. If
        /// that owner is a Branch, its owner's name is used, otherwise the owner's own name; if no
        /// branch matches, the result is empty.
        /// </summary>
        private object GetPipeEnd(Pipe pipe)
        {
            string strResult = string.Empty;
            foreach(Branch branch in pipe.SubObjects)
            {
                var component = branch.GetBranchTail().RefObject;
                if (component != null)
                {
                    var owner = component.Owner;
                    if (owner.Owner != pipe)
                    {
                        if (owner is Branch)
                        {
                            strResult = GetNameString(owner.Owner);
                        }
                        else
                        {
                            strResult = GetNameString(owner);
                        }
                        break;
                    }
                }
            }
            return strResult;
        }

        /// <summary>
        /// Mirror of GetPipeEnd that checks branch heads instead of tails.
        /// </summary>
        private object GetPipeStart(Pipe pipe)
        {
            string strResult = string.Empty;
            foreach (Branch branch in pipe.SubObjects)
            {
                var component = branch.GetBranchHead().RefObject;
                if (component != null)
                {
                    var owner = component.Owner;
                    if (owner.Owner != pipe)
                    {
                        if (owner is Branch)
                        {
                            strResult = GetNameString(owner.Owner);
                        }
                        else
                        {
                            strResult = GetNameString(owner);
                        }
                        break;
                    }
                }
            }
            return strResult;
        }

        /// <summary>
        /// Adds blank rows until the index exists, e.g. index 4 on a list of 2 adds three rows, and
        /// returns that row.
        /// </summary>
        private Record GetRecord(int nRequestIndex, List<Record> records)
        {
            while (records.Count <= nRequestIndex)
            {
                records.Add(Schema.CreateBlankRecord());
            }
            return records[nRequestIndex];
        }
        
        /// <summary>
        /// Drops the first character of the name, e.g. "XABC" gives "ABC". The result is empty for
        /// a null object or an empty name.
        /// </summary>
        private string GetNameString(NodeObject obj)
        {
            string strResult = string.Empty;
            if ((obj != null) && (obj.Name != null) &&(obj.Name.Length>0))
            {
                strResult = obj.Name.Substring(1);
            }
            return strResult;
        }
        #endregion

    }
}
