/*
 * A dialog that drags the head or tail of a pipe branch along a direction toward a chosen
 * reference position. m_curBranch is the shared state: the constructor and the current-node button
 * set it and then call Init, which fills the controls from it. The head/tail selector rewrites the
 * direction text. Apply reads that text, asks MoveThroughAction for a new position, and drags the
 * chosen end component by the offset from its arrive point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design.DesignTransaction;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;

namespace Pelretec.PipeTransaction.BranchOrientation
{
    /// <summary>
    /// Dialog that drags a branch's head or tail along a direction until it reaches the reference
    /// position picked in m_cmbRef.
    /// </summary>
    public class BranchDragThrough : PelretecBaseForm
    {
        /// <summary>
        /// The branch every handler reads. Only the current-node button replaces it, and it calls
        /// Init again afterwards.
        /// </summary>
        Branch m_curBranch;

        private System.ComponentModel.IContainer components;
        Button m_btnClose;
        Button m_btnApply;
        Button m_btnCE;
        Pelretec.Forms.PelretecTextBox m_txtDirection;
        Label label3;
        ComboBox m_cmbHTSel;
        Label label1;
        private RefCombox m_cmbRef;
        Label m_lblName;

        /// <summary>
        /// The node must be a Branch. Otherwise m_curBranch is null and Init throws.
        /// </summary>
        public BranchDragThrough(NodeObject node)
        {
            InitializeComponent();
            m_curBranch = node as Branch;
            // m_curBranch must be assigned before Init runs. Init's first selection fires
            // HTSel_SelectedIndexChanged, which dereferences the branch.
            Init();
        }
        private void Init()
        {
            // Setting the index raises SelectedIndexChanged only when the index actually changes.
            // The next two lines reset the direction anyway, so it also refreshes after switching
            // branches while Head is already selected.
            m_cmbHTSel.SelectedIndex = 0;
            GeDirection3d geDirection3d = m_curBranch.GetBranchHead().GetArrivePoint().Axis.Direction;
            m_txtDirection.Text = DirectionParse.ParseVectorToString(geDirection3d);
            m_cmbRef.SetCurrentNode(m_curBranch);
            m_lblName.Text = m_curBranch.GetPdmsName();
            m_cmbRef.SelectedIndex = 0;
        }
        private void Button_CE_Click(object sender, EventArgs e)
        {
            NodeObject activeNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
            // A null active object returns silently, while a non-branch object gets a message.
            if (null == activeNode)
                return;

            if (activeNode is Branch)
            {
                m_curBranch = activeNode as Branch;
                // Re-running Init makes the name, direction, reference list and end selection
                // follow the new branch.
                Init();
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                BranchEndComponent tempComp = null;
                // Index 0 means Head, anything else means Tail. The start point is the arrive
                // point in both cases.
                if (m_cmbHTSel.SelectedIndex == 0)
                {
                    tempComp = m_curBranch.GetBranchHead();
                }
                else
                {
                    tempComp = m_curBranch.GetBranchTail();
                }
                // Both ends start from their arrive point. The selector only changes which
                // component is dragged.
                GePoint3d curPos = tempComp.GetArrivePoint().Axis.Location;
                CurNormalPosition curPosition = new CurNormalPosition(curPos);
                // The text is read at click time, so a direction the user typed replaces the
                // default set by the end selector.
                GeDirection3d curNormalDirection = DirectionParse.ParseStringToVector(m_txtDirection.Text);
                CurNormalDirection curNormalDir = new CurNormalDirection(curNormalDirection);
                DesOrientPosition to = m_cmbRef.GetSelectValue();
                MoveThroughAction toPointAction =
                    new MoveThroughAction(curPosition, curPosition, to, curNormalDir);
                GePoint3d newPos = GePoint3d.Origin;
                // A false result ends the click with nothing dragged and no message shown.
                if (!toPointAction.GetNewPosition(ref newPos))
                    return;
                // For example, a start at (0,0,0) and a projected point at (0,0,500) drag the end
                // by (0,0,500).
                GeVector3d v = newPos - curPos;
                // The end component is moved by the offset rather than placed at newPos directly.
                DragElementAction.DragSth(tempComp, v);
            }
            catch (System.Exception er)
            {
                // Exceptions from parsing the direction text or from either action end here and
                // are shown only as their message.
                System.Windows.Forms.MessageBox.Show(er.Message);
            }
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            // Close only shuts the form; drags already applied stay applied.
            Close();
        }

        /// <summary>
        /// Switching the end overwrites any direction already typed. The head uses its arrive axis
        /// and the tail its leave axis.
        /// </summary>
        private void HTSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            GeDirection3d geDirection3d = GeDirection3d.DZ;
            if (m_cmbHTSel.SelectedIndex == 0)
            {
                GeAxis3d geAxis3d = m_curBranch.GetBranchHead().GetArrivePoint().Axis;
                geDirection3d = geAxis3d.Direction;
            }
            else
            {
                geDirection3d = m_curBranch.GetBranchTail().GetLeavePoint().Axis.Direction;
            }
            // This runs on every index change, so switching ends discards a hand-typed direction.
            m_txtDirection.Text = DirectionParse.ParseVectorToString(geDirection3d);
        }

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
        /// The Head/Tail items and the SelectedIndexChanged handler are attached here, before
        /// m_curBranch exists. The handler therefore fires only once Init sets the index.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_btnApply = new System.Windows.Forms.Button();
            this.m_btnCE = new System.Windows.Forms.Button();
            this.m_txtDirection = new Pelretec.Forms.PelretecTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cmbHTSel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmbRef = new Pelretec.Design.DesignTransaction.RefCombox(this.components);
            this.m_lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // m_btnClose
            //
            this.m_btnClose.Location = new System.Drawing.Point(159, 132);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(68, 23);
            this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = "关 闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            //
            // m_btnApply
            //
            this.m_btnApply.Location = new System.Drawing.Point(12, 132);
            this.m_btnApply.Name = "m_btnApply";
            this.m_btnApply.Size = new System.Drawing.Size(68, 23);
            this.m_btnApply.TabIndex = 0;
            this.m_btnApply.Text = "应\u3000用";
            this.m_btnApply.UseVisualStyleBackColor = true;
            this.m_btnApply.Click += new System.EventHandler(this.Button_Apply_Click);
            //
            // m_btnCE
            //
            this.m_btnCE.Location = new System.Drawing.Point(12, 102);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(68, 23);
            this.m_btnCE.TabIndex = 0;
            this.m_btnCE.Text = "当前节点";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += new System.EventHandler(this.Button_CE_Click);
            //
            // m_txtDirection
            //
            this.m_txtDirection.AcceptsReturn = true;
            this.m_txtDirection.InputType = Pelretec.Forms.TextType.eDirection;
            this.m_txtDirection.Location = new System.Drawing.Point(61, 45);
            this.m_txtDirection.Name = "m_txtDirection";
            this.m_txtDirection.Size = new System.Drawing.Size(166, 21);
            this.m_txtDirection.TabIndex = 1;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "方向：";
            //
            // m_cmbHTSel
            //
            this.m_cmbHTSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbHTSel.FormattingEnabled = true;
            this.m_cmbHTSel.Items.AddRange(new object[] {
            "Head",
            "Tail"});
            this.m_cmbHTSel.Location = new System.Drawing.Point(14, 9);
            this.m_cmbHTSel.Name = "m_cmbHTSel";
            this.m_cmbHTSel.Size = new System.Drawing.Size(55, 20);
            this.m_cmbHTSel.TabIndex = 3;
            this.m_cmbHTSel.SelectedIndexChanged += new System.EventHandler(this.HTSel_SelectedIndexChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "投影：";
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
            "输入坐标",
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标",
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标"});
            this.m_cmbRef.Location = new System.Drawing.Point(61, 72);
            this.m_cmbRef.Name = "m_cmbRef";
            this.m_cmbRef.Size = new System.Drawing.Size(116, 20);
            this.m_cmbRef.TabIndex = 4;
            //
            // m_lblName
            //
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(76, 13);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(0, 12);
            this.m_lblName.TabIndex = 2;
            //
            // BranchDragThrough
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(246, 168);
            this.Controls.Add(this.m_cmbRef);
            this.Controls.Add(this.m_cmbHTSel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_txtDirection);
            this.Controls.Add(this.m_btnCE);
            this.Controls.Add(this.m_btnApply);
            this.Controls.Add(this.m_btnClose);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.Name = "BranchDragThrough";
            this.Text = "分支-拖动投影";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
