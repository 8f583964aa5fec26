/*
 * Holds the drawing-side state of one plan entity: its projection, its view, its placement
 * rectangle and several sets of generated graphics. It also holds the map from design nodes to
 * their PlanObject entries. The ModelToDraft overloads project model geometry into drawing
 * coordinates through ProjectInfo.Transform. The map drives the visibility checks and the lazily
 * cached lists of referenced branches and equipment, so it must be assigned before those members
 * are used. Static caches shared by all instances remember whether a pipe counts as a piping pipe,
 * judged by the type of its specification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

using DesFrame = Pelretec.Design;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Layout;

namespace Pelretec.Draft.Transaction.Plan
{
    /// <summary>
    /// ProjectInfo and MapNodeToPlanObjects start null and must be set before projection,
    /// visibility or reference lookups are called.
    /// </summary>
    public class PlanEntity
    {
        /// <summary>
        /// 投影信息
        /// </summary>
        public ProjectionInfo ProjectInfo
        {
            get { return m_projectInfo; }
            set { m_projectInfo = value; }
        }
        ProjectionInfo m_projectInfo;

        /// <summary>
        /// 实体在图面上的图形
        /// </summary>
        public PlanGmEntity GmPanEntity
        {
            get { return m_gmPlanEntity; }
            set { m_gmPlanEntity = value; }
        }
        PlanGmEntity m_gmPlanEntity;

        /// <summary>
        /// 所属视图
        /// </summary>
        public View View
        {
            get { return m_view; }
            set { m_view = value; }
        }
        View m_view;

        /// <summary>
        /// 左上坐类，记录实体在布置图上的位 置 对象,也是视图坐标系中的坐标
        /// </summary>
        public Point EntityPoint
        {
            get { return m_ptEntity; }
            set { m_ptEntity = value; }
        }
        Point m_ptEntity;

        /// <summary>
        /// 记录实体在布置图上的图形的中心
        /// </summary>
        public Point CenterPoint
        {
            get
            {
                // EntityPoint is the top-left corner, so EntityPoint (10, 20) with Width 40 and
                // Hight 6 gives a centre of (30, 23).
                Point p = EntityPoint;
                return new Point(p.X + this.Width / 2, p.Y + this.Hight / 2);
            }
        }

        /// <summary>
        /// 实体宽度
        /// </summary>
        public double Width
        {
            get { return m_dbWidth; }
            set { m_dbWidth = value; }
        }
        double m_dbWidth;

        /// <summary>
        /// 实体高度
        /// </summary>
        public double Hight
        {
            get { return m_dbHight; }
            set { m_dbHight = value; }
        }
        double m_dbHight;

        /// <summary>
        /// Each graphics set is created with the entity and exposed read-only, so callers add to
        /// these sets but cannot replace them.
        /// </summary>
        public GmSet GmLeaderSet { get { return m_gmLeaderSet; } }
        GmSet m_gmLeaderSet = new GmSet();
        public GmSet GmDimensionSet { get { return m_gmDimensionSet; } }
        GmSet m_gmDimensionSet = new GmSet();
        public GmSet GmStructSection { get { return m_gmStructSection; } }
        GmSet m_gmStructSection = new GmSet();
        public GmSet PipeCenterLine { get { return m_gmPipeCenterLine; } }
        GmSet m_gmPipeCenterLine = new GmSet();
        public GmSet Elevation { get { return m_gmElevation; } }
        GmSet m_gmElevation = new GmSet();
        public GmSet EquipPosDim { get { return m_gmEquipPosDim; } }
        GmSet m_gmEquipPosDim = new GmSet();

        public ViewProxy ViewProxy
        {
            get { return m_viewProxy; }
            set { m_viewProxy = value; }
        }
        ViewProxy m_viewProxy = null;

        /// <summary>
        /// 将模型坐标下的点投影到图纸
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public GePoint3d ModelToDraft(GePoint3d pt)
        {
            // Z is zeroed after the transform, so every projected point lies in the drawing plane.
            pt.Transform(this.ProjectInfo.Transform);
            pt.Z = 0;
            return pt;
        }

        /// <summary>
        /// 将模型坐标系下的点投影到图纸
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public GeAxis3d ModelToDraft(GeAxis3d axis)
        {
            // Unlike the point overload, axes and directions keep whatever Z component the
            // transform gives them.
            axis.Transform(this.ProjectInfo.Transform);
            return axis;
        }

        /// <summary>
        /// 将模型坐标系下的方向投影到图纸
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public GeDirection3d ModelToDraft(GeDirection3d dir)
        {
            dir.Transform(this.ProjectInfo.Transform);

            return dir;
        }

        /// <summary>
        /// 将模型坐标系下的实体转换为图纸坐标中的实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public GmEntity ModelToDraft(GmEntity entity)
        {
            entity.TransformBy(this.ProjectInfo.Transform);
            return entity;
        }

        /// <summary>
        /// 获取生成视图时被引用的支管
        /// </summary>
        /// <returns></returns>
        public List<DesFrame.Pipe.Branch> GetReferedBranchs()
        {
            // The list is built on the first call only; later changes to MapNodeToPlanObjects are
            // not reflected until the field is reset.
            if (m_listBranchs == null)
            {
                m_listBranchs = new List<DesFrame.Pipe.Branch>();
                // Only pipe-component keys contribute, each through its direct owning branch;
                // Contains keeps each branch once.
                foreach (object key in this.MapNodeToPlanObjects.Keys)
                {
                    if (key is DesFrame.Pipe.PipeComponent)
                    {
                        DesFrame.Pipe.PipeComponent valve = key as DesFrame.Pipe.PipeComponent;
                        DesFrame.Pipe.Branch branch = valve.Owner as DesFrame.Pipe.Branch;
                        if (branch != null && !m_listBranchs.Contains(branch))
                            m_listBranchs.Add(branch);
                    }
                }
            }

            return m_listBranchs;
        }
        List<DesFrame.Pipe.Branch> m_listBranchs = null;

        /// <summary>
        /// 获取生成视图时被引用的设备，不上视图中设备的排除在此列表之外
        /// </summary>
        /// <returns></returns>
        public List<DesFrame.Equip.Equipment> GetReferedEquipments()
        {
            if (m_listEquips == null)
            {
                m_listEquips = new List<DesFrame.Equip.Equipment>();
                foreach (object key in this.MapNodeToPlanObjects.Keys)
                {
                    if (key is DesFrame.Primitives.DesNozzle)
                    {
                        DesFrame.Primitives.DesNozzle nozzle = key as DesFrame.Primitives.DesNozzle;
                        Pelretec.FrameWork.NodeObject owner = nozzle.Owner;
                        // The owner chain is followed upward until a node of type EQUI is found; a
                        // nozzle with no such ancestor adds nothing.
                        while (owner != null && owner.Type != "EQUI")
                            owner = owner.Owner;

                        if (owner != null)
                        {
                            DesFrame.Equip.Equipment equip = owner as DesFrame.Equip.Equipment;
                            if (equip != null && !m_listEquips.Contains(equip))
                                m_listEquips.Add(equip);
                        }
                    }
                }
            }

            return m_listEquips;
        }
        List<DesFrame.Equip.Equipment> m_listEquips = null;

        public Dictionary<object, PlanObject> MapNodeToPlanObjects
        {
            get { return m_mapNodeToPlanObjects; }
            set { m_mapNodeToPlanObjects = value; }
        }
        /// <summary>
        /// Keys are design nodes such as components, branches and nozzles; every lookup below
        /// assumes the map has been assigned.
        /// </summary>
        Dictionary<object, PlanObject> m_mapNodeToPlanObjects = null;

        /// <summary>
        /// 构件是否可见
        /// </summary>
        /// <param name="iTube"></param>
        /// <returns></returns>
        public bool NodeVisible(DesFrame.Pipe.ITubeComponent iTube)
        {
            // A null component is never visible.
            if (iTube == null)
                return false;

            if (iTube is DesFrame.Pipe.PipeComponent)
            {
                // A pipe component counts as visible only if it has a map entry whose NodeVisible
                // flag is set.
                if (!this.MapNodeToPlanObjects.ContainsKey(iTube))
                    return false;

                PlanObject pobj = this.MapNodeToPlanObjects[iTube];
                if (!pobj.NodeVisible)
                    return false;
            }
            else
            {
                DesFrame.Pipe.Branch branch = iTube.Owner as DesFrame.Pipe.Branch;
                // A branch head has no entry of its own, so its visibility comes from its branch:
                // the branch must be mapped with TubeVisible set, and its first child must itself
                // be visible.
                if (iTube.Type.ToUpper() == "BRANCHHEAD")
                {
                    //支管部分不能显示，则头子不能显示
                    if (!this.MapNodeToPlanObjects.ContainsKey(branch))
                        return false;
                    PlanObject pb = this.MapNodeToPlanObjects[branch];
                    if (!pb.TubeVisible)
                        return false;

                    // An empty branch hides its head, and the recursion through the first child
                    // goes at most one level into the component case.
                    return branch.SubObjects.Count > 0 && NodeVisible(branch.SubObjects[0]);
                }
            }
            // Tube components other than pipe components and branch heads are treated as visible
            // without a lookup.
            return true;
        }
        /// <summary>
        /// 构件是否可见
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool NodeVisible(Pelretec.FrameWork.NodeObject node)
        {
            // Tube components go through the rules above; any other node must be mapped with
            // NodeVisible set.
            if (node is DesFrame.Pipe.ITubeComponent)
                return NodeVisible(node as DesFrame.Pipe.ITubeComponent);

            PlanObject data = null;
            this.MapNodeToPlanObjects.TryGetValue(node, out data);
            return (data != null) ? data.NodeVisible : false;
        }


        /// <summary>
        /// These caches are static, so results are shared by all instances and kept for the life of
        /// the process.
        /// </summary>
        static List<DesFrame.Pipe.Pipe> ms_listPipingPipe = new List<DesFrame.Pipe.Pipe>();
        static List<DesFrame.Pipe.Pipe> ms_listNonPipingPipe = new List<DesFrame.Pipe.Pipe>();

        public static bool IsPipingPipe(DesFrame.Pipe.Pipe pipe)
        {
            if (pipe == null)
                return false;

            if (ms_listNonPipingPipe.Contains(pipe))
                return false;

            if (ms_listPipingPipe.Contains(pipe))
                return true;

            // Any node whose Type is not PIPE is cached as non-piping at once.
            if (pipe.Type != "PIPE")
            {
                ms_listNonPipingPipe.Add(pipe);
                return false;
            }

            //SPECIFICATION 是否是接管表的元素
            Pelretec.FrameWork.Module specMod = pipe.Accessor.Owner.Owner.OpenModule(Pelretec.FrameWork.PelretecEnumConverter.ToString(Pelretec.FrameWork.PelretecEnum.PIPING_SPEC_CATALOGUE));
            Pelretec.FrameWork.ObjectId spId = pipe.Pspec;
            // The pipe's own spec is used when it is set; a null or zero id falls through to the
            // first branch.
            if (spId != null && spId.FullId != 0)
            {
                Catalogue.CatalogueDomain.Spec spec = specMod.Accessor.Get(spId) as Catalogue.CatalogueDomain.Spec;
                // When the id resolves to no Spec object nothing is cached, so the next call
                // repeats the lookup.
                if (spec != null)
                {
                    // Only a spec of RATINGCYCLE or SPECCYCLE type makes the pipe a piping pipe;
                    // any other spec type is cached as non-piping.
                    if (spec.IsType(Pelretec.FrameWork.PelretecEnum.RATINGCYCLE) ||
                        spec.IsType(Pelretec.FrameWork.PelretecEnum.SPECCYCLE))
                    {
                        ms_listPipingPipe.Add(pipe);
                        return true;
                    }
                    else
                    {
                        ms_listNonPipingPipe.Add(pipe);
                    }
                }
            }//if (spId.FullId != 0)
            else if (pipe.SubObjects.Count > 0)
            {
                // Only the first child is checked, and only if it is a branch whose own spec id is
                // set.
                DesFrame.Pipe.Branch branch = pipe.SubObjects[0] as DesFrame.Pipe.Branch;
                if (branch != null)
                {
                    spId = branch.Pspec;
                    if (spId != null && spId.FullId != 0)
                    {
                        Catalogue.CatalogueDomain.Spec spec = specMod.Accessor.Get(spId) as Catalogue.CatalogueDomain.Spec;
                        if (spec != null)
                        {
                            if (spec.IsType(Pelretec.FrameWork.PelretecEnum.RATINGCYCLE) ||
                                spec.IsType(Pelretec.FrameWork.PelretecEnum.SPECCYCLE))
                            {
                                ms_listPipingPipe.Add(pipe);
                                return true;
                            }
                            else
                            {
                                ms_listNonPipingPipe.Add(pipe);
                            }
                        }
                    }
                }
            }
            // Reached when no spec could be resolved, or when the resolved spec was of another
            // type.
            return false;
        }

        public static bool IsPipingPipe(DesFrame.Pipe.Branch branch)
        {
            if (branch == null)
                return false;
            // A branch is judged by its owning pipe, and a branch whose owner is not a Pipe gives
            // false.
            return IsPipingPipe(branch.Owner as DesFrame.Pipe.Pipe);
        }

        public static bool IsPipingPipe(DesFrame.Pipe.ITubeComponent iTube)
        {
            // A tube component is judged by its owning branch, and through that branch by the
            // branch's pipe.
            return IsPipingPipe(iTube.Owner as DesFrame.Pipe.Branch);
        }
    }//class PlanEntity
}
