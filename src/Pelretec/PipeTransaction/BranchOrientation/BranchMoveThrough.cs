/*
 * Dialog that moves the head or tail of one branch so that it lies on a reference position, along
 * a chosen direction. Init ties the dialog to a branch: it fills the controls, passes the node to
 * the reference combo, and snapshots the branch into m_backNode. OK computes the new end position
 * on a clone with MoveThroughAction and commits it through ModifyNodeBy, while Reset commits the
 * snapshot the same way. The head/tail combo and checkbox handlers refill the direction box from
 * the chosen end's port axis, and OK reads that box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.DesignOrientation;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using RalriNo;
using Pelretec.CommonTransaction;
using Pelretec.CommandUI;
using Pelretec.Design.DesignTransaction;

namespace Pelretec.PipeTransaction.BranchOrientation
{
    /// <summary>
    /// Dialog that projects the branch head or tail, along a direction, onto the reference position
    /// chosen in m_cmbRef. Edits are made on a clone, and Reset writes back the snapshot taken when
    /// the branch was picked.
    /// </summary>
    public class BranchMoveThrough : Pelretec.CommandUI.PelretecBaseForm
    {
        private Button m_btnCE;
        private Button m_btnReset;
        private Button m_btnOK;
        private Button m_btnCancel;
        private ComboBox m_cmbHTSel;
        private Label m_lblName;
        private Pelretec.Forms.PelretecTextBox m_txtDirection;
        private Label label2;
        /// <summary>
        /// Supplies the target position for the projection; OK reads its current selection each
        /// time it is pressed.
        /// </summary>
        private RefCombox m_cmbRef;
        private CheckBox m_ckDefault;

        /// <summary>
        /// Must hold a Branch: Init and both handlers cast it with as and dereference the result,
        /// so any other node throws a NullReferenceException.
        /// </summary>
        NodeObject m_curNode = null;            //当前节点
        /// <summary>
        /// Taken in Init, so Reset undoes every OK applied since this branch was last picked.
        /// </summary>
        NodeObject m_backNode = null;           //当前节点的备份
        
        #region 构造函数
        /// <summary>
        /// The node passed in must be a Branch, for the reasons given on m_curNode.
        /// </summary>
        public BranchMoveThrough(NodeObject node)
        {
            InitializeComponent();
            // Must be assigned before Init, because setting the combo index and checkbox there can
            // raise handlers that cast m_curNode to Branch.
            m_curNode = node;
            Init();
        }
        #endregion

        //初始化方法
        private void Init()
        {
            // On the first Init the index changes from -1 to 0, so HTSel_SelectedIndexChanged runs
            // and fills the head direction. On later calls it is already 0 and no event fires.
            m_cmbHTSel.SelectedIndex = 0;
            m_ckDefault.Checked = true;

            // Given the node again on every Init, so the reference list follows a branch picked
            // with Button_CE_Click.
            m_cmbRef.SetCurrentNode(m_curNode);
            m_lblName.Text = m_curNode.GetPdmsName();

            // Starts from the head port to match index 0. If the checkbox was already checked, its
            // handler does not run and does not fill this in.
            GeDirection3d tmp = (m_curNode as Branch).GetBranchHeadPort().Axis.Direction;
            m_txtDirection.Text = DirectionParse.ParseVectorToString(tmp);

            //备份当前的节点
            m_backNode = (m_curNode.Clone() as NodeObject);
        }

        /// <summary>
        /// Replaces the dialog's branch with the application's active object, but only if it is a
        /// Branch; otherwise the current branch and its backup stay as they were.
        /// </summary>
        private void Button_CE_Click(object sender, EventArgs e)
        {
            NodeObject activeNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
            // Only branches are accepted, so the Branch casts in the handlers have a target.
            if((activeNode as Branch) != null)
            {
                m_curNode = activeNode;
                // Init also retakes the backup, so Reset then refers to the newly picked branch.
                Init();
            }
            else
                MessageBox.Show("不能对该节点进行操作！");
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // Work on a clone so the model changes only through ModifyNodeBy. Every early
                // return leaves it as it was.
                Branch clone_node = (m_curNode.Clone() as Branch);
                if (clone_node == null)
                {
                    return;
                }
                // The combo is a DropDownList, so users cannot type values and only the indexes
                // -1, 0 and 1 can occur.
                int ht = m_cmbHTSel.SelectedIndex;                      //获得分支的Head或者Tail，0：Head， 1：Tail
                // SelectedIndex is -1 when nothing is selected.
                if (ht < 0 || ht > 1)
                {
                    return;
                }
                ITubeComponent cloneItc = null;
                if (ht == 0)
                {
                    cloneItc = clone_node.GetBranchHead();
                }
                else
                {
                    cloneItc = clone_node.GetBranchTail();
                }

                // Read even while the box is disabled. In that case it holds the port direction
                // written by the handlers.
                GeDirection3d direc = DirectionParse.ParseStringToVector((string)m_txtDirection.GetPelretecText());
                // Built from the clone's end, so computing the new position reads the same
                // coordinates as the model without touching it.
                CurNormalPosition position = new CurNormalPosition(cloneItc.GetPos());
                CurNormalDirection normaldirection = new CurNormalDirection(direc);
                // If the combo has no usable selection, whatever this returns goes straight into
                // MoveThroughAction; a failure there ends in the catch or in an early return.
                DesOrientPosition secondPos = m_cmbRef.GetSelectValue();

                //移动投影操作
                MoveThroughAction moveaction = new MoveThroughAction(position, position, secondPos, normaldirection);

                // Only a starting value; it is used only when GetNewPosition returns true and has
                // written the result.
                GePoint3d OutPos = GePoint3d.Origin;
                //确定新位置
                if (!moveaction.GetNewPosition(ref OutPos))
                {
                    // No position found: nothing is applied and no message is shown.
                    return;
                }

                //设置新的坐标
                cloneItc.SetPos(OutPos);

                // The clone's only change is the moved end, so the whole clone can be applied in
                // one call. On failure m_backNode is untouched and Reset still works.
                if (!CommonTransInterface.ModifyNodeBy(m_curNode, clone_node, true))
                {
                    MessageBox.Show("距离移动操作失败！");
                }
            }
            catch (Exception ex)
            {
                // A failed cast of a text box value also lands here.
                MessageBox.Show(ex.Message);
            }
        }

        private void Button_Reset_Click(object sender, EventArgs e)
        {
            if (m_curNode == null || m_backNode == null)
            {
                return;
            }
            // m_backNode is never replaced here, so pressing Reset again restores the same
            // snapshot. The direction text and combo are not refreshed.
            if (!CommonTransInterface.ModifyNodeBy(m_curNode, m_backNode, true))
            {
                MessageBox.Show("重置操作失败！");
            }
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            // Only closes the dialog. Changes already applied by OK stay in the model.
            Close();
        }

        //CheckBox改变时的调用
        private void CheckDefault_CheckedChanged(object sender, EventArgs e)
        {
            //如果用标
            if (m_ckDefault.Checked == true)
            {
                // Any index other than 0, including -1, takes the tail port.
                if (m_cmbHTSel.SelectedIndex == 0) //如果是Head
                {
                    GeDirection3d tmp = (m_curNode as Branch).GetBranchHeadPort().Axis.Direction;
                    m_txtDirection.Text = DirectionParse.ParseVectorToString(tmp);
                }
                else
                {
                    GeDirection3d tmp = (m_curNode as Branch).GetBranchTailPort().Axis.Direction;
                    m_txtDirection.Text = DirectionParse.ParseVectorToString(tmp);
                }
                // The box stays locked to the port direction until the checkbox is cleared.
                // Switching head or tail meanwhile updates it through HTSel_SelectedIndexChanged.
                m_txtDirection.Enabled = false;
                
            }
            else
            {
                // The last port direction stays in the box as a starting value for editing.
                m_txtDirection.Enabled = true;
            }
        }

        //下拉菜单改变时的调用
        private void HTSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Overwrites the direction even when the checkbox is clear, discarding a typed
            // direction.
            if (m_cmbHTSel.SelectedIndex == 0) //如果是Head
            {
                // Reads the current branch rather than the clone, so after an OK the port axis
                // reflects the committed model.
                GeDirection3d tmp = (m_curNode as Branch).GetBranchHeadPort().Axis.Direction;
                m_txtDirection.Text = DirectionParse.ParseVectorToString(tmp);
            }
            else
            {
                GeDirection3d tmp = (m_curNode as Branch).GetBranchTailPort().Axis.Direction;
                m_txtDirection.Text = DirectionParse.ParseVectorToString(tmp);
            }
        }


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// The container is created first because m_cmbRef takes it in its constructor, and Dispose
        /// later disposes this container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_btnCE = new System.Windows.Forms.Button();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_cmbHTSel = new System.Windows.Forms.ComboBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtDirection = new Pelretec.Forms.PelretecTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cmbRef = new Pelretec.Design.DesignTransaction.RefCombox(this.components);
            this.m_ckDefault = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_btnCE
            // 
            this.m_btnCE.Location = new System.Drawing.Point(12, 96);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(63, 23);
            this.m_btnCE.TabIndex = 0;
            this.m_btnCE.Text = "当前节点";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += new System.EventHandler(this.Button_CE_Click);
            // 
            // m_btnReset
            // 
            this.m_btnReset.Location = new System.Drawing.Point(136, 128);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(63, 23);
            this.m_btnReset.TabIndex = 0;
            this.m_btnReset.Text = "重  置";
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new System.EventHandler(this.Button_Reset_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(12, 128);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(63, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "确  定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(257, 128);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(63, 23);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = "关  闭";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // m_cmbHTSel
            // 
            this.m_cmbHTSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbHTSel.FormattingEnabled = true;
            this.m_cmbHTSel.Items.AddRange(new object[] {
            "Head",
            "Tail"});
            this.m_cmbHTSel.Location = new System.Drawing.Point(14, 11);
            this.m_cmbHTSel.Name = "m_cmbHTSel";
            this.m_cmbHTSel.Size = new System.Drawing.Size(82, 20);
            this.m_cmbHTSel.TabIndex = 1;
            this.m_cmbHTSel.SelectedIndexChanged += new System.EventHandler(this.HTSel_SelectedIndexChanged);
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(134, 16);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(0, 12);
            this.m_lblName.TabIndex = 2;
            // 
            // m_txtDirection
            // 
            this.m_txtDirection.AcceptsReturn = true;
            this.m_txtDirection.InputType = Pelretec.Forms.TextType.eDirection;
            this.m_txtDirection.Location = new System.Drawing.Point(62, 37);
            this.m_txtDirection.Name = "m_txtDirection";
            this.m_txtDirection.Size = new System.Drawing.Size(157, 21);
            this.m_txtDirection.TabIndex = 3;
            this.m_txtDirection.Text = "unset";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "方向：";
            // 
            // m_cmbRef
            // 
            this.m_cmbRef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            "输入坐标",
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标"});
            this.m_cmbRef.Location = new System.Drawing.Point(12, 67);
            this.m_cmbRef.Name = "m_cmbRef";
            this.m_cmbRef.Size = new System.Drawing.Size(122, 20);
            this.m_cmbRef.TabIndex = 4;
            // 
            // m_ckDefault
            // 
            this.m_ckDefault.AutoSize = true;
            this.m_ckDefault.Location = new System.Drawing.Point(226, 40);
            this.m_ckDefault.Name = "m_ckDefault";
            this.m_ckDefault.Size = new System.Drawing.Size(96, 16);
            this.m_ckDefault.TabIndex = 5;
            this.m_ckDefault.Text = "使用分支方向";
            this.m_ckDefault.UseVisualStyleBackColor = true;
            this.m_ckDefault.CheckedChanged += new System.EventHandler(this.CheckDefault_CheckedChanged);
            // 
            // BranchMoveThrough
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(337, 160);
            this.Controls.Add(this.m_ckDefault);
            this.Controls.Add(this.m_cmbRef);
            this.Controls.Add(this.m_txtDirection);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.m_cmbHTSel);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnReset);
            this.Controls.Add(this.m_btnCE);
            this.MaximizeBox = false;
            this.Name = "BranchMoveThrough";
            this.Text = "分支-移动投影";
            this.ResumeLayout(false);
            this.PerformLayout();

        }        

        #endregion

        #region 变量声明
        private System.ComponentModel.IContainer components;
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is set in InitializeComponent, so it is null only if disposal happens
            // before construction finishes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
