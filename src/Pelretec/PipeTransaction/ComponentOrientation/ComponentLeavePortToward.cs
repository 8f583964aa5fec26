/*
 * Turns an elbow or bend about the axis of its neighbour in the branch, so that its free end
 * points along a chosen direction. PipeGlobalVar.Instance.Order picks which end is free: the leave
 * end when true, with the neighbour before it, or the arrive end when false, with the neighbour
 * after it. Init shows the current node and keeps a clone for Reset. Apply works out a target
 * direction, and ComponentTowardsTo rotates a clone of the node and writes it back through
 * CommonTransInterface.ModifyNodeBy.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using RalriNo;
using Pelretec.CommandUI;
using Pelretec.Design.DesignOrientation;
using Pelretec.CommonTransaction;


namespace Pelretec.PipeTransaction.ComponentOrientation
{
    /// <summary>
    /// 定位流入/流出端的朝向
    /// </summary>
    public class ComponentLeavePortToward : PelretecBaseForm
    {
        /// <summary>
        /// m_curNode is the node being edited, set by the constructor or the current-node button;
        /// m_backNode is the clone taken by Init, and Reset writes it back.
        /// </summary>
        private NodeObject m_curNode = null;
        private NodeObject m_backNode = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.ComboBox m_cmbTowards;
        private Pelretec.Forms.PelretecTextBox m_txtDirection;
        private System.Windows.Forms.Button m_btnCE;
        private System.Windows.Forms.Button m_btnApply;
        private System.Windows.Forms.Button m_btnReset;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.CheckBox m_ckIsAngleChange;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="node"></param>
        public ComponentLeavePortToward(NodeObject node)
        {
            // InitializeComponent must run first, because Init writes into the text box, check box
            // and combo box it creates.
            InitializeComponent();
            m_curNode = node;
            Init();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            PipeComponent com = m_curNode as PipeComponent;
            // If the node is not a PipeComponent, the controls keep their designer defaults and no
            // backup is taken, so Reset does nothing.
            if (com == null)
            {
                return;
            }
            // The shown direction is the free end: the leave point when Order is true, else the
            // arrive point, the same choice InitDirection makes after Apply.
            GeDirection3d direction = Design.DesignOrientation.PipeGlobalVar.Instance.Order ? com.GetLeavePoint().Axis.Direction : com.GetArrivePoint().Axis.Direction;
            this.m_txtDirection.Text = DirectionParse.ParseVectorToString(direction);

            this.m_ckIsAngleChange.Checked = false;
            // Selecting index 0 (typed direction) fires Towards_SelectedIndexChanged when the
            // index changes, which enables the text box.
            this.m_cmbTowards.SelectedIndex = 0;

            m_lblName.Text = com.GetPdmsName();

            // The backup is taken only here, so Reset returns to the state at the last Init, not
            // the state before the last Apply.
            m_backNode = m_curNode.Clone() as NodeObject;
        }
        /// <summary>
        /// 当前节点按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_CE_Click(object sender, System.EventArgs e)
        {
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (node is PipeComponent)
            {
                // Only ELBO and BEND components are accepted; anything else leaves m_curNode and
                // the backup unchanged.
                if ((node.Type == "ELBO") || (node.Type == "BEND"))
                {
                    m_curNode = node;
                    Init();
                }
                else
                {
                    MessageBox.Show("该管件的出口端方向不可改变！");
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }
        /// <summary>
        /// 重置按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Reset_Click(object sender, System.EventArgs e)
        {
            if ((m_curNode == null) || (m_backNode == null))
            {
                return;
            }
            // Copies the saved clone's state back onto the live node; a false return only raises a
            // message.
            if (!CommonTransInterface.ModifyNodeBy(m_curNode, m_backNode, true))
            {
                MessageBox.Show("重置操作失败！");
            }
        }
        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Close_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 应用按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Apply_Click(object sender, System.EventArgs e)
        {
            int index = this.m_cmbTowards.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected.
            if (index < 0)
            {
                return;
            }

            bool ret = false;
            // DZ only satisfies definite assignment; dir is used only when a getter returns true.
            GeDirection3d dir = GeDirection3d.DZ;
            try
            {
                // Cases follow the combo item order: typed direction, next element, branch head,
                // branch tail.
                switch (index)
                {
                    case 0:
                        ret = GetInputDirection(out dir);
                        break;
                    case 1:
                        ret = GetTowardsNextElement(out dir);
                        break;
                    case 2:
                        ret = GetTowardsBranchHead(out dir);
                        break;
                    case 3:
                        ret = GetTowardsBranchTail(out dir);
                        break;
                }
                if (ret)
                {
                    ComponentTowardsTo(dir);
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// 朝向
        /// </summary>
        /// <param name="vtNewDirection"></param>
        private void ComponentTowardsTo(GeDirection3d vtNewDirection)
        {
            // All changes go to a clone, so every early return leaves the model untouched; only
            // ModifyNodeBy at the end touches the live node.
            PipeComponent component = m_curNode.Clone() as PipeComponent;
            Branch branch = m_curNode.Owner as Branch;
            if (component == null || branch == null)
            {
                return;
            }
            bool bWard = PipeGlobalVar.Instance.Order;
            // The neighbour is on the connected side: Prev when Order is true (connected end is
            // arrive), Next when false (connected end is leave).
            ITubeComponent adjCom = bWard ? branch.Prev(m_curNode as ITubeComponent) : branch.Next(m_curNode as ITubeComponent);
            //获取相邻元件的朝向，作为定位管件的依据
            GeAxis3d adjAxis = bWard ? adjCom.GetLeavePoint().Axis : adjCom.GetArrivePoint().Axis;
            //确保当前管件的流入/流出端方向与相邻元件的方向相反
            AjustPortOppositeToAxis(component, adjAxis, bWard);

            //朝向的方向不与相邻元件平行
            if (vtNewDirection.IsParallelTo(adjAxis.Direction, 1e-6))
            {
                MessageBox.Show("不能朝向此方向！");
                return;
            }

            //朝向方向在adjAxis的垂直平面上的投影
            GeVector3d vtProject = DesCalculator.DirectionProject(vtNewDirection, adjAxis.Direction);
            // A second guard for a target that passed the parallel test but still projects to less
            // than 1e-6 on the plane perpendicular to the neighbour axis.
            if (vtProject.Magnitude < 1e-6)
            {
                MessageBox.Show("不能朝向此方向！");
                return;
            }

            // 当前管件的朝向
            GeDirection3d direction = bWard ? component.GetLeavePoint().Axis.Direction : component.GetArrivePoint().Axis.Direction;
            //当前管件的流入/流出端方向到相邻元件朝向的投影
            GeVector3d vtOriDir = DesCalculator.DirectionProject(direction, adjAxis.Direction);

            // The signed angle about the neighbour axis from the free end's projection to the
            // target's projection; rotating about adjAxis, which passes through the neighbour
            // port, keeps the connected end on that axis. If the two projections already coincide,
            // the angle is 0 and the rotation changes nothing.
            double angle = vtOriDir.AngleWithRefTo(vtProject, adjAxis.Direction);
            GeTransformation3d trans = GeTransformation3d.Rotation(adjAxis, angle);
            component.TransformBy(trans);

            //修改角度 允许为零, argle 取值范围 0 ~ 180度, 方向无约束
            if (m_ckIsAngleChange.Checked)
            {
                // The angle between the neighbour axis and the target, in radians, becomes
                // degrees: a target perpendicular to the axis gives π/2, so Angle becomes 90.
                double dArg = adjAxis.Direction.AngleTo(vtNewDirection);
                component.Angle = dArg * 180 / Math.PI;
            }

            //确保修改后当前管件的流入/流出端方向与相邻元件的方向相反
            AjustPortOppositeToAxis(component, adjAxis, bWard);

            // The connected end is aligned again here because changing Angle can move it.
            if (!CommonTransInterface.ModifyNodeBy(m_curNode, component, true))
            {
                MessageBox.Show("管件出口定位失败！");
                return;
            }
            // The text box is refreshed from the clone that was just written, showing the new
            // free-end direction.
            InitDirection(component,bWard);
        }
        /// <summary>
        /// 确保com的流入/流出端方向与axis相反
        /// </summary>
        /// <param name="com"></param>
        /// <param name="axis"></param>
        /// <param name="bWard"></param>
        private void AjustPortOppositeToAxis(PipeComponent com, GeAxis3d axis, bool bWard)
        {
            // Reads the connected end (arrive when bWard, else leave); if it already points
            // against the axis within 1e-6, nothing is turned.
            GeDirection3d direction = bWard ? com.GetArrivePoint().Axis.Direction : com.GetLeavePoint().Axis.Direction;
            if (!direction.IsOppositeTo(axis.Direction, 1e-6))
            {
                // The rotation axis is perpendicular to both the port direction and the reversed
                // neighbour axis, and passes through the component position, so one rotation by
                // the angle between them turns the port to face the neighbour.
                GeDirection3d dir1 = direction.Crossed(-axis.Direction);
                double dAngle = direction.AngleWithRefTo(-axis.Direction, dir1);
                GeTransformation3d trans = GeTransformation3d.Rotation(new GeAxis3d(com.GetPos(), dir1), dAngle);
                com.TransformBy(trans);
            }
        }
        /// <summary>
        /// 初始化方向
        /// </summary>
        /// <param name="com"></param>
        /// <param name="bWard"></param>
        private void InitDirection(PipeComponent com,bool bWard)
        {
            // Same end choice as Init, so the text box always shows the free end.
            GeDirection3d direction = bWard ? com.GetLeavePoint().Axis.Direction : com.GetArrivePoint().Axis.Direction;
            this.m_txtDirection.Text = DirectionParse.ParseVectorToString(direction);
        }
        /// <summary>
        /// 手动取值
        /// </summary>
        /// <param name="vtDir"></param>
        /// <returns></returns>
        private bool GetInputDirection(out GeDirection3d vtDir)
        {
            try
            {
                // Any parse failure shows the exception message and returns false, so Apply does
                // not rotate.
                vtDir = DirectionParse.ParseStringToVector((string)this.m_txtDirection.GetPelretecText());
                return true;
            }
            catch(System.Exception e)
            {
                MessageBox.Show(e.Message);
                vtDir = GeDirection3d.DZ;
                return false;
            }
        }
        /// <summary>
        /// 朝向下一个
        /// </summary>
        /// <param name="vtDir"></param>
        /// <returns></returns>
        private bool GetTowardsNextElement(out GeDirection3d vtDir)
        {
            Branch branch = m_curNode.Owner as Branch;
            bool bWard = PipeGlobalVar.Instance.Order;
            // Takes the element on the free-end side (Next when Order is true, Prev when false),
            // the opposite of the neighbour used for the rotation axis, and aims from this
            // component's position to that element's position.
            ITubeComponent adjCom = bWard ? branch.Next(m_curNode as ITubeComponent) : branch.Prev(m_curNode as ITubeComponent);

            vtDir = (GeDirection3d)(adjCom.GetPos() - (m_curNode as DesignNodeObject).GetPos());

            return true;
        }
        /// <summary>
        /// 朝向分支头端
        /// </summary>
        /// <param name="vtDir"></param>
        /// <returns></returns>
        private bool GetTowardsBranchHead(out GeDirection3d vtDir)
        {
            Branch branch = m_curNode.Owner as Branch;
            // Aims from the component position to the location of the branch head port.
            vtDir = (GeDirection3d)(branch.GetBranchHeadPort().Axis.Location - (m_curNode as DesignNodeObject).GetPos());

            return true;
        }
        /// <summary>
        /// 朝向分支尾端
        /// </summary>
        /// <param name="vtDir"></param>
        /// <returns></returns>
        private bool GetTowardsBranchTail(out GeDirection3d vtDir)
        {
            Branch branch = m_curNode.Owner as Branch;
            // Aims from the component position to the location of the branch tail port.
            vtDir = (GeDirection3d)(branch.GetBranchTailPort().Axis.Location - (m_curNode as DesignNodeObject).GetPos());

            return true;
        }

        private void Towards_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int index = this.m_cmbTowards.SelectedIndex;
            // Only the typed-direction choice reads the text box, so the box is enabled only for
            // index 0.
            if (index == 0)
            {
                this.m_txtDirection.Enabled = true;
            }
            else
            {
                this.m_txtDirection.Enabled = false;
            }
        }

        /// <summary>
        /// 释放窗口使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when called with disposing true, and only
            // if it was created.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            m_lblName = new System.Windows.Forms.Label();
            m_cmbTowards = new System.Windows.Forms.ComboBox();
            m_btnCE = new System.Windows.Forms.Button();
            m_btnApply = new System.Windows.Forms.Button();
            m_btnReset = new System.Windows.Forms.Button();
            m_btnClose = new System.Windows.Forms.Button();
            m_ckIsAngleChange = new System.Windows.Forms.CheckBox();
            m_txtDirection = new Pelretec.Forms.PelretecTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(17, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(41, 12);
            label1.TabIndex = 0;
            label1.Text = "名字：";
            // 
            // m_lblName
            // 
            m_lblName.AutoSize = true;
            m_lblName.Location = new System.Drawing.Point(59, 13);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new System.Drawing.Size(0, 12);
            m_lblName.TabIndex = 0;
            // 
            // m_cmbTowards
            // 
            m_cmbTowards.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            m_cmbTowards.FormattingEnabled = true;
            m_cmbTowards.Items.AddRange(new object[] {
            "方向",
            "朝向下一个",
            "朝向分支头",
            "朝向分支尾"});
            m_cmbTowards.Location = new System.Drawing.Point(19, 33);
            m_cmbTowards.Name = "m_cmbTowards";
            m_cmbTowards.Size = new System.Drawing.Size(105, 20);
            m_cmbTowards.TabIndex = 1;
            m_cmbTowards.SelectedIndexChanged += new System.EventHandler(this.Towards_SelectedIndexChanged);
            // 
            // m_btnCE
            // 
            m_btnCE.Location = new System.Drawing.Point(16, 85);
            m_btnCE.Name = "m_btnCE";
            m_btnCE.Size = new System.Drawing.Size(63, 23);
            m_btnCE.TabIndex = 3;
            m_btnCE.Text = "当前节点";
            m_btnCE.UseVisualStyleBackColor = true;
            m_btnCE.Click += new System.EventHandler(this.Button_CE_Click);
            // 
            // m_btnApply
            // 
            m_btnApply.Location = new System.Drawing.Point(16, 117);
            m_btnApply.Name = "m_btnApply";
            m_btnApply.Size = new System.Drawing.Size(63, 23);
            m_btnApply.TabIndex = 3;
            m_btnApply.Text = "应  用";
            m_btnApply.UseVisualStyleBackColor = true;
            m_btnApply.Click += new System.EventHandler(this.Button_Apply_Click);
            // 
            // m_btnReset
            // 
            m_btnReset.Location = new System.Drawing.Point(123, 117);
            m_btnReset.Name = "m_btnReset";
            m_btnReset.Size = new System.Drawing.Size(63, 23);
            m_btnReset.TabIndex = 3;
            m_btnReset.Text = "重  置";
            m_btnReset.UseVisualStyleBackColor = true;
            m_btnReset.Click += new System.EventHandler(this.Button_Reset_Click);
            // 
            // m_btnClose
            // 
            m_btnClose.Location = new System.Drawing.Point(230, 117);
            m_btnClose.Name = "m_btnClose";
            m_btnClose.Size = new System.Drawing.Size(63, 23);
            m_btnClose.TabIndex = 3;
            m_btnClose.Text = "关  闭";
            m_btnClose.UseVisualStyleBackColor = true;
            m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // m_ckIsAngleChange
            // 
            m_ckIsAngleChange.AutoSize = true;
            m_ckIsAngleChange.Location = new System.Drawing.Point(18, 63);
            m_ckIsAngleChange.Name = "m_ckIsAngleChange";
            m_ckIsAngleChange.Size = new System.Drawing.Size(72, 16);
            m_ckIsAngleChange.TabIndex = 4;
            m_ckIsAngleChange.Text = "改变角度";
            m_ckIsAngleChange.UseVisualStyleBackColor = true;
            // 
            // m_txtDirection
            // 
            m_txtDirection.AcceptsReturn = true;
            m_txtDirection.InputType = Pelretec.Forms.TextType.eText;
            m_txtDirection.Location = new System.Drawing.Point(136, 33);
            m_txtDirection.Name = "m_txtDirection";
            m_txtDirection.Size = new System.Drawing.Size(157, 21);
            m_txtDirection.TabIndex = 2;
            // 
            // ComponentLeavePortToward
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 153);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MaximizeBox = false;
            this.Controls.Add(m_ckIsAngleChange);
            this.Controls.Add(m_btnClose);
            this.Controls.Add(m_btnReset);
            this.Controls.Add(m_btnApply);
            this.Controls.Add(m_btnCE);
            this.Controls.Add(m_txtDirection);
            this.Controls.Add(m_cmbTowards);
            this.Controls.Add(m_lblName);
            this.Controls.Add(label1);
            this.Name = "ComponentLeavePortToward";
            this.Text = "管件流入/流出端朝向定位";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
