/*
 * Moves a selection of design nodes by one vector, carries the move along connected pipework, and
 * then commits every change in one multi-node modify. A public entry point creates a fresh
 * instance, sets the vector, and walks each node through DragIt. DragIt marks the node visited,
 * records a moved clone of it, and follows its connections: from equipment to its nozzles, from
 * nozzles to the branch ends that meet them, and from pipe components to matching neighbours and
 * to the objects they reference. Moved clones collect in two dictionaries keyed by the original
 * node, and DragTo feeds both into a single MultiModifyOperate. Struct sections skip the visited
 * set and are handled by a strategy object that shares one of those dictionaries.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Design.Pipe;
using Pelretec.CommonTransaction;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Equip;
using Pelretec.Design.Primitives;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// 拖动设备或管道操作的实现类
    /// </summary>
    public class DragElementAction
    {
        /// <summary>
        /// Maps each original node to its moved clone. A branch end's move is stored under its
        /// owning branch, so moves of the head and the tail land in the same branch clone.
        /// </summary>
        private Dictionary<NodeObject, NodeObject> m_modifyNodes = new Dictionary<NodeObject, NodeObject>();
        /// <summary>
        /// Used as a set of visited nodes, with values left null. Checking it before recursing
        /// stops the walk from looping through nodes that refer to each other.
        /// </summary>
        private Dictionary<NodeObject, NodeObject> m_hasBeenProcessed = new Dictionary<NodeObject, NodeObject>();
        /// <summary>
        /// Maps struct sections to their clone and drag strategy. The same dictionary is passed to
        /// every FirstStretchStructSectionStrategy created here, and DragTo commits each stored
        /// CloneNode.
        /// </summary>
        private Dictionary<NodeObject, NodeModifyInfo> m_HasBeenModified = new Dictionary<NodeObject, NodeModifyInfo>();
        /// <summary>
        /// The drag vector that every position change adds. It must be set before DragTo runs.
        /// </summary>
        private GeVector3d m_vt;
        #region 静态方法
        /// <summary>
        /// 拖动操作
        /// </summary>
        /// <param name="nodes">被拖对象</param>
        /// <param name="vt">拖动向量</param>
        public static void DragSth(SelectSet nodes, GeVector3d vt)
        {
            // A fresh instance for each call means every drag starts with empty dictionaries.
            DragElementAction page=new DragElementAction();

            // Nodes outside the draggable types are either replaced by their equipment ancestor or
            // dropped.
            nodes= page.TrimNodes(nodes);

            if (nodes.Count == 0)
            {
                MessageBox.Show("不能对该节点进行拖动操作，\n只能对设备、管嘴和管件进行该操作！");
                return;
            }
            page.m_vt = vt;
            page.DragTo(nodes);
        }

        /// <summary>
        /// Unlike the overload above, this one does no trimming, so the node is walked whatever its
        /// type. It shows no message when nothing can be moved.
        /// </summary>
        public static void DragSth(NodeObject node, GeVector3d vt)
        {
            SelectSet nodes = new SelectSet();
            nodes.Add(node);
            DragElementAction page = new DragElementAction();
            page.m_vt = vt;
            page.DragTo(nodes);

        }

        /// <summary>
        /// 检验节点集合中是否有可拖动的节点
        /// </summary>
        /// <returns></returns>
        public static bool CheckNodes(SelectSet nodes)
        {
            DragElementAction page = new DragElementAction();
            // Applies the same trimming as DragSth, so a true result means DragSth would not show
            // its refusal message.
            return page.TrimNodes(nodes).Count > 0;
        }
        #endregion
        #region 拖
        /// <summary>
        /// 拖动指定设计节点
        /// </summary>
        /// <param name="node"></param>
        private void DragTo(NodeObject node)
        {
            SelectSet nodes = new SelectSet();
            nodes.Add(node);
            DragTo(nodes);
        }
        /// <summary>
        /// 拖动指定设计节点集合
        /// </summary>
        /// <param name="elms"></param>
        private void DragTo(SelectSet elms)
        {
            try
            {
                // Every node is walked before anything is committed, so the single commit covers
                // the whole connected set.
                foreach (NodeObject ttn in elms)
                {
                    DragIt(ttn);
                }
                //多节点修改
                MultiModifyOperate multiModify = new MultiModifyOperate();
                foreach (KeyValuePair<NodeObject, NodeObject> pair in m_modifyNodes)
                {
                    multiModify.Add(pair.Key, pair.Value, true);
                }

                foreach (KeyValuePair<NodeObject, NodeModifyInfo> pair in m_HasBeenModified)
                {
                    // Struct sections commit the clone stored in their NodeModifyInfo, not an
                    // entry from m_modifyNodes.
                    multiModify.Add(pair.Key, pair.Value.CloneNode, true);
                }
                // When nothing was recorded, no modify call is made and no message is shown.
                if (multiModify.Count > 0)
                {
                    if (!CommonTransInterface.ModifyMultiNode(multiModify))
                    {
                        // Only the message is shown; this code undoes nothing else.
                        MessageBox.Show("拖动操作失败！");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either the walk or the commit go to ErrorManager and are not
                // rethrown.
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }

        }
        #endregion
        /// <summary>
        /// 对节点集合进行修整
        /// 只抽取出设备、管段、分支、管嘴、钢结构
        /// </summary>
        /// <param name="elms"></param>
        private SelectSet TrimNodes(SelectSet elms)
        {
            // Working on a clone leaves the caller's selection unchanged.
            elms = elms.Clone();
            // After RemoveAt the index is stepped back, so the node shifted into the slot is
            // checked next. The parent equipment is appended and checked later on.
            for (int i = 0; i < elms.Count; i++)
            {
                if (!(elms[i] is PipeComponent || elms[i] is Branch || elms[i] is BranchEndComponent ||
                    elms[i] is Equipment || elms[i] is DesNozzle||elms[i] is Design.StructDomain.StructSection))
                {
                    // Example: a non-draggable node under equipment E is replaced by E, while one
                    // with no equipment above it climbs to World and is dropped. Several such
                    // nodes under E each append E, which can create duplicates; DragIt's visited
                    // set stops E from moving twice.
                    NodeObject parent = elms[i].Owner;
                    while (!(parent is Equipment || parent is World))//寻找设备或电厂父对象
                    {
                        parent = parent.Owner;
                    }
                    elms.RemoveAt(i--);//去除掉不符合设计要求的节点
                    if (parent is Equipment)
                    {
                        elms.Add(parent as Equipment);//添加设备对象
                    }
                    //如果是电厂对象，则可丢弃
                }
            }
            return elms;
        }
        /// <summary>
        /// 修改节点
        /// </summary>
        /// <param name="curElement"></param>
        private void ModifyElement(NodeObject curElement)
        {
            // For a branch end, the new position is the original end's position plus m_vt. Reusing
            // a clone already stored for the branch therefore never stacks offsets. Example: a
            // head at (0,0,0) with vt (10,0,0) ends at (10,0,0) however often it is reached.
            if (curElement is BranchEndComponent)
            {
                Branch parentBranch = curElement.Owner as Branch;
                Branch branch = null;
                if (m_modifyNodes.ContainsKey(parentBranch))
                {
                    branch = (m_modifyNodes[parentBranch] as Branch);
                }
                else
                {
                    branch = parentBranch.Clone() as Branch;
                }
                // The head or tail is chosen by the node's type, and any type other than
                // BRANCHHEAD is treated as the tail.
                ITubeComponent oBranchEndComponent = (curElement.Type == PdmsTypeManager.BRANCHHEAD) ? parentBranch.GetBranchHead() : parentBranch.GetBranchTail();
                ITubeComponent cBranchEndComponent = (curElement.Type == PdmsTypeManager.BRANCHHEAD) ? branch.GetBranchHead() : branch.GetBranchTail();
                cBranchEndComponent.SetPos(oBranchEndComponent.GetPos() + m_vt);
                m_modifyNodes[parentBranch] = branch;
               
                return;
            }
            if (curElement is Branch)
            {
                // A whole branch gets a new clone with both ends shifted, replacing any clone
                // stored earlier for it. Because both ends are computed from the original plus
                // m_vt, the result is the same in either order.
                Branch cBranch = curElement.Clone() as Branch;
                ITubeComponent cBranchHead = cBranch.GetBranchHead();
                ITubeComponent cBranchTail = cBranch.GetBranchTail();
                cBranchHead.SetPos(cBranchHead.GetPos() + m_vt);
                cBranchTail.SetPos(cBranchTail.GetPos() + m_vt);
                m_modifyNodes[curElement] = cBranch;
                return;
            }
            //其它节点只需要添加偏移矩阵
            DesignNodeObject cc = curElement.Clone() as DesignNodeObject;
            
            if (cc != null)
            {
                cc.TransformBy(m_vt);    
                m_modifyNodes[curElement] = cc;
            }
        }
        /// <summary>
        /// 拖动钢结构段
        /// </summary>
        /// <param name="sctn"></param>
        private void DragStructsection(Design.StructDomain.StructSection sctn)
        {
            DragHandleStrategy strategy = null;

            // A section reached again reuses the strategy created on its first visit, so repeated
            // visits work on the same strategy and the same clone.
            if (m_HasBeenModified.ContainsKey(sctn))
            {
                strategy = m_HasBeenModified[sctn].DragHandleStrategy;
            }
            else
            {
                strategy = new FirstStretchStructSectionStrategy(m_HasBeenModified, m_vt, sctn);
                NodeModifyInfo nodeModifyInfo = new NodeModifyInfo(sctn.Clone() as NodeObject, strategy);
                m_HasBeenModified.Add(sctn, nodeModifyInfo);
            }
            // Both calls run on every visit, including repeat visits.
            strategy.Modify(ModifyState.eSourceMove);
            m_HasBeenModified[sctn].DragHandleStrategy.ModifyNext();
        }
        /// <summary>
        /// 具体的设备拖动方法
        /// </summary>
        /// <param name="curElement">当前需要被拖动的节点</param>
        private void DragIt(NodeObject curElement)
        {
            // Struct sections are handled before the visited-set check, so they can be processed
            // more than once.
            if (curElement is Design.StructDomain.StructSection)
            {
                DragStructsection(curElement as Design.StructDomain.StructSection);
                return;
            }
            if (m_hasBeenProcessed.ContainsKey(curElement))
                return;
            // The node is marked visited before it is modified and followed, so any connection
            // that leads back to it stops at the check above.
            m_hasBeenProcessed.Add(curElement, null);
            ModifyElement(curElement);
            // The tests run in order, and a node matching more than one is handled by the first.
            if (curElement is DesNozzle)
            {
                DragNozzleNext(curElement as DesNozzle);
                return;
            }
            if (curElement is Equipment)
            {
                DragEquipmentNext(curElement as Equipment);
                return;
            }
            if (curElement is ITubeComponent)
            {
                DragPipeNext(curElement as ITubeComponent);
                return;
            }
            if (curElement is Branch)
            {
                DragBranchNext(curElement as Branch);
                return;
            }
            if (curElement is BranchEndComponent)
            {
                DragPipeNext(curElement as BranchEndComponent);
                return;
            }
        }
        #region 具体执行拖动的方法
        /// <summary>
        /// 拖动指定设备节点
        /// </summary>
        /// <param name="curElement"></param>
        private void DragEquipmentNext(Equipment curElement)
        {
            // Nested nozzles and equipment are marked visited but are not cloned here; only the
            // connected branch ends of the nozzles are followed. Templates are searched one level
            // down, for nozzles only.
            foreach (NodeObject subNode in curElement.SubObjects)
            {
                if (subNode is DesNozzle)
                {
                    m_hasBeenProcessed[subNode] = null;
                    DragNozzleNext(subNode as DesNozzle);
                }
                else if (subNode is Equipment)
                {
                    m_hasBeenProcessed[subNode] = null;
                    DragEquipmentNext(subNode as Equipment);
                }
                else if (subNode is Template.DesTemplate)
                {
                    foreach (NodeObject tn in subNode.SubObjects)
                    {
                        if (tn is DesNozzle)
                        {
                            m_hasBeenProcessed[tn] = null;
                            DragNozzleNext(tn as DesNozzle);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 拖动节点
        /// </summary>
        /// <param name="nozzle"></param>
        private void DragNozzleNext(DesNozzle nozzle)
        {
            // The nozzle's Cref names a branch. A branch end is chosen only when the nozzle is
            // that branch's Href or Tref.
            Branch branch = nozzle.Accessor.Get(nozzle.Cref) as Branch;
            if (branch == null)
                return;
            BranchEndComponent curComp = null;
            if (branch.Href == nozzle.Id)
            {
                curComp = branch.GetBranchHead();
            }
            else if (branch.Tref == nozzle.Id)
            {
                curComp = branch.GetBranchTail();
            }
            if (curComp == null)
                return;
            var nPoints= nozzle.GetConnectPointSet();
            if (nPoints.Count == 0)
                return;
            // Only the first connect point is used. Its direction is reversed, and that reversed
            // axis is what gets matched against the branch end's arrive point.
            GmPPoint npoint = nPoints[0];
            GeAxis3d axis = npoint.Axis;
            axis.Direction = -axis.Direction;
            npoint.Axis = axis;
            if (PortMatcher.IsMatch(curComp.GetArrivePoint(), npoint))
            {
                DragIt(curComp);
            }
        }
        /// <summary>
        /// 拖动管道
        /// </summary>
        /// <param name="branch"></param>
        private void DragBranchNext(Branch branch)
        {
            // Each end goes through DragPipeNext, which reaches past the branch through Href and
            // Tref.
            DragPipeNext(branch.GetBranchHead());
            DragPipeNext(branch.GetBranchTail());
        }
        /// <summary>
        /// 拖动指定管道
        /// </summary>
        /// <param name="curElement"></param>
        private void DragPipeNext(ITubeComponent curElement)
        {
            // Neighbours on both sides are tried first, then, for a pipe component, the object its
            // Cref names.
            MoveBeforeElement(curElement);
            MoveAfterElement(curElement);
            if (curElement is PipeComponent)
            {
                var pCurElement = curElement as PipeComponent;
                MoveCrefObj(pCurElement.Accessor, pCurElement.Id, pCurElement.Cref);
            }
        }
        /// <summary>
        /// 移动指定对象停靠的对象
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="objId"></param>
        /// <param name="crefId"></param>
        private void MoveCrefObj(PersistAccessor acc, ObjectId objId, ObjectId crefId)
        {
            NodeObject cref = acc.Get(crefId);
            if (cref == null)
            {
                return;
            }
            // When the referenced object is a branch, only the end that refers back to objId is
            // dragged. A branch that refers to objId by neither Href nor Tref is left alone.
            if (cref.Type == PdmsTypeManager.BRAN)
            {
                Branch crefBranch = cref as Branch;
                if (crefBranch.Href == objId)
                {
                    DragIt(crefBranch.GetBranchHead());
                    return;
                }
                if (crefBranch.Tref == objId)
                {
                    DragIt(crefBranch.GetBranchTail());
                    return;
                }
            }
            else
            {
                // Nozzles are not dragged from this side.
                if (cref is DesNozzle)
                    return;
                DragIt(cref);//如果对象CREF不是BRANCH，则为设备或者钢结构等可以直接移动
            }
        }
        /// <summary>
        /// 移动连接的前元件
        /// </summary>
        /// <param name="curElement"></param>
        private void MoveBeforeElement(ITubeComponent curElement)
        {
            // A branch head has no earlier component in its branch, so the walk crosses to the
            // object named by the branch's Href.
            if ((curElement as NodeObject).Type == PdmsTypeManager.BRANCHHEAD)
            {
                Branch tempBranch = curElement.Owner as Branch;
                MoveCrefObj(tempBranch.Accessor, tempBranch.Id, tempBranch.Href);
                return;
            }
            Branch tBranch = curElement.Owner as Branch;
            ITubeComponent pipeBeforeElement = tBranch.Prev(curElement);
            GmPPoint curConnectPoint = curElement.GetArrivePoint();
            GmPPoint beforeConnectPoint = pipeBeforeElement.GetLeavePoint();
            // The previous component is dragged only when its leave point matches this one's
            // arrive point and IsEffect finds that the drag vector reaches across the joint.
            if (beforeConnectPoint != null && curConnectPoint != null && PortMatcher.IsMatch(beforeConnectPoint, curConnectPoint))				//如果有匹配有的连接点
            {
                if(IsEffect(beforeConnectPoint, curConnectPoint, beforeConnectPoint.Axis.Direction))
                {
                    ITubeComponent curBeElement = tBranch.Prev(curElement);
                    DragIt(curBeElement as NodeObject);
                }
            }
        }
        private void MoveAfterElement(ITubeComponent curElement)
        {
            Branch tBranch = curElement.Owner as Branch;
            // A tail crosses to the branch's Tref, mirroring the head case.
            if ((curElement as NodeObject).Type == PdmsTypeManager.BRANCHTAIL)
            {
                Branch tempBranch = curElement.Owner as Branch;
                MoveCrefObj(tempBranch.Accessor, tempBranch.Id, tempBranch.Tref);
                return;
            }
            ITubeComponent pipeAfterElement = tBranch.Next(curElement);
            GmPPoint curConnectPoint = curElement.GetLeavePoint();
            GmPPoint afterConnectPoint = pipeAfterElement.GetArrivePoint();
            // Mirrors MoveBeforeElement: this component's leave point is matched against the next
            // component's arrive point, whose direction is passed to IsEffect.
            if (PortMatcher.IsMatch(curConnectPoint,afterConnectPoint))			//如果有匹配的连接点
            {
                if( IsEffect(curConnectPoint, afterConnectPoint, afterConnectPoint.Axis.Direction))
                {
                    ITubeComponent curAeElement = tBranch.Next(curElement);
                    DragIt(curAeElement as NodeObject);
                }
            }
        }

        private bool IsGask(ITubeComponent a1, ITubeComponent a2)
        {
            return a1.Type == PdmsTypeManager.GASK || a2.Type == PdmsTypeManager.GASK; 
        }
        /// <summary>
        /// 判断目标向量是否对指向目标点有影响
        /// </summary>
        /// <param name="pA"></param>
        /// <param name="pB"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        private bool IsEffect(GmPPoint pA, GmPPoint pB, GeDirection3d dir)
        {
            //方向向量对目标点影响的角度值为（-90，90）度。
            double ndAngle = dir.AngleTo(m_vt.Direction) - Math.PI / 2.0;
            // Returns true whenever the drag is not along the port axis. Example with dir = +X: vt
            // (0,5,0) gives an angle of π/2 and ndAngle = 0, so |π/2 − 0| exceeds 0.0001 and the
            // result is true.
            if (Math.Abs(Math.PI / 2.0 - Math.Abs(ndAngle)) > 0.0001)
                return true;
            double ndDistance;
            GeAxis3d axis1 = pA.Axis;
            GePoint3d ss = axis1.Location;
            ndDistance = ss.DistanceTo(pB.Axis.Location);
            // Only axial drags reach this point. With vt (5,0,0) the angle is 0 and ndAngle is
            // −π/2, so the points must already lie within PipecompDistance. With vt (−5,0,0) the
            // angle is π and ndAngle is π/2, so a gap of up to 5 plus PipecompDistance still
            // counts.
            if (ndAngle < 0.0)
            {
                return ndDistance < Pelretec.FrameWork.Application.Config.ModelPrecision.PipecompDistance;
            }
            return ndDistance <= (m_vt.XYZ.Modulus + Pelretec.FrameWork.Application.Config.ModelPrecision.PipecompDistance);
        }
        #endregion
    }
}
