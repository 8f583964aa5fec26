/*
 * Stretches picked objects by moving one of their key points, in a loop that repeats until the
 * pick is cancelled. For an ordinary IStretchable object, the key point is moved to the picked
 * position on a deep clone, and that clone then replaces the original. For a StructSection whose
 * key point resolves through GetStructNode to a SecondaryNode, the node itself is shifted along
 * the section axis, and each connected section end follows it in one multi-node modification. The
 * picked object and key point are kept in fields between the steps of one pass.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.EditorInput;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Design.StructDomain;
using Pelretec.CommonTransaction;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// 拉伸操作
    /// </summary>
    public class StretchTransaction : OrientationTransaction
    {
        private object m_PickedObject = null;
        private GmPPoint m_KeyPoint = null;

        public override void Start()
        {
            IEditor editor = GetEditor();
            editor.SetFocusToCad();

            while (true)
            {
                // 选择对象
                PromptKeyPointResult resultKeyPointRes = editor.GetKeyPointAndPickedObject("\n请选择拉伸对象的关键点:");
                if (resultKeyPointRes.Status == PromptStatus.Cancel)
                    return;

                // A miss or a non-stretchable pick is reported, and the pick prompt is shown
                // again.
                if (!(resultKeyPointRes.PickedObject is IStretchable))
                {
                    editor.WriteMessage("\n选择的对象不能拉伸,请重新选择");
                    continue;
                }

                //设置拉伸对象
                m_PickedObject = resultKeyPointRes.PickedObject;
                m_KeyPoint = resultKeyPointRes.KeyPoint;

                // 进行高亮
                (m_PickedObject as IDraw).Highlight(editor.Document.GraphicSpace, Pelretec.FrameWork.Config.GlobalConfig.Instance.ColorConfig.HighlightColor);

                SelectPointManager selectManager = new SelectPointManager();

                // The second point is taken relative to the key point's current location.
                PromptPointResult resPoint = selectManager.GetNextPoint("\n指定拉伸的位置", m_KeyPoint.Axis.Location);
                if (resPoint.Status == PromptStatus.OK || resPoint.Status == CustomPromptStatus.OKReuse)
                {
                    IStretchable stretch = m_PickedObject as IStretchable;
                    if (stretch is StructSection)
                    {
                        SecondaryNode sn = GetStructNode(stretch as StructSection, m_KeyPoint) as SecondaryNode;
                        if (sn != null)
                        {
                            // The offset from the key point to the picked position is passed on,
                            // and StretchStructNode keeps only its part along the section axis.
                            StretchStructNode(sn, resPoint.Value - m_KeyPoint.Axis.Location);
                        }
                        else
                        {
                            IStretchable stretch1 = (m_PickedObject as NodeObject).DeepClone() as IStretchable;
                            // The key point keeps its direction, and only its location moves to
                            // the picked position.
                            m_KeyPoint.Axis = new GeAxis3d(resPoint.Value, m_KeyPoint.Axis.Direction);
                            stretch1.Stretch(m_KeyPoint);
                            CommonTransaction.CommonTransInterface.DeepModifyNodeBy((NodeObject)m_PickedObject, (NodeObject)stretch1, true);
                        }
                    }
                    else
                    {
                        IStretchable stretch1 = (m_PickedObject as NodeObject).DeepClone() as IStretchable;
                        m_KeyPoint.Axis = new GeAxis3d(resPoint.Value, m_KeyPoint.Axis.Direction);

                        stretch1.Stretch(m_KeyPoint);
                        CommonTransaction.CommonTransInterface.DeepModifyNodeBy((NodeObject)m_PickedObject, (NodeObject)stretch1, true);
                    }
                }

                // 取消高亮显示
                (m_PickedObject as IDraw).Highlight(editor.Document.GraphicSpace, (m_PickedObject as DesignNodeObject).GetColor());
            }
        }

        private StructNode GetStructNode(StructSection sctn, GmPPoint gmPoint)
        {
            // Key point numbers above 2 are intermediate points and map straight to a secondary
            // node; 1 and 2 stand for the start and end joints.
            if (gmPoint.Number > 2)
            {
                return sctn.GetSecondaryNode(gmPoint.Number);  //中间节点
            }

            StructJoint sj = null;
            if (gmPoint.Number == 1)
            {
                sj = sctn.JointStart;
            }
            else if (gmPoint.Number == 2)
            {
                sj = sctn.JointEnd;
            }
            
            // The joint's node is returned only if the joint is attached to this section and the
            // node's origin lies within 50 units of the key point; otherwise null is returned, and
            // the caller stretches the section itself.
            if (sj != null && sj.Connect == sctn)
            {
                StructNode node = sj.Owner as StructNode;
                GePoint3d orig = node.GetTransform(null) * GePoint3d.Origin;

                if (orig.DistanceTo(gmPoint.Axis.Location) < 50)
                {
                    return node;
                }
            }

            return null;
        }

        private void StretchStructNode(SecondaryNode structNode, GeVector3d vOffset)
        {
            StructSection sonSection = structNode.Owner as StructSection;

            // This is the section axis in world coordinates; a zero-length section falls back to
            // the Z axis.
            GeVector3d vtAxis = sonSection.EndPositionWCS() - sonSection.StartPositionWCS();
            if (vtAxis.Magnitude == 0)
            {
                vtAxis = GeVector3d.ZAxis;
            }
            else
            {
                vtAxis.Normalize();
            }
            // Example: an axis from (0,0,0) to (0,0,1000) and an offset of (30,0,40) give a
            // zOffset of 40 and a projected offset of (0,0,40).
            double zOffset = vOffset.Dot(vtAxis.Normalized());
            vOffset = vtAxis.Normalized() * zOffset;

            MultiModifyOperate op = new MultiModifyOperate();

            SecondaryNode node = structNode.Clone() as SecondaryNode;
            // The node's ZDistance grows by the same projected distance.
            node.ZDistance += zOffset;
            op.Add(structNode, node, true);

            // Each joint under the node moves the start (point 1) or the end (point 2) of the
            // section it connects to by the projected offset, so the ends of attached sections
            // move with the node.
            foreach (NodeObject subObject in structNode.SubObjects)
            {
                if (subObject is StructJoint)
                {
                    StructSection pipe = (subObject as StructJoint).Connect as StructSection;
                    if (pipe.JointStart == subObject)
                    {
                        StructSection pipeClone = pipe.Clone() as StructSection;
                        GmPPoint gmPoint = pipeClone.GetPoint(1);
                        gmPoint.Axis = new GeAxis3d(gmPoint.Axis.Location + vOffset, gmPoint.Axis.Direction);
                        pipeClone.Stretch(gmPoint);

                        op.Add(pipe, pipeClone, true);
                    }
                    else if (pipe.JointEnd == subObject)
                    {
                        StructSection pipeClone = pipe.Clone() as StructSection;
                        GmPPoint gmPoint = pipeClone.GetPoint(2);
                        gmPoint.Axis = new GeAxis3d(gmPoint.Axis.Location + vOffset, gmPoint.Axis.Direction);
                        pipeClone.Stretch(gmPoint);

                        op.Add(pipe, pipeClone, true);
                    }
                }
            }

            // The node and all changed sections are committed in one modification.
            CommonTransaction.CommonTransInterface.ModifyMultiNode(op);
        }
    }
}
