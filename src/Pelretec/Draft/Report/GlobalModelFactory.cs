/*
 * Builds a material-statistics tree from selected design nodes and can write it out as XML. Each
 * selected node gets its chain of owners rebuilt under a shared MaterialWorld, reusing ancestors
 * already present, and is then copied together with its sub objects. Under a branch, pipe
 * components and tubes do not become child nodes: those that pass the specification's statistic
 * rules are grouped into one MaterialSpco per spec sign id, and their quantities are added up.
 * Each group's descriptive fields are filled from catalogue, detail-text, material-text and
 * property data. CreateWorld must run before SaveXml, because SaveXml serializes whatever world
 * the last CreateWorld call left in m_World.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Pelretec.Draft.Specification;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Catalogue.CatalogueDomain;
using Category = Pelretec.Catalogue.CatalogueDomain.Category;
using RalriNo;

namespace Pelretec.Draft.Report
{
    public sealed class GlobalModelFactory
    {
        /// <summary>
        /// Root of the tree being built. Each CreateWorld call replaces it, and until the first
        /// call SaveXml writes this empty world.
        /// </summary>
        private MaterialWorld m_World = new MaterialWorld();
        /// <summary>
        /// Statistic settings read throughout: the fabrication and erection modes, the per-type
        /// switches, the statistic-flag switch, the tube length allowance and the text length
        /// limit.
        /// </summary>
        private MaterialSpec m_mSpec;
        public GlobalModelFactory(MaterialSpec spec)
        {
            m_mSpec = spec;
        }

        /// <summary>
        /// Returns the material node under which a design node's own material node belongs,
        /// creating any missing ancestors on the way. For a branch owned by a pipe, the pipe by a
        /// zone, the zone by a site and the site by the World, the stack gets pipe, zone and site.
        /// They are popped site first, and the pipe's material node is returned. A node owned
        /// directly by the World, or with no owner, returns m_World itself.
        /// </summary>
        private MaterialNode GetParentNode(NodeObject node)
        {
            // The owner chain is walked from the bottom up, but material nodes must be created
            // from the top down, so the chain is reversed through a stack.
            Stack<NodeObject> sNode = new Stack<NodeObject>();
            NodeObject pNode = node.Owner;
            while (!(pNode is World) && pNode != null)
            {
                sNode.Push(pNode);
                pNode = pNode.Owner;
            }
            MaterialNode mNode = m_World;
            while (sNode.Count != 0)
            {
                NodeObject theNode = sNode.Pop();
                // Ancestors are looked up by Id among the children of the node above them. Two
                // selected nodes that share an area or pipe therefore reuse one material node
                // instead of creating it twice.
                MaterialNode findNode = mNode.Find(theNode.Id.ToString());
                // Missing ancestors are created alone through CreateSingle, so their other
                // children are not copied; only the selected node gets its full subtree.
                if (findNode == null)
                {
                    MaterialNode newNode = CreateSingle(theNode, mNode);
                    mNode = newNode;
                }
                else
                    mNode = findNode;
            }// while (end)
            return mNode;
        }

        /// <summary>
        /// Serializes the current world to the given file as UTF-8 XML. Any failure in opening,
        /// serializing or writing is passed to ErrorManager and not rethrown, so callers get no
        /// signal that the file was not written.
        /// </summary>
        public void SaveXml(string strFile)
        {
            try
            {
                using (XmlTextWriter xmlWriter = new XmlTextWriter(strFile, Encoding.UTF8))
                {
                    // The serializer is built for the runtime type of m_World.
                    XmlSerializer ser = new XmlSerializer(m_World.GetType());
                    ser.Serialize(xmlWriter, m_World);
                    xmlWriter.Close();
                }
            }
            catch (Exception thrEx)
            {
                ErrorManager.Error(thrEx);
            }
        }

        /// <summary>
        /// Starts a new world and adds each selected node with its ancestors and descendants. Null
        /// entries are skipped. Two selections under the same area or pipe share the same ancestor
        /// material nodes, because GetParentNode looks ancestors up by Id.
        /// </summary>
        public MaterialWorld CreateWorld(IEnumerable<NodeObject> listNodes)
        {
            m_World = new MaterialWorld();
            foreach (NodeObject node in listNodes)
            {
                if (node == null)
                    continue;
                // The node's tree is requested from its accessor before its owners and sub objects
                // are walked.
                if (node.Accessor != null)
                    node.Accessor.GetTree(node.Id);
                MaterialNode pNode = GetParentNode(node);
                Create(node, pNode);
            }
            return m_World;
        }

        /// <summary>
        /// Single-node form of CreateWorld. It also resets the world first, and it does not check
        /// the node for null.
        /// </summary>
        public MaterialWorld CreateWorld(NodeObject node)
        {
            m_World = new MaterialWorld();
            if (node.Accessor != null)
                node.Accessor.GetTree(node.Id);
            MaterialNode pNode = GetParentNode(node);
            Create(node, pNode);
            return m_World;
        }

        /// <summary>
        /// Chooses the material node class from the design type string, matched exactly and
        /// case-sensitively. For example, "BRAN" gives a MaterialBranch, and "bran" or any other
        /// unknown type gives a plain MaterialNode, so this never returns null.
        /// </summary>
        public static MaterialNode CreateNodeBy(NodeObject node)
        {
            MaterialNode mnode = null;
            switch (node.Type)
            {        
                case "SITE":
                    mnode = new MaterialSite();
                    break;
                case "ZONE":
                    mnode = new MaterialZone();
                    break;
                case "PIPE":
                    mnode = new MaterialPipe();
                    break;
                case "BRAN":
                    mnode = new MaterialBranch();
                    break;
                default:
                    mnode = new MaterialNode();
                    break;
            }
            return mnode;
        }

        /************************************************************  
         * Description :在父元素下只创建单点,作为一个节点 
         *************************************************************/
        private MaterialNode CreateSingle(NodeObject node, MaterialNode parent)
        {
            MaterialNode mnode = CreateNodeBy(node);
            if (mnode != null)
            {
                SetMaterialNode(mnode, node);
                parent.Add(mnode);
            }
            return mnode;
        }

        /// <summary>
        /// Copies a node and, recursively, its whole subtree under the given parent. Branches stop
        /// the plain recursion: their components are collected as spec groups by CreateChild
        /// instead of becoming child nodes.
        /// </summary>
        private MaterialNode Create(NodeObject node, MaterialNode parent)
        {
            MaterialNode mnode = CreateSingle(node, parent);
            if (mnode == null)
                return null;
            //子类型是支管,直接转入处理
            if (node is Branch)
                CreateChild(node as Branch, mnode);
            else
            {
                //对象下子节点处理
                foreach (NodeObject subNode in node.SubObjects)
                    Create(subNode, mnode);
            }
            return mnode;
        }

        /// <summary>
        /// Fills a material node from a design node by reflection. Every public property with both
        /// a getter and a setter is read and stored in Properties under its own name, except the
        /// four handled separately. User-defined entries are then added with their own keys. Id,
        /// Name and Type are set last, with the Id turned into a string.
        /// </summary>
        private void SetMaterialNode(MaterialNode mNode, NodeObject node)
        {
            foreach (System.Reflection.PropertyInfo p in node.GetType().GetProperties())
            {
                if (p.GetGetMethod() != null && p.GetSetMethod() != null && p.GetGetMethod().GetParameters().Length <= 1 && p.GetSetMethod().GetParameters().Length <= 1)
                {
                    object value = null;
                    //获取节点NODE下的属性
                    value = p.GetValue(node, null);
                    string strName = p.Name;
                    switch (strName)
                    {
                        case "Id":
                        case "Name":
                        case "UserDefined":
                        case "Type":
                            break;
                        default:
                            mNode.Properties.Add(strName, value);
                            break;
                    }
                }
            }
            //加入属性
            foreach (KeyValuePair<string, object> strValue in node.UserDefined)
                mNode.Properties.Add(strValue.Key, strValue.Value);
            mNode.Id = node.Id.ToString();
            mNode.Name = node.Name;
            mNode.Type = node.Type;
        }

        /// <summary>
        /// Collects a branch's statistical items into its material branch. This only works when the
        /// parent was created as a MaterialBranch, which happens only for type "BRAN"; otherwise
        /// nothing is collected and null is returned. The head tube is handled first. Then, for
        /// each pipe component, the component itself is handled, followed by the tube that belongs
        /// to it. Each one is checked separately against the statistic flag and IsStatistical.
        /// </summary>
        private MaterialNode CreateChild(Branch theBranch, MaterialNode materialParent)
        {
            MaterialBranch mbranch = materialParent as MaterialBranch;
            if (mbranch == null)
                return null;
            // When statistic flags are in use, the head tube is counted only when the branch says
            // its tube can be counted, as component tubes are below.
            if (m_mSpec.UseStatisticFlag == false || theBranch.CanStaticalTube == true)
            {
                Tube theTube = theBranch.GetBranchHead().Tube;

                if (IsStatistical(theTube.Type, theTube.Shop))
                    CreateFromTube(theBranch.GetBranchHead().Tube, mbranch);
            }
            // Sub objects are enumerated as PipeComponent, so every child of a branch is treated
            // as a pipe component with its own tube.
            foreach (PipeComponent theCom in theBranch.SubObjects)
            {
                if (m_mSpec.UseStatisticFlag == false || theCom.CanStaticalComp == true)
                {
                    //统计元件
                    if (IsStatistical(theCom.Type, theCom.Shop))
                        CreateFromCom(theCom, mbranch);
                }

                if (m_mSpec.UseStatisticFlag == false || theCom.CanStaticalTube == true)
                {
                    if (IsStatistical(theCom.Tube.Type, theCom.Tube.Shop))
                        CreateFromTube(theCom.Tube, mbranch);
                }
            }
            return mbranch;
        }

        /// <summary>
        /// Adds one design component to its spec group. Each component counts as quantity 1, so
        /// three elbows sharing one spec sign id give a group with three members and TotalQuantity
        /// 3. If no group can be made, the component is dropped.
        /// </summary>
        private void CreateFromCom(PipeComponent com, MaterialBranch branch)
        {
            MaterialComponent mcom = new MaterialComponent();
            mcom.Id = com.Id.ToString();
            mcom.Name = com.Name;
            mcom.Type = com.Type;
            mcom.Shop = com.Shop;
            mcom.Quantity = 1;
            Spco theSpco = com.GetSpco();
            MaterialSpco mspco = CreateSpco(branch, theSpco, com);
            if (mspco != null)
            {
                mspco.Add(mcom);
                mspco.TotalQuantity += mcom.Quantity;
            }
        }

        /// <summary>
        /// Adds a tube's length to its spec group. Missing or invalid tubes are ignored. The Id
        /// gets a "TUBE" suffix so that it is not the same as the plain Id string of the tube.
        /// </summary>
        private void CreateFromTube(Tube theTube, MaterialBranch branch)
        {
            if (theTube == null || theTube.IsValide() == false)
                return;

            MaterialComponent mTube = new MaterialComponent();
            mTube.Id = theTube.Id.ToString() + "TUBE";
            mTube.Name = theTube.Name;
            mTube.Type = theTube.Type;
            mTube.Shop = theTube.Shop;
            // The length is increased by the specification allowance. For example, a length of
            // 1000 with TubeLengthEx 0.05 gives a quantity of 1050.
            mTube.Quantity = theTube.GetLength() * (1 + m_mSpec.TubeLengthEx);

            Spco theSpco = theTube.GetSpco();
            MaterialSpco mspco = CreateSpco(branch, theSpco, theTube);
            if (mspco != null)
            {
                mspco.Add(mTube);
                mspco.TotalQuantity += mTube.Quantity;
            }
        }

        /// <summary>
        /// Reads an outside diameter from the catalogue parameters. It uses the second parameter
        /// when there are at least two, the only one when there is exactly one, and 0.0 when there
        /// is no catalogue component or no parameters.
        /// </summary>
        private double TryGetExternalDiameter(Spco spco)
        {
            double diameter = 0.0;
            if (spco.CatalogueComponent != null)
            {
                if (spco.CatalogueComponent.Param.Count > 0)
                {
                    if (spco.CatalogueComponent.Param.Count > 1)
                        diameter = (double)spco.CatalogueComponent.Param[1];
                    else
                        diameter = (double)spco.CatalogueComponent.Param[0];
                }
            }
            return diameter;
        }

        /// <summary>
        /// Decides whether items of a generic type count, based on whether they are shop-built
        /// (fabrication) or site-built (erection). A mode of NotStatistic or ForbidStatistic
        /// excludes everything in that group. OnlyTubeStatistic lets only "TUBE" through. For
        /// example, a shop-built "GASK" under OnlyTubeStatistic returns false.
        /// </summary>
        private bool IsStatistical(string strGtype, bool bBuild)
        {
            //如果这个设计元件用于车间预制
            if (bBuild == true)
            {
                //都不需要统计
                if (m_mSpec.Fabrication == MaterialStatisticType.NotStatistic || m_mSpec.Fabrication == MaterialStatisticType.ForbidStatistic)
                    return false;
                else if (m_mSpec.Fabrication == MaterialStatisticType.OnlyTubeStatistic && strGtype != "TUBE")
                    return false;
            }
            else
            {
                //都不需要统计
                if (m_mSpec.Erection == MaterialStatisticType.NotStatistic || m_mSpec.Erection == MaterialStatisticType.ForbidStatistic)
                    return false;
                else if (m_mSpec.Erection == MaterialStatisticType.OnlyTubeStatistic && strGtype != "TUBE")
                    return false;
            }
            // Items that pass the fabrication or erection check still need their type switch to be
            // NormalStatic for tubes, gaskets, welds and bolts. Every other type counts.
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
                default:
                    return true;
            }
        }

        /// <summary>
        /// Records bore sizes on a new spec group and builds its bore text. A tube uses the bore at
        /// its arrive point. Reducers use points 1 and 2, and tees and crosses use points 1 and 3,
        /// giving text such as "100X80". Any other component uses point 1 alone, for example "50".
        /// </summary>
        private void SetItemForBore(MaterialSpco basalItem, DesignComponent desiComp)
        {
            //如果元件是一个管子
            if (desiComp is Tube)
            {
                Tube theTube = desiComp as Tube;
                double theBore = theTube.GetArrivePoint().Bore;
                basalItem.Bores.Add(theTube.GetArrivePoint().Bore);
                basalItem.Bore = theBore.ToString();
                return;
            }    

            if (desiComp is PipeComponent)
            {
                PipeComponent theCom = desiComp as PipeComponent;
                string upComType = theCom.Type.ToUpper();
                StringBuilder sbResult = new StringBuilder();
                switch (upComType)
                {
                    case "REDU":
                        basalItem.Bores.Add(theCom.GetPoint(1).Bore);
                        basalItem.Bores.Add(theCom.GetPoint(2).Bore);
                        break;
                    case "TEE":
                        basalItem.Bores.Add(theCom.GetPoint(1).Bore);
                        basalItem.Bores.Add(theCom.GetPoint(3).Bore);
                        break;
                    case "CROS":
                        basalItem.Bores.Add(theCom.GetPoint(1).Bore);
                        basalItem.Bores.Add(theCom.GetPoint(3).Bore);
                        break;
                    default:
                        basalItem.Bores.Add(theCom.GetPoint(1).Bore);
                        sbResult.Append(basalItem.Bores[0].ToString());
                        break;
                }//end switch
                // The two-bore text relies on the switch above having added both bores, so the
                // first two list entries are the sizes just read.
                if (upComType == "REDU" || upComType == "TEE" || upComType == "CROS")
                    sbResult.Append(basalItem.Bores[0] + "X" + basalItem.Bores[1]);
                basalItem.Bore = sbResult.ToString();
            }//end if
        }

        /// <summary>
        /// Prefixes a bore with "DN", so "100" becomes "DN100".
        /// </summary>
        private string GetBoreDescription(string strBore)
        {
            return "DN" + strBore;
        }

        /// <summary>
        /// Finds or creates a spec group in a separate container. An existing entry is looked up by
        /// comparing its Id with the spco's Id string. A new entry needs a catalogue Component
        /// owned by a Category. It gets its bores from the component parameters, with any parameter
        /// that is not a double recorded as 0.0, and it is added to the container.
        /// </summary>
        private MaterialSpco CreateInsulatedSpco(MaterialSpcos spcos, Spco spco, BaseContextHandleStrategy context)
        {
            MaterialSpco mspco = null;
            foreach (MaterialSpco mitems in spcos.Container)
            {
                if (mitems.Id == spco.Id.ToString())
                {
                    mspco = mitems;
                    break;
                }
            }
            if (mspco != null)
                return mspco;
            Component theComponent = spco.CatalogueComponent as Component;
            if (theComponent == null)
            {
                WriteMessage("SPCO " + spco.Id + " 不存在元件(Component)引用！");
                return null;
            }
            Category ownCat = theComponent.Owner as Category;
            if (ownCat == null)
                return null;
            mspco = new MaterialSpco();
            mspco.Id = spco.GetSignId(context);
            mspco.ItemCode = GetItemCode(spco.Name);
            mspco.SubType = GetSType(spco);
            mspco.GlobalType = GetGType(theComponent);
            mspco.Standard = GetStandard(spco);
            if (theComponent.Param.Count > 0)
            {
                foreach (object o in theComponent.Param)
                {
                    if (o is double)
                        mspco.Bores.Add((double)o);
                    else
                        mspco.Bores.Add(0.0);
                }
            }
            SetItemForDetailText(mspco, spco, context);
            SetItemForMaterialText(mspco, spco);
            spcos.Add(mspco);
            return mspco;
        }


        /// <summary>
        /// Finds or creates the spec group for a design component within one branch. Groups are
        /// keyed by the spco's sign id in the component's context, so components sharing that id
        /// share one group. All descriptive fields come from the first component that creates the
        /// group; later members only add to its quantity.
        /// </summary>
        private MaterialSpco CreateSpco(MaterialBranch branch, Spco spco, DesignComponent desiComp)
        {
            if (spco == null)
            {
                WriteMessage(desiComp.Type + " " + desiComp.Id + " 不存在等级引用！");
                return null;
            }
            string strID = null;
            strID = spco.GetSignId(desiComp.GetContext());

            foreach (MaterialNode mitems in branch.Container)
            {
                if (mitems.Id == strID)
                    return mitems as MaterialSpco;
            }

            Component theComponent = spco.CatalogueComponent as Component;
            if (theComponent == null)
            {
                WriteMessage("SPCO " + spco.Id + " 不存在元件(Component)引用！");
                return null;
            }

            // Name starts as the spco name, but SetItemForDetailText below replaces it with the
            // detail text name whenever detail text exists.
            MaterialSpco mspco = new MaterialSpco();
            mspco.Id = strID;
            mspco.Name = spco.Name;
            mspco.ItemCode = GetItemCode(spco.Name);
            mspco.SubType = GetSType(spco);
            mspco.GlobalType = GetGType(theComponent);
            mspco.Standard = GetStandard(spco);

            // User-defined values of the first component are copied onto the group.
            foreach (KeyValuePair<string, object> p in desiComp.UserDefined)
            {
                mspco.Properties.Add(p.Key, p.Value);
            }
            
            SetItemForBore(mspco, desiComp);
            SetItemForDetailText(mspco, spco, desiComp.GetContext());
            SetItemForProp(mspco, spco);
            SetItemForMaterialText(mspco, spco);
            branch.Add(mspco);
            return mspco;
        }

        /// <summary>
        /// Gets the sub type from the spco. When it is empty, null or "A", it falls back to the sub
        /// type of the catalogue component's owning Category, if there is one.
        /// </summary>
        private string GetSType(Spco spco)
        {
            if (spco == null)
                return null;
            string spstype = spco.GetSType();
            if (spstype == null || spstype == string.Empty || spstype.Trim() == "A")
            {
                CatalogueComponent theCom = spco.CatalogueComponent;
                if (theCom != null && theCom.Owner is Category)
                {
                    Category cata = theCom.Owner as Category;
                    spstype = cata.GetSType();
                }
            }
            return spstype;
        }

        /// <summary>
        /// Keeps only the text after the last slash, so "/A/B/C123" becomes "C123". Text without a
        /// slash is returned unchanged, and null stays null.
        /// </summary>
        private string GetItemCode(string strItemCode)
        {
            if (strItemCode == null)
                return null;
            int index = strItemCode.LastIndexOf("/");
            if (index != -1)
            {
                strItemCode = strItemCode.Substring(index + 1);
            }
            return strItemCode;
        }

        /// <summary>
        /// Uses the catalogue component's generic type, falling back to its owner's type when the
        /// component's type is blank. The result is never null: a missing type becomes an empty
        /// string.
        /// </summary>
        private string GetGType(CatalogueComponent scom)
        {
            string strGType = string.Empty;
            if (scom != null)
            {
                strGType = scom.GType;
                if (strGType == null || strGType.Trim() == string.Empty)
                {
                    strGType = (scom.Owner as Category).GType;
                }
            }
            if (strGType == null)
                strGType = string.Empty;
            return strGType;
        }

        /// <summary>
        /// Copies the weights and up to three wall thickness values from the property data. Missing
        /// property data is reported and leaves these fields unset. A list with fewer than three
        /// entries fills only the leading thickness fields.
        /// </summary>
        private void SetItemForProp(MaterialSpco basalItem, Spco spco)
        {
            Propcon.PropconDomain.PropconComponentData rz = spco.PropconComponentData;
            if (rz == null)
            {
                WriteMessage("SPCO " + spco.Id + " 不存在特性库的引用！");
                return;
            }

            basalItem.Weight = rz.Weight;
            basalItem.IWeight = rz.IWeight;
            if (rz.SdthicknessArray == null)
                return;
            int count = rz.SdthicknessArray.Count;
            if (count > 0)
                basalItem.Thickness1 = (double)rz.SdthicknessArray[0];
            if (count > 1)
                basalItem.Thickness2 = (double)rz.SdthicknessArray[1];
            if (count > 2)
                basalItem.Thickness3 = (double)rz.SdthicknessArray[2];
        }

        /// <summary>
        /// Copies the X, Y and Z material texts. If the spco has no material text, this is reported
        /// and the fields are left unset.
        /// </summary>
        private void SetItemForMaterialText(MaterialSpco basalItem, Spco spco)
        {
            MaterialText mt = spco.MaterialText;
            if (mt == null)
            {
                WriteMessage("SPCO " + spco.Id + " 不存在对MaterialText的引用！");
                return;
            }
            basalItem.XText = mt.Xtext;
            basalItem.YText = mt.Ytext;
            basalItem.ZText = mt.Ztext;
        }

        /// <summary>
        /// Fills the name, short code, symbol key and expression-based texts from the spco's detail
        /// text, each cut to the maximum length. An exception part way through is logged, and the
        /// fields set before it stay set.
        /// </summary>
        private void SetItemForDetailText(MaterialSpco basalItem, Spco spco, BaseContextHandleStrategy context)
        {
            try
            {
                DetailText dt = spco.Detailtext;
                if (dt == null)
                {
                    WriteMessage("SPCO " + spco.Id + " 不存在DetailText引用！");
                    return;
                }
                basalItem.Remark = "";
                basalItem.Name = dt.Dpfname;
                basalItem.ShortCode = dt.Scode;
                basalItem.SymbolKey = dt.Skey;                
                basalItem.Spec = TrimMaxString(spco.GetSdteSpec(context));            
                basalItem.RText = TrimMaxString(spco.GetSdteRtext(context));
                basalItem.SText = TrimMaxString(spco.GetSdteStext(context));
                basalItem.TText = TrimMaxString(spco.GetSdteTtext(context));
            }
            catch (Exception err)
            {
                ErrorManager.Error(err);
            }
        }

        /// <summary>
        /// Cuts text to MaxCharLength characters when that limit is positive. For example, with a
        /// limit of 10, a 15-character string keeps its first 10. A limit of zero or less means no
        /// limit, and null or empty text is returned as it is.
        /// </summary>
        private string TrimMaxString(string strSrc)
        {
            if(strSrc==null||strSrc == "")
                return strSrc;
            if(m_mSpec.MaxCharLength > 0 && strSrc.Length>m_mSpec.MaxCharLength)
                return strSrc.Substring(0, m_mSpec.MaxCharLength);
            return strSrc;
        }

        /// <summary>
        /// Chooses a spec text by falling back step by step. It tries the spco's own detail text,
        /// then the detail text referenced by the catalogue component, then the owning Category's
        /// detail text, and finally a default built from sizes. Each text is parsed in its owner's
        /// context, and a blank result moves on to the next source.
        /// </summary>
        private void SetItemForSpec(MaterialSpco basalItem, string strGType, Spco spco)
        {
            if (spco == null)
                return;
            if (spco.CatalogueComponent == null)
                return;
            CatalogueComponent cc = spco.CatalogueComponent;
            string strSpec = spco.Detailtext != null ? TryPraseString(spco.Detailtext.Cspc, spco.GetContext()) : string.Empty;
            if (strSpec == null || strSpec.Trim() == string.Empty)
            {
                if (!ObjectId.IsNull(cc.Dtref))
                {
                    DetailText dt = cc.Accessor.Get(cc.Dtref) as DetailText;
                    if (dt != null)
                        strSpec = TryPraseString(dt.Cspc, cc.GetContext());
                }
            }

            if (strSpec == null || strSpec.Trim() == string.Empty)
            {
                Category owner = cc.Owner as Category;
                if (owner != null && owner.GetDetailText() != null)
                    strSpec = TryPraseString(owner.GetDetailText().Cspc, owner.GetContext());
            }
            if (strSpec == null || strSpec.Trim() == string.Empty)
                strSpec = GetDefaultSpec(strGType, spco);
            basalItem.Spec = strSpec;
        }

        /// <summary>
        /// Builds a size text when no spec text is found. Tubes use outside diameter and wall
        /// thickness, for example "168.3x7.11", or the diameter alone when the thickness is
        /// missing. Other types list their catalogue bores, for example "DN100x50". A null or empty
        /// type gives an empty string.
        /// </summary>
        private string GetDefaultSpec(string strGType, Spco spco)
        {
            string strResult = string.Empty;
            CatalogueComponent cc = spco.CatalogueComponent;
            switch (strGType)
            {
                case null:
                case "":
                    break;
                case "FTUB":
                case "TUBE":
                    double thickness = -1;
                    if (spco.PropconComponentData != null && spco.PropconComponentData.SdthicknessArray != null && spco.PropconComponentData.SdthicknessArray.Count > 0)
                        thickness = Convert.ToDouble(spco.PropconComponentData.SdthicknessArray[0]);
                    double diameter = -1;
                    if (cc != null && cc.Param != null && cc.Param.Count>1)
                        diameter = Convert.ToDouble(cc.Param[1]);
                    if (diameter > 0 && thickness > 0)
                        strResult = string.Format("{0}x{1}", diameter, thickness);
                    else if (diameter > 0)
                        strResult = string.Format("{0}", diameter);
                    break;
                default:
                    // The default branch calls the catalogue component without a null check,
                    // unlike the tube branch.
                    List<double> dns = cc.GetBoreList();
                    if (dns != null)
                    {
                        strResult = "DN";
                        for (int i = 0; i < dns.Count; i++)
                        {
                            if (i != 0)
                                strResult += "x";
                            strResult += dns[i].ToString();
                        }
                    }
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Finds the standard code by falling back step by step. It tries the spco's detail text,
        /// then the catalogue component's referenced detail text, then the Category's detail text,
        /// and then the Category's standard values. The catalogue and Category fallbacks are only
        /// tried when the component has a detail text reference. The result is trimmed, null
        /// becomes empty, and any exception gives an empty string.
        /// </summary>
        private string GetStandard(Spco spco)
        {
            try
            {
                string strResult = null;
                if (spco.Detailtext != null)
                    strResult = spco.Detailtext.Scode;
                if (strResult == null || strResult.Trim() == string.Empty)
                {
                    CatalogueComponent cc = spco.CatalogueComponent;
                    if (cc != null)
                    {
                        if (!ObjectId.IsNull(cc.Dtref))
                        {
                            DetailText dt = cc.Accessor.Get(cc.Dtref) as DetailText;
                            if (dt != null && dt.Scode != null && dt.Scode.Trim() != string.Empty)
                                strResult = dt.Scode;
                            else
                            {
                                Category owner = cc.Owner as Category;
                                if (owner != null)
                                {
                                    dt = owner.GetDetailText();
                                    if (dt != null && dt.Scode != null && dt.Scode.Trim() != string.Empty)
                                        strResult = dt.Scode;
                                    else
                                    {
                                        strResult = owner.GetSStandard();
                                        if (strResult == null)
                                            strResult = owner.Cstandard;
                                    }
                                }
                            }
                        }//if(cc.Dtref)
                    }
                }
                if (strResult == null)
                    strResult = string.Empty;
                else
                    strResult = strResult.Trim();
                return strResult;
            }
            catch (Exception err)
            {
                ErrorManager.Error(err);
                return string.Empty;
            }
        }

        /// <summary>
        /// Evaluates text as an expression in the given context, when there is one, and cuts the
        /// result to MaxCharLength if that limit is positive. Blank input gives an empty string,
        /// and a parsing failure is logged and also gives an empty string.
        /// </summary>
        private string TryPraseString(string strChar, ContextHandleStrategy context)
        {
            try
            {
                if (strChar == null || strChar.Trim() == string.Empty)
                    return string.Empty;
                if (context != null)
                    strChar = ExpParser.ParseString(strChar, context);
                int maxlength = m_mSpec.MaxCharLength;
                if (maxlength <= 0 || maxlength >= strChar.Length)
                    return strChar;
                return strChar.Substring(0, maxlength);
            }
            catch (Exception err)
            {
                ErrorManager.Error(err);
            }
            return string.Empty;
        }

        /// <summary>
        /// All missing-reference warnings go through ErrorManager, the same path used for
        /// exceptions.
        /// </summary>
        private void WriteMessage(string strMessage)
        {
            ErrorManager.Error(strMessage);
        }
    }
}
