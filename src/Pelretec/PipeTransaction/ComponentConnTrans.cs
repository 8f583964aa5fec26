/*
 * Places a pipe component so one of its ports meets a reference port taken from a branch or from
 * another component. A constructor records that port, the catalogue accessor and the direction
 * flag. Connect then picks which port of the component will face the reference by comparing bores:
 * it keeps the current port, swaps arrive and leave, or takes another connect point. It then sets
 * the component's coordinate system so that port sits at the reference location and points
 * opposite the reference axis direction.
 */
using System.Collections.Generic;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using System.Windows.Forms;

namespace Pelretec.PipeTransaction
{
    internal class ComponentConnTrans
    {
        GmPPoint m_ptRef;
        PipeComponent m_com;
        PersistAccessor m_accesser;
        /// <summary>
        /// Defaults to true, so port types are checked unless the four-argument constructor passes
        /// false.
        /// </summary>
        private bool m_bCheckConnType = true;

        /// <summary>
        /// True means the component follows the reference, so its arrive point is matched; false
        /// means the component precedes it, so its leave point is matched.
        /// </summary>
        private bool m_bWard = true;
        /// <summary>
        /// 如果是管嘴的前向连接 refNode传入管汇的头部端口；
        /// 如果是管嘴的后向连接 refNode传入管汇的尾部端口；
        /// </summary>
        public ComponentConnTrans(NodeObject refNode, PipeComponent com, bool bWard)
        {
            SetValue(refNode, com, bWard);
        }

        /// <summary>
        /// 如果是管嘴的前向连接 refNode传入管汇的头部端口；
        /// 如果是管嘴的后向连接 refNode传入管汇的尾部端口；
        /// </summary>
        public ComponentConnTrans(NodeObject refNode, PipeComponent com, bool bWard,bool IsCheckConnType)
        {
            SetValue(refNode, com, bWard);
            this.m_bCheckConnType = IsCheckConnType;
        }

        /// <summary>
        /// A branch gives its head port when forward and its tail port otherwise, and the accessor
        /// always comes from the branch head. A component gives its leave point when forward and
        /// its arrive point otherwise.
        /// </summary>
        private void SetValue(NodeObject refNode, PipeComponent com, bool bWard)
        {
            if (refNode is Branch)
            {
                Branch ss = refNode as Branch;
                if (bWard)
                {
                    this.m_ptRef = ss.GetBranchHeadPort();
                }
                else
                {
                    this.m_ptRef = ss.GetBranchTailPort();
                }

                this.m_accesser = ss.GetBranchHead().GetCataAccessor();
            }
            else if (refNode is PipeComponent)
            {
                PipeComponent ss = refNode as PipeComponent;
                if (bWard)
                {
                    this.m_ptRef = ss.GetLeavePoint();
                }
                else
                {
                    this.m_ptRef = ss.GetArrivePoint();
                }
                this.m_accesser = ss.GetCataAccessor();
            }

            this.m_com = com;
            this.m_bWard = bWard;
        }

        /// <summary>
        /// Does nothing when bAutoConn is false. SetAL must run first because it can renumber
        /// Arrive or Leave, which changes the point that GetArrivePoint or GetLeavePoint returns
        /// below.
        /// </summary>
        public void Connect(bool bAutoConn)
        {
            if (bAutoConn==true)
            {
                this.SetAL();

                if (m_bWard)
                {
                    this.m_com.SetCoorSystem(m_com.Arrive,
                        this.CheckConnectPort(m_ptRef, m_com.GetArrivePoint()), -m_ptRef.Axis.Direction);
                }
                else
                {
                    this.m_com.SetCoorSystem(m_com.Leave,
                       this.CheckConnectPort(m_ptRef, m_com.GetLeavePoint()), -m_ptRef.Axis.Direction);
                }
            }
        }
        /// <summary>
        /// 检测管段组件的连接点的类型兼容性
        /// </summary>
        private GePoint3d CheckConnectPort(GmPPoint ptRef, GmPPoint loc)
        {
            if (this.m_bCheckConnType == true)
            {
                if (PortMatcher.IsConnTypeMatch(this.m_ptRef, loc, m_accesser) == true)
                {
                    //端面类型匹配
                    GeAxis3d axis = this.m_ptRef.Axis;
                    return axis.Location;
                }
                else
                {

                    // If the port types do not match, the location is offset along the reference
                    // direction instead of being rejected. For example, a reference at (0,0,0)
                    // with direction (1,0,0) gives (100,0,0).
                    MessageBox.Show("端面类型不匹配，默认向后移动100mm", "提示", MessageBoxButtons.OK);
                    GeAxis3d axis = this.m_ptRef.Axis;
                    return axis.Location + 100 * this.m_ptRef.Axis.Direction;
                }
            }
            else
            {
                return this.m_ptRef.Axis.Location;
            }
        }

     
        private void SetAL()
        {
            if (this.m_bWard)
            {
                this.SetArrive();
            }
            else
            {
                this.SetLeave();
            }
        }

        /// <summary>
        /// Bores are compared with ==. If no connect point has a matching bore, Arrive stays as it
        /// was.
        /// </summary>
        private void SetArrive()
        {
            if (this.m_com.GetArrivePointBore() == this.m_ptRef.Bore)
            {
                return;
            }
            else if (this.m_com.GetLeavePointBore() == this.m_ptRef.Bore)
            {
                ArriveLeaveSwitch();
            }
            else
            {
                IList<GmPPoint> list = this.m_com.GetConnectPointSet();
                foreach (GmPPoint point in list)
                {
                    if (point.Bore == this.m_ptRef.Bore)
                    {
                        // Only Arrive is renumbered here, and Leave is left as it is.
                        this.m_com.Arrive = point.Number;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Works like SetArrive with the roles swapped: it keeps Leave if that bore matches, swaps
        /// when the arrive bore matches, and otherwise sets Leave to the first connect point with a
        /// matching bore.
        /// </summary>
        private void SetLeave()
        {
            GmPPoint point = this.m_com.GetLeavePoint();
            if (point.Bore == this.m_ptRef.Bore)
            {
                return;
            }
            point = this.m_com.GetArrivePoint();
            if (point.Bore == this.m_ptRef.Bore)
            {
                ArriveLeaveSwitch();
            }
            else
            {
                IList<GmPPoint> list = this.m_com.GetConnectPointSet();
                foreach (GmPPoint point2 in list)
                {
                    if (point2.Bore == this.m_ptRef.Bore)
                    {
                        this.m_com.Leave = point2.Number;
                        break;
                    }
                }
            }
        }

        private void ArriveLeaveSwitch()
        {
            int num = this.m_com.Leave;
            this.m_com.Leave = this.m_com.Arrive;
            this.m_com.Arrive = num;
        }
    }
}
