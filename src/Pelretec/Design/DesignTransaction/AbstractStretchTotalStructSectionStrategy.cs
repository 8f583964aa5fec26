/*
 * Moves a whole structural section and then carries that move on to what hangs off it. ModifyNext
 * first drags the sections on the far side of each end joint, then moves every SecondaryNode child
 * by the common offset, with the extra offset added for one chosen node. Each moved neighbour is
 * handled by the strategy stored in its NodeModifyInfo from the shared dictionary. Modify is
 * called on that strategy with a state from m_ModifyStateFactory, and then ModifyNext. Concrete
 * subclasses supply Modify and may swap the factory.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;
using System.Collections.Generic;
using Pelretec.FrameWork;
namespace Pelretec.Design.DesignTransaction
{
    abstract class AbstractStretchTotalStructSectionStrategy : BaseStretchStructStrategy
    {
        /// <summary>
        /// The one child node that gets m_vAddtionOffset on top of the common offset; it may be
        /// null, and then no child gets the extra offset.
        /// </summary>
        protected SecondaryNode m_SecondaryNode;
        protected GeVector3d m_vAddtionOffset = GeVector3d.OrignAxis;
        /// <summary>
        /// Supplies the state passed to neighbours (MoveTotalState, MoveHeadState, MoveTailState).
        /// The constructor sets NormalModifyStateFactory, and a subclass constructor may replace it
        /// because that constructor runs after this one.
        /// </summary>
        protected IModifyStateFactory m_ModifyStateFactory;

        public AbstractStretchTotalStructSectionStrategy(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, GeVector3d vOffset, 
            NodeObject modifyNode, SecondaryNode scdNode, GeVector3d vAddtionOffset)
            : base(hasBeenModifies, vOffset, modifyNode)
        {
            m_ModifyStateFactory = new NormalModifyStateFactory();
            m_SecondaryNode = scdNode;
            m_vAddtionOffset = vAddtionOffset;
        }

        #region DragHandleStrategy 成员

        public override void Modify(ModifyState state)
        {
            // Subclasses must override this; calling the base version always throws.
            throw new Exception("基类不允许执行");
        }

        public override void ModifyNext()
        {
            // Both end joints are dragged before the child nodes are moved; a null joint is
            // skipped inside DragStructJoint.
            StructSection sctn = m_ModifyNode as StructSection;
            DragStructJoint(sctn.JointStart);
            DragStructJoint(sctn.JointEnd);
            StretchChildsForStructNode(sctn);
        }

        private void StretchChildsForStructNode(StructSection sctn)
        {
            GeVector3d vtmoveOffset; 
            //其他管道及管道件
            foreach (NodeObject node in sctn.SubObjects)
            {
                if (node is SecondaryNode)
                {
                    vtmoveOffset = m_vOffset;
                    if (node == m_SecondaryNode)
                    {
                        // For example, with an offset of (1,0,0) and an extra offset of (0,2,0),
                        // the chosen node moves by (1,2,0) and every other SecondaryNode moves by
                        // (1,0,0).
                        vtmoveOffset += m_vAddtionOffset; 
                    }
                    DragStructNode(node as SecondaryNode, vtmoveOffset);
                }
            }
        }

        private void DragStructJoint(StructJoint joint)
        {
            if (joint == null)
            {
                // A section without this joint leaves nothing to drag at that end.
                return;
            }
            StructNode structNode = joint.Owner as StructNode;
            if (structNode == null)
            {
                return;
            }

            // Only a joint owned by a SecondaryNode that sits inside another StructSection is
            // carried on; that owning section is dragged as a whole.
            if (structNode.Owner is StructSection && structNode is SecondaryNode)
            {
                StructSection sec = structNode.Owner as StructSection;
                NodeModifyInfo info = this.GetNodeModifyInfo(sec);
                BaseStretchStructStrategy strategy = info.DragHandleStrategy as BaseStretchStructStrategy;
                if (strategy != null)
                {
                    // The neighbour strategy receives the node the drag arrives through via Tag
                    // before Modify runs.
                    strategy.Tag = structNode;
                    strategy.Modify(m_ModifyStateFactory.MoveTotalState);
                    // Modify may replace the strategy stored in info, so ModifyNext is called on
                    // whatever info holds afterwards and not on the local variable.
                    info.DragHandleStrategy.ModifyNext();
                }
            }
        }


        private void DragStructNode(StructNode structNode,GeVector3d vOffset)
        {
            NodeModifyInfo info = this.GetNodeModifyInfo(structNode);
            DragHandleStrategy dragHandleStrategy = info.DragHandleStrategy;
            if (dragHandleStrategy is BaseStretchStructStrategy)
            {
                (dragHandleStrategy as BaseStretchStructStrategy).Offset = vOffset;

                info.DragHandleStrategy.Modify(m_ModifyStateFactory.MoveTotalState);
                // This calls the base class version and not the override below, after the node's
                // own strategy has been given the offset and the total-move state.
                base.StretchStructNode(structNode, vOffset);
            }
        }

        protected override void StretchStructNode(StructNode structNode, GeVector3d vOffset)
        {
            // A zero-length offset moves nothing, so connected sections are left untouched.
            if (vOffset.Magnitude == 0)
            {
                return;
            }
            foreach (NodeObject node in structNode.SubObjects)
            {
                if (node is StructJoint)
                {
                    StructSection section = (node as StructJoint).Connect as StructSection;
                    if (section != null)
                    {
                        NodeModifyInfo info = this.GetNodeModifyInfo(section);
                        // Sections already marked with NothingDragStrategy are not moved again.
                        if (!(info.DragHandleStrategy is NothingDragStrategy))
                        {
                            BaseStretchStructStrategy strategy = info.DragHandleStrategy as BaseStretchStructStrategy;
                            strategy.Offset = vOffset;
                            // The connected section is stretched at its head if this joint is its
                            // start, or at its tail if it is its end; a joint that is neither is
                            // ignored.
                            if (section.JointStart == node)
                            {
                                info.DragHandleStrategy.Modify(m_ModifyStateFactory.MoveHeadState);
                                info.DragHandleStrategy.ModifyNext();
                            }
                            else if (section.JointEnd == node)
                            {
                                info.DragHandleStrategy.Modify(m_ModifyStateFactory.MoveTailState);
                                info.DragHandleStrategy.ModifyNext();
                            }
                        }
                    }
                }
            }
        }

        #endregion

	
    }
}
