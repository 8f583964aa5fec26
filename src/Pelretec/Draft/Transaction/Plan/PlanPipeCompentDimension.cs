/*
 * Adds plan-drawing visibility checks to the branch dimension builder, so components and tubes not
 * drawn in the plan get no measured dimensions. NodeVisible defers to the PlanEntity except for
 * gaskets. TubeVisible requires a mapped, visible plan object whose drawn span is close to the
 * tube's projected length.
 */
using System;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Transaction.Plan
{
    /// <summary>
    /// 本类在PipeComponentDimensionFactory的基础上,增加了是否创建构件尺寸的判断逻辑
    /// </summary>
    class PlanPipeCompentDimension : PipeComponentDimensionFactory
    {
        // 当前图中的信息来源
        private PlanEntity m_planEntity;
        public PlanPipeCompentDimension(Branch branch, Specification.DraftSpec spec, PlanEntity planEntity)
            : base(branch, spec, planEntity.ProjectInfo)
        {
            m_planEntity = planEntity;
        }

        protected override bool NodeVisible(ITubeComponent com)
        {
            // 常压导淋要求管件有尺寸
            // 判断阀门所对应的节点是否被输出了,如果没有,则不输出尺寸
            if (com.Type == "GASK")
            {
                // Gaskets always count as visible, whatever the plan entity says.
                return true;
            }


            return m_planEntity.NodeVisible(com);
        }

        protected override bool TubeVisible(ITubeComponent com)
        {
            if (com == null || com.Tube == null)
            {
                return false;
            }

            NodeObject node = (NodeObject)com;

            // 如果是管线的话
            if (!(com is PipeComponent))
            {
                // For a component that is not a PipeComponent, the plan object is looked up
                // through its Owner.
                node = com.Owner;
            }

            PlanObject plan = null;
            m_planEntity.MapNodeToPlanObjects.TryGetValue(node, out plan);

            if (plan == null)
            {
                return false;
            }

            if (!plan.TubeVisible)
            {
                return false;
            }

            GePoint3d start = plan.TubeVisibleSegments[0].StartPoint;
            GePoint3d end = plan.TubeVisibleSegments[plan.TubeVisibleSegments.Count - 1].EndPoint;
            double dist = start.DistanceTo(end);

            Tube tube = com.Tube;
            // Both tube ends are converted to draft coordinates so the length can be compared with
            // the plan segments. For example, a tube length of 100 with a visible span of 85 gives
            // 15 > 10, so there is no dimension; a span of 95 passes. A span longer than the tube
            // always passes.
            double distTube = m_planEntity.ModelToDraft(tube.GetArrivePoint().Axis.Location).DistanceTo(m_planEntity.ModelToDraft(tube.GetLeavePoint().Axis.Location));
            // 如果平面图中的长度和本来的长度不一致,则不进行尺寸输出
            if (distTube - dist > distTube * 0.1)
            {
                return false;
            }

            return true;
        }
    }
}
