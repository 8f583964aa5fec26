/*
 * Builds a chain of walls from picked points, one wall section per new point, and commits each
 * step as a single combined transaction. The caller sets Parent, configures TargetSctn, adds
 * points to pt and calls CreateWall after each one; CloseWall and RemoveLastWall extend or shrink
 * the same chain. m_WallList and m_PriNodeList grow in step, so index i holds wall i and the node
 * at its end. Each wall after the first gets a start joint attached to the previous wall's node.
 */
using System;
using System.Collections.Generic;

using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Design.StructureTransaction.BeamsColumns;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.CommonTransaction;

namespace Pelretec.Design.StructureTransaction  
{
    /// <summary>
    /// 墙体创建器
    /// </summary>
    public class WallCreator
    {
        MultiCreateOperate m_CreateOperator = null;
        MultiModifyOperate m_ModifyOperator = null;

        /// <summary>
        /// 墙体截面设置
        /// </summary>
        public sctnProfileSetting m_WallSetting = sctnProfileSetting.Instance;

        NodeObject m_Parent;
        /// <summary>
        /// Template that is cloned for every wall, so settings made on it apply to each wall
        /// created afterwards.
        /// </summary>
        StructSection m_TargetSctn = new StructSection();
        IList<GePoint3d> m_pt = new List<GePoint3d>();

        List<StructSection> m_WallList = new List<StructSection>();
        List<PrimaryNode> m_PriNodeList = new List<PrimaryNode>();

        public WallCreator()
        {
            // Replaces the field initializer's value with the wall setting from BeamColumnSetting.
            m_WallSetting = BeamColumnSetting.Instance.GetWallSetting();
        }

        public void CloseWall()
        {
            // Expects at least one point in pt. If the outline is already closed, no extra wall is
            // made.
            if (pt[0] == pt[pt.Count - 1])
            {
                return;
            }
            // Appending the first point makes the closing wall run from the last picked point back
            // to the start.
            pt.Add(pt[0]);
            this.CreateWall(true);
        }

        private StructSection CreateWall(GePoint3d ptStart, GePoint3d ptEnd)
        {
            StructSection newWall = m_TargetSctn.Clone() as StructSection;

            GeDirection3d drn = (ptEnd - ptStart).Direction;

            newWall.StartPosition = ptStart;
            newWall.EndPosition = ptEnd;

            // Each wall starts with square ends: StartDrn points along the wall and EndDrn points
            // opposite it. SetLinkWallDirection later bends these ends where walls meet at a
            // joint.
            newWall.StartDrn = drn;
            newWall.EndDrn = -drn;

            return newWall;
        }

        private PrimaryNode CreatePrimaryNode(GePoint3d ptStart, GePoint3d ptEnd)
        {
            PrimaryNode newNode = new PrimaryNode();

            // The node sits at the wall's end point, and ptStart is not used. Its first sub object
            // is the end joint, which later code reads as SubObjects[0].
            newNode.NPosition = ptEnd;

            PrimaryJoint newPriJnt = new PrimaryJoint();
            newNode.AddSub(newPriJnt);

            return newNode;
        }

        private void ConnectWallWithCurrentPrimaryNode(StructSection wall, PrimaryNode node)
        {
            wall.Owner = m_Parent;
            node.Owner = m_Parent;

            // Ids are built before linking, because JoiEnd and Cref store ids rather than object
            // references.
            m_Parent.Accessor.BuildObjectsId(wall);
            m_Parent.Accessor.BuildObjectsId(node);

            PrimaryJoint priJnt = node.SubObjects[0] as PrimaryJoint;

            wall.JoiEnd = priJnt.Id;
            priJnt.Cref = wall.Id;

            m_CreateOperator.Add(wall, m_Parent);
            m_CreateOperator.Add(node, m_Parent);
        }

        private void ConnectFirstWallWithCurrentPrimaryNode(StructSection wall, PrimaryNode node)
        {
            StructSection tempWall = m_WallList[0];
            StructSection newWall = tempWall.Clone() as StructSection;

            PrimaryJoint priJntStart = new PrimaryJoint();
            node.AddSub(priJntStart);
            m_Parent.Accessor.BuildObjectsId(priJntStart);

            // The first wall keeps its id but gets a start joint on the closing node. The change
            // is made on a clone and recorded as an old/new pair.
            priJntStart.Cref = tempWall.Id;
            newWall.JoiStart = priJntStart.Id;

            SetLinkWallDirection(wall, newWall);

            m_ModifyOperator.Add(tempWall, newWall, true);
        }

        /// <summary>
        /// 设置链接墙的法向方向
        /// </summary>
        /// <param name="firstWall"></param>
        /// <param name="secondWall"></param>
        private void SetLinkWallDirection(StructSection firstWall, StructSection secondWall)
        {
            GeVector3d vecFirst = firstWall.EndPosition - firstWall.StartPosition;
            GeDirection3d drn1 = vecFirst.Direction;
            GeDirection3d drn2 = (secondWall.EndPosition - secondWall.StartPosition).Direction;
            // Example: a first wall along (1,0,0) and a second along (0,1,0) give temp (1,1,0), so
            // the shared end face lies between both walls. Parallel walls keep their square ends.
            if (drn1.IsParallelTo(drn2) == false)
            {
                GeDirection3d temp = new GeDirection3d(drn1.X + drn2.X, drn1.Y + drn2.Y, drn1.Z + drn2.Z);
                secondWall.StartDrn = temp;
                firstWall.EndDrn = -temp;
            }
        }

        private void ConnectWallWithPreviousPrimaryNode(StructSection wall)
        {
            // The first wall has no earlier node, so it gets no start joint.
            if (m_WallList.Count == 0)
            {
                return;
            }

            PrimaryNode priNode = m_PriNodeList[m_PriNodeList.Count - 1];
            PrimaryJoint priJnt = new PrimaryJoint();
            priJnt.Owner = priNode;
            m_Parent.Accessor.BuildObjectsId(priJnt);
            wall.JoiStart = priJnt.Id;
            priJnt.Cref = wall.Id;

            // The joint is created under the previous node, after that node's own end joint.
            m_CreateOperator.Add(priJnt, priNode);

            StructSection tempWall = m_WallList[m_WallList.Count - 1];
            StructSection newWall = tempWall.Clone() as StructSection;
            // Passing the new wall as the second operand sets its StartDrn directly. The previous
            // wall's EndDrn changes only on the clone registered for modification.
            SetLinkWallDirection(newWall, wall);

            m_ModifyOperator.Add(tempWall, newWall, true);
        }

        public void CreateWall(bool bClose)
        {
            if (pt.Count < 2)
            {
                return;
            }

            m_CreateOperator = new MultiCreateOperate();
            m_CreateOperator.IsImport = true;
            m_ModifyOperator = new MultiModifyOperate();

            ComboMultiTransaction comTran = new ComboMultiTransaction();

            // Points are picked in world space, and the inverted parent transform maps them into
            // the parent's local frame.
            GeTransformation3d xform = (m_Parent as DesignNodeObject).GetTransform(null).Inverted();

            int cnt = pt.Count;
            // Only the last two points are used; for example, with three points the wall runs from
            // pt[1] to pt[2].
            GePoint3d ptStart = xform * pt[cnt - 2];
            GePoint3d ptEnd = xform * pt[cnt - 1];

            StructSection newWall = CreateWall(ptStart, ptEnd);

            PrimaryNode newNode = CreatePrimaryNode(ptStart, ptEnd);

            ConnectWallWithCurrentPrimaryNode(newWall, newNode);

            if (bClose)
            {
                ConnectFirstWallWithCurrentPrimaryNode(newWall, newNode);
            }

            // Runs before the lists are appended, so their last entries are still the previous
            // wall and node.
            ConnectWallWithPreviousPrimaryNode(newWall);
            
            comTran.Add(m_CreateOperator);
            comTran.Add(m_ModifyOperator);
            CommonTransInterface.ComboMultiTrans(comTran);

            m_WallList.Add(newWall);
            m_PriNodeList.Add(newNode);
        }

        public void RemoveLastWall()
        {
            if (m_WallList.Count == 0 || m_PriNodeList.Count == 0)
            { 
                return; 
            }
            int idx = m_WallList.Count - 1;

            ComboMultiTransaction comTran = new ComboMultiTransaction();
            MultiDeleteOperate delOpr = new MultiDeleteOperate();

            StructSection wall = m_WallList[idx];
            PrimaryNode node = m_PriNodeList[idx];

            delOpr.Add(wall);
            delOpr.Add(node);

            // The previous wall's end was bent toward the removed wall. Its EndDrn is reset to the
            // square end that CreateWall gave it, and the joint on the previous node that pointed
            // to the removed wall is deleted.
            if (idx > 0)
            {
                PrimaryNode prevNode = m_PriNodeList[idx - 1];
                // Index 0 holds the node's own end joint from CreatePrimaryNode, so index 1 is
                // taken as the joint added for the next wall.
                PrimaryJoint prevJoi = prevNode.SubObjects[1] as PrimaryJoint;

                StructSection prevWall= m_WallList[idx - 1];

                StructSection newWall = prevWall.Clone() as StructSection;

                newWall.EndDrn = -(prevWall.EndPosition - prevWall.StartPosition).Direction;

                comTran.AddModify(prevWall, newWall, true);

                delOpr.Add(prevJoi);
            }

            comTran.Add(delOpr);
            CommonTransInterface.ComboMultiTrans(comTran);

            m_WallList.RemoveAt(idx);
            m_PriNodeList.RemoveAt(idx);

            // Wall idx ends at point idx+1. For example, with three points and two walls, removing
            // wall 1 drops pt[2].
            m_pt.RemoveAt(idx + 1);
        }

        public sctnProfileSetting WallSetting
        {
            get { return m_WallSetting; }
            set { m_WallSetting = value; }
        }

        public StructSection TargetSctn
        {
            get { return m_TargetSctn; }
        }

        public IList<GePoint3d> pt
        {
            get { return m_pt; }
            set { m_pt = value; }
        }

        public bool IsFirstPoint
        {
            // True only while no point has been added.
            get { return pt.Count < 1; }
        }

        public GePoint3d LastPoint()
        {
            if (pt.Count > 0)
            {
                return pt[pt.Count - 1];
            }
            // Falls back to the origin when no point exists.
            return GePoint3d.Origin;
        }

        public NodeObject Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }
    }
}
