/*
 * Builds and annotates the plan view of an overall pipe drawing. CreateProfile sorts the view's
 * drawable nodes into branch-related models and everything else, then shows the branch models. It
 * can add the equipment that owns the nozzles at branch ends, then shows the other models, and it
 * calls the base profile step after each pass. PretreatmentPlanEntity then adds texts and leaders
 * for branch, pipe, nozzle and equipment names, which the nested PIPEOVERALL_DIM_SERVER builds.
 * Each of its four name builders logs its own errors and returns null instead of throwing.
 */
using AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;
namespace Pelretec.Draft.Transaction.Plan
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pelretec;
    using Pelretec.Draft;
    using Pelretec.Design;
    using Pelretec.Design.Pipe;
    using Pelretec.Design.Equip;
    using Pelretec.Design.Primitives;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.FrameWork;

    /// <summary>
    /// 内部类,创建总管平面图时产生
    /// </summary>
    internal sealed class PlanViewFactoryForPipeOverall : PlanViewFactory
    {
        /// <summary>
        /// Draws in two passes, branch models first and then all other models. Each pass shows its
        /// models with PlanStatus false, sets it back to true, and then calls base.CreateProfile.
        /// Equipment selection runs between the passes, so any equipment it appends to
        /// LstOtherModels is shown in the second pass.
        /// </summary>
        protected override void CreateProfile(ViewProxy viewProxy)
        {
            List<IDraw> LstHBranches = new List<IDraw>();
            List<IDraw> LstOtherModels = new List<IDraw>();
            foreach (NodeObject node in viewProxy.Nodes)
            {
                // Only drawable nodes are sorted, so the node as IDraw casts in AssortDraftNode
                // never put null into either list.
                if (node is IDraw)
                    AssortDraftNode(node, LstHBranches, LstOtherModels);
            }

            //add graphic
            PlanManager.PLANAPI.PlanStatus = false;
            foreach (IDraw model in LstHBranches)
            {
                model.Show(m_iGraphicSpec);
            }
            PlanManager.PLANAPI.PlanStatus = true;
            base.CreateProfile(viewProxy);
            // AutoEquipSelection gates the equipment lookup; without it, the only equipment drawn
            // is equipment already among the view's nodes.
            if (m_Spec.PlanContent.DrawingPipeOverall.AutoEquipSelection)
                GetEquipRelatiedBranch(LstHBranches, LstOtherModels);
            //add other graphic
            PlanManager.PLANAPI.PlanStatus = false;
            foreach (IDraw model in LstOtherModels)
            {
                model.Show(m_iGraphicSpec);

            }
            PlanManager.PLANAPI.PlanStatus = true;
            base.CreateProfile(viewProxy);
        }

        /// <summary>
        /// Sorts recursively. A Branch, or any node whose owner is a Branch, goes to the branch
        /// list. Site, Zone and Pipe nodes are not added to either list; only their drawable
        /// children are sorted. Anything else goes to the other list.
        /// </summary>
        private void AssortDraftNode(NodeObject node, List<IDraw> listBranchRelationship, List<IDraw> listOtherModels)
        {
            if (node is Branch || node.Owner is Branch)
            {
                listBranchRelationship.Add(node as IDraw);
            }
            else if (node is Site || node is Zone || node is Pipe)
            {
                foreach (var subNode in node.SubObjects)
                    if (subNode is IDraw)
                        AssortDraftNode(subNode, listBranchRelationship, listOtherModels);
            }
            else
                listOtherModels.Add(node as IDraw);
        }

        /// <summary>
        /// Each branch-related model resolves to its branch, which is the model itself or its
        /// owner. Head and tail references that are nozzles are followed up the owner chain to the
        /// first node of type "EQUI". A branch whose components fill the list is looked up once per
        /// component, and the Contains checks stop repeats, including equipment that
        /// AssortDraftNode already placed there.
        /// </summary>
        private void GetEquipRelatiedBranch(List<IDraw> listBranchRelationship, List<IDraw> listOtherModels)
        {
            foreach (IDraw tempdraw in listBranchRelationship)
            {
                NodeObject temp = tempdraw as NodeObject;
                Branch branch = temp as Branch;
                if (branch == null)
                    branch = temp.Owner as Branch;
                // A failure reading one branch's head or tail is logged with the branch id, and
                // the loop moves on to the next model.
                if (branch != null)
                    try
                    {
                        DesignComponent dc = branch.GetBranchHead().RefObject;
                        if (dc is DesNozzle)
                        {
                            NodeObject owner = dc.Owner;
                            while (owner != null && owner.Type != "EQUI")
                                owner = owner.Owner;
                            IDraw odraw = owner as IDraw;
                            // The Contains check keeps equipment shared by several branches from
                            // being shown twice; a null owner is skipped.
                            if (odraw != null && !listOtherModels.Contains(odraw))
                            {
                                listOtherModels.Add(odraw);
                            }
                        }
                        // The tail reference gets the same owner walk as the head, so equipment at
                        // either end of the branch is included.
                        dc = branch.GetBranchTail().RefObject;
                        if (dc is DesNozzle)
                        {
                            NodeObject owner = dc.Owner;
                            while (owner != null && owner.Type != "EQUI")
                                owner = owner.Owner;
                            IDraw odraw = owner as IDraw;
                            if (odraw != null && !listOtherModels.Contains(odraw))
                            {
                                listOtherModels.Add(odraw);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorManager.Error("获取分支" + branch.Id + "的头尾引用出错，信息：" + ex.Message);
                    }
            }
        }

        /// <summary>
        /// The three steps share one try block, so an exception in an earlier step is logged and
        /// skips the later steps for this entity.
        /// </summary>
        protected override void PretreatmentPlanEntity(PlanEntity planEntity)
        {
            try
            {
                SPretreate_TubeSignLine(planEntity);
                SPretreate_PcomAsSymbol(planEntity);
                CreateNameTag(planEntity);

            }
            catch (Exception allEx)
            {
                ErrorManager.Error(allEx);
            }
        }
        /// <summary>
        /// 创建注释
        /// </summary>
        /// <param name="planEntity"></param>
        private void CreateNameTag(PlanEntity planEntity)
        {
            List<Branch> refedBranches = planEntity.GetReferedBranchs();
            // Records pipes that already have a name tag, so a pipe owning several referenced
            // branches gets one pipe tag while branch and nozzle tags are added per branch.
            List<Pipe> tagedPipeRecord = new List<Pipe>();
            foreach (var branch in refedBranches)
            {
                if (m_Spec.PlanContent.DrawingPipeOverall.TagBranchName)
                    planEntity.GmLeaderSet.Add(PIPEOVERALL_DIM_SERVER.CreateBranchName(branch, planEntity.ProjectInfo,m_Spec.PlanContent.TextPipeLineSpace));
                if (m_Spec.PlanContent.DrawingPipeOverall.TagNozzleName)
                {
                    // A head or tail reference that is not a nozzle becomes null through the as
                    // cast, and CreateNozzleName then returns null for it.
                    planEntity.GmLeaderSet.Add(PIPEOVERALL_DIM_SERVER.CreateNozzleName(branch.GetBranchHead().RefObject as DesNozzle, planEntity.ProjectInfo));
                    planEntity.GmLeaderSet.Add(PIPEOVERALL_DIM_SERVER.CreateNozzleName(branch.GetBranchTail().RefObject as DesNozzle, planEntity.ProjectInfo));
                }
                if (m_Spec.PlanContent.DrawingPipeOverall.TagPipeName && (branch.Owner is Pipe) && (!tagedPipeRecord.Contains(branch.Owner as Pipe)))
                {
                    tagedPipeRecord.Add(branch.Owner as Pipe);
                    planEntity.GmLeaderSet.Add(PIPEOVERALL_DIM_SERVER.CreatePipeName(branch.Owner as Pipe, planEntity.ProjectInfo,m_Spec.PlanContent.TextPipeLineSpace));
                }
            }
            // Equipment tags come from the entity's referenced equipment and do not depend on the
            // branch loop above.
            if (m_Spec.PlanContent.DrawingPipeOverall.TagEquipName)
            {
                List<Equipment> equips = planEntity.GetReferedEquipments();
                foreach (var equip in equips)
                {
                    planEntity.GmLeaderSet.Add(PIPEOVERALL_DIM_SERVER.CreateEquipName(equip, planEntity.ProjectInfo));
                }
            }
        }
        /// <summary>
        /// 内部类,服务于出图尺寸、管线号、设备位号标注
        /// </summary>
        internal class PIPEOVERALL_DIM_SERVER
        {
            #region 创建管线、设备、分支尺寸
            //创建分支Branch（工艺管线）注释
            public static GmText CreateBranchName(Branch branch, ProjectionInfo info, double dTextPipeLineSpace)
            {
                // Places the branch name at the midpoint of the branch's longest tube that is not
                // parallel to the view, aligned with that tube in the drawing plane. It returns
                // null when no such tube exists or when any step throws.
                try
                {
                    //找到分支中最长的管子
                    Tube longestTube = GetLongestTube(branch, info.ProjectionDir);
                    if (longestTube == null)
                        return null;
                    //找到管子的到达点和离去点
                    GePoint3d ptToBePositionedTo = longestTube.GetArrivePoint().Axis.Location;
                    GePoint3d ptToBePoisitionedFrom = longestTube.GetLeavePoint().Axis.Location;
                    //用离去点减去到达点得到一个方向,我们希望新建的文字始终是自底向上,从左往右
                    GeDirection3d fromPtToPt = new GeDirection3d(new GeVector3d(ptToBePositionedTo, ptToBePoisitionedFrom));
                    GmText text = new GmText();
                    text.Context = branch.GetNavigationName();
                    //设置文字对齐方式为底部居中
                    text.AttachmentType = AttachmentType.BottomCenter;
                    //用到达点加上方向乘以管子长度的一半位置就是管子的中点位置
                    text.Location = (ptToBePositionedTo + fromPtToPt * longestTube.GetLength() / 2.0).Transformed(info.Transform);
                    fromPtToPt = fromPtToPt.Transformed(info.Transform);
                    //为了达到上下文中所述的效果,将文字的角度进行相应的调整，使得显示功能满足要求
                    if (fromPtToPt.Y <= -0.01)
                        fromPtToPt = -fromPtToPt;
                    if (fromPtToPt.X <= -0.01)
                        fromPtToPt = -fromPtToPt;
                    text.Direction = fromPtToPt;
                    //将文字偏离管子一定的形成，这样文字就不会压在管线上
                    text.Location = text.Location + fromPtToPt.Rotated(GeAxis3d.OZ, Math.PI / 2.0) * dTextPipeLineSpace;
                    return text;
                }
                catch (Exception baseEx)
                {
                    ErrorManager.Error(baseEx);
                    return null;
                }
            }

            //创建Pipe管线注释，与分支注释方式类似
            public static GmText CreatePipeName(Pipe pipe, ProjectionInfo info, double dTextPipeLineSpace)
            {
                // Keeps the longest tube across all child branches, skipping any branch whose
                // search returns null. The foreach casts each subobject to Branch, and any
                // exception, including a failed cast, is logged and yields null.
                try
                {
                    Tube longestTube = null;
                    foreach (Branch branch in pipe.SubObjects)
                    {
                        Tube temp = GetLongestTube(branch, info.ProjectionDir);
                        if (longestTube == null)
                            longestTube = temp;
                        else if (temp != null && temp.GetLength() > longestTube.GetLength())
                            longestTube = temp;
                    }
                    if (longestTube == null)
                        return null;
                    GePoint3d ptToBePositionedTo = longestTube.GetArrivePoint().Axis.Location;
                    GePoint3d ptToBePoisitionedFrom = longestTube.GetLeavePoint().Axis.Location;
                    GeDirection3d fromPtToPt = new GeDirection3d(new GeVector3d(ptToBePositionedTo, ptToBePoisitionedFrom));
                    GmText text = new GmText();
                    text.Context = pipe.GetNavigationName();
                    text.AttachmentType = AttachmentType.TopCenter;
                    text.Location = (ptToBePositionedTo + fromPtToPt * longestTube.GetLength() / 2.0).Transformed(info.Transform);
                    fromPtToPt = fromPtToPt.Transformed(info.Transform);
                    if (fromPtToPt.Y <= -0.01)
                        fromPtToPt = -fromPtToPt;
                    if (fromPtToPt.X <= -0.01)
                        fromPtToPt = -fromPtToPt;
                    text.Direction = fromPtToPt;
                    text.Location = text.Location - fromPtToPt.Rotated(GeAxis3d.OZ, Math.PI / 2.0) * dTextPipeLineSpace;
                    return text;
                }
                catch (Exception baseEx)
                {
                    ErrorManager.Error(baseEx);
                    return null;
                }
            }

            //创建管口注释
            public static GmLeader CreateNozzleName(DesNozzle nozzle, ProjectionInfo info)
            {
                try
                {
                    // Head or tail references that are not nozzles arrive here as null and produce
                    // no leader.
                    if (nozzle == null)
                        return null;
                    GePoint3d nozzlePt = nozzle.GetPos().Transformed(info.Transform);
                    GmLeader leader = new GmLeader();
                    GmText text = new GmText();
                    text.Context = nozzle.GetNavigationName();
                    leader.TextSet.Add(text);
                    // The leader runs from the nozzle's projected position to a point 8 to the
                    // left and 6 below it at z 0. For example, (100,50) leads to (92,44), with
                    // TopRight attachment.
                    leader.Vertexts.Add(nozzlePt);
                    leader.Vertexts.Add(new GePoint3d(nozzlePt.X - 8, nozzlePt.Y - 6, 0));
                    leader.AttachmentType = AttachmentType.TopRight;
                    return leader;
                }
                catch (Exception baseEx)
                {
                    ErrorManager.Error(baseEx);
                    return null;
                }
            }

            //创建设备位号
            public static GmLeader CreateEquipName(Equipment equip, ProjectionInfo info)
            {
                try
                {
                    GePoint3d equipPos = equip.GetPos().Transformed(info.Transform);
                    GmLeader leader = new GmLeader();
                    GmText text = new GmText();
                    text.Context = equip.GetNavigationName();
                    leader.TextSet.Add(text);
                    leader.Vertexts.Add(equipPos);
                    // The equipment leader uses +8 where nozzle leaders use -8, so the two kinds
                    // of label lean opposite ways. For example, (100,50) leads to (108,44), with
                    // TopLeft attachment.
                    leader.Vertexts.Add(new GePoint3d(equipPos.X + 8, equipPos.Y - 6, 0));
                    leader.AttachmentType = AttachmentType.TopLeft;
                    return leader;
                }
                catch (Exception be)
                {
                    ErrorManager.Error(be);
                    return null;
                }
            }

            //获取最长的直管段
            private static Tube GetLongestTube(Branch branch, GeDirection3d viewDirection)
            {
                // The head tube seeds the search even when it is parallel to the view; then any
                // non-parallel tube replaces it, and the final check rejects it only if none did.
                // A null head tube makes GetLength throw here.
                Tube longestTube = branch.GetBranchHead().Tube;
                double longestLength = longestTube.GetArrivePoint().Axis.Direction.IsParallelTo(viewDirection) ? double.NegativeInfinity : longestTube.GetLength();
                foreach (PipeComponent pc in branch.SubObjects)
                {
                    if (pc.Tube != null)
                    {
                        GeAxis3d axis = pc.Tube.GetArrivePoint().Axis;
                        GeDirection3d direction = axis.Direction;
                        // A tube whose arrive axis is parallel to the view direction would project
                        // to a point in this view, so it cannot win.
                        if (!direction.IsParallelTo(viewDirection))
                        {
                            // The strict comparison keeps the earlier tube when lengths are equal;
                            // for example, candidate lengths 3, 7 and 7 keep the first tube of
                            // length 7.
                            if (pc.Tube.GetLength() > longestLength)
                            {
                                longestTube = pc.Tube;
                                longestLength = longestTube.GetLength();
                            }
                        }
                    }
                }
                if (longestTube.GetArrivePoint().Axis.Direction.IsParallelTo(viewDirection))
                    return null;
                else
                    return longestTube;
            }
            #endregion
        }
    }
}
