/*
 * Builds the valve request table. The base class uses InitializeSchema to declare eleven columns
 * and passes the item list to CreateRecord. CreateRecord groups items by general type and keeps
 * only the "VALV" group. It then merges valves that share a CreateKey value by summing their
 * quantities into the first valve of each key, and writes one numbered row per merged valve. The
 * position number and remark columns are declared, but nothing here assigns them a value.
 */
using System;
using System.Collections.Generic;

using Pelretec.Draft.Report;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Design.Pipe;

namespace Pelretec.ZennoDex.TORLALIA
{
    /// <summary>
    /// 阀门提资单
    /// </summary>
    public sealed class TZValvTable : SingleMutiSchemaTableService
    {
        #region 表格ＩＤ
        private static readonly string C0_Index = "序号";
        private static readonly string C1_IndexOfPos = "位号";
        private static readonly string C2_Name = "名称";
        private static readonly string C3_Spec = "规格";
        private static readonly string C4_SpecOfPress = "压力等级";
        private static readonly string C5_Medium = "介质";
        private static readonly string C6_Material = "材质";
        private static readonly string C7_Quantity = "数量";
        private static readonly string C8_BlastCast = "是否防爆";
        private static readonly string C9_ConnectionType = "连接形式";
        private static readonly string C10_Remark = "备注";
        #endregion

        public override string Name
        {
            get { return "阀门提资单"; }
        }

        protected override void InitializeSchema()
        {
            // CreateRecord writes cells by these same column ids, so renaming a column id means
            // the schema and the record writes change together.
            Schema = Schema.CreateMutiSchema(Name);
            Schema.AddColumn(new Column(C0_Index));
            Schema.AddColumn(new Column(C1_IndexOfPos));
            Schema.AddColumn(new Column(C2_Name));
            Schema.AddColumn(new Column(C3_Spec));
            Schema.AddColumn(new Column(C4_SpecOfPress));
            Schema.AddColumn(new Column(C5_Medium));
            Schema.AddColumn(new Column(C6_Material));
            Schema.AddColumn(new Column(C7_Quantity));
            Schema.AddColumn(new Column(C8_BlastCast));
            Schema.AddColumn(new Column(C9_ConnectionType));
            Schema.AddColumn(new Column(C10_Remark));
        }

        protected override void CreateRecord(List<BasalItem> basalItems)
        {
            // Null or empty input adds no rows.
            if (basalItems == null || basalItems.Count == 0)
            {
                return;
            }

            Dictionary<string, List<BasalItem>> dicGTypeToItems = BasalItemFactory.GroupByGType(basalItems);

            // 提取所有的阀
            List<BasalItem> items = null; 
            
            dicGTypeToItems.TryGetValue("VALV", out items);

            // TryGetValue leaves items null when no item has the "VALV" type, so such input also
            // adds no rows.
            if(items == null)
            {
                return;
            }

            // 提取所有同规格的阀
            Dictionary<string, BasalItem> dicItems = new Dictionary<string, BasalItem>();

            foreach (BasalItem item in items)
            {
                // For example, material "CS", Bore 50, SType "GATE" and rating 1.6 give the key
                // "CS.DN50.GATE.1.6".
                string strKey = CreateKey(item);
                BasalItem itemTemp = null;

                dicItems.TryGetValue(strKey, out itemTemp);

                if (itemTemp == null)
                {
                    // The original item is stored, so added quantities change the caller's first
                    // valve of each group.
                    itemTemp = item;
                    dicItems.Add(strKey, itemTemp);
                }
                else
                {
                    itemTemp.Quantity += item.Quantity;
                }
            }

            // 创建报表记录
            int nIndex = 0;

            // Rows follow dictionary enumeration order, and the index counts merged groups, so
            // five valves in two groups give rows 1 and 2.
            foreach (KeyValuePair<string, BasalItem> bom in dicItems)
            {
                nIndex++;

                Record record = CreateBlankRecord();

                record[C0_Index] = nIndex.ToString();
                record[C2_Name] = ClassRelationManager.Instance.GetNameBySType(bom.Value.SType, "VALV");
                // The spec reads the first entry of Bores, while the merge key uses Bore, so two
                // valves in one group could hold different Bores values and only the first valve's
                // value is shown.
                record[C3_Spec] = string.Format("DN{0}", bom.Value.Bores[0]);
                // Rating is padded to width three with at most one decimal, e.g. 1.6 gives
                // "1.6MPa" and 4 gives "  4MPa"; zero leaves the cell empty.
                record[C4_SpecOfPress] = bom.Value.Rating == 0 ? string.Empty : string.Format("{0,3:0.#}MPa", bom.Value.Rating);

                // The medium is the owning branch's Duty, and an owner that is not a Branch leaves
                // the cell empty.
                Branch b = bom.Value.OwnerBranch as Branch;
                record[C5_Medium] = b != null ? b.Duty : string.Empty;

                record[C6_Material] = bom.Value.MTexts[0];
                record[C7_Quantity] = bom.Value.Quantity.ToString();
                // Every valve is written as not explosion-proof; no item data is read for this
                // column.
                record[C8_BlastCast] = "否" ;

                string strConnectionType = bom.Value.ConnectionType;

                // A blank connection type falls back to the component's arrive point.
                if(strConnectionType == null || strConnectionType.Trim() == string.Empty)
                {
                    PipeComponent pc = bom.Value.PipeComponent as PipeComponent;

                    if(pc != null)
                    {
                        Pelretec.Graphics.GeometricModel.GmPPoint gmPoint = pc.GetArrivePoint();

                        strConnectionType = gmPoint.ConnectionType;
                    }
                }

                // When the item has no usable connection type and no PipeComponent, the cell
                // receives the original null or blank value unchanged.
                record[C9_ConnectionType] = strConnectionType ;
                
                AddRecord(record);
            }
        }

        private string CreateKey(BasalItem item)
        {
            if (item == null)
            {
                return string.Empty;
            }

            string strMaterial = item.MTexts[0];

            // Valves merge on material, Bore, subtype and rating, so each row shows the name
            // and rating shared by all valves in it.
            return string.Format("{1}.DN{0}.{2}.{3}", item.Bore, strMaterial, item.SType, item.Rating);
        }

    }
}
