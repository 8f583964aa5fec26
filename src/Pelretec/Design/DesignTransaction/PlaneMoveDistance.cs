/*
 * Shows a small window that moves one design node a given distance, measured against a reference
 * plane. The constructor stores the node, and Load then fills the name, direction and plane-normal
 * fields from it. Apply reads the distance, the two direction texts and both combo selections, and
 * builds a PlaneMoveDistanceAction. If that action returns a new position, a clone of the node is
 * translated there, and the original and the clone go to CommonTransInterface.ModifyNodeBy. The
 * other buttons send an active-node message for the module's active object, or close the window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec;
using Pelretec.CommandUI;
using Pelretec.Forms;
using Pelretec.Msg;
using Pelretec.Design.DesignOrientation;
using Pelretec.CommonTransaction;
using RalriNo;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using System.Windows.Forms.VisualStyles;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// Summary description for PlaneMoveDistance.
    /// </summary>
    public class PlaneMoveDistance : PelretecBaseForm
    {
        /// <summary>
        /// Holds designer components; the two combo boxes are constructed with this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label NodeName;
        private Label label3;
        private Label label4;
        private Label label5;
        private PelretecTextBox MoveDirect;
        private PelretecTextBox MoveThrough;
        private PelretecTextBox MoveDistance;
        private FlagCombox flagCombox1;
        private RefCombox refCombox1;
        private Button CeElement;
        private Button Apply;
        private Button Quit;
        /// <summary>
        /// The node that Apply moves; it is set once in the constructor and may be null.
        /// </summary>
        private DesignNodeObject m_currentNode = null;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are released only on an explicit dispose, not when called from a
            // finalizer.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.NodeName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.MoveDirect = new Pelretec.Forms.PelretecTextBox();
            this.MoveThrough = new Pelretec.Forms.PelretecTextBox();
            this.MoveDistance = new Pelretec.Forms.PelretecTextBox();
            this.flagCombox1 = new Pelretec.Design.DesignTransaction.FlagCombox(this.components);
            this.refCombox1 = new Pelretec.Design.DesignTransaction.RefCombox(this.components);
            this.CeElement = new System.Windows.Forms.Button();
            this.Apply = new System.Windows.Forms.Button();
            this.Quit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名 字:";
            // 
            // NodeName
            // 
            this.NodeName.AutoSize = true;
            this.NodeName.Location = new System.Drawing.Point(59, 9);
            this.NodeName.Name = "NodeName";
            this.NodeName.Size = new System.Drawing.Size(41, 12);
            this.NodeName.TabIndex = 1;
            this.NodeName.Text = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "方向:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "平面法向:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "距离:";
            // 
            // MoveDirect
            // 
            this.MoveDirect.AcceptsReturn = true;
            this.MoveDirect.InputType = Pelretec.Forms.TextType.eText;
            this.MoveDirect.Location = new System.Drawing.Point(92, 35);
            this.MoveDirect.Name = "MoveDirect";
            this.MoveDirect.Size = new System.Drawing.Size(133, 21);
            this.MoveDirect.TabIndex = 5;
            // 
            // MoveThrough
            // 
            this.MoveThrough.AcceptsReturn = true;
            this.MoveThrough.InputType = Pelretec.Forms.TextType.eText;
            this.MoveThrough.Location = new System.Drawing.Point(92, 57);
            this.MoveThrough.Name = "MoveThrough";
            this.MoveThrough.Size = new System.Drawing.Size(133, 21);
            this.MoveThrough.TabIndex = 6;
            // 
            // MoveDistance
            // 
            this.MoveDistance.AcceptsReturn = true;
            this.MoveDistance.InputType = Pelretec.Forms.TextType.eDouble;
            this.MoveDistance.Location = new System.Drawing.Point(92, 79);
            this.MoveDistance.Name = "MoveDistance";
            this.MoveDistance.Size = new System.Drawing.Size(133, 21);
            this.MoveDistance.TabIndex = 7;
            this.MoveDistance.Text = "0";
            // 
            // flagCombox1
            // 
            this.flagCombox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flagCombox1.FormattingEnabled = true;
            this.flagCombox1.Location = new System.Drawing.Point(9, 117);
            this.flagCombox1.Name = "flagCombox1";
            this.flagCombox1.Size = new System.Drawing.Size(121, 20);
            this.flagCombox1.TabIndex = 8;
            // 
            // refCombox1
            // 
            this.refCombox1.FormattingEnabled = true;
            this.refCombox1.Items.AddRange(new object[] {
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
            this.refCombox1.Location = new System.Drawing.Point(9, 143);
            this.refCombox1.Name = "refCombox1";
            this.refCombox1.Size = new System.Drawing.Size(121, 20);
            this.refCombox1.TabIndex = 9;
            // 
            // CeElement
            // 
            this.CeElement.Location = new System.Drawing.Point(143, 165);
            this.CeElement.Name = "CeElement";
            this.CeElement.Size = new System.Drawing.Size(82, 23);
            this.CeElement.TabIndex = 10;
            this.CeElement.Text = "当前节点";
            this.CeElement.UseVisualStyleBackColor = true;
            this.CeElement.Click += new System.EventHandler(this.CeElement_Click);
            // 
            // Apply
            // 
            this.Apply.Location = new System.Drawing.Point(6, 208);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(75, 23);
            this.Apply.TabIndex = 11;
            this.Apply.Text = "提 交";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Quit
            // 
            this.Quit.Location = new System.Drawing.Point(165, 208);
            this.Quit.Name = "Quit";
            this.Quit.Size = new System.Drawing.Size(75, 23);
            this.Quit.TabIndex = 12;
            this.Quit.Text = "退 出";
            this.Quit.UseVisualStyleBackColor = true;
            this.Quit.Click += new System.EventHandler(this.Quit_Click);
            // 
            // PlaneMoveDistance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 239);
            this.Controls.Add(this.Quit);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.CeElement);
            this.Controls.Add(this.refCombox1);
            this.Controls.Add(this.flagCombox1);
            this.Controls.Add(this.MoveDistance);
            this.Controls.Add(this.MoveThrough);
            this.Controls.Add(this.MoveDirect);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.NodeName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PlaneMoveDistance";
            this.Text = "移动-平面距离";
            this.Load += new System.EventHandler(this.PlaneMoveDistance_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Runs only from Load. With a null node, every field keeps its designer default, such as
        /// distance "0".
        /// </summary>
        private void InitForm()
        {
            if (m_currentNode != null)
            {
                // The reference combo is given the node before any field is filled, so its choices
                // can depend on it.
                this.refCombox1.SetCurrentNode(m_currentNode);

                this.NodeName.Text = m_currentNode.GetPdmsName();
                // The tube-component cast decides whether the directions come from a connection
                // point's axis or from a fixed default.
                ITubeComponent tubeComponent = m_currentNode as ITubeComponent;
                if (tubeComponent != null)
                {
                    // The Order flag chooses the arrive or the leave point. That point's axis is
                    // negated, and the result seeds both the move direction and the plane normal.
                    if (PipeGlobalVar.Instance.Order)
                    {
                        this.MoveDirect.SetPelretecText(DirectionParse.ParseVectorToString(-tubeComponent.GetArrivePoint().Axis.Direction));
                        this.MoveThrough.SetPelretecText(DirectionParse.ParseVectorToString(-tubeComponent.GetArrivePoint().Axis.Direction));
                    }
                    else
                    {
                        this.MoveDirect.SetPelretecText(DirectionParse.ParseVectorToString(-tubeComponent.GetLeavePoint().Axis.Direction));
                        this.MoveThrough.SetPelretecText(DirectionParse.ParseVectorToString(-tubeComponent.GetLeavePoint().Axis.Direction));
                    }
                }
                else
                {
                    // Nodes that are not tube components default both fields to Y.
                    this.MoveDirect.SetPelretecText("Y");
                    this.MoveThrough.SetPelretecText("Y");
                }
            }
        }
        /// <summary>
        /// Only stores the node. The fields are filled in Load, after the controls exist.
        /// </summary>
        public PlaneMoveDistance( DesignNodeObject currentNode)
        {
            this.m_currentNode = currentNode;
            // The designer setup also attaches the Load handler, which is what later runs
            // InitForm.
            InitializeComponent();
        }

        private void CeElement_Click(object sender, EventArgs e)
        {
            Project project = Pelretec.FrameWork.Application.Instance().ActiveProject;
            // The active object is read from the module that OpenModule returns for this name.
            Module module = project.OpenModule("DESI");
            // m_currentNode is not replaced here; the active element is only passed on through the
            // message.
            DesignNodeObject currentNode = module.ActiveObject as DesignNodeObject;
            // Any active object that is not a DesignNodeObject is refused with a message box, and
            // no message is sent.
            if (currentNode == null)
            {
                MessageBox.Show("当前节点不能用于移动操作");
                return;
            }

            // The message carries the chosen node as its only parameter, and Invoke dispatches it
            // at once.
            Pelretec.Msg.Message message = new Pelretec.Msg.Message(PelretecEnum.F_PROJECT, PelretecEnum.ACTIVE_NODE);
            message.AddParam(currentNode);
            message.Invoke();
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            // Parse and cast failures, and a null m_currentNode, end as an exception shown in a
            // message box, with no change made.
            try
            {
                // MoveDistance is set to double input, and the cast unboxes its value; any other
                // value type throws here.
                double value = (double)MoveDistance.GetPelretecText();
                // The direction text is upper-cased before parsing, so lower-case input such as
                // "y" reads the same as "Y".
                string sTemp = MoveDirect.GetPelretecText().ToString().ToUpper();
                GeVector3d vtVal = (GeVector3d)DirectionParse.ParseStringToVector(sTemp);
                CurNormalDirection dir = new CurNormalDirection(vtVal);

                sTemp = this.MoveThrough.GetPelretecText().ToString().ToUpper();
                GeVector3d vtVal2 = (GeVector3d)DirectionParse.ParseStringToVector(sTemp);
                // MoveDirect gives the move direction and MoveThrough the reference-plane normal.
                // The action takes the normal (dir2) before the direction.
                CurNormalDirection dir2 = new CurNormalDirection(vtVal2);

                // Null when nothing is selected in the combo.
                PelretecPosStyle posType = flagCombox1.SelectedItem as PelretecPosStyle;

                // The reference position comes from the combo's selected entry and is passed to
                // the action with the node's own position.
                DesOrientPosition pos = this.refCombox1.GetSelectValue();

                // The origin mapped by the node transform gives the node's current world position.
                GePoint3d tempPnt = GePoint3d.Origin;
                tempPnt.Transform(m_currentNode.GetTransform(null));
                CurNormalPosition normalPos = new CurNormalPosition(tempPnt);

                // The argument order is current position, reference position, distance, plane
                // normal, move direction, position style.
                PlaneMoveDistanceAction Mov = new PlaneMoveDistanceAction(normalPos, pos, value, dir2, dir, posType);

                GePoint3d newPnt = GePoint3d.Origin;
                // The clone is moved and then handed over together with the original. If no new
                // position is found, nothing changes.
                DesignNodeObject newNode = (m_currentNode.Clone() as DesignNodeObject);
                if (Mov.GetNewPosition(ref newPnt))
                {
                    // The translation is new minus current. For example, current (100,0,0) and new
                    // (100,250,0) give (0,250,0).
                    GeVector3d vector = newPnt - tempPnt;
                    newNode.TransformBy(vector);
                    // The original node and the moved clone are handed over as a pair; the
                    // original itself is never translated here.
                    CommonTransInterface.ModifyNodeBy(m_currentNode, newNode, true);
                }
            }
            catch (Exception err)
            {
                // Only the exception message is shown; the window stays open so the input can be
                // corrected and applied again.
                MessageBox.Show(err.Message.ToString());
            }
        }

        private void Quit_Click(object sender, EventArgs e)
        {
            // Closing triggers the normal form teardown, including Dispose.
            this.Close();
        }

        private void PlaneMoveDistance_Load(object sender, EventArgs e)
        {
            // The fields are filled here rather than in the constructor, so the controls already
            // exist when they are set.
            InitForm();
        }
    }
}
