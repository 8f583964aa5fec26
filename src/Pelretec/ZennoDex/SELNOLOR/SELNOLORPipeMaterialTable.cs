/*
 * Builds a two-part piping material report from a list of report items. CreateRecord groups items
 * per pipe and then per spec key, summing quantities. CreateSchemaRecord sorts each group into
 * category lists and writes them as rows, with tubes, valves, flanges and gaskets going to the
 * main schema and bolts, nuts and fittings to the attachment schema. CreateTable numbers the rows
 * and pages them in blocks of 14, filling a fresh copy of the spreadsheet template for each page
 * and collecting the pages into one workbook. Both schemas are shared state that InitializeSchema
 * must create before CreateRecord or CreateTable touch them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;


namespace Pelretec.ZennoDex.SELNOLOR
{
    using PipeLine = Pelretec.Design.Pipe.Pipe;
    using Record = Pelretec.Draft.Report.Record;
    using BasalItem = Pelretec.Draft.Report.BasalItem;
    using Schema = Pelretec.Draft.Report.Schema;
    using ObjectId = Pelretec.FrameWork.ObjectId;
    using Spco = Catalogue.CatalogueDomain.Spco;
    using GmPPoint = Pelretec.Graphics.GeometricModel.GmPPoint;


    public sealed class SELNOLORPipeMaterialTable : Pelretec.Draft.Report.TableService
    {
        #region Field
        /// <summary>
        /// Main schema, holding the tube, valve, flange and gasket columns; it stays null until
        /// InitializeSchema runs.
        /// </summary>
        private Schema m_schemaMain = null;
        private Schema m_schemaTag = null;

        /// <summary>
        /// CA00_Index and CB01_Index hold the same text but live in different schemas, because
        /// InitializeSchema picks the schema by the field-name prefix, not by the value.
        /// </summary>
        private static readonly string CA00_Index = "序号";
        private static readonly string CA01_PipeName = "管段号";
        private static readonly string CA02_PipeSpecName = "管道等级名";
        private static readonly string CA03_TubeSTypeAndSpec = "管子名称及规格";
        private static readonly string CA04_TubeMText = "管子材料";
        private static readonly string CA05_TubeQuantity = "管子数量";
        private static readonly string CA06_TubeStandard = "管子标准号";
        private static readonly string CA07_TubeCategory = "管道系列号";
        private static readonly string CA08_ValvNameAndSpec = "阀门名称及规格";
        private static readonly string CA09_ValvCategory = "阀门型号";
        private static readonly string CA10_ValvQuantity = "阀门数量";
        private static readonly string CA11_FlanModelAndSpec = "法兰型号及规格";
        private static readonly string CA12_FlanMText = "法兰材料";
        private static readonly string CA13_FlanQuantity = "法兰数量";
        private static readonly string CA14_FlanStandard = "法兰标准号或图号";
        private static readonly string CA15_GaskNameAndSpec = "垫片名称及规格";
        private static readonly string CA16_GaskThiness = "垫片厚度";
        private static readonly string CA17_GaskQuantity = "垫片数量";
        private static readonly string CA18_GaskStandard = "垫片标准号";

        /// <summary>
        /// Fields prefixed CB become attachment columns: bolt, nut, two fittings per row, and
        /// remarks.
        /// </summary>
        private static readonly string CB01_Index = "序号";
        private static readonly string CB02_PipeName = "管段号";
        private static readonly string CB03_BoltSpec = "螺柱规格";
        private static readonly string CB04_BoltMText = "螺柱材料";
        private static readonly string CB05_BoltQuantity = "螺柱数量";
        private static readonly string CB06_BoltStandard = "螺柱标准";
        private static readonly string CB07_NutSpec = "螺母规格";
        private static readonly string CB08_NutMText = "螺母材料";
        private static readonly string CB09_NutQuantity = "螺母数量";
        private static readonly string CB10_NutStandard = "螺母标准";
        private static readonly string CB11_Pcom1STypeAndSpec = "管件1名称及规格";
        private static readonly string CB12_Pcom1MText = "管件1材料";
        private static readonly string CB13_Pcom1Quantity = "管件1数量";
        private static readonly string CB14_Pcom1Standard = "管件1标准";
        private static readonly string CB15_Pcom2STypeAndSpec = "管件2名称及规格";
        private static readonly string CB16_Pcom2MText = "管件2材料";
        private static readonly string CB17_Pcom2Quantity = "管件2数量";
        private static readonly string CB18_Pcom2Standard = "管件2标准";
        private static readonly string CB19_Remarks = "备注";
        #endregion

        #region Contrustor
        public SELNOLORPipeMaterialTable()
        { }
        #endregion

        #region Override

        #region Property
        public override string Name
        {
            // This text also prefixes both schema names and appears in the initialization error
            // message.
            get { return "HCD管段材料表"; }
        }

        #endregion

        #region Method
        protected override void InitializeSchema()
        {
            try
            {
                // Each schema's name is the table name plus a suffix, so the two schemas have
                // distinct names.
                m_schemaMain = Schema.CreateMutiSchema(this.Name + "__主要");
                m_schemaTag = Schema.CreateMutiSchema(this.Name + "__附件");

                this.Schemas.Add(m_schemaMain);
                this.Schemas.Add(m_schemaTag);


                System.Type t = this.GetType();
                // Only static fields are requested, and FlattenHierarchy also brings in public and
                // protected static fields of base classes. Column order follows the order
                // reflection returns the fields, which the runtime does not promise to match
                // declaration order.
                System.Reflection.FieldInfo[] fis = t.GetFields(
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.Static |
                    System.Reflection.BindingFlags.FlattenHierarchy);
                foreach (System.Reflection.FieldInfo fi in fis)
                {
                    // Non-string fields are skipped; GetValue ignores the instance argument for
                    // static fields.
                    if (fi.FieldType == typeof(string))
                    {
                        string field = fi.GetValue(this) as string;
                        // String fields with any other prefix are read but added to neither
                        // schema.
                        if (fi.Name.StartsWith("CA"))
                        {
                            m_schemaMain.AddColumn(field);
                        }
                        else if (fi.Name.StartsWith("CB"))
                        {
                            m_schemaTag.AddColumn(field);
                        }
                    }
                }

            }
            catch (Exception)
            {
                // On failure only an error is reported; schemas already added stay in Schemas, and
                // any columns not yet added are missing.
                ErrorManager.Error("初始化表格'" + this.Name + "'的架构失败！'");
            }
        }

        private Schema SchemaMain
        {
            get { return m_schemaMain; }
        }

        private Schema SchemaTag
        {
            get { return m_schemaTag; }
        }

        /// <summary>
        /// Returns one workbook with a sheet per 14-row page, or null if no template could be
        /// parsed or an exception occurred before the first page.
        /// </summary>
        protected override Excel.Workbook CreateTable(List<BasalItem> items, string strTableTempletePath)
        {
            Excel.Workbook wbk = null;
            try
            {
                // CreateSchemaRecord pads the main and attachment lists to equal length for every
                // pipe, so both caches end up the same size; the numbering loop indexes
                // tagrecordCache with recordCache's count and depends on this.
                CreateRecord(items);

                List<Record> recordCache = new List<Record>();
                List<Record> tagrecordCache = new List<Record>();
                // The Record objects are copied out here because each page clears the schemas and
                // re-adds only that page's records from these caches.
                recordCache.AddRange(this.SchemaMain.Records);
                tagrecordCache.AddRange(this.SchemaTag.Records);

                for (int index = 0; index < recordCache.Count; index++)
                {
                    // Numbering is 1-based and runs on across all pipes, so a main row and the
                    // attachment row at the same position share a number.
                    recordCache[index][CA00_Index] = index + 1;
                    tagrecordCache[index][CB01_Index] = index + 1;
                }

                // For example, 30 records give TableCount 2, and the inclusive loop makes 3 pages,
                // the last with 2 real and 12 blank rows. Exactly 28 records also give 3 pages,
                // the third all blank, and 0 records give one blank page.
                int TableCount = recordCache.Count / 14;
                for (int k = 0; k <= TableCount; k++)
                {
                    // Clearing first means each schema holds only the current page's 14 rows when
                    // it is exported.
                    this.SchemaTag.ClearRecord();
                    this.SchemaMain.ClearRecord();

                    int t = k * 14;
                    int dt = t + 14;
                    // Past the real records, blank records are appended to both caches so the last
                    // page always has exactly 14 rows in each schema.
                    for (int q = t; q < dt; q++)
                    {
                        if (recordCache.Count <= q)
                        {
                            recordCache.Add(this.SchemaMain.CreateBlankRecord());
                            tagrecordCache.Add(this.SchemaTag.CreateBlankRecord());
                        }
                        recordCache[q].AddToSchema();
                        tagrecordCache[q].AddToSchema();
                    }

                    // The template is parsed again for every page, so each page fills its own
                    // fresh workbook.
                    Excel.Workbook wt = Excel.ExcelXmlDocument.PraseExcel(strTableTempletePath);

                    if (wt != null)
                    {
                        wt.PretreatmentMapping();

                        XmlDocument xmldoc = new XmlDocument();
                        // The main data is imported first and the attachment data second, into the
                        // same template copy.
                        XmlElement xmlelem = this.SchemaMain.ToXmlElement(xmldoc, MSpec);
                        xmldoc.AppendChild(xmlelem);
                        wt.ImportData(xmldoc.DocumentElement);

                        XmlDocument xmldocTag = new XmlDocument();
                        XmlElement xmlelemTag = this.SchemaTag.ToXmlElement(xmldocTag, MSpec);
                        xmldocTag.AppendChild(xmlelemTag);
                        wt.ImportData(xmldocTag.DocumentElement);

                        // Hidden-row removal runs only after both imports.
                        wt.RemoveHideRows();
                    }

                    // The first page that parses becomes the result workbook; later pages add only
                    // their first worksheet to it. A page whose template fails to parse is
                    // skipped.
                    if (wbk == null)
                    {
                        wbk = wt;
                    }
                    else
                    {
                        // 追加表
                        wbk.Worksheets.Add(wt.Worksheets[0]);
                    }
                }

                if (wbk != null)
                {
                    // Sheets are renamed after all pages are appended, numbered from 1 in sheet
                    // order.
                    for (int k = 0; k < wbk.Worksheets.Count; k++)
                    {
                        wbk.Worksheets[k].Name = "管段材料表" + (k + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and whatever workbook was built so far, possibly null, is
                // returned.
                ErrorManager.Error(ex);
            }
            return wbk;
        }

        /// <summary>
        /// Fills both schemas from scratch. Items are bucketed per pipe, duplicates within a pipe
        /// are merged, and each pipe then becomes one block of rows.
        /// </summary>
        protected override void CreateRecord(List<BasalItem> basalItems)
        {
            // 管道 》 管道部件 》 管道部件—属性与规格
            PipeContiner pipeContiner = new PipeContiner();
            // Items with no owning pipe are silently dropped inside PipeContiner.Add.
            foreach (BasalItem item in basalItems)
            {
                pipeContiner.Add(item);
            }

            // Clearing here means repeated calls do not pile up rows from earlier runs.
            this.SchemaTag.ClearRecord();
            this.SchemaMain.ClearRecord();

            // Pipe blocks appear in the order the dictionary enumerates its pipes.
            foreach (KeyValuePair<PipeLine, SpecContiner> k_v in pipeContiner.Data)
            {
                CreateSchemaRecord(k_v.Key, k_v.Value);
            }
        }

        /// <summary>
        /// Each category gets its own column group, so main row i holds the i-th tube, valve,
        /// flange and gasket side by side. The pipe's block height is the longest category list
        /// after padding.
        /// </summary>
        private void CreateSchemaRecord(PipeLine pipe, SpecContiner specContiner)
        {
            List<ItemBase> items_Tube = new List<ItemBase>();
            List<ItemBase> items_Valv = new List<ItemBase>();
            List<ItemBase> items_Flan = new List<ItemBase>();
            List<ItemBase> items_Gask = new List<ItemBase>();
            List<ItemBase> items_Bolt = new List<ItemBase>();
            List<ItemBase> items_Pcom = new List<ItemBase>();
            // The NutItem key exists so the lookup below succeeds for nut items; the nut columns
            // are filled from bolt items further down.
            Dictionary<Type, List<ItemBase>> groupItems = new Dictionary<Type, List<ItemBase>>(8);
            groupItems.Add(typeof(TubeItem), items_Tube);
            groupItems.Add(typeof(ValvItem), items_Valv);
            groupItems.Add(typeof(FlanItem), items_Flan);
            groupItems.Add(typeof(GaskItem), items_Gask);
            groupItems.Add(typeof(BoltItem), items_Bolt);
            groupItems.Add(typeof(PcomItem), items_Pcom);
            groupItems.Add(typeof(NutItem), new List<ItemBase>());

            // 整理
            foreach (ItemBase item in specContiner.Data.Values)
            {
                // The runtime type must be one of the seven keys added above, or the lookup throws.
                groupItems[item.GetType()].Add(item);
            }

            // Rows are built in local lists and added to the schemas only at the end of this
            // method.
            List<Record> records_Main = new List<Record>();
            List<Record> records_Tag = new List<Record>();

            // tube
            for (int i = 0; i < items_Tube.Count; i++)
            {
                ItemBase item = items_Tube[i];
                // GetRecord grows the list with blank rows as needed. For example, 3 tubes and 1
                // valve give 3 main rows, with the valve in row 0 beside the first tube.
                Record rd = this.GetRecord(i, records_Main, true);
                rd[CA03_TubeSTypeAndSpec] = item.STypeAndSpec;
                rd[CA04_TubeMText] = item.MText;
                // Tube quantity is divided by 1000, so a summed quantity of 2500 is shown as 2.5.
                rd[CA05_TubeQuantity] = item.Quantity / 1000;
                rd[CA06_TubeStandard] = item.Standard;
                rd[CA07_TubeCategory] = item.Category;
            }

            // valv
            for (int i = 0; i < items_Valv.Count; i++)
            {
                ItemBase item = items_Valv[i];
                Record rd = this.GetRecord(i, records_Main, true);
                rd[CA08_ValvNameAndSpec] = item.STypeAndSpec;
                // The valve model column is filled from the item's Standard text.
                rd[CA09_ValvCategory] = item.Standard;
                rd[CA10_ValvQuantity] = item.Quantity;
            }

            // flan
            for (int i = 0; i < items_Flan.Count; i++)
            {
                ItemBase item = items_Flan[i];
                Record rd = this.GetRecord(i, records_Main, true);
                rd[CA11_FlanModelAndSpec] = item.STypeAndSpec;
                rd[CA12_FlanMText] = item.MText;
                rd[CA13_FlanQuantity] = item.Quantity;
                rd[CA14_FlanStandard] = item.Standard;
            }

            // gask
            for (int i = 0; i < items_Gask.Count; i++)
            {
                ItemBase item = items_Gask[i];
                Record rd = this.GetRecord(i, records_Main, true);
                rd[CA15_GaskNameAndSpec] = item.STypeAndSpec;
                // Thickness comes from GaskItem.CreateThiness.
                rd[CA16_GaskThiness] = item.Thikness;
                // Gasket quantity is written as text rounded to one decimal place by RoundDouble.
                rd[CA17_GaskQuantity] = RoundDouble(item.Quantity, 1).ToString();
                rd[CA18_GaskStandard] = item.Standard;
            }

            // bolt
            for (int i = 0; i < items_Bolt.Count; i++)
            {
                ItemBase item = items_Bolt[i];
                Record rd = this.GetRecord(i, records_Tag, false);
                rd[CB03_BoltSpec] = item.STypeAndSpec;
                rd[CB04_BoltMText] = item.MText;
                rd[CB05_BoltQuantity] = item.Quantity;
                rd[CB06_BoltStandard] = item.Standard;
                // The nut columns come from the same bolt item. The nut spec is the raw Spec,
                // while the bolt column shows Spec x Length; material and standard are copied
                // unchanged.
                rd[CB07_NutSpec] = item.BoltSpec;
                rd[CB08_NutMText] = item.MText;
                // STUD bolts get one nut per bolt, and any other bolt type gets two; for example,
                // 8 non-STUD bolts give 16 nuts.
                rd[CB09_NutQuantity] = item.BoltSType == "STUD" ? item.Quantity : 2 * item.Quantity;
                rd[CB10_NutStandard] = item.Standard;
            }

            // pcom
            for (int i = 0; i < items_Pcom.Count; i += 2)
            {
                ItemBase item;
                // Fittings fill two slots per row, so items 0 and 1 share row 0 and items 2 and 3
                // share row 1. With 5 fittings, row 2 has only its first slot filled.
                Record rd = this.GetRecord(i / 2, records_Tag, false);
                item = items_Pcom[i];
                rd[CB11_Pcom1STypeAndSpec] = item.STypeAndSpec;
                rd[CB12_Pcom1MText] = item.MText;
                rd[CB13_Pcom1Quantity] = item.Quantity;
                rd[CB14_Pcom1Standard] = item.Standard;

                // This guard leaves the second slot blank when the count is odd.
                if (i + 1 < items_Pcom.Count)
                {
                    item = items_Pcom[i + 1];
                    rd[CB15_Pcom2STypeAndSpec] = item.STypeAndSpec;
                    rd[CB16_Pcom2MText] = item.MText;
                    rd[CB17_Pcom2Quantity] = item.Quantity;
                    rd[CB18_Pcom2Standard] = item.Standard;
                }
            }


            // This guarantees that index 0 exists for the pipe identifiers even when the pipe has
            // no main-schema items.
            if (records_Main.Count == 0)
            {
                records_Main.Add(this.SchemaMain.CreateBlankRecord());
            }
            // Equalizing the lengths keeps main and attachment rows aligned one-to-one, which
            // CreateTable's numbering and paging rely on.
            while (records_Main.Count < records_Tag.Count)
            {
                records_Main.Add(this.SchemaMain.CreateBlankRecord());
            }
            while (records_Tag.Count < records_Main.Count)
            {
                records_Tag.Add(this.SchemaTag.CreateBlankRecord());
            }

            // The pipe-name text goes into the CA01 column and the catalogue spec name from
            // GetPipeNumber into the CA02 column; the attachment side gets only the pipe-name
            // text.
            string strPipeSpecName = GetPipeSpecName(pipe);
            string strPipeNumber = GetPipeNumber(pipe);

            // Only the first row of each pipe block carries the identifiers, and the rows below
            // leave them blank.
            records_Main[0][CA01_PipeName] = strPipeSpecName;
            records_Main[0][CA02_PipeSpecName] = strPipeNumber;

            records_Tag[0][CB02_PipeName] = strPipeSpecName;

            // Merging the lists only lets one loop add every record; each record was created by
            // its own schema's CreateBlankRecord.
            records_Main.AddRange(records_Tag);

            foreach (Record rd in records_Main)
            {
                rd.AddToSchema();
            }
        }

        /// <summary>
        /// Returns the row at nRequestIndex, first appending blank rows from the chosen schema
        /// until that index exists; earlier rows are never replaced.
        /// </summary>
        private Record GetRecord(int nRequestIndex, List<Record> records, bool bMainSchema)
        {
            while (records.Count <= nRequestIndex)
            {
                if (bMainSchema)
                {
                    records.Add(this.SchemaMain.CreateBlankRecord());
                }
                else
                {
                    records.Add(this.SchemaTag.CreateBlankRecord());
                }
            }
            return records[nRequestIndex];
        }

        /// <summary>
        /// Returns the pipe name without its first character, or an empty string when the pipe is
        /// null or its name is null or empty; for example, "XAB" gives "AB".
        /// </summary>
        private string GetPipeSpecName(PipeLine pipe)
        {
            string text = string.Empty;
            if (pipe != null)
            {
                if (!string.IsNullOrEmpty(pipe.Name))
                {
                    if (pipe.Name.Length > 0)
                    {
                        text = pipe.Name.Substring(1);
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Opens the catalogue module by going up the pipe accessor's owner chain, fetches the node
        /// for the pipe's Pspec id, and returns that node's name without its first character. It
        /// returns an empty string when the id is null or the node is missing, and also, after
        /// logging, when any step throws.
        /// </summary>
        private string GetPipeNumber(PipeLine pipe)
        {
            string text = string.Empty;
            if (pipe != null)
            {
                if (!ObjectId.IsNull(pipe.Pspec))
                {
                    try
                    {
                        ObjectId idc = pipe.Pspec;
                        FrameWork.Module md = pipe.Accessor.Owner.Owner.OpenModule(FrameWork.Module.CataModule);
                        FrameWork.NodeObject obj = md.Accessor.Get(idc);
                        if (obj != null)
                        {
                            if (!string.IsNullOrEmpty(obj.Name))
                            {
                                if (obj.Name.Length > 0)
                                {
                                    text = obj.Name.Substring(1);
                                }
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        ErrorManager.Error(ex);
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Buckets items by runtime type, creating each type's list the first time that type is
        /// seen; within a list, items keep their input order.
        /// </summary>
        private Dictionary<Type, List<ItemBase>> GroupItemBase(IEnumerable<ItemBase> items)
        {
            Dictionary<Type, List<ItemBase>> groupItems = new Dictionary<Type, List<ItemBase>>(32);
            List<ItemBase> OutItems = null;
            foreach (ItemBase item in items)
            {
                OutItems = null;
                Type t = item.GetType();
                groupItems.TryGetValue(t, out OutItems);
                if (OutItems == null)
                {
                    OutItems = new List<ItemBase>();
                    groupItems.Add(t, OutItems);
                }
                OutItems.Add(item);
            }
            return groupItems;
        }
        #endregion

        #endregion

        #region Inner
        /// <summary>
        /// A flat value holder for one report line. The subclass is chosen from GType, and
        /// subclasses change only the spec text, category or thickness through the virtual hooks.
        /// </summary>
        abstract class ItemBase
        {
            public string GType = string.Empty;
            public string BoltSpec = string.Empty;
            public string BoltSType = string.Empty;

            public string STypeAndSpec = string.Empty;
            public string MText = string.Empty;
            public string Standard = string.Empty;
            public string Category = string.Empty;      // Spco-sdte-ttext
            public double Thikness = -1d;               // only for gask
            public double Quantity = 0d;

            /// <summary>
            /// Returns null for a null or empty GType, and callers skip such items.
            /// </summary>
            public static ItemBase Create(BasalItem item)
            {
                ItemBase baseItem = CreateItem(item.GType);
                if (baseItem != null)
                {
                    baseItem.CreateFrom(item);
                }
                return baseItem;
            }

            private static ItemBase CreateItem(string strGType)
            {
                // Matching is exact and case-sensitive. TUBE and FTUB both become tubes, and any
                // other non-empty code becomes a PcomItem.
                switch (strGType)
                {
                    case "TUBE":
                    case "FTUB":
                        return new TubeItem();       // 管子
                    case "VALV":
                        return new ValvItem();       // 阀门
                    case "FLAN":
                        return new FlanItem();       // 法兰
                    case "GASK":
                        return new GaskItem();       // 垫片
                    case "BOLT":
                        return new BoltItem();       // 螺栓
                    case "NUT":
                        return new NutItem();        // 螺母
                    case "":
                    case null:
                        return null;
                    default:
                        return new PcomItem();       // 管件/其它
                }
            }
                
            /// <summary>
            /// The virtual hooks run first, followed by plain copies; only the first material text
            /// is kept, and MText stays empty when there is none.
            /// </summary>
            private void CreateFrom(BasalItem item)
            {
                // crate base
                if (item != null)
                {
                    this.GType = item.GType;
                    this.Thikness = CreateThiness(item);
                    this.Category = CreateCategory(item);

                    this.STypeAndSpec = CreateSTypeAndSpec(item);

                    if (item.MTexts != null)
                    {
                        if (item.MTexts.Length > 0)
                        {
                            this.MText = item.MTexts[0];
                        }
                    }
                    this.Standard = item.Standard;
                    this.Quantity = item.Quantity;
                    // Spec and SType are copied for every type, but only the bolt rows read them.
                    this.BoltSpec = item.Spec;
                    this.BoltSType = item.SType;
                }
            }

            /// <summary>
            /// The protected constructor means instances come only from subclasses, in practice
            /// through Create.
            /// </summary>
            protected ItemBase()
            { }

            /// <summary>
            /// Virtual Func
            /// Name and Spec
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            protected virtual string CreateSTypeAndSpec(BasalItem item)
            {
                // By default the spec column shows the item's raw Spec.
                return item.Spec;
            }

            /// <summary>
            /// Virtual Func
            /// Spco-sdte-ttext
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            protected virtual string CreateCategory(BasalItem item)
            {
                // Returns an empty string when TheSpco is not a Spco.
                string category = string.Empty;
                Spco spco = item.TheSpco as Spco;
                if (spco != null)
                {
                    category = spco.GetSdteTtext();
                }
                return category;
            }

            /// <summary>
            /// Virtual Func
            /// Only For Gask
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            protected virtual double CreateThiness(BasalItem item)
            {
                // -1 marks a non-gasket item, which has no thickness.
                return -1d;
            }
        }

        #region Cata
        class TubeItem : ItemBase    // 管子
        {
        }

        class ValvItem : ItemBase    // 阀门
        {
        }

        class FlanItem : ItemBase    // 法兰
        {}

        class GaskItem : ItemBase    // 垫片
        {
            /// <summary>
            /// The gasket thickness is the distance between the component's arrive and leave
            /// points; for example, points 3 apart give 3. It returns 0 when the item has no
            /// PipeComponent.
            /// </summary>
            protected override double CreateThiness(BasalItem item)
            {
                Design.Pipe.PipeComponent pipeComp = item.PipeComponent as Design.Pipe.PipeComponent;
                if (pipeComp != null)
                {
                    GmPPoint ap = pipeComp.GetArrivePoint();
                    GmPPoint lp = pipeComp.GetLeavePoint();
                    return (ap.Axis.Location.DistanceTo(lp.Axis.Location));
                }
                return 0d;
            }
        }

        class BoltItem : ItemBase    // 螺栓
        {
            /// <summary>
            /// The bolt spec is Spec and Length joined with "x"; for example, Spec "M16" and Length
            /// 90 give "M16x90".
            /// </summary>
            protected override string CreateSTypeAndSpec(BasalItem item)
            {
                return string.Format("{0}x{1}", item.Spec, item.Length);
            }
        }

        class NutItem : ItemBase    // 螺母
        {
            /// <summary>
            /// Nuts show the raw Spec, the same as the base behaviour.
            /// </summary>
            protected override string CreateSTypeAndSpec(BasalItem item)
            {
                return item.Spec;
            }
        }

        class PcomItem : ItemBase    // 管件/其它
        {}
        #endregion

        // 分规格
        class SpecContiner
        {
            /// <summary>
            /// The key is the spec text plus the catalogue component Id when there is one; the item
            /// type is not part of it.
            /// </summary>
            Dictionary<string, ItemBase> m_dicSpecToItem = new Dictionary<string, ItemBase>();

            /// <summary>
            /// A duplicate key adds its quantity to the first stored item and keeps that item's
            /// other fields. For example, two matching items with quantities 4 and 6 merge into one
            /// with 10, and items whose GType gives no ItemBase are ignored.
            /// </summary>
            public void Add(BasalItem item)
            {
                ItemBase i = ItemBase.Create(item);
                if (i != null)
                {
                    string key = this.Key(i);
                    if (item.TheSpco != null)
                    {
                        key += item.TheSpco.Id;
                    }
                    if (m_dicSpecToItem.ContainsKey(key))
                    {
                        var v = i.Quantity;
                        i = m_dicSpecToItem[key];
                        i.Quantity += v;
                    }
                    else
                    {
                        m_dicSpecToItem.Add(key, i);
                    }
                }
            }

            public Dictionary<string, ItemBase> Data
            {
                get { return m_dicSpecToItem; }
            }

            /// <summary>
            /// 标识键,不同的类型和规格为不同的项
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            private string Key(ItemBase item)
            {
                return item.STypeAndSpec ?? string.Empty;
            }
        }

        // 分管段
        class PipeContiner
        {
            /// <summary>
            /// Keyed by the pipe object, so all items of one pipe share one SpecContiner.
            /// </summary>
            Dictionary<PipeLine, SpecContiner> m_dicPipeData = new Dictionary<PipeLine, SpecContiner>();

            public void Add(BasalItem item)
            {
                // Items whose branch is null, or whose branch owner is not a PipeLine, are left
                // out of the report.
                if (item.OwnerBranch != null)
                {
                    if (item.OwnerBranch.Owner is PipeLine)
                    {
                        PipeLine pipe = item.OwnerBranch.Owner as PipeLine;
                        SpecContiner pipeBoms = null;
                        this.m_dicPipeData.TryGetValue(pipe, out pipeBoms);

                        if (pipeBoms == null)
                        {
                            pipeBoms = new SpecContiner();
                            m_dicPipeData.Add(pipe, pipeBoms);
                        }

                        pipeBoms.Add(item);
                    }
                }
            }

            public Dictionary<PipeLine, SpecContiner> Data
            {
                get { return m_dicPipeData; }
            }
        }
        #endregion
    }
}
