/*
 * Builds the edits for dragging structural members: each strategy edits clones of nodes kept in a
 * dictionary shared with every strategy it creates. The dictionary maps each original node to a
 * NodeModifyInfo holding its clone and its current strategy, so a node is cloned only once per
 * drag and all changes collect on that one clone. A strategy can replace itself in that entry;
 * those shown here switch to NothingDragStrategy, which StretchStructNode treats as already done,
 * or hand off to a follow-up strategy. The originals are only read, for example when listing a
 * section's secondary nodes.
 */
namespace Pelretec.Design.DesignTransaction
{
    using System;
    using System.Collections.Generic;
    using FrameWork;
    using Pelretec.Design.StructDomain;
    using Pelretec.Graphics.GeometricProcessor;

    /// <summary>
    /// Base for the stretch strategies; Modify and ModifyNext are no-ops here and are overridden by
    /// subclasses.
    /// </summary>
    internal class BaseStretchStructStrategy : DragHandleStrategy
    {
        /// <summary>
        /// Set through Tag; ModifyStrectSectionByTotalMove reads it as the secondary node being
        /// dragged.
        /// </summary>
        protected object m_Tag;
        protected NodeObject m_ModifyNode;
        /// <summary>
        /// Shared by reference with every strategy created from this one, so lookups and additions
        /// are seen by the whole drag.
        /// </summary>
        protected Dictionary<NodeObject, NodeModifyInfo> m_HasBeenModifies;
        protected GeVector3d m_vOffset = GeVector3d.OrignAxis;

        public BaseStretchStructStrategy(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, GeVector3d vOffset, NodeObject modifyNode)
        {
            this.m_HasBeenModifies = hasBeenModifies;
            this.m_vOffset = vOffset;
            this.m_ModifyNode = modifyNode;
        }

        /// <summary>
        /// Returns the existing entry if the node is already known, and then ignores the strategy
        /// passed in; otherwise clones the node and stores it with that strategy.
        /// </summary>
        public static NodeModifyInfo GetStretchHandleStrategy(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, NodeObject modifyNode, DragHandleStrategy strategy)
        {
            NodeModifyInfo info = null;
            if (hasBeenModifies.ContainsKey(modifyNode))
            {
                return hasBeenModifies[modifyNode];
            }
            info = new NodeModifyInfo(modifyNode.Clone() as NodeObject, strategy);
            hasBeenModifies.Add(modifyNode, info);
            return info;
        }

        /// <summary>
        /// Sections and structural nodes get their first-step strategies; any other node gets
        /// NothingDragStrategy, so it is never stretched.
        /// </summary>
        protected virtual DragHandleStrategy CreateStrecthHandleStrategy(NodeObject node)
        {
            if (node is StructSection)
            {
                return new FirstStretchStructSectionStrategy(this.m_HasBeenModifies, this.m_vOffset, node);
            }
            if (node is StructNode)
            {
                return new FirstStretchStructNodeStrategyBySource(this.m_HasBeenModifies, this.m_vOffset, node);
            }
            return new NothingDragStrategy();
        }

        /// <summary>
        /// Insertion sort by ZDistance; equal values go after those already placed, e.g. children
        /// with 5, 2, 5 give 2, 5, 5 in child order.
        /// </summary>
        protected List<SecondaryNode> GetSortListNode(StructSection sctn)
        {
            List<SecondaryNode> list = new List<SecondaryNode>();
            foreach (NodeObject child in sctn.SubObjects)
            {
                if (child is SecondaryNode)
                {
                    SecondaryNode item = child as SecondaryNode;
                    int num = 0;
                    while (num < list.Count)
                    {
                        if (item.ZDistance < list[num].ZDistance)
                        {
                            break;
                        }
                        num++;
                    }
                    list.Insert(num, item);
                }
            }
            return list;
        }

        protected virtual NodeModifyInfo GetNodeModifyInfo(NodeObject node)
        {
            if (this.m_HasBeenModifies.ContainsKey(node))
            {
                return this.m_HasBeenModifies[node];
            }
            // First access clones the node and picks its strategy by type; later calls return this
            // same entry.
            NodeModifyInfo info = new NodeModifyInfo(node.Clone() as NodeObject, this.CreateStrecthHandleStrategy(node));
            this.m_HasBeenModifies.Add(node, info);
            return info;
        }

        protected DragHandleStrategy GetFinishStrategy()
        {
            return new NothingDragStrategy();
        }

        public virtual void Modify(ModifyState state)
        {
        }

        public virtual void ModifyNext()
        {
        }

        protected virtual void ModifyStrectSectionByTotalMove(out GeVector3d vPerpOffset, out GeVector3d vParalOffset, out SecondaryNode scdNode)
        {
            // Without a tag both offsets come back as zero vectors, scdNode is null and nothing is
            // changed.
            if (this.m_Tag == null)
            {
                vPerpOffset = GeVector3d.OrignAxis;
                vParalOffset = GeVector3d.OrignAxis;
                scdNode = null;
            }
            else
            {
                NodeModifyInfo nodeModifyInfo = this.GetNodeModifyInfo(this.m_ModifyNode);
                scdNode = this.m_Tag as SecondaryNode;
                StructSection cloneNode = nodeModifyInfo.CloneNode as StructSection;
                GeVector3d eEndPos = cloneNode.EndPositionWCS() - cloneNode.StartPositionWCS();
                GeVector3d zAxis = eEndPos.Normalized();
                // Splits the offset along the section axis; axis (0,0,0) to (10,0,0) and offset
                // (3,4,0) give parallel (3,0,0), perpendicular (0,4,0) and num 3.
                vParalOffset = zAxis * zAxis.Dot(this.m_vOffset);
                vPerpOffset = this.m_vOffset - vParalOffset;
                double num = vParalOffset.Dot(zAxis);
                double magnitude = eEndPos.Magnitude;
                // The order is taken from the original section, while the edits go to the clones.
                List<SecondaryNode> list = this.GetSortListNode(this.m_ModifyNode as StructSection);
                double newZDistance = scdNode.ZDistance + num;
                // Moving past the end, or grabbing within 0.001 of it, moves the end point; with
                // length 10, ZDistance 8 and num 3 the new 11 exceeds 10, so the end moves by
                // (3,0,0).
                if ((newZDistance > magnitude) || (Math.Abs(scdNode.ZDistance - magnitude) < 0.001))
                {
                    cloneNode.SetEndPositionWCS(cloneNode.EndPositionWCS() + vParalOffset);
                }
                else if ((newZDistance < 0.0) || (Math.Abs(scdNode.ZDistance) < 0.001))
                {
                    // Moving before the start, or grabbing within 0.001 of it, moves the start
                    // point instead.
                    cloneNode.SetStartPositionWCS(cloneNode.StartPositionWCS() + vParalOffset);
                    foreach (SecondaryNode secNode in list)
                    {
                        NodeModifyInfo secInfo = this.GetNodeModifyInfo(secNode);
                        SecondaryNode secClone = secInfo.CloneNode as SecondaryNode;
                        // Each secondary clone's ZDistance drops by num so it keeps its place in
                        // the world after the start shifts; with num 3, a node at 6 becomes 3.
                        secClone.ZDistance -= num;
                    }
                }
                // The perpendicular part always shifts the whole clone, whichever end (if any) was
                // moved along the axis.
                cloneNode.TransformBy(vPerpOffset);
            }
        }

        protected virtual void StretchStructNode(StructNode structNode, GeVector3d vOffset)
        {
            // A zero offset leaves every connected section untouched.
            if (vOffset.Magnitude != 0.0)
            {
                foreach (NodeObject current in structNode.SubObjects)
                {
                    if (current is StructJoint)
                    {
                        StructSection section = (current as StructJoint).Connect as StructSection;
                        if (section != null)
                        {
                            NodeModifyInfo info = this.GetNodeModifyInfo(section);
                            // Sections whose strategy has already become NothingDragStrategy are
                            // skipped, so a section shared by several nodes is processed only
                            // once.
                            if (!(info.DragHandleStrategy is NothingDragStrategy))
                            {
                                BaseStretchStructStrategy strategy = info.DragHandleStrategy as BaseStretchStructStrategy;
                                // The node's offset is passed to the section's strategy before it
                                // runs.
                                strategy.m_vOffset = vOffset;
                                // Compares the joint to the section's start and end joints to tell
                                // which end is attached here; a joint matching neither does
                                // nothing.
                                if (section.JointStart == current)
                                {
                                    info.DragHandleStrategy.Modify(ModifyState.eHeadMove);
                                    info.DragHandleStrategy.ModifyNext();
                                }
                                else if (section.JointEnd == current)
                                {
                                    info.DragHandleStrategy.Modify(ModifyState.eTailMove);
                                    info.DragHandleStrategy.ModifyNext();
                                }
                            }
                        }
                    }
                }
            }
        }

        public object Tag
        {
            get
            {
                return this.m_Tag;
            }
            set
            {
                this.m_Tag = value;
            }
        }

        public GeVector3d Offset
        {
            get
            {
                return this.m_vOffset;
            }
            set
            {
                this.m_vOffset = value;
            }
        }
    }

    internal class FirstStretchStructNodeStrategyBySource : BaseStretchStructStrategy
    {
        public FirstStretchStructNodeStrategyBySource(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, GeVector3d vOffset, NodeObject modifyNode) : base(hasBeenModifies, vOffset, modifyNode)
        {
        }

        public override void Modify(ModifyState state)
        {
            // Only eTotalMove translates the clone; any other state leaves it in place.
            NodeModifyInfo nodeModifyInfo = this.GetNodeModifyInfo(this.m_ModifyNode);
            switch (state)
            {
                case ModifyState.eTotalMove:
                    (nodeModifyInfo.CloneNode as StructNode).TransformBy(this.m_vOffset);
                    break;
            }
            // Whatever the state, the entry is then marked finished, so later visits in the same
            // drag leave this node alone.
            nodeModifyInfo.DragHandleStrategy = this.GetFinishStrategy();
        }

        public override void ModifyNext()
        {
        }
    }

    internal class FirstSourceStretchStructSectionStrategy : BaseStretchStructStrategy
    {
        public FirstSourceStretchStructSectionStrategy(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, GeVector3d vOffset, NodeObject modifyNode) : base(hasBeenModifies, vOffset, modifyNode)
        {
        }

        public override void Modify(ModifyState state)
        {
            // Translates the whole section clone by the offset, then hands later steps to
            // StretchSourceStructSectionStrategy, which shares the same dictionary.
            NodeModifyInfo nodeModifyInfo = this.GetNodeModifyInfo(this.m_ModifyNode);
            (nodeModifyInfo.CloneNode as DesignNodeObject).TransformBy(this.m_vOffset);
            nodeModifyInfo.DragHandleStrategy = new StretchSourceStructSectionStrategy(this.m_HasBeenModifies, this.m_vOffset, this.m_ModifyNode);
        }
    }
}
