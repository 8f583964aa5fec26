/*
 * A dialog that moves a pipe component so that it passes through a plane, then writes the moved
 * copy back with CommonTransInterface.ModifyNodeBy. Init shows the node's name, fills the
 * plane-normal box with the reversed axis of the component's arrive or leave point, and keeps a
 * clone as backup. OK builds orientation inputs from a neighbour's connection point, the typed
 * normal and the reference combo, asks PlaneMoveThroughAction for a new position, and moves a
 * clone there. Reset writes the backup back, and the current-node button rebinds the dialog to the
 * active pipe component.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design.Pipe;
using Pelretec.Design.DesignTransaction;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;

namespace Pelretec.PipeTransaction
{
    public class ComponentPlaneThrough : PelretecBaseForm
    {
        private NodeObject m_curNode=null;
        /// <summary>
        /// Refreshed at the end of each Init, so Reset restores the state from when the dialog
        /// opened or the current-node button was last used, not the state before the last OK.
        /// </summary>
        private NodeObject m_backNode;//用于还原的备份对象。

        #region 界面控件
        private System.ComponentModel.IContainer components;
        Label label1;
        Label m_lblName;
        Label label3;
        Pelretec.Forms.PelretecTextBox m_txtPlaneNormal;
        private RefCombox m_cmbRef;
         Button m_btnCe;
        Button m_btnOK;
        Button m_btnReset;
        Button m_btnClose;
        #endregion
        #region 入口函数。
        /// <summary>
        /// The node must be a PipeComponent, because Init casts it with "as" and dereferences the
        /// result without a null check.
        /// </summary>
        public ComponentPlaneThrough(NodeObject node)
        {
            InitializeComponent();
            m_curNode = node;
            Init();
        } 
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗口设计代码
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label(); 
            this.label3 = new System.Windows.Forms.Label();
            this.m_txtPlaneNormal = new Pelretec.Forms.PelretecTextBox();
            this.m_cmbRef = new Pelretec.Design.DesignTransaction.RefCombox(this.components);
            this.m_btnCe = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名字：";
            //
            // m_lblName
            //
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(63, 12);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(0, 12);
            this.m_lblName.TabIndex = 0;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "面法向：";
            //
            // m_txtPlaneNormal
            //
            this.m_txtPlaneNormal.InputType = Pelretec.Forms.TextType.eDirection;
            this.m_txtPlaneNormal.AcceptsReturn = true;
            this.m_txtPlaneNormal.Location = new System.Drawing.Point(65, 37);
            this.m_txtPlaneNormal.Name = "m_txtPlaneNormal";
            this.m_txtPlaneNormal.Size = new System.Drawing.Size(153, 21);
            this.m_txtPlaneNormal.TabIndex = 1;
            this.m_txtPlaneNormal.Text = "unset";
            // 
            // m_cmbRef
            // 
            this.m_cmbRef.FormattingEnabled = true;
            this.m_cmbRef.Items.AddRange(new object[] {
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标",
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标"});
            this.m_cmbRef.Location = new System.Drawing.Point(12, 65);
            this.m_cmbRef.Name = "m_cmbRef";
            this.m_cmbRef.Size = new System.Drawing.Size(122, 20);
            this.m_cmbRef.TabIndex = 3;
            //
            // m_btnCe
            //
            this.m_btnCe.Location = new System.Drawing.Point(12, 98);
            this.m_btnCe.Name = "m_btnCe";
            this.m_btnCe.Size = new System.Drawing.Size(64, 23);
            this.m_btnCe.TabIndex = 4;
            this.m_btnCe.Text = "当前节点";
            this.m_btnCe.UseVisualStyleBackColor = true;
            this.m_btnCe.Click += new System.EventHandler(this.Button_Ce_Click);
            //
            // m_btnOK
            //
            this.m_btnOK.Location = new System.Drawing.Point(12, 127);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(64, 23);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "确  定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.Button_OK_Click);
            //
            // m_btnReset
            //
            this.m_btnReset.Location = new System.Drawing.Point(82, 127);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(64, 23);
            this.m_btnReset.TabIndex = 4;
            this.m_btnReset.Text = "重  置";
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new System.EventHandler(this.Button_Reset_Click);
            //
            // m_btnClose
            //
            this.m_btnClose.Location = new System.Drawing.Point(154, 127);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(64, 23);
            this.m_btnClose.TabIndex = 4;
            this.m_btnClose.Text = "关  闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            //
            // ComponentPlaneThrough
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(237, 162);
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.MaximizeBox = false;
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnReset);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCe);
            this.Controls.Add(this.m_cmbRef);
            this.Controls.Add(this.m_txtPlaneNormal);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Name = "ComponentPlaneThrough";
            this.Text = "管件-平面移动投影";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 参数处理
        private void Init()
        {
            m_cmbRef.SetCurrentNode(m_curNode);
            m_lblName.Text = m_curNode.GetPdmsName();
            //设置默认的投影方向为相连管件的轴方向：
            GeDirection3d dir = GeDirection3d.DZ;
            // Order picks the end: when true the arrive point's axis is used, otherwise the leave
            // point's axis.
            if (PipeGlobalVar.Instance.Order)
            {
                GeAxis3d geAxis3d = (m_curNode as PipeComponent).GetArrivePoint().Axis;
                dir = geAxis3d.Direction;
            }
            else
            {
                dir = (m_curNode as PipeComponent).GetLeavePoint().Axis.Direction;
            }

            // The normal shown is the negated axis; for example, an axis along +Z gives a default
            // normal along -Z.
            m_txtPlaneNormal.Text = DirectionParse.ParseVectorToString(-dir);
            m_backNode = m_curNode.Clone() as NodeObject;
        }
        #endregion

        private void Button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void Button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // Works on a clone so the live node changes only through ModifyNodeBy; the early
                // returns leave it untouched.
                PipeComponent tempPipeComp = m_curNode.Clone() as PipeComponent;
                if (null == tempPipeComp)
                    return;

                Branch curBranch = tempPipeComp.Owner as Branch;
                if (null == curBranch)
                    return;
                GePoint3d curCenterPoint;

                // The plane passes through the previous component's leave point when Order is
                // true, or the next component's arrive point otherwise.
                if (PipeGlobalVar.Instance.Order)
                    curCenterPoint = curBranch.Prev(m_curNode as ITubeComponent).GetLeavePoint().Axis.Location;
                else
                    curCenterPoint = curBranch.Next(m_curNode as ITubeComponent).GetArrivePoint().Axis.Location;
                CurNormalPosition curPosition = new CurNormalPosition(curCenterPoint);
                GeDirection3d planeNormalDir = DirectionParse.ParseStringToVector((string)m_txtPlaneNormal.GetPelretecText());
                CurNormalDirection curNormalDir = new CurNormalDirection(planeNormalDir);
                CurElementPosition curElePos = new CurElementPosition();
                PreComponentDirection preDir = new PreComponentDirection(tempPipeComp);
                DesOrientPosition nextPos = m_cmbRef.GetSelectValue();
                PlaneMoveThroughAction toPointAction =
                    new PlaneMoveThroughAction(curPosition, curElePos, nextPos, preDir, curNormalDir);
                GePoint3d newPos=GePoint3d.Origin;
                // When GetNewPosition returns false, nothing is moved and no message is shown.
                if (!toPointAction.GetNewPosition(ref newPos))
                    return;

                // For example, a position of (0,0,100) and a new position of (0,0,250) give a move
                // of (0,0,150), which is applied to the clone only.
                GeVector3d moveVector = newPos - tempPipeComp.GetPos();
                tempPipeComp.TransformBy(moveVector);
                if (!CommonTransInterface.ModifyNodeBy(m_curNode, tempPipeComp, true))
                {
                    MessageBox.Show("轮廓投影操作失败！");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Failures in parsing the normal or building the action show up here as a message
                // box.
                MessageBox.Show(ex.Message, "错误提示");
            }
        }

        private void Button_Ce_Click(object sender, EventArgs e)
        {
            NodeObject activeNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (activeNode is PipeComponent)
            {
                // Init also replaces the backup, so Reset afterwards restores this newly chosen
                // node.
                m_curNode = activeNode as PipeComponent;
                Init();
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        private void Button_Reset_Click(object sender, EventArgs e)
        {
            if ((null == m_curNode) || (null == m_backNode))
                return;

            // The same backup object is passed on every reset, so pressing Reset repeatedly
            // restores the same state.
            if (!CommonTransInterface.ModifyNodeBy(m_curNode, m_backNode, true))
            {
                MessageBox.Show("重置操作失败！");
            }
        }
    }
} 
