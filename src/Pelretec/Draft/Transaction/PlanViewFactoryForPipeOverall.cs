/*
 * Builds an overall pipe plan view. CreateProfile sorts the view's drawable nodes into branch
 * items and other models, descending through sites, zones and pipes, shows the branch items and
 * runs the base profile, optionally adds the equipment owning the nozzles at branch heads and
 * tails, then shows the other models and runs the base profile again. PretreatmentPlanEntity later
 * adds name labels for branches, nozzles, pipes and equipment according to the spec flags. The
 * nested helper places each branch or pipe label along a tube that is not parallel to the view
 * direction.
 */
using System;
using System.Collections.Generic;

using Pelretec.Draft.Transaction.Plan;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.Design.Primitives;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Design.Equip;

using AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;
namespace Pelretec.Draft.Transaction
{
    internal sealed class PlanViewFactoryForPipeOverall : PlanViewFactory
    {
        protected override void CreateProfile(Plan.ViewProxy viewProxy)
        {
            List<IDraw> listOtherModels = new List<IDraw>();
            List<IDraw> listBranchRelationship = new List<IDraw>();
            // Nodes that are not IDraw are skipped here, so AssortDraftNode only ever receives
            // drawable nodes.
            foreach (NodeObject node in viewProxy.Nodes)
            {
                IDraw iDraw = node as IDraw;
                if (iDraw != null)
                {
                    AssortDraftNode(node, listBranchRelationship, listOtherModels);
                }
            }
            // PlanStatus is off only while items are shown and is back on before
            // base.CreateProfile, so the branch items get their own base pass before the other
            // models.
            PlanManager.PLANAPI.PlanStatus = false;
            foreach (IDraw iDraw in listBranchRelationship)
            {
                iDraw.Show(this.m_iGraphicSpec);
            }
            PlanManager.PLANAPI.PlanStatus = true;
            base.CreateProfile(viewProxy);

            // Runs after the branch list is complete and before the other models are shown, so
            // equipment added here is drawn in the second pass.
            if (this.m_Spec.PlanContent.DrawingPipeOverall.AutoEquipSelection)
            {
                this.GetEquipRelatiedBranch(listBranchRelationship, listOtherModels);
            }

            PlanManager.PLANAPI.PlanStatus = false;
            foreach (IDraw iDraw in listOtherModels)
            {
                iDraw.Show(this.m_iGraphicSpec);
            }
            PlanManager.PLANAPI.PlanStatus = true;
            base.CreateProfile(viewProxy);
        }

        /// <summary>
        /// A branch, or any node owned by a branch, goes to the branch list; a site, zone or pipe
        /// is only a container and is replaced by its drawable children, recursively; every other
        /// node goes to the other models.
        /// </summary>
        private void AssortDraftNode(NodeObject node, List<IDraw> listBranchRelationship, List<IDraw> listOtherModels)
        {
            if (node is Pelretec.Design.Pipe.Branch || node.Owner is Branch)
            {
                listBranchRelationship.Add((IDraw)node);
            }
                //parsed pipe ,zone or site
            else if (node is Site || node is Zone || node is Pipe)
            {
                foreach (NodeObject subNode in node.SubObjects)
                {
                    if (subNode is IDraw)
                    {
                        this.AssortDraftNode(subNode, listBranchRelationship, listOtherModels);
                    }
                }
            }
            else
            {
                listOtherModels.Add((IDraw)node);
            }
        }

        /// <summary>
        /// One branch can appear several times, once for each listed component it owns, so the
        /// Contains checks below keep each piece of equipment once.
        /// </summary>
        private void GetEquipRelatiedBranch(List<IDraw> listBranchRelationship, List<IDraw> listOtherModels)
        {
            foreach (IDraw drawBranch in listBranchRelationship)
            {
                NodeObject branch = (NodeObject)drawBranch;
                Branch drawBranch1 = branch as Branch;
                if (drawBranch1 == null)
                {
                    drawBranch1 = branch.Owner as Branch;
                }
                if (drawBranch1 != null)
                {
                    // A failure on one branch is logged and the loop moves on; equipment from the
                    // head is kept even if reading the tail then fails.
                    try
                    {
                        DesignComponent refComp = drawBranch1.GetBranchHead().RefObject;
                        if (refComp is DesNozzle)
                        {
                            NodeObject relateObj = refComp.Owner;
                            // Climbs the owner chain from the nozzle until a node of type "EQUI"
                            // is found or the chain ends.
                            while (relateObj != null && relateObj.Type != "EQUI")
                            {
                                relateObj = relateObj.Owner;
                            }
                            // If no "EQUI" owner was found, relateObj is null, the cast gives null
                            // and nothing is added.
                            IDraw relateModel = (IDraw)relateObj;
                            if (relateModel != null && !listOtherModels.Contains(relateModel))
                            {
                                listOtherModels.Add(relateModel);
                            }
                        }
                        refComp = drawBranch1.GetBranchTail().RefObject;
                        if (refComp is DesNozzle)
                        {
                            NodeObject relateObj = refComp.Owner;
                            while (relateObj != null && relateObj.Type != "EQUI")
                            {
                                relateObj = relateObj.Owner;
                            }
                            IDraw relateModel = (IDraw)relateObj;
                            if (relateModel != null && !listOtherModels.Contains(relateModel))
                            {
                                listOtherModels.Add(relateModel);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorManager.Error("获取分支" + drawBranch1.Id + "的头尾引用出错，信息：" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Order is tube sign lines, symbol treatment, then name tags; an exception stops the
        /// remaining steps for this entity and is logged.
        /// </summary>
        protected override void PretreatmentPlanEntity(PlanEntity planEntity)
        {
            try
            {
                SPretreate_TubeSignLine(planEntity);
                SPretreate_PcomAsSymbol(planEntity);
                CreateNameTag(planEntity);
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        private void CreateNameTag(PlanEntity planEntity)
        {
            List<Branch> listBranches = planEntity.GetReferedBranchs();
            // Several branches can share one pipe, so this list makes each pipe label appear once.
            List<Pipe> listTaggedPipes = new List<Pipe>();
            foreach (Branch branch in listBranches)
            {
                if (this.m_Spec.PlanContent.DrawingPipeOverall.TagBranchName)
                {
                    planEntity.GmLeaderSet.Add(PIPEOVERALL_DIM_SERVER.CreateBranchName(branch, planEntity.ProjectInfo, this.m_Spec.PlanContent.TextPipeLineSpace));
                }
                if (this.m_Spec.PlanContent.DrawingPipeOverall.TagNozzleName)
                {
                    // The head and tail references are passed with "as", so a non-nozzle reference
                    // arrives as null and CreateNozzleName returns null for it.
                    planEntity.GmLeaderSet.Add(PIPEOVERALL_DIM_SERVER.CreateNozzleName(branch.GetBranchHead().RefObject as DesNozzle, planEntity.ProjectInfo));
                    planEntity.GmLeaderSet.Add(PIPEOVERALL_DIM_SERVER.CreateNozzleName(branch.GetBranchTail().RefObject as DesNozzle, planEntity.ProjectInfo));
                }
                if (this.m_Spec.PlanContent.DrawingPipeOverall.TagPipeName)
                {
                    Pipe pipe = branch.Owner as Pipe;
                    if (pipe != null && !listTaggedPipes.Contains(pipe))
                    {
                        listTaggedPipes.Add(pipe);
                        planEntity.GmLeaderSet.Add(PIPEOVERALL_DIM_SERVER.CreatePipeName(pipe, planEntity.ProjectInfo, this.m_Spec.PlanContent.TextPipeLineSpace));
                    }
                }
            }
            // Equipment labels do not depend on the branches and are made once per referenced
            // equipment.
            if (this.m_Spec.PlanContent.DrawingPipeOverall.TagEquipName)
            {
                List<Equipment> listEquipments = planEntity.GetReferedEquipments();
                foreach (Equipment equip in listEquipments)
                {
                    planEntity.GmLeaderSet.Add(PIPEOVERALL_DIM_SERVER.CreateEquipName(equip, planEntity.ProjectInfo));
                }
            }
        }

        internal class PIPEOVERALL_DIM_SERVER
        {
            public static GmText CreateBranchName(Branch branch, ProjectionInfo info, double dTextPipeLineSpace)
            {
                try
                {
                    // A null tube means every candidate tube in the branch is parallel to the view
                    // direction, so no label is made.
                    Tube tube = GetLongestTube(branch, info.ProjectionDir);
                    if (tube == null)
                    {
                        return null;
                    }
                    GePoint3d start = tube.GetArrivePoint().Axis.Location;
                    GePoint3d end = tube.GetLeavePoint().Axis.Location;
                    GeDirection3d dir = new GeDirection3d(new GeVector3d(start, end));
                    GmText textBranch = new GmText();
                    textBranch.Context = branch.GetNavigationName();
                    textBranch.AttachmentType = AttachmentType.MiddleCenter;
                    // The text is anchored halfway along the tube from its arrive point, e.g.
                    // start (0,0,0), direction (1,0,0) and length 100 give (50,0,0), and only then
                    // moved into view coordinates.
                    textBranch.Location = start + dir * tube.GetLength() / 2;
                    textBranch.Location = textBranch.Location.Transformed(info.Transform);
                    dir = dir.Transformed(info.Transform);
                    // The two tests run in turn, so the X test decides last: (-1,0) becomes (1,0);
                    // (0.6,-0.8) is flipped to (-0.6,0.8) and back to (0.6,-0.8); a near-vertical
                    // (0,-1) ends as (0,1).
                    if (dir.Y <= -0.01) { dir = -dir; }
                    if (dir.X <= -0.01) { dir = -dir; }
                    textBranch.Direction = dir;
                    // Rotating the direction by a quarter turn about Z gives the side offset, e.g.
                    // (1,0,0) becomes (0,1,0), so the branch name moves dTextPipeLineSpace to that
                    // side.
                    textBranch.Location = textBranch.Location + dir.Rotated(GeAxis3d.OZ, Math.PI / 2) * dTextPipeLineSpace;
                    return textBranch;
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                    return null;
                }
            }

            public static GmText CreatePipeName(Pipe pipe, ProjectionInfo info, double dTextPipeLineSpace)
            {
                try
                {
                    Tube longestTube = null;
                    // Each branch offers its own best tube; a null result is replaced by the next
                    // candidate, and on equal lengths the earlier tube stays.
                    foreach (Branch branch in pipe.SubObjects)
                    {
                        Tube tube = GetLongestTube(branch, info.ProjectionDir);
                        if (longestTube == null)
                        {
                            longestTube = tube;
                        }
                        else if (tube != null)
                        {
                            if (tube.GetLength() > longestTube.GetLength())
                            {
                                longestTube = tube;
                            }
                        }
                    }
                    if (longestTube == null)
                    {
                        return null;
                    }
                    GePoint3d start = longestTube.GetArrivePoint().Axis.Location;
                    GePoint3d end = longestTube.GetLeavePoint().Axis.Location;
                    GeDirection3d dir = new GeDirection3d(new GeVector3d(start, end));
                    GmText pipeName = new GmText();
                    pipeName.Context = pipe.GetNavigationName();
                    pipeName.AttachmentType = AttachmentType.BottomCenter;
                    pipeName.Location = start + dir * longestTube.GetLength() / 2;
                    pipeName.Location = pipeName.Location.Transformed(info.Transform);
                    dir = dir.Transformed(info.Transform);
                    if (dir.Y <= -0.01) { dir = -dir; }
                    if (dir.X <= -0.01) { dir = -dir; }
                    pipeName.Direction = dir;
                    // The offset is subtracted here, so with direction (1,0,0) the pipe name moves
                    // to (0,-1,0) side, opposite to where a branch name goes.
                    pipeName.Location = pipeName.Location - dir.Rotated(GeAxis3d.OZ, Math.PI / 2) * dTextPipeLineSpace;
                    return pipeName;
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                    return null;
                }
            }

            public static GmLeader CreateNozzleName(DesNozzle nozzle, ProjectionInfo info)
            {
                try
                {
                    if (nozzle == null)
                    {
                        return null;
                    }
                    GePoint3d location = nozzle.GetPos().Transformed(info.Transform);
                    GmLeader leaderNozzle = new GmLeader();
                    GmText textNozzle = new GmText();
                    textNozzle.Context = nozzle.GetNavigationName();
                    leaderNozzle.TextSet.Add(textNozzle);
                    leaderNozzle.Vertexts.Add(location);
                    // The leader runs from the nozzle position to a point 8 left and 6 down with z
                    // set to 0, e.g. (100,50) to (92,44), with the text attached at its bottom
                    // left.
                    leaderNozzle.Vertexts.Add(new GePoint3d(location.X - 8.0, location.Y - 6.0, 0.0));
                    leaderNozzle.AttachmentType = AttachmentType.BottomLeft;
                    return leaderNozzle;
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                    return null;
                }
            }

            public static GmLeader CreateEquipName(Equipment equip, ProjectionInfo info)
            {
                try
                {
                    GePoint3d location = equip.GetPos().Transformed(info.Transform);
                    GmLeader leaderEquip = new GmLeader();
                    GmText textEquip = new GmText();
                    textEquip.Context = equip.GetNavigationName();
                    leaderEquip.TextSet.Add(textEquip);
                    leaderEquip.Vertexts.Add(location);
                    // Mirrors the nozzle leader to the right: (100,50) leads to (108,44), with the
                    // text attached at its bottom right.
                    leaderEquip.Vertexts.Add(new GePoint3d(location.X + 8.0, location.Y - 6.0, 0.0));
                    leaderEquip.AttachmentType = AttachmentType.BottomRight;
                    return leaderEquip;
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                    return null;
                }
            }

            private static Tube GetLongestTube(Branch branch, GeDirection3d viewDirection)
            {
                Tube longestTube = branch.GetBranchHead().Tube;
                // When the head tube is parallel to the view direction its length counts as
                // negative infinity, so any other tube that is not parallel replaces it.
                double dLongestLength = longestTube.GetArrivePoint().Axis.Direction.IsParallelTo(viewDirection) ? double.NegativeInfinity : longestTube.GetLength();
                foreach (PipeComponent pipeComp in branch.SubObjects)
                {
                    if (pipeComp.Tube != null)
                    {
                        GeAxis3d ax = pipeComp.Tube.GetArrivePoint().Axis;
                        GeDirection3d dir = ax.Direction;
                        // Tubes whose arrive-point axis is parallel to the view direction are
                        // never chosen.
                        if (!dir.IsParallelTo(viewDirection))
                        {
                            // A strict comparison, so of two equal lengths the one met first is
                            // kept.
                            if (pipeComp.Tube.GetLength() > dLongestLength)
                            {
                                longestTube = pipeComp.Tube;
                                dLongestLength = longestTube.GetLength();
                            }
                        }
                    }
                }
                // The head tube is the starting candidate even when it is viewed end on. If
                // no other tube replaced it, null is returned so callers draw no label for this
                // branch.
                if (longestTube.GetArrivePoint().Axis.Direction.IsParallelTo(viewDirection))
                {
                    return null;
                }
                return longestTube;
            }
        }
    }
}
