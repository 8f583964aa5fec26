/*
 * Turns a chain of tube components joined by one bolted connection into bolt list entries and
 * material specifications. CreateBoltItem reads the bolt holes at the first item's leave port, the
 * last item's arrive port and an inner bolted component if there is one, looks up a catalogue bolt
 * in Spec for each hole pair, and computes its length from the hole thicknesses and the gap
 * between the chain's end points. Equal bolts are merged into BoltItems by a key of catalogue id,
 * bolt type and length, and each new key also gets a MaterialSpco in the caller's dictionary.
 * Items and Spec must be set before CreateBoltItem, and the helpers that index Items assume it is
 * not empty.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Draft.Arrangement;
using Pelretec.Draft.Specification;
using Pelretec.Catalogue.Interface;
using RalriNo;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 螺栓单元。
    /// </summary>
    sealed class BoltUnit
    {
        private Pelretec.Catalogue.CatalogueDomain.Spec m_Spec;

        /// <summary>
        /// 螺栓统计
        /// </summary>
        /// <param name="mSpec"></param>
        /// <returns></returns>
        public bool CanStatic(MaterialSpec mSpec)
        {
            // Only the OnlyNozzleBoltNotStatistic setting can exclude a unit: then a chain that
            // starts or ends at a BranchEndComponent is not counted, and every other setting
            // counts it.
            if (mSpec.Bolt == MaterialStatisticType.OnlyNozzleBoltNotStatistic)
            {
                if (Items[0] is BranchEndComponent || Items[Items.Count - 1] is BranchEndComponent)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return true;
        }

        #region Properties
        //串成构件
        public List<ITubeComponent> Items = new List<ITubeComponent>();
        public List<BoltItem> BoltItems = new List<BoltItem>();//当前分支的螺栓清单项
        /// <summary>
        /// BoltItems keeps distinct bolts in first-seen order while this dictionary indexes the
        /// same objects by key, so a repeated key raises an existing count instead of adding a row.
        /// </summary>
        private Dictionary<string, BoltItem> m_dictory = new Dictionary<string, BoltItem>();
        public Pelretec.Catalogue.CatalogueDomain.Spec Spec
        {
            get
            {
                return m_Spec;
            }
            set
            {
                m_Spec = value;
            }
        }
        #endregion

        /// <summary>
        /// 获取螺栓连接的构建：螺栓连接的Flange构建，
        /// 如果螺栓连接的构建没有Flange构建，则选一个分支
        /// </summary>
        /// <returns></returns>
        public ITubeComponent GetAttachComponent()
        {
            //连接刚性元件
            foreach (ITubeComponent tem in Items)
            {
                // A flange anywhere in the chain is preferred; otherwise the end that is not a
                // branch end is returned, judged from the first item alone. Items must not be
                // empty.
                if (tem.Type == "FLAN")
                {
                    return tem;
                }
            }

            //如果刚性元件里没有Flange,使用管子连接
            if (Items[0] is BranchEndComponent)
            {
                return Items[Items.Count - 1];
            }
            else
            {
                return Items[0];
            }
        }

        /// <summary>
        /// 创建螺栓清单项
        /// </summary>
        public void CreateBoltItem(Dictionary<string,MaterialSpco> dictory)
        {
            // Without components or a spec nothing can be looked up, so no items are created.
            if (Items.Count == 0 || Spec == null)
            {
                return;
            }
            // The first item contributes its leave port and the last its arrive port, the two
            // faces the bolts pass through.
            List<BoltPortHole> firstHoleList = GetBoltPortList(Items[0], Items[0].Leave);
            List<BoltPortHole> secondHoleList = GetBoltPortList(Items[Items.Count - 1], Items[Items.Count - 1].Arrive);
            // A hole-count mismatch is reported but not fatal; the loop below pairs only as many
            // holes as the shorter list holds, e.g. 8 and 4 holes give 4 pairs.
            if (firstHoleList.Count != secondHoleList.Count)
            {
                string strMessage = (Items[0] as NodeObject).GetDescName() + "(Id=" + Items[0].ToString() + ")";
                strMessage += "和";
                strMessage += (Items[Items.Count - 1] as NodeObject).GetDescName() + "(Id=" + Items[Items.Count - 1].ToString() + ")";
                strMessage += "对应的螺栓孔的个数不一致";
                ErrorManager.Error(strMessage);
            }

            //查找螺栓连接的刚性元件
            List<BoltPortHole> midHoleList = null;
            // Only inner items are checked; the first whose arrive connection type starts with 'W'
            // supplies a third hole list that joins each pair's bolt query.
            for (int index = 1; index < Items.Count - 1; index++)
            {
                ITubeComponent tem = Items[index];
                string connectType = tem.GetArrivePoint().ConnectionType;
                if (connectType != null && connectType[0] == 'W')//螺栓连接
                {
                    midHoleList = GetBoltPortList(tem, tem.Arrive);
                    break;
                }
            } 

            // One context is reused for every hole: its BoltType and BoltLength are set just
            // before CreateMaterilaSpco, which parses catalogue texts against them, so those
            // assignments must stay ahead of that call.
            ContextHandleStrategyForBoltSpco baseContext = GetBoltContextForSpco(GetSpco());//螺栓清册描述上下文
            if (baseContext == null)
            {
                return;
            }
            for (int index = 0; index < (firstHoleList.Count < secondHoleList.Count ? firstHoleList.Count : secondHoleList.Count); index++)
            {
                BoltPortHole holeItem = firstHoleList[index];
                BoltPortHole secondItem = secondHoleList[index];
                Spco boltSpco = null;
                if (midHoleList != null && midHoleList.Count > index)
                {
                    // The inner component's hole at the same index is added to the query, so its
                    // bolt type can decide the catalogue bolt when both end holes are plain BOLT.
                    boltSpco = QueryBoltSpco(Spec, holeItem, secondItem, midHoleList[index]);
                }
                else
                {
                    boltSpco = QueryBoltSpco(Spec, holeItem, secondItem);
                }
                if (boltSpco != null)
                {
                    StandardBolt standardBolt = boltSpco.StandardBolt;
                    if (standardBolt != null)
                    {
                        double dBoltLength = GetStandardBoltLength(holeItem.Thickness, secondItem.Thickness,standardBolt);
                        string strType = standardBolt.GetBoltType();
                        baseContext.BoltType = strType;
                        baseContext.BoltLength = dBoltLength;
                        //唯一Id
                        string strBoltId = boltSpco.Id.ToString() + strType + dBoltLength.ToString();
                        BoltItem bItem = null;
                        if (m_dictory.TryGetValue(strBoltId,out bItem))
                        {
                            // Each matched hole pair counts as one bolt; the material
                            // specification is created only on a key's first occurrence.
                            bItem.BoltCount += 1;
                        }
                        else
                        {
                            bItem = new BoltItem();
                            bItem.BoltId = strBoltId;
                            bItem.BoltCount = 1;
                            BoltItems.Add(bItem);
                            m_dictory.Add(strBoltId, bItem);
                            CreateMaterilaSpco(strBoltId, boltSpco, baseContext, dictory);
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// 获取构件所定的规格构件
        /// </summary>
        public Spco GetSpco()
        {
            // Searches the first item, then the last, then the inner items in order, and returns
            // the first non-null spec component or null.
            Spco spco = null;
            spco = Items[0].GetSpco();
            if (spco == null)
            {
                spco = Items[Items.Count - 1].GetSpco();
            }
            if (spco == null)
            {
                for (int index = 1; index < Items.Count - 1; index++)
                {
                    spco = Items[index].GetSpco();
                    if (spco != null)
                    {
                        break;
                    }
                }
            }
            return spco;

        }

        /// <summary>
        /// 构件规格构件的上下文
        /// </summary>
        /// <param name="spco"></param>
        /// <returns></returns>
        private ContextHandleStrategyForBoltSpco GetBoltContextForSpco(Spco spco)
        {
            if (spco == null)
            {
                return null;
            }
            return new ContextHandleStrategyForBoltSpco(spco);
        }

        /// <summary>
        /// 创建螺栓清册规格构件
        /// </summary>
        /// <param name="strBoltId"></param>
        /// <param name="boltSpco"></param>
        /// <param name="baseContext"></param>
        private void CreateMaterilaSpco(string strBoltId, Spco boltSpco, ContextHandleStrategyForBoltSpco baseContext, Dictionary<string,MaterialSpco> dictory)
        {
            // The dictionary belongs to the caller, so a key already present, e.g. from another
            // unit, is left as it is and nothing is parsed again.
            MaterialSpco materialSpco = null;
            if (!dictory.TryGetValue(strBoltId,out materialSpco))
            {
                materialSpco = new MaterialSpco();

                materialSpco.Id = strBoltId;
                materialSpco.ItemCode = baseContext.BoltType;
                materialSpco.SubType = boltSpco.Tanswer;
                materialSpco.GlobalType = "BOLT";

                MaterialText matText = boltSpco.MaterialText;
                if (matText != null && baseContext != null)
                {
                    materialSpco.XText = matText.Xtext;
                    materialSpco.YText = matText.Ytext;
                    materialSpco.ZText = matText.Ztext;
                }

                DetailText dtText = boltSpco.Detailtext;
                if (dtText != null && baseContext != null)
                {
                    materialSpco.Standard = dtText.Scode;
                    materialSpco.Remark = "";
                    materialSpco.Name = dtText.Dpfname;
                    materialSpco.ShortCode = dtText.Scode;
                    materialSpco.SymbolKey = dtText.Skey;
                    // These texts are expressions evaluated against baseContext, which at this
                    // point holds the bolt type and length of the hole pair that created the key.
                    materialSpco.Spec = ExpParser.ParseString(dtText.Cspc, baseContext);
                    materialSpco.RText = ExpParser.ParseString(dtText.Rtext, baseContext);
                    materialSpco.SText = ExpParser.ParseString(dtText.Stext, baseContext);
                    materialSpco.TText = ExpParser.ParseString(dtText.Ttext, baseContext);
                }
                dictory.Add(strBoltId, materialSpco);
            }
        }

        /// <summary>
        /// 计算螺栓长度
        /// </summary>
        /// <param name="dThickness1"></param>
        /// <param name="dThickness2"></param>
        private double GetStandardBoltLength(double dThickness1, double dThickness2, StandardBolt standardBolt)
        {
            // Length is the extra length plus every bit length, both hole thicknesses and the gap
            // between the chain's end points, then rounded by the diameter table when one exists.
            // E.g. extra 5, bit lengths 16 and 3, thicknesses 20 and 20 and a gap of 3 sum to 67
            // before rounding. If anything throws, the error is reported and the partial sum is
            // returned.
            double dLength = 0;
            try
            {
                dLength += standardBolt.Xtralength;
                if (standardBolt.Bitlength != null)
                {
                    foreach (double dTem in standardBolt.Bitlength)
                    {
                        dLength += dTem;
                    }
                }
                dLength = dLength + dThickness1 + dThickness2;
                //管子长度
                dLength += GetBoltDistance();
                if (standardBolt != null && standardBolt.BoltDiameterTable != null)
                {
                    dLength = standardBolt.BoltDiameterTable.GetRoundLength(dLength);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }            
            return dLength;
        }

        /// <summary>
        /// One bolt hole, with thickness and diameter already evaluated from catalogue expressions;
        /// a default instance has zeros and a null type.
        /// </summary>
        struct BoltPortHole
        {
            public int Number;
            public string BoltType;
            public double Thickness;
            public double Diameter;
        }

        /// <summary>
        /// 获取螺栓的规格构件
        /// </summary>
        /// <param name="boltSpec"></param>
        /// <param name="boltPortHoles"></param>
        /// <returns></returns>
        private Spco QueryBoltSpco(Pelretec.Catalogue.CatalogueDomain.Spec boltSpec,params BoltPortHole[] boltPortHoles)
        {
            // With no holes nothing can be matched. The diameter comes from the first hole, and
            // the bolt type is the first one that is not BOLT, otherwise the default search
            // marker. The search runs on Spec and returns the first match or null.
            if (boltPortHoles.Length == 0)
            {
                return null;
            }
            double dDiameter = boltPortHoles[0].Diameter;
            string strType = "BOLT";
            foreach (BoltPortHole hole in boltPortHoles)
            {
                if (hole.BoltType != "BOLT")
                {
                    strType = hole.BoltType;
                    break;
                }
            }            
            SpecCriteria criteria = new SpecCriteria();
            criteria.Add(SearchFor.eByType, "BOLT");//类型
            criteria.Add(SearchFor.eByBoltDiameter, dDiameter);//直径
            criteria.Add(SearchFor.eByBoltType, strType != "BOLT" ? strType: SearchValueType.eStringForDefault);//螺栓代码
            List<Spco> boltSpcos = criteria.List(Spec).GetListSpco();
            if (boltSpcos.Count > 0)
            {
                return boltSpcos[0];
            }

            return null;
        }

        private List<BoltPortHole> GetBoltPortList(ITubeComponent item,int nPort)
        {
            List<BoltPortHole> holeList = new List<BoltPortHole>();
            try
            {
                Spco spco = null;
                BaseContextHandleStrategy baseContext = null;
                ITubeComponent portItem = item;
                // A branch end stands for what it references: a nozzle always uses port 1, while a
                // pipe component uses its own connect port, and its own type and bores when it
                // implements ITubeComponent. Any other item leaves spco null and yields an empty
                // list.
                if (item is BranchEndComponent)
                {
                    DesignComponent designRef = (item as BranchEndComponent).RefObject;
                    if (designRef is DesNozzle)
                    {
                        DesNozzle nozzle = designRef as DesNozzle;
                        spco = nozzle.GetSpco();
                        baseContext = nozzle.GetContext();
                        nPort = 1;
                    }
                    else if (designRef is PipeComponent)
                    {
                        PipeComponent pipeCom = designRef as PipeComponent;
                        spco = pipeCom.GetSpco();
                        baseContext = pipeCom.GetContext();
                        nPort = pipeCom.GetConnectPort();
                        portItem = (pipeCom as ITubeComponent) ?? item;
                    }
                }
                else if (item is PipeComponent)
                {
                    spco = item.GetSpco();
                    baseContext = item.GetContext();
                }
                if (spco == null)
                {
                    return holeList;
                }
                Component catCom = spco.CatalogueComponent as Component;
                if (catCom == null)
                {
                    return holeList;
                }
                List<BoltSet> boltSetList = catCom.GetBoltSetList();
                BoltSet boltSet = null;
                string type = portItem.Type;
                // A single bolt set is used as is; with two, they are ordered so oneBoltSet is the
                // larger by Compare; with none or more than two, boltSet stays null and the list
                // is empty.
                if (boltSetList.Count == 1)
                {
                    boltSet = boltSetList[0];
                }
                else if (boltSetList.Count == 2)
                {
                    BoltSet oneBoltSet = boltSetList[0];
                    BoltSet twoBoltSet = boltSetList[1];
                    int value = Compare(oneBoltSet, twoBoltSet, baseContext);
                    if (value < 0)
                    {
                        BoltSet tem = oneBoltSet;
                        oneBoltSet = twoBoltSet;
                        twoBoltSet = tem;
                    }
                    // calNumber is the port whose bore is compared with this port's: for a tee or
                    // cross, port 1 when this is port 3 or higher and port 3 when it is port 1 or
                    // 2; otherwise port 2 for port 1 and port 1 for any other port.
                    int calNumber = 1;
                    if (type == PdmsTypeManager.TEE || type == PdmsTypeManager.CROS)
                    {
                        if (nPort >= 3)
                        {
                            calNumber = 1;
                        }
                        else if(nPort <= 2)
                        {
                            calNumber = 3;
                        }
                    }
                    else
                    {
                        if (nPort == 1)
                        {
                            calNumber = 2;
                        }
                    }

                    double dCalBoe = portItem.GetPoint(calNumber).Bore;
                    double dhisBore = portItem.GetPoint(nPort).Bore;
                    // When the reference bore is at least this port's bore, this end takes the
                    // smaller set. E.g. on a reducer with bore 100 at port 1 and 50 at port 2,
                    // port 2 compares 100 ≥ 50 and takes the smaller set, while port 1 compares 50
                    // ≥ 100, fails and takes the larger.
                    if (dCalBoe >= dhisBore)
                    {
                        boltSet = twoBoltSet;
                    }
                    else
                    {
                        boltSet = oneBoltSet;
                    }
                }
                if (boltSet != null)
                {
                    // Every BoltPort child becomes one hole, in child order; other children are
                    // skipped.
                    foreach (NodeObject tem in boltSet.SubObjects)
                    {
                        if (tem is BoltPort)
                        {
                            BoltPort boltPort = tem as BoltPort;
                            BoltPortHole node = new BoltPortHole();
                            node.Number = boltPort.Number;
                            node.BoltType = boltPort.Btype;
                            node.Thickness = ParseExp(boltPort.Bthkness, baseContext);
                            node.Diameter = ParseExp(boltPort.Bdiameter, baseContext);
                            holeList.Add(node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and whatever holes were read before it are returned.
                ErrorManager.Error(ex);
            }            

            return holeList;
        }

        /// <summary>
        /// 获取螺栓连接组中螺栓孔数最多的，或者当孔数一样时，孔径最大，或者当孔径一样时，法兰厚度最大的
        /// </summary>
        /// <param name="firstBoltSet"></param>
        /// <param name="secondBoltSet"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private int Compare(BoltSet firstBoltSet, BoltSet secondBoltSet, ContextHandleStrategy context)
        {
            // Orders two bolt sets by hole count, then first-hole diameter, then first-hole
            // thickness, returning 1, −1 or 0 as the first set is larger, smaller or equal.
            if (firstBoltSet.Count > secondBoltSet.Count)
            {
                return 1;
            }
            else if (firstBoltSet.Count < secondBoltSet.Count)
            {
                return -1;
            }
            BoltPortHole holePort1 = GetFirstHole(firstBoltSet, context);
            BoltPortHole holePort2 = GetFirstHole(secondBoltSet, context);
            if (holePort1.Diameter > holePort2.Diameter)
            {
                return 1;
            }
            else if (holePort1.Diameter < holePort2.Diameter)
            {
                return -1;
            }
            else
            {
                if (holePort1.Thickness > holePort2.Thickness)
                {
                    return 1;
                }
                else if (holePort1.Thickness < holePort2.Thickness)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 获取螺栓连接组中第一个螺栓
        /// </summary>
        /// <param name="boltSet"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private BoltPortHole GetFirstHole(BoltSet boltSet, ContextHandleStrategy context)
        {
            // Only the first BoltPort child is read; a set without one yields a zeroed hole.
            foreach (NodeObject tem in boltSet.SubObjects)
            {
                if (tem is BoltPort)
                {
                    BoltPort boltPort = tem as BoltPort;
                    BoltPortHole node = new BoltPortHole();
                    node.Number = boltPort.Number;
                    node.BoltType = boltPort.Btype;
                    node.Thickness = ParseExp(boltPort.Bthkness, context);
                    node.Diameter = ParseExp(boltPort.Bdiameter, context);
                    return node;
                }
            }
            return new BoltPortHole();
        }

        /// <summary>
        /// 解析属性集中变量的值
        /// </summary>
        /// <param name="strExp">带属性集的变量</param>
        /// <param name="context">解析属性上下文</param>
        /// <returns>变量相应的属性值</returns>
        private double ParseExp(string strExp, ContextHandleStrategy context)
        {
            // A failed evaluation is reported and read as 0, so a bad thickness adds nothing to
            // the bolt length and a bad diameter searches for diameter 0.
            try
            {
                return (double)ExpParser.ParseExp(strExp, context);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return 0.0;
            }            
        }

        private double GetBoltDistance()
        {
            // Straight-line distance from the first item's leave point to the last item's arrive
            // point, added to the bolt length as the gap between the bolted faces.
            GeAxis3d startAxis = Items[0].GetLeavePoint().Axis;
            GePoint3d ptPoint = startAxis.Location;
            return ptPoint.DistanceTo(Items[Items.Count - 1].GetArrivePoint().Axis.Location);
        }
    }
}
