/*
 * Checks the consistency of a selected piping model tree and collects the problems as an indented
 * text report. DataConsitencyTrans.Check walks every selected node and its descendants
 * recursively. Branches get their head tube and head/tail references checked, and pipe components
 * get their tube, connection reference and bend angle checked. Each problem goes into one
 * ErrorInfoLog, with its message built by ErrorType. The length and angle limits come from the
 * shared DataCheckParamSetting singleton, which is loaded from XML once or falls back to built-in
 * defaults.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;

namespace Pelretec.PipeTransaction
{
    #region 错误描述
    /// <summary>
    /// Builds the Chinese error message texts. Node names in the messages come from GetName.
    /// </summary>
    static class ErrorType
    {
        public static string RefObjNotExist(ObjectId id)
        {
            return string.Format("引用的节点{0}不存在", id);
        }
        public static string RefObjNotSafe(NodeObject obj, NodeObject refObj)
        {
            return string.Format("{1}被{0}连接引用,但它连接引用了其他节点", GetName(obj), GetName(refObj));
        }
        public static string RefIdIsNull(BranchEndComponent branchEnd)
        {
            return string.Format("{0}不是放空端，但没有引用任何节点", GetName(branchEnd));
        }

        public static string ConnTypeNotMatch(ITubeComponent a, ITubeComponent b, GmPPoint conn1, GmPPoint conn2)
        {
            return string.Format("与 {0} 端面类型不匹配({1}-{2})", GetName(b), conn1.ConnectionType, conn2.ConnectionType);
        }
        public static string ConnTypeNotMatch(GmPPoint conn1, GmPPoint conn2)
        {
            return string.Format("与管子之间端面类型不匹配({0}-{1})", conn1.ConnectionType, conn2.ConnectionType);
        }
        public static string ConnNotMatch(ITubeComponent a, ITubeComponent b)
        {
            return string.Format("与 {0} 不在一条直线上或者两个相邻关键点不是正相对的", GetName(b));
        }
        public static string BoreNotMatch(ITubeComponent a, ITubeComponent b)
        {
            return string.Format("与 {0} 公称直径不匹配", GetName(b));
        }
        public static string TubeLength(ITubeComponent tube, ITubeComponent nextTube, double len, double min, double max)
        {
            string str = "与 {0} 之间的管子长度{1:f0}, 超出允许范围({2:f0}-{3:f0})";
            return string.Format(str, GetName(nextTube), len, min, max);
        }
        public static string AngleError(PipeComponent comp, double angle)
        {
            return string.Format("角度{0:g6}, 大于允许的最大角度值", angle);
        }

        /// <summary>
        /// BranchEndComponent is tested before NodeObject, so a branch end is labelled head or tail
        /// by its Type instead of by its navigation name. A Tube is named after its Owner, and
        /// anything else gets a generic label.
        /// </summary>
        public static string GetName(object obj)
        {
            if (obj is BranchEndComponent)
            {
                if ((obj as BranchEndComponent).Type == PdmsTypeManager.BRANCHHEAD)
                {
                    return "分支头";
                }
                else
                {
                    return "分支尾";
                }
            }
            else if (obj is NodeObject)
                return (obj as NodeObject).GetNavigationName();
            else if (obj is Tube)
                return GetName((obj as Tube).Owner) + "的管子";
            else
                return "节点";
        }


        /// <summary>
        /// Public static fields, not constants, so any code can reassign these texts.
        /// </summary>
        public static string HasNoComponent = "分支上没有管件";
        public static string TubeNotExist = "引用的管子不存在";

    }
    #endregion



    /// <summary>
    /// Collects errors per node and formats them lazily. Each formatted line has a matching entry
    /// in log2Node, so a UI row index can be mapped back to its node through GetCurrentObject.
    /// </summary>
    class ErrorInfoLog
    {
        /*键是人工错误的节点, 值是错误的描述*/
        Dictionary<NodeObject, List<string>> errsDict = new Dictionary<NodeObject, List<string>>();

        /// <summary>
        /// Keeps nodes in first-error order, since the dictionary does not give a reliable order
        /// for the report.
        /// </summary>
        List<NodeObject> errNodes = new List<NodeObject>();
        /// <summary>添加错误</summary>
        /// <param name="node">错误所在的节点</param>
        /// <param name="strErr">错误的描述</param>
        public void AddErrorNode(NodeObject node, string strErr)
        {
            List<string> list;
            // Only a node's first error creates its list and appends it to errNodes, so each node
            // appears once in the report whatever its number of errors.
            if (!errsDict.TryGetValue(node, out list))
            {
                list = new List<string>();
                errsDict.Add(node, list);
                errNodes.Add(node);
            }
            list.Add(strErr);

            // Drops the cached report and its index map, so the next GetLogs call rebuilds both,
            // including the new error.
            logs = null;
            log2Node.Clear();
        }
        /// <summary>得到一个具体的错误对象</summary>
        public NodeObject GetCurrentObject(int index)
        {
            // The index is a line number in the list returned by GetLogs. Index 0 is the timestamp
            // line and maps to null.
            return log2Node[index];
        }
        List<NodeObject> log2Node = new List<NodeObject>();

        /// <summary>得到格式化的错误列表</summary>
        List<string> logs;

        /// <summary>得到格式化的错误列表</summary>
        public IList<string> GetLogs()
        {
            // The report is built only when no cached one exists. AddErrorNode resets the cache.
            if (logs == null)
            {
                logs = new List<string>();
                logs.Add(DateTime.Now.ToString());
                // Keeps log2Node in step with logs. The timestamp line belongs to no node.
                log2Node.Add(null);
                if (errNodes.Count == 0)
                {
                    log2Node.Add(null);
                    logs.Add("******没有发现一致性错误******");
                }
                else
                {
                    //把管子的所有者添加到错误节点里
                    for (int i = 0; i < errNodes.Count; i++)
                    {
                        // Inserts each missing owner just before its child and steps i back, so
                        // the owner is itself revisited and its own owner is inserted too, up to a
                        // Site. For example, errors only on C (owner B, owner Site S) give [C]
                        // then [B, C] then [S, B, C]. These owners stay in errsDict with empty
                        // lists after the report is built.
                        if (!(errNodes[i] is Site) &&
                            !errsDict.ContainsKey(errNodes[i].Owner))
                        {
                            errsDict.Add(errNodes[i].Owner, new List<string>());
                            errNodes.Insert(i, errNodes[i].Owner);
                            i--;
                        }
                    }

                    //添加
                    foreach (NodeObject node in errNodes)
                    {
                        string space = "";
                        // Indents one space per level above the SITE ancestor: S gets 0 spaces, B
                        // gets 1 and C gets 2 in the example above.
                        for (NodeObject atom = node; atom.Type != PdmsTypeManager.SITE; atom = atom.Owner)
                        {
                            space = " " + space;
                        }
                        string strNext = space + ErrorType.GetName(node);
                        List<string> list = errsDict[node];
                        // A single error shares the node's line. Several errors each get their own
                        // 8-space-indented line under a name-only header, and every line maps to
                        // the node.
                        if (list.Count == 1)
                        {
                            log2Node.Add(node);
                            logs.Add(string.Format("{0} {1}", strNext, list[0]));
                        }
                        else
                        {
                            // Owners added only for the hierarchy have empty lists, so they get
                            // just the header line.
                            log2Node.Add(node);
                            logs.Add(strNext);
                            foreach (string strErr in list)
                            {
                                log2Node.Add(node);
                                logs.Add("        " + strErr);
                            }
                        }
                    }
                }
            }
            return logs;
        }
    }


    /// <summary>
    /// Runs the checks on one instance, so every error from one call lands in the same m_log.
    /// </summary>
    class DataConsitencyTrans
    {
        /// <summary>
        /// An empty selection returns an empty log, whose report shows only the timestamp and the
        /// no-error message.
        /// </summary>
        public static ErrorInfoLog Check(SelectSet selectNodes)
        {
            DataConsitencyTrans tran = new DataConsitencyTrans();
            if (selectNodes.Count > 0)
            {
                IList<ObjectId> allSelect = new List<ObjectId>();
                foreach (NodeObject id in selectNodes)
                {
                    allSelect.Add(id.Id);
                }

                // Passes every selected id to GetTree through the first node's accessor, before
                // any node is checked.
                selectNodes[0].Accessor.GetTree(allSelect);

                foreach (NodeObject node in selectNodes)
                {
                    tran.Check(node);
                }
            }
            return tran.m_log;
        }
        /// <summary>
        /// The recursion is depth-first over SubObjects, and every node is descended into whatever
        /// its type.
        /// </summary>
        private void Check(NodeObject node)
        {
            //Branch, 分支是否是空, 前后端是否是封结件, 头尾管是否存在
            if (node is Branch)
            {
                Branch branch = node as Branch;

                // Only the branch head goes through CheckTubeComp here. Components below the
                // branch are checked when the recursion reaches them.
                CheckTubeComp(branch.GetBranchHead());
                CheckRefObj(branch.GetBranchHead(), branch.Href);
                CheckRefObj(branch.GetBranchTail(), branch.Tref);
                if (branch.SubObjects.Count == 0)
                {
                    m_log.AddErrorNode(branch, ErrorType.HasNoComponent);
                }
            }
            //管道上的每个管件, 都要检查 : 引用的对象是否存在, 是否是正相对, 必须是连接的(About Find), 管子是否正确
            else if (node is PipeComponent)
            {
                PipeComponent comp = node as PipeComponent;
                
                CheckTubeComp(comp);
                CheckRefObj(comp, comp.Cref);
                CheckAngle(comp);
            }
            //层次遍历整棵树
            foreach (NodeObject sub in node.SubObjects)
            {
                Check(sub);
            }
        }

        void CheckTubeComp(ITubeComponent comp)
        {
            // Attached components take no part in the tube chain and are skipped, both here and
            // when looking for the next component.
            if (comp.IsAttach)
            {
                return;
            }
            // A branch end without a leave tube is reported and left unchecked. For other
            // components a null Lstube falls through to the checks below.
            if (comp.Lstube == null && comp is BranchEndComponent)
            {
                m_log.AddErrorNode(comp as NodeObject, ErrorType.TubeNotExist);
                return;
            }
            Branch brch = comp.Owner as Branch;
            // Walks to the next non-attached component, whose arrive point is what this
            // component's leave point must meet.
            ITubeComponent nextComp = brch.Next(comp);
            while (nextComp.IsAttach)
            {
                nextComp = brch.Next(nextComp);
            }

            GmPPoint port1 = comp.GetLeavePoint();
            GmPPoint port2 = nextComp.GetArrivePoint();

            GmPPoint tubePort = null;
            // A tube shorter than the configured PipecompDistance counts as absent, and the
            // component is then compared directly with the next component's arrive port.
            double l = comp.Tube.GetLength();
            //管子存在
            if (l > FrameWork.Application.Config.ModelPrecision.PipecompDistance)
            {
                // With a real tube, the leave port is compared with the tube's first point
                // instead, and the tube length is range-checked by the leave port's bore.
                tubePort = comp.Tube.GetPoint(0);

                //长度是否在允许误差之内
                CheckOutOfRange(comp, nextComp, port1.Bore, l);
            }
            else
            {
                tubePort = port2;
            }

            //伸出端口与管子端口是否相匹配
            if (tubePort != null && port1 != null && !PortMatcher.IsBoreMatch(port1, tubePort))
            {
                m_log.AddErrorNode(comp as NodeObject, ErrorType.BoreNotMatch(comp, nextComp));
            }
            //两个连接的端口是否满足连接类型匹配
            if (port1 != null && tubePort != null &&
                !PortMatcher.IsConnTypeMatch(port1, tubePort, comp.GetCataAccessor()))
            {
                string err;
                // A reference comparison tells which case was taken. A direct connection names the
                // neighbour in the message, and a tube connection names the tube.
                if (tubePort == port2)
                    err = ErrorType.ConnTypeNotMatch(comp, nextComp, port1, tubePort);
                else
                    err = ErrorType.ConnTypeNotMatch(port1, tubePort);

                m_log.AddErrorNode(comp as NodeObject, err);
            }

            //连接的伸出端口和邻近点的端口是否在一条直线上
            if (port1 != null && port2 != null && !PortMatcher.IsAxisMatch(port1, port2))
            {
                m_log.AddErrorNode(comp as NodeObject, ErrorType.ConnNotMatch(comp, nextComp));
            }
        }

        /// <summary>
        /// Errors go on the component itself when it is a NodeObject, otherwise on its owner.
        /// </summary>
        void CheckOutOfRange(ITubeComponent tube, ITubeComponent nextTube, double dBore, double length)
        {
            NodeObject node = tube is NodeObject ? tube as NodeObject : tube.Owner;
            foreach (var range in checkParam.RangeList)
            {
                // Bore bounds are inclusive. For example, bore 50 and length 80 with the default
                // range (bore 1-9999, length 100-9999) fall below MinLen and log one error. The
                // return stops at the first range that fails, and lengths of 1.0 or less are never
                // checked.
                if (dBore >= range.MinBore && dBore <= range.MaxBore && length > 1.0)
                {
                    if (length < range.MinLen || length > range.MaxLen)
                    {
                        m_log.AddErrorNode(node, ErrorType.TubeLength(tube, nextTube, length, range.MinLen, range.MaxLen));
                        return;
                    }
                }
            }
        }

        void CheckRefObj(NodeObject node, ObjectId refId)
        {
            // A missing reference is an error only on a branch end whose port type is not one of
            // the four open-end types listed. Components without a reference are not checked.
            if (refId == null)
            {
                if(node is BranchEndComponent)
                {
                    GmPPoint port = node.Type == PdmsTypeManager.BRANCHHEAD ?
                        (node.Owner as Branch).GetBranchHeadPort() : (node.Owner as Branch).GetBranchTailPort();
                    string t = port.ConnectionType;
                    if (t != "OPEN" && t != "VENT" && t != "CLOS" && t != "DRAN")
                    {
                        m_log.AddErrorNode(node, ErrorType.RefIdIsNull(node as BranchEndComponent));
                    }
                }
                //没有引用节点,不作检查
                return;
            }

            // A reference that cannot be resolved is reported, and the reciprocity check is
            // skipped.
            NodeObject Ref = node.Accessor.Get(refId);
            if (Ref == null)
            {
                m_log.AddErrorNode(node, ErrorType.RefObjNotExist(refId));
                return;
            }

            //检查符不符合相对性
            if ((Ref is Branch && (Ref as Branch).Href != node.Id && (Ref as Branch).Tref != node.Id) ||
                (Ref is PipeComponent && (Ref as PipeComponent).Cref != node.Id) ||
                (Ref is DesNozzle && (Ref as DesNozzle).Cref != node.Id))
            {
                m_log.AddErrorNode(node, ErrorType.RefObjNotSafe(node, Ref));
            }
        }

        void CheckAngle(PipeComponent comp)
        {
            // Only ELBO and BEND types are checked. The angle must not exceed MaxAngle, which
            // defaults to 90.
            if (comp.Type == PdmsTypeManager.ELBO || comp.Type == PdmsTypeManager.BEND)
            {
                if (comp.Angle > checkParam.MaxAngle)
                {
                    m_log.AddErrorNode(comp, ErrorType.AngleError(comp, comp.Angle));
                }
            }
        }

        ErrorInfoLog m_log = new ErrorInfoLog();
        /// <summary>
        /// Read once per instance from the singleton, which may be null when loading failed.
        /// </summary>
        DataCheckParamSetting checkParam = DataCheckParamSetting.Instance;
    }
    #region 一致性检查的参数

    /// <summary>
    /// One row of the tube length table: a bore interval and the length interval allowed for it.
    /// </summary>
    [Serializable]
    public class TubeRange
    {
        double m_dMinBore;
        double m_dMaxBore;
        double m_dMinLen;
        /// <summary>
        /// Defaults to double.MaxValue, so a range with no MaxLen set has no upper length limit.
        /// The other bounds default to 0.
        /// </summary>
        double m_dMaxLen = double.MaxValue;

        public double MinBore
        {
            get
            {
                return m_dMinBore;
            }
            set
            {
                m_dMinBore = value;
            }
        }
        public double MaxBore
        {
            get
            {
                return m_dMaxBore;
            }
            set
            {
                m_dMaxBore = value;
            }
        }
        public double MinLen
        {
            get
            {
                return m_dMinLen;
            }
            set
            {
                m_dMinLen = value;
            }
        }
        public double MaxLen
        {
            get
            {
                return m_dMaxLen;
            }
            set
            {
                m_dMaxLen = value;
            }
        }
    }

    [Serializable]
    public class DataCheckParamSetting : SerializeConfig
    {

        private static DataCheckParamSetting m_ins;

        /// <summary>
        /// Created lazily on first access. If LoadXml returns null, one default range is used: bore
        /// 1-9999, length 100-9999.
        /// </summary>
        public static DataCheckParamSetting Instance
        {
            get
            {
                if (m_ins == null)
                {
                    try
                    {
                        m_ins = SerializeConfig.LoadXml(typeof(DataCheckParamSetting)) as DataCheckParamSetting;
                        if (m_ins == null)
                        {
                            m_ins = new DataCheckParamSetting();
                            TubeRange range = new TubeRange();
                            range.MaxBore = 9999;
                            range.MinBore = 1;
                            range.MinLen = 100;

                            range.MaxLen = 9999;

                            m_ins.RangeList.Add(range);
                        }                        
                    }
                    catch (Exception e)
                    {
                        ErrorManager.Error(e);
                    }

                }
                return m_ins;
            }
        }

        List<TubeRange> m_rangeList = new List<TubeRange>();

        double m_dMinAngle = 0.057296;
        double m_dMaxAngle = 90;

        public List<TubeRange> RangeList
        {
            get
            {
                return m_rangeList;
            }
            set
            {
                m_rangeList = value;
            }
        }

        public double MinAngle
        {
            get
            {
                return m_dMinAngle;
            }
            set
            {
                m_dMinAngle = value;
            }
        }

        public double MaxAngle
        {
            get
            {
                return m_dMaxAngle;
            }
            set
            {
                m_dMaxAngle = value;
            }
        }

        /// <summary>
        /// Rejects intervals whose minimum is not below their maximum, and bore intervals that
        /// overlap an existing range.
        /// </summary>
        public bool AddNewRange(TubeRange curRange)
        {
            if (curRange.MinBore >= curRange.MaxBore ||
                curRange.MinLen >= curRange.MaxLen)
            {
                return false;
            }
            foreach (TubeRange range in m_rangeList)
            {
                // Overlap is tested on open intervals, so ranges that only touch are allowed. For
                // example, existing 1-50 and new 50-100 gives 50 < 50 false, and the new range is
                // accepted. CheckOutOfRange tests bounds inclusively, so bore 50 then falls in
                // both ranges.
                if (curRange.MaxBore > range.MinBore && curRange.MinBore < range.MaxBore)
                {
                    return false;
                }
            }
            m_rangeList.Add(curRange);
            return true;
        }
    }


    #endregion
    class ConnectTypeTool
    {
        /// <summary>
        /// Maps the displayed connection type names to the enum: the Chinese lists of BranchForm and
        /// SubSectionSlope and the English list of BranchConnectionForm; unknown text, "自定义" and
        /// "None" map to eNone.
        /// </summary>
        public static ConnectType StringToEnum(string strType)
        {
            // Comparisons are exact and case-sensitive. Each case accepts a Chinese label or its
            // English counterpart.
            if (strType == "自定义")
                return ConnectType.eNone;
            else if (strType == "分支头" || strType == "BranchHead")
                return ConnectType.eBranchHead;
            else if (strType == "分支尾" || strType == "BranchTail")
                return ConnectType.eBranchTail;
            else if (strType == "三通" || strType == "Tee")
                return ConnectType.eTee;
            else if (strType == "管嘴" || strType == "Nozzle")
                return ConnectType.eNozzle;
            else if (strType == "第一个管件" || strType == "First Member")
                return ConnectType.eFirstMember;
            else if (strType == "最后一个管件" || strType == "Last Member")
                return ConnectType.eLastMember;
            else if (strType == "其它管件" || strType == "Else")
                return ConnectType.eElse;
            else
                return ConnectType.eNone;

        }
    }
}
