/*
 * A WinForms panel that repositions the application's active pipe design node. It can rotate,
 * align or connect, project, move by a distance, set or read elevation, flip, and close off the
 * open end of a branch. Each handler reads the active object from the application singleton,
 * checks its type, and passes the work to OrientationTrans or to
 * CommonTransInterface.ModifyNodeBy. Combo selections act at once; text inputs act only when Enter
 * is pressed. The shared m_bInsertOrder flag, set from outside, decides head or tail for moving
 * and closing off; mouse-picked direction base points use PipeGlobalVar.Instance.Order instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design;

namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    /// <summary>
    /// Designer-built layout plus hand-written handlers; every operation targets
    /// Application.Instance().ActiveObject at the moment the event fires, not a node stored in the
    /// control.
    /// </summary>
    public class PositionOperation : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Designer container released in Dispose when disposing is true.
        /// </summary>
        private IContainer components;
        public System.Windows.Forms.Button button_ReciveElevation;
        /// <summary>
        /// Projection choices; the item index is the case number switched on in Through, so
        /// reordering the items changes which reference type is used.
        /// </summary>
        public System.Windows.Forms.ComboBox m_cmbThough;
        /// <summary>
        /// Unlike the other combos this one is not DropDownList, so the user can also type a free
        /// angle and confirm it with Enter in m_cmbRotate_KeyPress_1.
        /// </summary>
        public System.Windows.Forms.ComboBox m_cmbRotate;
        public System.Windows.Forms.ComboBox m_cmbMove;
        public System.Windows.Forms.ComboBox m_cmbAlign;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.CheckBox CheckBox_EnableModifyAngle;
        public System.Windows.Forms.Button m_btnOrig;
        public System.Windows.Forms.Button m_btnFlip;
        /// <summary>
        /// Elevation entry; the value is applied to the node only on Enter, and
        /// button_ReciveElevation fills it from the node.
        /// </summary>
        public System.Windows.Forms.DoubleTextBox doubleTextBox_Elevation;
        /// <summary>
        /// Move distance, read by m_txtDistance_KeyPress_1 together with the method chosen in
        /// m_cmbMove.
        /// </summary>
        public System.Windows.Forms.DoubleTextBox m_txtDistance;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label4;
        /// <summary>
        /// Direction picker; its BasePoint is set in m_sldComDir_MouseDown before a mouse pick, and
        /// its Value is rewritten after a typed direction is applied.
        /// </summary>
        public Design.DesignTransaction.SelectDirectionControl m_sldComDir;
        public System.Windows.Forms.Label label11;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: managed components are released only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PositionOperation));
            this.button_ReciveElevation = new System.Windows.Forms.Button();
            this.m_cmbThough = new System.Windows.Forms.ComboBox();
            this.m_cmbRotate = new System.Windows.Forms.ComboBox();
            this.m_cmbMove = new System.Windows.Forms.ComboBox();
            this.m_cmbAlign = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.CheckBox_EnableModifyAngle = new System.Windows.Forms.CheckBox();
            this.m_btnOrig = new System.Windows.Forms.Button();
            this.m_btnFlip = new System.Windows.Forms.Button();
            this.doubleTextBox_Elevation = new System.Windows.Forms.DoubleTextBox();
            this.m_txtDistance = new System.Windows.Forms.DoubleTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_sldComDir = new Pelretec.Design.DesignTransaction.SelectDirectionControl();
            this.label11 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_ReciveElevation
            // 
            this.button_ReciveElevation.Location = new System.Drawing.Point(170, 108);
            this.button_ReciveElevation.Name = "button_ReciveElevation";
            this.button_ReciveElevation.Size = new System.Drawing.Size(67, 23);
            this.button_ReciveElevation.TabIndex = 29;
            this.button_ReciveElevation.Text = "获取标高";
            this.button_ReciveElevation.UseVisualStyleBackColor = true;
            this.button_ReciveElevation.Click += new System.EventHandler(this.button_ReciveElevation_Click_1);
            // 
            // m_cmbThough
            // 
            this.m_cmbThough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbThough.Items.AddRange(new object[] {
            "指定对象",
            "指定点",
            "前一个管件",
            "后一个管件",
            "分支头",
            "分支尾",
            "居中",
            "轮廓居中"});
            this.m_cmbThough.Location = new System.Drawing.Point(237, 29);
            this.m_cmbThough.Name = "m_cmbThough";
            this.m_cmbThough.Size = new System.Drawing.Size(89, 20);
            this.m_cmbThough.TabIndex = 14;
            // 
            // m_cmbRotate
            // 
            this.m_cmbRotate.Items.AddRange(new object[] {
            "45度",
            "60度",
            "90度",
            "180度",
            "指定管件",
            "下一个管件"});
            this.m_cmbRotate.Location = new System.Drawing.Point(70, 4);
            this.m_cmbRotate.Name = "m_cmbRotate";
            this.m_cmbRotate.Size = new System.Drawing.Size(89, 20);
            this.m_cmbRotate.TabIndex = 13;
            // 
            // m_cmbMove
            // 
            this.m_cmbMove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbMove.Items.AddRange(new object[] {
            "端面间距离",
            "基点间距离",
            "延长管件"});
            this.m_cmbMove.Location = new System.Drawing.Point(70, 57);
            this.m_cmbMove.Name = "m_cmbMove";
            this.m_cmbMove.Size = new System.Drawing.Size(89, 20);
            this.m_cmbMove.TabIndex = 15;
            // 
            // m_cmbAlign
            // 
            this.m_cmbAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbAlign.Items.AddRange(new object[] {
            "对齐前一个管件",
            "对齐后一个管件",
            "对齐指定管件",
            "连接前一个管件",
            "连接后一个管件"});
            this.m_cmbAlign.Location = new System.Drawing.Point(70, 30);
            this.m_cmbAlign.Name = "m_cmbAlign";
            this.m_cmbAlign.Size = new System.Drawing.Size(89, 20);
            this.m_cmbAlign.TabIndex = 27;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 88);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 26;
            this.label10.Text = "管口方向：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 25;
            this.label9.Text = "旋    转：";
            // 
            // CheckBox_EnableModifyAngle
            // 
            this.CheckBox_EnableModifyAngle.AutoSize = true;
            this.CheckBox_EnableModifyAngle.Location = new System.Drawing.Point(238, 83);
            this.CheckBox_EnableModifyAngle.Name = "CheckBox_EnableModifyAngle";
            this.CheckBox_EnableModifyAngle.Size = new System.Drawing.Size(96, 16);
            this.CheckBox_EnableModifyAngle.TabIndex = 24;
            this.CheckBox_EnableModifyAngle.Text = "允许修改角度";
            this.CheckBox_EnableModifyAngle.UseVisualStyleBackColor = true;
            // 
            // m_btnOrig
            // 
            this.m_btnOrig.Location = new System.Drawing.Point(252, 2);
            this.m_btnOrig.Name = "m_btnOrig";
            this.m_btnOrig.Size = new System.Drawing.Size(73, 23);
            this.m_btnOrig.TabIndex = 21;
            this.m_btnOrig.Text = "收 尾";
            this.m_btnOrig.UseVisualStyleBackColor = true;
            this.m_btnOrig.Click += new System.EventHandler(this.m_btnOrig_Click);
            // 
            // m_btnFlip
            // 
            this.m_btnFlip.Location = new System.Drawing.Point(172, 2);
            this.m_btnFlip.Name = "m_btnFlip";
            this.m_btnFlip.Size = new System.Drawing.Size(73, 23);
            this.m_btnFlip.TabIndex = 20;
            this.m_btnFlip.Text = "翻  转";
            this.m_btnFlip.UseVisualStyleBackColor = true;
            this.m_btnFlip.Click += new System.EventHandler(this.m_btnFlip_Click);
            // 
            // doubleTextBox_Elevation
            // 
            this.doubleTextBox_Elevation.AcceptsReturn = true;
            this.doubleTextBox_Elevation.Location = new System.Drawing.Point(70, 109);
            this.doubleTextBox_Elevation.MaxValue = 1.7976931348623157E+308;
            this.doubleTextBox_Elevation.MinValue = -1.7976931348623157E+308;
            this.doubleTextBox_Elevation.Name = "doubleTextBox_Elevation";
            this.doubleTextBox_Elevation.ShowError = false;
            this.doubleTextBox_Elevation.Size = new System.Drawing.Size(89, 21);
            this.doubleTextBox_Elevation.TabIndex = 23;
            this.doubleTextBox_Elevation.Text = "0";
            this.doubleTextBox_Elevation.Value = 0;
            this.doubleTextBox_Elevation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.doubleTextBox_Elevation_KeyPress);
            // 
            // m_txtDistance
            // 
            this.m_txtDistance.AcceptsReturn = true;
            this.m_txtDistance.Location = new System.Drawing.Point(173, 56);
            this.m_txtDistance.MaxValue = 1.7976931348623157E+308;
            this.m_txtDistance.MinValue = -1.7976931348623157E+308;
            this.m_txtDistance.Name = "m_txtDistance";
            this.m_txtDistance.ShowError = false;
            this.m_txtDistance.Size = new System.Drawing.Size(153, 21);
            this.m_txtDistance.TabIndex = 22;
            this.m_txtDistance.Text = "0";
            this.m_txtDistance.Value = 0;
            this.m_txtDistance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtDistance_KeyPress_1);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 62);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 17;
            this.label6.Text = "移    动：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(172, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 16;
            this.label5.Text = "投    影：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "对    齐：";
            // 
            // m_sldComDir
            // 
            this.m_sldComDir.DirIsLock = false;
            this.m_sldComDir.Location = new System.Drawing.Point(66, 79);
            this.m_sldComDir.Name = "m_sldComDir";
            this.m_sldComDir.Size = new System.Drawing.Size(179, 31);
            this.m_sldComDir.TabIndex = 28;
            this.m_sldComDir.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_sldComDir_KeyPress_1);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 113);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 18;
            this.label11.Text = "标    高：";
            // 
            // PositionOperation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_ReciveElevation);
            this.Controls.Add(this.m_cmbThough);
            this.Controls.Add(this.m_cmbRotate);
            this.Controls.Add(this.m_cmbMove);
            this.Controls.Add(this.m_cmbAlign);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.CheckBox_EnableModifyAngle);
            this.Controls.Add(this.m_btnOrig);
            this.Controls.Add(this.m_btnFlip);
            this.Controls.Add(this.doubleTextBox_Elevation);
            this.Controls.Add(this.m_txtDistance);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_sldComDir);
            this.Controls.Add(this.label11);
            this.Name = "PositionOperation";
            this.Size = new System.Drawing.Size(332, 137);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public PositionOperation()
        {
            // The combo items are created here, so this must run before Init sets SelectedIndex,
            // or index 0 would be out of range.
            InitializeComponent();
            // Init sets the default selections and only then subscribes the SelectedIndexChanged
            // handlers, so choosing the defaults does not start a rotate, projection or align on
            // the active node.
            this.Init();
        }

        /// <summary>
        /// True selects the branch head and the forward end, false the tail and the reverse end, in
        /// moving and closing off; it starts true until SetInsertOrder or GetRadOrder changes it.
        /// </summary>
        private bool m_bInsertOrder = true;

        private void Init()
        {
            // 默认选项
            m_cmbRotate.SelectedIndex = 0;
            // m_cmbMove gets no change handler; its index is only read when a distance is
            // confirmed.
            m_cmbThough.SelectedIndex = 0;
            m_cmbAlign.SelectedIndex = 0;
            m_cmbMove.SelectedIndex = 0;
            // 注册 UI 全部改变事件

            //方向手动修改
            m_cmbRotate.SelectedIndexChanged += new EventHandler(this.m_cmbRotate_SelectedIndexChanged);
            //方向手动修改
            m_cmbRotate.KeyPress += new KeyPressEventHandler(this.m_cmbRotate_KeyPress_1);
            //投影类型
            m_cmbThough.SelectedIndexChanged += new EventHandler(this.m_cmbThough_SelectedIndexChanged);
            //对齐类型
            m_cmbAlign.SelectedIndexChanged += new EventHandler(this.m_cmbAlign_SelectedIndexChanged_1);
            //直接输入连接方向
            m_sldComDir.DirTextBox.KeyPress += new KeyPressEventHandler(this.m_sldComDir_KeyPress_1);
            //用鼠标选择连接方向
            m_sldComDir.btnSelectDirection.MouseDown += new MouseEventHandler(this.m_sldComDir_MouseDown);
        }

        /// <summary>
        /// Runs on mouse-down of the picker button, before the pick itself, so the picked direction
        /// is measured from the active component's leave port when the global order is forward, or
        /// its arrive port otherwise.
        /// </summary>
        protected void m_sldComDir_MouseDown(object sender, EventArgs e)
        {
            NodeObject inode = GetCurActiveObject();
            if (inode is PipeComponent)
            {
                PipeComponent ipipe = inode as PipeComponent;
                m_sldComDir.BasePoint = PipeGlobalVar.Instance.Order ? ipipe.GetLeavePoint().Axis.Location : ipipe.GetArrivePoint().Axis.Location;
                return;
            }
            // Without a component the base point is left as it was; the warning does not cancel
            // the pick.
            MessageBox.Show("请选择一个管件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 获取当前激活项目
        /// </summary>
        /// <returns>当前激活节点</returns>
        protected NodeObject GetCurActiveObject()
        {
            // May be null or any node type; callers rely on the "is" checks, which are false for
            // null, to reject it.
            return Pelretec.FrameWork.Application.Instance().ActiveObject;
        }

        /// <summary>
        /// Stores the argument in the same flag as SetInsertOrder and returns it unchanged.
        /// </summary>
        public bool GetRadOrder(bool RadCheckedChanged)
        {
            m_bInsertOrder = RadCheckedChanged;
            return m_bInsertOrder;
        }

        public void SetInsertOrder(bool RadCheckedChanged)
        {
            m_bInsertOrder = RadCheckedChanged;
        }

        /// <summary>
        /// Applies the chosen rotation as soon as the selection changes: indexes 0 to 3 are fixed
        /// angles, 4 rotates toward a component picked with the cursor, 5 toward the next
        /// component.
        /// </summary>
        private void m_cmbRotate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                NodeObject item = GetCurActiveObject();
                if (!(item is PipeComponent))
                {
                    MessageBox.Show("不能对当前节点进行旋转操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (m_cmbRotate.SelectedIndex)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        // The angle comes from the item text with the degree suffix removed, for
                        // example "45度" becomes "45" and is parsed as 45.0, so the fixed items
                        // must keep that text form.
                        string angle = m_cmbRotate.Text.Replace("度", "");
                        OrientationTrans.ComponentRotate(item as PipeComponent, double.Parse(angle));
                        break;
                    case 4:
                        // Hidden so the user can pick in the view; the finally block shows the
                        // panel again on every path, including the early return and exceptions.
                        this.Visible = false;
                        OrientationTrans.RotateTo(item as PipeComponent, REFERENCETYPE.eIDCURSOR);
                        break;
                    case 5:
                        OrientationTrans.RotateTo(item as PipeComponent, REFERENCETYPE.eNEXTCOMPONENT);
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
            finally
            {
                this.Visible = true;
            }
        }

        /// <summary>
        /// Handles a typed angle; nothing happens until Enter, so partial input is never parsed.
        /// </summary>
        private void m_cmbRotate_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            try
            {
                NodeObject item = GetCurActiveObject();
                if (!(item is PipeComponent))
                {
                    MessageBox.Show("不能对当前节点进行旋转操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string angle = m_cmbRotate.Text.Replace("度", "");
                // Accepts an optional minus sign, digits and an optional decimal part: "-30" and
                // "12.5" pass, while "+30", ".5" and text with spaces fail and show an error
                // without rotating.
                Regex re = new Regex("^(-?\\d+(\\.\\d+)?)$");
                if (!re.IsMatch(angle))
                {
                    MessageBox.Show("输入的角度必须是一个数字！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                OrientationTrans.ComponentRotate(item as PipeComponent, double.Parse(angle.Trim()));
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show("旋转管件时出现异常！ \n原因：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies a direction typed in the picker on Enter, then writes back the direction the
        /// component actually ended up with, so the box shows the result rather than the raw input.
        /// </summary>
        public void m_sldComDir_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;

            // An invalid picker value stops here, before the active node is even read.
            if (m_sldComDir.IsValid == false)
            {
                MessageBox.Show("请输入一个方向！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            NodeObject item = GetCurActiveObject();
            if (!(item is PipeComponent))
            {
                MessageBox.Show("不能对当前节点进行本操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            PipeComponent comp = item as PipeComponent;
            OrientationTrans.ComponentDirecTo(comp, m_sldComDir.Value, false);
            IList<GmPPoint> comps = comp.GetConnectPointSet();
            // The first connection point's direction is preferred; only a component with no
            // connection points falls back to the leave or arrive port, chosen by the global order
            // as in the mouse-down handler.
            if (comps.Count > 0)
            {
                m_sldComDir.Value = comps[0].Axis.Direction;
            }
            else
            {

                m_sldComDir.Value = PipeGlobalVar.Instance.Order ? comp.GetLeavePoint().Axis.Direction : comp.GetArrivePoint().Axis.Direction;
            }
        }

        /// <summary>
        /// Runs on selection change: indexes 0 to 2 align to the previous, next or cursor-picked
        /// component and pass the angle checkbox on, while 3 and 4 connect to the previous or next
        /// component and ignore it.
        /// </summary>
        private void m_cmbAlign_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                NodeObject item = GetCurActiveObject();
                if (!(item is PipeComponent))
                {
                    MessageBox.Show("不能对当前节点进行投影操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                PipeComponent comp = item as PipeComponent;
                switch (m_cmbAlign.SelectedIndex)
                {
                    case 0:
                        OrientationTrans.Align(comp, REFERENCETYPE.eALIGNTOPRE, CheckBox_EnableModifyAngle.Checked);
                        break;
                    case 1:
                        OrientationTrans.Align(comp, REFERENCETYPE.eALIGNTONEXT, CheckBox_EnableModifyAngle.Checked);
                        break;
                    case 2:
                        // Hidden for the cursor pick; restored in finally like the other pick
                        // operations.
                        this.Visible = false;
                        OrientationTrans.Align(comp, REFERENCETYPE.eALIGNTOIDCURSOR, CheckBox_EnableModifyAngle.Checked);
                        break;
                    case 3:
                        OrientationTrans.ConnectTo(comp, REFERENCETYPE.eCONNECTTOPRE);
                        break;
                    case 4:
                        OrientationTrans.ConnectTo(comp, REFERENCETYPE.eCONNECTTONEXT);
                        break;
                    default:
                        return;
                }


            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
                MessageBox.Show("对齐管件是发生异常！\n原因：" + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Visible = true;
            }
        }

        /// <summary>
        /// Moves by the typed distance on Enter: the offset vector is derived from the distance,
        /// the order flag and the move method, then applied as a pure translation.
        /// </summary>
        private void m_txtDistance_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            if (m_txtDistance.IsValid == false)
            {
                MessageBox.Show("请输入一段距离！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                NodeObject item = GetCurActiveObject();
                // A selected branch is replaced by its head or tail per m_bInsertOrder, so the
                // distance applies to that end; any other node must itself be an ITubeComponent.
                if (item is Branch)
                {
                    Branch branch = item as Branch;
                    item = m_bInsertOrder ? branch.GetBranchHead() : branch.GetBranchTail();
                }
                if (!(item is ITubeComponent))
                {
                    MessageBox.Show("不能对当前节点进行移动操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Default used if the combo index falls outside 0 to 2; indexes 0, 1 and 2 map to
                // port, center-point and extend distance.
                OrientationTrans.MoveMethod method = OrientationTrans.MoveMethod.CenterPointDistance;
                switch (m_cmbMove.SelectedIndex)
                {
                    case 0:
                        method = OrientationTrans.MoveMethod.PortDistance;
                        break;
                    case 1:
                        method = OrientationTrans.MoveMethod.CenterPointDistance;
                        break;
                    case 2:
                        method = OrientationTrans.MoveMethod.ExtendDistance;
                        break;

                }
                GeVector3d offset = OrientationTrans.GetOffsetByMoveDistance(item as ITubeComponent, m_txtDistance.Value, m_bInsertOrder, method);
                // The translation built from the offset goes through ModifyComponent rather than
                // changing the item directly.
                OrientationTrans.ModifyComponent(GeTransformation3d.Translation(offset), item);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        /// <summary>
        /// Closes off a branch: a clone of the branch, or of the selected component's owning
        /// branch, gets a new end port, and ModifyNodeBy replaces the original with the clone, so
        /// the live branch is not edited before that call.
        /// </summary>
        private void m_btnOrig_Click(object sender, EventArgs e)
        {
            try
            {
                NodeObject selectedNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
                if (selectedNode == null) return;
                if (selectedNode is Branch || selectedNode is PipeComponent)
                {
                    Branch branch = null;
                    if (selectedNode is PipeComponent)
                    {
                        branch = selectedNode.Owner as Branch;
                    }
                    else
                    {
                        branch = selectedNode as Branch;
                    }
                    Branch newBranch = branch.Clone() as Branch;
                    int nPipeComponentCount = newBranch.SubObjects.Count;
                    // With no sub-objects the tail is set to the head port only in forward order;
                    // in reverse order the clone stays as copied and is still submitted.
                    if (nPipeComponentCount == 0)
                    {
                        if (m_bInsertOrder)
                        {
                            newBranch.SetBranchTailPort(newBranch.GetBranchHeadPort());
                        }
                    }
                    else
                    {
                        if (m_bInsertOrder)
                        {
                            // Forward order takes the leave port of the last sub-object; a last
                            // item that is not an ITubeComponent ends the operation without
                            // submitting anything.
                            ITubeComponent lastComp = newBranch.SubObjects[nPipeComponentCount - 1] as ITubeComponent;
                            if (lastComp == null)
                                return;
                            GmPPoint port = lastComp.GetLeavePoint();
                            GeAxis3d axis = new GeAxis3d();
                            // The tail port keeps the location but points the opposite way, for
                            // example a leave direction of (1,0,0) gives a tail direction of
                            // (-1,0,0).
                            axis.Direction = -port.Axis.Direction;
                            axis.Location = port.Axis.Location;
                            port.Axis = axis;
                            newBranch.SetBranchTailPort(port); //最后一个的 Leave Port
                        }
                        else
                        {
                            // Reverse order mirrors this at the start: the first component's
                            // arrive port, reversed, becomes the head port.
                            ITubeComponent firstComp = newBranch.SubObjects[0] as ITubeComponent;
                            if (firstComp == null)
                                return;
                            GmPPoint port = firstComp.GetArrivePoint();
                            GeAxis3d axis = new GeAxis3d();
                            axis.Direction = -port.Axis.Direction;
                            axis.Location = port.Axis.Location;
                            port.Axis = axis;
                            newBranch.SetBranchHeadPort(port);
                        }
                    }
                    // A false result means the modification was not accepted; only then is the
                    // failure message shown.
                    if (CommonTransInterface.ModifyNodeBy(branch, newBranch, true) == false)
                    {
                        MessageBox.Show("分支收尾失败！");
                    }
                }
                else
                {
                    MessageBox.Show("选择节点错误，只能对分支节点进行收尾操作!");
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        /// <summary>
        /// Flips the active component in place; any other node type only shows a warning.
        /// </summary>
        private void m_btnFlip_Click(object sender, EventArgs e)
        {
            try
            {
                NodeObject item = GetCurActiveObject();
                if (item is PipeComponent)
                {
                    OrientationTrans.ComponentFlip(item as PipeComponent);
                }
                else
                {
                    MessageBox.Show("请选择一个管件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        private void m_cmbThough_SelectedIndexChanged(object sender, EventArgs e)
        {
            Through();
        }

        /// <summary>
        /// Projects the active component according to m_cmbThough: 0 and 1 need a pick with the
        /// cursor and hide the panel, 2 to 5 use the previous or next component or the branch head
        /// or tail, and 6 and 7 center the component, with true passed for the last item.
        /// </summary>
        private void Through()
        {
            try
            {
                NodeObject item = GetCurActiveObject();
                if (!(item is PipeComponent))
                {
                    MessageBox.Show("不能对当前节点进行投影操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                PipeComponent comp = item as PipeComponent;
                switch (m_cmbThough.SelectedIndex)
                {
                    case 0:
                        this.Visible = false;
                        OrientationTrans.ComponentThrough(comp, REFERENCETYPE.eIDCURSOR);
                        break;
                    case 1:
                        this.Visible = false;
                        OrientationTrans.ComponentThrough(comp, REFERENCETYPE.eCURSOR);
                        break;
                    case 2:
                        OrientationTrans.ComponentThrough(comp, REFERENCETYPE.ePRECOMPONENT);
                        break;
                    case 3:
                        OrientationTrans.ComponentThrough(comp, REFERENCETYPE.eNEXTCOMPONENT);
                        break;
                    case 4:
                        OrientationTrans.ComponentThrough(comp, REFERENCETYPE.eBRANCHHEAD);
                        break;
                    case 5:
                        OrientationTrans.ComponentThrough(comp, REFERENCETYPE.eBRANCHTAIL);
                        break;
                    case 6:
                        OrientationTrans.ComponentToCenter(comp, false);
                        break;
                    case 7:
                        OrientationTrans.ComponentToCenter(comp, true);
                        break;
                }

            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
            finally
            {
                // Always restores visibility, including when no pick was needed and on exceptions.
                this.Visible = true;
            }
        }

        /// <summary>
        /// Sets elevation on Enter by cloning the node, changing Elevation on the clone and
        /// submitting old and new to ModifyNodeBy.
        /// </summary>
        private void doubleTextBox_Elevation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            if (doubleTextBox_Elevation.IsValid == false)
            {
                MessageBox.Show("请输入一段距离！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                NodeObject item = GetCurActiveObject();
                // Any DesignNodeObject is accepted here, not only pipe components.
                if (!(item is DesignNodeObject))
                {
                    MessageBox.Show("不能对当前节点进行标高定位！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (item is DesignNodeObject)
                {
                    DesignNodeObject design = item.Clone() as DesignNodeObject;
                    design.Elevation = doubleTextBox_Elevation.Value;
                    CommonTransInterface.ModifyNodeBy(item, design, true);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }

        }

        /// <summary>
        /// Copies the active node's current elevation into the text box; nothing is applied to the
        /// node until Enter is pressed in that box.
        /// </summary>
        private void button_ReciveElevation_Click_1(object sender, EventArgs e)
        {
            try
            {
                NodeObject item = GetCurActiveObject();
                if (!(item is DesignNodeObject))
                {
                    MessageBox.Show("不能或取当前节点的标高！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (item is DesignNodeObject)
                {
                    item.Clone();
                    doubleTextBox_Elevation.Value = (item as DesignNodeObject).Elevation;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }
    }
}
