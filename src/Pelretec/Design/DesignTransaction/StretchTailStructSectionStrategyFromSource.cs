/*
 * Mirror of the head variant for a section whose tail has already been moved. Further tail moves
 * are refused, while one head move is still applied. ModifyNext spreads the change from the tail
 * when m_state is still eTailMoveBySource, and from the head otherwise.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
namespace Pelretec.Design.DesignTransaction
{
    class StretchTailStructSectionStrategyFromSource : StretchHeadOrTailStructSectionStrategy
    {
        /// <summary>
        /// Set once a head move by source has been applied; after that every Modify call is
        /// refused.
        /// </summary>
        bool m_bHasHandle = false;
        /// <summary>
        /// Cleared by a refused Modify call, and set again by an accepted one, so ModifyNext only
        /// propagates the most recent accepted move.
        /// </summary>
        bool m_bCanMoveNext = true;
        public StretchTailStructSectionStrategyFromSource(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, GeVector3d vOffset, NodeObject modifyNode)
            : base(hasBeenModifies, vOffset, modifyNode, ModifyState.eTailMoveBySource)
        {

        }

        #region DragHandleStrategy 成员

        public override void Modify(ModifyState state)
        {
            // A second move of the same end is ignored so the tail is not shifted twice.
            if (state == ModifyState.eTailMoveBySource || state == ModifyState.eTailMove || m_bHasHandle)
            {
                m_bCanMoveNext = false;
                return;
            }
            else if (state == ModifyState.eHeadMove || state == ModifyState.eHeadMoveBySource)
            {
                NodeModifyInfo info = base.GetNodeModifyInfo(m_ModifyNode);
                GeVector3d vOffset = m_vOffset;
                StructSection structSection = info.CloneNode as StructSection;
                GePoint3d ptNew = structSection.StartPositionWCS() + vOffset;
                structSection.SetStartPositionWCS(ptNew);
                m_bCanMoveNext = true;
                m_state = state;
                if (state == ModifyState.eHeadMoveBySource)
                {
                    // Only the by-source head move closes the strategy; a plain head move may be
                    // followed by others.
                    m_bHasHandle = true;
                }
            }


        }

        public override void ModifyNext()
        {
            if (m_bCanMoveNext)
            {
                if (m_state == ModifyState.eTailMoveBySource)
                {
                    ModifyNextAtTail();
                }
                else
                {
                    ModifyNextAtHead();
                }

            }
        }

        #endregion
    }
}
