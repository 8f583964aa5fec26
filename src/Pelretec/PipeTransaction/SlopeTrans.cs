/*
 * Tilts a pipe branch so its runs slope at a fixed angle. The work is done on a deep clone of the
 * branch, and the clone is then written back through CommonTransInterface.DeepModifyNodeBy.
 * AutoSlope picks a start point, either the branch head or a given component, and then walks bend
 * by bend over the ELBO and BEND components. At each bend it re-angles the bend toward a new
 * sloped leave direction, moves the straight components after it onto that direction, and moves
 * the following bend onto the end of that run. Once no bend remains, the tail port can be moved
 * onto the last run. The one-argument AutoSlope asks OK/Cancel before each step; the two-argument
 * one runs without those prompts and can stop at a second component.
 */
using System;
using System.Windows.Forms;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// Keeps the slope angle and sense for every call on the instance, so one instance applies the
    /// same slope to each branch it processes.
    /// </summary>
    class SlopeTrans
    {
        /// <summary>
        /// Slope angle in radians; the constructor converts it from degrees.
        /// </summary>
        double m_dAngle = 0.0;
        /// <summary>
        /// In GetNewDirection this picks whether the horizontal heading is turned by m_dAngle or by
        /// 2π minus it, which is the same angle in the other sense.
        /// </summary>
        bool m_isUp = true;
        /// <summary>
        /// Highest SubObjects index the fast walk may reach. It starts at 10000 and only the
        /// two-argument AutoSlope changes it. InvokeSlopeFast moves the tail only while it still
        /// equals 10000. Because it is a field, a limit set by one call stays for later calls on
        /// the same instance.
        /// </summary>
        int stop = 10000;
        public SlopeTrans(double dAngle, bool isUp)
        {
            // Example: dAngle 2 degrees gives 2/180·π ≈ 0.0349 rad.
            m_dAngle = dAngle / 180.0 * Math.PI;
            m_isUp = isUp;
        }
        /// <summary>
        /// 自动放坡
        /// </summary>
        /// <param name="node"></param>
        public void AutoSlope(FrameWork.NodeObject node)
        {
            if (node == null) return;
            // Null input, and nodes that are neither a Branch nor a PipeComponent, are ignored
            // without any message.
            if (!(node is Pelretec.Design.Pipe.Branch) && !(node is Pelretec.Design.Pipe.PipeComponent)) return;
            try
            {
                Pelretec.Design.Pipe.Branch parentNode = null;
                Pelretec.Design.Pipe.Branch branch = null;
                FrameWork.NodeObject nodeObject = null;
                if (node is Pelretec.Design.Pipe.Branch)
                {
                    parentNode = node as Pelretec.Design.Pipe.Branch;
                    // All edits go to the clone, so the live branch changes only through
                    // DeepModifyNodeBy below.
                    branch = parentNode.DeepClone() as Pelretec.Design.Pipe.Branch;
                    nodeObject = branch;
                }
                else
                {
                    parentNode = node.Owner as Pelretec.Design.Pipe.Branch;
                    branch = parentNode.DeepClone() as Pelretec.Design.Pipe.Branch;
                    // The clone's children are matched by position: the node's index in the live
                    // branch selects the component at the same index in the clone.
                    nodeObject = branch.SubObjects[parentNode.SubObjects.IndexOf(node)];
                }
                
                // InvokeSlope can stop early when the user cancels a prompt; the clone is still
                // written back in whatever state it has reached.
                InvokeSlope(nodeObject,branch);

                // A false result only shows a failure message; the two calls after it still run.
                if (!CommonTransaction.CommonTransInterface.DeepModifyNodeBy(parentNode, branch, true))
                {
                    MessageBox.Show("放坡操作失败！");
                }
                CommonTransaction.CommonTransInterface.RemoveCE(branch);
                CommonTransaction.CommonTransInterface.UpdateCE(parentNode);
            }
            catch (Exception ex)
            {
                // Any exception from the walk or the write-back is reported through ErrorManager
                // with eAssert and not rethrown.
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }
        /// <summary>
        /// Chooses where the walk begins. For a Branch, the head is sloped first if its leave axis
        /// is not vertical and the user confirms prompt 0, and the walk starts at the first bend
        /// after the head. For a bend, the walk starts at the node itself. For any other component,
        /// it starts at the next bend.
        /// </summary>
        private void InvokeSlope(FrameWork.NodeObject node,
            Pelretec.Design.Pipe.Branch branch)
        {
            
            if (node is Pelretec.Design.Pipe.Branch)
            {
                if (IsCanSlope(branch.GetBranchHead()))
                {
                    if(!QueryIsContinue(0)) return;
                    // Order matters. The head port is re-aimed first, then the straight run after
                    // it is moved onto the new head axis, and only then is the next bend placed.
                    // AdjustNextCurveElement reads the leave axis of the component just before the
                    // bend, so that component must already be moved.
                    AjustBranchHeadEnd(branch.GetBranchHead());
                    AdjustUnCurveElement(branch.GetBranchHead());
                    AdjustNextCurveElement(branch.GetBranchHead());
                }
                node=GetNextCurveElement(branch.GetBranchHead());
            }
            else if (node.Type == "ELBO" || node.Type == "BEND")
            {
            }
            else
            {
                node=GetNextCurveElement(node);
            }
            // Slope returns true only when the walk reached a point with no further bend, so the
            // tail is offered for repositioning (prompt 2) only after a complete walk.
            if ((node != null) && Slope(node)==true)
            {
                if(!QueryIsContinue(2)) return;
                AdjustBranchTailEnd(branch.GetBranchTail());
            }
        }
        /// <summary>
        /// Recursive step over the bends. Each call adjusts one bend, the straight components after
        /// it and the next bend, then recurses on that next bend. It returns false when the user
        /// cancels prompt 1 or no slopable bend is found, and true once no bend follows. The
        /// recursion depth equals the number of bends visited.
        /// </summary>
        private bool Slope(FrameWork.NodeObject node)
        {
            // A bend whose leave axis is vertical is skipped once in favour of the next bend; that
            // next bend is used without being tested again.
            if (!IsCanSlope(node as Pelretec.Design.Pipe.ITubeComponent))
            {
                node = GetNextCurveElement(node);
                if (node == null) return false;
            }
            if(!QueryIsContinue(1)) return false;
            AdjustCurrentCurveElement(node);
            AdjustUnCurveElement(node);
            AdjustNextCurveElement(node);
            // After each bend, RemoveCE gets the node the accessor returns for this id, and
            // UpdateCE gets the working node.
            CommonTransaction.CommonTransInterface.RemoveCE(node.Accessor.Get(node.Id));
            CommonTransaction.CommonTransInterface.UpdateCE(node);
            FrameWork.NodeObject nodeNext = GetNextCurveElement(node);
            if (nodeNext == null) return true;
            return Slope(nodeNext);
        }
        /// <summary>
        /// Re-aims the branch head port. Location, bore, connection type and description are copied
        /// from the current head port; only the direction changes, to the sloped version of the
        /// head component's leave direction.
        /// </summary>
        private void AjustBranchHeadEnd(Pelretec.Design.Pipe.ITubeComponent end)
        {
            Graphics.GeometricProcessor.GeAxis3d axisLeave = end.GetLeavePoint().Axis;
            Graphics.GeometricProcessor.GeDirection3d vtArrive = axisLeave.Direction;
            Graphics.GeometricProcessor.GeDirection3d vtNew = GetNewDirection(vtArrive);
            Pelretec.Design.Pipe.Branch branch = (end as Design.Pipe.BranchEndComponent).Owner as Pelretec.Design.Pipe.Branch;
            Graphics.GeometricModel.GmPPoint head = branch.GetBranchHeadPort();
            Graphics.GeometricModel.GmPPoint pt = new Graphics.GeometricModel.GmPPoint();
            Graphics.GeometricProcessor.GeAxis3d axis = new Graphics.GeometricProcessor.GeAxis3d();
            axis.Location = head.Axis.Location;
            axis.Direction = vtNew;
            pt.Axis = axis;
            pt.Bore = head.Bore;
            pt.ConnectionType = head.ConnectionType;
            pt.Description = head.Description;
            branch.SetBranchHeadPort(pt);
        }
        /// <summary>
        /// Moves the tail port onto the leave line of the component before the tail. A plane
        /// through the current tail location, normal to the horizontal part of that leave
        /// direction, is intersected with the leave line. The hit point becomes the new location;
        /// when IntersectWith returns null, the old location is kept.
        /// </summary>
        private void AdjustBranchTailEnd(Pelretec.Design.Pipe.ITubeComponent end)
        {
            Design.Pipe.Branch branch = (end as Design.Pipe.BranchEndComponent).Owner as Pelretec.Design.Pipe.Branch;
            Graphics.GeometricModel.GmPPoint tail = branch.GetBranchTailPort();
            Design.Pipe.ITubeComponent prev = branch.Prev(end);
            Graphics.GeometricProcessor.GeAxis3d axisPrev = prev.GetLeavePoint().Axis;
            Graphics.GeometricProcessor.GeDirection3d vtPrev = (Graphics.GeometricProcessor.GeDirection3d)Design.DesignOrientation.DesCalculator.DirectionProject(
                axisPrev.Direction, Graphics.GeometricProcessor.GeVector3d.ZAxis);
            Graphics.GeometricProcessor.GeAxis3d axis = tail.Axis;
            Graphics.GeometricProcessor.GePlane geplane = new Graphics.GeometricProcessor.GePlane(axis.Location, vtPrev);
            Graphics.GeometricProcessor.GeLine3d geline = new Graphics.GeometricProcessor.GeLine3d(axisPrev);
            Graphics.GeometricProcessor.GePoint3d[] geins = geplane.IntersectWith(geline);
            Graphics.GeometricProcessor.GePoint3d ptNew;
            if (geins != null)
            {
                ptNew = geins[0];
            }
            else
            {
                ptNew = branch.GetBranchTailPort().Axis.Location;
            }
            Graphics.GeometricModel.GmPPoint ptTail = new Graphics.GeometricModel.GmPPoint();
            Graphics.GeometricProcessor.GeAxis3d axisNew = new Graphics.GeometricProcessor.GeAxis3d();
            axisNew.Location = ptNew;
            // The tail faces back along the incoming run, opposite to the previous component's
            // leave direction.
            axisNew.Direction = -axisPrev.Direction;
          
            ptTail.Axis = axisNew;
            ptTail.Bore = tail.Bore;       
            ptTail.ConnectionType = tail.ConnectionType;
            ptTail.Description = tail.Description;
            branch.SetBranchTailPort(ptTail);

        }
        /// <summary>
        /// Re-angles a bend so its leave side follows the sloped direction. The new Angle is π
        /// minus the angle between the arrive and new leave directions: directions 120° apart give
        /// 60°, and opposite directions give 0°. The bend is then turned about its arrive axis by
        /// the signed angle between the old and new leave directions, both projected against the
        /// arrive direction. Nodes that are not a PipeComponent are left unchanged.
        /// </summary>
        private void AdjustCurrentCurveElement(FrameWork.NodeObject curElement)
        {
            Graphics.GeometricProcessor.GeDirection3d vtArrive = (curElement as Design.Pipe.ITubeComponent).GetArrivePoint().Axis.Direction;
            Graphics.GeometricProcessor.GeDirection3d vtLeave = (curElement as Design.Pipe.ITubeComponent).GetLeavePoint().Axis.Direction;
            Graphics.GeometricProcessor.GeDirection3d vtLeaveNew = GetNewDirection(vtLeave);
            double dAngle = Math.PI - vtArrive.AngleTo(vtLeaveNew);
            Design.Pipe.PipeComponent pipeComponent = curElement as Design.Pipe.PipeComponent;
            if (pipeComponent == null) return;
            pipeComponent.Angle = dAngle / Math.PI * 180.0;
            Graphics.GeometricProcessor.GeVector3d vt = Design.DesignOrientation.DesCalculator.DirectionProject(vtLeave, vtArrive);
            Graphics.GeometricProcessor.GeVector3d vt2 = Design.DesignOrientation.DesCalculator.DirectionProject(vtLeaveNew, vtArrive);
            Graphics.GeometricProcessor.GeAxis3d axis = (curElement as Design.Pipe.ITubeComponent).GetArrivePoint().Axis;
            double dtheta = vt.AngleWithRefTo(vt2, vtArrive);
            Graphics.GeometricProcessor.GeTransformation3d trans = Graphics.GeometricProcessor.GeTransformation3d.Rotation(axis, dtheta);
            pipeComponent.TransformBy(trans);
        }
        /// <summary>
        /// Walks from curElement through the following straight components up to, but not
        /// including, the next ELBO or BEND, moving each onto the leave axis of the one before it.
        /// Each move reads the already updated axis of the previous component, so the chain follows
        /// the new slope in order. It returns at once on reaching the branch end.
        /// </summary>
        private void AdjustUnCurveElement(FrameWork.NodeObject curElement)
        {
            Design.Pipe.Branch branch = curElement.Owner as Pelretec.Design.Pipe.Branch;
            Design.Pipe.ITubeComponent lastElement = curElement as Design.Pipe.ITubeComponent;
            Design.Pipe.ITubeComponent nextElement = branch.Next(curElement as Design.Pipe.ITubeComponent);
            if (nextElement is Design.Pipe.BranchEndComponent) return;
            while (nextElement.Type != "ELBO"
                && nextElement.Type != "BEND")
            {
                Graphics.GeometricProcessor.GeAxis3d axis = lastElement.GetLeavePoint().Axis;
                AdjustElement(nextElement, axis);
                lastElement = nextElement;
                nextElement = branch.Next(nextElement);
                if (nextElement is Design.Pipe.BranchEndComponent) return;
            }
        }
        /// <summary>
        /// Moves one component onto the given axis using the transform from GetNewInfor, then sets
        /// its position through KeepPortOnAxis.KeepArrive from the new base point. Components that
        /// are not a PipeComponent are not moved.
        /// </summary>
        private void AdjustElement(Design.Pipe.ITubeComponent element, Graphics.GeometricProcessor.GeAxis3d axis)
        {
            Graphics.GeometricProcessor.GeTransformation3d trans;
            Graphics.GeometricProcessor.GePoint3d ptNewBase;
            GetNewInfor(element, axis, out trans,out ptNewBase);
            Pelretec.Design.Pipe.PipeComponent pipeComponent = element as Design.Pipe.PipeComponent;
            if (pipeComponent != null)
            {
                pipeComponent.TransformBy(trans);
                pipeComponent.SetPos(KeepPortOnAxis.KeepArrive(pipeComponent,
                    ptNewBase));
            }
        }
        /// <summary>
        /// Moves the bend after the current straight run onto the leave axis of the component just
        /// before it. Its Angle comes from the new incoming direction and the bend's leave
        /// direction, read before the transform, using the same π-minus rule as
        /// AdjustCurrentCurveElement. For example, 90° between them gives 90°.
        /// </summary>
        private void AdjustNextCurveElement(FrameWork.NodeObject curElement)
        {
            FrameWork.NodeObject nextCurElement = GetNextCurveElement(curElement);
            if (nextCurElement == null) return;
            Design.Pipe.ITubeComponent element = (curElement.Owner as Design.Pipe.Branch).Prev(nextCurElement as Design.Pipe.ITubeComponent);
            Graphics.GeometricProcessor.GeAxis3d axis = element.GetLeavePoint().Axis;
            Graphics.GeometricProcessor.GeTransformation3d trans;
            Graphics.GeometricProcessor.GePoint3d ptNewBase;
            GetNewInfor(nextCurElement as Design.Pipe.ITubeComponent, axis, out trans, out ptNewBase);
            Graphics.GeometricProcessor.GeDirection3d vtLeave = -axis.Direction;
            // vtArrive holds the bend's current leave direction, not its arrive direction.
            Graphics.GeometricProcessor.GeDirection3d vtArrive = (nextCurElement as Design.Pipe.ITubeComponent).GetLeavePoint().Axis.Direction;
            double dAngle = Math.PI - vtLeave.AngleTo(vtArrive);
            Design.Pipe.PipeComponent pipeComponent = nextCurElement as Design.Pipe.PipeComponent;
            if (pipeComponent != null)
            {
                pipeComponent.Angle = dAngle / Math.PI * 180.0;
                pipeComponent.TransformBy(trans);
                // The base point is set directly here, not through KeepPortOnAxis as in
                // AdjustElement.
                pipeComponent.SetPos(ptNewBase); 
            }
        }
        /// <summary>
        /// Shows the prompt with this index in an OK/Cancel box and returns true only for OK.
        /// Callers pass 0 for the head step, 1 for each bend and 2 for the tail; the array holds
        /// exactly three prompts.
        /// </summary>
        private bool QueryIsContinue(int index)
        {
            string[] promptInfo = new string[] { "坡管：是否对分支头进行放坡？\n点确定继续,点取消停止", "坡管：点确定继续,点取消停止", "坡管：是否对分支尾重新定位？\n点确定继续,点取消停止" };
            if (MessageBox.Show(promptInfo[index], "确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Computes how to carry a component onto an axis. The new base is where the axis line
        /// meets a plane through the component's position, normal to the horizontal part of the
        /// axis direction; with no intersection the base stays where it is. trans combines a
        /// translation to that base with a rotation through the new base, about the cross product
        /// of the arrive direction and the reversed axis direction.
        /// </summary>
        private void GetNewInfor(Design.Pipe.ITubeComponent element, Pelretec.Graphics.GeometricProcessor.GeAxis3d axis,
            out Graphics.GeometricProcessor.GeTransformation3d trans, out Graphics.GeometricProcessor.GePoint3d ptNewBase)
        {
            Graphics.GeometricProcessor.GeDirection3d vtArrive = element.GetArrivePoint().Axis.Direction;
            Graphics.GeometricProcessor.GeDirection3d vt = (Graphics.GeometricProcessor.GeDirection3d)Design.DesignOrientation.DesCalculator.DirectionProject(
                axis.Direction, Graphics.GeometricProcessor.GeVector3d.ZAxis);
            Graphics.GeometricProcessor.GePoint3d ptBase = element.GetPos();
            Graphics.GeometricProcessor.GePlane geplane = new Graphics.GeometricProcessor.GePlane(ptBase, vt);
            Graphics.GeometricProcessor.GeLine3d geline = new Graphics.GeometricProcessor.GeLine3d(axis);
            Graphics.GeometricProcessor.GePoint3d[] geins=geplane.IntersectWith(geline);
            if (geins != null)
            {
                ptNewBase = geins[0];
            }
            else
            {
                ptNewBase = ptBase;
            }
            trans = Graphics.GeometricProcessor.GeTransformation3d.Translation(ptNewBase - ptBase);
            Graphics.GeometricProcessor.GeDirection3d dirAxis = vtArrive.Crossed(-axis.Direction);
            double dAngle = vtArrive.AngleWithRefTo(-axis.Direction, dirAxis);
            // A negative signed angle is wrapped into 0..2π. For example, −0.3 rad becomes 2π −
            // 0.3 ≈ 5.98 rad, which is the same turn.
            if (dAngle < 0) dAngle = 2 * Math.PI + dAngle;
            trans = trans * Graphics.GeometricProcessor.GeTransformation3d.Rotation(new Graphics.GeometricProcessor.GeAxis3d(ptNewBase, dirAxis),
                               dAngle);
        }
        /// <summary>
        /// Returns the next ELBO or BEND after curElement in the branch, or null if a
        /// BranchEndComponent comes first.
        /// </summary>
        private FrameWork.NodeObject GetNextCurveElement(FrameWork.NodeObject curElement)
        {
            Design.Pipe.Branch branch = curElement.Owner as Design.Pipe.Branch;
            Design.Pipe.ITubeComponent nextElement = branch.Next(curElement as Design.Pipe.ITubeComponent);
            if (nextElement is Design.Pipe.BranchEndComponent) return null;
            while (nextElement.Type != "ELBO"
                && nextElement.Type != "BEND")
            {
                nextElement = branch.Next(nextElement);
                if (nextElement is Design.Pipe.BranchEndComponent) return null;
            }
            return nextElement as FrameWork.NodeObject;
        }
        /// <summary>
        /// Builds the sloped version of a direction. vt1 is its horizontal part, and vt2 is a
        /// horizontal rotation axis perpendicular to vt1. When the direction is already horizontal
        /// within 0.001 rad, vt2 is a quarter turn about −Z; otherwise it is a cross product, in an
        /// order set by whether the direction points above or below horizontal. vt1 is then turned
        /// about vt2, so the result keeps the horizontal heading and has the configured slope,
        /// whatever slope the input had.
        /// </summary>
        private Graphics.GeometricProcessor.GeDirection3d GetNewDirection(Graphics.GeometricProcessor.GeDirection3d vtLeave)
        {
            Graphics.GeometricProcessor.GeDirection3d vt1 = (Graphics.GeometricProcessor.GeDirection3d)Design.DesignOrientation.DesCalculator.DirectionProject(vtLeave,
                Graphics.GeometricProcessor.GeVector3d.ZAxis);
            Graphics.GeometricProcessor.GeDirection3d vt2 = Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;
            if (vtLeave.AngleTo(vt1) < 0.001)
            {
                Pelretec.Graphics.GeometricProcessor.GeAxis3d dirAxis = new Graphics.GeometricProcessor.GeAxis3d(Graphics.GeometricProcessor.GePoint3d.Origin, -Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ);
                vt2 = vtLeave.Rotated(dirAxis, Math.PI / 2);
            }
            else if (vtLeave.AngleTo(Graphics.GeometricProcessor.GeDirection3d.DZ) < Math.PI / 2)
            {
                vt2 = vt1.Crossed(vtLeave);
            }
            else
            {
                vt2 = vtLeave.Crossed(vt1);
            }
            Pelretec.Graphics.GeometricProcessor.GeAxis3d axis = new Graphics.GeometricProcessor.GeAxis3d(Graphics.GeometricProcessor.GePoint3d.Origin, vt2);
            Graphics.GeometricProcessor.GeDirection3d vtNew = Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;
            if (m_isUp)
            {
                vtNew = vt1.Rotated(axis, m_dAngle);
            }
            else
            {
                vtNew = vt1.Rotated(axis, 2 * Math.PI - m_dAngle);
            }

            return vtNew;
        }
        /// <summary>
        /// A leave direction parallel to Z within 0.001 has no horizontal heading to slope from, so
        /// such a component is reported as not slopable.
        /// </summary>
        private bool IsCanSlope(Pelretec.Design.Pipe.ITubeComponent curElement)
        {
            Graphics.GeometricProcessor.GeDirection3d vt = curElement.GetLeavePoint().Axis.Direction;
            if (vt.IsParallelTo(Graphics.GeometricProcessor.GeDirection3d.DZ, 0.001))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same flow as the one-argument AutoSlope, but without the per-step prompts. When
        /// secondNode is a PipeComponent, the walk also stops past its position.
        /// </summary>
        public void AutoSlope(FrameWork.NodeObject node, FrameWork.NodeObject secondNode)
        {
            if (node == null) return;
            if (!(node is Pelretec.Design.Pipe.Branch) && !(node is Pelretec.Design.Pipe.PipeComponent)) return;
            try
            {
                Pelretec.Design.Pipe.Branch parentNode = null;
                Pelretec.Design.Pipe.Branch branch = null;
                FrameWork.NodeObject nodeObject = null;
                if (node is Pelretec.Design.Pipe.Branch)
                {
                    parentNode = node as Pelretec.Design.Pipe.Branch;
                    branch = parentNode.DeepClone() as Pelretec.Design.Pipe.Branch;
                    nodeObject = branch;
                }
                else
                {
                    parentNode = node.Owner as Pelretec.Design.Pipe.Branch;
                    branch = parentNode.DeepClone() as Pelretec.Design.Pipe.Branch;
                    nodeObject = branch.SubObjects[parentNode.SubObjects.IndexOf(node)];
                }
                if (secondNode is Pelretec.Design.Pipe.PipeComponent)
                {
                    // The index is taken in the live branch; the clone has the same order, so it
                    // bounds positions in the clone as well.
                    stop = parentNode.SubObjects.IndexOf(secondNode);
                }

                InvokeSlopeFast(nodeObject, branch);

                if (!CommonTransaction.CommonTransInterface.DeepModifyNodeBy(parentNode, branch, true))
                {
                    MessageBox.Show("放坡操作失败！");
                }
                CommonTransaction.CommonTransInterface.RemoveCE(branch);
                CommonTransaction.CommonTransInterface.UpdateCE(parentNode);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }
        /// <summary>
        /// 构件坡度变一致
        /// </summary>
        private void InvokeSlopeFast(FrameWork.NodeObject node, Design.Pipe.Branch branch)
        {
            // Like InvokeSlope, but only the tail prompt remains.
            FrameWork.NodeObject curElement = null;
            if (node is Pelretec.Design.Pipe.Branch)
            {
                if (IsCanSlope(branch.GetBranchHead()))
                {
                    AjustBranchHeadEnd(branch.GetBranchHead());
                    AdjustUnCurveElement(branch.GetBranchHead());
                    FastAdjustNextCurveElement(branch.GetBranchHead());
                }
                curElement = FastGetNextCurveElement(branch.GetBranchHead());
            }
            else if (node.Type == "ELBO" || node.Type == "BEND")
            {
                curElement = node;
            }
            else
            {
                curElement = FastGetNextCurveElement(node);
            }
            // The tail is moved only while stop is still 10000, so a walk limited by a second
            // component leaves the tail port in place.
            if ((curElement != null) && SlopeFast(curElement) == true && stop == 10000)
            {
                if (!QueryIsContinue(2)) return;
                AdjustBranchTailEnd(branch.GetBranchTail());
            }
        }
        /// <summary>
        /// Prompt-free copy of Slope whose walk ends once the next bend's index exceeds stop or no
        /// bend follows. Example: with stop 6 and the next bend at index 9, FastGetNextCurveElement
        /// returns null and the recursion ends with true.
        /// </summary>
        private bool SlopeFast(FrameWork.NodeObject node)
        {
            if (!IsCanSlope(node as Pelretec.Design.Pipe.ITubeComponent))
            {
                node = FastGetNextCurveElement(node);
                if (node == null) return false;
            }

            AdjustCurrentCurveElement(node);
            AdjustUnCurveElement(node);
            FastAdjustNextCurveElement(node);
            CommonTransaction.CommonTransInterface.RemoveCE(node.Accessor.Get(node.Id));
            CommonTransaction.CommonTransInterface.UpdateCE(node);
            FrameWork.NodeObject nodeNext = FastGetNextCurveElement(node);
            Design.Pipe.Branch branch = node.Owner as Design.Pipe.Branch;
            int count = branch.SubObjects.IndexOf(nodeNext);
            if (count > stop) return true;
            if (nodeNext == null) return true;
            return SlopeFast(nodeNext);
        }
        /// <summary>
        /// Same as AdjustNextCurveElement, except that a bend beyond stop is not found and so stays
        /// where it is.
        /// </summary>
        private void FastAdjustNextCurveElement(FrameWork.NodeObject curElement)
        {
            FrameWork.NodeObject nextCurElement = FastGetNextCurveElement(curElement);

            if (nextCurElement == null) return;

            Design.Pipe.ITubeComponent element = (curElement.Owner as Design.Pipe.Branch).Prev(nextCurElement as Design.Pipe.ITubeComponent);
            Graphics.GeometricProcessor.GeAxis3d axis = element.GetLeavePoint().Axis;
            Graphics.GeometricProcessor.GeTransformation3d trans;
            Graphics.GeometricProcessor.GePoint3d ptNewBase;
            GetNewInfor(nextCurElement as Design.Pipe.ITubeComponent, axis, out trans, out ptNewBase);
            Graphics.GeometricProcessor.GeDirection3d vtLeave = -axis.Direction;
            Graphics.GeometricProcessor.GeDirection3d vtArrive = (nextCurElement as Design.Pipe.ITubeComponent).GetLeavePoint().Axis.Direction;
            double dAngle = Math.PI - vtLeave.AngleTo(vtArrive);
            Design.Pipe.PipeComponent pipeComponent = nextCurElement as Design.Pipe.PipeComponent;
            if (pipeComponent != null)
            {
                pipeComponent.Angle = dAngle / Math.PI * 180.0;
                pipeComponent.TransformBy(trans);
                pipeComponent.SetPos(ptNewBase);
            }
        }
        /// <summary>
        /// Like GetNextCurveElement, but each component passed is checked against stop first. For
        /// example, with stop 5 and the next bend at index 7, null is returned as soon as index 6
        /// is visited, so nothing past the limit is touched.
        /// </summary>
        private FrameWork.NodeObject FastGetNextCurveElement(FrameWork.NodeObject curElement)
        {
            Design.Pipe.Branch branch = curElement.Owner as Design.Pipe.Branch;
            Design.Pipe.ITubeComponent nextElement = branch.Next(curElement as Design.Pipe.ITubeComponent);
            FrameWork.NodeObject prevNode = nextElement as FrameWork.NodeObject;
            int count = branch.SubObjects.IndexOf(prevNode);
            if (count > stop) return null;
            if (nextElement is Design.Pipe.BranchEndComponent) return null;
            while (nextElement.Type != "ELBO"
                && nextElement.Type != "BEND")
            {
                nextElement = branch.Next(nextElement);
                prevNode = nextElement as FrameWork.NodeObject;
                count = branch.SubObjects.IndexOf(prevNode);
                if (count > stop) return null;
                if (nextElement is Design.Pipe.BranchEndComponent) return null;
            }
            return nextElement as FrameWork.NodeObject;
        }
    }
}
