/*
 * Keeps a group of pipe branches routed in step with one base branch. GroupBranchParam holds each
 * branch's settings: offsets, spec ids, bore, connection type and the Branch itself.
 * RouteGroupBranchTrans collects these parameters. SetStartPoint places the base head port first
 * and then offsets every other head from it. ApplyToOthers copies a component placed on the base
 * branch into the other branches at the same index. SetEndPoint closes all branches, including the
 * base, in one batched modification.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.Graphics;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;

using Pelretec.Design;
using Pelretec.Design.Pipe;

using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// Settings for one branch of the group, filled in by the caller before RouteGroupBranchTrans
    /// uses them.
    /// </summary>
    public class GroupBranchParam
    {
        /// <summary>
        /// Added to the base head coordinates in SetStartPoint. GetNewPos also adds them to a
        /// component position when the branch has too few components.
        /// </summary>
        private double m_xOffset, m_yOffset, m_zOffset;
        /// <summary>
        /// For the base branch this is read as the head location; for other branches SetStartPoint
        /// overwrites it with the computed head location.
        /// </summary>
        private GePoint3d m_ptBase;
        /// <summary>
        /// Read only when this param acts as the base branch, as the head port direction.
        /// </summary>
        private GeDirection3d m_ptDirection;
        /// <summary>
        /// Used to select the TUBE spec and the spec of each copied component for this branch.
        /// </summary>
        private ObjectId m_specId;
        private ObjectId m_ispecId;
        private ObjectId m_tspecId;
        private double m_bore;
        private string m_strConnType;
        /// <summary>
        /// Marks the base branch; Add records a flagged param as BaseBranch, and the loops over the
        /// group skip flagged params.
        /// </summary>
        private bool m_isBaseBranch;
        private Branch m_branch;
        private string m_strName;

        public string Name
        {
            set { m_strName = value; }
            get { return m_strName; }
        }

        public Branch Branch
        {
            set { m_branch = value; }
            get { return m_branch; }
        }

        public double XOffset
        {
            set { m_xOffset = value; }
            get { return m_xOffset; }
        }

        public double YOffset
        {
            set { m_yOffset = value; }
            get { return m_yOffset; }
        }

        public double ZOffset
        {
            set { m_zOffset = value; }
            get { return m_zOffset; }
        }

        public GePoint3d Base
        {
            set { m_ptBase = value; }
            get { return m_ptBase; }
        }

        public GeDirection3d Direction
        {
            set { m_ptDirection = value; }
            get { return m_ptDirection; }
        }

        public ObjectId SpecId
        {
            set { m_specId = value; }
            get { return m_specId; }
        }

        public ObjectId IspecId
        {
            set { m_ispecId = value; }
            get { return m_ispecId; }
        }

        public ObjectId TspecId
        {
            set { m_tspecId = value; }
            get { return m_tspecId; }
        }

        public double Bore
        {
            set { m_bore = value; }
            get { return m_bore; }
        }

        public string ConnType
        {
            set { m_strConnType = value; }
            get { return m_strConnType; }
        }

        public bool IsBaseBranch
        {
            set { m_isBaseBranch = value; }
            get { return m_isBaseBranch; }
        }

        public GroupBranchParam()
        {
        }
    }

    public class RouteGroupBranchTrans
    {
        private List<GroupBranchParam> m_paramList = new List<GroupBranchParam>();

        /// <summary>
        /// Null means no base has been set explicitly, so the getter falls back to the first param
        /// in the list.
        /// </summary>
        private GroupBranchParam m_baseBranch = null;


        public RouteGroupBranchTrans()
        {
        }

        public List<GroupBranchParam> ParamList
        {
            get { return m_paramList; }
        }

        public GroupBranchParam BaseBranch
        {
            set { m_baseBranch = value; }
            get 
            {
                // With no explicit base, the first added param serves as base; an empty list
                // yields null, so callers that dereference BaseBranch need at least one param.
                if (m_baseBranch == null)
                {
                    if (m_paramList.Count == 0)
                    {
                        return null;
                    }

                    return m_paramList[0];
                }

                return m_baseBranch; 
            }
        }

        /// <summary>
        /// If several flagged params are added, the last one becomes BaseBranch.
        /// </summary>
        public void Add(GroupBranchParam param)
        {
            m_paramList.Add(param);
            if (param.IsBaseBranch)
            {
                this.BaseBranch = param;
            }
        }

        public void Remove(GroupBranchParam param)
        {
            m_paramList.Remove(param);
        }

        /// <summary>
        /// Checks only the flag; a group without a flagged param still has a base through the
        /// BaseBranch fallback.
        /// </summary>
        public bool IsHasBaseBranch()
        {
            foreach (GroupBranchParam param in this.ParamList)
            {
                if (param.IsBaseBranch)
                {
                    return true;
                }
            }

            return false;
        }

        // 获取首点
        public void SetStartPoint()
        {
            // 主管路第一点
            this.SetBaseBranchHeadPort();

            // Reads back the head port just set, so every other head is placed relative to it.
            // Example: base head at (1000, 0, 500) with offsets (0, 300, 0) gives a head at (1000,
            // 300, 500).
            GmPPoint basePnt = this.BaseBranch.Branch.GetBranchHeadPort();

            double baseX = basePnt.Axis.Location.X;
            double baseY = basePnt.Axis.Location.Y;
            double baseZ = basePnt.Axis.Location.Z;

            foreach (GroupBranchParam param in this.ParamList)
            {
                // Skips both a flagged param and the fallback base, whose head is already set.
                if (param.IsBaseBranch || param == this.BaseBranch)
                {
                    continue;
                }

                GmPPoint start = new GmPPoint();
                // OX only serves as a starting value; its direction and location are both replaced
                // below.
                GeAxis3d axis = GeAxis3d.OX;
                // Every other head points the same way as the base head, so the branches start
                // parallel.
                axis.Direction = basePnt.Axis.Direction;
                GePoint3d pnt = GePoint3d.Origin;

                pnt.X = baseX + param.XOffset;
                pnt.Y = baseY + param.YOffset;
                pnt.Z = baseZ + param.ZOffset;

                param.Base = pnt;

                axis.Location = pnt;
                start.Axis = axis;
                start.ConnectionType = param.ConnType;
                start.Bore = param.Bore;
                param.Branch.SetBranchHeadPort(start);

                // 选输管接口
                SpcoSelectTrans transHS = new SpcoSelectTrans(param.SpecId, "TUBE", param.Bore);

                // If no tube spec matches, Hstube keeps its previous value.
                Spco hsTube = transHS.Select(false);

                if (hsTube != null)
                {
                    param.Branch.Hstube = new ObjectId(hsTube.Id);
                }
            }
        }

        /// <summary>
        /// Builds the base head port from the base param's Base, Direction, Bore and ConnType, then
        /// picks a TUBE spec at that bore.
        /// </summary>
        private void SetBaseBranchHeadPort()
        {
            GmPPoint start = new GmPPoint();
            GeAxis3d axis = GeAxis3d.OX;
            axis.Direction = this.BaseBranch.Direction;
            axis.Location = this.BaseBranch.Base;
            start.Axis = axis;
            start.Bore = this.BaseBranch.Bore;
            start.ConnectionType = this.BaseBranch.ConnType;
            this.BaseBranch.Branch.SetBranchHeadPort(start);

            // 选输管接口
            SpcoSelectTrans transHS = new SpcoSelectTrans(this.BaseBranch.SpecId, "TUBE", this.BaseBranch.Bore);
            Spco hsTube = transHS.Select(false);

            if (hsTube != null)
            {
                this.BaseBranch.Branch.Hstube = new ObjectId(hsTube.Id);
            }
        }

        public void SetEndPoint()
        {
            // 设置目标点
            MultiModifyOperate modifyCmdList = new MultiModifyOperate();
            foreach (GroupBranchParam param in this.ParamList)
            {
                Branch branch = param.Branch;

                int count = branch.SubObjects.Count;
                // An empty branch gets a tail at its head location, facing the opposite way.
                if (count == 0)
                {
                    GmPPoint end = branch.GetBranchHeadPort();
                    GeAxis3d end_axis = new GeAxis3d(end.Axis.Location, -end.Axis.Direction);
                    end.Axis = end_axis;

                    branch.SetBranchTailPort(end);
                }
                else
                {
                    // Otherwise the tail sits at the last component's leave point with the
                    // direction reversed, so it faces back into the branch.
                    PipeComponent lastUnit = branch.SubObjects[count - 1] as PipeComponent;
                    GmPPoint end = lastUnit.GetLeavePoint();
                    GeAxis3d end_axis = new GeAxis3d(end.Axis.Location, -end.Axis.Direction);
                    end.Axis = end_axis;
                    branch.SetBranchTailPort(end);
                }

                modifyCmdList.Add(param.Branch, branch, true);
            }

            // modify
            if (!CommonTransInterface.ModifyMultiNode(modifyCmdList))
            {
                // A failed batch only shows a message box; no exception reaches the caller.
                MessageBox.Show("收尾失败！");
            }
        }

        /// <summary>
        /// Mirrors a component from the base branch into every other branch. Nodes that are not
        /// PipeComponents, or are not in the base branch, are ignored. Any exception is caught and
        /// discarded.
        /// </summary>
        public void ApplyToOthers(NodeObject node)
        {
            try
            {
                PipeComponent unit = node as PipeComponent;
                if (unit == null)
                {
                    return;
                }

                int index = this.BaseBranch.Branch.SubObjects.IndexOf(unit);
                if (index < 0)
                {
                    return;
                }

                MultiCreateOperate createCmdList = new MultiCreateOperate();
                foreach (GroupBranchParam param in this.ParamList)
                {
                    if (param.IsBaseBranch || param == this.BaseBranch)
                    {
                        continue;
                    }

                    CreateAndSetNewPosition(param, unit, createCmdList);
                }

                if (createCmdList.Count > 0)
                {
                    // All copies are created in one batch, and only if at least one spec selection
                    // succeeded.
                    CommonTransInterface.CreateMultiNode(createCmdList);
                }

                CommonTransInterface.ActiveNode(node);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes the bore at the insertion point of the target branch. Index 0 uses the head bore
        /// from the param. Otherwise it uses the leave bore of the target branch's component just
        /// before that index. Example: a base component at index 2 takes its bore from
        /// SubObjects[1] of the target branch. If the target branch is shorter, the result stays
        /// 0.0.
        /// </summary>
        private double GetBore(GroupBranchParam param, PipeComponent com)
        {
            double bore = 0.0;

            int index = this.BaseBranch.Branch.SubObjects.IndexOf(com);

            if (index == 0)
            {
                bore = param.Bore;
            }
            else
            {
                // index <= Count keeps index - 1 inside the target branch's list.
                if (index <= param.Branch.SubObjects.Count)
                {
                    PipeComponent lastUnit = param.Branch.SubObjects[index - 1] as PipeComponent;
                    bore = lastUnit.GetLeavePoint().Bore;
                }
            }

            return bore;
        }

        /// <summary>
        /// Creates a copy of a base-branch component for one branch. If no spec matches the
        /// component type and bore, that branch is skipped. Angle, arrive, leave, radius and
        /// coordinate system come from the base component; ISpec and TSpec come from the param.
        /// </summary>
        private void CreateAndSetNewPosition(GroupBranchParam param, PipeComponent com,
             MultiCreateOperate cmdList)
        {
            SpcoSelectTrans selectuLs = new SpcoSelectTrans(param.SpecId, com.Type, GetBore(param, com));
            Spco uLs = selectuLs.Select(false);
            if (uLs == null)
            {
                return;
            }

            PipeComponent unfold = new PipeComponent();
            unfold.Type = com.Type;
            unfold.Spref = new ObjectId(uLs.Id);
            unfold.ISpec = param.IspecId;
            unfold.TSpec = param.TspecId;
            unfold.Owner = param.Branch;
            unfold.Accessor = com.Accessor;
            unfold.Shop = uLs.GetShopFlag();
            unfold.InitDesparam();

            unfold.SetCoordinateSystem(com.GetCoordinateSystem());

            unfold.SetPos(this.GetNewPos(param, com));

            unfold.Angle = com.Angle;
            unfold.Arrive = com.Arrive;
            unfold.Leave = com.Leave;
            unfold.Radius = com.Radius;

            // The copy is inserted at the same index it has in the base branch, keeping the
            // branches' component sequences aligned.
            int index = this.BaseBranch.Branch.SubObjects.IndexOf(com);

            // new uLs.
            selectuLs.ResetCondition(param.SpecId, "TUBE", unfold.GetLeavePoint().Bore);
            uLs = selectuLs.Select(true);
            if (uLs != null)
            {
                unfold.Lstube = new ObjectId(uLs.Id);
            }

            cmdList.Add(unfold, param.Branch, index);
        }

        /// <summary>
        /// Finds where the copy goes. basePos is where the target branch currently ends at this
        /// index: its head for index 0, the previous component's leave point inside the list, or
        /// the base position plus the offsets past its end.
        /// </summary>
        private GePoint3d GetNewPos(GroupBranchParam param, PipeComponent com)
        {
            GePoint3d oldPos = com.GetPos();
            int index = this.BaseBranch.Branch.SubObjects.IndexOf(com);

            GePoint3d basePos = GePoint3d.Origin;
            if (index < 0)
            {
                return oldPos;
            }
            else if (index == 0)
            {
                GmPPoint pnt1 = param.Branch.GetBranchHeadPort();
                basePos = pnt1.Axis.Location;
            }
            else if (index <= param.Branch.SubObjects.Count)
            {
                PipeComponent last = param.Branch.SubObjects[index - 1] as PipeComponent;
                if (last == null)
                {
                    return oldPos;
                }

                GmPPoint leave = last.GetLeavePoint();
                basePos = leave.Axis.Location;
            }
            else
            {
                basePos.X = oldPos.X + param.XOffset;
                basePos.Y = oldPos.Y + param.YOffset;
                basePos.Z = oldPos.Z + param.ZOffset;
            }

            // The previous item on the base branch gives the incoming pipe direction, which is
            // assumed to match the target branch's incoming direction.
            ITubeComponent tubePrev = this.BaseBranch.Branch.Prev(com);
            GmPPoint prevBasePos = tubePrev.GetLeavePoint();

            GeDirection3d arriveDir = com.GetArrivePoint().Axis.Direction;
            GeDirection3d leaveDir = com.GetLeavePoint().Axis.Direction;

            double angle = arriveDir.AngleTo(leaveDir);           
            GeDirection3d refDir = prevBasePos.Axis.Direction;
            // This is the bend plane, through the previous leave point, the component position and
            // its leave point.
            GePlane leavePlane = new GePlane(prevBasePos.Axis.Location, oldPos, com.GetLeavePoint().Axis.Location);

            GeLine3d prevLine = new GeLine3d(
                                    basePos,
                                    prevBasePos.Axis.Direction);

            // For a straight-through component, the copy goes where the base component's position
            // projects onto the target branch's incoming line.
            if (IsThrough(com))
            {
                GeLine3d prevLine1 = new GeLine3d(
                                    basePos,
                                    prevBasePos.Axis.Direction);

                GePoint3d basePos1 = prevLine1.GetOrthogonalProjection(oldPos);

                return basePos1;
            }

            // The sign of the turn picks which way to rotate, so the half-angle rotation below
            // turns toward the bend.
            double angleSign = leaveDir.AngleWithRefTo(arriveDir, leavePlane.Normal);

            GeDirection3d normal = leavePlane.Normal;
            if (angleSign > 0.0)
            {
                normal = -leavePlane.Normal;
            }

            // Rotating the incoming direction by half the bend angle gives the bisector of the
            // bend. Example: a 90° elbow rotates it by 45°.
            GeDirection3d rotateRef = refDir.Rotated(new GeAxis3d(basePos, normal), angle / 2);

            GeDirection3d rotateRef1 = rotateRef.Crossed(leavePlane.Normal);

            // This plane contains the bisector direction and passes through the base component's
            // position.
            GePlane planeNew = new GePlane(oldPos, rotateRef1);

            // The copy's corner is where the target branch's incoming line crosses the bisector
            // plane, so parallel elbows line up. The first intersection point is used.
            GePoint3d newPos = planeNew.IntersectWith(prevLine)[0];

            return newPos;
        }

        private bool IsThrough(PipeComponent com)
        {
            GeDirection3d arriveDir = com.GetArrivePoint().Axis.Direction;
            GeDirection3d leaveDir = com.GetLeavePoint().Axis.Direction;

            // Arrive and leave directions parallel within 0.0001 count as a straight-through
            // component.
            if (arriveDir.IsParallelTo(leaveDir, 0.0001))
            {
                return true;
            }

            return false;
        }
    }
}
