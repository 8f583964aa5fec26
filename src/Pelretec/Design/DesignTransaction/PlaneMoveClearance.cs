/*
 * A dialog that lists the current node's positioning points and moves the node from the selected
 * point. The list holds an "Obst" entry and then one entry per point. Apply parses two direction
 * strings and a distance and asks PlaneMoveClearanceAction for a new position. It translates a
 * clone of the node by the offset and commits the clone through ModifyNodeBy. The form subscribes
 * to the node's property-change events in the constructor and unsubscribes on close, and each
 * change rebuilds the point list. Choosing a point sends "DrawDirectCompass", and closing the form
 * erases the compass.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.DesignOrientation;
using RalriNo;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Msg;
using Pelretec.CommonTransaction;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// Dialog that moves the current node along the "move" direction so that it keeps the entered
    /// distance from a plane whose normal is the "Through" direction. It also draws a direction
    /// compass on the point picked in comboBox1.
    /// </summary>
    public class PlaneMoveClearance : Pelretec.CommandUI.PelretecBaseForm
    {
        #region Instance Variable
        /// <summary>
        /// The node that supplies the listed points, the default directions and the clone that
        /// Apply moves. initForm checks it for null.
        /// </summary>
        DesignNodeObject m_currentNode;
        private System.ComponentModel.IContainer components;
        private ComboBox comboBox1;
        private Label NodeName;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Pelretec.Forms.PelretecTextBox MoveDirect;
        private Pelretec.Forms.PelretecTextBox MoveThrough;
        private Pelretec.Forms.PelretecTextBox Distance;
        private FlagCombox flagCombox1;
        private RefCombox refCombox1;
        private Button ceNode;
        private Button Apply;
        private Button Quit;
        #endregion
        #region Instance Constructor
        /// <summary>
        /// The node is stored and subscribed to here, and the subscription is removed in
        /// This_FormClosed.
        /// </summary>
        public PlaneMoveClearance(DesignNodeObject currentNode)
        {
            this.m_currentNode = currentNode;
            //Register current NodeObject proerty changed event.
            this.AttachOwnerEvent(m_currentNode);
            InitializeComponent();
        }
        #endregion

        #region INotifyPropertyChanged
        protected override void OnPropertyChanged(FrameWork.NodeObject srcNode)
        {
            // Any change to the node rebuilds the point list, so the positions follow the node's
            // new location.
            InitPPoint();
        }
        #endregion

        /// <summary>
        /// Sends the "DESI" module's active object as the project's active node. It does not change
        /// m_currentNode, which stays the node given to the constructor.
        /// </summary>
        private void ceNode_Click(object sender, System.EventArgs e)
        {
            Project project = Pelretec.FrameWork.Application.Instance().ActiveProject;
            Module module = project.OpenModule("DESI");
            DesignNodeObject currentNode = module.ActiveObject as DesignNodeObject;

            // Anything that is not a DesignNodeObject, including null, shows the message and sends
            // nothing.
            if (currentNode == null)
            {
                MessageBox.Show("当前节点不能用于移动操作");
                return;
            }

            Message currentNodeMsg = new Message(PelretecEnum.F_PROJECT, PelretecEnum.ACTIVE_NODE);
            currentNodeMsg.AddParam(currentNode);
            currentNodeMsg.Invoke();
        }

        private void Apply_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Text that cannot be cast to double throws, and the catch below shows the error.
                double distance = (double)Distance.GetPelretecText();
                // Both direction strings are upper-cased before parsing, so "y" and "Y" parse the
                // same way.
                string strDirect = MoveDirect.GetPelretecText().ToString().ToUpper();
                string strMoveDirect = strMoveDirect = strDirect;

                GeVector3d moveDirVector = (GeVector3d)DirectionParse.ParseStringToVector(strMoveDirect);
                CurNormalDirection moveDirection = new CurNormalDirection(moveDirVector);

                string strThrough = MoveThrough.GetPelretecText().ToString().ToUpper();

                GeVector3d ThrougDirVector = (GeVector3d)DirectionParse.ParseStringToVector(strThrough);
                CurNormalDirection direction = new CurNormalDirection(ThrougDirVector);

                // The flag and the reference position come from the two lower combo boxes and go
                // to the action unchanged.
                PelretecPosStyle flag = flagCombox1.SelectedItem as PelretecPosStyle;
                DesOrientPosition refer = refCombox1.GetSelectValue();

                DesOrientPosition curNormalPosition = comboBox1.SelectedItem as DesOrientPosition;

                GePoint3d basePoint = GePoint3d.Origin;
                // The base point is read before the move, because the translation below is
                // measured from it.
                curNormalPosition.GetPosition(ref basePoint, PelretecPosStyle.None, GeAxis3d.OZ);

                // The selected position fills both of the first two arguments.
                PlaneMoveClearanceAction moveAction = new PlaneMoveClearanceAction(curNormalPosition, curNormalPosition, refer,
                    moveDirection, direction, distance, flag);

                GePoint3d newPoint = GePoint3d.Origin;
                // Only the clone is moved. The current node changes only through ModifyNodeBy, and
                // only when a new position is found.
                DesignNodeObject newNode = m_currentNode.Clone() as DesignNodeObject;

                // When no new position is found, nothing is moved and nothing is shown.
                if (moveAction.GetNewPosition(ref newPoint))
                {
                    // Example: base point (0,0,0) and new point (0,150,0) give a translation of
                    // (0,150,0).
                    GeVector3d moveVec = newPoint - basePoint;
                    newNode.TransformBy(moveVec);

                    CommonTransInterface.ModifyNodeBy(m_currentNode, newNode, true);
                    // The point locations have moved, so the list and the compass are rebuilt from
                    // them.
                    InitPPoint();
                }
            }
            catch (System.Exception ex)
            {
                // A parse or move failure only shows a message. If it happens before ModifyNodeBy,
                // the node stays as it was.
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Closing the form raises FormClosed, which erases the compass and detaches the node.
        /// </summary>
        private void Quit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Detaching stops further node changes from calling InitPPoint on this closed form.
        /// </summary>
        private void This_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the compass that comboBox1_SelectedIndexChanged may have drawn.
            Message msg = new Message("EraseDirectCompass");
            msg.Invoke();

            //Dettach current nodeObject
            this.DettachOwnerEvent();
        }

        /// <summary>
        /// The fields are filled here, after InitializeComponent has created the controls.
        /// </summary>
        private void PlaneMoveClearance_Load(object sender, System.EventArgs e)
        {
            initForm();
        }

        /// <summary>
        /// 抽取当前节点中位置与指定坐标重合的定位点
        /// </summary>
        private GmPPoint ExtractGmPPoint(GePoint3d ptFirst)
        {
            // Returns null when the node has no point set or no point lies exactly on ptFirst.
            IPPointComponent ipoints = this.m_currentNode as IPPointComponent;
            if (ipoints != null)
            {
                IList<GmPPoint> pts = ipoints.GetPointSet();
                foreach (GmPPoint ppoint in pts)
                {
                    // Coordinates are compared for exact equality. A match is expected because
                    // InitPPoint builds the list from this same point set.
                    if (ppoint.Axis.Location == ptFirst)
                        return ppoint;
                }
            }
            return null;
        }


        /// <summary>
        /// 显示罗盘
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The selected entry's location is resolved to a GmPPoint, because the draw message
            // takes the point object together with the node.
            CurNormalPosition curPos = this.comboBox1.SelectedItem as CurNormalPosition;
            if (curPos != null)
            {
                GePoint3d arrivePoint = GePoint3d.Origin;
                curPos.GetPosition(ref arrivePoint, PelretecPosStyle.None, GeAxis3d.OZ);
                GmPPoint ppt = ExtractGmPPoint(arrivePoint);
                // With no matching point, nothing is drawn, and an earlier compass is left as it
                // is.
                if (ppt == null)
                    return;

                Message drawCompassMsg = new Message("DrawDirectCompass");
                drawCompassMsg.AddParam(this.m_currentNode);
                drawCompassMsg.AddParam(ppt);
                drawCompassMsg.Invoke();
            }
            else
            {
                // Entries that are not CurNormalPosition clear the compass.
                Message drawCompassMsg = new Message("EraseDirectCompass");
                drawCompassMsg.Invoke();
            }
        }

        /// <summary>
        /// Fills the point list, the node name and the reference combo, then sets the default
        /// direction text.
        /// </summary>
        private void initForm()
        {
            // Without a node, every field keeps its designer default.
            if (m_currentNode == null)
                return;

            InitPPoint();
            NodeName.Text = m_currentNode.GetPdmsName();
            refCombox1.SetCurrentNode(m_currentNode);

            // For a tube, both direction fields get the negated axis direction of one end point.
            // For example, an axis direction of (0,0,1) is written as the string for (0,0,-1).
            ITubeComponent tube = m_currentNode as ITubeComponent;
            if (tube != null)
            {
                // Order chooses the arrive point or the leave point. Both direction fields start
                // as the reverse of that point's axis direction.
                if (PipeGlobalVar.Instance.Order)
                {
                    MoveDirect.SetPelretecText(DirectionParse.ParseVectorToString(-tube.GetArrivePoint().Axis.Direction));
                    MoveThrough.SetPelretecText(DirectionParse.ParseVectorToString(-tube.GetArrivePoint().Axis.Direction));
                    return;
                }
                MoveDirect.SetPelretecText(DirectionParse.ParseVectorToString(-tube.GetLeavePoint().Axis.Direction));
                MoveThrough.SetPelretecText(DirectionParse.ParseVectorToString(-tube.GetLeavePoint().Axis.Direction));
                return;
            }

            // A node that is not a tube starts with "Y" in both fields.
            MoveDirect.SetPelretecText("Y");
            MoveThrough.SetPelretecText("Y");
        }

        /// <summary>
        /// Rebuilds comboBox1 so that index 0 is "Obst" and the node's points follow in the order
        /// of the point set.
        /// </summary>
        private void InitPPoint()
        {
            // The index is saved before Clear so that the selection survives the rebuild. Setting
            // it again raises SelectedIndexChanged, which redraws the compass.
            int selectedIndex = comboBox1.SelectedIndex;
            comboBox1.Items.Clear();

            IPPointComponent ipoints = m_currentNode as IPPointComponent;
            NormalElementPosition elementPos = new NormalElementPosition(m_currentNode);
            elementPos.Name = "Obst";
            // The "Obst" entry always comes first, so index 0 is always valid.
            comboBox1.Items.Add(elementPos);

            if (ipoints != null)
            {
                IList<GmPPoint> pts = ipoints.GetPointSet();
                foreach (GmPPoint ppoint in pts)
                {
                    // Each entry stores only the point's location and takes its name from the
                    // point's text. ExtractGmPPoint later finds the point again by that location.
                    CurNormalPosition pos = new CurNormalPosition(ppoint.Axis.Location);
                    pos.Name = ppoint.ToString();
                    comboBox1.Items.Add(pos);
                }
            }

            // A previous index of -1 becomes 0, so the first build selects "Obst". If the list has
            // shrunk, for example an old index of 3 with only 3 items, no index is set and the
            // list is left without a selection.
            selectedIndex = selectedIndex >= 0 ? selectedIndex : 0;
            if (selectedIndex < comboBox1.Items.Count)
                comboBox1.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Disposes the designer container, which owns flagCombox1 and refCombox1, when called from
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the combo, button, Load and FormClosed
        /// handlers. Distance starts as "0", and refCombox1 starts with four fixed text items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.NodeName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.MoveDirect = new Pelretec.Forms.PelretecTextBox();
            this.MoveThrough = new Pelretec.Forms.PelretecTextBox();
            this.Distance = new Pelretec.Forms.PelretecTextBox();
            this.flagCombox1 = new FlagCombox(this.components);
            this.refCombox1 = new RefCombox(this.components);
            this.ceNode = new System.Windows.Forms.Button();
            this.Apply = new System.Windows.Forms.Button();
            this.Quit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(2, 3);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(81, 20);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // NodeName
            // 
            this.NodeName.AutoSize = true;
            this.NodeName.Location = new System.Drawing.Point(110, 6);
            this.NodeName.Name = "NodeName";
            this.NodeName.Size = new System.Drawing.Size(41, 12);
            this.NodeName.TabIndex = 1;
            this.NodeName.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(87, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "OF";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "移动方向:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "平面法向(Through):";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "轮廓距离:";
            // 
            // MoveDirect
            // 
            this.MoveDirect.AcceptsReturn = true;
            this.MoveDirect.InputType = Pelretec.Forms.TextType.eDirection;
            this.MoveDirect.Location = new System.Drawing.Point(135, 41);
            this.MoveDirect.Name = "MoveDirect";
            this.MoveDirect.Size = new System.Drawing.Size(127, 21);
            this.MoveDirect.TabIndex = 6;
            // 
            // MoveThrough
            // 
            this.MoveThrough.AcceptsReturn = true;
            this.MoveThrough.InputType = Pelretec.Forms.TextType.eDirection;
            this.MoveThrough.Location = new System.Drawing.Point(135, 68);
            this.MoveThrough.Name = "MoveThrough";
            this.MoveThrough.Size = new System.Drawing.Size(127, 21);
            this.MoveThrough.TabIndex = 7;
            // 
            // Distance
            // 
            this.Distance.AcceptsReturn = true;
            this.Distance.InputType = Pelretec.Forms.TextType.eDouble;
            this.Distance.Location = new System.Drawing.Point(135, 95);
            this.Distance.Name = "Distance";
            this.Distance.Size = new System.Drawing.Size(127, 21);
            this.Distance.TabIndex = 8;
            this.Distance.Text = "0";
            // 
            // flagCombox1
            // 
            this.flagCombox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flagCombox1.FormattingEnabled = true;
            this.flagCombox1.Location = new System.Drawing.Point(2, 129);
            this.flagCombox1.Name = "flagCombox1";
            this.flagCombox1.Size = new System.Drawing.Size(121, 20);
            this.flagCombox1.TabIndex = 9;
            // 
            // refCombox1
            // 
            this.refCombox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.refCombox1.FormattingEnabled = true;
            this.refCombox1.Items.AddRange(new object[] {
            "屏幕点",
            "选取对象",
            "捕捉点",
            "输入坐标"});
            this.refCombox1.Location = new System.Drawing.Point(2, 153);
            this.refCombox1.Name = "refCombox1";
            this.refCombox1.Size = new System.Drawing.Size(121, 20);
            this.refCombox1.TabIndex = 10;
            // 
            // ceNode
            // 
            this.ceNode.Location = new System.Drawing.Point(146, 174);
            this.ceNode.Name = "ceNode";
            this.ceNode.Size = new System.Drawing.Size(85, 23);
            this.ceNode.TabIndex = 11;
            this.ceNode.Text = "当前节点";
            this.ceNode.UseVisualStyleBackColor = true;
            this.ceNode.Click += new System.EventHandler(this.ceNode_Click);
            // 
            // Apply
            // 
            this.Apply.Location = new System.Drawing.Point(12, 212);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(75, 23);
            this.Apply.TabIndex = 12;
            this.Apply.Text = "提 交";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Quit
            // 
            this.Quit.Location = new System.Drawing.Point(183, 212);
            this.Quit.Name = "Quit";
            this.Quit.Size = new System.Drawing.Size(75, 23);
            this.Quit.TabIndex = 13;
            this.Quit.Text = "退 出";
            this.Quit.UseVisualStyleBackColor = true;
            this.Quit.Click += new System.EventHandler(this.Quit_Click);
            // 
            // PlaneMoveClearance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 243);
            this.Controls.Add(this.Quit);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.ceNode);
            this.Controls.Add(this.refCombox1);
            this.Controls.Add(this.flagCombox1);
            this.Controls.Add(this.Distance);
            this.Controls.Add(this.MoveThrough);
            this.Controls.Add(this.MoveDirect);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.NodeName);
            this.Controls.Add(this.comboBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PlaneMoveClearance";
            this.Text = "移动-平面轮廓";
            this.Load += new System.EventHandler(this.PlaneMoveClearance_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.This_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
