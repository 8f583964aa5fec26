/*
 * Stretches a section from one end and re-places the secondary nodes along it. Modify moves the
 * clone's start or end point by m_vOffset and records which end moved in m_state. ModifyNext then
 * uses that state to choose ModifyNextAtHead or ModifyNextAtTail. These recompute each child's
 * ZDistance with a zoom rate and pass a sideways offset on to the sections joined to it. The
 * by-source states move the end point and hand over to a FromSource strategy. They also set
 * m_state to eNotMove, so this instance's ModifyNext does nothing.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
namespace Pelretec.Design.DesignTransaction
{
    class StretchHeadOrTailStructSectionStrategy : BaseStretchStructStrategy
    {
        /// <summary>
        /// Selects the ModifyNext path; only eHeadMove and eTailMove cause any propagation.
        /// </summary>
        protected ModifyState m_state;
        public StretchHeadOrTailStructSectionStrategy(Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies, GeVector3d vOffset, NodeObject modifyNode,ModifyState state)
            : base(hasBeenModifies, vOffset, modifyNode)
        {
            m_state = state;
        }

        #region DragHandleStrategy 成员

        public override void Modify(ModifyState state)
        {
            if (state == ModifyState.eHeadMove)
            {
                NodeModifyInfo info = base.GetNodeModifyInfo(m_ModifyNode);
                GeVector3d vOffset = m_vOffset;
                StructSection structSection = info.CloneNode as StructSection;
                GePoint3d ptNew = structSection.StartPositionWCS() + vOffset;
                structSection.SetStartPositionWCS(ptNew);
                // The recorded state lets the next ModifyNext call spread the head change.
                m_state = state;
            }
            else if (state == ModifyState.eTailMove)
            {
                NodeModifyInfo info = base.GetNodeModifyInfo(m_ModifyNode);
                GeVector3d vOffset = m_vOffset;
                StructSection structSection = info.CloneNode as StructSection;
                GePoint3d ptNew = structSection.EndPositionWCS() + vOffset;
                structSection.SetEndPositionWCS(ptNew);
                m_state = state;
            }
            else if (state == ModifyState.eHeadMoveBySource)
            {
                NodeModifyInfo info = base.GetNodeModifyInfo(m_ModifyNode);
                GeVector3d vOffset = m_vOffset;
                StructSection structSection = info.CloneNode as StructSection;
                GePoint3d ptNew = structSection.StartPositionWCS() + vOffset;
                structSection.SetStartPositionWCS(ptNew);
                info.DragHandleStrategy = new StretchHeadStructSectionStrategyFromSource(m_HasBeenModifies, vOffset, m_ModifyNode);
                // The FromSource strategy now in info takes over, and eNotMove keeps this instance
                // from propagating.
                m_state = ModifyState.eNotMove;
            }
            else if (state == ModifyState.eTailMoveBySource)
            {
                NodeModifyInfo info = base.GetNodeModifyInfo(m_ModifyNode);
                GeVector3d vOffset = m_vOffset;
                StructSection structSection = info.CloneNode as StructSection;
                GePoint3d ptNew = structSection.EndPositionWCS() + vOffset;
                structSection.SetEndPositionWCS(ptNew);
                info.DragHandleStrategy = new StretchTailStructSectionStrategyFromSource(m_HasBeenModifies, vOffset, m_ModifyNode);
                m_state = ModifyState.eNotMove;
            }
            else
            {
                // Unknown states only clear m_state; the clone is not touched.
                m_state = ModifyState.eNotMove;
            }
        }

        protected void ModifyNextAtHead()
        {
            StructSection sctn = m_ModifyNode as StructSection;
            NodeModifyInfo info = base.GetNodeModifyInfo(sctn);
            StructSection newSctn = info.CloneNode as StructSection;
            // If the clone was changed only by Modify's head move, adding m_vOffset back makes
            // newDt the section vector before that move, and dt the vector after it.
            GeVector3d dt = newSctn.EndPositionWCS() - newSctn.StartPositionWCS();
            GeVector3d newDt = dt + m_vOffset;
            GeVector3d z = newDt.Normalized();

            //现在的直管段在z上投影的大小 
            double zMagnitude = dt.Dot(z);
            // This guards the divisions by zMagnitude below; a section with no length along z
            // leaves its children as they are.
            if (zMagnitude == 0)
            {
                return;
            }
            double oldMagnitude = dt.Magnitude;
            double newMagnitude = newDt.Magnitude;
            GeVector3d y = GeVector3d.OrignAxis;

            //如果跟z轴平行，则没有y轴向量
            if (!m_vOffset.IsParallelTo(z))
            {
                // y is built from z and m_vOffset and then normalized; it gets the offset's length
                // only after the scaling below.
                y = z.CrossCrossed(m_vOffset, z).Normalized();
            }
            //向量VOffset 在向量y上的投影长度
            double yMagnitude = y.Dot(m_vOffset);
            //现在的直管段在y上投影的大小
            y *= yMagnitude;

            //计算调整后的向量长度/zMagnitude
            double zoomRate = Math.Sqrt(yMagnitude * yMagnitude + zMagnitude * zMagnitude) / zMagnitude;

            List<SecondaryNode> list = this.GetSortListNode(sctn);
            foreach (SecondaryNode node in list)
            {
                NodeModifyInfo subInfo = base.GetNodeModifyInfo(node);
                SecondaryNode secondaryNode = subInfo.CloneNode as SecondaryNode;

                // For example, with newMagnitude 10, zMagnitude 8 and ZDistance 6, the node's
                // joints get y*(10-6)/8, which is half of y or a length of 3 when yMagnitude is 6.
                GeVector3d vtMoveOffset = y * (newMagnitude - secondaryNode.ZDistance) / zMagnitude;

                /*伸放距离 (旧距离-新的直管段长度)*缩放比例+旧的直管段长度*/
                secondaryNode.ZDistance = zoomRate * (secondaryNode.ZDistance - newMagnitude) + oldMagnitude;
                
                // This calls the override shown in this hierarchy, so sections joined at the
                // node's joints are stretched at their head or tail by vtMoveOffset.
                this.StretchStructNode(node, vtMoveOffset);
            }
        }

        protected void ModifyNextAtTail()
        {
            StructSection sctn = m_ModifyNode as StructSection;
            NodeModifyInfo info = base.GetNodeModifyInfo(sctn);
            StructSection newSctn = info.CloneNode as StructSection;
            GeVector3d dt = newSctn.EndPositionWCS() - newSctn.StartPositionWCS();
            // This mirrors the head case with the offset subtracted, because Modify added it to
            // the end point.
            GeVector3d newDt = dt - m_vOffset;
            GeVector3d z = newDt.Normalized();
            //现在的直管段在z上投影的大小 
            double zMagnitude = dt.Dot(z);

            if (zMagnitude == 0)
            {
                return;
            }


            double newMagnitude = newDt.Magnitude;
            GeVector3d y = GeVector3d.OrignAxis;

            //如果跟z轴平行，则没有y轴向量
            if (!m_vOffset.IsParallelTo(z))
            {
                y = z.CrossCrossed(m_vOffset, z).Normalized();
            }
            //向量VOffset 在向量y上的投影长度
            double yMagnitude = y.Dot(m_vOffset);
            //现在的直管段在y上投影的大小
            y *= yMagnitude;

            //计算调整后的向量长度/zMagnitude
            double zoomRate = Math.Sqrt(yMagnitude * yMagnitude + zMagnitude * zMagnitude) / zMagnitude;

            List<SecondaryNode> list = this.GetSortListNode(sctn);
            foreach (SecondaryNode node in list)
            {
                NodeModifyInfo subInfo = base.GetNodeModifyInfo(node);
                SecondaryNode secondaryNode = subInfo.CloneNode as SecondaryNode;

                // Children near the start move little and those near the end move most. For
                // example, ZDistance 2 with zMagnitude 4 moves the node by half of y.
                GeVector3d vtMoveOffset = y * (secondaryNode.ZDistance) / zMagnitude;
                /*伸放距离 旧距离*缩放比例*/
                secondaryNode.ZDistance = zoomRate * secondaryNode.ZDistance;

                this.StretchStructNode(node, vtMoveOffset);
            }
        }
        public override void ModifyNext()
        {
            // Any other recorded state, including eNotMove, makes this a no-op.
            if (this.m_state == ModifyState.eHeadMove)
            {
                ModifyNextAtHead();
            }
            else if (this.m_state == ModifyState.eTailMove)
            {
                ModifyNextAtTail();
            }
        }

        #endregion
    }
}
