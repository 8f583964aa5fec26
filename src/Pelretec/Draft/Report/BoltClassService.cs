/*
 * Splits a branch's components into bolt units that run from one flanged joint (connection type
 * starting with F or L) to the next, with only G- or W-type components allowed in between. Each
 * unit is then turned into Bolt records by one of two strategies chosen once in the constructor.
 * The simple strategy copies the first StandardBolt found on the unit's components. The detailed
 * strategy reads bolt-hole data from the catalogue bolt sets at both joint faces and queries the
 * bolt spec once per hole. It computes each bolt's length from the face thicknesses plus the gap
 * between the faces, and adds attached items listed on the standard bolt.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Interface;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using RalriNo;
using Pelretec.Design.Primitives;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// The only state is the strategy flag, so one instance gives the same kind of output for every
    /// branch passed to CreateBolts.
    /// </summary>
    class BoltClassService
    {
        /// <summary>
        /// Describes one bolt unit. First opens the unit and its leave side is the joint, and End
        /// closes it with its arrive side. WaferValve is the first interior component whose arrive
        /// connection type starts with W, or null.
        /// </summary>
        private struct ComponentInfo
        {
            public ITubeComponent First;
            public ITubeComponent End;
            public ITubeComponent WaferValve;

            public ComponentInfo(ITubeComponent first, ITubeComponent wafervalve, ITubeComponent end)
            {
                First = first;
                End = end;
                WaferValve = wafervalve;
            }
        }

        /// <summary>
        /// Values read from one BoltPort of a catalogue bolt set. Thickness and Diameter are
        /// evaluated expressions and become 0 when evaluation fails.
        /// </summary>
        struct BoltPortHole
        {
            public Int32 Number;
            public String BoltType;
            public Double Thickness;
            public Double Diameter;
        }

        /// <summary>
        /// When true, CreateBolts uses InitSecondBolt (per-hole bolts with computed lengths); when
        /// false it uses InitFirstBolt.
        /// </summary>
        bool m_bIsNewMethod;

        public BoltClassService(bool bIsNewMethod)
        {
            m_bIsNewMethod = bIsNewMethod;
        }


        /// <summary>
        /// Results are concatenated in unit order. A branch with no F/L joints produces no units
        /// and therefore an empty list.
        /// </summary>
        public List<Bolt> CreateBolts(Branch branch)
        {
            List<Bolt> bolts = new List<Bolt>();
            List<List<ITubeComponent>> boltUnits = CreateBoltUnits(branch);
            foreach (var boltUnit in boltUnits)
            {
                ComponentInfo info = GetComponentsWithBolt(boltUnit);
                if(m_bIsNewMethod)
                    bolts.AddRange(InitSecondBolt(info));
                else
                    bolts.AddRange(InitFirstBolt(info));
            }
            return bolts;
        }

        // 计算第一道焊缝的下料时考虑螺栓长度及数量
        private List<Bolt> InitFirstBolt(ComponentInfo info)
        {
            // Candidates are checked wafer valve first, then First, then End. Only the first one
            // whose spco carries a StandardBolt yields a FirstBolt, so the result holds zero or
            // one bolt and no length or diameter is computed here.
            List<Bolt> result = new List<Bolt>();

            List<ITubeComponent> compList = new List<ITubeComponent>();
            if(info.WaferValve != null)
            {
                compList.Add(info.WaferValve);
            }
            if(info.First != null)
            {
                compList.Add(info.First);
            }
            if(info.End != null)
            {
                compList.Add(info.End);
            }


            foreach(ITubeComponent item in compList)
            {
                Spco spco = item.GetSpco();
                if (spco != null)
                {
                    StandardBolt standardBolt = spco.StandardBolt;
                    if (standardBolt != null)
                    {
                        FirstBolt boltOne = new FirstBolt();
                        boltOne.StandardBolt = standardBolt;
                        result.Add(boltOne);

                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Start holes are read at First's leave port and end holes at End's arrive port. A count
        /// mismatch is logged but processing continues, and CreateBolt then walks the longer list.
        /// </summary>
        private List<Bolt> InitSecondBolt(ComponentInfo info)
        {
            Spec boltSpec = GetBoltSpec(info);
            // Without a bolt spec no bolt query can be made, so the unit yields no bolts after the
            // error is logged.
            if (boltSpec == null)
            {
                ErrorManager.Error(string.Format("Id{0}和id{1}的两个管件之间找不到螺栓等级", info.First.Id, info.End.Id));
                return new List<Bolt>();
            }
            List<BoltPortHole> boltPortListStart = GetBoltPortList(info.First, info.First.Leave);
            List<BoltPortHole> boltPortListEnd = GetBoltPortList(info.End, info.End.Arrive);
            if (boltPortListStart.Count != boltPortListEnd.Count)
            {
                string strError = string.Format("{0}(Id{1},螺个数={2})和{3}(Id{4},螺栓个数={5})的螺栓个数不一致", (info.First as NodeObject).GetDescName(), info.First, boltPortListStart.Count, (info.End as NodeObject).GetDescName(), info.End, boltPortListEnd.Count);
                ErrorManager.Error(strError);
            }
            List<BoltPortHole> boltPortListWaferValve = null;
            // Wafer valve holes are read at its arrive port and are later paired with the flange
            // holes by index.
            if (info.WaferValve != null)
            {
                boltPortListWaferValve = GetBoltPortList(info.WaferValve, info.WaferValve.Arrive);
            }

            return CreateBolt(boltPortListStart, boltPortListEnd, boltPortListWaferValve, boltSpec, GetBoltDistance(info));
        }

        /// <summary>
        /// Priority is wafer valve, then First, then End. The first spco whose owner spec supplies
        /// a bolt spec wins, and the result is null if none do.
        /// </summary>
        private Spec GetBoltSpec(ComponentInfo info)
        {
            Spec boltSpec = null;
            Spco spco = null;
            if (info.WaferValve != null)
            {
                spco = info.WaferValve.GetSpco();
                if (spco != null)
                {
                    boltSpec = spco.GetOwnerSpec().GetBoltSpec();
                }
            }
            if (boltSpec == null)
            {
                spco = info.First.GetSpco();
                if (spco != null)
                {
                    boltSpec = spco.GetOwnerSpec().GetBoltSpec();
                }
            }
            if (boltSpec == null)
            {
                spco = info.End.GetSpco();
                if (spco != null)
                {
                    boltSpec = spco.GetOwnerSpec().GetBoltSpec();
                }
            }
            return boltSpec;
        }

        /// <summary>
        /// Straight-line gap between First's leave point and End's arrive point, so any wafer body
        /// between the faces is included. posStart holds End's point and posEnd holds First's, and
        /// because only the magnitude is used the order does not matter; faces at (0,0,0) and
        /// (0,0,50) give 50.
        /// </summary>
        private double GetBoltDistance(ComponentInfo info)
        {
            Pelretec.Graphics.GeometricModel.GmPPoint startPipePoint = info.End.GetArrivePoint();

            var posStart = startPipePoint.Axis.Location;


            Pelretec.Graphics.GeometricModel.GmPPoint endPipePoint = info.First.GetLeavePoint();

            var posEnd = endPipePoint.Axis.Location;

            double dDistance = (posStart - posEnd).Magnitude;

            return dDistance;
        }


        /// <summary>
        /// The loop makes one pass per hole of the longer hole list. Where the shorter list has run
        /// out, the longer list's hole at that index is used for both sides. For example, with 8
        /// start holes and 4 end holes, holes 4 to 7 use start[n] as both start and end.
        /// </summary>
        private List<Bolt> CreateBolt(List<BoltPortHole> boltPortListStart, List<BoltPortHole> boltPortListEnd, List<BoltPortHole> boltPortListWaferValve, Spec spec, double dDistance)
        {
            List<Bolt> result = new List<Bolt>();
            Boolean boolStartHoleMoreThanEndHole = boltPortListStart.Count >= boltPortListEnd.Count;        //起始点端口数大于等于终止点端口数
            int HoleNum = boolStartHoleMoreThanEndHole ? boltPortListStart.Count : boltPortListEnd.Count;   //设备的端口数(起始点端口个数和终止点端口个数较大者)
            List<BoltPortHole> boltPortListMoreHole = boolStartHoleMoreThanEndHole ? boltPortListStart : boltPortListEnd; //设备的端口列表(起始点端口列表和终止点端口列表较大者)
            for (Int32 nPort = 0; nPort < HoleNum; nPort++)
            {
                BoltPortHole start = boltPortListStart.Count > nPort ? boltPortListStart[nPort] : boltPortListMoreHole[nPort];
                BoltPortHole end = boltPortListEnd.Count > nPort ? boltPortListEnd[nPort] : boltPortListMoreHole[nPort];
                Spco spco = null;
                StandardBolt standardBolt;
                // The wafer valve hole joins the query only at indices its own list covers, and
                // the other holes are queried from the two faces alone.
                if (boltPortListWaferValve != null && boltPortListWaferValve.Count > nPort)
                {
                    spco = QueryBoltSpco(spec, start, end, boltPortListWaferValve[nPort]);
                }
                else
                {
                    spco = QueryBoltSpco(spec, start, end);
                }
                if (spco != null)
                {
                    standardBolt = spco.StandardBolt;
                    if (standardBolt != null)
                    {
                        // The raw length is both face thicknesses plus the face gap, e.g. 20 + 20
                        // + 50 = 90, before the extra length, item lengths and rounding are
                        // applied.
                        double dBoltLength = GetStandardBoltLength(start.Thickness +
                                                                    end.Thickness + dDistance, standardBolt);
                        SecondBolt boltOne = new SecondBolt();
                        boltOne.Type = PdmsTypeManager.BOLT;
                        boltOne.Length = dBoltLength;
                        // The diameter is evaluated from the standard bolt's expression in its own
                        // context rather than taken from the port hole.
                        boltOne.Diameter = ParseExp(standardBolt.Bdiameter, standardBolt.GetContext());
                        boltOne.BoltType = standardBolt.GetBoltType();
                        boltOne.StandardBolt = standardBolt;
                        boltOne.Spref = spco;
                        result.Add(boltOne);
                        //查找有垫片信息
                        StdArrayList types = standardBolt.Bitems;
                        StdArrayList type_L = standardBolt.Bitlength;
                        // Each named item on the standard bolt is looked up among the bolt spco's
                        // siblings. An item with an empty name or no matching sibling is skipped
                        // silently.
                        if (types != null)
                        {
                            for (int i = 0; i < types.Count; i++)
                            {
                                string strType = types[i] as string;
                                if (!string.IsNullOrEmpty(strType))
                                {
                                    Spco spcoType = FindAttachSpco(strType, spco);
                                    if (spcoType != null)
                                    {
                                        AttachBolt attachBolt = new AttachBolt();
                                        attachBolt.Type = strType;
                                        // The length is taken from the entry at the same index of
                                        // Bitlength only when that entry is a double; otherwise
                                        // the attached item keeps its default length.
                                        if (type_L != null && type_L.Count > i && type_L[i] is double)
                                        {
                                            attachBolt.Length = (Double)type_L[i];
                                        }
                                        attachBolt.Diameter = boltOne.Diameter;
                                        attachBolt.BoltType = boltOne.BoltType;
                                        attachBolt.StandardBolt = boltOne.StandardBolt;
                                        attachBolt.Spref = spcoType;
                                        result.Add(attachBolt);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Scans the other children of the spco's owner and returns the first Spco whose Tanswer
        /// equals the item name exactly. Returns null if none matches.
        /// </summary>
        private Spco FindAttachSpco(string strType, Spco spco)
        {
            NodeObject owner = spco.Owner;
            foreach (NodeObject sub in owner.SubObjects)
            {
                if (sub is Spco)
                {
                    Spco siblingSpco = sub as Spco;
                    if (siblingSpco.Tanswer == strType)
                    {
                        return siblingSpco;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Adds Xtralength and every Bitlength entry to the input, then rounds through the diameter
        /// table when one exists. For example, 90 + 5 + 3 + 3 = 101 goes to GetRoundLength. If an
        /// exception occurs it is logged and the running total reached so far is returned.
        /// </summary>
        private Double GetStandardBoltLength(double dDistance, StandardBolt standardBolt)
        {
            double boltTotalLength = dDistance;
            try
            {
                boltTotalLength += standardBolt.Xtralength;
                if (standardBolt.Bitlength != null)
                {
                    foreach (double length in standardBolt.Bitlength)
                    {
                        boltTotalLength += length;
                    }
                }
                if (standardBolt != null && standardBolt.BoltDiameterTable != null)
                {
                    boltTotalLength = standardBolt.BoltDiameterTable.GetRoundLength(boltTotalLength);
                }
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return boltTotalLength;

        }


        /// <summary>
        /// Diameter comes from the first hole only. The bolt type is the first type among the holes
        /// that is not "BOLT", so types BOLT, STUD, BOLT search for STUD; if all are "BOLT", the
        /// default search value is used. Returns the first match from the spec, or null.
        /// </summary>
        private Spco QueryBoltSpco(Spec boltSpec, params BoltPortHole[] boltPortHoles)
        {
            if (boltPortHoles.Length == 0)
            {
                return null;
            }
            Double diameter = boltPortHoles[0].Diameter;
            String boltType = "BOLT";
            foreach (BoltPortHole boltPortHole in boltPortHoles)
            {
                if (boltPortHole.BoltType != "BOLT")
                {
                    boltType = boltPortHole.BoltType;
                    break;
                }
            }
            SpecCriteria specCriteria = new SpecCriteria();
            specCriteria.Add(SearchFor.eByType, "BOLT");
            specCriteria.Add(SearchFor.eByBoltDiameter, diameter);
            specCriteria.Add(SearchFor.eByBoltType, boltType != "BOLT" ? boltType : SearchValueType.eStringForDefault);
            List<Spco> spcos = specCriteria.List(boltSpec).GetListSpco();
            if (spcos.Count > 0)
            {
                return spcos[0];
            }
            return null;
        }

        /// <summary>
        /// Resolves spco, context and port first. A branch end that references a nozzle always uses
        /// port 1. A branch end that references a pipe component uses that component's connect
        /// port, and item is replaced so that the later type and bore lookups use the real
        /// component. Any other item, a missing spco or a non-Component catalogue entry yields an
        /// empty list.
        /// </summary>
        private List<BoltPortHole> GetBoltPortList(ITubeComponent item, Int32 nPort)
        {
            List<BoltPortHole> result = new List<BoltPortHole>();
            try
            {
                Spco spco = null;
                BaseContextHandleStrategy contextHandle = null;
                if (item is BranchEndComponent)
                {
                    DesignComponent refObject = (item as BranchEndComponent).RefObject;
                    if (refObject is DesNozzle)
                    {
                        DesNozzle desNozzle = refObject as DesNozzle;
                        spco = desNozzle.GetSpco();
                        contextHandle = desNozzle.GetContext();
                        nPort = 1;
                    }
                    else if (refObject is PipeComponent)
                    {
                        PipeComponent pipeComp = refObject as PipeComponent;
                        spco = pipeComp.GetSpco();
                        contextHandle = pipeComp.GetContext();
                        nPort = pipeComp.GetConnectPort();
                        item = pipeComp;
                    }
                }
                else if (item is PipeComponent)
                {
                    spco = item.GetSpco();
                    contextHandle = item.GetContext();
                }

                if (spco == null)
                {
                    return result;
                }
                Component component = spco.CatalogueComponent as Component;
                if (component == null)
                {
                    return result;
                }
                // One bolt set is used directly. With two, they are ordered so that boltSetOne
                // ranks higher by CompareBoltset and one is then chosen by bore. Zero sets or more
                // than two leave boltSet null, which gives an empty result.
                List<BoltSet> boltSetList = component.GetBoltSetList();
                BoltSet boltSet = null;
                //获取BOLTSET
                String typeName = item.Type;
                if (boltSetList.Count == 1)
                {
                    boltSet = boltSetList[0];
                }
                else if (boltSetList.Count == 2)
                {
                    BoltSet boltSetOne = boltSetList[0], boltSetTwo = boltSetList[1];
                    //如果第一个Boltset小于第二个Boltset ，则交换这两个Boltset
                    if (CompareBoltset(boltSetOne, boltSetTwo, contextHandle) < 0)
                    {
                        BoltSet temp = boltSetTwo;
                        boltSetTwo = boltSetOne;
                        boltSetOne = temp;
                    }

                    // The reference port is compared against the requested port. For TEE or CROS,
                    // ports 1 and 2 are compared with port 3, and ports 3 and above with port 1.
                    // For other types, port 1 is compared with port 2 and every other port with
                    // port 1. For example, a reducer queried at port 1 whose port-2 bore is
                    // smaller gets boltSetOne.
                    int nPort1 = 1;
                    if (typeName == PdmsTypeManager.TEE || typeName == PdmsTypeManager.CROS)
                    {
                        if (nPort >= 3)
                        {
                            nPort1 = 1;
                        }
                        else if (nPort <= 2)
                        {
                            nPort1 = 3;        //说明得到的口径较小
                        }
                    }
                    else
                    {
                        if (nPort == 1)
                        {
                            nPort1 = 2;  //说明口径较小
                        }
                    }
                    double boresmall = item.GetPoint(nPort1).Bore;
                    double boretrun = item.GetPoint(nPort).Bore;
                    //如果小的地方口径大于等于返回的地方口径,则用第二个Boltset
                    if (boresmall >= boretrun)
                    {
                        boltSet = boltSetTwo;
                    }
                    else
                    {
                        boltSet = boltSetOne;
                    }
                }

                if (boltSet != null)
                {
                    // Only BoltPort children are taken, in SubObjects order. That order becomes
                    // the hole index used to pair start, end and wafer holes in CreateBolt.
                    foreach (NodeObject node in boltSet.SubObjects)
                    {
                        if(node is BoltPort)
                        {
                            BoltPort boltPort = node as BoltPort;
                            BoltPortHole boltPortHole = new BoltPortHole()
                            {
                                Number = boltPort.Number,
                                BoltType = boltPort.Btype,
                                Thickness = ParseExp(boltPort.Bthkness,contextHandle),
                                Diameter = ParseExp(boltPort.Bdiameter, contextHandle)
                            };
                            result.Add(boltPortHole);
                        }
                    }
                }
                return result;

            }
            catch (Exception ex)
            {
                // Any holes collected before the exception are still returned after it is logged.
                ErrorManager.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Ranks by hole count first, then by the first hole's diameter, then by its thickness. For
        /// example, sets of 8 and 4 holes return 1 without evaluating any expressions, and 0 means
        /// they are equal on all three.
        /// </summary>
        private Int32 CompareBoltset(BoltSet firstBoltSet, BoltSet secondBoltSet,ContextHandleStrategy context)
        {
            if (firstBoltSet.Count > secondBoltSet.Count)
            {
                return 1;
            }
            else if (firstBoltSet.Count < secondBoltSet.Count)
            {
                return -1;
            }
            else
            {
                //先进行简单判断，如果相等，再判断最小的那个螺栓孔的直径，如果还相等再判断厚度，如果前面已经可以判断出来就算了。
                BoltPortHole firstHole = GetFirstHole(firstBoltSet, context);
                BoltPortHole secondHole = GetFirstHole(secondBoltSet,context);
                if (firstHole.Diameter > secondHole.Diameter)
                {
                    return 1;
                }
                else if(firstHole.Diameter < secondHole.Diameter)
                {
                    return -1;
                }
                if (firstHole.Thickness > secondHole.Thickness)
                {
                    return 1;
                }
                else if(firstHole.Thickness < secondHole.Thickness)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the first BoltPort child as a hole, or a default struct (zero sizes, null type)
        /// when the set has none.
        /// </summary>
        private BoltPortHole GetFirstHole(BoltSet boltSet, ContextHandleStrategy context)
        {
            foreach (NodeObject node in boltSet.SubObjects)
            {
                if (node is BoltPort)
                {
                    BoltPort boltPort = node as BoltPort;
                    return new BoltPortHole()
                    {
                        Number = boltPort.Number,
                        BoltType = boltPort.Btype,
                        Thickness = ParseExp(boltPort.Bthkness,context),
                        Diameter = ParseExp(boltPort.Bdiameter,context)
                    };
                }
            }
            return new BoltPortHole();
        }


        /// <summary>
        /// A failed evaluation is logged and becomes 0, so a bad thickness or diameter expression
        /// silently contributes zero to the lengths and queries.
        /// </summary>
        private Double ParseExp(string strExp,ContextHandleStrategy context)
        {
            try
            {
                return (Double)ExpParser.ParseExp(strExp, context);
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
                return 0;
            }
        }


        /// <summary>
        /// Runs the same criteria as the params overload but takes the type and diameter directly.
        /// A type of "BOLT" maps to the default search value.
        /// </summary>
        private Spco QueryBoltSpco(Spec boltSpec,string strBoltType,double dDiameter)
        {
            SpecCriteria specCriteria = new SpecCriteria();
            specCriteria.Add(SearchFor.eByType, "BOLT");
            specCriteria.Add(SearchFor.eByBoltDiameter, dDiameter);
            specCriteria.Add(SearchFor.eByBoltType, strBoltType != "BOLT" ? strBoltType : SearchValueType.eStringForDefault);
            List<Spco> spcos = specCriteria.List(boltSpec).GetListSpco();
            if (spcos.Count > 0)
            {
                return spcos[0];
            }
            return null;
        }

        /// <summary>
        /// The first and last entries are the unit's end components, and only the interior is
        /// scanned for a wafer, taking the first match. A two-element unit therefore never has a
        /// wafer valve.
        /// </summary>
        private ComponentInfo GetComponentsWithBolt(List<ITubeComponent> boltUnit)
        {
            ITubeComponent first = boltUnit[0];
            ITubeComponent end = boltUnit[boltUnit.Count - 1];
            ITubeComponent wafervalve = null;
            for (int i = 1; i < boltUnit.Count - 1; i++)
            {
                ITubeComponent item = boltUnit[i];
                //wafver
                if (item.GetArrivePoint().ConnectionType.StartsWith("W"))
                {
                    wafervalve = item;
                    break;
                }
            }

            return new ComponentInfo(first, wafervalve, end);
        }


        /// <summary>
        /// Order is branch head, then the ITubeComponent children in SubObjects order, then branch
        /// tail. A null branch gives an empty list.
        /// </summary>
        private List<ITubeComponent> GetComponentsBy(Branch branch)
        {
            List<ITubeComponent> itubes = new List<ITubeComponent>();
            if (branch != null)
            {
                branch.GetBranchHead();
                itubes.Add(branch.GetBranchHead());
                foreach (NodeObject obj in branch.SubObjects)
                {
                    ITubeComponent itube = obj as ITubeComponent;
                    if (itube != null)
                    {
                        itubes.Add(itube);
                    }
                }
                itubes.Add(branch.GetBranchTail());
            }

            return itubes;
        }

        /// <summary>
        /// Reports the component that opened the current unit and the component that broke the F/L
        /// … G/W … F/L pattern.
        /// </summary>
        private void ShowError(ITubeComponent startItem, ITubeComponent errorItem)
        {
            string strError = "螺栓统计：设计库模型有误！\r\n";
            strError += startItem.GetDescName() + "(ID" + startItem.Id + ")";
            strError += "出现了连接端面为F或L开头的管件;";
            strError += "在未再次碰到端面类型为F或L开头的管件之前出现了非G或W开头的管件！\r\n";
            strError += "位置在" + errorItem.GetDescName() + "(ID" + errorItem.Id + ")。";
            ErrorManager.Error(strError);
        }

        /// <summary>
        /// Starts a unit whose first element is the joint's opening component.
        /// </summary>
        protected List<ITubeComponent> CreateNewBolitUnit(ITubeComponent item)
        {
            List<ITubeComponent> boltUnit = new List<ITubeComponent>();
            boltUnit.Add(item);
            return boltUnit;
        }

        /// <summary>
        /// Attached components are skipped. With no unit open, a component that leaves with F/L
        /// opens one. With a unit open, a component arriving with F/L closes it and stores it, and
        /// if it also leaves with F/L it opens the next unit. This is how a flanged valve ends one
        /// unit and starts another.
        /// </summary>
        private List<List<ITubeComponent>> CreateBoltUnits(Branch branch)
        {
            List<ITubeComponent> allComponents = GetComponentsBy(branch);

            //标记是否出现以F-开头的连接类型
            bool bReceiveFirstFSymble = false;
            //是否出现了两个以F-开头的情况，这种情况目前还未分析过
            bool bReceiveTwiceFSymble = false;

            List<ITubeComponent> boltUnit = null;

            List<List<ITubeComponent>> boltUnits = new List<List<ITubeComponent>>();
            //对于多通情况进行分割
            for (int i = 0; i < allComponents.Count; i++)
            {
                ITubeComponent item = allComponents[i];

                //如果是附加管件，则什么都不做。
                if (item.IsAttach)
                {
                    continue;
                }
                string lastConnectionType = item.GetArrivePoint().ConnectionType;
                string currentConnectionType = item.GetLeavePoint().ConnectionType;

                // A null connection type makes its flags false, so a component without type data
                // is neither a joint nor a G/W interior.
                bool bisFStyle = lastConnectionType != null && (lastConnectionType.StartsWith("F") || lastConnectionType.StartsWith("L"));
                bool beisFStyle = currentConnectionType != null && (currentConnectionType.StartsWith("F") || currentConnectionType.StartsWith("L"));
                bool bisGWStyle = lastConnectionType != null && (lastConnectionType.StartsWith("G") || lastConnectionType.StartsWith("W"));
                bool beisGWStyle = currentConnectionType != null && (currentConnectionType.StartsWith("G") || currentConnectionType.StartsWith("W"));

                //说明还未开始
                if (!bReceiveFirstFSymble)
                {
                    //说明此管件是F开头的,说明以此开始
                    if (beisFStyle)
                    {
                        boltUnit = CreateNewBolitUnit(item);
                        bReceiveFirstFSymble = true;
                    }
                }
                else if (!bReceiveTwiceFSymble)
                {
                    // For example, flange (leave F) → gasket (G/G) → valve (F/F) → gasket → flange
                    // (arrive F, leave other) gives two units: flange-gasket-valve and
                    // valve-gasket-flange.
                    if (bisFStyle)
                    {
                        boltUnit.Add(item);
                        boltUnits.Add(boltUnit);
                        if (beisFStyle)
                        {
                            boltUnit = CreateNewBolitUnit(item);
                        }
                        else
                        {
                            bReceiveFirstFSymble = false;
                        }
                    }
                    else if (bisGWStyle && beisGWStyle)
                    {
                        // Components with G or W on both sides, such as gaskets and wafer valves,
                        // stay inside the open unit.
                        boltUnit.Add(item);
                    }
                    else
                    {
                        // The open unit is dropped rather than stored, so its joint produces no
                        // bolts. A new unit is opened only if the offending component leaves with
                        // F/L.
                        ShowError(boltUnit[0], item);
                        if (beisFStyle)
                        {
                            boltUnit = CreateNewBolitUnit(item);
                        }
                        else
                        {
                            bReceiveFirstFSymble = false;
                        }
                    }
                }
            }
            return boltUnits;
        }
    }
}
