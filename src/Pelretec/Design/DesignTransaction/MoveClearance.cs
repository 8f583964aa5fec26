/*
 * A Windows Forms dialog that moves one design node by a rigid offset, computed from a chosen
 * point of the node, a typed direction, a distance, a reference position and a position style. The
 * constructor stores the node and subscribes to its changes; Load fills the point list, the
 * reference combo, the name label and a default direction. Picking a point entry draws a direction
 * compass at that point through "DrawDirectCompass" messages. Apply asks MoveClearanceAction for
 * the target, translates a clone and commits it through CommonTransInterface.ModifyNodeBy. Closing
 * erases the compass and ends the subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalriNo;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.CommandUI;
using Pelretec.Forms;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design.Pipe;
using Pelretec.CommonTransaction;

namespace Pelretec.Design.DesignTransaction
{
    public class MoveClearance : PelretecBaseForm
    {
        /// <summary>
        /// Assigned only in the constructor. It is the node that Apply moves and that the point
        /// list and compass are read from.
        /// </summary>
        DesignNodeObject m_currentNode;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label ceName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private PelretecTextBox MoveDirect;
        private PelretecTextBox Distance;
        private FlagCombox flagCombox1;
        private RefCombox refCombox1;
        private System.Windows.Forms.Button CurrentEle;
        private System.Windows.Forms.Button Apply;
        private System.Windows.Forms.Button Quit;

        public MoveClearance(DesignNodeObject currentNode)
        {
            m_currentNode = currentNode;
            // Routes the node's change notifications to OnPropertyChanged. The controls are filled
            // later, in Load, not here.
            AttachOwnerEvent(m_currentNode);
            InitializeComponent();
        }

        /// <summary>
        /// Any change to the owner node rebuilds the point list so positions and the compass stay
        /// in step.
        /// </summary>
        protected override void OnPropertyChanged(NodeObject srcNode)
        {
            InitPPoint();
        }

        private void CurrentEle_Click(object sender, EventArgs e)
        {
            Project aProject = Pelretec.FrameWork.Application.Instance().ActiveProject;
            // Opens the "DESI" module of the active project to read its currently active object.
            Module amodel = aProject.OpenModule("DESI");
            // Selects the module's active object but does not change the node this dialog moves.
            DesignNodeObject dno = amodel.ActiveObject as DesignNodeObject;
            if (dno == null)
            {
                System.Windows.Forms.MessageBox.Show("当前节点不能用于移动操作");
                return;
            }
            // Posts an ACTIVE_NODE message to the project with the selected object as its only
            // parameter.
            Pelretec.Msg.Message msg = new Pelretec.Msg.Message(PelretecEnum.F_PROJECT, PelretecEnum.ACTIVE_NODE);
            msg.AddParam(dno);
            msg.Invoke();
        }

        private void Quit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void This_FormClosed(object sender, FormClosedEventArgs e)
        {
            Pelretec.Msg.Message aMsg = new Msg.Message("EraseDirectCompass");
            aMsg.Invoke();

            // Undoes the AttachOwnerEvent made in the constructor; the compass is erased first so
            // none is left drawn after the dialog closes.
            DettachOwnerEvent();
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure in this block, such as a cast or direction parse error, is caught
                // below and shown as a message. If it happens before ModifyNodeBy, the node is not
                // moved.
                double moveDis = (double)Distance.GetPelretecText();
                // The direction text is upper-cased, so "y" and "Y" reach ParseStringToVector
                // alike.
                string dirString = MoveDirect.GetPelretecText().ToString().ToUpper();
                GeVector3d directVec = (GeVector3d)DirectionParse.ParseStringToVector(dirString);
                CurNormalDirection currentDir = new CurNormalDirection(directVec);

                PelretecPosStyle posStyle = flagCombox1.SelectedItem as PelretecPosStyle;
                DesOrientPosition refPos = refCombox1.GetSelectValue();

                // The selected item may be the "Obst" whole-element entry or a point entry. The
                // same object is passed as both leading arguments of the action.
                DesOrientPosition sourcePos = comboBox1.SelectedItem as DesOrientPosition;
                MoveClearanceAction moveClearance = new MoveClearanceAction(sourcePos, sourcePos, moveDis, currentDir, refPos, posStyle);

                GePoint3d newPosition = GePoint3d.Origin;

                GePoint3d oldPosition = GePoint3d.Origin;
                // The old position must be read with the same source item used by the action, or
                // the offset would be measured from a different point.
                sourcePos.GetPosition(ref oldPosition, PelretecPosStyle.None, GeAxis3d.OZ);

                // The change is applied to a clone and handed to ModifyNodeBy with the original,
                // so the live node stays untouched until the modification is committed as one
                // undoable step.
                DesignNodeObject newDesNode = m_currentNode.Clone() as DesignNodeObject;
                if (moveClearance.GetNewPosition(ref newPosition))
                {
                    // The offset is the new position minus the chosen point's current position, so
                    // the whole element moves rigidly by it; a clearance of 0 puts that point
                    // exactly at the reference.
                    GeVector3d moveVector = newPosition - oldPosition; 
                    newDesNode.TransformBy(moveVector);
                    CommonTransInterface.ModifyNodeBy(m_currentNode, newDesNode, true);                   
                }

                // Point positions change after a move, so the list is rebuilt; this runs even when
                // GetNewPosition returns false.
                InitPPoint();
            }
            catch(Exception err)
            {
                // The dialog stays open after an error, so the inputs can be corrected and Apply
                // pressed again.
                MessageBox.Show(err.Message.ToString());
            }
            
        }

        private void MoveClearance_Load(object sender, EventArgs e)
        {
            // Runs on Load rather than in the constructor, after InitializeComponent has created
            // the combo boxes it fills.
            InitForm();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only point entries are CurNormalPosition; selecting the "Obst" outline entry erases
            // the compass instead of drawing it.
            CurNormalPosition refPos = comboBox1.SelectedItem as CurNormalPosition;
            if (refPos != null)
            {
                GePoint3d ptFirst = GePoint3d.Origin;
                refPos.GetPosition(ref ptFirst, PelretecPosStyle.None, GeAxis3d.OZ);

                // A location with no matching point returns here without erasing, so any compass
                // already drawn stays.
                GmPPoint gmPPoint = ExtractGmPPoint(ptFirst);
                if (gmPPoint == null)
                {
                    return;
                }
                Pelretec.Msg.Message aMsg = new Pelretec.Msg.Message("DrawDirectCompass");
                // The message takes the node first and then the matched point.
                aMsg.AddParam(m_currentNode);
                aMsg.AddParam(gmPPoint);
                aMsg.Invoke();
            }
            else
            {
                Pelretec.Msg.Message aMsg = new Pelretec.Msg.Message("EraseDirectCompass");
                aMsg.Invoke();
            }
        }

        private GmPPoint ExtractGmPPoint(GePoint3d ptFirst)
        {
            // A node that is not an IPPointComponent has no point set, so null is returned and no
            // compass is drawn.
            IPPointComponent ptNode = m_currentNode as IPPointComponent;
            if (ptNode != null)
            {
                IList<GmPPoint> gmPPointList = ptNode.GetPointSet();
                foreach (GmPPoint gmPPoint in gmPPointList)
                {
                    // Matches by exact location equality, so a point whose location differs even
                    // slightly gets no compass.
                    if (gmPPoint.Axis.Location == ptFirst)
                    {
                        return gmPPoint;
                    }
                }
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns flagCombox1 and refCombox1, which were created with it, so
            // disposing it releases them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size layout and wires the handlers for the point combo, the three
        /// buttons, Load and FormClosed. The distance field starts at "0".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ceName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.MoveDirect = new PelretecTextBox();
            this.Distance = new PelretecTextBox();
            this.flagCombox1 = new FlagCombox(this.components);
            this.refCombox1 = new RefCombox(this.components);
            this.CurrentEle = new System.Windows.Forms.Button();
            this.Apply = new System.Windows.Forms.Button();
            this.Quit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ceName
            // 
            this.ceName.AutoSize = true;
            this.ceName.Location = new System.Drawing.Point(88, 7);
            this.ceName.Name = "ceName";
            this.ceName.Size = new System.Drawing.Size(29, 12);
            this.ceName.TabIndex = 1;
            this.ceName.Text = "Name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "方向:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(4, 4);
            this.comboBox1.MaxDropDownItems = 12;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(68, 20);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "轮廓距离:";
            // 
            // MoveDirect
            // 
            this.MoveDirect.AcceptsReturn = true;
            this.MoveDirect.InputType = TextType.eDirection;
            this.MoveDirect.Location = new System.Drawing.Point(90, 34);
            this.MoveDirect.Name = "MoveDirect";
            this.MoveDirect.Size = new System.Drawing.Size(128, 21);
            this.MoveDirect.TabIndex = 5;
            // 
            // Distance
            // 
            this.Distance.AcceptsReturn = true;
            this.Distance.InputType = TextType.eDouble;
            this.Distance.Location = new System.Drawing.Point(90, 61);
            this.Distance.Name = "Distance";
            this.Distance.Size = new System.Drawing.Size(100, 21);
            this.Distance.TabIndex = 6;
            this.Distance.Text = "0";
            // 
            // flagCombox1
            // 
            this.flagCombox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flagCombox1.FormattingEnabled = true;
            this.flagCombox1.Location = new System.Drawing.Point(4, 101);
            this.flagCombox1.Name = "flagCombox1";
            this.flagCombox1.Size = new System.Drawing.Size(76, 20);
            this.flagCombox1.TabIndex = 7;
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
            this.refCombox1.Location = new System.Drawing.Point(4, 127);
            this.refCombox1.Name = "refCombox1";
            this.refCombox1.Size = new System.Drawing.Size(121, 20);
            this.refCombox1.TabIndex = 8;
            // 
            // CurrentEle
            // 
            this.CurrentEle.Location = new System.Drawing.Point(118, 153);
            this.CurrentEle.Name = "CurrentEle";
            this.CurrentEle.Size = new System.Drawing.Size(72, 23);
            this.CurrentEle.TabIndex = 9;
            this.CurrentEle.Text = "当前节点";
            this.CurrentEle.UseVisualStyleBackColor = true;
            this.CurrentEle.Click += new System.EventHandler(this.CurrentEle_Click);
            // 
            // Apply
            // 
            this.Apply.Location = new System.Drawing.Point(5, 194);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(75, 23);
            this.Apply.TabIndex = 10;
            this.Apply.Text = "提 交";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Quit
            // 
            this.Quit.Location = new System.Drawing.Point(143, 194);
            this.Quit.Name = "Quit";
            this.Quit.Size = new System.Drawing.Size(75, 23);
            this.Quit.TabIndex = 11;
            this.Quit.Text = "退 出";
            this.Quit.UseVisualStyleBackColor = true;
            this.Quit.Click += new System.EventHandler(this.Quit_Click);
            // 
            // MoveClearance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 224);
            this.Controls.Add(this.Quit);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.CurrentEle);
            this.Controls.Add(this.refCombox1);
            this.Controls.Add(this.flagCombox1);
            this.Controls.Add(this.Distance);
            this.Controls.Add(this.MoveDirect);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ceName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MoveClearance";
            this.Text = "移动-轮廓定位";
            this.Load += new System.EventHandler(this.MoveClearance_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.This_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void InitForm()
        {
            // With a null node, the form is left unfilled: no point list, no name and no default
            // direction.
            if (m_currentNode != null)
            {
                InitPPoint();
                refCombox1.SetCurrentNode(m_currentNode);
                ceName.Text = m_currentNode.GetPdmsName();
                ITubeComponent teeNode = m_currentNode as ITubeComponent;
                if (teeNode != null)
                {
                    // The default direction is the reverse of the arrive or leave point's
                    // direction, depending on the global order flag.
                    if (PipeGlobalVar.Instance.Order)
                    {
                        // The direction vector is negated before being turned into text. For
                        // example, an arrive direction of +X yields the text for -X.
                        MoveDirect.SetPelretecText(DirectionParse.ParseVectorToString(-teeNode.GetArrivePoint().Axis.Direction));
                    }
                    else
                    {
                        MoveDirect.SetPelretecText(DirectionParse.ParseVectorToString(-teeNode.GetLeavePoint().Axis.Direction));
                    }
                }
                else
                {
                    // Nodes that are not tube components default to the direction "Y".
                    MoveDirect.SetPelretecText("Y");
                }
            }
        }

        private void InitPPoint()
        {
            // The selection is kept by position, not by item. A point at index 2 is selected again
            // at index 2 after the list is rebuilt, for example after a move.
            int nCurIndex = comboBox1.SelectedIndex;
            comboBox1.Items.Clear();
            IPPointComponent ptNode = m_currentNode as IPPointComponent;
            NormalElementPosition geNormalElementPos = new NormalElementPosition(m_currentNode);
            // The whole-element entry is added first, so it is always at index 0 and comes before
            // any points.
            geNormalElementPos.Name = "Obst";
            comboBox1.Items.Add(geNormalElementPos);
            if (ptNode != null)
            {
                IList<GmPPoint> gmPPointList = ptNode.GetPointSet();
                foreach (GmPPoint gmPPoint in gmPPointList)
                {
                    // Each point entry holds only the point's location at rebuild time and is
                    // labelled with the point's ToString text.
                    CurNormalPosition geNormalPos = new CurNormalPosition(gmPPoint.Axis.Location);
                    geNormalPos.Name = gmPPoint.ToString();
                    comboBox1.Items.Add(geNormalPos);
                }
            }
            // Items always holds at least the "Obst" entry, so index 0 is valid; a saved index
            // past the end of a shorter point list leaves nothing selected.
            nCurIndex = nCurIndex >= 0 ? nCurIndex : 0;
            if (nCurIndex < comboBox1.Items.Count)
            {
                // Setting the index raises SelectedIndexChanged, which redraws or erases the
                // compass.
                comboBox1.SelectedIndex = nCurIndex;
            }
        }
    }
}
