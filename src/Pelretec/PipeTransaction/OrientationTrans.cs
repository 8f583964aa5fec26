/*
 * Repositions and reorients a pipe component within its owning Branch: it can rotate the component
 * about its flow axis, turn it toward a reference, flip, move, centre, project, connect or align
 * it to neighbouring components. Most public operations follow one pattern: clone the component,
 * derive a transformation or offset from the arrive and leave points of the clone and its
 * neighbours, apply it to the clone, then pass the original and the clone to
 * CommonTransInterface.ModifyNodeBy. A message box appears when that call returns false.
 * PipeGlobalVar.Instance.Order is the shared state that decides whether the previous or the next
 * neighbour, and the arrive or the leave port, act as the fixed reference. GetReferenceNode and
 * GetTargetPoint can prompt the user to pick an object in the CAD editor. GetOffsetByMoveDistance
 * only returns a vector, and AdjustDriction transforms the component it is given directly, without
 * cloning or committing.
 */
namespace Pelretec.PipeTransaction
{
    using Pelretec;
    using Pelretec.Catalogue.CatalogueDomain;
    using Pelretec.CommonTransaction;
    using Pelretec.Design;
    using Pelretec.Design.DesignOrientation;
    using Pelretec.Design.Pipe;
    using Pelretec.Design.Primitives;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.EditorInput;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Msg;

    using System;
    using System.Windows.Forms;
    using Message = Pelretec.Msg.Message;

    /// <summary>
    /// 定向事务
    /// </summary>
    internal class OrientationTrans
    {
        #region Private methods

        /// <summary>
        /// 刷新AutoCAD窗口
        /// </summary>
        private static void SetAutoCADUpdateScreen()
        {
            // Sends a "RefreshAutoCAD" message; in this class only ComponentToCenter calls it, and
            // only after a successful modification.
            Message msg = new Message("RefreshAutoCAD");
            msg.Invoke();
        }

        /// <summary>
        /// 根据引用类型获取定向运算所需要的引用定位对象
        /// </summary>
        /// <param name="refType">引用类型</param>
        /// <returns>相应的引用定位对象</returns>
        private static DesOrientPosition GetReference(REFERENCETYPE refType, NodeObject curNode)
        {
            // Maps a reference type to a position strategy object; only the last four strategies
            // receive curNode. Any other value, including the connect and align types, yields
            // null, which ComponentThrough treats as a silent abort.
            switch (refType)
            {
                case REFERENCETYPE.eCURRENTELEMENT: return new CurElementPosition();
                case REFERENCETYPE.eCURSOR: return new CursorOrientPosition();
                case REFERENCETYPE.eIDCURSOR: return new IDCursorElePosition();
                case REFERENCETYPE.ePPOINTCURSOR: return new IDPPointPosition();
                case REFERENCETYPE.ePRECOMPONENT: return new PreComponentPosition(curNode);
                case REFERENCETYPE.eNEXTCOMPONENT: return new NextComponentPosition(curNode);
                case REFERENCETYPE.eBRANCHHEAD: return new CurBranchHeadPosition(curNode);
                case REFERENCETYPE.eBRANCHTAIL: return new CurBranchTailPosition(curNode);
                default: return null;
            }
        }

        /// <summary>
        /// 获取定向定位的工程节点对象
        /// </summary>
        /// <param name="refType">节点类型</param>
        /// <returns>工程节点对象</returns>
        private static DesignComponent GetReferenceNode(PipeComponent com, REFERENCETYPE refType)
        {
            // Only eIDCURSOR and eNEXTCOMPONENT are handled; every other reference type falls
            // through to the final null.
            switch (refType)
            {
                case REFERENCETYPE.eIDCURSOR:
                    // The CAD window is focused before the loop and again on each pass, so that
                    // the next prompt after the warning box still goes to the CAD editor.
                    Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();
                    PromptEntityResult promptResult;
                    DesignComponent refNode;
                    // Keeps prompting until the picked object is a DesignComponent; only a Cancel
                    // status leaves the loop without a node, and any other non-matching pick shows
                    // a warning and asks again.
                    while (true)
                    {
                        IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
                        editor.SetFocusToCad();
                        promptResult = editor.GetEntity("\n选择对象:");
                        if (promptResult.Status == PromptStatus.Cancel)
                        {
                            return null;
                        }

                        refNode = promptResult.PickObject as DesignComponent;
                        if (refNode != null)
                        {
                            break;
                        }

                        MessageBox.Show("所选节点不是PDMAX节点，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    return refNode;

                // Returns null when there is no component or its owner is not a Branch; otherwise
                // the Order flag chooses Next (true) or Prev (false) as the neighbour.
                case REFERENCETYPE.eNEXTCOMPONENT:
                    if (com == null)
                    {
                        return null;
                    }

                    Branch branch = com.Owner as Branch;
                    if (branch == null)
                    {
                        return null;
                    }

                    if (PipeGlobalVar.Instance.Order)
                    {
                        return branch.Next(com) as DesignComponent;
                    }
                    else
                    {
                        return branch.Prev(com) as DesignComponent;
                    }
            }

            return null;
        }

        /// <summary>
        /// 计算对齐、连接操作的目标定位坐标
        /// </summary>
        /// <param name="axis">管件定位坐标轴</param>
        /// <returns>目标定位坐标轴</returns>
        private static GmPPoint GetTargetPoint(GeAxis3d axis)
        {
            // Always asks the user to pick a node; no component is passed because the pick path
            // does not use it.
            DesignComponent refNode = GetReferenceNode(null, REFERENCETYPE.eIDCURSOR);
            if (refNode == null)
            {
                return null;
            }
            else if (refNode is PipeComponent)
            {
                // For a pipe component the snap point chosen is the one nearest the given axis; an
                // empty snap set gives null.
                var points = (refNode as PipeComponent).GetSnapPointSet();
                if (points.Count < 1)
                {
                    return null;
                }

                // Distance is measured from each snap point's location to the infinite line
                // through the axis. For example, distances 5, 2, 7 select index 1; because the
                // comparison is strict, a tie keeps the earlier index.
                GeLine3d localAxis = new GeLine3d(axis);
                double distance = double.MaxValue;
                int pointIndex = 0;
                for (int nLoop1 = 0; nLoop1 < points.Count; ++nLoop1)
                {
                    double temp = localAxis.DistanceTo(points[nLoop1].Axis.Location);
                    if (temp < distance)
                    {
                        distance = temp;
                        pointIndex = nLoop1;
                    }
                }

                return points[pointIndex];
            }
            else if (refNode is DesNozzle)
            {
                // For a nozzle the first connect point is used regardless of distance; any other
                // picked component type returns null.
                var pconnectpoints = (refNode as DesNozzle).GetConnectPointSet();
                if (pconnectpoints.Count > 0)
                {
                    return pconnectpoints[0];
                }

                return null;
            }

            return null;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// 沿流向旋转
        /// </summary>
        /// <param name="com">工程管件设计对象</param>
        /// <param name="dAngle">旋转角度</param>
        public static void ComponentRotate(PipeComponent com, double dAngle)
        {
            // A null component or an angle below 0.0001 degrees is treated as a no-op.
            if (com == null || Math.Abs(dAngle) < 0.0001)
            {
                return;
            }

            PipeComponent localComp = com.Clone() as PipeComponent;
            // The input is in degrees and is converted to radians for the rotation, for example 90
            // becomes π/2.
            double fangle = (dAngle / 180D) * Math.PI;
            // The rotation axis passes through the component position along the arrive-point
            // direction when Order is true, otherwise along the leave-point direction.
            GmPPoint gpoint = PipeGlobalVar.Instance.Order ? localComp.GetArrivePoint() : localComp.GetLeavePoint();
            GeTransformation3d trans = GeTransformation3d.Rotation(new GeAxis3d(localComp.GetPos(), gpoint.Axis.Direction), fangle);
            localComp.TransformBy(trans);

            // 数据库数据修改
            if (!CommonTransInterface.ModifyNodeBy(com, localComp, true))
            {
                System.Windows.Forms.MessageBox.Show("旋转操作失败！");
            }
        }

        /// <summary>
        /// 转面
        /// </summary>
        /// <param name="com">工程管件设计对象</param>
        /// <param name="refType">引用类型</param>
        public static void RotateTo(PipeComponent com, REFERENCETYPE refType)
        {
            // dirRefPoint is the axis that stays fixed (arrive direction when Order is true, leave
            // direction otherwise); dirCompPoint is the direction of the other port, which will be
            // turned.
            PipeComponent localComp = com.Clone() as PipeComponent;
            GmPPoint ptArr = localComp.GetArrivePoint();
            GmPPoint ptLea = localComp.GetLeavePoint();
            GeDirection3d dirRefPoint, dirCompPoint;
            if (PipeGlobalVar.Instance.Order)
            {
                dirRefPoint = ptArr.Axis.Direction;
                dirCompPoint = ptLea.Axis.Direction;
            }
            else
            {
                dirRefPoint = ptLea.Axis.Direction;
                dirCompPoint = ptArr.Axis.Direction;
            }

            // When both ports are parallel (a straight-through component), their projection gives
            // no usable heading, so the first connect point's direction is used instead; if that
            // is also parallel, nothing is rotated.
            if (dirRefPoint.IsParallelTo(dirCompPoint))
            {
                var connectPoints = localComp.GetConnectPointSet();
                if (connectPoints.Count < 1)
                {
                    return;
                }

                dirCompPoint = connectPoints[0].Axis.Direction;
                if (dirRefPoint.IsParallelTo(dirCompPoint))
                {
                    return;
                }
            }

            // The reference is fetched only after the geometry checks, so an eIDCURSOR pick prompt
            // appears only when the component actually has a direction that can turn.
            DesignComponent refNode = GetReferenceNode(com, refType);
            if (refNode == null)
            {
                return;
            }

            GePoint3d refPoint = refNode.GetPos();
            GePoint3d compPos = localComp.GetPos();
            // The free port direction and the vector from the component to the reference node are
            // both projected onto the plane normal to the fixed axis; the signed angle between the
            // projections about that axis becomes the rotation.
            GePlane plane = new GePlane(compPos, dirRefPoint);
            GeVector3d refVector = plane.GetOrthogonalProjection(dirCompPoint);
            GeVector3d compVector = plane.GetOrthogonalProjection(refPoint - compPos);
            // A reference lying on the fixed axis line projects to a zero vector with no
            // direction, so no rotation is made.
            if (compVector.IsEqualTo(GeVector3d.OrignAxis))
            {
                return;
            }

            double angle = refVector.AngleWithRefTo(compVector, dirRefPoint);
            // Angles below 0.0001 count as already facing the reference.
            if (Math.Abs(angle) < 0.0001)
            {
                return;
            }

            GeTransformation3d trans = GeTransformation3d.Rotation(new GeAxis3d(compPos, dirRefPoint), angle);
            localComp.TransformBy(trans);

            // 数据库数据修改
            if (!CommonTransInterface.ModifyNodeBy(com, localComp, true))
            {
                System.Windows.Forms.MessageBox.Show("旋转失败！");
            }
        }

        /// <summary>
        /// 管件编辑改变
        /// </summary>
        /// <param name="trans">编辑事务</param>
        /// <param name="comp">工程组件</param>
        public static void ModifyComponent(GeTransformation3d trans, NodeObject comp)
        {
            // If the clone is not a DesignNodeObject nothing happens; otherwise the given
            // transformation is applied unchanged to the clone and committed.
            DesignNodeObject newNode = comp.Clone() as DesignNodeObject;
            if (newNode == null)
            {
                return;
            }

            newNode.TransformBy(trans);
            if (!CommonTransInterface.ModifyNodeBy(comp, newNode, true))
            {
                System.Windows.Forms.MessageBox.Show("移动操作失败！");
            }
        }

        /// <summary>
        /// Computes, without modifying anything, the translation that would place comp dDistance
        /// away from a neighbour along that neighbour's port direction. bSort picks the previous
        /// neighbour when true and the next when false. A component not owned by a Branch gets the
        /// zero vector.
        /// </summary>
        public static GeVector3d GetOffsetByMoveDistance(ITubeComponent comp, double dDistance, bool bSort, MoveMethod moveMethod)
        {
            Branch branch = comp.Owner as Branch;
            if (branch == null)
            {
                return GeVector3d.OrignAxis;
            }

            GePoint3d oldPoint;
            GeDirection3d dir;
            GePoint3d refPoint;
            GeAxis3d gaxis;
            ITubeComponent device;
            int nArrive;
            // Branch head and tail components measure along the reverse of their own leave-point
            // direction, from their leave-point location; ExtendDistance returns just dDistance
            // along that direction.
            if (comp is BranchEndComponent)
            {
                gaxis = comp.GetLeavePoint().Axis;
                dir = -gaxis.Direction;
                refPoint = gaxis.Location;
                if (moveMethod == MoveMethod.ExtendDistance)
                {
                    return new GeVector3d(dir) * dDistance;
                }

                device = null;
                // A head measures from the following component and a tail from the preceding one,
                // using that neighbour's facing port for PortDistance or its position otherwise.
                // For example, neighbour at (0,0,100), direction -Z, distance 30 and reference at
                // the origin give (0,0,70).
                if (comp.Type == PdmsTypeManager.BRANCHHEAD)
                {
                    device = branch.Next(comp);
                    oldPoint = (moveMethod == MoveMethod.PortDistance) ? device.GetArrivePoint().Axis.Location : device.GetPos();
                }
                else
                {
                    device = branch.Prev(comp);
                    oldPoint = (moveMethod == MoveMethod.PortDistance) ? device.GetLeavePoint().Axis.Location : device.GetPos();
                }

                return oldPoint + new GeVector3d(dir) * dDistance - refPoint;
            }

            // For ordinary components the direction comes from the previous neighbour's leave port
            // (bSort) or the next neighbour's arrive port. nArrive is reused: first it indexes the
            // neighbour's port, then the component's own facing port.
            device = bSort ? branch.Prev(comp) : branch.Next(comp);
            nArrive = bSort ? device.Leave : device.Arrive;
            dir = device.GetPoint(nArrive).Axis.Direction;
            if (moveMethod == MoveMethod.ExtendDistance)
            {
                return new GeVector3d(dir) * dDistance;
            }

            // PortDistance measures port to port; CenterPointDistance measures position to
            // position.
            oldPoint = (moveMethod == MoveMethod.PortDistance) ? device.GetPoint(nArrive).Axis.Location : device.GetPos();
            nArrive = bSort ? comp.Arrive : comp.Leave;
            refPoint = (moveMethod == MoveMethod.PortDistance) ? comp.GetPoint(nArrive).Axis.Location : comp.GetPos();

            // The offset moves refPoint to exactly dDistance from oldPoint along dir. For example,
            // previous leave at (0,0,0) with direction +X, component arrive at (40,0,0) and
            // distance 100 give (60,0,0).
            return oldPoint + new GeVector3d(dir) * dDistance - refPoint;
        }

        /// <summary>
        /// 沿流向移动
        /// </summary>
        /// <param name="com">工程管件设计对象</param>
        /// <param name="distance">移动距离</param>
        /// <param name="bIsSpool">true：按管口距离移动</param>
        public static void MoveDistance(PipeComponent com, double distance, bool bIsSpool)
        {
            // Neighbours are looked up with the original com, while the clone provides the
            // component's own points.
            PipeComponent localComp = com.Clone() as PipeComponent;
            if (localComp == null)
            {
                return;
            }

            Branch branch = localComp.Owner as Branch;
            if (branch == null)
            {
                return;
            }

            GePoint3d point;
            GeDirection3d dir;
            GePoint3d pos;
            // With Order true the move is measured from the previous component along its leave
            // direction; otherwise it is measured from the next component along its arrive
            // direction. bIsSpool uses port locations, while the non-spool case uses positions but
            // still takes the direction from the port.
            if (PipeGlobalVar.Instance.Order)
            {
                if (bIsSpool)
                {
                    point = branch.Prev(com).GetLeavePoint().Axis.Location;
                    dir = branch.Prev(com).GetLeavePoint().Axis.Direction;
                    pos = localComp.GetArrivePoint().Axis.Location;
                }
                else
                {
                    point = branch.Prev(com).GetPos();
                    dir = branch.Prev(com).GetLeavePoint().Axis.Direction;
                    pos = localComp.GetPos();
                }
            }
            else if (bIsSpool)
            {
                point = branch.Next(com).GetArrivePoint().Axis.Location;
                dir = branch.Next(com).GetArrivePoint().Axis.Direction;
                pos = localComp.GetLeavePoint().Axis.Location;
            }
            else
            {
                point = branch.Next(com).GetPos();
                dir = branch.Next(com).GetArrivePoint().Axis.Direction;
                pos = localComp.GetPos();
            }

            // The translation puts the chosen point of the component at distance along dir from
            // the neighbour's point. For example, point (10,0,0), dir +X, distance 50 and pos
            // (20,0,0) give a move of (40,0,0).
            localComp.TransformBy(point + dir * distance - pos);

            // 数据库数据修改
            if (!CommonTransInterface.ModifyNodeBy(com, localComp, true))
            {
                System.Windows.Forms.MessageBox.Show("移动操作失败！");
            }
        }

        /// <summary>
        /// 翻转-保持到达点不变
        /// </summary>
        /// <param name="com">工程管件设计对象</param>
        public static void ComponentFlip(PipeComponent com)
        {
            PipeComponent localComp = com.Clone() as PipeComponent;
            // The arrive point is read before the port numbers are swapped, so its location and
            // direction can be restored afterwards.
            GmPPoint arrivePoint = localComp.GetArrivePoint();
            int temp = localComp.Arrive;
            // Swapping the Arrive and Leave numbers reverses the component's flow direction.
            localComp.Arrive = localComp.Leave;
            localComp.Leave = temp;
            // A tube spec is selected for the new leave-port bore from the owning branch's Pspec;
            // if none is found, Lstube keeps its old value.
            SpcoSelectTrans spcSelect = new SpcoSelectTrans((localComp.Owner as Branch).Pspec, "TUBE", localComp.GetLeavePointBore());
            Spco spcNew = spcSelect.Select(false);
            if (spcNew != null)
            {
                localComp.Lstube = spcNew.Id;
            }

            // Re-seats the component so that its new arrive port sits on the old arrive point's
            // location and direction, which keeps the upstream connection in place.
            localComp.SetCoorSystem(localComp.Arrive, arrivePoint.Axis.Location, arrivePoint.Axis.Direction);

            // 数据库数据修改
            if (!CommonTransInterface.ModifyNodeBy(com, localComp, true))
            {
                System.Windows.Forms.MessageBox.Show("翻转操作失败！");
            }
        }

        /// <summary>
        /// 转到
        /// </summary>
        /// <param name="com">工程管件设计对象</param>
        /// <param name="refType">引用类型</param>
        public static void ComponentThrough(PipeComponent com, REFERENCETYPE refType)
        {
            PipeComponent localComp = com.Clone() as PipeComponent;
            if (localComp == null)
            {
                return;
            }

            Branch branch = localComp.Owner as Branch;
            if (branch == null)
            {
                return;
            }

            GePoint3d preArrivePos;
            // The neighbour port that anchors the move is the next component's arrive port when
            // Order is false and the previous component's leave port when Order is true.
            if (!PipeGlobalVar.Instance.Order)
            {
                preArrivePos = branch.Next(com).GetArrivePoint().Axis.Location;
            }
            else
            {
                preArrivePos = branch.Prev(com).GetLeavePoint().Axis.Location;
            }

            // MoveThroughAction combines four strategies: the neighbour anchor, the current
            // element, the reference chosen by refType and the direction of the previous
            // component.
            CurNormalPosition orientNormalPos = new CurNormalPosition(preArrivePos);
            DesOrientPosition orientRefPos = GetReference(refType, localComp);
            if (orientRefPos == null)
            {
                return;
            }

            CurElementPosition orientCurPos = new CurElementPosition();
            PreComponentDirection orientDir = new PreComponentDirection(localComp);
            MoveThroughAction moveAction = new MoveThroughAction(orientNormalPos, orientCurPos, orientRefPos, orientDir);
            GePoint3d newPos = GePoint3d.Origin;
            // If no new position can be computed the component is left untouched; otherwise it is
            // only translated, so its orientation does not change.
            if (!moveAction.GetNewPosition(ref newPos))
            {
                return;
            }

            GeVector3d move = newPos - localComp.GetPos();
            localComp.TransformBy(move);

            // 数据库数据修改
            if (!CommonTransInterface.ModifyNodeBy(com, localComp, true))
            {
                System.Windows.Forms.MessageBox.Show("投影操作失败！");
            }
        }

        /// <summary>
        /// 居中
        /// </summary>
        /// <param name="com">管件设计对象</param>
        /// <param name="bSpool">true：计算相邻组件管口的中点</param>
        public static void ComponentToCenter(PipeComponent com, bool bSpool)
        {
            // Places the component position at the midpoint of one point taken from each
            // neighbour.
            Branch branch = com.Owner as Branch;
            if (branch == null)
            {
                return;
            }

            PipeComponent localComp = com.Clone() as PipeComponent;
            if (localComp == null)
            {
                return;
            }

            ITubeComponent pre = branch.Prev(localComp);
            ITubeComponent next = branch.Next(localComp);
            GePoint3d pointPreArrive = GePoint3d.Origin;
            GePoint3d pointNextLeave = GePoint3d.Origin;
            // In spool mode pipe-component neighbours contribute their facing ports (previous
            // leave, next arrive); other neighbour types contribute the previous arrive point and
            // the next leave point.
            if (bSpool)
            {
                if (pre is PipeComponent)
                {
                    pointPreArrive = pre.GetLeavePoint().Axis.Location;
                }
                else
                {
                    pointPreArrive = pre.GetArrivePoint().Axis.Location;
                }

                if (next is PipeComponent)
                {
                    pointNextLeave = next.GetArrivePoint().Axis.Location;
                }
                else
                {
                    pointNextLeave = next.GetLeavePoint().Axis.Location;
                }
            }
            else
            {
                // Otherwise pipe-component neighbours contribute their positions and other types
                // their arrive-point locations.
                if (pre is PipeComponent)
                {
                    pointPreArrive = (pre as PipeComponent).GetPos();
                }
                else
                {
                    pointPreArrive = pre.GetArrivePoint().Axis.Location;
                }

                if (next is PipeComponent)
                {
                    pointNextLeave = (next as PipeComponent).GetPos();
                }
                else
                {
                    pointNextLeave = next.GetArrivePoint().Axis.Location;
                }
            }

            GePoint3d newCompPoint = GePoint3d.Origin;
            // Each coordinate is averaged, for example (0,0,0) and (100,20,0) give (50,10,0).
            newCompPoint.X = (pointPreArrive.X + pointNextLeave.X) / 2.0;
            newCompPoint.Y = (pointPreArrive.Y + pointNextLeave.Y) / 2.0;
            newCompPoint.Z = (pointPreArrive.Z + pointNextLeave.Z) / 2.0;
            GeVector3d offsetfNewToOld = newCompPoint - localComp.GetPos();
            localComp.TransformBy(offsetfNewToOld);

            // 数据库数据修改
            if (!CommonTransInterface.ModifyNodeBy(com, localComp, true))
            {
                System.Windows.Forms.MessageBox.Show("居中操作失败！");
            }
            else
            {
                SetAutoCADUpdateScreen();
            }
        }

        /// <summary>
        /// 管口朝向
        /// </summary>
        /// <param name="com">管件设计对象</param>
        /// <param name="inputDir">目标朝向</param>
        /// <param name="allowToChangeArrDir">是否允许改变到达点方向</param>
        public static void ComponentDirecTo(PipeComponent com, GeDirection3d inputDir, bool allowToChangeArrDir)
        {
            // A zero target direction is rejected. dir1 is the port direction to turn and dir2 the
            // one meant to stay unchanged, with Order choosing which of leave and arrive takes
            // each role.
            if (com == null || inputDir.IsEqualTo(GeDirection3d.DOrigin))
            {
                return;
            }

            PipeComponent localComp = com.Clone() as PipeComponent;
            GePoint3d position = localComp.GetPos();
            GeDirection3d dir1;
            GeDirection3d dir2; // dir2将被设置为不变的 dir
            if (PipeGlobalVar.Instance.Order)
            {
                dir1 = localComp.GetLeavePoint().Axis.Direction;
                dir2 = localComp.GetArrivePoint().Axis.Direction;
            }
            else
            {
                dir1 = localComp.GetArrivePoint().Axis.Direction;
                dir2 = localComp.GetLeavePoint().Axis.Direction;
            }

            if (allowToChangeArrDir)
            {
                // When the arrive direction may change, a displacement between two frames at the
                // same origin maps dir1 directly onto inputDir, which can also swing the other
                // port, and the result is committed at once.
                GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(position, dir1), new GeGeneralCoordinateSystem3d(position, inputDir));
                localComp.TransformBy(trans);
                if (!CommonTransInterface.ModifyNodeBy(com, localComp, true))
                {
                    System.Windows.Forms.MessageBox.Show("管口朝向设置失败！");
                }

                return;
            }
            else if (dir1.IsParallelTo(dir2))
            {
                // For a straight-through component the first connect point supplies dir1; if that
                // is also parallel to dir2 nothing can be turned.
                var connectPoints = localComp.GetConnectPointSet();
                if (connectPoints.Count < 1)
                {
                    return;
                }

                dir1 = connectPoints[0].Axis.Direction;
                if (dir1.IsParallelTo(dir2))
                {
                    return;
                }
            }

            // dir1 and inputDir are projected onto the plane normal to dir2; a target parallel to
            // dir2 projects to zero and ends the operation.
            GePlane plane = new GePlane(position, dir2);
            GeVector3d orthogonal_dir1 = plane.GetOrthogonalProjection(new GeVector3d(dir1));
            GeVector3d orthogonal_inputDir = plane.GetOrthogonalProjection(new GeVector3d(inputDir));
            if (orthogonal_inputDir.IsEqualTo(GeVector3d.OrignAxis))
            {
                return;
            }

            // The rotation is about the axis through the component position along dir2, so dir2
            // itself is preserved; angles below 0.0001 count as already aligned.
            double angle = orthogonal_dir1.AngleWithRefTo(orthogonal_inputDir, dir2);
            if (Math.Abs(angle) < 0.0001)
            {
                return;
            }

            GeTransformation3d trans1 = GeTransformation3d.Rotation(new GeAxis3d(position, dir2), angle);
            localComp.TransformBy(trans1);

            // 数据库数据修改
            if (!CommonTransInterface.ModifyNodeBy(com, localComp, true))
            {
                System.Windows.Forms.MessageBox.Show("管口朝向设置失败！");
            }
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="com">工程管件设计对象</param>
        /// <param name="refType">引用类型</param>
        public static void ConnectTo(PipeComponent com, REFERENCETYPE refType)
        {
            Branch branch = com.Owner as Branch;
            if (branch == null)
            {
                return;
            }

            PipeComponent localCom = com.Clone() as PipeComponent;
            GmPPoint refPoint = null;
            GmPPoint tarPoint = null;
            // eCONNECTTOPRE puts the arrive port on the previous component's leave port, and
            // eCONNECTTONEXT puts the leave port on the next component's arrive port; any other
            // type leaves both null and returns.
            if (refType == REFERENCETYPE.eCONNECTTOPRE)
            {
                refPoint = branch.Prev(localCom).GetLeavePoint();
                tarPoint = localCom.GetArrivePoint();
            }
            else if (refType == REFERENCETYPE.eCONNECTTONEXT)
            {
                refPoint = branch.Next(localCom).GetArrivePoint();
                tarPoint = localCom.GetLeavePoint();
            }

            if (refPoint == null || tarPoint == null)
            {
                return;
            }

            // The displacement carries the component's port frame onto the reference port location
            // with the reversed direction, so the two ports coincide and face each other.
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(tarPoint.Axis.Location, tarPoint.Axis.Direction), new GeGeneralCoordinateSystem3d(refPoint.Axis.Location, -refPoint.Axis.Direction));
            localCom.TransformBy(trans);

            // 数据库数据修改
            if (!CommonTransInterface.ModifyNodeBy(com, localCom, true))
            {
                System.Windows.Forms.MessageBox.Show("连接操作失败！");
            }
        }

        /// <summary>
        /// 对齐
        /// </summary>
        /// <param name="com">工程管件设计对象</param>
        /// <param name="refType">引用类型</param>
        public static void Align(PipeComponent com, REFERENCETYPE refType)
        {
            // Aligns without the extra angle adjustment for elbows, bends, tees and crosses.
            Align(com, refType, false);
        }

        /// <summary>
        /// 对齐
        /// </summary>
        /// <param name="com">工程管件设计对象</param>
        /// <param name="refType">引用类型</param>
        /// <param name="bEnableModifyAngle">是否允许调整角度</param>
        public static void Align(PipeComponent com, REFERENCETYPE refType, bool bEnableModifyAngle)
        {
            // Moves the component so its working port lies on the line from a reference port,
            // where that line meets a plane through a target port, then optionally turns its
            // second port toward the target.
            Branch branch = com.Owner as Branch;
            if (branch == null)
            {
                return;
            }

            PipeComponent localComp = com.Clone() as PipeComponent;
            GmPPoint work = null;
            GmPPoint work2 = null;
            // Both neighbour ports are read before the switch because every align mode uses at
            // least one of them.
            GmPPoint preArrive = branch.Prev(com).GetLeavePoint();
            GmPPoint nextLeave = branch.Next(com).GetArrivePoint();

            GePoint3d refPoint;
            GeDirection3d refDir;
            GePoint3d tarPoint;
            GeDirection3d tarDir;
            switch (refType)
            {
                // Aligning to the previous component draws the line from its leave port toward the
                // next arrive port; aligning to the next component mirrors this. work is the port
                // placed on the line and work2 the port oriented afterwards.
                case REFERENCETYPE.eALIGNTOPRE:
                    refPoint = preArrive.Axis.Location;
                    refDir = preArrive.Axis.Direction;
                    tarPoint = nextLeave.Axis.Location;
                    tarDir = nextLeave.Axis.Direction;
                    work = localComp.GetArrivePoint();
                    work2 = localComp.GetLeavePoint();
                    break;
                case REFERENCETYPE.eALIGNTONEXT:
                    refPoint = nextLeave.Axis.Location;
                    refDir = nextLeave.Axis.Direction;
                    tarPoint = preArrive.Axis.Location;
                    tarDir = preArrive.Axis.Direction;
                    work = localComp.GetLeavePoint();
                    work2 = localComp.GetArrivePoint();
                    break;
                case REFERENCETYPE.eALIGNTOIDCURSOR:
                    // When the target is picked, Order chooses the reference side, and the target
                    // becomes the picked snap point nearest the reference line or a nozzle's first
                    // connect point.
                    if (PipeGlobalVar.Instance.Order)
                    {
                        refPoint = preArrive.Axis.Location;
                        refDir = preArrive.Axis.Direction;
                        work = localComp.GetArrivePoint();
                        work2 = localComp.GetLeavePoint();
                    }
                    else
                    {
                        refPoint = nextLeave.Axis.Location;
                        refDir = nextLeave.Axis.Direction;
                        work = localComp.GetLeavePoint();
                        work2 = localComp.GetArrivePoint();
                    }

                    GmPPoint gpoint = GetTargetPoint(new GeAxis3d(refPoint, refDir));
                    if (gpoint == null)
                    {
                        return;
                    }

                    tarPoint = gpoint.Axis.Location;
                    tarDir = gpoint.Axis.Direction;
                    break;
                default:
                    return;
            }

            // calculate the plane of projection
            GeDirection3d projectDir;
            // For non-parallel axes, (refDir × tarDir) × tarDir is perpendicular to tarDir, so the
            // plane through tarPoint contains the target axis and is crossed by the reference
            // line; for parallel axes the plane is normal to the target axis.
            if (!refDir.IsParallelTo(tarDir))
            {
                GeDirection3d vDir = refDir.Crossed(tarDir);
                projectDir = vDir.Crossed(tarDir);
            }
            else
            {
                projectDir = tarDir;
            }

            GePlane plane = new GePlane(tarPoint, projectDir);
            // Projects refPoint along refDir onto the plane; a null result ends the operation
            // without changes.
            var points = plane.GetProjection(refPoint, new GeVector3d(refDir));
            if (points == null)
            {
                return;
            }

            // do move with offset
            GeTransformation3d trans1 = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(localComp.GetPos(), work.Axis.Direction), new GeGeneralCoordinateSystem3d(points[0], -refDir));
            localComp.TransformBy(trans1);

            // calculate the other point to align
            GmPPoint localCurPoint = null;
            // The second direction to orient is work2 when it is not parallel to work; otherwise
            // it is the first connect point, if that is not parallel to refDir. If neither
            // applies, only the move is committed.
            if (!(work2.Axis.Direction.IsParallelTo(work.Axis.Direction)))
            {
                localCurPoint = localComp.GetPoint(work2.Number);
            }
            else
            {
                var conPointSet = localComp.GetConnectPointSet();
                if (conPointSet.Count > 0)
                {
                    GmPPoint pConPoint = conPointSet[0];
                    if (!(pConPoint.Axis.Direction.IsParallelTo(refDir)))
                    {
                        localCurPoint = pConPoint;
                    }
                }
            }

            // Turning about refDir only makes sense when refDir and tarDir differ; srcDir and the
            // reversed target direction are each passed through CrossCrossed with refDir before
            // the frames are built.
            if (localCurPoint != null && !refDir.IsParallelTo(tarDir))
            {
                GeDirection3d srcDir = localCurPoint.Axis.Direction;
                if (!(srcDir.IsParallelTo(refDir)))
                {
                    srcDir = refDir.CrossCrossed(srcDir, refDir);
                    GeDirection3d tarDir1 = refDir.CrossCrossed(-tarDir, refDir);

                    // Both frames share the component position and refDir, so this displacement
                    // rotates the component about the reference line from srcDir toward the
                    // target.
                    GeTransformation3d trans2 = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(localComp.GetPos(), refDir, srcDir), new GeGeneralCoordinateSystem3d(localComp.GetPos(), refDir, tarDir1));
                    localComp.TransformBy(trans2);

                    // 调整角度
                    if (bEnableModifyAngle)
                    {
                        // ModifyAngle receives the source direction after trans2 is applied, so it
                        // compares directions in the same state the component is now in.
                        OrientationTrans.ModifyAngle(localComp, work.Number, trans2 * localCurPoint.Axis.Direction, -tarDir);
                    }
                }
            }

            // 数据库数据修改
            CommonTransInterface.ModifyNodeBy(com, localComp, true);
        }

        /// <summary>
        /// 初步调整管件的角度
        /// </summary>
        /// <param name="cloneComp">设计的管件</param>
        /// <param name="nFixPoint">固定点</param>
        /// <param name="srcDir">源点的方向</param>
        /// <param name="targetDir">目标点方向</param>
        private static void ModifyAngle(PipeComponent cloneComp, int nFixPoint, GeDirection3d srcDir, GeDirection3d targetDir)
        {
            // Acts only on ELBO, BEND, TEE and CROS types whose source and target directions
            // differ; all other cases leave the component unchanged.
            if (!srcDir.IsEqualTo(targetDir) && (cloneComp.Type == PdmsTypeManager.ELBO || cloneComp.Type == PdmsTypeManager.BEND || cloneComp.Type == PdmsTypeManager.TEE || cloneComp.Type == PdmsTypeManager.CROS))
            {
                // Both directions are mapped into the component's local frame by the inverse
                // transform before their angles to the local X axis are compared.
                var trans = cloneComp.GetTransform(null).Inverted();
                GeDirection3d dir = trans * targetDir;
                GeDirection3d dir2 = trans * srcDir;

                // The difference is converted to degrees and added to Angle; for example, target
                // 90° and source 60° from DX add 30.
                double angle = (dir.AngleTo(GeDirection3d.DX) - dir2.AngleTo(GeDirection3d.DX)) / Math.PI * 180;
                // The fixed port direction is captured before Angle changes; if it moves, a
                // rotation about curDir × oldDir by their angle is combined with the component's
                // transform and written back to restore that port.
                GeDirection3d oldDir = cloneComp.GetOrignPoint(nFixPoint).Axis.Direction;
                cloneComp.Angle += angle;

                GeDirection3d curDir = cloneComp.GetOrignPoint(nFixPoint).Axis.Direction;
                if (!curDir.IsEqualTo(oldDir))
                {
                    GeDirection3d vectorLocal = curDir.Crossed(oldDir);
                    double dAngle = curDir.AngleWithRefTo(oldDir, vectorLocal);
                    GeTransformation3d gtrans1 = GeTransformation3d.Rotation(new GeAxis3d(GePoint3d.Origin, vectorLocal), dAngle);
                    gtrans1 = cloneComp.GetTransform(cloneComp.Owner.GetType()) * gtrans1;
                    cloneComp.SetCoordinateSystem(gtrans1.ToCoordinateSystem());
                }
            }
        }

        /// <summary>
        /// 调整顶点方向
        /// </summary>
        /// <param name="com">管件</param>
        /// <param name="refNode">参考管件</param>
        /// <param name="ArrivePoint">到达点</param>
        /// <param name="LeavePoint">离开点</param>
        public static void AdjustDriction(PipeComponent com, NodeObject refNode, int ArrivePoint, int LeavePoint)
        {
            // Transforms com directly, with no clone and no ModifyNodeBy call, so any commit is
            // left to the caller.
            GmPPoint tubeAxis = null;
            GmPPoint tubeRefAxis = null;
            GeDirection3d dir;

            // 准备工作
            if (PipeGlobalVar.Instance.Order)
            {
                var point = (refNode as PipeComponent).GetPoint(LeavePoint);
                if (point == null)
                {
                    return;
                }

                dir = point.Axis.Direction;
                tubeAxis = com.GetArrivePoint();
                tubeRefAxis = com.GetPoint(ArrivePoint);
            }
            else
            {
                var point = (refNode as PipeComponent).GetPoint(ArrivePoint);
                if (point == null)
                {
                    return;
                }

                dir = point.Axis.Direction;
                tubeAxis = com.GetLeavePoint();
                tubeRefAxis = com.GetPoint(LeavePoint);
            }

            // Both directions are projected onto the plane normal to the axis port, and com
            // rotates about that axis until they match; a reference parallel to the axis projects
            // to zero and causes no rotation.
            GePlane plane = new GePlane(tubeAxis.Axis.Location, tubeAxis.Axis.Direction);
            GeVector3d vcur = plane.GetOrthogonalProjection(tubeRefAxis.Axis.Direction);
            GeVector3d vtarget = plane.GetOrthogonalProjection(dir);
            if (!vtarget.IsEqualTo(GeVector3d.OrignAxis))
            {
                double dAngle = vcur.AngleWithRefTo(vtarget, tubeAxis.Axis.Direction);

                GeTransformation3d gloTrans1 = GeTransformation3d.Rotation(new GeAxis3d(tubeAxis.Axis.Location, tubeAxis.Axis.Direction), dAngle);
                com.TransformBy(gloTrans1);
            }
        }
        #endregion

        /// <summary>
        /// 移动方式
        /// </summary>
        public enum MoveMethod
        {
            /// <summary>
            /// Measures between component positions.
            /// </summary>
            CenterPointDistance,
            /// <summary>
            /// Measures between facing port locations.
            /// </summary>
            PortDistance,
            /// <summary>
            /// Returns a plain offset of the given distance along the direction, without using a
            /// neighbour point.
            /// </summary>
            ExtendDistance
        }
    }
}
