/*
 * Moves a pipe component so that its outline sits a given clearance distance from a chosen
 * reference, and can undo that move. The constructor and the current-element button both run Init,
 * which fills the controls and stores a clone of the node as the reset target. On OK the node is
 * cloned, a MoveClearanceAction works out the end point, and the offset is applied to the clone,
 * which ModifyNodeBy then writes onto the node. Reset writes the stored clone back the same way.
 */
using System;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.Pipe;
using Pelretec.Design.DesignOrientation;
using Pelretec.CommandUI;
using Pelretec.Forms;
using Pelretec.Design.DesignTransaction;
using Pelretec.CommonTransaction;

namespace Pelretec.PipeTransaction.ComponentOrientation
{
    /// <summary>
    /// 移动管顶/管底
    /// </summary>
    public partial class ComponentBoOrToOrient : PelretecBaseForm
    {
        private NodeObject m_curNode;
        /// <summary>
        /// Clone taken in Init before any move and written back by Reset. Init runs again when the
        /// current-element button is pressed, so Reset restores the node as it was when it was last
        /// selected, not any earlier state.
        /// </summary>
        private NodeObject m_backNode;

        public ComponentBoOrToOrient(NodeObject node)
        {
            InitializeComponent();

            m_curNode = node;
            Init();
        }

        private void Init()
        {
            m_cmbBotOrTop.SelectedIndex = 0;
            m_lblName.Text = m_curNode.GetPdmsName();
            m_txtDistance.Text = "0";
            m_cmbRef.SetCurrentNode(m_curNode);

            m_backNode = m_curNode.Clone() as NodeObject;
        }

        private void Button_CE_Click(object sender, EventArgs e)
        {
            NodeObject currNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
            // An active object that is not a PipeComponent leaves both the current node and its
            // stored copy unchanged.
            if (currNode is PipeComponent)
            {
                m_curNode = currNode;
                Init();
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // The move is computed on a copy, so the node only changes through ModifyNodeBy. A
                // node that is not a PipeComponent, or one not owned by a Branch, ends the click
                // with no message.
                PipeComponent component = m_curNode.Clone() as PipeComponent;
                if (null == component)
                    return;

                Branch branch = component.Owner as Branch;
                if (null == branch)
                    return;

                // 设置操作基准点
                GePoint3d startPos = GePoint3d.Origin;
                // With Order set, the leave point is the base; otherwise the arrive point is. The
                // port given to the action below follows the same choice.
                if (PipeGlobalVar.Instance.Order)
                    startPos = component.GetLeavePoint().Axis.Location;
                else
                    startPos = component.GetArrivePoint().Axis.Location;

                // 当前正常位置控制
                CurNormalPosition curPosition = new CurNormalPosition(startPos);

                // 端口正常位置控制
                GmPPoint pPoint = PipeGlobalVar.Instance.Order ? component.GetLeavePoint() : component.GetArrivePoint();
                NormalPortPositon port = new NormalPortPositon(pPoint);

                // 方向
                PreComponentDirection dir = new PreComponentDirection(component);

                PelretecPosStyle ps = m_cmbFlag.SelectedItem as PelretecPosStyle;
                DesOrientPosition pos = m_cmbRef.GetSelectValue();
                double dis = (double)m_txtDistance.GetPelretecText();                
                MovementAction action = new MoveClearanceAction(curPosition, port, dis, dir, pos, ps);
                GePoint3d endPos = GePoint3d.Origin;                
                // If the action finds no position, the click ends without changing anything.
                if (!action.GetNewPosition(ref endPos))
                    return;

                // 计算移动量
                GeVector3d move = endPos - startPos;
                // The offset is the end point minus the start point. For example, a start of
                // (0,0,100) and an end of (0,0,150) give (0,0,50). A subclass that returns true
                // from Drag has applied the offset itself, so the copy is neither moved nor
                // written back.
                if (Drag(m_curNode, move)) return;
                component.TransformBy(move);

                // 修改节点属性
                bool ret = CommonTransInterface.ModifyNodeBy(m_curNode, component, true);
                if (!ret) { MessageBox.Show("轮廓移动操作失败！"); return; }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "错误提示");
            }
        }

        /// <summary>
        /// Hook for the drag dialog (ComponentDragBoOrTo): true when it has applied the move itself.
        /// </summary>
        protected virtual bool Drag(NodeObject node, GeVector3d move)
        {
            return false;
        }

        private void Button_Reset_Click(object sender, EventArgs e)
        {
            if (null == m_curNode || null == m_backNode) return;

            bool ret = CommonTransInterface.ModifyNodeBy(m_curNode, m_backNode, true);
            if (!ret) { MessageBox.Show("重置操作失败！"); return; }
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
