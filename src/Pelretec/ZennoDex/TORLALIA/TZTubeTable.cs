/*
 * Builds the 管道提资单 report of straight tube. CreateRecord takes only the TUBE group and merges
 * tubes that share a key of GetSpec text plus first material text by summing Quantity. It then
 * writes one numbered record per key. GetSpec derives the Φ diameter-x-thickness text from the
 * item's Spco, so it drives both the merge and the 管道规格 column.
 */
using System.Collections.Generic;

using Pelretec.Draft.Report;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Design.Pipe;

namespace Pelretec.ZennoDex.TORLALIA
{
    /// <summary>
    /// 管道提资单
    /// </summary>
    public sealed class TZTubeTable : SingleMutiSchemaTableService
    {
        #region 表格ＩＤ
        private static readonly string C0_Index = "序号";
        private static readonly string C1_PipeName = "管道名称";
        private static readonly string C2_PipeSpec = "管道规格";
        private static readonly string C3_Material = "材料";
        private static readonly string C4_Length = "长度";
        private static readonly string C5_Standard = "标准";
        private static readonly string C6_Remark = "备注";
        private static readonly string C7_Bore = "公称直径";
        private static readonly string C8_Ratting = "公称压力";
        #endregion

        public override string Name
        {
            get { return "管道提资单"; }
        }

        /// <summary>
        /// Column names are also the keys that CreateRecord uses to set each cell.
        /// </summary>
        protected override void InitializeSchema()
        {
            Schema = Schema.CreateMutiSchema(Name);
            Schema.AddColumn(new Column(C0_Index));
            Schema.AddColumn(new Column(C1_PipeName));
            Schema.AddColumn(new Column(C2_PipeSpec));
            Schema.AddColumn(new Column(C3_Material));
            Schema.AddColumn(new Column(C4_Length));
            Schema.AddColumn(new Column(C5_Standard));
            Schema.AddColumn(new Column(C6_Remark));
            Schema.AddColumn(new Column(C7_Bore));
            Schema.AddColumn(new Column(C8_Ratting));
        }


        protected override void CreateRecord(List<BasalItem> basalItems)
        {
            if (basalItems == null || basalItems.Count == 0)
            {
                return;
            }

            Dictionary<string, List<BasalItem>> dicGTypeToItems = BasalItemFactory.GroupByGType(basalItems);

            // 提取所有的管件
            List<BasalItem> tubes = null;

            dicGTypeToItems.TryGetValue("TUBE", out tubes);

            // Without a TUBE group, the table gets no records.
            if(tubes == null)
            {
                return;
            }

            // 提取同规格的管件
            Dictionary<string, BasalItem> dicTubes = new Dictionary<string, BasalItem>();

            foreach (BasalItem tube in tubes)
            {
                string strKey = CreateKey(tube);
                BasalItem itemTemp = null;

                dicTubes.TryGetValue(strKey, out itemTemp);

                if (itemTemp == null)
                {
                    // The first tube of a key is stored as tube.Clone(), and later tubes add their
                    // Quantity to that stored object.
                    itemTemp = tube.Clone();
                    dicTubes.Add(strKey, itemTemp);
                }
                else
                {
                    itemTemp.Quantity += tube.Quantity;
                }
            }

            // 生成报表记录
            int nIndex = 0;

            foreach (KeyValuePair<string, BasalItem> ft in dicTubes)
            {
                nIndex++;

                Record record = CreateBlankRecord();

                // The index is stored as an int here. Length is Quantity divided by 1000 and
                // passed to RoundDouble with one place, so 12345 gives 12.345 before rounding.
                record[C0_Index] = nIndex;
                record[C1_PipeName] = ClassRelationManager.Instance.GetNameByType(ft.Value.GType);
                record[C2_PipeSpec] = GetSpec(ft.Value);
                record[C3_Material] = ft.Value.MTexts[0];
                record[C4_Length] = TableService.RoundDouble(ft.Value.Quantity / 1000d, 1);
                record[C5_Standard] = ft.Value.Standard;
                // Nominal bore shows only the first bore of the merged entry, as in DN100. A
                // rating of 1.6 shows 1.6MPa, and a zero or negative rating falls back to 1.0MPa.
                record[C7_Bore] = string.Format("DN{0}", ft.Value.Bores[0]);
                record[C8_Ratting] = ft.Value.Rating > 0 ? ft.Value.Rating + "MPa" : "1.0MPa";

                record.AddToSchema();
            }
        }

        private string CreateKey(BasalItem item)
        {
            string strSpec = GetSpec(item);
            // Spec and material text are joined directly, as in Φ219x6 followed by the material.
            string strM = item.MTexts[0];

            return strSpec + strM;
        }

        private string GetSpec(BasalItem item)
        {
            if(item == null || item.TheSpco == null)
            {
                return string.Empty;
            }

            Spco sc = item.TheSpco as Spco;

            double dThickness = 0;
            if(sc.PropconComponentData != null
                && sc.PropconComponentData.SdthicknessArray != null
                && sc.PropconComponentData.SdthicknessArray.Count > 0 )
            {
                // Thickness is the first SdthicknessArray value and diameter is the second
                // catalogue Param. Either one stays 0 when its data is missing.
                dThickness = (double)sc.PropconComponentData.SdthicknessArray[0];
            }

            double dDiameter = 0;
            if(sc.CatalogueComponent != null 
                && sc.CatalogueComponent.Param != null 
                && sc.CatalogueComponent.Param.Count > 1)
            {
                dDiameter = (double)sc.CatalogueComponent.Param[1];
            }

            // A diameter of 219 and a thickness of 6 give Φ219x6. A zero thickness leaves nothing
            // after the x, as in Φ219x.
            return string.Format("Φ{0}x{1}", dDiameter, dThickness != 0 ? dThickness.ToString() : string.Empty);
        }
    }
}
