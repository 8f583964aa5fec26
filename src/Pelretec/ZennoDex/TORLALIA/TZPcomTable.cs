/*
 * Builds the 管件提资单 fitting report as an eight-column table. CreateRecord keeps only items whose
 * GType is ELBO, REDU, TEE, FLAN or CAP. It merges items that share a key of SType, spec text and
 * first material text by summing Quantity, then writes one numbered record per key. CreateSpec
 * formats the bore sizes and is used both for the key and for the 规格 column, so merging follows
 * the displayed spec.
 */
using System.Collections.Generic;

using Pelretec.Draft.Report;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.ZennoDex.TORLALIA
{
    /// <summary>
    /// 管件提资单
    /// </summary>
    public sealed class TZPcomTable : SingleMutiSchemaTableService
    {
        #region 表格ＩＤ
        private static readonly string C0_Index = "序号";
        private static readonly string C1_Name = "名称";
        private static readonly string C2_Spec = "规格";
        private static readonly string C3_Rxd = "RxD";
        private static readonly string C4_Material = "材料";
        private static readonly string C5_Quantity = "数量";
        private static readonly string C6_Standard = "标准";
        private static readonly string C7_Remark = "备注";
        #endregion

        public override string Name
        {
            get { return "管件提资单"; }
        }

        /// <summary>
        /// The order here sets the column order of the table, and the same names are the keys
        /// CreateRecord uses to fill each cell.
        /// </summary>
        protected override void InitializeSchema()
        {
            Schema = Schema.CreateMutiSchema(Name);
            Schema.AddColumn(new Column(C0_Index));
            Schema.AddColumn(new Column(C1_Name));
            Schema.AddColumn(new Column(C2_Spec));
            Schema.AddColumn(new Column(C3_Rxd));
            Schema.AddColumn(new Column(C4_Material));
            Schema.AddColumn(new Column(C5_Quantity));
            Schema.AddColumn(new Column(C6_Standard));
            Schema.AddColumn(new Column(C7_Remark));
        }

        protected override void CreateRecord(List<BasalItem> basalItems)
        {
            // 判断有效性
            if (basalItems == null || basalItems.Count == 0)
            {
                // Null or empty input adds no records.
                return;
            }
            // 分类
            Dictionary<string, List<BasalItem>> dicGTypeToItems = BasalItemFactory.GroupByGType(basalItems);

            // 仅提取：弯，三通，异径，法兰，封头
            List<BasalItem> pipeComponents = new List<BasalItem>();
            // Types are gathered in this order, with elbows first. AddPipeComponentByGType skips
            // any type missing from the grouping.
            AddPipeComponentByGType("ELBO", pipeComponents, dicGTypeToItems);
            AddPipeComponentByGType("REDU", pipeComponents, dicGTypeToItems);
            AddPipeComponentByGType("TEE", pipeComponents, dicGTypeToItems);
            AddPipeComponentByGType("FLAN", pipeComponents, dicGTypeToItems);
            AddPipeComponentByGType("CAP", pipeComponents, dicGTypeToItems);
            
            // 提取其中相同的规格
            Dictionary<string, BasalItem> dicPipeComponents = new Dictionary<string, BasalItem>();
            foreach (BasalItem pipeComponent in pipeComponents)
            {
                BasalItem itemTemp = null;
                string strKey = CreateKey(pipeComponent);

                dicPipeComponents.TryGetValue(strKey, out itemTemp);

                // The first item for a key is stored itself, so later matches add their Quantity
                // onto that item. Two elbows with quantities 3 and 2 and the same key give one row
                // of 5.
                if (itemTemp == null)
                {
                    itemTemp = pipeComponent;
                    dicPipeComponents.Add(strKey, itemTemp);
                }
                else
                {
                    itemTemp.Quantity += pipeComponent.Quantity;
                }
            }

            // 生成报表记录
            int nIndex = 0;

            foreach (KeyValuePair<string, BasalItem> bom in dicPipeComponents)
            {
                // Rows are numbered from 1 in the order the dictionary is enumerated.
                nIndex++;

                Record record = CreateBlankRecord();

                record[C0_Index] = nIndex.ToString();

                // 名称
                string strType = ClassRelationManager.Instance.GetNameByType(bom.Value.GType) ;
                // Names come from the GType. 大小头 is shown as 变径, and elbows and tees get their
                // angle appended, so an angle of 90 gives 弯头90度.
                if (bom.Value.GType == "VALV")
                {
                    strType = ClassRelationManager.Instance.GetNameBySType(bom.Value.SType);
                }
                else if (strType == "大小头")
                {
                    strType = "变径";
                }
                else if (strType == "弯头" || strType == "三通")
                {
                    strType += bom.Value.Angle + "度";
                }
                
                record[C1_Name] = strType;

                // 尺寸
                record[C2_Spec] = CreateSpec(bom.Value);

                // RxD
                record[C3_Rxd] = CreateLD(bom.Value);

                // 材料
                record[C4_Material] = bom.Value.MTexts[0];

                // 数量
                record[C5_Quantity] = bom.Value.Quantity.ToString();

                // 标准
                record[C6_Standard] = bom.Value.Standard;

                AddRecord(record);
            }
        }

        private string CreateKey(BasalItem item)
        {
            if(item == null)
            {
                return string.Empty;
            }

            string strSpec = CreateSpec(item);
            string strMaterial = item.MTexts[0] ;

            // The parts are joined without separators, so SType S1 with spec DN100*DN80 and
            // material M gives S1DN100*DN80M.
            return string.Format("{0}{1}{2}", item.SType, strSpec, strMaterial);
        }

        private string CreateSpec(BasalItem item)
        {
            Spco spco = (item.TheSpco as Spco);
            string strResult = string.Empty;

            if (item != null && item.TheSpco != null && spco.CatalogueComponent != null)
            {
                double dThickness = 0;

                if (item.TubeThikness != null && item.TubeThikness.Length > 0)
                {
                    dThickness = item.TubeThikness[0];
                }

                List<double> list = spco.CatalogueComponent.GetBoreList();

                if (list != null && list.Count > 0)
                {
                    // One bore, or two equal bores, gives DN100. Two different bores give
                    // DN100*DN80, and three or more list only the first three.
                    if (list.Count == 1 || (list.Count == 2 && list[0] == list[1]))
                    {
                        strResult = string.Format("DN{0}", list[0]);
                    }
                    else if (list.Count == 2)
                    {
                        strResult = string.Format("DN{0}*DN{1}", list[0], list[1]);
                    }
                    else
                    {
                        strResult = string.Format("DN{0}*DN{1}*DN{2}", list[0], list[1], list[2]);
                    }

                    // 如果有壁厚
                    if(dThickness > 0)
                    {
                        strResult += "*" + dThickness;
                    }
                }
                else
                {
                    // A null or empty bore list is reported through ErrorManager and leaves the
                    // spec empty. Such items then share a key built from SType and material alone.
                    ErrorManager.Error("管件提资单：获取管件'" + spco.CatalogueComponent.Id + "'的管径列表失败！" );
                }
            }

            return strResult;
        }

        private string CreateLD(BasalItem item)
        {
            // Only elbows with a PipeComponent get the fixed text R=1.5D; every other item leaves
            // the RxD column empty.
            if (item != null && item.GType == "ELBO")
            {
                PipeComponent pc = item.PipeComponent as PipeComponent;

                if(pc != null)
                {
                    return "R=1.5D";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 按类型提取管件
        /// </summary>
        /// <param name="strGType"></param>
        /// <param name="items"></param>
        /// <param name="dicGTypeToItems"></param>
        private void AddPipeComponentByGType(
            string strGType, 
            List<BasalItem> items, 
            Dictionary<string, List<BasalItem>> dicGTypeToItems)
        {
            // A GType absent from the grouping adds nothing instead of throwing.
            if (dicGTypeToItems.ContainsKey(strGType))
            {
                items.AddRange(dicGTypeToItems[strGType]);
            }
        }
    }
}
