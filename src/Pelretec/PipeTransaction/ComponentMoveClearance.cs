/*
 * Moves the pipe component held in m_curNode by a clearance distance measured from an adjacent
 * point on its branch, and can restore a snapshot of it. Init binds the reference combo to the
 * node, shows its name, sets the distance to 0 and clones the node as the reset snapshot; it runs
 * from the constructor and again whenever the Ce button loads another node. OK works on a clone,
 * moves it to the position MoveClearanceAction computes, then writes it back through
 * CommonTransInterface.ModifyNodeBy. Reset writes the snapshot back the same way.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.Forms;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design.DesignTransaction;
using Pelretec.Design;
using Pelretec.CommonTransaction;


namespace Pelretec.PipeTransaction
{
    public partial class ComponentMoveClearance : Pelretec.CommandUI.PelretecBaseForm
    {
        private NodeObject m_curNode = null;
        private NodeObject m_backNode = null;
        public ComponentMoveClearance(NodeObject node)
        {
            InitializeComponent();
            m_curNode = node;

            Init();
        }

        private void Init()
        {
            m_cmbRef.SetCurrentNode(this.m_curNode);
            m_lblName.Text = m_curNode.GetPdmsName();
            m_txtDistance.Text = "0";

            // Taken last in Init, so each reload through the Ce button moves the restore point to
            // the newly loaded node.
            m_backNode = m_curNode.Clone() as NodeObject;
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // A clone is moved, so m_curNode changes only if ModifyNodeBy accepts it; a node
                // that is not a PipeComponent, or has no Branch owner, ends the click silently.
                PipeComponent comp = m_curNode.Clone() as PipeComponent;
                if (comp == null) return;

                Branch branch = comp.Owner as Branch;
                if (branch == null) return;

                //获取管道相邻中心线位置点
                GePoint3d lastPt = (PipeGlobalVar.Instance.Order) ? (branch.Prev(m_curNode as ITubeComponent).GetLeavePoint().Axis.Location)
                    : (branch.Next(m_curNode as ITubeComponent).GetArrivePoint().Axis.Location);
                // lastPt is the previous component's leave point when PipeGlobalVar.Instance.Order
                // is true, otherwise the next component's arrive point.
                CurNormalPosition normalPos = new CurNormalPosition(lastPt);
                CurElementPosition eleInPos = new CurElementPosition();
                PreComponentDirection curDir = new PreComponentDirection(comp);

                PelretecPosStyle style = m_cmbFlag.SelectedItem as PelretecPosStyle;
                DesOrientPosition pos = m_cmbRef.GetSelectValue();
                double dis = (double)m_txtDistance.GetPelretecText();

                MoveClearanceAction move = new MoveClearanceAction(normalPos, eleInPos, dis, curDir, pos, style);
                GePoint3d pt = GePoint3d.Origin;
                bool result = move.GetNewPosition(ref pt);

                // On failure the moved clone is discarded and the model is untouched.
                if (!result)
                    return;

                // For example, the clone at (0,0,0) with pt at (0,0,50) gives a shift of (0,0,50).
                GeVector3d vec = pt - comp.GetPos();
                comp.TransformBy(vec);

                if (!CommonTransInterface.ModifyNodeBy(m_curNode, comp, true))
                {
                    MessageBox.Show("轮廓移动操作失败！");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示");
            }
        }

        private void Button_Ce_Click(object sender, EventArgs e)
        {
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (node is PipeComponent)
            {
                this.m_curNode = node;
                Init();
            }
            else MessageBox.Show("不能对该节点进行操作！");
        }

        private void Button_Reset_Click(object sender, EventArgs e)
        {
            // m_backNode stays null if Clone did not return a NodeObject.
            if (m_curNode == null || m_backNode == null) return;
            if (!CommonTransInterface.ModifyNodeBy(m_curNode, m_backNode, true))
            {
                MessageBox.Show("重置操作失败！");
                return;
            }
        }
    }
}
