/*
 * Dialog that moves a pipe component so it keeps a given clearance from a plane. Init fills the
 * name, distance and plane-normal boxes from the current node and stores a clone of it as the
 * reset backup. OK builds a PlaneMoveClearanceAction from the normal, a point on the neighbouring
 * component, the flag and reference choices and the distance, then moves a copy of the node and
 * writes it back. Reset writes the backup over the node. The current-node button switches to the
 * active object and reruns Init.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.CommonTransaction;
using Pelretec.Design.Pipe;
using RalriNo;
using Pelretec.CommandUI;
using Pelretec.Forms;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design.DesignTransaction;
namespace Pelretec.PipeTransaction
{
    public partial class ComponentPlaneClearance : PelretecBaseForm
    {
        private NodeObject m_curNode;
        /// <summary>
        /// Snapshot taken at the end of each Init. OK does not update it, so Reset undoes OK moves
        /// back to the state when the node was last loaded.
        /// </summary>
        private NodeObject m_backNode;
        #region 构造函数
        /// <summary>
        /// 管件-平面移动轮廓
        /// </summary>
        /// <param name="node"></param>
        public ComponentPlaneClearance(NodeObject node)
        {
            // Must run before Init, which writes into the controls created here.
            InitializeComponent();
            m_curNode = node;
            Init();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            m_cmbRef.SetCurrentNode(m_curNode);
            m_lblName.Text = m_curNode.GetPdmsName();
            m_txtDistance.Text = "0";
            GeDirection3d dir = GeDirection3d.DZ;
            // The default normal is the reverse of the arrive axis when Order is set, and of the
            // leave axis otherwise. For example, an arrive direction of +X shows as -X in the box.
            if (PipeGlobalVar.Instance.Order)
            {
                // Init expects m_curNode to be a PipeComponent, since it calls its arrive and
                // leave points directly.
                GeAxis3d axis = ((m_curNode as PipeComponent).GetArrivePoint()).Axis;
                dir = axis.Direction;
            }
            else
                dir = (m_curNode as PipeComponent).GetLeavePoint().Axis.Direction;
            m_txtPlaneNomal.Text = DirectionParse.ParseVectorToString(-dir);
            m_backNode = m_curNode.Clone() as NodeObject;
        }
        #endregion
        #region 控件响应函数
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // Works on a clone, so m_curNode stays unchanged unless ModifyNodeBy accepts the
                // result.
                PipeComponent childCom = m_curNode.Clone() as PipeComponent;
                if (childCom == null)
                    return;
                Branch branch = childCom.Owner as Branch;
                if (branch == null)
                    return;
                //当前点
                GePoint3d curPos = PipeGlobalVar.Instance.Order ? branch.Prev(m_curNode as ITubeComponent).GetLeavePoint().Axis.Location :
                    branch.Next(m_curNode as ITubeComponent).GetArrivePoint().Axis.Location;
                //方向
                GeDirection3d curDir = DirectionParse.ParseStringToVector((string)m_txtPlaneNomal.GetPelretecText());
                CurNormalDirection nor = new CurNormalDirection(curDir);
                //位置
                CurNormalPosition pos = new CurNormalPosition(curPos);
                CurElementPosition posC = new CurElementPosition();
                PreComponentDirection dirP = new PreComponentDirection(childCom);
                //标志
                PelretecPosStyle style = m_cmbFlag.SelectedItem as PelretecPosStyle;
                DesOrientPosition posStyle = m_cmbRef.GetSelectValue();
                double offset = (double)m_txtDistance.GetPelretecText();
                PlaneMoveClearanceAction action = new PlaneMoveClearanceAction
                    (pos, posC, posStyle, dirP, nor, offset, style);
                GePoint3d adjustPoint = GePoint3d.Origin;
                // A false result returns silently and leaves the model untouched.
                if (!action.GetNewPosition(ref adjustPoint))
                    return;
                // Translation is the new position minus the current one. For example, moving from
                // (0,0,0) to (0,0,100) gives a shift of (0,0,100).
                GeVector3d tran = adjustPoint - childCom.GetPos();
                childCom.TransformBy(tran);
                if (!CommonTransInterface.ModifyNodeBy(m_curNode, childCom, true))
                {
                    MessageBox.Show("轮廓移动操作失败！");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any error is shown in a message box and the dialog stays open.
                MessageBox.Show(ex.Message, "错误提示");
            }
        }
        /// <summary>
        /// 当前节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Ce_Click(object sender, EventArgs e)
        {
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            // Any other node type is refused, and the previous node stays loaded.
            if (node is PipeComponent)
            {
                m_curNode = node as PipeComponent;
                Init();
            }
            else
                MessageBox.Show("不能对该节点进行操作！");
        }
        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Reset_Click(object sender, EventArgs e)
        {
            if (m_curNode == null || m_backNode == null)
                return;
            if (!CommonTransInterface.ModifyNodeBy(m_curNode, m_backNode, true))
                MessageBox.Show("重置操作失败！");
        }
        #endregion
    }
}
