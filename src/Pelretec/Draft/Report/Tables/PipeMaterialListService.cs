/*
 * Builds a bill of materials (a MaterialList) from a DraftModel. Create walks the branches under
 * each pipe and then the model's own branches. For each branch it collects bolt units and adds
 * tube and component items, keyed by the spco sign id, adding up lengths and quantities. Bolt
 * items are turned into material entries only after every branch has been walked, and part numbers
 * are assigned last. Whether an object is counted at all depends on the MaterialSpec settings
 * checked in CanStatics. Missing catalogue references are reported to ErrorManager and the object
 * is skipped.
 */
using System;
using System.Collections.Generic;

using Pelretec;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Catalogue.Interface;
using Pelretec.Design.Pipe;
using RalriNo;
using Pelretec.Propcon;
using Pelretec.Propcon.PropconDomain;

using Pelretec.Catalogue.CatalogueDomain;
using Category = Pelretec.Catalogue.CatalogueDomain.Category;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction;

using Pelretec.Design;
namespace Pelretec.Draft.Report.Tables
{
    public class PipeMaterialListService
    {

        /// <summary>
        /// Every decision in this class reads this spec. Create(branch) uses UseStatisticFlag
        /// without a null check, so the spec must be set before Create is called.
        /// </summary>
        private MaterialSpec m_MaterialSpec;
        /// <summary>
        /// Replaced with a new list by Init at the start of each Create(model). A list returned
        /// earlier is therefore not touched by later runs.
        /// </summary>
        private MaterialList m_MaterialList;

        /// <summary>
        /// Called at the start of every Create(model), so each run gets a fresh list; the bolt-unit
        /// list is cleared here, while the bolt cache is a field kept across runs on the same
        /// instance.
        /// </summary>
        private void Init()
        {
            m_List.Clear();
            m_MaterialList = new MaterialList();
            m_MaterialList.MaterialSpec = this.m_MaterialSpec;
        }


        /// <summary>
        /// Init is not called here, so m_MaterialList stays null until Create(model) runs.
        /// </summary>
        public PipeMaterialListService( MaterialSpec matSpec)
        {
            this.m_MaterialSpec = matSpec;
        }

        public MaterialSpec MaterialSpec
        {
            get { return m_MaterialSpec; }
            set { m_MaterialSpec = value; }
        }

        /// <summary>
        /// The order of calls matters. m_List is filled only while branches are walked, so bolt
        /// entries can be built only afterwards, and SetPartNumber runs once every item exists. The
        /// typed foreach casts each entry of pipe.SubObjects to Branch.
        /// </summary>
        public MaterialList Create(DraftModel model)
        {
            Init();
            foreach (Pipe pipe in model.Pipes)
            {
                foreach (Branch branch in pipe.SubObjects)
                {
                    this.Create(branch);
                }
            }

            foreach (Branch branch in model.Branchs)
            {
                this.Create(branch);
            }

            CreateBoltMaterilaItem();
            this.m_MaterialList.SetPartNumber();
            return m_MaterialList;
        }
        /// <summary>
        /// Filled by BasicItemFactoryForBolt.StartBolt and keyed by bolt id. CreateBoltMaterilaItem
        /// copies the descriptive fields from it onto newly added bolt items.
        /// </summary>
        private Dictionary<string, MaterialSpco> m_dictory = new Dictionary<string, MaterialSpco>();
        private List<BoltUnit> m_List = new List<BoltUnit>();
        /// <summary>
        /// The shop flag of the component a bolt unit is attached to decides, through CanStatics
        /// with "BOLT", whether that unit's bolts are counted. Each BoltItem is then filed under
        /// its BoltId in the bolt dictionary of the matching category.
        /// </summary>
        private void CreateBoltMaterilaItem()
        {
            Dictionary<string, MaterialItem> dicBolt = m_MaterialList.CompToBoltDictory;

            const string GType = "BOLT";
            foreach (BoltUnit boltUnit in this.m_List)
            {
                ITubeComponent comp = boltUnit.GetAttachComponent();
                bool bShopFlag = comp.Shop;
                if (CanStatics(bShopFlag, GType))
                {
                    foreach (BoltItem item in boltUnit.BoltItems)
                    {
                        MaterialShopType shopType = m_MaterialList.GetMaterialShopType();
                        MaterialCategory category = m_MaterialList.GetMeterailCategory(bShopFlag, shopType);
                        Dictionary<string, MaterialItem> dic = this.m_MaterialList.GetMaterialItems(GType, category);
                        MaterialItem materialitem = null;
                        // rs is read before GetMaterialItem runs, so only an item whose key was
                        // not yet in the dictionary gets its fields copied from m_dictory. Items
                        // that already existed keep their earlier values.
                        bool rs = dic.ContainsKey(item.BoltId);
                        materialitem = this.m_MaterialList.GetMaterialItem(item.BoltId, dic);
                        if (!rs)
                        {
                            MaterialSpco o = null;
                            if (this.m_dictory.TryGetValue(item.BoltId, out o))
                            {
                                materialitem.Bore = o.Bore;
                                materialitem.Description1 = o.RText;
                                materialitem.Description2 = o.SText;
                                materialitem.Description3 = o.TText;
                                materialitem.GType = o.GlobalType;
                                materialitem.ItemCode = o.ItemCode;
                                materialitem.MaterialDesc1 = o.XText;
                                materialitem.MaterialDesc2 = o.YText;
                                materialitem.MaterialDesc3 = o.ZText;

                                materialitem.Spec = o.Spec;
                                materialitem.SpecName = o.SpecName;
                                materialitem.Standard = o.Standard;
                                materialitem.SType = o.SubType;
                                materialitem.SymbolKey = o.SymbolKey;
                                materialitem.Name = o.Name;
                            }
                        }
                        // The component's full name is mapped to the first bolt item found for it.
                        // Later bolt items of the same component still add to their quantities,
                        // but they do not replace this mapping.
                        string r = (comp as NodeObject).GetFullName();
                        if (!dicBolt.ContainsKey(r))
                        {
                            dicBolt.Add(r, materialitem);
                        }
                        // Counts add up across bolt units. For example, two units each holding 8
                        // bolts with the same BoltId in the same category give a quantity of 16.
                        materialitem.IncreaseQuantity(item.BoltCount);
                    }
                }
            }
        }

        /// <summary>
        /// Bolt units are gathered for every branch whatever the statistic flag says. Tubes and
        /// components are added only when UseStatisticFlag is false or the object's own CanStatical
        /// flag allows it.
        /// </summary>
        private void Create(Branch branch)
        {      
            BasicItemFactoryForBolt factroy = new BasicItemFactoryForBolt();
            List<BoltUnit> boltitemlist = factroy.StartBolt( m_MaterialSpec,branch, m_dictory);
            this.m_List.AddRange(boltitemlist);
            if (m_MaterialSpec.UseStatisticFlag == false||branch.CanStaticalTube)
            {
                SetMaterialItemForTube(branch.GetBranchHead().Tube);//Branchhead的tube
            }

            foreach (PipeComponent pipeComp in branch.SubObjects)//带Tube的Component
            {
                if (m_MaterialSpec.UseStatisticFlag == false ||pipeComp.CanStaticalComp)
                {
                    SetMaterialItemForComp(pipeComp);
                }
                if (m_MaterialSpec.UseStatisticFlag == false || pipeComp.CanStaticalTube)
                {
                    SetMaterialItemForTube(pipeComp.Tube);
                }
            }

        }

        /// <summary>
        /// An invalid tube is skipped without any report, while a missing spco or catalogue
        /// component is reported. The allowance scales the length: a 6.0 tube with TubeLengthEx
        /// 0.05 adds 6.3. The bore is written from the arrive point each time, so the last tube for
        /// a key decides it.
        /// </summary>
        private void SetMaterialItemForTube(Tube tube)
        {
            if (!tube.IsValide())
            {
                return;
            }
            Spco spco = tube.GetSpco();
            if (spco == null)
            {
                ErrorManager.Error(tube.Type + tube.Id + "不存在等级引用");
                return;
            }
            CatalogueComponent compon = spco.CatalogueComponent;
            if (compon == null)
            {
                ErrorManager.Error(spco.Type + spco.Id + "不存在元件引用");
                return;
            }
            MaterialItem materialitem = GetMaterialItem(tube.Shop, compon.GType, spco.Name, spco, tube.GetContext());
            if (materialitem == null)
            {
                return;
            }
            this.SetMaterialItemForBore(materialitem, tube);
            double length = tube.GetLength() * (1 + this.MaterialSpec.TubeLengthEx);
            materialitem.IncreaseLength(length);
        }

        /// <summary>
        /// Returns null when CanStatics rejects the type. The key is the spco sign id in the given
        /// context, so one spco can produce separate items under different contexts. GType and the
        /// common properties are set only when a key is first added; later calls return the
        /// existing item.
        /// </summary>
        private MaterialItem GetMaterialItem(bool bShopFlag, string strGtype, string strItemcode, Spco spco, ContextHandleStrategy context)
        {
            if (!this.CanStatics(bShopFlag, strGtype))
            {
                return null;
            }

            MaterialShopType shopType = m_MaterialList.GetMaterialShopType();
            MaterialCategory category = m_MaterialList.GetMeterailCategory(bShopFlag, shopType);
            Dictionary<string, MaterialItem> dic = this.m_MaterialList.GetMaterialItems(strGtype, category);
            MaterialItem materialitem = null;
            string key = spco.GetSignId(context);
            if(!dic.ContainsKey(key))
            {
                materialitem = this.m_MaterialList.GetMaterialItem(key, dic);
                materialitem.GType = strGtype;
                SetMaterialItemCommonProperty(materialitem, spco, context);
            }
            else
            {
                materialitem = this.m_MaterialList.GetMaterialItem(key, dic);
            }
            return materialitem;
        }
        /// <summary>
        /// The shop flag picks the Fabrication setting, and otherwise the Erection setting applies.
        /// NotStatistic and ForbidStatistic reject everything, and OnlyTubeStatistic lets only
        /// "TUBE" through. The per-type setting is checked next. For example, a non-shop "FLAN"
        /// under OnlyTubeStatistic fails at the erection check, while "TUBE" goes on to depend on
        /// spec.Tube.
        /// </summary>
        private bool CanStatics(bool bShopFlag, string strGtype)
        {
            MaterialSpec spec = this.m_MaterialSpec;
            if (bShopFlag)
            {
                if (spec.Fabrication == MaterialStatisticType.NotStatistic ||
                    spec.Fabrication == MaterialStatisticType.ForbidStatistic)
                { return false; }
                if (spec.Fabrication == MaterialStatisticType.OnlyTubeStatistic && strGtype != "TUBE")
                {
                    return false;
                }
            }
            else
            {
                if (spec.Erection == MaterialStatisticType.NotStatistic ||
                    spec.Erection == MaterialStatisticType.ForbidStatistic)
                { return false; }
                if (spec.Erection == MaterialStatisticType.OnlyTubeStatistic && strGtype != "TUBE")
                {
                    return false;
                }
            }

            // TUBE, GASK and WELD need NormalStatic. BOLT also accepts OnlyNozzleBoltNotStatistic.
            // Any other type passes.
            switch (strGtype)
            {
                case "TUBE": if (spec.Tube == MaterialStatisticType.NormalStatic)return true; else return false;
                case "GASK": if (spec.Gasket == MaterialStatisticType.NormalStatic)return true; else return false;
                case "WELD": if (spec.Weld == MaterialStatisticType.NormalStatic)return true; else return false;
                case "BOLT":
                    if (spec.Bolt == MaterialStatisticType.NormalStatic || spec.Bolt == MaterialStatisticType.OnlyNozzleBoltNotStatistic)
                        return true;
                    else return false;
            }
            return true;
        }

        private void SetMaterialItemForComp(PipeComponent comp)
        {
            Spco spco = comp.GetSpco();
            if (spco == null)
            {
                ErrorManager.Error(comp.Type + comp.Id + "不存在等级引用！");
                return;
            }
            // Attachments never reach the catalogue lookup below. Only the HANG and WELD kinds are
            // counted, one each under GType "HS", and every other kind is ignored.
            if (comp.Type == "ATTA")
            {
                switch (comp.Attype)
                {
                    case "HANG":
                    case "WELD":
                            MaterialItem materialitemHS = this.GetMaterialItem(comp.Shop, "HS", spco.Name, spco, comp.GetContext());
                        if (materialitemHS == null)
                        {
                            break;
                        }
                        this.SetMaterialItemForBore(materialitemHS, comp);
                        materialitemHS.IncreaseQuantity(1);
                        break;
                };
                return;
            }
            CatalogueComponent cataComponent = spco.CatalogueComponent;
            if (cataComponent == null)
            {
                ErrorManager.Error(spco.Type + spco.Id + "不存在元件引用");
                return;
            }
            // An empty GType falls back to the GType of the owning Category. If both are empty,
            // the component is reported and skipped.
            string GType = cataComponent.GType;
            if (GType == null || GType.Trim() == string.Empty)
            {
                Category category = cataComponent.Owner as Category;
                if (category != null)
                {
                    GType = category.GType;
                }
            }
            if (GType == null || GType.Trim() == string.Empty)
            {
                ErrorManager.Error(cataComponent.Type + "Id " +cataComponent.Id + "的GType未填写，并且其所属的Category的GType也未填写！");
                return;
            }
            MaterialItem materialitem = this.GetMaterialItem(comp.Shop, GType, spco.Name, spco, comp.GetContext());
            if (materialitem == null)
            {
                return;
            }
            this.SetMaterialItemForBore(materialitem, comp);
            materialitem.IncreaseQuantity(1);

        }
        /// <summary>
        /// For each BoltSet referenced by the component, the bolt spec is searched by type "BOLT",
        /// by the diameter evaluated from the port's expression in the component's context, and by
        /// SType, with "BOLT" mapped to "STUD". The first matching spco is used, and its quantity
        /// grows by the number of sub objects in the set. A diameter that fails to parse is
        /// reported, and that set is skipped.
        /// </summary>
        private void SetBoltMaterialUserNewMethod(Spec boltSpec, Component scom)
        {
            StdArrayList arArray = scom.Blrfarray;
            if(arArray == null )
            {
                return;
            }
            PersistAccessor ai =boltSpec.Accessor;
            foreach (ObjectId nid in arArray)
            {
                BoltSet blset = ai.Get(nid)as BoltSet  ;
                if(blset == null)
                {
                    continue;
                }
                int rCount = blset.SubObjects.Count;
                if(rCount ==0)
                {
                    continue;
                }
                BoltPort bltPort = blset.SubObjects[0]as BoltPort;
                if( bltPort == null)
                {
                    continue;
                }
                SpecCriteria criter = new SpecCriteria();
                criter.Add (SearchFor.eByType,"BOLT" );
                double diameter= 0;
                try
                {
                    diameter =(double)ExpParser.ParseExp(bltPort.Bdiameter ,scom.GetContext());
                }
                catch(Exception ex)
                {
                    ErrorManager.Error (ex);
                    continue;
                }
                criter.Add (SearchFor.eByBoltDiameter,diameter);
                string  type = bltPort.Btype;
                if(type == "BOLT")
                {
                    type = "STUD";
                }
                criter.Add(SearchFor.eBySType,type);

                List<Spco> listSpco = criter.List(boltSpec).GetListSpco();
                if (listSpco.Count == 0)
                {
                    continue;
                }
                else
                {
                    Spco spco = listSpco[0];
                    bool bShopFalg = spco.GetShopFlag();
                    if (CanStatics(bShopFalg, "BOLT"))
                    {
                        MaterialItem item = GetMaterialItem(bShopFalg, "BOLT", spco.Name, spco, scom.GetContext());
                        if (item == null)
                        {
                            // This return ends the whole loop, so the remaining bolt sets are not
                            // processed.
                            return; 
                        }
                        item.Bore = GetBoreDescription(diameter.ToString());
                        item.IncreaseQuantity(rCount);
                    }
                }
            }
        }
 

        /// <summary>
        /// Prefixes "DN", so "150" becomes "DN150".
        /// </summary>
        private string GetBoreDescription(string strBore)
        {
            return "DN" + strBore;
        }

        /// <summary>
        /// Standard is resolved last, after the detail text, material text and property data have
        /// been copied onto the item.
        /// </summary>
        private void SetMaterialItemCommonProperty(MaterialItem item, Spco spco, ContextHandleStrategy context)
        {
            item.ItemCode = GetTrimItemCode(spco.Name);
            item.SType = spco.GetSType();
            SetMaterialItemByDetailText(item, spco, context);
            SetMaterialItemByMaterialText(item, spco, context);
            SetMaterialItemByProp(item, spco, context);
            item.Standard = GetStandard(spco);
        }

        /// <summary>
        /// The standard is looked up in a chain: the spco's detail text Scode, then the Scode of
        /// the detail text at the catalogue component's Dtref, then the owning category's detail
        /// text Scode, then GetSStandard, then Cstandard. The category steps are tried only when
        /// the component has a Dtref. Null becomes empty, anything else is trimmed, and an
        /// exception is reported and also yields an empty string.
        /// </summary>
        private string GetStandard(Spco spco)
        {
            
            try
	        {
                string standard = null;
                if (spco.Detailtext != null)
                {
                    standard = spco.Detailtext.Scode;
                }
                if (standard == null || standard.Trim() == String.Empty)
                {
                    CatalogueComponent component = spco.CatalogueComponent;
                    if (component != null && !ObjectId.IsNull(component.Dtref))
                    {
                        DetailText dt = component.Accessor.Get(component.Dtref) as DetailText;
                        if (dt != null && dt.Scode != null && dt.Scode.Trim() != string.Empty)
                        {
                            standard = dt.Scode;
                        }
                        else
                        {
                            Category category = component.Owner as Category;
                            if (category != null)
                            {
                                dt = category.GetDetailText();
                                if (dt != null && dt.Scode != null && dt.Scode.Trim() != string.Empty)
                                {
                                    standard = dt.Scode;
                                }
                                else
                                {


                                    standard = category.GetSStandard();
                                    if (standard == null)
                                    {
                                        standard = category.Cstandard;
                                    }


                                }
                            }
                        }
                    }
                }
                if(standard == null )
                {
                    standard = string.Empty;
                }
                else
                {
                    standard = standard.Trim();
                }
                return standard;
	        }
	        catch (Exception ex)
	        {
                ErrorManager.Error(ex);
                return string.Empty;
	        }
            
        }

        /// <summary>
        /// A tube's bore is the raw arrive-point value with no "DN" prefix. For a component, the
        /// type is upper-cased before the switch. For example, a TEE with point 1 bore 100 and
        /// point 3 bore 50 becomes "DN100X50".
        /// </summary>
        private void SetMaterialItemForBore(MaterialItem item, DesignComponent desiComp)
        {
            if (desiComp is Tube)
            {
                Tube tube = desiComp as Tube;
                item.Bore = tube.GetArrivePoint().Bore.ToString();
                return;
            }
            if (desiComp is PipeComponent)
            {
                PipeComponent pipeComp = desiComp as PipeComponent;
                string gType = pipeComp.Type.ToUpper();
                string bore = "";
                switch (gType)
                {
                    case "REDU":
                        bore = pipeComp.GetPoint(1).Bore.ToString() + "X" + pipeComp.GetPoint(2).Bore.ToString();
                        break;
                    case "TEE":
                        bore = pipeComp.GetPoint(1).Bore.ToString() + "X" + pipeComp.GetPoint(3).Bore.ToString();
                        break;
                    case "CROS":
                        bore = pipeComp.GetPoint(1).Bore.ToString() + "X" + pipeComp.GetPoint(3).Bore.ToString();
                        break;
                    default:
                        bore = pipeComp.GetPoint(1).Bore.ToString();
                        break;
                }
                item.Bore = GetBoreDescription(bore);
                return;
            }
        }
        /// <summary>
        /// Keeps the text after the last "/", so "A/B" becomes "B". A code with no slash is
        /// returned unchanged.
        /// </summary>
        private string GetTrimItemCode(string  itemcode)
        {
            string  def = itemcode ;
            int  index = def.LastIndexOf("/");
            if(index != -1)
            {
                def = def.Substring(index+1);
            }
            return def;
        }

        /// <summary>
        /// SpecName drops its first character, so "/X" becomes "X". The description texts are
        /// shortened by GetDescripMaxString. If an exception is thrown, the fields set before it
        /// stay on the item.
        /// </summary>
        private void SetMaterialItemByDetailText(MaterialItem item, Spco spco, ContextHandleStrategy context)
        {
            DetailText dteText = spco.Detailtext;
            if (dteText == null)
            {
                ErrorManager.Error(spco.Type + spco.Id + "不存在DetailText引用");
                return;
            }
            try
            {
                item.Name = dteText.Dpfname;
                item.SpecName = spco.GetOwnerSpec().Name ;
                if(item.SpecName != null)
                {
                    item.SpecName = item.SpecName.Substring(1);
                }
                item.Spec = GetDescripMaxString(spco.GetSdteSpec(context));
                item.ShortCode = dteText.Scode;
                item.SymbolKey = dteText.Skey;
                item.Description1 = GetDescripMaxString(spco.GetSdteRtext(context));
                item.Description3 = GetDescripMaxString(spco.GetSdteTtext(context));
                item.Description2 = GetDescripMaxString(spco.GetSdteStext(context));
                
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        /// <summary>
        /// A MaxCharLength of zero or less means no limit. With a limit of 10, a 25-character text
        /// is cut to its first 10 characters. Null becomes an empty string.
        /// </summary>
        private String  GetDescripMaxString(string strChar)
        {
            if(strChar == null)
            {
                return "";
            }
            if(this.m_MaterialSpec == null)
            {
                return strChar;
            }
            int length = this.m_MaterialSpec.MaxCharLength;
            if(length <=0 || length >= strChar.Length)
            {
                return strChar;
            }
            return strChar.Substring(0,length );

        }

        private void SetMaterialItemByMaterialText(MaterialItem item, Spco spco, ContextHandleStrategy context)
        {
            MaterialText mTExt = spco.MaterialText;
            if (mTExt == null)
            {
                ErrorManager.Error(spco.Type + spco.Id + "不存在MaterialText引用");
                return;
            }
            item.MaterialDesc1 = mTExt.Xtext;
            item.MaterialDesc2 = mTExt.Ytext;
            item.MaterialDesc3 = mTExt.Ztext;
        }
        /// <summary>
        /// Copies the standard weights from the property data. When that data is missing, it is
        /// reported and the weights are left unset.
        /// </summary>
        private void SetMaterialItemByProp(MaterialItem item, Spco spco, ContextHandleStrategy context)
        {
            PropconComponentData propData = spco.PropconComponentData;
            if (propData == null)
            {
                ErrorManager.Error(spco.Type + spco.Id + "不存在特性库的引用");
                return;
            }
            item.StandardWeight = propData.Weight;
            item.StandardIWeight = propData.IWeight;
        }
        /// <summary>
        /// A blank input yields an empty string. The expression is evaluated only when a context is
        /// given, and the result is then cut to MaxCharLength the same way GetDescripMaxString
        /// does. Any exception is reported and gives an empty string.
        /// </summary>
        private string TryPraseString(string strChar, ContextHandleStrategy context)
        {
            try
            {
                if (strChar == null || strChar.Trim() == string.Empty)
                {
                    return string.Empty;
                }
                if (context != null)
                {
                    strChar = ExpParser.ParseString(strChar, context);
                }
                int length = this.m_MaterialSpec.MaxCharLength;
                if (length <= 0 || length >= strChar.Length)
                {
                    return strChar;
                }
                return strChar.Substring(0, length);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return string.Empty;
        }
    }
}
