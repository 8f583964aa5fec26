/*
 * Gives the first response of a section's stretch. Modify reads the requested ModifyState, changes
 * the section's clone stored in its NodeModifyInfo, and replaces that info's DragHandleStrategy
 * with a follow-up strategy suited to the move. Later Modify and ModifyNext calls made through the
 * info therefore reach the new strategy. This class's own ModifyNext does nothing. Head and tail
 * moves shift one end point by m_vOffset. A source move translates the whole clone. Total moves
 * take offsets computed by ModifyStrectSectionByTotalMove and hand them to a total-stretch
 * strategy.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Graphics;

namespace Pelretec.Design.DesignTransaction
{
    class FirstStretchStructSectionStrategy : BaseStretchStructStrategy
    {
        public FirstStretchStructSectionStrategy(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, 
            GeVector3d vOffset,NodeObject modifyNode)
            : base(hasBeenModifies, vOffset,modifyNode)
        {
           
        }

        #region DragHandleStrategy 成员

        public override void Modify(ModifyState state)
        {
            NodeModifyInfo info = base.GetNodeModifyInfo(m_ModifyNode);
            // Each branch edits info.CloneNode and not the original node, so the model changes
            // only when the clones are committed.
            if (state == ModifyState.eSourceMove)
            {
                MoveSource(info, state);
            }
            else if (state == ModifyState.eHeadMoveBySource)
            {
                MoveHeadBySource(info, state);
            }
            else if (state == ModifyState.eTailMoveBySource)
            {
                MoveTailBySource(info, state);
            }
            else if (state == ModifyState.eTotalMoveBySource)
            {
                MoveTotalBySource(info, state);
            }
            else if (state == ModifyState.eHeadMove)
            {
                MoveHead(info, state);
            }
            else if (state == ModifyState.eTailMove)
            {
                MoveTail(info, state);
            }
            else if (state == ModifyState.eTotalMove)
            {
                MoveTotal(info,state);
            }
            else
            {
                // eNotMove, and any state not listed, leaves the clone unchanged and installs the
                // finish strategy.
                info.DragHandleStrategy = base.GetFinishStrategy();
            }
        }

        private void MoveHeadBySource(NodeModifyInfo info, ModifyState state)
        {
            GeVector3d vOffset = m_vOffset;
            StructSection section = info.CloneNode as StructSection;
            // Only the start point moves; the end stays where it is, so the section stretches or
            // shrinks from its head.
            section.SetStartPositionWCS(section.StartPositionWCS() + vOffset);
            // The "FromSource" follow-up refuses later head moves but still accepts a tail move,
            // so a section can be pulled at both ends during one stretch.
            info.DragHandleStrategy = new StretchHeadStructSectionStrategyFromSource(m_HasBeenModifies, vOffset, m_ModifyNode);
        }
        private void MoveHead(NodeModifyInfo info, ModifyState state)
        {
            GeVector3d vOffset = m_vOffset;
            StructSection section = info.CloneNode as StructSection;
            section.SetStartPositionWCS(section.StartPositionWCS() + vOffset);
            // A plain head move hands over to the shared head-or-tail strategy, with eHeadMove
            // recorded so its ModifyNext spreads the change from the head.
            info.DragHandleStrategy = new StretchHeadOrTailStructSectionStrategy(m_HasBeenModifies, vOffset, m_ModifyNode, ModifyState.eHeadMove);
        }

        private void MoveTailBySource(NodeModifyInfo info, ModifyState state)
        {
            GeVector3d vOffset = m_vOffset;
            StructSection section = info.CloneNode as StructSection;
            // Only the end point moves; the start point stays fixed.
            section.SetEndPositionWCS(section.EndPositionWCS() + vOffset);
            info.DragHandleStrategy = new StretchTailStructSectionStrategyFromSource(m_HasBeenModifies, vOffset, m_ModifyNode);
        }

        private void MoveTail(NodeModifyInfo info, ModifyState state)
        {
            GeVector3d vOffset = m_vOffset;
            StructSection section = info.CloneNode as StructSection;
            section.SetEndPositionWCS(section.EndPositionWCS() + vOffset);

            info.DragHandleStrategy = new StretchHeadOrTailStructSectionStrategy(m_HasBeenModifies, vOffset, m_ModifyNode, ModifyState.eTailMove);
        }

        private void MoveTotalBySource(NodeModifyInfo info, ModifyState state)
        {
            //伸缩管道A到B，伸缩管道象个整体, B到L2
            SecondaryNode scdNode = null;
            GeVector3d vAddtionOffset = GeVector3d.OrignAxis;
            GeVector3d vNewMoveOffset = GeVector3d.OrignAxis;
          
            // The helper fills all three outputs. The new strategy moves the section's children by
            // vNewMoveOffset and also applies vAddtionOffset to scdNode.
            ModifyStrectSectionByTotalMove(out vNewMoveOffset,out vAddtionOffset,out scdNode);
            // The by-source total strategy only installs the finish strategy on any further Modify
            // call.
            info.DragHandleStrategy = new StretchTotalStructSectionStrategyBySource(this.m_HasBeenModifies, vNewMoveOffset, m_ModifyNode, scdNode, vAddtionOffset);
        }

        private void MoveTotal(NodeModifyInfo info,ModifyState state)
        {
            //伸缩管道A到B，伸缩管道象个整体, B到L2
            SecondaryNode scdNode = null;
            GeVector3d vAddtionOffset = GeVector3d.OrignAxis;
            GeVector3d vNewMoveOffset = GeVector3d.OrignAxis;

            ModifyStrectSectionByTotalMove(out vNewMoveOffset, out vAddtionOffset, out scdNode);
            // The plain total strategy computes the offsets again on each further Modify call.
            info.DragHandleStrategy = new StretchTotalStructSectionStrategy(this.m_HasBeenModifies, vNewMoveOffset, m_ModifyNode, scdNode, vAddtionOffset);
        }

        private void MoveSource(NodeModifyInfo info, ModifyState state)
        {
            GeVector3d vOffset = m_vOffset;
            StructSection section = info.CloneNode as StructSection;
            GePoint3d startPt = section.StartPositionWCS();
            GePoint3d endPt = section.EndPositionWCS();
            GeVector3d vOrigin = endPt - startPt;
            
            // The whole clone is translated, so its length and direction stay the same.
            section.TransformBy(vOffset);
            // StretchSourceStructSectionStrategy then drags the connected sections and child nodes
            // by the same offset through the source state factory.
            info.DragHandleStrategy = new StretchSourceStructSectionStrategy(m_HasBeenModifies, m_vOffset, m_ModifyNode);
        }

        /// <summary>
        /// Intentionally empty; propagation is done by the strategy installed during Modify.
        /// </summary>
        public override void ModifyNext()
        {
            
        }

        #endregion

      
    }
}
