/*
 * Connects the head or tail of one pipe branch either to an object picked in the editor or to one
 * of the branch's own parts. SelectHead and SelectTail each choose a handler from the ConnectType.
 * Types that need a pick go through SelectObject first, and the picked node is held in m_selNode,
 * which both methods share and each call overwrites. A handler clones the target, copies one of
 * the target's ports into this branch's head or tail port, and links the two through Href, Tref or
 * Cref ids. The clone is exposed as TargetHead or TargetTail, the picked original as
 * BackTargetHead or BackTargetTail, and this class never changes the original itself.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using System.Windows.Forms;

namespace Pelretec.PipeTransaction
{
    internal class BranchConnectTrans
    {
        /// <summary>
        /// The branch being edited; every handler writes its head or tail port and reference fields
        /// here.
        /// </summary>
        private Branch m_branch;
        private NodeObject m_selNode;
        /// <summary>
        /// Clones of the chosen targets, each carrying the back-reference to m_branch; only the
        /// handler that reaches its clone step sets them.
        /// </summary>
        private NodeObject m_targetHead;
        private NodeObject m_targetTail;
        /// <summary>
        /// The picked originals for the head and tail, kept beside the clones so the caller has
        /// both.
        /// </summary>
        private NodeObject m_backTargetHead;
        private NodeObject m_backTargetTail;

        public BranchConnectTrans(Branch branch)
        {
            m_branch = branch;
        }

        /// <summary>
        /// Prompts once and returns null on cancel, or when the pick is not a NodeObject. For the
        /// two branch-end types a picked PipeComponent is replaced by its Owner, so the user may
        /// pick the branch or any of its parts; every other non-null pick is returned unchanged.
        /// </summary>
        private NodeObject SelectObject(ConnectType eType)
        {
            IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            editor.SetFocusToCad();
            PromptEntityResult entRslt = editor.GetEntity("\n选择对象:");
            if (entRslt.Status == PromptStatus.Cancel)
                return null;
            else
            {
                NodeObject node = entRslt.PickObject as NodeObject;
                if (node != null)
                {
                    if (eType == ConnectType.eBranchHead || eType == ConnectType.eBranchTail)
                    {
                        if (node is Branch)
                            return node;
                        else if (node is PipeComponent)
                            return node.Owner;
                    }
                    else
                        return node;
                }
                return node;
            }
        }

        /// <summary>
        /// eFirstMember and eLastMember use this branch's own parts and need no pick. eBranchHead,
        /// eBranchTail, eNozzle and eTee pick a target, and every other type falls through to
        /// HeadConnectComponent. A null pick shows a message and leaves the branch untouched.
        /// </summary>
        public void SelectHead(ConnectType eType)
        {
            if (eType == ConnectType.eNone) return;

            if (eType == ConnectType.eFirstMember)
            {
                HeadConnectFirstMember();
                return;
            }
            else if (eType == ConnectType.eLastMember)
            {
                HeadConnectLastMember();
                return;
            }

            m_selNode = SelectObject(eType);

            if (m_selNode == null)
            {
                MessageBox.Show("没有选择对象!");
                return;
            }

            if (eType == ConnectType.eBranchHead)
            {
                HeadConnectBranchHead();
                return;
            }

            if (eType == ConnectType.eBranchTail)
            {
                HeadConnectBranchTail();
                return;
            }

            if (eType == ConnectType.eNozzle)
            {
                HeadConnectNozzle();
                return;
            }

            if (eType == ConnectType.eTee)
            {
                HeadConnectTee();
                return;
            }

            HeadConnectComponent();
         }

        /// <summary>
        /// Takes the picked branch, or the owner of a picked component, as the target. It clones
        /// the target, reverses the clone's head port to become this branch's head, and makes each
        /// side point at the other through Href.
        /// </summary>
        private void HeadConnectBranchHead()
        {
            NodeObject targetBranch = null;
            if (m_selNode is Branch)
                targetBranch = m_selNode;
            else if (m_selNode is PipeComponent)
                targetBranch = m_selNode.Owner;
            else
            {
                MessageBox.Show("选择对象错误！");
                return;
            }

            // The original is recorded before the clone is checked, so a clone that is not a
            // Branch returns with BackTargetHead set but TargetHead and the branch unchanged.
            m_backTargetHead = targetBranch;
            Branch brc = targetBranch.Clone() as Branch;
            if (brc == null)
                return;
            m_targetHead = brc;

            GmPPoint point = brc.GetBranchHeadPort();
            // Keeps the location and flips the direction, for example a port along (0,0,1) becomes
            // a head along (0,0,-1) at the same point.
            point.Axis = new GeAxis3d(point.Axis.Location, -point.Axis.Direction);

            m_branch.SetBranchHeadPort(point);

            m_branch.Href = brc.Id;
            brc.Href = m_branch.Id;

        }

        /// <summary>
        /// Reads the target's tail port but still writes this branch's head port. This branch
        /// records the clone in Href, while the clone records this branch in Tref.
        /// </summary>
        private void HeadConnectBranchTail()
        {
            NodeObject targetBranch = null;
            if (m_selNode is Branch)
                targetBranch = m_selNode;
            else if (m_selNode is PipeComponent)
                targetBranch = m_selNode.Owner;
            else
            {
                MessageBox.Show("选择对象错误！");
                return;
            }

            m_backTargetHead = targetBranch;
            Branch brc = targetBranch.Clone() as Branch;
            if (brc == null)
                return;
            m_targetHead = brc;

            GmPPoint point = brc.GetBranchTailPort();
            point.Axis = new GeAxis3d(point.Axis.Location, -point.Axis.Direction);

            m_branch.SetBranchHeadPort(point);

            m_branch.Href = brc.Id;
            brc.Tref = m_branch.Id;

        }

        /// <summary>
        /// Accepts only a pipe component whose Type is exactly "TEE"; any other pick shows a
        /// message and sets no fields.
        /// </summary>
        private void HeadConnectTee()
        {
            PipeComponent pipeCmp = m_selNode.Clone() as PipeComponent;
            if (pipeCmp == null || pipeCmp.Type != "TEE")
            {
                MessageBox.Show("选择对象错误！");
                return;
            }

            // The target fields are set before the port is chosen. An empty port set or a
            // cancelled dialog therefore leaves them set while the branch's head and references
            // stay as they were.
            m_backTargetHead = m_selNode;
            m_targetHead = pipeCmp;

            IList<GmPPoint> connectedPointSet = pipeCmp.GetConnectPointSet();
            int index = 0;
            // With no connectable ends this returns silently, whereas HeadConnectComponent shows a
            // message.
            if (connectedPointSet.Count == 0)
                return;
            // A single port is used directly at index 0. With two or more, the user chooses in a
            // CrefSelect dialog, and the list index picks the port: choosing the third entry gives
            // index 2.
            if (connectedPointSet.Count > 1)
            {
                CrefSelect cref = new CrefSelect(connectedPointSet);
                if (cref.ShowDialog() != DialogResult.OK)
                    return;
                index = cref.ListBox.SelectedIndex;
            }

            GmPPoint point = connectedPointSet[index];

            m_branch.SetBranchHeadPort(point);

            // The component stores its back-link in Cref rather than Href or Tref. The tee port is
            // used as given, without the reversal applied to branch ends.
            m_branch.Href = pipeCmp.Id;
            pipeCmp.Cref = m_branch.Id;

        }

        /// <summary>
        /// Default handler for every pick type not dispatched earlier. It accepts any PipeComponent
        /// type and chooses the port the same way as HeadConnectTee.
        /// </summary>
        private void HeadConnectComponent()
        {
            PipeComponent pipeCmp = m_selNode.Clone() as PipeComponent;
            if (pipeCmp == null)
            {
                MessageBox.Show("选择对象错误！");
                return;
            }

            m_backTargetHead = m_selNode;
            m_targetHead = pipeCmp;

            IList<GmPPoint> connectedPointSet = pipeCmp.GetConnectPointSet();
            int index = 0;
            if (connectedPointSet.Count == 0)
            {
                MessageBox.Show("该管件没有可连接的端面！");
                return;
            }
            if (connectedPointSet.Count > 1)
            {
                CrefSelect cref = new CrefSelect(connectedPointSet);
                if (cref.ShowDialog() != DialogResult.OK)
                    return;
                index = cref.ListBox.SelectedIndex;
            }

            GmPPoint point = connectedPointSet[index];

            m_branch.SetBranchHeadPort(point);

            m_branch.Href = pipeCmp.Id;
            pipeCmp.Cref = m_branch.Id;
        }

        /// <summary>
        /// Follows the same flow as the component handlers, but for a DesNozzle clone. The nozzle's
        /// port is used without reversal, and the nozzle takes the back-link in Cref.
        /// </summary>
        private void HeadConnectNozzle()
        {
            DesNozzle nzl = m_selNode.Clone() as DesNozzle;
            if (nzl == null)
            {
                MessageBox.Show("选择对象错误！");
                return;
            }

            m_backTargetHead = m_selNode;
            m_targetHead = nzl;

            IList<GmPPoint> connectedPointSet = nzl.GetConnectPointSet();
            int index = 0;
            if (connectedPointSet.Count == 0)
                return;
            if (connectedPointSet.Count > 1)
            {
                CrefSelect cref = new CrefSelect(connectedPointSet);
                if (cref.ShowDialog() != DialogResult.OK)
                    return;
                index = cref.ListBox.SelectedIndex;
            }

            GmPPoint point = connectedPointSet[index];

            m_branch.SetBranchHeadPort(point);

            m_branch.Href = nzl.Id;
            nzl.Cref = m_branch.Id;
        }

        /// <summary>
        /// Needs no pick and sets no target fields. The arrive point of the first sub-object, with
        /// its direction reversed, becomes the head port. The method then asks for a TUBE spec
        /// component from the branch's Pspec at that port's bore, and sets Hstube only if one is
        /// returned.
        /// </summary>
        private void HeadConnectFirstMember()
        {
            if (m_branch.SubObjects.Count == 0)
            {
                MessageBox.Show("该分支下没有管件！");
                return;
            }

            ITubeComponent firstMember = m_branch.SubObjects[0] as ITubeComponent;
            // Returns silently when the first sub-object is not an ITubeComponent or has no arrive
            // point.
            if (firstMember == null)
                return;

            GmPPoint point = firstMember.GetArrivePoint();
            if (point == null)
                return;
            GeAxis3d axis = new GeAxis3d();
            axis.Direction = -point.Axis.Direction;
            axis.Location = point.Axis.Location;
            point.Axis = axis;

            m_branch.SetBranchHeadPort(point);

            SpcoSelectTrans selTrans = new SpcoSelectTrans(m_branch.Pspec, "TUBE", point.Bore);
            Spco spco = selTrans.Select(false);
            if (spco != null)
                m_branch.Hstube = spco.Id;
        }

        /// <summary>
        /// Mirrors HeadConnectFirstMember using the last sub-object's leave point; with three
        /// sub-objects the index is 2.
        /// </summary>
        private void HeadConnectLastMember()
        {
            int count = m_branch.SubObjects.Count;
            if (count == 0)
            {
                MessageBox.Show("该分支下没有管件！");
                return;
            }

            ITubeComponent lastMember = m_branch.SubObjects[count - 1] as ITubeComponent;
            if (lastMember == null)
                return;

            GmPPoint point = lastMember.GetLeavePoint();
            if (point == null)
                return;
            GeAxis3d axis = new GeAxis3d();
            axis.Direction = -point.Axis.Direction;
            axis.Location = point.Axis.Location;
            point.Axis = axis;

            m_branch.SetBranchHeadPort(point);

            SpcoSelectTrans selTrans = new SpcoSelectTrans(m_branch.Pspec, "TUBE", point.Bore);
            Spco spco = selTrans.Select(false);
            if (spco != null)
                m_branch.Hstube = spco.Id;
        }

        /// <summary>
        /// Uses the same dispatch as SelectHead, but every handler writes the tail port and Tref
        /// and fills TargetTail and BackTargetTail.
        /// </summary>
        public void SelectTail(ConnectType eType)
        {
            if (eType == ConnectType.eNone) return;

            if (eType == ConnectType.eFirstMember)
            {
                TailConnectFirstMember();
                return;
            }
            else if (eType == ConnectType.eLastMember)
            {
                TailConnectLastMember();
                return;
            }

            m_selNode = SelectObject(eType);

            if (m_selNode == null)
            {
                MessageBox.Show("没有选择对象！");
                return;
            }

            if (eType == ConnectType.eBranchHead)
            {
                TailConnectBranchHead();
                return;
            }

            if (eType == ConnectType.eBranchTail)
            {
                TailConnectBranchTail();
                return;
            }

            if (eType == ConnectType.eNozzle)
            {
                TailConnectNozzle();
                return;
            }

            if (eType == ConnectType.eTee)
            {
                TailConnectTee();
                return;
            }

            TailConnectComponent();

        }

        /// <summary>
        /// Joins the tail to the target's head: this branch's Tref names the clone, and the clone's
        /// Href names this branch.
        /// </summary>
        private void TailConnectBranchHead()
        {
            NodeObject targetBranch = null;
            if (m_selNode is Branch)
                targetBranch = m_selNode;
            else if (m_selNode is PipeComponent)
                targetBranch = m_selNode.Owner;
            else
            {
                MessageBox.Show("选择对象错误！");
                return;
            }

            m_backTargetTail = targetBranch;
            Branch brc = targetBranch.Clone() as Branch;
            if (brc == null)
                return;
            m_targetTail = brc;

            GmPPoint point = brc.GetBranchHeadPort();
            point.Axis = new GeAxis3d(point.Axis.Location, -point.Axis.Direction);

            m_branch.SetBranchTailPort(point);

            m_branch.Tref = brc.Id;
            brc.Href = m_branch.Id;

        }

        /// <summary>
        /// Joins tail to tail, so both sides record the other in Tref.
        /// </summary>
        private void TailConnectBranchTail()
        {
            NodeObject targetBranch = null;
            if (m_selNode is Branch)
                targetBranch = m_selNode;
            else if (m_selNode is PipeComponent)
                targetBranch = m_selNode.Owner;
            else
            {
                MessageBox.Show("选择对象错误！");
                return;
            }

            // As on the head side, the original is recorded before the clone cast is checked.
            m_backTargetTail = targetBranch;
            Branch brc = targetBranch.Clone() as Branch;
            if (brc == null)
                return;
            m_targetTail = brc;

            GmPPoint point = brc.GetBranchTailPort();
            point.Axis = new GeAxis3d(point.Axis.Location, -point.Axis.Direction);

            m_branch.SetBranchTailPort(point);

            m_branch.Tref = brc.Id;
            brc.Tref = m_branch.Id;

        }

        /// <summary>
        /// Tail counterpart of HeadConnectTee, with the same "TEE" check, the same port choice and
        /// the same fields set before the dialog.
        /// </summary>
        private void TailConnectTee()
        {
            PipeComponent pipeCmp = m_selNode.Clone() as PipeComponent;
            if (pipeCmp == null || pipeCmp.Type != "TEE")
            {
                MessageBox.Show("选择对象错误！");
                return;
            }

            m_backTargetTail = m_selNode;
            m_targetTail = pipeCmp;

            IList<GmPPoint> connectedPointSet = pipeCmp.GetConnectPointSet();
            int index = 0;
            if (connectedPointSet.Count == 0)
                return;
            if (connectedPointSet.Count > 1)
            {
                CrefSelect cref = new CrefSelect(connectedPointSet);
                if (cref.ShowDialog() != DialogResult.OK)
                    return;
                index = cref.ListBox.SelectedIndex;
            }

            GmPPoint point = connectedPointSet[index];

            m_branch.SetBranchTailPort(point);

            m_branch.Tref = pipeCmp.Id;
            pipeCmp.Cref = m_branch.Id;
        }

        /// <summary>
        /// Tail counterpart of HeadConnectComponent; an empty port set shows a message instead of
        /// returning silently.
        /// </summary>
        private void TailConnectComponent()
        {
            PipeComponent pipeCmp = m_selNode.Clone() as PipeComponent;
            if (pipeCmp == null)
            {
                MessageBox.Show("选择对象错误！");
                return;
            }

            m_backTargetTail = m_selNode;
            m_targetTail = pipeCmp;

            IList<GmPPoint> connectedPointSet = pipeCmp.GetConnectPointSet();
            int index = 0;
            if (connectedPointSet.Count == 0)
            {
                MessageBox.Show("该管件没有可连接的端面！");
                return;
            }
            if (connectedPointSet.Count > 1)
            {
                CrefSelect cref = new CrefSelect(connectedPointSet);
                if (cref.ShowDialog() != DialogResult.OK)
                    return;
                index = cref.ListBox.SelectedIndex;
            }

            GmPPoint point = connectedPointSet[index];

            m_branch.SetBranchTailPort(point);

            m_branch.Tref = pipeCmp.Id;
            pipeCmp.Cref = m_branch.Id;

        }

        /// <summary>
        /// Tail counterpart of HeadConnectNozzle; an empty port set returns without a message.
        /// </summary>
        private void TailConnectNozzle()
        {
            DesNozzle nzl = m_selNode.Clone() as DesNozzle;
            if (nzl == null)
            {
                MessageBox.Show("选择对象错误！");
                return;
            }

            m_backTargetTail = m_selNode;
            m_targetTail = nzl;

            IList<GmPPoint> connectedPointSet = nzl.GetConnectPointSet();
            int index = 0;
            if (connectedPointSet.Count == 0)
                return;
            if (connectedPointSet.Count > 1)
            {
                CrefSelect cref = new CrefSelect(connectedPointSet);
                if (cref.ShowDialog() != DialogResult.OK)
                    return;
                index = cref.ListBox.SelectedIndex;
            }

            GmPPoint point = connectedPointSet[index];

            m_branch.SetBranchTailPort(point);

            m_branch.Tref = nzl.Id;
            nzl.Cref = m_branch.Id;

        }

        /// <summary>
        /// Sets the tail port from the first part's arrival point, reversed. Unlike the head
        /// version there is no tube re-selection.
        /// </summary>
        private void TailConnectFirstMember()
        {
            if (m_branch.SubObjects.Count == 0)
            {
                MessageBox.Show("该分支下没有管件！");
                return;
            }

            // Returns silently when the first sub-object is not an ITubeComponent or has no arrive
            // point.
            ITubeComponent firstMember = m_branch.SubObjects[0] as ITubeComponent;
            if (firstMember == null)
                return;

            GmPPoint point = firstMember.GetArrivePoint();
            if (point == null)
                return;
            GeAxis3d axis = new GeAxis3d();
            axis.Direction = -point.Axis.Direction;
            axis.Location = point.Axis.Location;
            point.Axis = axis;

            m_branch.SetBranchTailPort(point);

        }

        /// <summary>
        /// Sets the tail port from the last part's leave point, reversed. Like
        /// TailConnectFirstMember, it has no tube re-selection.
        /// </summary>
        private void TailConnectLastMember()
        {
            int count = m_branch.SubObjects.Count;
            if (count == 0)
            {
                MessageBox.Show("该分支下没有管件！");
                return;
            }

            // With three sub-objects this reads index 2; a non-ITubeComponent or a null leave
            // point ends the call silently.
            ITubeComponent lastMember = m_branch.SubObjects[count - 1] as ITubeComponent;
            if (lastMember == null)
                return;

            GmPPoint point = lastMember.GetLeavePoint();
            if (point == null)
                return;
            GeAxis3d axis = new GeAxis3d();
            axis.Direction = -point.Axis.Direction;
            axis.Location = point.Axis.Location;
            point.Axis = axis;

            m_branch.SetBranchTailPort(point);
        }

        /// <summary>
        /// Clone of the head target carrying its new reference. It is null until a head handler
        /// reaches its clone step, and it keeps an earlier value if a later call stops before that
        /// step.
        /// </summary>
        public NodeObject TargetHead
        {
            get { return m_targetHead; }
            set { m_targetHead = value; }
        }

        public NodeObject TargetTail
        {
            get { return m_targetTail; }
            set { m_targetTail = value; }
        }

        /// <summary>
        /// Picked original behind TargetHead. For branch-end types it may be the owner branch
        /// rather than the component that was clicked.
        /// </summary>
        public NodeObject BackTargetHead
        {
            get { return m_backTargetHead; }
            set { m_backTargetHead = value; }
        }

        public NodeObject BackTargetTail
        {
            get { return m_backTargetTail; }
            set { m_backTargetTail = value; }
        }
    }
}
