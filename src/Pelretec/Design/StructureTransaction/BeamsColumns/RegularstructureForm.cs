/*
 * Builds a rectangular frame of columns and beams under the active design node, using three number
 * lists from the form. The two horizontal lists are summed into grid positions, and the vertical
 * list gives the levels. Each column gets one secondary node per level, and at every level beams
 * join neighbouring columns through pairs of secondary joints. OnApply runs a fixed sequence:
 * resolve the owner and placement, build the geometry, initialise design parameters, assign ids
 * and optionally trim at each joint, then submit the whole tree in one multi-create operation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricProcessor;

using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.EditorInput;
using Pelretec.CommonTransaction;
using Pelretec.Design.StructDomain;

namespace Pelretec.Design.StructureTransaction.BeamsColumns
{
    public partial class RegularstructureForm : PelretecBaseForm
    {
        /// <summary>
        /// The designer-generated layout must exist before Load reads the text boxes and the save
        /// control.
        /// </summary>
        public RegularstructureForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by every instance of the form, and used only to check where a FRMW node may be
        /// created.
        /// </summary>
        private static Pelretec.FrameWork.ClassRelation.ClassRelationManager m_RelationMana
            = Pelretec.FrameWork.ClassRelation.ClassRelationManager.Instance;

        /// <summary>
        /// Parent of the frame being created, set by CreateFramework on each apply.
        /// </summary>
        private NodeObject m_Owner;
        /// <summary>
        /// Replaced by a new object on every successful CreateFramework, so each Apply click builds
        /// a separate frame.
        /// </summary>
        private Pelretec.Design.StructDomain.FrameWork m_Frame;

        /// <summary>
        /// Profile choices start as fresh settings. The selection callbacks copy new data into
        /// these same instances rather than replacing them.
        /// </summary>
        sctnProfileSetting  m_beamsetting=new sctnProfileSetting();
        sctnProfileSetting  m_columnsetting =new sctnProfileSetting();
        private void RegularstructureForm_Load(object sender, EventArgs e)
        {
            // The text boxes show the settings as they are at load time; the property setters
            // below do not refresh them.
            defaultSaveControl1.InitControl(Pelretec.FrameWork.Application.Instance().PelretecPath + @"\Config\UI\STEEL\");
            beamprofiletextBox.Text = m_beamsetting.ToString();
            columnprofiletextBox.Text = m_columnsetting.ToString();
        }

       
        private void quitbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Read by CreateBeam for every beam. Assigning a new object here does not update
        /// beamprofiletextBox.
        /// </summary>
        public sctnProfileSetting BeamSetting
        {
            get
            {
                return m_beamsetting;
            }
            set
            {
                m_beamsetting = value;
            }
        }


        /// <summary>
        /// The selection window is created hidden and shown with the current beam setting. It
        /// reports the chosen profile back through beamprofileInvoke.
        /// </summary>
        private void beamchoosebutton_Click(object sender, EventArgs e)
        {
            Form frm = null;
            PelretecBaseForm.CreateWindow(typeof(selectSctnProfileForm), out frm);
            if (frm != null)
            {
                selectSctnProfileForm profileselectform = frm as selectSctnProfileForm;
                profileselectform.SpecType = PelretecEnum.BEAM_SECTION;
                profileselectform.Profileselected = new profileSelectEventHandler(beamprofileInvoke);
                profileselectform.Visible = false;
                profileselectform.Show(m_beamsetting, this);
            }
        }
        private void beamprofileInvoke(sctnProfileSetting setting)
        {
           
            // Copies into the existing setting object, so the reference returned by BeamSetting
            // stays the same.
            m_beamsetting.CopyData(setting, false);
            this.beamprofiletextBox.Text = setting.ToString();
        }

        public sctnProfileSetting ColumnSetting
        {
            get
            {
                return m_columnsetting;
            }
            set
            {
                m_columnsetting = value;
            }
        }

        /// <summary>
        /// Same flow as the beam chooser, but the result goes to columnprofileInvoke and
        /// m_columnsetting.
        /// </summary>
        private void columnchoosebutton_Click(object sender, EventArgs e)
        {
            Form frm = null;
            PelretecBaseForm.CreateWindow(typeof(selectSctnProfileForm), out frm);
            if (frm != null)
            {
                selectSctnProfileForm profileselectform = frm as selectSctnProfileForm;
                profileselectform.SpecType = PelretecEnum.BEAM_SECTION;
                profileselectform.Profileselected = new profileSelectEventHandler(columnprofileInvoke);
                profileselectform.Visible = false;
                profileselectform.Show(m_columnsetting, this);
            }
        }
        private void columnprofileInvoke(sctnProfileSetting setting)
        {

            m_columnsetting.CopyData(setting, false);
            this.columnprofiletextBox.Text = setting.ToString();
        }
        
       
        /// <summary>
        /// Closes the form only when OnApply returns true. Any exception is reported and the form
        /// stays open.
        /// </summary>
        private void createbutton_Click(object sender, EventArgs e)
        {
            try
            {
                if (OnApply())
                {
                    this.Close();
                }
            }
            catch (Exception exception)
            {
                Pelretec.ErrorManager.Error(exception);
            }

        }

        /// <summary>
        /// Runs the same creation as the OK button but leaves the form open, so each click adds
        /// another frame.
        /// </summary>
        private void Button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                OnApply();
            }
            catch (Exception exception)
            {
                Pelretec.ErrorManager.Error(exception);
            }
        }
        /// <summary>
        /// Picks the owner and the local placement for a new frame, returning false with a message
        /// when no valid owner is found.
        /// </summary>
        private bool CreateFramework()
        {
           NodeObject activeNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
           if (activeNode == null)
           {
               MessageBox.Show("当前节点为空,请指定当前节点");
               return false;
           }

           // If a FRMW may sit under the active node, that node becomes the owner. If it may sit
           // beside it, the active node's owner is used instead.
           if (m_RelationMana.IsParent(PdmsTypeManager.FRMW, activeNode))
           {
               m_Frame = new Pelretec.Design.StructDomain.FrameWork();
               m_Owner = activeNode;
           }
           else if (m_RelationMana.IsBrother(PdmsTypeManager.FRMW, activeNode))
           {
               m_Frame = new Pelretec.Design.StructDomain.FrameWork();
               m_Owner = activeNode.Owner;
           }
           else
           {
               string strInfo = m_RelationMana.GetParentNodeInfoForCreateNode(PdmsTypeManager.FRMW);
               MessageBox.Show(strInfo);
               return false;
           }


           // The world placement chosen in the WCS control is moved into the owner's local space
           // through the inverse of the owner's transform. Its location and directions then become
           // the frame's Pos, DirY and DirZ.
           GeCoordinateSystem3d coor;
           GeTransformation3d trans = this.SelectWCSControl_ForCoord.Value;
           coor = trans.ToCoordinateSystem();
           coor.Transform((m_Owner as DesignNodeObject).GetTransform(null).Inverted());
           m_Frame.Pos = coor.Location;
           m_Frame.DirY = coor.YDirection;
           m_Frame.DirZ = coor.Direction;

           // Owner and accessor are set now, but the frame is only attached to the tree later by
           // Save.
           m_Frame.Owner = m_Owner;
           m_Frame.Accessor = m_Owner.Accessor;
           return true;

        }
        /// <summary>
        /// Submits the frame with its owner as a single multi-create operation, flagged as an
        /// import.
        /// </summary>
        private void Save()
        {
            MultiCreateOperate oper=new MultiCreateOperate();
            oper.Add(m_Frame,m_Owner);
            oper.IsImport=true;
            CommonTransInterface.CreateMultiNode(oper);
        }
        /// <summary>
        /// The order matters: design parameters need the sections, joints are walked only after ids
        /// are built, and saving comes last. If any of the three lists is empty, an empty frame is
        /// still saved.
        /// </summary>
        private bool OnApply()
        {
            if (!CreateFramework())
                return false;
            WriteMessage("\n系统开始生成梁、柱...");
            CreateColumnsAndBeam();
            InitDesiParam();
            PerformConnectAndTrim();
            Save();
            WriteMessage("\n系统生成梁、柱完成...");
            return true;
        }
        /// <summary>
        /// Direction fields are set only when the two points differ; otherwise they keep whatever
        /// StructSection starts with.
        /// </summary>
        private StructSection CreateColumn(GePoint3d ptStart, GePoint3d ptEnd)
        {
            StructSection section = new StructSection();
            section.Purpose = PdmsTypeManager.COLUMN;
            section.StartPosition = ptStart;
            section.EndPosition = ptEnd;

            GeDirection3d dirz;
            if (ptEnd != ptStart)
            {
                dirz = new GeDirection3d(ptEnd - ptStart);
                section.StartDrn = dirz;
                section.EndDrn = -dirz;
            }

            sctnProfileSetting setting = this.ColumnSetting;
            // Without a profile reference, Spref is left unset, but the justification, member and
            // joint lines are still copied.
            if (setting.ProfileRef != null)
            {
                section.Spref = setting.ProfileRef.Id;
            }
            section.Jusline = setting.JustificationLine;
            section.MemLine = setting.MemberLine;
            section.Jline = setting.JointLine;

            return section;
        }

        /// <summary>
        /// Same as CreateColumn but uses the beam purpose and BeamSetting.
        /// </summary>
        private StructSection CreateBeam(GePoint3d ptStart, GePoint3d ptEnd)
        {

            StructSection section = new StructSection();
            section.Purpose = PdmsTypeManager.BEAM;
            section.StartPosition = ptStart;
            section.EndPosition = ptEnd;

            GeDirection3d dirz;
            if (ptEnd != ptStart)
            {
                dirz = new GeDirection3d(ptEnd - ptStart);
                section.StartDrn = dirz;
                section.EndDrn = -dirz;
            }

            sctnProfileSetting setting = this.BeamSetting;
            if (setting.ProfileRef != null)
            {
                section.Spref = setting.ProfileRef.Id;
            }
            section.Jusline = setting.JustificationLine;
            section.MemLine = setting.MemberLine;
            section.Jline = setting.JointLine;

            return section;
        }
        /// <summary>
        /// Visits only the direct children of each sub-frame, which are the columns and beams built
        /// by CreateColumnsAndBeam.
        /// </summary>
        private void InitDesiParam()
        {
            foreach (NodeObject subFrame in m_Frame.SubObjects)
            {
                foreach (NodeObject section in subFrame.SubObjects)
                {
                    if (section is StructSection)
                            (section as StructSection).InitDesparam();
                }

            }
        }
       
        /// <summary>
        /// Hangs one joint on each end node and links both joints and the beam to each other. The
        /// joint on preNode becomes the beam's start and the one on curNode its end.
        /// </summary>
        private void MakeConnect(SecondaryNode preNode, SecondaryNode curNode, StructSection beam)
        {
            SecondaryJoint joint1 = new SecondaryJoint();
            preNode.AddSub(joint1);
            joint1.Connect = beam;

            SecondaryJoint joint2 = new SecondaryJoint();
            curNode.AddSub(joint2);
            joint2.Connect = beam;

            beam.JointStart = joint1;
            beam.JointEnd = joint2;


        }
        /// <summary>
        /// The text boxes are read crosswise. The Z box gives the levels (listX here), the X box
        /// gives the first horizontal axis (listY) and the Y box the second (listZ).
        /// </summary>
        private void CreateColumnsAndBeam()
        {
            IList<double> listX = arrayNumberTextBoxZ.Value;
            IList<double> listY = arrayNumberTextBoxX.Value;
            IList<double> listZ = arrayNumberTextBoxY.Value;
            // Levels are sorted only when the value is a List<double>; otherwise they are used in
            // the order given.
            if (listX is List<double>)
            {
                (listX as List<double>).Sort();
            }
            if (listX.Count <= 0 || listY.Count <= 0 || listZ.Count <= 0)
                return;
            // Columns run from local height 0 up to the last level. For levels {3000, 6000} that
            // is 6000.
            double height = listX[listX.Count - 1];
            // One node per column per level, indexed [first-axis line, second-axis line, level],
            // so beams can find the nodes at both their ends.
            SecondaryNode[, ,] nodes = new SecondaryNode[listY.Count, listZ.Count, listX.Count];

            // The column sub-frame is added first. PerformConnectAndTrim relies on it being
            // SubObjects[0].
            double OrgY = 0, OrgZ = 0;
            SubFrameWork columns = new SubFrameWork();
            m_Frame.AddSub(columns);

            // Positions are running sums of the spacings. For spacings {0, 6000, 6000}, the lines
            // fall at 0, 6000 and 12000.
            for (int i = 0; i < listY.Count; i++)
            {
                OrgY += listY[i];
                OrgZ = 0;
                for (int j = 0; j < listZ.Count; j++)
                {
                    OrgZ += listZ[j];
                    StructSection column = CreateColumn(new GePoint3d(OrgY, OrgZ, 0), new GePoint3d(OrgY, OrgZ, height));
                    columns.AddSub(column);

                    // Each node stores its level as ZDistance, in the same order as listX, which
                    // matches the k index used for beams.
                    for (int k = 0; k < listX.Count; k++)
                    {
                        SecondaryNode node = new SecondaryNode();
                        node.ZDistance = listX[k];

                        nodes[i, j, k] = node;
                        column.AddSub(node);
                    }

                }

            }

            // Each level gets its own beam sub-frame. With 3 by 2 grid lines, a level gets 3×1
            // beams along the second axis plus 2×2 along the first, 7 in all.
            for (int k = 0; k < listX.Count; k++)
            {
                double OrgX = listX[k];
                SubFrameWork beams = new SubFrameWork();
                m_Frame.AddSub(beams);
                double secondX = 0;
                double preY = 0, curY = 0;
                for (int i = 0; i < listY.Count; i++)
                {
                    secondX += listY[i];
                    // Restarts at the first second-axis position for each first-axis line, so
                    // beams join columns j-1 and j.
                    curY = listZ[0];
                    preY = curY;
                    for (int j = 1; j < listZ.Count; j++)
                    {
                        curY += listZ[j];

                        StructSection beam = CreateBeam(new GePoint3d(secondX, preY, OrgX), new GePoint3d(secondX, curY, OrgX));
                        beams.AddSub(beam);
                        MakeConnect(nodes[i, j - 1, k], nodes[i, j, k], beam);
                        preY = curY;
                    }
                }
                secondX = 0;
                curY = 0;
                // Same pattern along the first axis. preY here holds the previous first-axis
                // position, starting at listY[0].
                for (int j = 0; j < listZ.Count; j++)
                {
                    curY += listZ[j];
                    preY = listY[0];
                    secondX = preY;
                    for (int i = 1; i < listY.Count; i++)
                    {
                        secondX += listY[i];

                        StructSection beam = CreateBeam(new GePoint3d(preY, curY, OrgX), new GePoint3d(secondX, curY, OrgX));
                        beams.AddSub(beam);
                        MakeConnect(nodes[i - 1, j, k], nodes[i, j, k], beam);
                        preY = secondX;
                    }

                }
            }



        }
        /// <summary>
        /// Ids are built for the whole frame before joints are visited. Only the columns sub-frame
        /// is walked, reaching every joint through column, then node, then joint.
        /// </summary>
        private void PerformConnectAndTrim()
        {
            m_Frame.Accessor.BuildObjectsId(m_Frame);
            if (m_Frame.SubObjects.Count > 0)
            {
                NodeObject subs = m_Frame.SubObjects[0];
                foreach (NodeObject nodeSection in subs.SubObjects)
                {
                    if (nodeSection is StructSection)
                    {
                        foreach (NodeObject secondNode in nodeSection.SubObjects)
                        {
                            if (secondNode is SecondaryNode)
                            {
                                foreach (NodeObject nodeJoint in secondNode.SubObjects)
                                {
                                    if (nodeJoint is SecondaryJoint)
                                    {
                                        SecondaryJoint joint = nodeJoint as SecondaryJoint;
                                        PerformConnectAndTrim(joint);
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }
        private void PerformConnectAndTrim(SecondaryJoint joint)
        {
            StructSection conn = joint.Connect as StructSection;
            // The joint's owner is a secondary node, and that node's owner is the column.
            StructSection owner = joint.Owner.Owner as StructSection;

            if (conn != null)
            {
                // Reassigns the links already set by MakeConnect. The flag passed to
                // TrimTwoSection is true when the joint sits at the beam's start and false at its
                // end.
                if (conn.JointStart == joint)
                {
                    joint.Connect = conn;
                    conn.JointStart = joint;
                    if (NeedTrim())
                    {
                        SectionMethod.TrimTwoSection(owner, conn, true);
                    }
                }
                else if (conn.JointEnd == joint)
                {
                    joint.Connect = conn;
                    conn.JointEnd = joint;

                    if (NeedTrim())
                    {
                        SectionMethod.TrimTwoSection(owner, conn, false);
                    }
                }

            }

        }

        /// <summary>
        /// Read again for every joint, so the checkbox state at the time of applying decides
        /// trimming.
        /// </summary>
        private bool NeedTrim()
        {
            return checkBox_Trim.Checked;
        }
        /// <summary>
        /// Writes to the current document's editor; if there is no document or editor, the message
        /// is dropped.
        /// </summary>
        private void WriteMessage(string strMessage)
        {
            IGrDocument doc = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument;
            if (doc != null && doc.Editor != null)
            {
                IEditor editor = doc.Editor;
                editor.WriteMessage(strMessage);
            }
        }

    }
}
