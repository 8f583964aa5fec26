/*
 * Three concrete whole-section strategies that share the joint and child propagation of their
 * abstract base and differ only in Modify and in the state factory. The by-source and source
 * variants end any further Modify by installing the finish strategy. The plain variant recomputes
 * its offsets and replaces itself with a fresh instance. The source variant has no chosen child
 * node and no extra offset, and it passes source states to its neighbours.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;

namespace Pelretec.Design.DesignTransaction
{
    class StretchTotalStructSectionStrategyBySource : AbstractStretchTotalStructSectionStrategy
    {
        public StretchTotalStructSectionStrategyBySource(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, GeVector3d vOffset,
            NodeObject modifyNode, SecondaryNode scdNode, GeVector3d vAddtionOffset)
            : base(hasBeenModifies, vOffset, modifyNode, scdNode, vAddtionOffset)
        {

        }

        #region DragHandleStrategy 成员

        public override void Modify(ModifyState state)
        {
            NodeModifyInfo info = base.GetNodeModifyInfo(m_ModifyNode);
            // The section was already moved once by source, so later requests only close it.
            info.DragHandleStrategy = base.GetFinishStrategy();
        }

        #endregion
    }

    class StretchTotalStructSectionStrategy : AbstractStretchTotalStructSectionStrategy
    {
        public StretchTotalStructSectionStrategy(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, GeVector3d vOffset,
            NodeObject modifyNode, SecondaryNode scdNode, GeVector3d vAddtionOffset)
            : base(hasBeenModifies, vOffset, modifyNode, scdNode, vAddtionOffset)
        {
        }
        #region DragHandleStrategy 成员

        public override void Modify(ModifyState state)
        {
            //伸缩管道A到B，伸缩管道象个整体, B到L2
            SecondaryNode scdNode = null;
            GeVector3d vAddtionOffset = GeVector3d.OrignAxis;
            GeVector3d vNewMoveOffset = GeVector3d.OrignAxis;

            // The offsets and the chosen child node are computed again for every call and are not
            // taken from this instance's fields.
            ModifyStrectSectionByTotalMove(out vNewMoveOffset, out vAddtionOffset, out scdNode);
            NodeModifyInfo info = base.GetNodeModifyInfo(m_ModifyNode);
            // The new instance replaces this one in info, so a following ModifyNext read from info
            // propagates the recomputed offsets.
            info.DragHandleStrategy = new StretchTotalStructSectionStrategy(this.m_HasBeenModifies, vNewMoveOffset, m_ModifyNode, scdNode, vAddtionOffset);
        }

        #endregion
    }

    class StretchSourceStructSectionStrategy : AbstractStretchTotalStructSectionStrategy
    {
        public StretchSourceStructSectionStrategy(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, GeVector3d vOffset,
            NodeObject modifyNode)
            : base(hasBeenModifies, vOffset, modifyNode, null, GeVector3d.OrignAxis)
        {
            // This replaces the NormalModifyStateFactory set by the base constructor, so joints
            // and child nodes reached from here receive the source factory's states.
            m_ModifyStateFactory = new SourceModifyStateFactory();
        }

        #region DragHandleStrategy 成员

        public override void Modify(ModifyState state)
        {
            NodeModifyInfo info = base.GetNodeModifyInfo(m_ModifyNode);
            // A section that was translated as a whole accepts no further moves in this stretch.
            info.DragHandleStrategy = base.GetFinishStrategy();
        }

        #endregion
    }
}
