/*
 * Builds report base items from design nodes and sorts them into groups for tables. A caller sets
 * the material spec with Initizlize on the shared Instance and then calls Create with a list of
 * nodes. Create descends through sub-objects until it reaches branches. Each branch yields items
 * for its head tube and for each pipe component and the tube after it, each passing the spec's
 * per-object flags and IsStatistical. CreateItem fills the catalogue-derived fields, and the
 * GroupBy methods split the resulting list by branch, type, subtype, material or spco. The spec
 * and the item list live on the one shared instance, so a later Initizlize or Create replaces what
 * an earlier call set.
 */
using System;
using System.Collections.Generic;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Draft.Specification;
using Pelretec.FrameWork;
using Pelretec.Propcon.PropconDomain;
using Category = Pelretec.Catalogue.CatalogueDomain.Category;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 报表基础量工厂：从设计节点生成表格的基础数据项(BasalItem)，并按管线、类型、材料、等级分类。
    /// Walks the nodes as GlobalModelFactory does (a branch's head tube, then each component and
    /// the tube after it), one item per component and per tube, filtered by the material spec.
    /// </summary>
    public sealed class BasalItemFactory : IBaseItemFactory
    {
        /// <summary>
        /// The single shared instance, created on the first read of Instance.
        /// </summary>
        private static BasalItemFactory ms_instance = null;

        /// <summary>
        /// When this is null, every filter in CreateChild and IsStatistical passes and tube lengths
        /// get no allowance.
        /// </summary>
        private MaterialSpec m_mSpec = null;

        /// <summary>
        /// Holds the items of the current Create call. Create assigns a fresh list, so a list
        /// returned by an earlier call is not added to by later calls.
        /// </summary>
        private List<BasalItem> m_listItems = new List<BasalItem>();

        private BasalItemFactory()
        {
        }

        public static BasalItemFactory Instance
        {
            get
            {
                if (ms_instance == null)
                {
                    ms_instance = new BasalItemFactory();
                }
                return ms_instance;
            }
        }

        /// <summary>
        /// 设置统计所用的材料规则，须在Create之前调用
        /// </summary>
        public void Initizlize(MaterialSpec mSpec)
        {
            m_mSpec = mSpec;
        }

        /// <summary>
        /// 从节点(及其子节点)生成基础量；每次调用重新开始
        /// </summary>
        public List<BasalItem> Create(List<NodeObject> listNodes)
        {
            m_listItems = new List<BasalItem>();
            if (listNodes == null)
            {
                return m_listItems;
            }
            foreach (NodeObject node in listNodes)
            {
                if (node == null)
                    continue;
                // The node's accessor is asked for its tree before the walk, and the return value
                // is discarded. A node without an accessor is walked as it stands.
                if (node.Accessor != null)
                    node.Accessor.GetTree(node.Id);
                Create(node);
            }
            return m_listItems;
        }

        private void Create(NodeObject node)
        {
            // A branch ends the descent: CreateChild treats its sub-objects as components and does
            // not search them for nested branches.
            if (node is Branch)
            {
                CreateChild(node as Branch);
                return;
            }
            foreach (NodeObject subNode in node.SubObjects)
            {
                Create(subNode);
            }
        }

        private void CreateChild(Branch theBranch)
        {
            // The head tube counts when there is no spec, when the spec's statistic flag is off,
            // or when the branch allows tube statistics. The per-object CanStatical settings only
            // matter while the flag is on.
            if (m_mSpec == null || m_mSpec.UseStatisticFlag == false || theBranch.CanStaticalTube == true)
            {
                Tube theTube = theBranch.GetBranchHead().Tube;
                if (theTube != null && IsStatistical(theTube.Type, theTube.Shop))
                    CreateFromTube(theTube, theBranch);
            }
            foreach (NodeObject node in theBranch.SubObjects)
            {
                PipeComponent theCom = node as PipeComponent;
                // Sub-objects that are not pipe components add nothing.
                if (theCom == null)
                    continue;
                if (m_mSpec == null || m_mSpec.UseStatisticFlag == false || theCom.CanStaticalComp == true)
                {
                    if (IsStatistical(theCom.Type, theCom.Shop))
                        CreateFromCom(theCom, theBranch);
                }
                // A component's following tube is gated apart from the component itself, so a
                // component can be left out while the tube after it is still counted, and the
                // reverse.
                if (m_mSpec == null || m_mSpec.UseStatisticFlag == false || theCom.CanStaticalTube == true)
                {
                    if (theCom.Tube != null && IsStatistical(theCom.Tube.Type, theCom.Tube.Shop))
                        CreateFromTube(theCom.Tube, theBranch);
                }
            }
        }

        /// <summary>
        /// 一个元件计数为1
        /// </summary>
        private void CreateFromCom(PipeComponent com, Branch branch)
        {
            Spco theSpco = com.GetSpco();
            BasalItem item = CreateItem(theSpco, com, branch);
            if (item == null)
                return;
            item.PipeComponent = com;
            item.Build = com.Shop;
            item.Quantity = 1;
            item.ISQuantity = true;
            // The connection type comes from the arrive point when there is one; otherwise it is
            // empty.
            item.ConnectionType = com.GetArrivePoint() != null ? com.GetArrivePoint().ConnectionType : string.Empty;
            SetItemForBore(item, com);
            m_listItems.Add(item);
        }

        /// <summary>
        /// 管子数量为长度加裕量，如长度6000、裕量0.05得6300
        /// </summary>
        private void CreateFromTube(Tube theTube, Branch branch)
        {
            // A tube that fails IsValide yields no item and no error.
            if (theTube.IsValide() == false)
                return;
            Spco theSpco = theTube.GetSpco();
            BasalItem item = CreateItem(theSpco, theTube, branch);
            if (item == null)
                return;
            double dLength = theTube.GetLength();
            item.PipeComponent = theTube;
            item.Build = theTube.Shop;
            item.Length = dLength;
            // Without a spec the quantity equals the length.
            item.Quantity = dLength * (1 + (m_mSpec != null ? m_mSpec.TubeLengthEx : 0.0));
            item.ISQuantity = true;
            // A tube's bore is read from its arrive point alone, so a tube item always has exactly
            // one entry in Bores.
            double dBore = theTube.GetArrivePoint().Bore;
            item.Bores = new double[] { dBore };
            item.Bore = dBore.ToString();
            m_listItems.Add(item);
        }

        /// <summary>
        /// 由等级生成基础量；无等级或等级无元件引用时记录错误并返回null
        /// </summary>
        private BasalItem CreateItem(Spco spco, DesignComponent desiComp, Branch branch)
        {
            // The error is reported through ErrorManager and only this object is skipped; the rest
            // of Create goes on.
            if (spco == null)
            {
                ErrorManager.Error(desiComp.Type + " " + desiComp.Id + " 不存在等级引用！");
                return null;
            }
            CatalogueComponent theComponent = spco.CatalogueComponent;
            if (theComponent == null)
            {
                ErrorManager.Error("SPCO " + spco.Id + " 不存在元件(Component)引用！");
                return null;
            }
            BasalItem item = BasalItem.CreateInstance();
            item.OwnerBranch = branch;
            item.TheSpco = spco;
            // GType and SType fall back to the owning category when the component or spco leaves
            // them blank; see GetGType and GetSType.
            item.GType = GetGType(theComponent);
            item.SType = GetSType(spco);
            item.ItemCode = GetItemCode(spco.Name);
            DetailText dt = spco.Detailtext;
            if (dt != null)
            {
                item.Name = dt.Dpfname;
                item.Standard = dt.Scode;
                item.SymbolKey = dt.Skey;
                // DTexts and MTexts are written at indices 0 to 2, so the arrays from
                // CreateInstance must hold at least three entries.
                item.DTexts[0] = spco.GetSdteRtext();
                item.DTexts[1] = spco.GetSdteStext();
                item.DTexts[2] = spco.GetSdteTtext();
            }
            MaterialText mt = spco.MaterialText;
            if (mt != null)
            {
                item.MTexts[0] = mt.Xtext;
                item.MTexts[1] = mt.Ytext;
                item.MTexts[2] = mt.Ztext;
            }
            PropconComponentData rz = spco.PropconComponentData;
            if (rz != null)
            {
                item.Weight = rz.Weight;
                item.IWeight = rz.IWeight;
                if (rz.SdthicknessArray != null && rz.SdthicknessArray.Count > 0)
                {
                    double[] thickness = new double[rz.SdthicknessArray.Count];
                    for (int i = 0; i < thickness.Length; i++)
                    {
                        // An entry that is not a double becomes 0.0, so positions stay aligned
                        // with the source array.
                        thickness[i] = rz.SdthicknessArray[i] is double ? (double)rz.SdthicknessArray[i] : 0.0;
                    }
                    item.TubeThikness = thickness;
                }
            }
            return item;
        }

        /// <summary>
        /// 异径管取1、2点口径，三通、四通取1、3点口径，其余取1点
        /// </summary>
        private void SetItemForBore(BasalItem item, PipeComponent theCom)
        {
            // Upper-casing makes the match ignore case: "Tee" and "TEE" both take points 1 and 3.
            string upComType = theCom.Type.ToUpper();
            switch (upComType)
            {
                case "REDU":
                    item.Bores = new double[] { theCom.GetPoint(1).Bore, theCom.GetPoint(2).Bore };
                    break;
                case "TEE":
                case "CROS":
                    item.Bores = new double[] { theCom.GetPoint(1).Bore, theCom.GetPoint(3).Bore };
                    break;
                default:
                    item.Bores = new double[] { theCom.GetPoint(1).Bore };
                    break;
            }
            // Example: a reducer with bores 100 and 80 gives Bore "100X80". A single bore becomes
            // its plain text.
            if (item.Bores.Length > 1)
                item.Bore = item.Bores[0] + "X" + item.Bores[1];
            else
                item.Bore = item.Bores[0].ToString();
        }

        /// <summary>
        /// 车间预制(bBuild)按Fabrication、现场按Erection判断，再按管子、垫片、焊口、螺栓各自的设置判断
        /// </summary>
        private bool IsStatistical(string strGtype, bool bBuild)
        {
            // With no spec, every type is counted in the shop and in the field alike.
            if (m_mSpec == null)
                return true;
            MaterialStatisticType eType = bBuild ? m_mSpec.Fabrication : m_mSpec.Erection;
            if (eType == MaterialStatisticType.NotStatistic || eType == MaterialStatisticType.ForbidStatistic)
                return false;
            // OnlyTubeStatistic admits only TUBE, which must then still pass the Tube setting in
            // the switch below.
            if (eType == MaterialStatisticType.OnlyTubeStatistic && strGtype != "TUBE")
                return false;
            switch (strGtype)
            {
                case "TUBE":
                    return m_mSpec.Tube == MaterialStatisticType.NormalStatic;
                case "GASK":
                    return m_mSpec.Gasket == MaterialStatisticType.NormalStatic;
                case "WELD":
                    return m_mSpec.Weld == MaterialStatisticType.NormalStatic;
                case "BOLT":
                    return m_mSpec.Bolt == MaterialStatisticType.NormalStatic;
                // Types without a setting of their own pass once the fabrication or erection check
                // has passed.
                default:
                    return true;
            }
        }

        private string GetSType(Spco spco)
        {
            string spstype = spco.GetSType();
            // A subtype of "A" after trimming is treated like a blank one and replaced by the
            // category's subtype. If the component has no Category owner, the "A" is kept.
            if (spstype == null || spstype == string.Empty || spstype.Trim() == "A")
            {
                CatalogueComponent theCom = spco.CatalogueComponent;
                if (theCom != null && theCom.Owner is Category)
                {
                    spstype = (theCom.Owner as Category).GetSType();
                }
            }
            return spstype == null ? string.Empty : spstype;
        }

        private string GetGType(CatalogueComponent scom)
        {
            string strGType = scom.GType;
            // The category's GType is used only when the component's own GType is blank, and only
            // when its owner is a Category.
            if ((strGType == null || strGType.Trim() == string.Empty) && scom.Owner is Category)
            {
                strGType = (scom.Owner as Category).GType;
            }
            return strGType == null ? string.Empty : strGType;
        }

        /// <summary>
        /// 物资编码取等级名最后一个"/"之后的部分
        /// </summary>
        private string GetItemCode(string strItemCode)
        {
            if (strItemCode == null)
                return string.Empty;
            // Example: "A/B/C" gives "C"; a name ending in "/" gives an empty code; a name with no
            // "/" is returned whole.
            int index = strItemCode.LastIndexOf("/");
            if (index != -1)
            {
                strItemCode = strItemCode.Substring(index + 1);
            }
            return strItemCode;
        }

        #region 分类
        public Dictionary<object, List<BasalItem>> GroupByBranch(List<BasalItem> basalItems)
        {
            // Items whose OwnerBranch is null are left out of the result.
            return GroupBy<object>(basalItems, delegate(BasalItem item) { return item.OwnerBranch; });
        }

        public Dictionary<string, List<BasalItem>> GroupByGType(List<BasalItem> listTemp)
        {
            return GroupBy<string>(listTemp, delegate(BasalItem item) { return item.GType; });
        }

        /// <summary>
        /// 按类型和子类型一起分类，键为子类型；不同类型的同名子类型键为"类型-子类型"
        /// </summary>
        public Dictionary<string, List<BasalItem>> GroupByGTypeAndSType(List<BasalItem> listTemp)
        {
            Dictionary<string, List<BasalItem>> result = new Dictionary<string, List<BasalItem>>();
            Dictionary<string, string> dicSTypeToGType = new Dictionary<string, string>();
            foreach (BasalItem item in listTemp)
            {
                string strSType = item.SType == null ? string.Empty : item.SType;
                string strGType = item.GType == null ? string.Empty : item.GType;
                string strKey = strSType;
                string strOwnerGType;
                // Example: items (GASK, "X") then (BOLT, "X") get the keys "X" and "BOLT-X". The
                // first type to claim a subtype keeps the plain key, and later items of that type
                // join it.
                if (dicSTypeToGType.TryGetValue(strSType, out strOwnerGType) && strOwnerGType != strGType)
                {
                    strKey = strGType + "-" + strSType;
                }
                else
                {
                    dicSTypeToGType[strSType] = strGType;
                }
                List<BasalItem> list;
                if (!result.TryGetValue(strKey, out list))
                {
                    list = new List<BasalItem>();
                    result.Add(strKey, list);
                }
                list.Add(item);
            }
            return result;
        }

        /// <summary>
        /// 按材料(MTexts[0])分类
        /// </summary>
        public Dictionary<string, List<BasalItem>> GroupByMaterial(List<BasalItem> listTemp)
        {
            // Items whose MTexts[0] is null are grouped under the empty string.
            return GroupBy<string>(listTemp, delegate(BasalItem item) { return item.MTexts[0]; });
        }

        public Dictionary<object, List<BasalItem>> GroupBySpco(List<BasalItem> listTemp)
        {
            return GroupBy<object>(listTemp, delegate(BasalItem item) { return item.TheSpco; });
        }

        public Dictionary<string, List<BasalItem>> GroupBySType(List<BasalItem> listTemp)
        {
            return GroupBy<string>(listTemp, delegate(BasalItem item) { return item.SType; });
        }

        /// <summary>
        /// Selects the grouping key from one item; GroupBy takes it as a parameter.
        /// </summary>
        private delegate T KeyOf<T>(BasalItem item);

        /// <summary>
        /// 保持各组首次出现的顺序；空键(null)归入空串组(字符串键)，对象键为null的项略去
        /// </summary>
        private Dictionary<T, List<BasalItem>> GroupBy<T>(List<BasalItem> listTemp, KeyOf<T> keyOf)
        {
            Dictionary<T, List<BasalItem>> result = new Dictionary<T, List<BasalItem>>();
            if (listTemp == null)
                return result;
            foreach (BasalItem item in listTemp)
            {
                T key = keyOf(item);
                if (key == null)
                {
                    // Only a string key can be replaced with string.Empty; the cast through object
                    // turns it back into T.
                    if (typeof(T) != typeof(string))
                        continue;
                    key = (T)(object)string.Empty;
                }
                List<BasalItem> list;
                // A group is created the first time its key is seen, and items keep their input
                // order within each group.
                if (!result.TryGetValue(key, out list))
                {
                    list = new List<BasalItem>();
                    result.Add(key, list);
                }
                list.Add(item);
            }
            return result;
        }
        #endregion
    }
}
