/*
 * Moves a pipe component along its branch by a typed distance, measured from a reference chosen in
 * the dialog's combo boxes. The constructor and the current-node button both run Init, which shows
 * the node's name, sets the distance to zero and clones the node as a backup. OK builds a moved
 * clone and commits it through ModifyNodeBy, and Reset commits the backup over the current node.
 */
using System;
using System.Windows.Forms;

using Pelretec.CommandUI;
using Pelretec.FrameWork;
using Pelretec.Forms;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design.DesignTransaction;

using Pelretec.Graphics;
using Pelretec.Graphics.GeometricProcessor;

using Pelretec.CommonTransaction;

namespace Pelretec.PipeTransaction
{
    public partial class ComponentMoveDistance : PelretecBaseForm
    {
        private NodeObject m_curNode;//当前节点
        /// <summary>
        /// Taken in Init before any move, so Reset undoes all OK moves made since the last Init at
        /// once.
        /// </summary>
        private NodeObject m_backNode;//后备节点

        public ComponentMoveDistance(NodeObject node)
        {
            InitializeComponent();

            m_curNode = node;
            Init();
        }

        private void Init()
        {
            m_cmbRef.SetCurrentNode(m_curNode);
            m_lblName.Text = m_curNode.GetPdmsName();
            this.m_txtDistance.Text = "0";

            // The clone must follow the assignment of m_curNode, or the backup would belong to the
            // previous node.
            m_backNode = m_curNode.Clone() as NodeObject;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 确定
        /// </summary>
        private void Button_OK_Click(object sender, EventArgs e)
        {
             try
             {
                 // Changes are made on a clone so the live node changes only through ModifyNodeBy;
                 // a node that is not a PipeComponent makes the click do nothing.
                 PipeComponent newPipeComp = m_curNode.Clone() as PipeComponent;
                 if (newPipeComp == null)
                 {
                     return;
                 }

                 //1.计算新位置
                 Branch curBr = newPipeComp.Owner as Branch;
                 if (curBr == null) return;

                 // Order picks the base point: true takes the leave point of the previous
                 // component in the branch, false the arrive point of the next one.
                 GePoint3d curPos = PipeGlobalVar.Instance.Order ?
                        curBr.Prev(m_curNode as ITubeComponent).GetLeavePoint().Axis.Location : curBr.Next(m_curNode as ITubeComponent).GetArrivePoint().Axis.Location;
                 CurNormalPosition curNormalPosDes = new CurNormalPosition(curPos);
                 PreComponentDirection direction = new PreComponentDirection(newPipeComp);
                 CurElementPosition curNormalPos = new CurElementPosition();

                 PelretecPosStyle posFlag = m_cmbFlag.SelectedItem as PelretecPosStyle;
                 DesOrientPosition curNormalDes = m_cmbRef.GetSelectValue();


                 // Any exception here or in the later steps is caught below and shown in a message
                 // box.
                 double distance = (double)m_txtDistance.GetPelretecText();
                 MoveDistanceAction moveAct = new MoveDistanceAction(curNormalPosDes, curNormalPos, direction, curNormalDes, posFlag, distance);

                 GePoint3d pos = GePoint3d.Origin;
                 if (!moveAct.GetNewPosition(ref pos))
                     return;

                 // The move is the new position minus the current one, e.g. (100,0,0) minus
                 // (40,0,0) gives (60,0,0).
                 GeVector3d vec = pos - newPipeComp.GetPos();

                 newPipeComp.TransformBy(vec);

                 //3.执行管件修改操作
                 bool bSucc = CommonTransInterface.ModifyNodeBy(m_curNode, newPipeComp, true);

                 if (!bSucc)
                 {
                     MessageBox.Show("距离移动操作失败！");
                     return;
                 }
             }
             catch (Exception ex)
             {
                 MessageBox.Show(ex.Message, "错误提示");
             }                   
        }

        /// <summary>
        /// 当前节点
        /// </summary>
        private void Button_Ce_Click(object sender, EventArgs e)
        {
            NodeObject task = Pelretec.FrameWork.Application.Instance().ActiveObject;
            // Only a PipeComponent replaces the node; Init then takes a new backup, so Reset
            // restores the new node's state.
            if (task is PipeComponent)
            {
                m_curNode = task;
                Init();
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }
        /// <summary>
        /// 重置
        /// </summary>
        private void Button_Reset_Click(object sender, EventArgs e)
        {
            if (m_curNode == null || m_backNode == null)
            {
                return;
            }

            if (!CommonTransInterface.ModifyNodeBy(m_curNode, m_backNode, true))
            {
                MessageBox.Show("重置操作失败！");
                return;
            }
        }
    }
}
