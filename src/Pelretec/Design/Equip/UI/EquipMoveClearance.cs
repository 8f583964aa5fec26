/*
 * A WinForms dialog that moves an equipment node a given distance along a typed direction,
 * measured from a key point on a reference node. When the form loads it asks the base class for a
 * key point. If one is found it fills the labels and takes that point's location as the base; if
 * not, applying is disabled. Each apply re-reads the key point through OnPropertyChanged and
 * builds a MoveClearanceAction from the base, direction, distance and the two combo boxes. It then
 * shifts a clone by the computed position minus the base and passes the original and the clone to
 * the common transaction.
 */
namespace Pelretec.Design.Equip.UI
{
    using Pelretec.Design;
    using Pelretec.Design.DesignOrientation;
    using Pelretec.Design.DesignTransaction;
    using Pelretec.FrameWork;
    using Pelretec.Forms;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Msg;
    using RalriNo;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Message = Pelretec.Msg.Message;

    /// <summary>
    /// 设备轮廓移动修改对话框
    /// </summary>
    public class EquipMoveClearance : EquipMoveBase
    {
        /// <summary>
        /// Owns the two combo boxes created in InitializeComponent, which is why Dispose releases
        /// it.
        /// </summary>
        private IContainer components;
        private Label label1;
        private Label PtNumber;
        private Label label3;
        private Label PtNodeNAme;
        private Label EquipNamelabel;
        private Label EquipName;
        private Label label2;
        private Label label4;
        /// <summary>
        /// Holds the direction text, which Apply_Click upper-cases and parses into a vector.
        /// </summary>
        private PelretecTextBox MoveDirect;
        /// <summary>
        /// Starts at "0" and is cast to double in Apply_Click.
        /// </summary>
        private PelretecTextBox Distance;
        private FlagCombox flagCombox1;
        private RefCombox refCombox1;
        private Button ceNode;
        private Button Apply;
        private Button Quit;

        /// <summary>
        /// Base point for the offset. It stays at the origin until the load step finds a valid key
        /// point, and it is re-read from that point on each apply.
        /// </summary>
        private GePoint3d m_ptBase = GePoint3d.Origin;

        /// <summary>
        /// 创建并初始化EquipMoveClearance类型的实例
        /// </summary>
        /// <param name="currentNode">设备</param>
        public EquipMoveClearance(DesignNodeObject currentNode)
            : base()
        {
            // The current node is assigned before SetScoutObject so the scout sees the equipment
            // being moved.
            m_currentNode = currentNode;
            this.SetScoutObject(m_currentNode);
            InitializeComponent();
        }

        /// <summary>
        /// 触发对象属性修改事件
        /// </summary>
        /// <param name="srcNode">修改前的节点</param>
        protected override void OnPropertyChanged(NodeObject srcNode)
        {
            // Returns without change when no key point was picked or the reference node cannot
            // supply points, so m_ptBase keeps its last value.
            if (m_ppoint == null || m_RefNode == null || !(m_RefNode is IPPointComponent))
            {
                return;
            }

            IPPointComponent point = m_RefNode as IPPointComponent;
            // The point is looked up again by its number so the base follows the key point after
            // the reference node changed. If the lookup fails, m_ppoint becomes null and later
            // refreshes return early.
            this.m_ppoint = point.GetPoint(this.m_ppoint.Number);
            if (m_ppoint != null)
            {
                this.m_ptBase = this.m_ppoint.Axis.Location;
            }
        }

        /// <summary>
        /// 将设计模块的当前对象设为当前节点
        /// </summary>
        private void ceNode_Click(object sender, EventArgs e)
        {
            // Takes the active object of the "DESI" module of the active project as the candidate
            // node.
            Project pj = Pelretec.FrameWork.Application.Instance().ActiveProject;
            Module module = pj.OpenModule("DESI");
            DesignNodeObject node = module.ActiveObject as DesignNodeObject;
            if (node == null)
            {
                // Any active object that is not a DesignNodeObject stops here, and no message is
                // sent.
                MessageBox.Show("当前节点不能用于移动操作");
                return;
            }
            // Sends a HULL / CURRENT_NODE message with the node as its only parameter. What
            // handles it lies outside this class.
            Message msg = new Message(PelretecEnum.HULL, PelretecEnum.CURRENT_NODE);
            msg.AddParam(node);
            msg.Invoke();
        }

        /// <summary>
        /// 修改
        /// </summary>
        private void Apply_Click(object sender, EventArgs e)
        {
            try
            {
                // The base is refreshed before the move is computed, so the offset is measured
                // from the key point's current location.
                this.OnPropertyChanged(null);

                // Non-numeric input makes these casts throw. The catch below reports that to the
                // user.
                double distance = (double)this.Distance.GetPelretecText();
                // Upper-casing first means an entry of "y" reaches the parser as "Y".
                string directionText = this.MoveDirect.GetPelretecText().ToString().ToUpper();
                GeVector3d movement = (GeVector3d)DirectionParse.ParseStringToVector(directionText);

                CurNormalDirection desDir = new CurNormalDirection(movement);
                // The as cast gives null when the selected item is not a PelretecPosStyle, and
                // that null is passed on to the action.
                PelretecPosStyle cmbDesRel = this.flagCombox1.SelectedItem as PelretecPosStyle;
                DesOrientPosition posOption = this.refCombox1.GetSelectValue();

                // The same base position is passed as both positional arguments.
                CurNormalPosition theownership = new CurNormalPosition(m_ptBase);

                MoveClearanceAction action = new MoveClearanceAction(theownership, theownership, distance, desDir, posOption, cmbDesRel);
                // Starts at the origin and is filled through the ref argument of GetNewPosition.
                GePoint3d ptResult = GePoint3d.Origin;
                // A clone is moved and then handed over with the original, so the original node is
                // never transformed in place.
                DesignNodeObject node = m_currentNode.Clone() as DesignNodeObject;
                if (action.GetNewPosition(ref ptResult))
                {
                    // The offset is the new position minus the base. For example, base (0,0,0) and
                    // result (0,100,0) shift the equipment 100 along Y.
                    GeVector3d vector = ptResult - m_ptBase;
                    node.TransformBy(vector);
                    // The original is passed first and the moved clone second, with true as the
                    // third argument.
                    CommonTransaction.CommonTransInterface.ModifyNodeBy(this.m_currentNode, node, true);
                }
                // The result is stored as the base whether or not GetNewPosition returned true.
                // The next apply replaces it from the key point only while m_ppoint and m_RefNode
                // are still set.
                m_ptBase = ptResult;
            }
            catch (Exception ex)
            {
                // Only the exception text is shown, and the dialog stays open so the input can be
                // corrected.
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Quit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 验证节点是否为设备类型,不是则递归向上检测。
        /// </summary>
        public static bool CheckNode(ref NodeObject node)
        {
            if (node != null)
            {
                // Only the exact Equipment type matches, not subclasses. On success, node is left
                // pointing at that equipment.
                if (node.GetType() == (typeof(Equipment)))
                {
                    // The MODELCHECK / DIFFERENTTYPE message is sent with the matched equipment
                    // before true is returned.
                    Message msg = new Message(PelretecEnum.MODELCHECK, PelretecEnum.DIFFERENTTYPE);
                    msg.AddParam(node).Invoke();
                    return true;
                }
                else
                {
                    // Climbs the owner chain. An owner that is not a NodeObject ends the search
                    // with false and node set to null.
                    node = node.Owner;
                    // Recursion goes as deep as the owner chain is long, and ends at the first
                    // exact Equipment or at a null owner.
                    return CheckNode(ref node);
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Runs once when the form is first shown, after the constructor has set the current node
        /// and built the controls.
        /// </summary>
        private void EquipMoveClearance_Load(object sender, EventArgs e)
        {
            // m_ppoint and m_RefNode are read only in this branch, after SelectGmPoint has
            // returned true.
            if (this.SelectGmPoint())
            {
                //如果符合规定
                this.PtNumber.Text = this.m_ppoint.ToString();
                this.m_ptBase = this.m_ppoint.Axis.Location;
                this.PtNodeNAme.Text = m_RefNode.GetPdmsName();
                this.EquipName.Text = m_currentNode.GetPdmsName();
                this.refCombox1.SetCurrentNode(m_currentNode);
                // Sets Y as the default move direction, so Apply works with only a distance
                // entered.
                this.MoveDirect.SetPelretecText("Y");
            }
            else
            {
                //不符合规定
                this.refCombox1.Enabled = false;
                // Without a valid key point there is no base, so applying is blocked.
                this.Apply.Enabled = false;
                this.PtNumber.ForeColor = Color.Red;
                // Clears the "OF" label so that the red error text stands alone.
                this.label3.Text = "";
                this.PtNumber.Text = "你没有正确选择到设备上的关键点";
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released before the base form, and only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the labels, inputs and buttons with fixed positions, fills the reference combo
        /// box with four modes and wires the three Click handlers and the Load handler, all between
        /// SuspendLayout and ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.PtNumber = new Label();
            this.label3 = new Label();
            this.PtNodeNAme = new Label();
            this.EquipNamelabel = new Label();
            this.EquipName = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.MoveDirect = new PelretecTextBox();
            this.Distance = new PelretecTextBox();
            this.flagCombox1 = new FlagCombox(this.components);
            this.refCombox1 = new RefCombox(this.components);
            this.ceNode = new Button();
            this.Apply = new Button();
            this.Quit = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "关键点:";
            // 
            // PtNumber
            // 
            this.PtNumber.AutoSize = true;
            this.PtNumber.Location = new Point(60, 5);
            this.PtNumber.Name = "PtNumber";
            this.PtNumber.Size = new Size(0, 12);
            this.PtNumber.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(87, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(17, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "OF";
            // 
            // PtNodeNAme
            // 
            this.PtNodeNAme.AutoSize = true;
            this.PtNodeNAme.Location = new Point(110, 9);
            this.PtNodeNAme.Name = "PtNodeNAme";
            this.PtNodeNAme.Size = new Size(41, 12);
            this.PtNodeNAme.TabIndex = 3;
            this.PtNodeNAme.Text = "";
            // 
            // EquipNamelabel
            // 
            this.EquipNamelabel.AutoSize = true;
            this.EquipNamelabel.Location = new Point(8, 26);
            this.EquipNamelabel.Name = "EquipNamelabel";
            this.EquipNamelabel.Size = new Size(35, 12);
            this.EquipNamelabel.TabIndex = 4;
            this.EquipNamelabel.Text = "设备:";
            // 
            // EquipName
            // 
            this.EquipName.AutoSize = true;
            this.EquipName.Location = new Point(45, 26);
            this.EquipName.Name = "EquipName";
            this.EquipName.Size = new Size(41, 12);
            this.EquipName.TabIndex = 5;
            this.EquipName.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(21, 49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "移动方向:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(21, 77);
            this.label4.Name = "label4";
            this.label4.Size = new Size(59, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "移动距离:";
            // 
            // MoveDirect
            // 
            this.MoveDirect.AcceptsReturn = true;
            this.MoveDirect.InputType = TextType.Direction;
            this.MoveDirect.Location = new Point(80, 47);
            this.MoveDirect.Name = "MoveDirect";
            this.MoveDirect.Size = new Size(121, 21);
            this.MoveDirect.TabIndex = 8;
            // 
            // Distance
            // 
            this.Distance.AcceptsReturn = true;
            this.Distance.InputType = TextType.Double;
            this.Distance.Location = new Point(80, 74);
            this.Distance.Name = "Distance";
            this.Distance.Size = new Size(95, 21);
            this.Distance.TabIndex = 9;
            this.Distance.Text = "0";
            // 
            // flagCombox1
            // 
            this.flagCombox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.flagCombox1.FormattingEnabled = true;
            this.flagCombox1.Location = new Point(4, 104);
            this.flagCombox1.Name = "flagCombox1";
            this.flagCombox1.Size = new Size(82, 20);
            this.flagCombox1.TabIndex = 10;
            // 
            // refCombox1
            // 
            this.refCombox1.FormattingEnabled = true;
            this.refCombox1.Items.AddRange(new object[] {
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标"});
            this.refCombox1.Location = new Point(4, 128);
            this.refCombox1.Name = "refCombox1";
            this.refCombox1.Size = new Size(121, 20);
            this.refCombox1.TabIndex = 11;
            // 
            // ceNode
            // 
            this.ceNode.Location = new Point(100, 160);
            this.ceNode.Name = "ceNode";
            this.ceNode.Size = new Size(75, 23);
            this.ceNode.TabIndex = 12;
            this.ceNode.Text = "当前节点";
            this.ceNode.UseVisualStyleBackColor = true;
            this.ceNode.Click += new EventHandler(this.ceNode_Click);
            // 
            // Apply
            // 
            this.Apply.Location = new Point(7, 207);
            this.Apply.Name = "Apply";
            this.Apply.Size = new Size(75, 23);
            this.Apply.TabIndex = 13;
            this.Apply.Text = "提 交";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new EventHandler(this.Apply_Click);
            // 
            // Quit
            // 
            this.Quit.Location = new Point(124, 207);
            this.Quit.Name = "Quit";
            this.Quit.Size = new Size(77, 23);
            this.Quit.TabIndex = 14;
            this.Quit.Text = "退 出";
            this.Quit.UseVisualStyleBackColor = true;
            this.Quit.Click += new EventHandler(this.Quit_Click);
            // 
            // EquipMoveClearance
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(208, 235);
            this.Controls.Add(this.Quit);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.ceNode);
            this.Controls.Add(this.refCombox1);
            this.Controls.Add(this.flagCombox1);
            this.Controls.Add(this.Distance);
            this.Controls.Add(this.MoveDirect);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.EquipName);
            this.Controls.Add(this.EquipNamelabel);
            this.Controls.Add(this.PtNodeNAme);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.PtNumber);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "EquipMoveClearance";
            this.Text = "设备轮廓定位";
            this.Load += new EventHandler(this.EquipMoveClearance_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}//end
