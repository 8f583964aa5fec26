using System;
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
    /// 分支-移动轮廓：moves the branch head or tail along a direction until it keeps the given
    /// clearance from the reference chosen in m_cmbRef (MoveClearanceAction, as ComponentMoveClearance
    /// does for a component). Edits are made on a clone; Reset writes back the snapshot taken when
    /// the branch was picked, as in BranchMoveThrough.
    /// </summary>
    public class BranchMoveClearance : Pelretec.CommandUI.PelretecBaseForm
    {
        private Button m_btnCE;
        private Button m_btnReset;
        private Button m_btnOK;
        private Button m_btnCancel;
        private ComboBox m_cmbHTSel;
        private Label m_lblName;
        private Pelretec.Forms.PelretecTextBox m_txtDirection;
        private Pelretec.Forms.PelretecTextBox m_txtDistance;
        private Label label2;
        private Label label3;
        private FlagCombox m_cmbFlag;
        private RefCombox m_cmbRef;

        NodeObject m_curNode = null;            //当前节点
        NodeObject m_backNode = null;           //当前节点的备份

        public BranchMoveClearance(NodeObject node)
        {
            InitializeComponent();
            m_curNode = node;
            Init();
        }

        private void Init()
        {
            // This can raise HTSel_SelectedIndexChanged, which reads m_curNode as a Branch.
            // m_curNode must be assigned before Init runs.
            m_cmbHTSel.SelectedIndex = 0;
            m_cmbRef.SetCurrentNode(m_curNode);
            m_lblName.Text = m_curNode.GetPdmsName();
            m_txtDistance.Text = "0";

            // Requires a Branch. For any other node the cast gives null and this line throws.
            GeDirection3d tmp = (m_curNode as Branch).GetBranchHeadPort().Axis.Direction;
            m_txtDirection.Text = DirectionParse.ParseVectorToString(tmp);

            //备份当前的节点
            m_backNode = (m_curNode.Clone() as NodeObject);
        }

        private void Button_CE_Click(object sender, EventArgs e)
        {
            // Only a Branch is taken. Otherwise the dialog keeps the branch it already has.
            NodeObject activeNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if ((activeNode as Branch) != null)
            {
                m_curNode = activeNode;
                Init();
            }
            else
                MessageBox.Show("不能对该节点进行操作！");
        }

        /// <summary>
        /// OK does not close the dialog, so moves can be repeated and then reverted with Reset.
        /// </summary>
        private void Button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // The new position is worked out and set on a clone. If anything fails before
                // Perform commits, m_curNode is unchanged.
                Branch clone_node = (m_curNode.Clone() as Branch);
                if (clone_node == null)
                {
                    return;
                }
                int ht = m_cmbHTSel.SelectedIndex;                      //0：Head， 1：Tail
                if (ht < 0 || ht > 1)
                {
                    return;
                }
                // cloneItc belongs to clone_node, so moving it changes the clone that Perform
                // commits.
                ITubeComponent cloneItc = (ht == 0) ? clone_node.GetBranchHead() : clone_node.GetBranchTail();

                GeDirection3d direc = DirectionParse.ParseStringToVector((string)m_txtDirection.GetPelretecText());
                double dis = (double)m_txtDistance.GetPelretecText();
                CurNormalPosition position = new CurNormalPosition(cloneItc.GetPos());
                CurNormalDirection normaldirection = new CurNormalDirection(direc);
                PelretecPosStyle style = m_cmbFlag.SelectedItem as PelretecPosStyle;
                DesOrientPosition refPos = m_cmbRef.GetSelectValue();

                MoveClearanceAction moveaction = new MoveClearanceAction(position, position, dis, normaldirection, refPos, style);

                GePoint3d OutPos = GePoint3d.Origin;
                // If no position can be found, OK returns without a message and nothing changes.
                if (!moveaction.GetNewPosition(ref OutPos))
                {
                    return;
                }

                // Virtual, so a subclass can change how the moved end is applied and committed.
                Perform(clone_node, ht, cloneItc, OutPos);
            }
            catch (Exception ex)
            {
                // Parse errors in the direction or distance also arrive here. They are shown as a
                // message and the dialog stays open.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Puts the end (ht 0: head, 1: tail) of the clone at its new position and commits the clone.
        /// </summary>
        protected virtual void Perform(Branch clone_node, int ht, ITubeComponent cloneItc, GePoint3d OutPos)
        {
            cloneItc.SetPos(OutPos);

            if (!CommonTransInterface.ModifyNodeBy(m_curNode, clone_node, true))
            {
                MessageBox.Show("轮廓移动操作失败！");
            }
        }

        /// <summary>
        /// The branch the dialog works on.
        /// </summary>
        protected Branch CurrentBranch
        {
            get { return m_curNode as Branch; }
        }

        private void Button_Reset_Click(object sender, EventArgs e)
        {
            if (m_curNode == null || m_backNode == null)
            {
                return;
            }
            // Commits the snapshot through the same call that OK uses.
            if (!CommonTransInterface.ModifyNodeBy(m_curNode, m_backNode, true))
            {
                MessageBox.Show("重置操作失败！");
            }
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void HTSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            GeDirection3d tmp;
            if (m_cmbHTSel.SelectedIndex == 0) //如果是Head
            {
                // Each time Head or Tail is chosen, any direction typed earlier is replaced by
                // that end's port axis direction.
                tmp = (m_curNode as Branch).GetBranchHeadPort().Axis.Direction;
            }
            else
            {
                tmp = (m_curNode as Branch).GetBranchTailPort().Axis.Direction;
            }
            m_txtDirection.Text = DirectionParse.ParseVectorToString(tmp);
        }

        #region Windows 窗体设计器生成的代码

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
            this.m_txtDistance = new Pelretec.Forms.PelretecTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cmbFlag = new Pelretec.Design.DesignTransaction.FlagCombox(this.components);
            this.m_cmbRef = new Pelretec.Design.DesignTransaction.RefCombox(this.components);
            this.SuspendLayout();
            // 
            // m_btnCE
            // 
            this.m_btnCE.Location = new System.Drawing.Point(12, 124);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(63, 23);
            this.m_btnCE.TabIndex = 0;
            this.m_btnCE.Text = "当前节点";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += new System.EventHandler(this.Button_CE_Click);
            // 
            // m_btnReset
            // 
            this.m_btnReset.Location = new System.Drawing.Point(136, 156);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(63, 23);
            this.m_btnReset.TabIndex = 0;
            this.m_btnReset.Text = "重  置";
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new System.EventHandler(this.Button_Reset_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(12, 156);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(63, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "确  定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(257, 156);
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "方向：";
            // 
            // m_txtDirection
            // 
            this.m_txtDirection.AcceptsReturn = true;
            this.m_txtDirection.InputType = Pelretec.Forms.TextType.eDirection;
            this.m_txtDirection.Location = new System.Drawing.Point(85, 37);
            this.m_txtDirection.Name = "m_txtDirection";
            this.m_txtDirection.Size = new System.Drawing.Size(157, 21);
            this.m_txtDirection.TabIndex = 3;
            this.m_txtDirection.Text = "unset";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "轮廓距离：";
            // 
            // m_txtDistance
            // 
            this.m_txtDistance.AcceptsReturn = true;
            this.m_txtDistance.InputType = Pelretec.Forms.TextType.eDouble;
            this.m_txtDistance.Location = new System.Drawing.Point(85, 64);
            this.m_txtDistance.Name = "m_txtDistance";
            this.m_txtDistance.Size = new System.Drawing.Size(157, 21);
            this.m_txtDistance.TabIndex = 4;
            this.m_txtDistance.Text = "0";
            // 
            // m_cmbFlag
            // 
            this.m_cmbFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbFlag.FormattingEnabled = true;
            this.m_cmbFlag.Location = new System.Drawing.Point(12, 94);
            this.m_cmbFlag.Name = "m_cmbFlag";
            this.m_cmbFlag.Size = new System.Drawing.Size(94, 20);
            this.m_cmbFlag.TabIndex = 5;
            // 
            // m_cmbRef
            // 
            this.m_cmbRef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbRef.FormattingEnabled = true;
            this.m_cmbRef.Location = new System.Drawing.Point(120, 94);
            this.m_cmbRef.Name = "m_cmbRef";
            this.m_cmbRef.Size = new System.Drawing.Size(122, 20);
            this.m_cmbRef.TabIndex = 6;
            // 
            // BranchMoveClearance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(337, 188);
            this.Controls.Add(this.m_cmbRef);
            this.Controls.Add(this.m_cmbFlag);
            this.Controls.Add(this.m_txtDistance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_txtDirection);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.m_cmbHTSel);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnReset);
            this.Controls.Add(this.m_btnCE);
            this.MaximizeBox = false;
            this.Name = "BranchMoveClearance";
            this.Text = "分支-移动轮廓";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
