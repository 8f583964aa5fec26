/*
 * Creates a group of new pipe components (flange sets or flanged valves, typed by GroupTypes
 * lists) at a branch head or tail, or next to the active component. Every command resolves the
 * branch, fills m_comInfoList through CreateComponent at the matching bore, orients flanges with
 * AjustFlange, then chains the parts onto the reference with AjustConnect. Optional steps shift
 * the group or rotate its valve, and Execute creates everything in one MultiCreateOperate. The
 * distance and fitting commands take their direction from PipeGlobalVar.Instance.Order; the head
 * and tail commands fix it.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using Pelretec.Msg;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.Primitives;
using Pelretec.CommonTransaction;
using Pelretec.CommandUI;
using Pelretec.Catalogue;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Graphics.EditorInput;
using Pelretec.Design.DesignOrientation;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.PipeTransaction
{
    internal class AssembliesTrans
    {
        /// <summary>
        /// Pairs a new component with the branch that will own it when Execute creates it.
        /// </summary>
        private class ComponentInfo
        {
            private NodeObject m_curCom;
            public NodeObject CurCom
            {
                get { return m_curCom; }
                set { m_curCom = value; }
            }

            private NodeObject m_parent;
            public NodeObject Parent
            {
                get { return m_parent; }
                set { m_parent = value; }
            }
        }

        /// <summary>
        /// New components in creation order, one per type passed to CreateComponent. Nothing in
        /// this class clears it, so later calls on the same instance also see earlier components.
        /// </summary>
        private List<ComponentInfo> m_comInfoList = new List<ComponentInfo>();

        public AssembliesTrans()
        { }

        public void NewGasketFlangeToHead()
        {
            NodeObject node = GetCurActiveObject();
            // A component stands for its owning branch. Other node kinds get a message, and
            // nothing is created.
            if (node is Branch || node is PipeComponent)
            {
                Branch branch = null;
                if (node is Branch)
                {
                    branch = node as Branch;
                }
                else
                {
                    branch = node.Owner as Branch;
                }

                // Head insertion uses true for the direction and the head port bore. Unlike the
                // tail variant, it does not call AjustFlange.
                if (!CreateComponent(branch, true, branch.GetBranchHeadPort().Bore, GroupTypes.FlangeToEndTypes))
                {
                    return;
                }

                if (!AjustConnect(branch, true))
                {
                    return;
                }

                Execute(branch, true);
            }
            else
            {
                MessageBox.Show("不能在该节点下创建！");
            }
        }

        public void NewFlangeGasketToTail()
        {
            NodeObject node = GetCurActiveObject();
            if (node is Branch || node is PipeComponent)
            {
                Branch branch = null;
                if (node is Branch)
                {
                    branch = node as Branch;
                }
                else
                {
                    branch = node.Owner as Branch;
                }

                if (!CreateComponent(branch, false, branch.GetBranchTailPort().Bore, GroupTypes.FlangeToEndTypes))
                {
                    return;
                }
                // Flange orientation has to be settled before AjustConnect, because flipping swaps
                // the arrive and leave ports that the connection uses.
                AjustFlange(false);

                if (!AjustConnect(branch, false))
                {
                    return;
                }

                Execute(branch, false);
            }
            else
            {
                MessageBox.Show("不能在该节点下创建！");
            }
        }

        public void NewFlangeSetADistance(double distance, MoveType moveType)
        {
            NodeObject node = GetCurActiveObject();
            if (node is Branch || node is PipeComponent)
            {
                double bore = 0.0;
                Branch branch = null;
                // Order picks the side. True takes the head port or the component's leave point;
                // false takes the tail port or the arrive point. The same flag then drives
                // creation, flipping, connection, shifting and insertion.
                bool bWard = PipeGlobalVar.Instance.Order;
                if (node is Branch)
                {
                    branch = node as Branch;
                    bore = bWard ? branch.GetBranchHeadPort().Bore : branch.GetBranchTailPort().Bore;
                }
                else
                {
                    branch = node.Owner as Branch;
                    PipeComponent pipeRef = node as PipeComponent;
                    bore = bWard ? pipeRef.GetLeavePoint().Bore : pipeRef.GetArrivePoint().Bore;
                }

                // Here the reference is the active node itself, so the group attaches beside a
                // selected component rather than at a branch end.
                if (!CreateComponent(node, bWard, bore, GroupTypes.FlangeTypes))
                {
                    return;
                }
                AjustFlange(bWard);

                if (!AjustConnect(node, bWard))
                {
                    return;
                }

                // The shift runs after connection, so it moves parts already placed against the
                // reference.
                AjustDistance(node, distance, bWard, moveType);
                Execute(node, bWard);
            }
            else
            {
                MessageBox.Show("不能在该节点下创建！");
            }
        }

        /// <summary>
        /// Follows the same path as NewFlangeSetADistance with ValveTypes, and after the shift also
        /// rotates the first valve toward vtDirection.
        /// </summary>
        public void NewFlangedValveSetADistance(GeDirection3d vtDirection, double distance, MoveType moveType)
        {
            NodeObject node = GetCurActiveObject();
            if (node is Branch || node is PipeComponent)
            {
                double bore = 0.0;
                Branch branch = null;
                bool bWard = PipeGlobalVar.Instance.Order;
                if (node is Branch)
                {
                    branch = node as Branch;
                    bore = bWard ? branch.GetBranchHeadPort().Bore : branch.GetBranchTailPort().Bore;
                }
                else
                {
                    branch = node.Owner as Branch;
                    PipeComponent pipeRef = node as PipeComponent;
                    bore = bWard ? pipeRef.GetLeavePoint().Bore : pipeRef.GetArrivePoint().Bore;
                }

                if (!CreateComponent(node, bWard, bore, GroupTypes.ValveTypes))
                {
                    return;
                }
                AjustFlange(bWard);

                if (!AjustConnect(node, bWard))
                {
                    return;
                }

                AjustDistance(node, distance, bWard, moveType);

                AjustValveDirection(vtDirection, bWard);
                Execute(node, bWard);
            }
            else
            {
                MessageBox.Show("不能在该节点下创建！");
            }
        }

        /// <summary>
        /// Like the distance variant but without AjustDistance, so the group stays where
        /// AjustConnect placed it against the reference.
        /// </summary>
        public void NewFlangedValveSetToFitting(GeDirection3d vtDirection)
        {
            NodeObject node = GetCurActiveObject();
            if (node is Branch || node is PipeComponent)
            {
                double bore = 0.0;
                Branch branch = null;

                bool bWard = PipeGlobalVar.Instance.Order;
                if (node is Branch)
                {
                    branch = node as Branch;
                    bore = bWard ? branch.GetBranchHeadPort().Bore : branch.GetBranchTailPort().Bore;
                }
                else
                {
                    branch = node.Owner as Branch;
                    PipeComponent pipeRef = node as PipeComponent;
                    bore = bWard ? pipeRef.GetLeavePoint().Bore : pipeRef.GetArrivePoint().Bore;
                }

                if (!CreateComponent(node, bWard, bore, GroupTypes.ValveTypes))
                {
                    return;
                }
                AjustFlange(bWard);

                if (!AjustConnect(node, bWard))
                {
                    return;
                }

                AjustValveDirection(vtDirection, bWard);
                Execute(node, bWard);
            }
            else
            {
                MessageBox.Show("不能在该节点下创建！");
            }
        }

        public void NewFlangedValveToHead(GeDirection3d vtDirection)
        {
            NodeObject node = GetCurActiveObject();
            if (node is Branch || node is PipeComponent)
            {
                Branch branch = null;
                if (node is Branch)
                {
                    branch = node as Branch;
                }
                else
                {
                    branch = node.Owner as Branch;
                }

                // Uses ValveToEndTypes at the head port bore and always works forward.
                if (!CreateComponent(branch, true, branch.GetBranchHeadPort().Bore, GroupTypes.ValveToEndTypes))
                {
                    return;
                }

                if (!AjustConnect(branch, true))
                {
                    return;
                }

                AjustValveDirection(vtDirection, true);
                Execute(branch, true);
            }
            else
            {
                MessageBox.Show("不能在该节点下创建！");
            }
        }

        public void NewFlangedValueToTail(GeDirection3d vtDirection)
        {
            NodeObject node = GetCurActiveObject();
            if (node is Branch || node is PipeComponent)
            {
                Branch branch = null;
                if (node is Branch)
                {
                    branch = node as Branch;
                }
                else
                {
                    branch = node.Owner as Branch;
                }

                if (!CreateComponent(branch, false, branch.GetBranchTailPort().Bore, GroupTypes.ValveToEndTypes))
                {
                    return;
                }
                AjustFlange(false);

                if (!AjustConnect(branch, false))
                {
                    return;
                }

                AjustValveDirection(vtDirection, false);
                Execute(branch, false);
            }
            else
            {
                MessageBox.Show("不能在该节点下创建！");
            }
        }

        /// <summary>
        /// Moves the whole group so that one chosen component lands a given distance along the
        /// reference port's direction.
        /// </summary>
        private void AjustDistance(NodeObject refNode, double distance, bool bWard, MoveType eType)
        {
            GeAxis3d axisRef;
            GePoint3d ptPos = GePoint3d.Origin;
            if (refNode is Branch)
            {
                Branch branch = refNode as Branch;
                axisRef = bWard ? branch.GetBranchHeadPort().Axis : branch.GetBranchTailPort().Axis;
                ptPos = axisRef.Location;
            }
            else
            {
                PipeComponent pipeRef = refNode as PipeComponent;
                axisRef = bWard ? pipeRef.GetLeavePoint().Axis : pipeRef.GetArrivePoint().Axis;

                // For eGroupCenter on a component, the distance is measured from the component's
                // position; every other case measures from the port location.
                if (eType == MoveType.eGroupCenter)
                {
                    ptPos = pipeRef.GetPos();
                }
                else
                {
                    ptPos = axisRef.Location;
                }
            }

            // The target point lies distance along the reference axis direction from ptPos.
            GePoint3d ptPosNew = DesCalculator.MoveDistance(ptPos, axisRef.Direction, distance);

            //New reference for other components
            GeVector3d vtDistance = GeVector3d.OrignAxis;
            PipeComponent comFirst = null;
            for (int i = 0; i < m_comInfoList.Count; i++)
            {
                if (eType == MoveType.eGroupCenter)
                {
                    // The middle component is the one at index Count / 2: index 1 for three parts,
                    // index 2 for four.
                    if (i != (m_comInfoList.Count / 2))
                    {
                        continue;
                    }
                    comFirst = m_comInfoList[i].CurCom as PipeComponent;

                    vtDistance = ptPosNew - comFirst.GetPos();
                    break;
                }
                else if (eType == MoveType.eGroupEnd && i == (m_comInfoList.Count - 1))
                {
                    comFirst = m_comInfoList[i].CurCom as PipeComponent;
                    // For eGroupEnd the last component is moved so that its arrive point (forward)
                    // or leave point (backward) lands on the target.
                    vtDistance = bWard ? ptPosNew - comFirst.GetArrivePoint().Axis.Location : ptPosNew - comFirst.GetLeavePoint().Axis.Location;
                    break;
                }
            }

            // The same vector moves every new component, so the relative placement set by
            // AjustConnect is kept.
            for (int i = 0; i < m_comInfoList.Count; i++)
            {
                // Ajust all components
                PipeComponent pipecom = m_comInfoList[i].CurCom as PipeComponent;
                pipecom.TransformBy(vtDistance);
            }
        }

        /// <summary>
        /// Rotates only the first VALV in the group about the reference port axis. Its direction
        /// comes from point 3, or DZ when there is no point 3, and is turned to match vtNew as seen
        /// around the pipe axis.
        /// </summary>
        private void AjustValveDirection(GeDirection3d vtNew, bool bWard)
        {
            NodeObject firstValve = null;
            for (int i = 0; i < m_comInfoList.Count; i++)
            {
                if (m_comInfoList[i].CurCom.Type == "VALV")
                {
                    firstValve = m_comInfoList[i].CurCom;
                    break;
                }
            }
            if (firstValve == null)
            {
                return;
            }

            PipeComponent valve = firstValve as PipeComponent;
            GeAxis3d axisRef = bWard ? valve.GetLeavePoint().Axis : valve.GetArrivePoint().Axis;
            GeDirection3d dirRef = axisRef.Direction;
            GeDirection3d dirValve = GeDirection3d.DZ;
            GmPPoint pt3 = valve.GetPoint(3);
            if (pt3 != null)
            {
                dirValve = valve.GetPoint(3).Axis.Direction;
            }

            // If either direction runs along the pipe axis, there is no angle about that axis to
            // match, so the valve stays as placed.
            if (dirValve.IsParallelTo(dirRef) || vtNew.IsParallelTo(dirRef))
            {
                return;
            }

            GeVector3d vtDestNew = DesCalculator.DirectionProject(dirValve, dirRef);
            GeVector3d vtOrderNew = DesCalculator.DirectionProject(vtNew, dirRef);

            // A projected request shorter than 1e-6 gives no usable direction, so no rotation is
            // made.
            if (vtOrderNew.Magnitude < 1e-6)
            {
                return;
            }

            // The signed angle is measured around dirRef, so the rotation about axisRef carries
            // the projected valve direction onto the projected request.
            double dAngleToRotate = vtDestNew.AngleWithRefTo(vtOrderNew, dirRef);
            GeTransformation3d transRef = GeTransformation3d.Rotation(axisRef, dAngleToRotate);
            valve.TransformBy(transRef);
        }

        /// <summary>
        /// Only the first two FLAN entries count. The first is flipped when SouldFlipFlange says so
        /// and the second when it says not to, so a pair ends up facing opposite ways. For example,
        /// with bWard true and both arrive types starting with F, the first flange stays and the
        /// second is flipped.
        /// </summary>
        private void AjustFlange(bool bWard)
        {
            int times = 0;
            for (int i = 0; i < m_comInfoList.Count; i++)
            {
                if (m_comInfoList[i].CurCom.Type == "FLAN")
                {
                    PipeComponent flan = m_comInfoList[i].CurCom as PipeComponent;
                    bool bShouldFlip = SouldFlipFlange(flan, bWard);
                    if (bShouldFlip && times == 0)
                    {
                        FlangeFlip(flan, bWard);
                    }
                    else if (!bShouldFlip && times == 1)
                    {
                        FlangeFlip(flan, bWard);
                    }

                    times++;
                }
            }
        }

        private bool SouldFlipFlange(PipeComponent flan, bool bWard)
        {
            string type = flan.GetArrivePoint().ConnectionType;
            // An arrive connection type starting with F or L counts as flanged. The flange needs
            // flipping when that result differs from bWard.
            bool bFlan = type != null && (type[0] == 'F' || type[0] == 'L');

            return bFlan == bWard ? false : true;
        }

        private void FlangeFlip(PipeComponent flan, bool bWard)
        {
            // The port at the attaching end is read before the swap, so its location and direction
            // can be applied again.
            GmPPoint pt = bWard ? flan.GetArrivePoint() : flan.GetLeavePoint();
            int iTemp = flan.Arrive;
            flan.Arrive = flan.Leave;
            flan.Leave = iTemp;

            int iDest = bWard ? flan.Arrive : flan.Leave;
            // After Arrive and Leave are swapped, the opposite port is placed at the saved point,
            // which turns the flange end for end in place.
            flan.SetCoorSystem(iDest, pt.Axis.Location, pt.Axis.Direction);
        }

        private void AjustPortConnect(NodeObject node, NodeObject refNode, bool bForwards)
        {
            ComponentConnTrans trans = new ComponentConnTrans(refNode, node as PipeComponent, bForwards, false);
            trans.Connect(true);
        }

        /// <summary>
        /// Walks the list backwards: the last component connects to refNode and each earlier one to
        /// the one after it, giving the chain refNode, last, ..., first. It returns true in every
        /// case.
        /// </summary>
        private bool AjustConnect(NodeObject refNode, bool bWard)
        {
            for (int i = m_comInfoList.Count - 1; i >= 0; i--)
            {
                if (i == m_comInfoList.Count - 1)
                {
                    AjustPortConnect(m_comInfoList[i].CurCom, refNode, bWard);
                }
                else
                {
                    AjustPortConnect(m_comInfoList[i].CurCom, m_comInfoList[i + 1].CurCom, bWard);
                }
            }

            return true;
        }

        private bool CheckConnectType(NodeObject refNode, bool bWard)
        {
            for (int i = m_comInfoList.Count - 1; i >= 0; i--)
            {
                if (i == m_comInfoList.Count - 1)
                {
                    if (!CheckConnect(m_comInfoList[i].CurCom, refNode, bWard))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!CheckConnect(m_comInfoList[i].CurCom, m_comInfoList[i + 1].CurCom, bWard))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private bool CheckConnect(NodeObject node, NodeObject refNode, bool bWard)
        {
            GmPPoint pt1 = null;
            GmPPoint pt2 = null;
            if (bWard)
            {
                if (refNode is Branch)
                {
                    pt1 = (refNode as Branch).GetBranchHeadPort();
                }
                else
                {
                    pt1 = (refNode as PipeComponent).GetLeavePoint();
                }
                pt2 = (node as PipeComponent).GetArrivePoint();
            }
            else
            {
                if (refNode is Branch)
                {
                    pt1 = (refNode as Branch).GetBranchTailPort();
                }
                else
                {
                    pt1 = (refNode as PipeComponent).GetArrivePoint();
                }
                pt2 = (node as PipeComponent).GetLeavePoint();
            }

            PersistAccessor acc = refNode.Accessor;
            if (acc == null)
            {
                return false;
            }
            if (!PortMatcher.IsConnTypeMatch(pt1, pt2, acc))
            {
                string strInfo = string.Format("选择的{0:s} 和 {1:s}的端面不匹配", refNode.Type, node.Type);
                MessageBox.Show(strInfo);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Selects one spec component per type at the given bore and returns false at the first
        /// type with no match. The owning branch is refNode itself or the owner of refNode.
        /// </summary>
        private bool CreateComponent(NodeObject refNode, bool bWard, double bore, IList<string> types)
        {
            Branch branch = null;
            if (refNode is Branch)
            {
                branch = refNode as Branch;
            }
            else
            {
                branch = refNode.Owner as Branch;
            }

            Spec spec = PipeGlobalVar.Instance.CurSpec as Spec;
            for (int i = 0; i < types.Count; i++)
            {
                SpcoSelectTrans spcoTrans = new SpcoSelectTrans(spec, types[i], bore);
                Spco spcoRef = spcoTrans.Select(false);

                if (spcoRef == null)
                {
                    return false;
                }

                PipeComponent comp = new PipeComponent();
                comp.Type = types[i];

                // The new part takes its spec reference from the selection, and its TSpec, ISpec
                // and accessor from the branch.
                comp.Spref = new ObjectId(spcoRef.Id);
                comp.TSpec = new ObjectId(branch.Tspec);
                comp.ISpec = new ObjectId(branch.Ispec);
                comp.Accessor = branch.Accessor;

                comp.Owner = branch;
                comp.Shop = spcoRef.GetShopFlag();
                comp.InitDesparam();

                //Set stubline
                GmPPoint pt = comp.GetLeavePoint();
                if (pt != null)
                {
                    // Lstube is set from a TUBE spec entry at the leave point's bore. With no
                    // match it is left as it is.
                    spcoTrans.ResetCondition(spec, "TUBE", pt.Bore);
                    spcoRef = spcoTrans.Select(true);
                    if (spcoRef != null)
                    {
                        comp.Lstube = new ObjectId(spcoRef.Id);
                    }
                }

                ComponentInfo info = new ComponentInfo();
                info.CurCom = comp;
                info.Parent = branch;
                m_comInfoList.Add(info);
            }

            return true;
        }

        private void Execute(NodeObject refNode, bool bWard)
        {
            Branch branch = null;
            int subIndex = 0;

            if (refNode is Branch)
            {
                branch = refNode as Branch;
            }
            else
            {
                branch = refNode.Owner as Branch;
                // For a component reference, the insertion index is that component's position in
                // its owning branch.
                subIndex = branch.GetSubObjectIndex(refNode);
            }

            MultiCreateOperate operates = new MultiCreateOperate();
            foreach (ComponentInfo comInfo in m_comInfoList)
            {
                // At a branch, forward insertion passes index 0 for every part, and backward
                // insertion calls Add with no index.
                if (refNode is Branch)
                {
                    if (bWard)
                    {
                        operates.Add(comInfo.CurCom, comInfo.Parent, 0);
                    }
                    else
                    {
                        operates.Add(comInfo.CurCom, comInfo.Parent);
                    }
                }
                else
                {
                    // Forward insertion passes subIndex + 1 for every part. Backward insertion
                    // passes subIndex and then counts up: with subIndex 4 and three parts, the
                    // indices are 4, 5 and 6.
                    if (bWard)
                    {
                        operates.Add(comInfo.CurCom, comInfo.Parent, (subIndex + 1));
                    }
                    else
                    {
                        operates.Add(comInfo.CurCom, comInfo.Parent, subIndex++);
                    }
                }
            }

            // All parts are created in one call. On failure a message is shown and the active node
            // is left unchanged.
            if (!CommonTransInterface.CreateMultiNode(operates))
            {
                MessageBox.Show("创建失败！");
                return;
            }

            // The first created component becomes the active node.
            CommonTransInterface.ActiveNode(m_comInfoList[0].CurCom);
        }

        private NodeObject GetCurActiveObject()
        {
            return Application.Instance().ActiveObject;
        }
    }
}
