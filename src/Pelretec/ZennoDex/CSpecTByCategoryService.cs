/*
 * Builds a categorised equipment specification table. Items are grouped by GType, and the
 * categories are written in a fixed order: TUBE first, then every remaining GType except WELD as
 * pipe components, then VALV, FLAN, GASK, BOLT and INST. Each category gets a heading row,
 * material subheadings, subtype subheadings, one row per Spco group and a subtotal. CreateRecord
 * drives the pass and pulls the six named categories out of the GType dictionary before the pipe
 * component writer takes whatever is left. A four-slot counter array is passed to every category
 * writer and holds the last label position used at each heading level. CreateData runs the pass
 * and serialises the resulting Schema to XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Pelretec.Draft.Report;

namespace Pelretec.ZennoDex
{
    /// <summary>
    /// Rows are added through the base class's CreateBlankRecord and AddRecord in the order the
    /// writers below run, so the call sequence in CreateRecord decides how the table is laid out.
    /// </summary>
    public class CSpecTByCategoryService : SingleMutiSchemaTableService
    {
        /// <summary>
        /// InitializeSchema also uses this value as the name of the multi schema it creates.
        /// </summary>
        public override string Name
        {
            get
            {
                return "器材规格表_按类型分类";
            }
        }

        /// <summary>
        /// The columns are keyed by the static C* fields, and every record field set below names
        /// one of these eight keys.
        /// </summary>
        protected override void InitializeSchema()
        {
            // The columns are added to a local schema, which is assigned to the Schema property
            // only once all eight are in place.
            Schema schema = Schema.CreateMutiSchema(Name);
            schema.AddColumn(new Pelretec.Draft.Report.Column(C0Index));
            schema.AddColumn(new Pelretec.Draft.Report.Column(C1Name));
            schema.AddColumn(new Pelretec.Draft.Report.Column(C2Unit));
            schema.AddColumn(new Pelretec.Draft.Report.Column(C3Quantity));
            schema.AddColumn(new Pelretec.Draft.Report.Column(C4Material));
            schema.AddColumn(new Pelretec.Draft.Report.Column(C5SingleWeight));
            schema.AddColumn(new Pelretec.Draft.Report.Column(C6TotalWeight));
            schema.AddColumn(new Pelretec.Draft.Report.Column(C7Remark));
            Schema = schema;
        }

        /// <summary>
        /// Fills Schema with records from items. Categories are taken from the GType grouping, and
        /// their writers share one counter array for heading labels.
        /// </summary>
        protected override void CreateRecord(List<BasalItem> items)
        {
            // On a null list or a null MSpec this returns before ClearRecord, so Schema keeps
            // whatever records an earlier pass left.
            if (items == null || MSpec == null)
            {
                return;
            }
            // Clearing is needed here because every writer below only appends rows.
            Schema.ClearRecord();
            // Each GType key maps to its items. The calls below remove keys from this dictionary,
            // so its contents shrink as the method runs.
            Dictionary<string, List<BasalItem>> dicByGType = BasalItemFactory.GroupByGType(items);

            // Each call removes its key and returns null when the key is absent, and the category
            // writers treat null like an empty list. All six removals must come before
            // CreateRecordForPipeComponent, or these items would be counted again as pipe
            // components.
            List<BasalItem> tubeItems = GetItemsByGType("TUBE", dicByGType);
            List<BasalItem> valveItems = GetItemsByGType("VALV", dicByGType);
            List<BasalItem> flanItems = GetItemsByGType("FLAN", dicByGType);
            List<BasalItem> gaskItems = GetItemsByGType("GASK", dicByGType);
            List<BasalItem> boltItems = GetItemsByGType("BOLT", dicByGType);
            List<BasalItem> insulItems = GetItemsByGType("INST", dicByGType);
            // Holds the last label position used at each heading level: 0 for category, 1 for
            // material, 2 for subtype. A value of -1 means none yet, so the first increment gives
            // position 0 and the first category heading takes ms_Indexs[0,0]. The counter is
            // shared, so top-level numbering continues across categories. For example, with no
            // TUBE items the pipe component heading takes position 0.
            int[] Indexs = new int[4] { -1, -1, -1, -1 }; 
            // The order of these calls fixes both the order of the sections and their top-level
            // labels.
            CreateRecordForTube(tubeItems, Indexs);
            // This writer gets the whole dictionary rather than a list because it collects every
            // group still left in it.
            CreateRecordForPipeComponent(dicByGType, Indexs);
            CreateRecordForValv(valveItems, Indexs);
            CreateRecordForFlan(flanItems, Indexs);
            CreateRecordForGask(gaskItems, Indexs);
            CreateRecordForBolt(boltItems, Indexs);
            CreateRecordForInst(insulItems, Indexs);
        }

        /// <summary>
        /// Builds the records, then serialises Schema together with MSpec into a fresh XmlDocument.
        /// The element is appended as that document's root before it is returned.
        /// </summary>
        public XmlElement CreateData(List<BasalItem> items)
        {
            CreateRecord(items);
            XmlDocument doc = new XmlDocument();
            // If CreateRecord returned early, this serialises whatever records Schema already
            // held.
            XmlElement tabElement = Schema.ToXmlElement(doc, MSpec);
            doc.AppendChild(tabElement);
            return tabElement;
        }

        #region 管件处理
        /// <summary>
        /// 管件合并
        /// </summary>
        /// <param name="dicByGType"></param>
        /// <param name="Indexs"></param>
        private void CreateRecordForPipeComponent(Dictionary<string, List<BasalItem>> dicByGType, int[] Indexs)
        {
            // Collects the items of every GType still in the dictionary. The six named categories
            // were removed in CreateRecord, so only other types remain here.
            List<BasalItem> pipeComponentItems = new List<BasalItem>();
            foreach (string strGTypeTemp in dicByGType.Keys)
            {
                //焊缝需要单独计算,不包含在管件统计中
                if (strGTypeTemp == "WELD") continue;
                pipeComponentItems.AddRange(dicByGType[strGTypeTemp]);
            }
            // When nothing remains, no heading is written and the shared top-level counter does
            // not advance.
            if (pipeComponentItems.Count == 0)
            {
                return;
            }
            int Index = 0;
            Record record = CreateBlankRecord();
            // The pre-increment advances the shared category counter before the lookup. This gives
            // the same result as the separate Indexs[Index]++ used by the other writers.
            record[C0Index] = ms_Indexs[Index, ++Indexs[Index]];
            record[C1Name] = "管件";
            AddRecord(record);
            //管件
            Dictionary<string, List<BasalItem>> dicByMaterial = BasalItemFactory.GroupByMaterial(pipeComponentItems);
            foreach (string strMaterialTemp in dicByMaterial.Keys)
            {
                // The level-1 counter keeps counting across materials until the reset at the end
                // of this category.
                Index = 1;
                Indexs[Index]++;
                record = CreateBlankRecord();
                // This heading falls back to a generated label such as "<21>" when the count
                // passes the 20 labels in a row of ms_Indexs, as do the material and subtype
                // headings of the other categories.
                record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : "<" + (Indexs[Index] + 1) + ">";
                record[C1Name] = strMaterialTemp + "管件";
                AddRecord(record);
                List<BasalItem> itemsTemp = dicByMaterial[strMaterialTemp];
                // Subgroups here are keyed through GroupByGTypeAndSType, while the other
                // categories use GroupBySType. Items in this list can come from several GTypes.
                Dictionary<string, List<BasalItem>> dicBySType = BasalItemFactory.GroupByGTypeAndSType(itemsTemp);
                foreach (string strSType in dicBySType.Keys)
                {
                    Index = 2;
                    Indexs[Index]++;
                    record = CreateBlankRecord();
                    // Subtype labels here are plain numbers and skip the table lookup. For
                    // example, the third subtype (Indexs[2] == 2) gets "3".
                    record[C0Index] = (Indexs[Index] + 1).ToString();
                    // A null subtype key leaves only the material followed by a bare hyphen.
                    // Material M with subtype S gives "M-S".
                    record[C1Name] = strMaterialTemp + "-" + (strSType == null ? "" : strSType);
                    record[C4Material] = strMaterialTemp;
                    AddRecord(record);
                    List<BasalItem> valveItems = dicBySType[strSType];
                    // Writes the Spco rows and the subtotal for this subgroup directly beneath its
                    // heading.
                    CreatePipeComponentRecords(valveItems);
                }
                // Resetting after each material makes subtype numbering start again at 1 under the
                // next material.
                Indexs[2] = -1;
            }
            // Resetting after the category makes the next category's materials start again at the
            // first row-1 label. Indexs[0] is never reset, so category labels keep counting.
            Indexs[1] = -1;
        }
        /// <summary>
        /// 按SPCO划分
        /// </summary>
        /// <param name="itemsBySType"></param>
        private void CreatePipeComponentRecords(List<BasalItem> itemsBySType)
        {
            // Writes one row per Spco group, then a subtotal with a blank row on each side.
            Record record = null;
            double dTotalQuantity = 0.0d;
            double dTotalWeight = 0.0d;
            Dictionary<object, List<BasalItem>> dicBySpco = BasalItemFactory.GroupBySpco(itemsBySType);
            foreach (object objSpco in dicBySpco.Keys)
            {
                List<BasalItem> valveItems = dicBySpco[objSpco];
                // Skipping empty groups ensures that valveItems[0] below exists.
                if (valveItems.Count == 0)
                {
                    continue;
                }
                double dQuantity = 0.0d;
                double dSingleWeight = 0.0d;
                // Quantities are summed as stored. For example, items of quantity 2 and 3 in one
                // Spco group give one row with 5.
                foreach (BasalItem item in valveItems)
                {
                    dQuantity += item.Quantity;
                }
                // The row shows only the first item's Spec. The other items in the group
                // contribute only their quantity.
                BasalItem firstItem = valveItems[0];
                record = CreateBlankRecord();
                record[C1Name] = firstItem.Spec;
                record[C2Unit] = "个";
                record[C3Quantity] = dQuantity;
                record[C5SingleWeight] = dSingleWeight;
                // Total weight is the single weight times the summed quantity for the group.
                record[C6TotalWeight] = dSingleWeight * dQuantity;
                AddRecord(record);
                dTotalQuantity += dQuantity;
                // The total is read back from the record with a (double) cast, which depends on
                // the indexer returning the double stored just above.
                dTotalWeight += (double)record[C6TotalWeight];
            }
            //小计
            AddRecord(CreateBlankRecord());
            // The subtotal sums quantity and total weight over every Spco row of this subgroup.
            record = CreateBlankRecord();
            record[C1Name] = "小计";
            record[C3Quantity] = dTotalQuantity;
            record[C6TotalWeight] = dTotalWeight;
            AddRecord(record);
            AddRecord(CreateBlankRecord());
        }
        #endregion

        #region 阀门
        /// <summary>
        /// 三层分类：MATERIAL,STYPE,SPCO
        /// </summary>
        /// <param name="valvItems"></param>
        /// <param name="Indexs"></param>
        private void CreateRecordForValv(List<BasalItem> valvItems, int[] Indexs)
        {
            // A null or empty list writes nothing and leaves every counter unchanged.
            if (valvItems == null || valvItems.Count == 0)
            {
                return;
            }
            Record record = null;
            int Index = 0;
            // The category counter is advanced before the lookup. Each of the seven category
            // writers advances it at most once per pass, so its position stays between 0 and 6,
            // within the twenty labels of row 0.
            Indexs[Index]++;
            record = CreateBlankRecord();
            // Unlike the lower levels, the top-level label is read straight from row 0 with no
            // fallback.
            record[C0Index] = ms_Indexs[Index, Indexs[Index]];
            record[C1Name] = "阀门";
            AddRecord(record);
            // The keys of this grouping are materials. They become the level-1 headings and fill
            // the material column of each subtype heading.
            Dictionary<string, List<BasalItem>> dicByMaterial = BasalItemFactory.GroupByMaterial(valvItems);

            // strTypeKey holds the material group key here. Its value is written to both C1Name
            // and C4Material.
            foreach (string strTypeKey in dicByMaterial.Keys)
            {
                Index = 1;
                Indexs[Index]++;
                record = CreateBlankRecord();
                // Past the twentieth material the label falls back to the generated "<n>" form, as
                // in the pipe component writer.
                record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : "<" + (Indexs[Index] + 1) + ">";
                record[C1Name] = strTypeKey;
                AddRecord(record);
                List<BasalItem> itemsTemp = dicByMaterial[strTypeKey];
                // The keys of this inner grouping are subtypes, even though the loop variable is
                // named strMaterialKey.
                Dictionary<string, List<BasalItem>> dicBySType = BasalItemFactory.GroupBySType(itemsTemp);
                foreach (string strMaterialKey in dicBySType.Keys)
                {
                    Index = 2;
                    Indexs[Index]++;
                    record = CreateBlankRecord();
                    // Row 2 holds "1" to "20", so both branches give the position plus one as
                    // text. Position 4 reads "5" from the table, and position 24 falls through to
                    // "25".
                    record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : (Indexs[Index] + 1).ToString();
                    record[C1Name] = strMaterialKey;
                    record[C4Material] = strTypeKey;
                    AddRecord(record);
                    List<BasalItem> valveItems = dicBySType[strMaterialKey];
                    // Each subtype heading is followed by its Spco rows and subtotal before the
                    // next subtype heading is written.
                    CreateValveRecords(valveItems);
                }
                Indexs[2] = -1;
            }
            // Resetting here makes FLAN and the categories after it start their material labels
            // from the first row-1 label.
            Indexs[1] = -1;
        }
        /// <summary>
        /// 按SPCO划分
        /// </summary>
        /// <param name="itemsBySType"></param>
        private void CreateValveRecords(List<BasalItem> itemsBySType)
        {
            // Writes Spco rows with unit "个" and the same layout as CreatePipeComponentRecords.
            Record record = null;
            double dTotalQuantity = 0.0d;
            double dTotalWeight = 0.0d;
            Dictionary<object, List<BasalItem>> dicBySpco = BasalItemFactory.GroupBySpco(itemsBySType);
            foreach (object objSpco in dicBySpco.Keys)
            {
                List<BasalItem> valveItems = dicBySpco[objSpco];
                if (valveItems.Count == 0)
                {
                    continue;
                }
                double dQuantity = 0.0d;
                double dSingleWeight = 0.0d;
                foreach (BasalItem item in valveItems)
                {
                    dQuantity += item.Quantity;
                }
                BasalItem firstItem = valveItems[0];
                record = CreateBlankRecord();
                record[C1Name] = firstItem.Spec;
                record[C2Unit] = "个";
                record[C3Quantity] = dQuantity;
                record[C5SingleWeight] = dSingleWeight;
                record[C6TotalWeight] = dSingleWeight * dQuantity;
                AddRecord(record);
                dTotalQuantity += dQuantity;
                dTotalWeight += (double)record[C6TotalWeight];
            }
            //小计
            record = CreateBlankRecord();
            record[C1Name] = "小计";
            record[C3Quantity] = dTotalQuantity;
            record[C6TotalWeight] = dTotalWeight;
            // The subtotal record is built first but added after a blank row. This gives the same
            // blank, subtotal, blank sequence as the pipe component writer.
            AddRecord(CreateBlankRecord());
            AddRecord(record);
            AddRecord(CreateBlankRecord());
        }
        #endregion

        #region 法兰处理
        /// <summary>
        /// 三层分类：MATERIAL,STYPE,SPCO
        /// </summary>
        /// <param name="flanItems"></param>
        /// <param name="Indexs"></param>
        private void CreateRecordForFlan(List<BasalItem> flanItems, int[] Indexs)
        {
            // Follows the valve writer's three-level pattern: a category heading, material
            // headings, subtype headings, then the Spco rows.
            if (flanItems == null || flanItems.Count == 0)
            {
                return;
            }
            Record record = null;
            int Index = 0;
            Indexs[Index]++;
            record = CreateBlankRecord();
            // The top-level label continues from whichever categories were written before this
            // one.
            record[C0Index] = ms_Indexs[Index, Indexs[Index]];
            record[C1Name] = "法兰";
            AddRecord(record);
            Dictionary<string, List<BasalItem>> dicByMaterial = BasalItemFactory.GroupByMaterial(flanItems);

            foreach (string strTypeKey in dicByMaterial.Keys)
            {
                Index = 1;
                Indexs[Index]++;
                record = CreateBlankRecord();
                record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : "<" + (Indexs[Index] + 1) + ">";
                record[C1Name] = strTypeKey;
                AddRecord(record);
                List<BasalItem> itemsTemp = dicByMaterial[strTypeKey];
                Dictionary<string, List<BasalItem>> dicBySType = BasalItemFactory.GroupBySType(itemsTemp);
                foreach (string strMaterialKey in dicBySType.Keys)
                {
                    Index = 2;
                    Indexs[Index]++;
                    record = CreateBlankRecord();
                    record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : (Indexs[Index] + 1).ToString();
                    record[C1Name] = strMaterialKey;
                    record[C4Material] = strTypeKey;
                    AddRecord(record);
                    List<BasalItem> items = dicBySType[strMaterialKey];
                    // Flange rows come from CreateFlanRecords, which uses the unit "个" like the
                    // valve writer.
                    CreateFlanRecords(items);
                }
                Indexs[2] = -1;
            }
            Indexs[1] = -1;
        }
        /// <summary>
        /// 按SPCO划分
        /// </summary>
        /// <param name="itemsBySType"></param>
        private void CreateFlanRecords(List<BasalItem> itemsBySType)
        {
            // Writes the same Spco row and subtotal layout as CreateValveRecords, with the same
            // unit.
            Record record = null;
            double dTotalQuantity = 0.0d;
            double dTotalWeight = 0.0d;
            Dictionary<object, List<BasalItem>> dicBySpco = BasalItemFactory.GroupBySpco(itemsBySType);
            foreach (object objSpco in dicBySpco.Keys)
            {
                List<BasalItem> valveItems = dicBySpco[objSpco];
                if (valveItems.Count == 0)
                {
                    continue;
                }
                double dQuantity = 0.0d;
                double dSingleWeight = 0.0d;
                foreach (BasalItem item in valveItems)
                {
                    dQuantity += item.Quantity;
                }
                BasalItem firstItem = valveItems[0];
                record = CreateBlankRecord();
                record[C1Name] = firstItem.Spec;
                record[C2Unit] = "个";
                record[C3Quantity] = dQuantity;
                record[C5SingleWeight] = dSingleWeight;
                record[C6TotalWeight] = dSingleWeight * dQuantity;
                AddRecord(record);
                dTotalQuantity += dQuantity;
                dTotalWeight += (double)record[C6TotalWeight];
            }
            //小计
            record = CreateBlankRecord();
            record[C1Name] = "小计";
            record[C3Quantity] = dTotalQuantity;
            record[C6TotalWeight] = dTotalWeight;
            AddRecord(CreateBlankRecord());
            AddRecord(record);
            AddRecord(CreateBlankRecord());
        }
        #endregion

        #region 垫片处理
        /// <summary>
        /// 垫片
        /// </summary>
        /// <param name="gaskItems"></param>
        /// <param name="Indexs"></param>
        private void CreateRecordForGask(List<BasalItem> gaskItems, int[] Indexs)
        {
            // Gaskets follow the same three-level heading pattern as valves and flanges.
            if (gaskItems == null || gaskItems.Count == 0)
            {
                return;
            }
            Record record = null;
            int Index = 0;
            Indexs[Index]++;
            record = CreateBlankRecord();
            record[C0Index] = ms_Indexs[Index, Indexs[Index]];
            record[C1Name] = "垫片";
            AddRecord(record);
            Dictionary<string, List<BasalItem>> dicByMaterial = BasalItemFactory.GroupByMaterial(gaskItems);
            foreach (string strTypeKey in dicByMaterial.Keys)
            {
                Index = 1;
                Indexs[Index]++;
                record = CreateBlankRecord();
                record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : "<" + (Indexs[Index] + 1) + ">";
                record[C1Name] = strTypeKey;
                AddRecord(record);
                List<BasalItem> itemsTemp = dicByMaterial[strTypeKey];
                Dictionary<string, List<BasalItem>> dicBySType = BasalItemFactory.GroupBySType(itemsTemp);
                foreach (string strMaterialKey in dicBySType.Keys)
                {
                    Index = 2;
                    Indexs[Index]++;
                    record = CreateBlankRecord();
                    record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : (Indexs[Index] + 1).ToString();
                    record[C1Name] = strMaterialKey;
                    record[C4Material] = strTypeKey;
                    AddRecord(record);
                    List<BasalItem> items = dicBySType[strMaterialKey];
                    // The rows go through the shared CreateRecords with the unit "个".
                    CreateRecords(items, "个");
                }
                Indexs[2] = -1;
            }
            Indexs[1] = -1;
        }
        #endregion

        #region 螺栓
        /// <summary>
        /// 螺栓
        /// </summary>
        /// <param name="boltItems"></param>
        /// <param name="Indexs"></param>
        private void CreateRecordForBolt(List<BasalItem> boltItems, int[] Indexs)
        {
            // Bolts use the same heading pattern as gaskets.
            if (boltItems == null || boltItems.Count == 0)
            {
                return;
            }
            Record record = null;
            int Index = 0;
            Indexs[Index]++;
            record = CreateBlankRecord();
            record[C0Index] = ms_Indexs[Index, Indexs[Index]];
            record[C1Name] = "螺栓";
            AddRecord(record);
            Dictionary<string, List<BasalItem>> dicByMaterial = BasalItemFactory.GroupByMaterial(boltItems);
            foreach (string strTypeKey in dicByMaterial.Keys)
            {
                Index = 1;
                Indexs[Index]++;
                record = CreateBlankRecord();
                record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : "<" + (Indexs[Index] + 1) + ">";
                record[C1Name] = strTypeKey;
                AddRecord(record);
                List<BasalItem> itemsTemp = dicByMaterial[strTypeKey];
                Dictionary<string, List<BasalItem>> dicBySType = BasalItemFactory.GroupBySType(itemsTemp);
                foreach (string strMaterialKey in dicBySType.Keys)
                {
                    Index = 2;
                    Indexs[Index]++;
                    record = CreateBlankRecord();
                    record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : (Indexs[Index] + 1).ToString();
                    record[C1Name] = strMaterialKey;
                    record[C4Material] = strTypeKey;
                    AddRecord(record);
                    List<BasalItem> items = dicBySType[strMaterialKey];
                    // The only difference from gaskets is the unit text "付" passed to
                    // CreateRecords.
                    CreateRecords(items, "付");
                }
                Indexs[2] = -1;
            }
            Indexs[1] = -1;
        }
        #endregion

        #region 保温
        /// <summary>
        /// Writes the INST category with the same headings as the other categories. Its Spco rows
        /// go through the one-argument CreateRecordForTube, so their quantities are divided by 1000
        /// and shown in 米, like pipe lengths.
        /// </summary>
        private void CreateRecordForInst(List<BasalItem> insulItems, int[] Indexs)
        {
            if (insulItems == null || insulItems.Count == 0)
            {
                return;
            }
            Record record = null;
            int Index = 0;
            Indexs[Index]++;
            record = CreateBlankRecord();
            record[C0Index] = ms_Indexs[Index, Indexs[Index]];
            record[C1Name] = "保温";
            AddRecord(record);
            Dictionary<string, List<BasalItem>> dicByMaterial = BasalItemFactory.GroupByMaterial(insulItems);
            foreach (string strTypeKey in dicByMaterial.Keys)
            {
                Index = 1;
                Indexs[Index]++;
                record = CreateBlankRecord();
                record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : "<" + (Indexs[Index] + 1) + ">";
                record[C1Name] = strTypeKey;
                AddRecord(record);
                List<BasalItem> itemsTemp = dicByMaterial[strTypeKey];
                Dictionary<string, List<BasalItem>> dicBySType = BasalItemFactory.GroupBySType(itemsTemp);
                foreach (string strMaterialKey in dicBySType.Keys)
                {
                    Index = 2;
                    Indexs[Index]++;
                    record = CreateBlankRecord();
                    record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : (Indexs[Index] + 1).ToString();
                    record[C1Name] = strMaterialKey;
                    record[C4Material] = strTypeKey;
                    AddRecord(record);
                    List<BasalItem> items = dicBySType[strMaterialKey];
                    // Calls the one-argument overload, so the metre conversion applies here as
                    // well.
                    CreateRecordForTube(items);
                }
                Indexs[2] = -1;
            }
            Indexs[1] = -1;
        }
        #endregion
        #region 管子处理
        /// <summary>
        /// 管子处理
        /// </summary>
        /// <param name="tubeItems"></param>
        /// <param name="Indexs"></param>
        private void CreateRecordForTube(List<BasalItem> tubeItems, int[] Indexs)
        {
            // A null or empty list writes nothing. This writer runs first, so the category counter
            // is then still -1 and the next section written takes position 0.
            if (tubeItems == null || tubeItems.Count == 0)
            {
                return;
            }
            Record record = null;
            int Index = 0;
            Indexs[Index]++;
            record = CreateBlankRecord();
            // When TUBE items exist, this heading always takes ms_Indexs[0,0], because nothing has
            // advanced Indexs[0] yet.
            record[C0Index] = ms_Indexs[Index, Indexs[Index]];
            record[C1Name] = "管子";
            AddRecord(record);
            Dictionary<string, List<BasalItem>> dicByMaterial = BasalItemFactory.GroupByMaterial(tubeItems);
            foreach (string strTypeKey in dicByMaterial.Keys)
            {
                Index = 1;
                Indexs[Index]++;
                record = CreateBlankRecord();
                record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : "<" + (Indexs[Index] + 1) + ">";
                record[C1Name] = strTypeKey;
                AddRecord(record);
                List<BasalItem> itemsTemp = dicByMaterial[strTypeKey];
                Dictionary<string, List<BasalItem>> dicBySType = BasalItemFactory.GroupBySType(itemsTemp);
                foreach (string strMaterialKey in dicBySType.Keys)
                {
                    Index = 2;
                    Indexs[Index]++;
                    record = CreateBlankRecord();
                    record[C0Index] = Indexs[Index] < ms_Indexs.GetLength(1) ? ms_Indexs[Index, Indexs[Index]] : (Indexs[Index] + 1).ToString();
                    // Tube subtype headings join material and subtype with no separator. Material
                    // M with subtype S gives "MS", and a null subtype leaves just "M".
                    record[C1Name] = strTypeKey + (strMaterialKey == null ? "" : strMaterialKey);
                    record[C4Material] = strTypeKey;
                    AddRecord(record);
                    List<BasalItem> items = dicBySType[strMaterialKey];
                    // Calls the one-argument overload, which writes the rows as lengths in metres.
                    CreateRecordForTube(items);
                }
                Indexs[2] = -1;
            }
            Indexs[1] = -1;
        }
        /// <summary>
        /// Writes one row per Spco group for lengths, with unit 米, then the blank, subtotal, blank
        /// sequence. Both the tube and the insulation writers use it.
        /// </summary>
        private void CreateRecordForTube(List<BasalItem> itemsBySType)
        {
            Record record = null;
            double dTotalQuantity = 0.0d;
            double dTotalWeight = 0.0d;
            Dictionary<object, List<BasalItem>> dicBySpco = BasalItemFactory.GroupBySpco(itemsBySType);
            foreach (object objSpco in dicBySpco.Keys)
            {
                List<BasalItem> valveItems = dicBySpco[objSpco];
                if (valveItems.Count == 0)
                {
                    continue;
                }
                double dQuantity = 0.0d;
                double dSingleWeight = 0.0d;
                foreach (BasalItem item in valveItems)
                {
                    // Each quantity is divided before summing, so two items of 2500 and 1500 give
                    // a row quantity of 4.0.
                    dQuantity += (item.Quantity / 1000d);//计量单位：公制米
                }
                BasalItem firstItem = valveItems[0];
                record = CreateBlankRecord();
                record[C1Name] = firstItem.Spec;
                record[C2Unit] = "米";
                // The subtotal below adds these converted values, so it is in the same unit as the
                // rows.
                record[C3Quantity] = dQuantity;
                record[C5SingleWeight] = dSingleWeight;
                record[C6TotalWeight] = dSingleWeight * dQuantity;
                AddRecord(record);
                dTotalQuantity += dQuantity;
                dTotalWeight += (double)record[C6TotalWeight];
            }
            //小计
            record = CreateBlankRecord();
            record[C1Name] = "小计";
            record[C3Quantity] = dTotalQuantity;
            record[C6TotalWeight] = dTotalWeight;
            AddRecord(CreateBlankRecord());
            AddRecord(record);
            AddRecord(CreateBlankRecord());
        }
        #endregion
        /// <summary>
        /// 操作公共方法
        /// </summary>
        /// <param name="itemsBySType"></param>
        /// <param name="strUnit"></param>
        private void CreateRecords(List<BasalItem> itemsBySType, string strUnit)
        {
            // Shared Spco row writer for gaskets and bolts. The caller chooses the unit text, and
            // the subtotal follows as blank, subtotal, blank.
            Record record = null;
            double dTotalQuantity = 0.0d;
            double dTotalWeight = 0.0d;
            // Each key is one Spco value, and the subgroups are written in the order the
            // dictionary enumerates them.
            Dictionary<object, List<BasalItem>> dicBySpco = BasalItemFactory.GroupBySpco(itemsBySType);
            foreach (object objSpco in dicBySpco.Keys)
            {
                List<BasalItem> valveItems = dicBySpco[objSpco];
                if (valveItems.Count == 0)
                {
                    continue;
                }
                double dQuantity = 0.0d;
                double dSingleWeight = 0.0d;
                foreach (BasalItem item in valveItems)
                {
                    dQuantity += item.Quantity;
                }
                BasalItem firstItem = valveItems[0];
                record = CreateBlankRecord();
                record[C1Name] = firstItem.Spec;
                // The unit text is the only value the caller controls. Quantity, name and weight
                // are filled exactly as in the other row writers.
                record[C2Unit] = strUnit;
                record[C3Quantity] = dQuantity;
                record[C5SingleWeight] = dSingleWeight;
                record[C6TotalWeight] = dSingleWeight * dQuantity;
                AddRecord(record);
                dTotalQuantity += dQuantity;
                dTotalWeight += (double)record[C6TotalWeight];
            }
            //小计
            record = CreateBlankRecord();
            record[C1Name] = "小计";
            record[C3Quantity] = dTotalQuantity;
            record[C6TotalWeight] = dTotalWeight;
            AddRecord(CreateBlankRecord());
            AddRecord(record);
            AddRecord(CreateBlankRecord());
        }
        /// <summary>
        /// Returns the group for strGType and removes it from the caller's dictionary. A missing
        /// key or a null dictionary gives null rather than an empty list, and a second call for the
        /// same type also returns null.
        /// </summary>
        private List<BasalItem> GetItemsByGType(string strGType, Dictionary<string, List<BasalItem>> dicByGType)
        {
            List<BasalItem> items = null;
            if (dicByGType != null && dicByGType.ContainsKey(strGType))
            {
                items = dicByGType[strGType];
                dicByGType.Remove(strGType);
            }
            return items;
        }
        #region Index Array,One...
        /// <summary>
        /// These column names are also the keys passed to the record indexer. Every value used
        /// there must match a column added in InitializeSchema.
        /// </summary>
        private static readonly string C0Index = "顺序号";
        private static readonly string C1Name = "名称型号和规则";
        private static readonly string C2Unit = "单位";
        private static readonly string C3Quantity = "数量";
        private static readonly string C4Material = "材质";
        private static readonly string C5SingleWeight = "单重";
        private static readonly string C6TotalWeight = "总重";
        private static readonly string C7Remark = "备注";
        /// <summary>
        /// 序号
        /// </summary>
        private static string[,] ms_Indexs = new string[,]
        {
            { 
               "一","二","三","四","五","六","七","八","九","十",
               "十一","十二","十三","十四","十五","十六","十七","十八","十九","二十"
            },
            {
                "㈠", "㈡", "㈢", "㈣", "㈤",  "㈥", "㈦", "㈧", "㈨", "㈩",
                "(十一)", "(十二)", "(十三)", "(十四)", "(十五)", "(十六)", "(十七)", "(十八)", "(十九)", "(二十)"
            },
            {
                "1","2","3","4","5","6","7","8","9","10",
                "11","12","13","14","15","16","17","18","19","20"
            },
            {
                "⑴","⑵","⑶","⑷","⑸","⑹","⑺","⑻","⑼","⑽","⑾","⑿","⒀","⒁",
               "⒂","⒃","⒄","⒅","⒆","⒇"
            }
        };
        #endregion
    }
}
