/*
 * Builds a pipe-segment installation material table from report items, with one block of rows per
 * pipe. CreateRecord passes each BasalItem to PipeContiner, which groups items by owning Pipe.
 * Each pipe has a SpecContiner that wraps items in ItemBase subclasses and merges duplicates by
 * ItemId, adding up their quantities. CreateSchemaRecord then sorts each pipe's items into tube,
 * fitting, flange, gasket and bolt lists and lays them side by side on shared rows. Pipe-level
 * data goes on the first row only; PipeInfo reads insulation and corrosion data from catalogue
 * specs to fill that row.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.Interface;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Draft.Report;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.ZennoDex.JALDENOR
{
    /// <summary>
    /// Table service that clears the schema on each build and refills it from the supplied items;
    /// the static strings below are the column keys written through the Record indexer.
    /// </summary>
    public sealed class PipeMaterialTable : SingleMutiSchemaTableService
    {
        #region

        /// <summary>
        /// Pipe-level column keys, written only on the first row of each pipe's block; each string
        /// must match a schema column name exactly, because it is used as the Record key.
        /// </summary>
        private static readonly string C0_Index = "序号";
        private static readonly string C1_PipeNumber = "管段号";
        private static readonly string C2_PipeStart = "管段起始";
        private static readonly string C3_PipeEnd = "管段终止";
        private static readonly string C4_PipeMedium = "工作介质";
        private static readonly string C5_RattingWorking = "工作压力";
        private static readonly string C6_RattingDesign = "设计压力";
        private static readonly string C7_TestWaterRatting = "实验水压";
        private static readonly string C8_TestGas = "实验气密";
        private static readonly string C9_TempretureWorking = "工作温度";
        private static readonly string C10_TempretureDesign = "设计温度";

        /// <summary>
        /// Tube column keys; tube items fill these cells from row 0 downward, one item per row.
        /// </summary>
        private static readonly string C11_TubeName = "管子名称";
        private static readonly string C12_TubeSpec = "管子规格";
        private static readonly string C13_TubeMText = "管子材料";
        private static readonly string C14_TubeQuantity = "管子数量";
        private static readonly string C15_TubeStandard = "管子标准或图号";

        /// <summary>
        /// Fitting column keys, filled from PcomItem entries, which are every item type not matched
        /// by a more specific case.
        /// </summary>
        private static readonly string C16_PcomName = "管件名称";
        private static readonly string C17_PcomRatting = "管件公称压力";
        private static readonly string C18_PcomBore = "管件公称直径";
        private static readonly string C19_PcomThiness = "管件壁厚";
        private static readonly string C20_PcomMText = "管件材料";
        private static readonly string C21_PcomQuantity = "管件数量";
        private static readonly string C22_PcomStandard = "管件标准或图号";

        /// <summary>
        /// Flange column keys; the flange category column receives the item's Spec.
        /// </summary>
        private static readonly string C23_FlanName = "法兰名称";
        private static readonly string C24_FlanCategory = "法兰型号";
        private static readonly string C25_FlanMText = "法兰材料";
        private static readonly string C26_FlanQuantity = "法兰数量";
        private static readonly string C27_FlanStandard = "法兰标准或图号";


        /// <summary>
        /// Gasket column keys; the gasket category column also receives the item's Spec.
        /// </summary>
        private static readonly string C28_GaskName = "垫片名称";
        private static readonly string C29_GashCatetory = "垫片型号";
        private static readonly string C30_GaskMText = "垫片材料";
        private static readonly string C31_GaskQuantity = "垫片数量";
        private static readonly string C32_GaskStandard = "垫片标准或图号";

        /// <summary>
        /// Bolt column keys, filled from BoltItem entries on the same rows as the nut columns.
        /// </summary>
        private static readonly string C33_BoltSpec = "螺栓规格";
        private static readonly string C34_BoltMText = "螺栓材料";
        private static readonly string C35_BoltQuantity = "螺栓数量";
        private static readonly string C36_BoltStandard = "螺栓标准号";

        /// <summary>
        /// Nut column keys; nut cells come from the bolt item on the same row, since there is no
        /// separate nut item type.
        /// </summary>
        private static readonly string C37_NutSpec = "螺母规格";
        private static readonly string C38_NutMText = "螺母材料";
        private static readonly string C39_NutQuantity = "螺母数量";
        private static readonly string C40_NutStandard = "螺母标准号";


        /// <summary>
        /// Insulation and protection-layer column keys, filled from PipeInfo on the pipe's first
        /// row.
        /// </summary>
        private static readonly string C41_AttemperatorMText = "保温层材料";
        private static readonly string C42_AttemperatorThikness = "保温层厚度";
        private static readonly string C43_AttemperatorLength = "保温层长度";
        private static readonly string C44_ProtectMText = "保护层材料";
        private static readonly string C45_ProtectThickness = "保护层厚度";
        private static readonly string C46_ProtectArea = "保护层面积";


        /// <summary>
        /// Corrosion-coating column keys, also filled from PipeInfo on the first row.
        /// </summary>
        private static readonly string C47_AsepsisInnerMText = "防腐层底漆材料";
        private static readonly string C48_AsepsisInnerWeight = "防腐层底漆重量";
        private static readonly string C49_AsepsisOutterMText = "防腐层面漆材料";
        private static readonly string C50_AsepsisOutterWeight = "防腐层面漆重量";

        private static readonly string C51_Remarks = "备注";
        #endregion
        

        #region 构造、打表
        public PipeMaterialTable()
        {
        }

        /// <summary>
        /// Table title that the service reports as its name.
        /// </summary>
        public override string Name
        {
            get { return "管段安装材料一览表"; }
        }
        //建表

        protected override void CreateRecord(List<Pelretec.Draft.Report.BasalItem> basalItems)
        {
            // Groups items by owning pipe and then by ItemId, so rows are built from merged
            // quantities and not from raw items.
            PipeContiner co = new PipeContiner();
            //对输入的数据进行汇总、分类
            foreach (Pelretec.Draft.Report.BasalItem itemTemp in basalItems)
            {
                // Items with no owning branch, or whose branch is not owned by a Pipe, are dropped
                // inside Add and never reach the table.
                co.Add(itemTemp);
            }
            //汇总完成，继续填表
            Schema.ClearRecord();
            // Running sequence number for the index column; it is pre-incremented, so the first
            // pipe gets 1, the second 2, and so on.
            int nCounter = 0;
            foreach (KeyValuePair<Pipe, SpecContiner> pair in co.Data)
            {
                // One call per pipe; each call may add several records, but only the first one
                // carries the index.
                CreateSchemaRecord(pair.Key, pair.Value, ++nCounter);
            }
        }
        #region IO处理
        /// <summary>
        /// Lays one pipe's merged items into a block of rows. Row i holds the i-th item of each
        /// category, so the block height equals the largest category count. For example, 3 tubes
        /// and 5 fittings give 5 rows, and the tube cells are blank on rows 3 and 4.
        /// </summary>
        private void CreateSchemaRecord(Pipe pipe, SpecContiner specContiner, int nIndex)
        {
            List<ItemBase> listTubeItem = new List<ItemBase>();
            List<ItemBase> listFlanItem = new List<ItemBase>();
            List<ItemBase> listGaskItem = new List<ItemBase>();
            List<ItemBase> listBoltItem = new List<ItemBase>();
            List<ItemBase> listPcomItem = new List<ItemBase>();

            // Maps each concrete ItemBase type to its list; all five subclasses are registered, so
            // the lookup by GetType below always finds a key.
            Dictionary<Type, List<ItemBase>> dicType = new Dictionary<Type, List<ItemBase>>();
            dicType.Add(typeof(TubeItem), listTubeItem);
            dicType.Add(typeof(FlanItem), listFlanItem);
            dicType.Add(typeof(GaskItem), listGaskItem);
            dicType.Add(typeof(BoltItem), listBoltItem);
            dicType.Add(typeof(PcomItem), listPcomItem);
            foreach(ItemBase itemTemp in specContiner.Data.Values)
            {
                // Items keep their merge order within each category, and that order decides which
                // row each one lands on.
                dicType[itemTemp.GetType()].Add(itemTemp);
            }
            //根据每种类型的数量确定行数
            List<Record> records = new List<Record>();
            //gtype==tube
            for (int i = 0; i < listTubeItem.Count; i++)
            {
                ItemBase itemTemp = listTubeItem[i];
                // GetRecord adds blank records as needed, so whichever category runs first creates
                // the rows that the later categories reuse.
                Record recordTarget = GetRecord(i, records);
                recordTarget[C11_TubeName] = itemTemp.SType;
                recordTarget[C12_TubeSpec] = itemTemp.Spec;
                recordTarget[C13_TubeMText] = itemTemp.MText;
                // Tube quantity is divided by 1000 before output; for example, a merged quantity
                // of 2500 is written as 2.5.
                recordTarget[C14_TubeQuantity] = itemTemp.Quantity / 1000;
                recordTarget[C15_TubeStandard] = itemTemp.Standard;
            }
            //gtype==pcom
            for (int i = 0; i < listPcomItem.Count; i++)
            {
                ItemBase itemTemp = listPcomItem[i];
                Record recordTarget = GetRecord(i, records);
                recordTarget[C16_PcomName] = itemTemp.SType;
                recordTarget[C17_PcomRatting] = itemTemp.Ratting;
                recordTarget[C18_PcomBore] = itemTemp.Spec;
                // Thickness stays at the -1 default when the item had none; only a positive value
                // is written, otherwise the cell gets an empty string.
                recordTarget[C19_PcomThiness] = itemTemp.Thikness > 0 ? itemTemp.Thikness.ToString() : string.Empty;
                recordTarget[C20_PcomMText] = itemTemp.MText;
                recordTarget[C21_PcomQuantity] = itemTemp.Quantity;
                recordTarget[C22_PcomStandard] = itemTemp.Standard;
            }
            //gtype==flan
            for (int i = 0; i < listFlanItem.Count; i++)
            {
                ItemBase itemTemp = listFlanItem[i];
                Record recordTarget = GetRecord(i, records);
                recordTarget[C23_FlanName] = itemTemp.SType;
                recordTarget[C24_FlanCategory] = itemTemp.Spec;
                recordTarget[C25_FlanMText] = itemTemp.MText;
                recordTarget[C26_FlanQuantity] = itemTemp.Quantity;
                recordTarget[C27_FlanStandard] = itemTemp.Standard;
            }
            //gtype==gask
            for (int i = 0; i < listGaskItem.Count; i++)
            {
                ItemBase itemTemp = listGaskItem[i];
                Record recordTarget = GetRecord(i, records);
                recordTarget[C28_GaskName] = itemTemp.SType;
                recordTarget[C29_GashCatetory] = itemTemp.Spec;
                recordTarget[C30_GaskMText] = itemTemp.MText;
                recordTarget[C31_GaskQuantity] = itemTemp.Quantity;
                recordTarget[C32_GaskStandard] = itemTemp.Standard;
            }
            //gtype==bolt
            for (int i = 0; i < listBoltItem.Count; i++)
            {
                ItemBase itemTemp = listBoltItem[i];
                Record recordTarget = GetRecord(i, records);
                // Bolt columns come from the merged bolt item; its quantity is the sum of all
                // bolts sharing the same nut spec and length.
                recordTarget[C33_BoltSpec] = itemTemp.Spec;
                recordTarget[C34_BoltMText] = itemTemp.MText;
                recordTarget[C36_BoltStandard] = itemTemp.Standard;
                recordTarget[C35_BoltQuantity] = itemTemp.Quantity;

                // Nut spec is the item's ItemCode, stored in NutSpec by CreateFrom, and the nut
                // material reuses the bolt's MText.
                recordTarget[C37_NutSpec] = itemTemp.NutSpec;
                recordTarget[C38_NutMText] = itemTemp.MText;
                // The stud type's display name is looked up with the bolt's own GType, so it can
                // be compared with SType, which CreateFrom resolved the same way.
                string strStudName = ClassRelationManager.Instance.GetNameBySType("STUD", itemTemp.GType);
                // Studs need a nut at each end, so for 8 studs the nut column shows 16; for any
                // other bolt type the nut count equals the bolt count.
                recordTarget[C39_NutQuantity] = itemTemp.SType == strStudName ? 2 * itemTemp.Quantity : itemTemp.Quantity;
                recordTarget[C40_NutStandard] = itemTemp.Standard;
            }
            // A pipe with no categorised items still gets one blank row, so its pipe-level data
            // and index always appear.
            if (records.Count == 0)
            {
                records.Add(Schema.CreateBlankRecord());
            }
            // Pipe-level values go only on the first row of the block, leaving the continuation
            // rows blank in these columns.
            Record recordResult = records[0];
            recordResult[C0_Index] = nIndex;
            // Pipe names are shown without their first character; see GetNameString.
            recordResult[C1_PipeNumber] = GetNameString(pipe);
            recordResult[C2_PipeStart] = GetPipeStart(pipe);
            recordResult[C3_PipeEnd] = GetPipeEnd(pipe);
            recordResult[C4_PipeMedium] = GetPipeMedium(pipe);
            // A pressure of zero or less is shown as 1.0; the format gives one decimal in a field
            // at least three wide, so 1.6 becomes "1.6" and 10 becomes "10.0".
            recordResult[C5_RattingWorking] = string.Format("{0, 3:0.0}", pipe.Pressure > 0 ? pipe.Pressure : 1.0);
            // Only values above -273 are written. Anything else leaves the cell empty rather than
            // showing a placeholder temperature.
            recordResult[C9_TempretureWorking] = pipe.Temperature > -273 ? pipe.Temperature : null;
            // PipeInfo does all its catalogue lookups in its constructor, so the property reads
            // below only return stored values.
            PipeInfo pInfo = new PipeInfo(pipe);
            recordResult[C41_AttemperatorMText] = pInfo.InsulMText;
            recordResult[C42_AttemperatorThikness] = pInfo.InsulThickness;
            // Insulation length is summed in model units and divided by 1000 before rounding to
            // three decimals; for example, 12345.6 becomes 12.346.
            recordResult[C43_AttemperatorLength] = TableService.RoundDouble(pInfo.InsulLength / 1000, 3);
            recordResult[C44_ProtectMText] = pInfo.InsulPMText;
            recordResult[C45_ProtectThickness] = pInfo.InsulPThickness;
            // Protection area is already in square units of length/1000, as computed in PipeInfo,
            // so it is only rounded to two decimals here.
            recordResult[C46_ProtectArea] = TableService.RoundDouble(pInfo.InsulPArea, 2);
            recordResult[C47_AsepsisInnerMText] = pInfo.CorrMTextInner;
            recordResult[C48_AsepsisInnerWeight] = pInfo.CorrWeightInner;
            recordResult[C49_AsepsisOutterMText] = pInfo.CorrMTextOutter;
            recordResult[C50_AsepsisOutterWeight] = pInfo.CorrWeightOutter;

            // Records are added to the schema only after every cell is set; rows made by GetRecord
            // are not part of the schema until this loop runs.
            foreach (Record record in records)
            {
                record.AddToSchema();
            }
        }
        /// <summary>
        /// The medium column shows the pipe's Duty value as is.
        /// </summary>
        private object GetPipeMedium(Pipe pipe)
        {
            return pipe.Duty;
        }
        /// <summary>
        /// Finds where the pipe ends by looking at each branch's tail connection. The first branch
        /// whose tail refers to a component outside this pipe decides the result, and later
        /// branches are not checked. An empty string is returned when no branch connects elsewhere.
        /// </summary>
        private object GetPipeEnd(Pipe pipe)
        {
            string strName = string.Empty;
            foreach (Branch brTemp in pipe.SubObjects)
            {
                // RefObject is the component the branch tail connects to; a null value means an
                // open end, and that branch is skipped.
                DesignComponent dcTemp = brTemp.GetBranchTail().RefObject;
                if (dcTemp != null)
                {
                    NodeObject objOwner = dcTemp.Owner;
                    // A connection back into the same pipe is not an endpoint, so only a component
                    // whose owner sits under another object counts.
                    if (objOwner.Owner != pipe)
                    {
                        // When the connected component lives in a branch, the name shown is that
                        // branch's owner (the other pipe); otherwise it is the component's direct
                        // owner.
                        if (objOwner is Branch)
                        {
                            strName = GetNameString(objOwner.Owner);
                        }
                        else
                        {
                            strName = GetNameString(objOwner);
                        }
                        break;
                    }
                }

            }
            return strName;
        }
        /// <summary>
        /// Mirror of GetPipeEnd that uses each branch's head connection; the first branch whose
        /// head connects outside this pipe names the start.
        /// </summary>
        private object GetPipeStart(Pipe pipe)
        {
            string strName = string.Empty;
            foreach (Branch brTemp in pipe.SubObjects)
            {
                DesignComponent dcTemp = brTemp.GetBranchHead().RefObject;
                if (dcTemp != null)
                {
                    NodeObject objOwner = dcTemp.Owner;
                    if (objOwner.Owner != pipe)
                    {
                        if (objOwner is Branch)
                        {
                            strName = GetNameString(objOwner.Owner);
                        }
                        else
                        {
                            strName = GetNameString(objOwner);
                        }
                        break;
                    }
                }

            }
            return strName;
        }
        /// <summary>
        /// Returns the record for row nRequestIndex, adding blank records until the list is long
        /// enough; asking for index 4 with 2 records adds 3.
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
        /// Returns the object's name without its first character, or an empty string for a null
        /// object, a null name or an empty name.
        /// </summary>
        private string GetNameString(NodeObject obj)
        {
            string strName = string.Empty;
            if ((obj != null) && (obj.Name != null) && obj.Name.Length > 0)
            {
                // For example, a name "XP1" becomes "P1"; a one-character name becomes an empty
                // string.
                strName = obj.Name.Substring(1);
            }
            return strName;
        }
        #endregion
        #endregion

        #region 管子对象
        /// <summary>
        /// One merged material line. All category types share these fields, and CreateSchemaRecord
        /// reads different subsets per category; the string fields start empty so unset values
        /// print as blanks.
        /// </summary>
        abstract class ItemBase
        {
            public string GType = string.Empty;
            public string SType = string.Empty;
            public string Spec = string.Empty;
            public string ItemId = string.Empty;

            public double Quantity;
            public string MText = string.Empty;
            public string Standard = string.Empty;
            public string Category = string.Empty;
            public string Ratting = string.Empty;
            public string Bore = string.Empty;
            /// <summary>
            /// -1 marks "no thickness"; the fitting column writes a value only when it is above
            /// zero.
            /// </summary>
            public double Thikness = -1;
            public string NutSpec = string.Empty;
            public double BoltLength = 0;
            /// <summary>
            /// Picks the subclass from the item's GType and fills it; returns null for an empty
            /// GType, and SpecContiner skips null results.
            /// </summary>
            public static ItemBase Create(BasalItem item)
            {
                ItemBase itemResult = CreateItem(item.GType);
                if (itemResult != null)
                {
                    itemResult.CreateFrom(item);
                }
                return itemResult;
            }
            /// <summary>
            /// TUBE and FTUB both map to tubes, an empty type yields no item, and any other
            /// non-empty type becomes a fitting.
            /// </summary>
            private static ItemBase CreateItem(string strGType)
            {
                switch (strGType)
                {
                    case "TUBE":
                    case "FTUB":
                        return new TubeItem();
                    case "FLAN":
                        return new FlanItem();
                    case "GASK":
                        return new GaskItem();
                    case "BOLT":
                        return new BoltItem();
                    // An empty GType yields null, so the item is not counted in any category.
                    case "":
                        return null;
                    // The fallback means any unlisted GType is reported in the fitting columns.
                    default:
                        return new PcomItem();
                }
            }
            /// <summary>
            /// Copies the report item's data. ItemId is built here and becomes the merge key, so
            /// what goes into it decides which items add their quantities together.
            /// </summary>
            private void CreateFrom(BasalItem item)
            {
                if (item != null)
                {
                    GType = item.GType;
                    // Only the first material text is kept.
                    MText = item.MTexts[0];
                    Standard = item.Standard;
                    Quantity = item.Quantity;
                    Spec = item.Spec;
                    BoltLength = item.Length;
                    NutSpec = item.ItemCode;
                    // Bolts merge by nut spec and length together; for example, ItemCode "M16" and
                    // length 90 give the key "M1690", so bolts with the same code and length
                    // become one line.
                    if (GType == "BOLT")
                    {
                        ItemId = ItemId + NutSpec + BoltLength.ToString();
                    }
                    else
                    {
                        // Every other category merges by catalogue component Id, so identical
                        // components across the pipe add up into one row.
                        ItemId = item.TheSpco.Id.ToString();
                    }
                    // Converts the raw SType into its display name for the item's GType; the stud
                    // comparison in CreateSchemaRecord depends on this conversion.
                    SType = ClassRelationManager.Instance.GetNameBySType(item.SType, item.GType);

                    // Same rule as the pipe pressure: a rating of zero or less is shown as 1.0.
                    Ratting = string.Format("{0, 3:0.0}", item.Rating > 0 ? item.Rating : 1.0);
                    // Builds a bore string: the first bore starts with "DN" and later ones are
                    // joined with "X", each cut to an integer; bores 100 and 50.8 give "DN100X50".
                    if (item.Bores != null && item.Bores.Length > 0)
                    {
                        int nIndex = 0;
                        foreach (double i in item.Bores)
                        {
                            double dTemp = (double)i;
                            if (nIndex > 0)
                            {
                                Bore += "X";
                            }
                            else
                            {
                                Bore = "DN";
                            }
                            Bore += (int)dTemp;
                            nIndex++;
                        }
                    }
                    // The subclass override decides the thickness; gaskets measure their geometry
                    // instead of reading the tube thickness.
                    Thikness = CreateThiness(item);
                    Category = CreateCategory(item);
                }
            }
            /// <summary>
            /// Category is the component's detail text when TheSpco is a Spco, otherwise an empty
            /// string.
            /// </summary>
            protected virtual string CreateCategory(BasalItem item)
            {
                string strCategory = string.Empty;
                Spco co = item.TheSpco as Spco;
                if (co != null)
                {
                    strCategory = co.GetSdteTtext();
                }
                return strCategory;
            }
            /// <summary>
            /// Uses the first tube thickness value when there is one; otherwise returns -1, which
            /// the fitting column leaves blank.
            /// </summary>
            protected virtual double CreateThiness(BasalItem item)
            {
                if (item.TubeThikness != null)
                {
                    if (item.TubeThikness.Length > 0)
                    {
                        return item.TubeThikness[0];
                    }
                }
                return -1;
            }
        }
        //TUBE件

        class TubeItem : ItemBase
        {
            public TubeItem() { }
        }
        //FLAN件
        class FlanItem : ItemBase
        {
            public FlanItem() { }
        }
        //GASK件
        class GaskItem : ItemBase
        {
            /// <summary>
            /// Gasket thickness is the straight-line distance between the component's arrive and
            /// leave point locations.
            /// </summary>
            protected override double CreateThiness(BasalItem item)
            {
                PipeComponent pcomTemp = item.PipeComponent as PipeComponent;
                if (pcomTemp != null)
                {
                    GmPPoint ptArrivePoint = pcomTemp.GetArrivePoint();
                    GmPPoint ptLeavePoint = pcomTemp.GetLeavePoint();
                    GeAxis3d axis3d = ptArrivePoint.Axis;
                    GePoint3d point3d = axis3d.Location;

                    return point3d.DistanceTo(ptLeavePoint.Axis.Location);
                }
                // When the item has no PipeComponent, the thickness is 0, not the base class's -1.
                return 0;
            }
        }
        //BOLT件
        class BoltItem : ItemBase
        {
            public BoltItem() { }
        }
        //PCOM件
        class PcomItem : ItemBase
        {
            public PcomItem() { }
        }
        #endregion

        #region 管子容器
        /// <summary>
        /// Merges one pipe's items by key: the first item with a given key is stored, and later
        /// ones only add their Quantity to it.
        /// </summary>
        class SpecContiner
        {
            public void Add(BasalItem item)
            {
                // Create returns null for an empty GType, and such items are ignored.
                ItemBase itemTarget = ItemBase.Create(item);
                if (itemTarget != null)
                {
                    string strKey = Key(itemTarget);
                    // On a duplicate key, only the quantity is added; every other field keeps the
                    // value from the first item seen, and the new wrapper is discarded.
                    if (m_dicSpecToItem.ContainsKey(strKey))
                    {
                        double dQuantityTemp = itemTarget.Quantity;
                        itemTarget = m_dicSpecToItem[strKey];
                        itemTarget.Quantity += dQuantityTemp;
                    }
                    else
                    {
                        m_dicSpecToItem.Add(strKey, itemTarget);
                    }
                }
            }
            public Dictionary<string, ItemBase> Data
            {
                get { return m_dicSpecToItem; }
            }
            /// <summary>
            /// Merge key is the ItemId; a null id is treated as empty, so all such items merge into
            /// one entry.
            /// </summary>
            private string Key(ItemBase item)
            {
                String strKey = item.ItemId;
                return strKey == null ? string.Empty : strKey;
            }
            private Dictionary<string, ItemBase> m_dicSpecToItem = new Dictionary<string, ItemBase>();
        }
        #endregion

        #region 管段容器
        /// <summary>
        /// Maps each pipe to the SpecContiner that collects its items, creating the container the
        /// first time the pipe is seen.
        /// </summary>
        class PipeContiner
        {
            public void Add(BasalItem item)
            {
                // Only items whose owning branch belongs to a Pipe are collected.
                if (item.OwnerBranch != null && item.OwnerBranch.Owner is Pipe)
                {
                    Pipe pipe = item.OwnerBranch.Owner as Pipe;
                    SpecContiner specContiner = null;
                    // TryGetValue leaves specContiner null for an unseen pipe, which triggers
                    // creating and registering a new one.
                    m_dicPipeData.TryGetValue(pipe, out specContiner);
                    if (specContiner == null)
                    {
                        specContiner = new SpecContiner();
                        m_dicPipeData.Add(pipe, specContiner);
                    }
                    specContiner.Add(item);
                }
            }
            public Dictionary<Pipe, SpecContiner> Data
            {
                get { return m_dicPipeData; }
            }
            private Dictionary<Pipe, SpecContiner> m_dicPipeData = new Dictionary<Pipe, SpecContiner>();
        }
        #endregion

        #region 管段信息封装
        /// <summary>
        /// Reads a pipe's insulation and corrosion data once, in the constructor, and exposes the
        /// results as read-only properties.
        /// </summary>
        class PipeInfo
        {
            private Pipe m_pipe;
            
            /// <summary>
            /// Insulation and protection fields keep their empty or zero defaults when the pipe has
            /// no insulation spec.
            /// </summary>
            private string m_strInsulMText = string.Empty;
            private int m_nInsulThickness = 0;
            private int m_nInsulLayer = 0;
            private double m_dInsulLength = 0;

            private string m_strInsulPMText = string.Empty;
            private int m_nInsulPThickness = 0;
            private int m_nInsulPLayer = 0;
            private double m_dInsulPArea = 0;

            /// <summary>
            /// Corrosion fields come from the first corrosion spec found; they stay empty or zero
            /// when there is none.
            /// </summary>
            private string m_strCorrInnerMText = string.Empty;
            private string m_strCorrOutterMText = string.Empty;
            private double m_dCorrInnerWeight = 0;
            private double m_dCorrOutterWeight = 0;
            private int m_nCorrLayerInner = 0;
            private int m_nCorrLayerOutter = 0;

            public int InsulLayer
            {
                get { return m_nInsulLayer; }
            }
            public int InsulPLayer
            {
                get { return m_nInsulPLayer; }
            }
            public Pipe Pipe
            {
                get { return m_pipe; }
            }
            public string InsulMText
            {
                get { return m_strInsulMText; }
            }
            public int InsulThickness
            {
                get { return m_nInsulThickness; }
            }
            public double InsulLength
            {
                get { return m_dInsulLength; }
            }
            public string InsulPMText
            {
                get { return m_strInsulPMText; }
            }
            public int InsulPThickness
            {
                get { return m_nInsulPThickness; }
            }
            public double InsulPArea
            {
                get { return m_dInsulPArea; }
            }
            public string CorrMTextInner
            {
                get { return m_strCorrInnerMText; }
            }
            public string CorrMTextOutter
            {
                get { return m_strCorrOutterMText; }
            }
            public double CorrWeightInner
            {
                get { return m_dCorrInnerWeight; }
            }
            public double CorrWeightOutter
            {
                get { return m_dCorrOutterWeight; }
            }
            public int CorrLayerInner
            {
                get { return m_nCorrLayerInner; }
            }
            public int CorrLayerOutter
            {
                get { return m_nCorrLayerOutter; }
            }
            /// <summary>
            /// The pipe must be set before Initialize runs, because every lookup starts from
            /// m_pipe.
            /// </summary>
            public PipeInfo(Pipe pipe)
            {
                m_pipe = pipe;
                Initialize();
            }
            /// <summary>
            /// Collects specs per branch and per component. Only the first corrosion spec and the
            /// first insulation spec group found are used. Length and area are summed over the
            /// components of that first group only.
            /// </summary>
            private void Initialize()
            {
                Dictionary<Spec, List<Branch>> dicCorrSpecToBranchList = new Dictionary<Spec, List<Branch>>();
                Dictionary<Spec, List<PipeComponent>> dicInsulSpecToPcomList = new Dictionary<Spec, List<PipeComponent>>();

                CreateSpecDictionary(ref dicCorrSpecToBranchList, ref dicInsulSpecToPcomList);
                // Takes the first key in enumeration order; with no corrosion spec, null is passed
                // and the reader returns defaults.
                Spec specCorrTemp = null;
                foreach (KeyValuePair<Spec, List<Branch>> pair in dicCorrSpecToBranchList)
                {
                    specCorrTemp = pair.Key;
                    break;
                }
                // SpecReaderCORR returns defaults unless the spec is a CORR spec, so a wrongly
                // typed spec gives empty text and zero layers.
                SpecReaderCORR sReaderCorr = new SpecReaderCORR(specCorrTemp);
                m_strCorrInnerMText = sReaderCorr.MTextInner;
                m_strCorrOutterMText = sReaderCorr.MTextOutter;
                m_nCorrLayerInner = sReaderCorr.LayerInner;
                m_nCorrLayerOutter = sReaderCorr.LayerOutter;
                //*****************************************
                double dLength = 0;
                double dArea = 0;
                Spec specInsu = null;
                PipeComponent pcomTemp = null;
                // The loop stops after the first spec group; components under other insulation
                // specs add nothing to length or area.
                foreach (KeyValuePair<Spec, List<PipeComponent>> pair in dicInsulSpecToPcomList)
                {
                    specInsu = pair.Key;
                    // The first component of the group supplies the temperature and bore used for
                    // the insulation catalogue lookup below.
                    pcomTemp = pair.Value[0];
                    foreach (PipeComponent pcom in pair.Value)
                    {
                        GmPPoint ptArrivePoint = pcom.Tube.GetArrivePoint();
                        GmPPoint ptLeavePoint = pcom.Tube.GetLeavePoint();
                        if (ptArrivePoint != null && ptLeavePoint != null)
                        {
                            double dPieceLength = ptArrivePoint.Axis.Location.DistanceTo(ptLeavePoint.Axis.Location);
                            dLength += dPieceLength;
                            // Outer surface per piece is PI times bore times length, each divided
                            // by 1000; for example, bore 100 and length 2000 give about 0.628.
                            dArea += Math.PI * (ptArrivePoint.Bore / 1000) * (dPieceLength / 1000);
                        }
                    }
                    // Only the first insulation spec group is measured.
                    break;
                }
                // With no insulation spec anywhere on the pipe, pcomTemp stays null and all
                // insulation fields keep their defaults.
                if (pcomTemp != null)
                {
                    Branch brUpper = pcomTemp.Owner as Branch;
                    // The catalogue entry is chosen by the branch temperature (or the pipe's) and
                    // the tube's arrive bore, so thickness and layers depend on both.
                    SpecReaderINSU sReaderInsu = new SpecReaderINSU(specInsu, GetTemperature(brUpper), pcomTemp.Tube.GetArrivePoint().Bore);
                    m_strInsulMText = sReaderInsu.MTextInsul;
                    m_nInsulThickness = (int)sReaderInsu.InsulThickness;
                    m_nInsulLayer = sReaderInsu.LayerInsul;
                    m_dInsulLength = dLength;
                    m_strInsulPMText = sReaderInsu.MTextPInsul;
                    m_nInsulPLayer = sReaderInsu.LayerPInsul;
                    m_nInsulPThickness = (int)sReaderInsu.InsulThickness;
                    m_dInsulPArea = dArea;
                }
            }
            /// <summary>
            /// Returns the branch temperature when it is above -273, else the pipe temperature when
            /// it is -273 or more, else -273.
            /// </summary>
            private double GetTemperature(Branch br)
            {
                if (br != null && br.Temperature > -273)
                {
                    return br.Temperature;
                }
                Pipe pipe = br.Owner as Pipe; ;
                // The pipe check uses >= while the branch check uses >, so a pipe value of exactly
                // -273 is still returned.
                if (pipe != null && pipe.Temperature >= -273)
                {
                    return pipe.Temperature;
                }
                return -273;
            }
            //此方法生成字典，键为spec，值为对应所有spec的相关数据
            private void CreateSpecDictionary(ref Dictionary<Spec, List<Branch>> dicCorrSpecToBranchList, ref Dictionary<Spec, List<PipeComponent>> dicInsulSpecToPcomList)
            {
                // Builds both spec maps. Each component's insulation spec falls back to its
                // branch's, and each branch's to the pipe's; corrosion specs fall back from branch
                // to pipe. Objects with no spec after fallback are left out of the maps.
                Spec specDefaultInsu = this.TryGetCataNode(m_pipe.Accessor, m_pipe.Ispec) as Spec;
                Spec specDefaultCorr = this.TryGetCataNode(m_pipe.Accessor, m_pipe.Ptspec) as Spec;
                foreach (NodeObject obj in m_pipe.SubObjects)
                {
                    Branch branch = obj as Branch;
                    if (branch != null)
                    {
                        Spec branchInsuSpec = this.TryGetCataNode(branch.Accessor, branch.Ispec) as Spec;
                        Spec branchCorrSpec = this.TryGetCataNode(branch.Accessor, branch.Ptspec) as Spec;
                        // A branch without its own insulation spec inherits the pipe default,
                        // which in turn becomes the fallback for its components.
                        if (branchInsuSpec == null)
                        {
                            branchInsuSpec = specDefaultInsu;
                        }
                        if (branchCorrSpec == null)
                        {
                            branchCorrSpec = specDefaultCorr;
                        }
                        // Branches are grouped by corrosion spec; Initialize reads only the first
                        // key, so the branch lists are not used further.
                        if (branchCorrSpec != null)
                        {
                            List<Branch> brListTemp = null;
                            dicCorrSpecToBranchList.TryGetValue(branchCorrSpec, out brListTemp);
                            if (brListTemp == null)
                            {
                                brListTemp = new List<Branch>();
                                dicCorrSpecToBranchList.Add(branchCorrSpec, brListTemp);
                            }
                            brListTemp.Add(branch);
                        }
                        foreach (NodeObject nobj in branch.SubObjects)
                        {
                            PipeComponent pcom = nobj as PipeComponent;
                            if (pcom != null)
                            {
                                // A component's own insulation spec takes precedence; without one,
                                // it joins the group of its branch's effective spec.
                                Spec pcomInsuSpec = this.TryGetCataNode(pcom.Accessor, pcom.ISpec) as Spec;
                                if (pcomInsuSpec == null)
                                {
                                    pcomInsuSpec = branchInsuSpec;
                                }
                                if (pcomInsuSpec != null)
                                {
                                    List<PipeComponent> pcomListTemp = null;
                                    dicInsulSpecToPcomList.TryGetValue(pcomInsuSpec, out pcomListTemp);
                                    if (pcomListTemp == null)
                                    {
                                        pcomListTemp = new List<PipeComponent>();
                                        dicInsulSpecToPcomList.Add(pcomInsuSpec, pcomListTemp);
                                    }
                                    pcomListTemp.Add(pcom);
                                }
                            }
                        }
                    }

                }
            }
            /// <summary>
            /// Looks up a catalogue node by id through the catalogue module reached from the design
            /// accessor's owner chain. A null id returns null without opening the module; any
            /// exception is reported to ErrorManager and null is returned.
            /// </summary>
            private NodeObject TryGetCataNode(PersistAccessor designAcc, ObjectId cataId)
            {
                try
                {
                    // A null id means no spec is assigned, so the caller falls back to the next
                    // level.
                    if (ObjectId.IsNull(cataId))
                    {
                        return null;
                    }
                    //目录模块未打开
                    PersistAccessor acc = designAcc.Owner.Owner.OpenModule(Module.CataModule).Accessor;
                    // The catalogue module is opened through the design accessor's owner's owner
                    // before the id lookup.
                    return acc.Get(cataId);
                }
                catch (Exception ex)
                {
                    // Errors are logged and end in a null result, so one bad lookup leaves that
                    // spec unset and does not stop the table build.
                    ErrorManager.Error(ex);
                }
                return null;
            }
            /// <summary>
            /// String overload: converts the text to an ObjectId and delegates; a conversion
            /// failure is swallowed without logging and returns null.
            /// </summary>
            private NodeObject TryGetCataNode(PersistAccessor designAcc, string cataId)
            {
                try
                {
                    // An empty or unparsable id string ends in null, through this catch or through
                    // the null-id check.
                    return TryGetCataNode(designAcc, new ObjectId(cataId));
                }
                catch
                {
                }
                return null;
            }
            /// <summary>
            /// Reads coating data from the first Spco child of a CORR spec; every property returns
            /// empty or zero when the spec is null or not CORR.
            /// </summary>
            private class SpecReaderCORR
            {
                private Spec m_corrSpec;
                public SpecReaderCORR(Spec corrSpec)
                {
                    // Keeps the spec only when it is of CORR type, so each property needs just one
                    // null check.
                    m_corrSpec = corrSpec != null && corrSpec.IsType(Pelretec.FrameWork.PelretecEnum.CORR) ? corrSpec : null;
                }
                /// <summary>
                /// Inner coating material is the first Spco's MaterialText Xtext; the outer one
                /// below is its Ytext.
                /// </summary>
                public string MTextInner
                {
                    get
                    {
                        if (m_corrSpec != null)
                        {
                            foreach (NodeObject objTemp in m_corrSpec.SubObjects)
                            {
                                if (objTemp is Spco)
                                {
                                    Spco spco = (Spco)objTemp;
                                    return spco.MaterialText.Xtext;
                                }
                            }
                        }
                        return string.Empty;
                    }
                }
                public string MTextOutter
                {
                    get
                    {
                        if (m_corrSpec != null)
                        {
                            foreach (NodeObject objTemp in m_corrSpec.SubObjects)
                            {
                                if (objTemp is Spco)
                                {
                                    Spco spco = (Spco)objTemp;
                                    return spco.MaterialText.Ytext;
                                }
                            }
                        }
                        return string.Empty;
                    }
                }
                /// <summary>
                /// Inner layer count is the first Spco's Rtext parsed as an integer; the outer
                /// count below uses Stext.
                /// </summary>
                public int LayerInner
                {
                    get
                    {
                        if (m_corrSpec != null)
                        {
                            foreach (NodeObject objTemp in m_corrSpec.SubObjects)
                            {
                                if (objTemp is Spco)
                                {
                                    Spco spco = (Spco)objTemp;
                                    int nResult = 0;
                                    // A text that does not parse leaves the count at 0, so bad
                                    // data reads as no layers.
                                    int.TryParse(spco.Detailtext.Rtext, out nResult);
                                    return nResult;
                                }
                            }
                        }
                        return 0;
                    }
                }
                public int LayerOutter
                {
                    get
                    {
                        if (m_corrSpec != null)
                        {
                            foreach (NodeObject objTemp in m_corrSpec.SubObjects)
                            {
                                if (objTemp is Spco)
                                {
                                    Spco spco = (Spco)objTemp;
                                    int nResult = 0;
                                    int.TryParse(spco.Detailtext.Stext, out nResult);
                                    return nResult;
                                }
                            }
                        }
                        return 0;
                    }
                }

            }
            /// <summary>
            /// Picks the insulation catalogue component for a temperature and bore, and splits its
            /// three detail texts into insulation layers and protection layers by whether each text
            /// is marked INSUL.
            /// </summary>
            private class SpecReaderINSU
            {
                Spco m_spco;
                public SpecReaderINSU(Spec insuSpec, double dTemp, double dBore)
                {
                    try
                    {
                        // Selection criteria are temperature and any-bore match; the first
                        // matching Spco is kept.
                        SpecCriteria criteria = new SpecCriteria().Add(SearchFor.eByTemp, dTemp).Add(SearchFor.eByAnyBore, dBore);
                        criteria.List(insuSpec);
                        List<Spco> lstSpco = criteria.GetListSpco();
                        if (lstSpco != null && lstSpco.Count > 0)
                        {
                            // When nothing matches, m_spco stays null and every property returns 0
                            // or an empty string.
                            m_spco = lstSpco[0];
                        }
                    }
                    catch (Exception ex)
                    {
                        // Lookup failures are logged and leave m_spco null, so the row shows
                        // defaults and the build continues.
                        ErrorManager.Error(ex);
                    }
                }
                /// <summary>
                /// Thickness is the first catalogue parameter converted to double, or 0 when the
                /// component or its parameters are missing.
                /// </summary>
                public double InsulThickness
                {
                    get
                    {
                        double dResult = 0;
                        if (m_spco != null && m_spco.CatalogueComponent != null && m_spco.CatalogueComponent.Param != null && m_spco.CatalogueComponent.Param.Count > 0)
                        {
                            // Both the insulation and the protection thickness in PipeInfo are set
                            // from this value.
                            dResult = Convert.ToDouble(m_spco.CatalogueComponent.Param[0]);
                        }
                        return dResult;
                    }
                }
                /// <summary>
                /// Sums the layer counts of the R, S and T detail texts that contain "INSUL" after
                /// their first character; for example, "2:INSUL" adds 2.
                /// </summary>
                public int LayerInsul
                {
                    get
                    {
                        int nResult = 0;
                        int nFragment = 0;
                        if (m_spco != null && m_spco.Detailtext != null)
                        {
                            string strfragment = m_spco.Detailtext.Rtext;
                            // IndexOf > 0 requires "INSUL" after the start, so a text beginning
                            // with "INSUL" is not counted here.
                            if (strfragment != null && strfragment.Trim() != string.Empty && strfragment.IndexOf("INSUL") > 0)
                            {
                                // The ":INSUL" marker is removed before parsing; a remainder that
                                // does not parse adds 0.
                                strfragment = strfragment.Replace(":INSUL", "");
                                int.TryParse(strfragment, out nFragment);
                                nResult += nFragment;
                            }
                            strfragment = m_spco.Detailtext.Stext;
                            if (strfragment != null && strfragment.Trim() != string.Empty && strfragment.IndexOf("INSUL") > 0)
                            {
                                strfragment = strfragment.Replace(":INSUL", "");
                                int.TryParse(strfragment, out nFragment);
                                nResult += nFragment;
                            }
                            strfragment = m_spco.Detailtext.Ttext;
                            if (strfragment != null && strfragment.Trim() != string.Empty && strfragment.IndexOf("INSUL") > 0)
                            {
                                strfragment = strfragment.Replace(":INSUL", "");
                                int.TryParse(strfragment, out nFragment);
                                nResult += nFragment;
                            }
                        }
                        return nResult;
                    }
                }
                /// <summary>
                /// Counterpart of LayerInsul: sums R, S and T detail texts with no "INSUL" at all,
                /// so a text starting with "INSUL" is counted in neither property.
                /// </summary>
                public int LayerPInsul
                {
                    get
                    {
                        int nResult = 0;
                        int nFragment = 0;
                        if (m_spco != null && m_spco.Detailtext != null)
                        {
                            string strfragment = m_spco.Detailtext.Rtext;
                            // Unmarked texts count as protection layers; for example, "1" adds 1.
                            if (strfragment != null && strfragment.Trim() != string.Empty && strfragment.IndexOf("INSUL") < 0)
                            {
                                strfragment = strfragment.Replace(":INSUL", "");
                                int.TryParse(strfragment, out nFragment);
                                nResult += nFragment;
                            }
                            strfragment = m_spco.Detailtext.Stext;
                            if (strfragment != null && strfragment.Trim() != string.Empty && strfragment.IndexOf("INSUL") < 0)
                            {
                                strfragment = strfragment.Replace(":INSUL", "");
                                int.TryParse(strfragment, out nFragment);
                                nResult += nFragment;
                            }
                            strfragment = m_spco.Detailtext.Ttext;
                            if (strfragment != null && strfragment.Trim() != string.Empty && strfragment.IndexOf("INSUL") < 0)
                            {
                                strfragment = strfragment.Replace(":INSUL", "");
                                int.TryParse(strfragment, out nFragment);
                                nResult += nFragment;
                            }
                        }
                        return nResult;
                    }
                }
                /// <summary>
                /// Insulation material is the first of X, Y and Z material texts whose paired R, S
                /// or T detail text contains ":INSU" after its first character; empty when none
                /// qualifies.
                /// </summary>
                public string MTextInsul
                {
                    get
                    {
                        string strResult = string.Empty;
                        if (m_spco != null && m_spco.MaterialText != null && m_spco.Detailtext!=null)
                        {
                            // Material and detail texts are paired by position: Xtext goes with
                            // Rtext, Ytext with Stext and Ztext with Ttext.
                            if (m_spco.MaterialText.Xtext != null && m_spco.MaterialText.Xtext != string.Empty && m_spco.Detailtext.Rtext != null && m_spco.Detailtext.Rtext.IndexOf(":INSU") > 0)
                            {
                                strResult = m_spco.MaterialText.Xtext;
                            }
                            else if (m_spco.MaterialText.Ytext != null && m_spco.MaterialText.Ytext != string.Empty && m_spco.Detailtext.Stext != null && m_spco.Detailtext.Stext.IndexOf(":INSU") > 0)
                            {
                                strResult = m_spco.MaterialText.Ytext;
                            }
                            else if (m_spco.MaterialText.Ztext != null && m_spco.MaterialText.Ztext != string.Empty && m_spco.Detailtext.Ttext != null && m_spco.Detailtext.Ttext.IndexOf(":INSU") > 0)
                            {
                                strResult = m_spco.MaterialText.Ztext;
                            }
                        }
                        return strResult;
                    }
                }
                /// <summary>
                /// Protection material is the first non-empty material text whose paired detail
                /// text is present and has no ":INSU" marker.
                /// </summary>
                public string MTextPInsul
                {
                    get
                    {
                        string strResult = string.Empty;
                        if (m_spco != null && m_spco.MaterialText != null && m_spco.Detailtext != null)
                        {
                            if (m_spco.MaterialText.Xtext != null && m_spco.MaterialText.Xtext != string.Empty && m_spco.Detailtext.Rtext != null && m_spco.Detailtext.Rtext.IndexOf(":INSU") < 0)
                            {
                                strResult = m_spco.MaterialText.Xtext;
                            }
                            else if (m_spco.MaterialText.Ytext != null && m_spco.MaterialText.Ytext != string.Empty && m_spco.Detailtext.Stext != null && m_spco.Detailtext.Stext.IndexOf(":INSU") < 0)
                            {
                                strResult = m_spco.MaterialText.Ytext;
                            }
                            else if (m_spco.MaterialText.Ztext != null && m_spco.MaterialText.Ztext != string.Empty && m_spco.Detailtext.Ttext != null && m_spco.Detailtext.Ttext.IndexOf(":INSU") < 0)
                            {
                                strResult = m_spco.MaterialText.Ztext;
                            }
                        }
                        return strResult;
                    }
                }
            }
        }
        #endregion
    }
}
