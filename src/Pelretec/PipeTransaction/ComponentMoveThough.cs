/*
 * Runs a dialog that moves one pipe fitting to a new position, lets the user undo the move, and
 * can switch to a different fitting. The form keeps the fitting being edited and a snapshot clone
 * of it, both set by Init. OK takes a point from the neighbouring component on the fitting's
 * branch, the reference chosen in the combo box and the fitting's direction, moves a clone, and
 * commits it through ModifyNodeBy. Reset commits the snapshot the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Pelretec.CommandUI;
using Pelretec.FrameWork;
using Pelretec.Graphics;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design.DesignTransaction;

namespace Pelretec.PipeTransaction
{
    public class ComponentMoveThough : PelretecBaseForm
    {
        #region Fields

        private IContainer components;
        private Label label1;
        private Label m_lblName;
        private RefCombox m_cmbRef;
        private Button m_btnCe;
        private Button m_btnOK;
        private Button m_btnReset;
        private Button m_btnClose;
        private Label label2;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the four button handlers. The combo box is
        /// built with the components container, so Dispose releases it with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_cmbRef = new Pelretec.Design.DesignTransaction.RefCombox(this.components);
            this.m_btnCe = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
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
            this.m_cmbRef.Location = new System.Drawing.Point(65, 40);
            this.m_cmbRef.Name = "m_cmbRef";
            this.m_cmbRef.Size = new System.Drawing.Size(122, 20);
            this.m_cmbRef.TabIndex = 3;
            // 
            // m_btnCe
            // 
            this.m_btnCe.Location = new System.Drawing.Point(12, 66);
            this.m_btnCe.Name = "m_btnCe";
            this.m_btnCe.Size = new System.Drawing.Size(64, 23);
            this.m_btnCe.TabIndex = 4;
            this.m_btnCe.Text = "当前节点";
            this.m_btnCe.UseVisualStyleBackColor = true;
            this.m_btnCe.Click += new System.EventHandler(this.Button_Ce_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(12, 95);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(64, 23);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "确  定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // m_btnReset
            // 
            this.m_btnReset.Location = new System.Drawing.Point(82, 95);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(64, 23);
            this.m_btnReset.TabIndex = 4;
            this.m_btnReset.Text = "重  置";
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new System.EventHandler(this.Button_Reset_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(152, 95);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(64, 23);
            this.m_btnClose.TabIndex = 4;
            this.m_btnClose.Text = "关  闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "投影：";
            // 
            // ComponentMoveThough
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 132);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MaximizeBox = false;
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnReset);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCe);
            this.Controls.Add(this.m_cmbRef);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ComponentMoveThough";
            this.Text = "管件-移动投影";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region Constructors

        public ComponentMoveThough(NodeObject node)
        {
            // This must run before Init, because Init writes to the combo box and name label that
            // it creates.
            InitializeComponent();
            m_curNode = node;
            Init();
        }
        #endregion

        /// <summary>
        /// m_curNode is the fitting being edited; m_backNode is the snapshot that Reset restores.
        /// </summary>
        NodeObject m_curNode;
        NodeObject m_backNode;

        #region Methods

        void Init()
        {
            m_cmbRef.SetCurrentNode(m_curNode);
            m_lblName.Text = m_curNode.GetPdmsName();
            // The backup is taken only here, not after each apply, so Reset restores the state
            // from when the node was loaded, however many times OK was pressed.
            m_backNode = m_curNode.Clone() as NodeObject;
        }
        #endregion

        #region Private Methods

        private void Button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            // The move is worked out on a clone, so the node changes only if ModifyNodeBy accepts
            // the result.
            PipeComponent comp = m_curNode.Clone() as PipeComponent;
            // If the clone is not a PipeComponent, OK does nothing.
            if (comp == null)
                return;
            Branch branch = comp.Owner as Branch;
            // Only fittings owned by a Branch can be moved, because the start point comes from
            // their neighbours on that branch.
            if (branch == null)
                return;
            GePoint3d pos;
            
            // The Order flag chooses whether the neighbour's leave point before the fitting or its
            // arrive point after it gives the position.
            if (PipeGlobalVar.Instance.Order)
                pos = branch.Prev(m_curNode as ITubeComponent).GetLeavePoint().Axis.Location;
            else
                pos = branch.Next(m_curNode as ITubeComponent).GetArrivePoint().Axis.Location;

            CurNormalPosition _curNormalPosition = new CurNormalPosition(pos);
            CurElementPosition _curElementPosition = new CurElementPosition();
            // The direction is read from the clone before it is moved.
            PreComponentDirection _fWDirection = new PreComponentDirection((comp));
            // The user's projection reference in the combo box decides how the target position is
            // found.
            DesOrientPosition _desOrientPosition = m_cmbRef.GetSelectValue();
            MoveThroughAction action = new MoveThroughAction(_curNormalPosition, _curElementPosition, _desOrientPosition, _fWDirection);
            GePoint3d _newPos = GePoint3d.Origin;
            // When no target position is found, nothing is changed.
            if (!action.GetNewPosition(ref _newPos))
            {
                return;
            }
            // Translation from the current position to the target, e.g. (0,0,0) to (0,0,500)
            // shifts the fitting 500 along Z.
            GeVector3d move = _newPos - comp.GetPos();
            comp.TransformBy(move);

            // The original node and the moved clone are both passed in; if this fails, only a
            // message is shown and the clone is dropped.
            if (!CommonTransInterface.ModifyNodeBy(m_curNode, comp, true))
                System.Windows.Forms.MessageBox.Show("投影操作失败！");
        }

        private void Button_Ce_Click(object sender, EventArgs e)
        {
            NodeObject nd = Pelretec.FrameWork.Application.Instance().ActiveObject;
            // Any other kind of active object is refused, and the current fitting stays selected.
            if (nd is PipeComponent)
            {
                // Picking a new node re-runs Init, which replaces the backup; Reset can then no
                // longer restore the previous node.
                m_curNode = nd;
                Init();
                return;
            }
            MessageBox.Show("不能对该节点进行操作！");
        }
        #endregion

        private void Button_Reset_Click(object sender, EventArgs e)
        {
            // Until Init has run for a node, Reset has nothing to restore and does nothing.
            if (m_curNode == null || m_backNode == null)
                return;
            if (!CommonTransInterface.ModifyNodeBy(m_curNode, m_backNode, true))
                MessageBox.Show("重置操作失败！");
        }
    }

}
