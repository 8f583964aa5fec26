/*
 * Handles a section whose head has already been moved during the current stretch. Further head
 * moves are refused, but one tail move is still applied. ModifyNext then spreads the change from
 * the head when m_state is still eHeadMoveBySource, and from the tail otherwise.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;


namespace Pelretec.Design.DesignTransaction
{
    class StretchHeadStructSectionStrategyFromSource : StretchHeadOrTailStructSectionStrategy
    {
        /// <summary>
        /// Set once a tail move by source has been applied; after that every Modify call is
        /// refused.
        /// </summary>
        bool m_bHasHandle = false;
        /// <summary>
        /// Cleared by a refused Modify call, and set again by an accepted one, so ModifyNext only
        /// propagates the most recent accepted move.
        /// </summary>
        bool m_bCanMoveNext = true;
        public StretchHeadStructSectionStrategyFromSource(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, GeVector3d vOffset, NodeObject modifyNode)
            : base(hasBeenModifies, vOffset, modifyNode, ModifyState.eHeadMoveBySource)
        {

        }


        #region DragHandleStrategy 成员

        public override void Modify(ModifyState state)
        {
            // A second move of the same end would shift the head twice, so it is ignored.
            if (state == ModifyState.eHeadMoveBySource || state == ModifyState.eHeadMove || m_bHasHandle)
            {
                m_bCanMoveNext = false;
                return;
            }
            else if (state == ModifyState.eTailMoveBySource || state == ModifyState.eTailMove)
            {
                NodeModifyInfo info = base.GetNodeModifyInfo(m_ModifyNode);
                GeVector3d vOffset = m_vOffset;
                StructSection structSection = info.CloneNode as StructSection;
                GePoint3d ptNew = structSection.EndPositionWCS() + vOffset;
                structSection.SetEndPositionWCS(ptNew);
                m_bCanMoveNext = true;
                m_state = state;
                if (state == ModifyState.eTailMoveBySource)
                {
                    // A plain tail move leaves the strategy open to further tail moves, but a tail
                    // move by source ends it.
                    m_bHasHandle = true;
                }
            }

            
        }

        public override void ModifyNext()
        {
            if (m_bCanMoveNext)
            {
                if (m_state == ModifyState.eHeadMoveBySource)
                {
                    ModifyNextAtHead();
                }
                else
                {
                    ModifyNextAtTail();
                }
                
            }
        }

        #endregion
    }
}
