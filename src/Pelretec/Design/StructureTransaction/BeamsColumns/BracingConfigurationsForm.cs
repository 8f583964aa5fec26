/*
 * Builds and runs a dialog that adds steel brace members between beams and columns the user picks
 * in the drawing. Each layout radio button shows a preview drawing, sets which parameter groups
 * are visible and stores one creation routine in m_createAction, which Apply or OK later runs. A
 * creation routine prompts for sections through the current document's editor, works out corner
 * points from where member centre lines meet, offsets them by gaps A and B, and creates new
 * sections from the shared m_settings profile. The new members and their connections are gathered
 * in one MultiCreateOperate and committed by a single CreateMultiNode call. m_sctnList,
 * m_pickPoints and m_dirForSctns are refilled on every run in a fixed order: selection appends raw
 * pick points, extraction reads them and replaces them with derived points, and creation reads
 * those by index. The profile button swaps the profile in m_settings through a separate selection
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Forms;
using Pelretec.Forms.DwgViewerUI;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;

using Pelretec.CommonTransaction;
using Pelretec.CommandUI;

using Application = Pelretec.FrameWork.Application;

namespace Pelretec.Design.StructureTransaction.BeamsColumns
{
    /// <summary>
    /// 创建支撑的最终实现类
    /// </summary>
    public class BracingConfigurationsForm : PelretecBaseForm
    {
        #region 私有成员
        /// <summary>
        /// Signature of the creation routine that the layout radio buttons choose. Each routine
        /// returns true on success.
        /// </summary>
        private delegate bool CreateEvent();
        /// <summary>
        /// Set once in the constructor; it is used only to give the drawing focus before a creation
        /// run starts.
        /// </summary>
        private IEditor m_Editor = null;
        /// <summary>
        /// Routine that Apply runs. Stays null until a layout handler replaces it, so Apply does
        /// nothing before one has.
        /// </summary>
        private BracingConfigurationsForm.CreateEvent m_createAction = null;
        /// <summary>
        /// 当前梁柱配置信息
        /// </summary>
        private sctnProfileSetting m_settings = new sctnProfileSetting();
        /// <summary>
        /// DWG路径
        /// </summary>
        private string m_strPath = Application.Instance().PelretecPath + "\\Config\\UI\\STEEL\\";
        /// <summary>
        /// 构造支撑需要的梁柱构件
        /// </summary>
        private List<StructSection> m_sctnList = new List<StructSection>();
        /// <summary>
        /// 辅助线需要插入的点
        /// </summary>
        private List<GePoint3d> m_pickPoints = new List<GePoint3d>();
        /// <summary>
        /// 梁柱构件方向用以判断平行角
        /// </summary>
        private List<GeDirection3d> m_dirForSctns = new List<GeDirection3d>();
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public BracingConfigurationsForm()
        {
            // Creates every control and subscribes the Load, FormClosing, click and CheckedChanged
            // handlers, so the control fields used below are null until this returns.
            InitializeComponent();

            // Taken once, when the form is built, and used only to move focus. The creation
            // methods fetch the editor again on each run.
            m_Editor = Application.DocumentManager.CurrentDocument.Editor;
        }

        #region 系统事件函数
        #region 按钮事件
        /// <summary>
        /// 事件--OK-CLICKED
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            // OK stays disabled while the apply runs its prompts. Apply re-enables it, and the
            // form then closes.
            button_ok.Enabled = false;
            // Apply runs synchronously, including every editor prompt, so Close is reached only
            // after the creation routine has finished, failed or been cancelled.
            button_Apply_Click(sender, e);
            // Close raises FormClosing, which disposes the preview viewer.
            Close();
        }

        /// <summary>
        /// 事件--APPLY按钮
        /// </summary>
        private void button_Apply_Click(object sender, EventArgs e)
        {
            // Focus moves to the drawing so that the entity prompts that follow receive the user's
            // picks.
            m_Editor.SetFocusToCad();
            // Both buttons are disabled while the creation prompts run, so a second click cannot
            // start another creation.
            button_ok.Enabled = false;
            button_Apply.Enabled = false;
            // Exceptions are reported here, not rethrown, so the buttons below are always
            // re-enabled. The action's return value is not used.
            try
            {
                // Null until a layout handler has assigned an action.
                if (m_createAction != null)
                    m_createAction();
            }
            catch (Exception err)
            {
                // Reached by exceptions thrown outside a creation routine's own try block, such as
                // the pick steps of createXbrace or the selection and extraction steps of the knee
                // layouts.
                ErrorManager.Error(err);
            }
            button_ok.Enabled = true;
            button_Apply.Enabled = true;
        }

        /// <summary>
        /// 事件--关闭窗口
        /// </summary>
        private void button_Quit_Click(object sender, EventArgs e)
        {
            // Closing here also raises FormClosing, so the preview viewer is disposed on this path
            // as well.
            this.Close();
        }

        /// <summary>
        /// CHANGE THE SECTION
        /// </summary>
        private void button_profile_Click(object sender, EventArgs e)
        {
            Form f = null;

            // The window comes back through the out parameter; on null nothing is shown.
            CreateWindow(typeof(selectSctnProfileForm), out f);

            if (f != null)
            {
                // The as-cast matches the type requested from CreateWindow, so m is not null once
                // f is not.
                selectSctnProfileForm m = f as selectSctnProfileForm;
                // Every choice made in that window calls profileReturned, which updates m_settings
                // and the profile labels.
                m.Profileselected += new profileSelectEventHandler(profileReturned);

                // The spec type is set before Show so the window opens with it already in place.
                m.SpecType = PelretecEnum.SCTN_PROFILE_SPEC;
                // Kept hidden until the Show call below, which receives the current settings.
                m.Visible = false;
                // m_settings is handed to the window as the current selection, and this form as
                // the second argument.
                m.Show(m_settings, this);
            }
        }

        /// <summary>
        /// Profile Select Event
        /// </summary>
        private void profileReturned(sctnProfileSetting setting)
        {
            // A picked profile is copied into m_settings, which every creation method passes to
            // NewSection.
            m_settings.CopyData(setting, false);
            // The labels are refreshed from the picked setting itself, the same values just copied
            // into m_settings.
            InitProfileSpec(setting);
        }
        #endregion
        #region 窗体初始化
        /// <summary>
        /// 初始化控件状态
        /// </summary>
        private void InitControl()
        {
            // Checking this fires its CheckedChanged handler, which shows the preview and sets
            // m_createAction, so Apply has an action from the first load.
            radio_xBrace.Checked = true;
            // The A type is the default, so A/K layouts add the third member unless K is chosen.
            radioButton_atype.Checked = true;
        }

        /// <summary>
        /// 显示截面信息
        /// </summary>
        private void InitProfileSpec(sctnProfileSetting setting)
        {
            // The profile name and the three line names are shown as given; a null name leaves its
            // box or label empty, as WinForms treats a null Text as empty.
            pelretecTextBox_profile.Text = setting.ProfileName;
            label_justline.Text = setting.JustificationLine;
            label_mLine.Text = setting.MemberLine;
            label_jointline.Text = setting.JointLine;
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void initForm()
        {
            // Radio defaults are set first, which fires the X handler, loads its preview and gives
            // Apply an action.
            InitControl();
            // The starting profile is copied from the beam setting of BeamColumnSetting.
            m_settings.CopyData(BeamColumnSetting.Instance.GetBeamSetting(), true);
            // The labels show m_settings after the copy, so they match the profile the next
            // creation run will pass to NewSection.
            InitProfileSpec(m_settings);
        }

        /// <summary>
        /// 事件--窗体加载
        /// </summary>
        private void BracingConfigurationsForm_Load(object sender, EventArgs e)
        {
            // All setup waits for Load, so it happens once per load, after InitializeComponent has
            // built the controls.
            initForm();
        }

        /// <summary>
        /// 事件--窗体关闭
        /// </summary>
        private void BracingConfigurationsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The preview viewer is disposed as soon as the form starts closing.
            sellaRaControl.Dispose();
        }
        #endregion
        #region panel_1-->选择支撑类型
        /// <summary>
        /// 事件--选择支撑类型为X(交叉)
        /// </summary>
        private void radio_xBrace_CheckedChanged(object sender, EventArgs e)
        {
            // Each layout handler acts only when its button becomes checked; the matching
            // unchecked event from the previous button does nothing.
            if (radio_xBrace.Checked == true)
            {
                // Preview drawings are read from the folder in m_strPath.
                sellaRaControl.Show(String.Concat(m_strPath, "pbrac-x.dwg"));
                groupBox_distance.Visible = true;
                // The type group is hidden because createXbrace never reads the A or K choice.
                groupBox_type.Visible = false;
                // Apply runs whatever m_createAction holds at the moment of the click.
                m_createAction = new CreateEvent(createXbrace);
            }
        }
        /// <summary>
        /// 事件--选择支撑类型为A/K(偏离型1)
        /// </summary>
        private void radio_AkbraceFirst_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_AkbraceFirst.Checked == true)
            {
                // Each A/K layout has its own preview drawing but shows the same two parameter
                // groups.
                sellaRaControl.Show(String.Concat(m_strPath, "pbrac-a1.dwg"));
                groupBox_distance.Visible = true;
                // The type group is shown only for A/K layouts, the only ones that read
                // radioButton_atype.
                groupBox_type.Visible = true;
                // createAkBraceFirst picks four sections and moves gap A along the first member.
                m_createAction = new CreateEvent(createAkBraceFirst);
            }
        }
        /// <summary>
        /// 事件--选择支撑类型为A/K(偏离型2)
        /// </summary>
        private void radio_AkBraceSecond_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_AkBraceSecond.Checked == true)
            {
                // This layout shares the four picks of the first A/K layout but moves gap A along
                // the fourth member and connects the braces to the fourth and second sections.
                sellaRaControl.Show(String.Concat(m_strPath, "pbrac-a2.dwg"));
                groupBox_distance.Visible = true;
                groupBox_type.Visible = true;
                // createAkBraceSecond replaces whatever routine the previous layout had stored.
                m_createAction = new CreateEvent(createAkBraceSecond);
            }
        }

        /// <summary>
        /// 事件--选择支撑类型为A/K(偏离型3)
        /// </summary>
        private void radio_AkBraceThird_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_AkBraceThird.Checked == true)
            {
                // This A/K layout picks only three sections and takes its outer corners from the
                // first and third picks.
                sellaRaControl.Show(String.Concat(m_strPath, "pbrac-a3.dwg"));
                groupBox_distance.Visible = true;
                groupBox_type.Visible = true;
                // GetParamForAkBraceFirst reads this button's Checked state to decide whether to
                // ask for a fourth section, so it must stay checked while the routine runs.
                m_createAction = new CreateEvent(createAkBraceThird);
            }
        }

        /// <summary>
        /// 事件--选择支撑类型为单支撑型1
        /// </summary>
        private void radio_singleBraceFirst_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_singleBraceFirst.Checked == true)
            {
                // The single layouts pick two sections and create one brace between them.
                sellaRaControl.Show(String.Concat(m_strPath, "pbrac-s1.dwg"));
                groupBox_distance.Visible = true;
                groupBox_type.Visible = false;
                // Apply will run createSingleFirst, which offsets each end along its own member
                // toward the other end.
                m_createAction = new CreateEvent(createSingleFirst);
            }
        }
        /// <summary>
        /// 事件--选择支撑类型为单支撑型2
        /// </summary>
        private void radio_singlebraceSecond_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_singlebraceSecond.Checked == true)
            {
                // InitializeComponent hides this radio button; its routine repeats
                // createSingleFirst.
                sellaRaControl.Show(String.Concat(m_strPath, "pbrac-s2.dwg"));
                groupBox_distance.Visible = true;
                groupBox_type.Visible = false;
                // createSingleSecond calls createSingleFirst, so this layout builds the same brace
                // as the first single layout.
                m_createAction = new CreateEvent(createSingleSecond);
            }
        }

        /// <summary>
        /// 事件--选择支撑类型为膝型(偏离型1)
        /// </summary>
        private void radio_kneeBraceFirst_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_kneeBraceFirst.Checked == true)
            {
                // The knee layouts pick two sections that must meet at a corner where their centre
                // lines intersect.
                sellaRaControl.Show(String.Concat(m_strPath, "pbrac-knee1.dwg"));
                groupBox_distance.Visible = true;
                groupBox_type.Visible = false;
                // Knee type 1 measures both gaps from the picked ends toward that corner.
                m_createAction = new CreateEvent(createKneeBraceFirst);
            }
        }
        /// <summary>
        /// 事件--选择支撑类型为膝型(偏离型2)
        /// </summary>
        private void radio_kneeBraceSecond_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_kneeBraceSecond.Checked == true)
            {
                // Knee type 2 uses the same picks but measures both gaps back from the corner.
                sellaRaControl.Show(String.Concat(m_strPath, "pbrac-knee2.dwg"));
                groupBox_distance.Visible = true;
                groupBox_type.Visible = false;
                // createKneeBraceSecond is stored in place of the previous routine.
                m_createAction = new CreateEvent(createKneeBraceSecond);
            }
        }

        /// <summary>
        /// 事件 选择支撑类型为菱型
        /// </summary>
        private void radio_diamondBrace_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_diamondBrace.Checked == true)
            {
                // InitializeComponent hides this radio button as well; choosing it shows only its
                // preview drawing.
                sellaRaControl.Show(String.Concat(m_strPath, "pbrac-diam.dwg"));
                groupBox_distance.Visible = true;
                groupBox_type.Visible = false;
            }
        }
        #endregion
        #endregion
        #region 创建（选择）的方法
        /// <summary>
        /// X支撑的创建
        /// </summary>
        /// <returns> True 操作完成 </returns>
        private bool createXbrace()
        {
            #region Step 1
            // With no current document the method returns false without a message.
            if (Application.DocumentManager.CurrentDocument == null)
                return false;

            // The editor is looked up again here, so prompts go to the document that is current at
            // the click.
            IEditor editor = Application.DocumentManager.CurrentDocument.Editor;

            // Unlike selectSctnEntity, each pick is asked for only once: any status other than the
            // cancel falls through to the section test below.
            PromptEntityResult pResult = editor.GetEntity("选择X支撑的第一个梁、柱..\n");

            // Only PelretecCancel counts as a cancel here; other statuses are judged by what was
            // picked.
            if (pResult.Status == PromptStatus.PelretecCancel)
            {
                editor.WriteMessage("操作被取消\n");
                return false;
            }

            // The picked object may be of any type; the as-cast gives null for anything that is
            // not a structure section.
            StructSection curSctn = pResult.PickObject as StructSection;
            GePoint3d pickPoint = pResult.PickPoint;

            // A pick of anything other than a structure section ends the run with a message, with
            // no second chance.
            if (curSctn == null)
            {
                editor.WriteMessage("系统要求选择柱、梁的端点...\n");
                return false;
            }

            // The pick must land on a secondary node. The node locates the brace end and the
            // member joined there.
            SecondaryNode curNode = SectionMethod.FindSNodeByViewPoint(curSctn, pickPoint) as SecondaryNode;

            if (curNode == null)
            {
                editor.WriteMessage("系统要求所选梁、柱具备完整的连接信息...\n");
                return false;
            }

            // pResult is reused for the second pick, so the first result is no longer available
            // after this line.
            pResult = editor.GetEntity("选择X支撑的第二个梁、柱..\n");

            if (pResult.Status == PromptStatus.PelretecCancel)
            {
                editor.WriteMessage("操作被取消\n");
                return false;
            }

            // The second picked object goes through the same section test as the first.
            StructSection otherSctn = pResult.PickObject as StructSection;
            GePoint3d pickPointPoint = pResult.PickPoint;

            if (otherSctn == null)
            {
                editor.WriteMessage("系统要求选择柱、梁的端点...\n");
                return false;
            }

            // The second pick must also land on a secondary node, which becomes the far end of the
            // first brace.
            SecondaryNode otherNode = SectionMethod.FindSNodeByViewPoint(otherSctn, pickPointPoint) as SecondaryNode;

            if (otherNode == null)
            {
                editor.WriteMessage("系统要求所选梁、柱具备完整的连接信息...\n");
                return false;
            }
            #endregion

            // Angle checks run before any geometry is built, so a refused pair creates nothing.
            if (!CheckXbrace(curSctn, otherSctn, curNode, otherNode))
                return false;

            // Everything from here to the commit is guarded, so a failure in geometry or creation
            // ends in one message box and false.
            try
            {
                // The member joined at each picked node, found with the other picked section as
                // reference, supplies the lines for the corners.
                StructSection viceCurSctn = SectionMethod.GetConnectSctnReferenceOther(curNode, otherSctn);
                StructSection viceOtherSctn = SectionMethod.GetConnectSctnReferenceOther(otherNode, curSctn);

                // A null here means no joined member could be found at one of the nodes; the run
                // stops before any geometry is built.
                if (viceCurSctn == null || viceOtherSctn == null)
                {
                    editor.WriteMessage("系统要求所选梁、柱具备完整的连接信息...\n");
                    return false;
                }
                // Each line passes through a point of the section's NA design line and runs in the
                // section's start→end direction.
                GeLine3d viceCurLine = new GeLine3d(viceCurSctn.GetDesignPLine("NA").Axis.Location,
                    GetSectionDirection(viceCurSctn));

                GeLine3d viceOtherLine = new GeLine3d(viceOtherSctn.GetDesignPLine("NA").Axis.Location,
                    GetSectionDirection(viceOtherSctn));

                //得到两构件截面中线
                GeLine3d curTrueLine = new GeLine3d(curSctn.GetDesignPLine("NA").Axis.Location,
                    GetSectionDirection(curSctn));

                // These two centre lines are intersected with the joined members' lines below.
                GeLine3d otherTrueLine = new GeLine3d(otherSctn.GetDesignPLine("NA").Axis.Location,
                    GetSectionDirection(otherSctn));

                GePoint3d gePointResultFarther = GePoint3d.Origin;
                // The far corner is where the second member's centre line meets the member joined
                // at the first node. The near corner, found next, is where the first member's line
                // meets the member joined at the second node. If either pair does not intersect,
                // no brace is made.
                if (SectionMethod.IntersectWith(otherTrueLine, viceCurLine, ref gePointResultFarther) == false)
                {
                    editor.WriteMessage("系统侦测到所选梁、柱不能创建X型支撑...");
                    return false;
                }

                // The near corner is filled in by the intersection call through its ref argument.
                GePoint3d gePointResultNearer = GePoint3d.Origin;

                if (SectionMethod.IntersectWith(curTrueLine, viceOtherLine, ref gePointResultNearer) == false)
                {
                    editor.WriteMessage("系统侦测到所选梁、柱不能创建X型支撑...");
                    return false;
                }

                //得到空间两截面所在的平面
                GeDirection3d directionForPlane = GetSectionDirection(curSctn);
                // Example: a column along z and a beam along x give a normal along the y axis, so
                // the plane is the frame's xz plane.
                GeDirection3d directionViceCutSctn = GetSectionDirection(viceCurSctn);

                //建立平面
                GePlane plane = new GePlane(curTrueLine.Location, directionForPlane.Crossed(directionViceCutSctn));

                //计算投影
                GePoint3d pNearerProjection = plane.GetOrthogonalProjection(GetSecondNodeLocation(curNode));
                // All four corners are projected onto the plane built from the first member and
                // its joined member, so both braces lie in that one plane.
                GePoint3d pFartherProjection = plane.GetOrthogonalProjection(GetSecondNodeLocation(otherNode));
                // Projecting the two intersection corners keeps them in the same plane as the two
                // node points.
                GePoint3d gePointResultNearerProjection = plane.GetOrthogonalProjection(gePointResultNearer);
                // After these four projections the brace ends are worked on in that plane only.
                GePoint3d gePointResultFartherProjection = plane.GetOrthogonalProjection(gePointResultFarther);

                // Points from the first picked node toward the near corner on the first member's
                // line. Gap A moves both ends on the first node's side along it. Example: columns
                // at x=0 and x=6000, beams at z=0 and z=3000, first node (0,0,0), second node
                // (6000,0,3000), gap A 100, gap B 200. The braces become (0,0,100)→(6000,0,2800)
                // and (6000,0,100)→(0,0,2800).
                GeDirection3d newDirectionFlag = new GeDirection3d(gePointResultNearerProjection - pNearerProjection);
                pNearerProjection = pNearerProjection + newDirectionFlag * (Double)(this.pelretecTextBox_gapA.GetPelretecText());
                gePointResultFartherProjection = gePointResultFartherProjection + newDirectionFlag * (Double)(this.pelretecTextBox_gapA.GetPelretecText());

                // Computed after the far corner has already moved by gap A; in the example it runs
                // from (6000,0,3000) toward (6000,0,100), still straight down the second column,
                // so gap B moves both ends on the second node's side.
                newDirectionFlag = new GeDirection3d(gePointResultFartherProjection - pFartherProjection);
                pFartherProjection = pFartherProjection + newDirectionFlag * (Double)(this.pelretecTextBox_gapB.GetPelretecText());
                gePointResultNearerProjection = gePointResultNearerProjection + newDirectionFlag * (Double)(this.pelretecTextBox_gapB.GetPelretecText());

                //创建支撑用到的梁、柱组件
                m_settings.sctnStorageArea = curSctn.Owner;
                // The first brace joins the two picked nodes and the second joins the two derived
                // corners, which makes the crossing pair.
                StructSection newSctnFirstBrace = SectionMethod.NewSection(pNearerProjection,
                    pFartherProjection, m_settings) as StructSection;

                // The second brace runs from the far corner to the near corner, both already moved
                // by the two gaps.
                StructSection newSctnSecondBrace = SectionMethod.NewSection(gePointResultFartherProjection,
                    gePointResultNearerProjection, m_settings) as StructSection;

                // Owner and accessor come from the first picked section and are set before ids are
                // built.
                newSctnFirstBrace.Owner = curSctn.Owner;
                // Both braces share the first picked section's owner, and the connection calls
                // below use it too.
                newSctnSecondBrace.Owner = curSctn.Owner;

                newSctnFirstBrace.Accessor = curSctn.Accessor;
                newSctnSecondBrace.Accessor = curSctn.Accessor;

                // One id is built per new section, before either is added to the operation.
                curSctn.Owner.Accessor.BuildObjectsId(newSctnFirstBrace);
                curSctn.Owner.Accessor.BuildObjectsId(newSctnSecondBrace);
                //决定操作类型
                MultiCreateOperate mcOperate = new MultiCreateOperate();
                // Set on every operation this form builds, before any member is added.
                mcOperate.IsImport = true;

                // Each brace is registered under its own Owner, which here is the first picked
                // section's owner.
                mcOperate.Add(newSctnFirstBrace, newSctnFirstBrace.Owner);
                mcOperate.Add(newSctnSecondBrace, newSctnSecondBrace.Owner);

                // Each picked member is connected to both braces before the commit.
                SectionMethod.createConnectBetweenSection(curSctn, newSctnFirstBrace, mcOperate);
                SectionMethod.createConnectBetweenSection(curSctn, newSctnSecondBrace, mcOperate);
                SectionMethod.createConnectBetweenSection(otherSctn, newSctnFirstBrace, mcOperate);
                SectionMethod.createConnectBetweenSection(otherSctn, newSctnSecondBrace, mcOperate);

                // Both braces and all four connections are committed by this single call.
                CommonTransInterface.CreateMultiNode(mcOperate);

            }
            catch (System.Exception err)
            {
                // Any failure ends here with a message and false. This includes a null from
                // NewSection, because dereferencing it above throws.
                System.Windows.Forms.MessageBox.Show("创建X型失败，请检查原因...", "操作失败");
                // The exception is passed on to ErrorManager after the user has seen the message
                // box.
                ErrorManager.Error(err);
                return false;
            }

            // True only after CreateMultiNode has returned without throwing.
            return true;
        }
        /// <summary>
        /// 判断是否能够创建支撑
        /// </summary>	
        private bool CheckXbrace(StructSection curSctn, StructSection otherSctn,
            SecondaryNode curNode, SecondaryNode otherNode)
        {
            // Example: two parallel columns give 0 degrees and pass the first test; a column and a
            // beam give 90 and are refused; a column and a raking member at 60 degrees pass.
            GeDirection3d curDirection = GetSectionDirection(curSctn);
            GeDirection3d otherDirection = GetSectionDirection(otherSctn);

            // Members 80 to 100 degrees apart, exclusive, are refused.
            double dAngle = curDirection.AngleTo(otherDirection) / System.Math.PI * 180;
            //垂直或平行
            if (dAngle > 80 && dAngle < 100)
                return false;

            // A node's position is the start plus ZDistance along start→end.
            GePoint3d curPoint = curSctn.StartPositionWCS() + curDirection * curNode.ZDistance;
            // The second node position is found the same way on the second section.
            GePoint3d otherPoint = otherSctn.StartPositionWCS() + otherDirection * otherNode.ZDistance;

            // Example: nodes at (0,0,0) and (6000,0,3000) give a joining line about 63.4 degrees
            // from a column along z, which passes both tests below.
            GeDirection3d lineBetweenTwoLine = new GeDirection3d(otherPoint - curPoint);

            // The angle is converted from radians to degrees before the threshold tests.
            double dAngleTemp = lineBetweenTwoLine.AngleTo(curDirection) / System.Math.PI * 180;

            // Refused when the line joining the two nodes is within 5 degrees of the first member,
            // so the nodes lie almost on that member's line.
            if (dAngleTemp <= 5)
                return false;

            // Holds the same angle as dAngleTemp, now tested against the 80 to 100 degree band.
            dAngle = lineBetweenTwoLine.AngleTo(curDirection) / System.Math.PI * 180;

            // Also refused when the joining line is near perpendicular to the first member.
            if (dAngle > 80 && dAngle < 100)
                return false;

            // True lets the X brace proceed. A refusal returns false with no message, so
            // createXbrace simply stops.
            return true;
        }
        /// <summary>
        /// AKBRACE的支撑创建
        /// </summary>
        /// <remarks>算法推导，计算结果基本满足结果，但会有些因为其他截面的大小，交叉
        /// 计算出的支撑不一定正确
        /// </remarks>
        /// <returns> True 操作完成 </returns>
        private bool createAkBraceFirst()
        {
            #region 初始化
            // The picks, checks and extraction all run inside this try, so a cancel returns false
            // quietly while any thrown error shows the message box below.
            try
            {
                //得到四个主要梁柱构件基本信息
                if (GetParamForAkBraceFirst() == false)
                    return false;

                //四个主要梁柱构件是否满足构造要求(逻辑验证，几何位置)
                if (CheckAkBraceFirst() == false)
                    return false;

                //计算插入支撑图必须的点
                if (ExtractPointFromAkFirstSctns() == false)
                    return false;
                #endregion
                #region 求辅助点位
                //重新创建四个点原有的点，但这些点都在第一个截面构建的平面内部
                GePlane basePlane = new GePlane(m_pickPoints[0],
                    m_dirForSctns[0].Crossed(m_dirForSctns[1]));
                // Projection onto the plane through corner one, with its normal the cross of the
                // first and second member directions, puts all four corners in one plane.
                GePoint3d actualPointOne = basePlane.GetOrthogonalProjection(m_pickPoints[0]);
                GePoint3d actualPointTwo = basePlane.GetOrthogonalProjection(m_pickPoints[1]);
                GePoint3d actualPointThree = basePlane.GetOrthogonalProjection(m_pickPoints[2]);
                GePoint3d actualPointFour = basePlane.GetOrthogonalProjection(m_pickPoints[3]);

                // dirOne runs along the first member from corner one to two, and dirTwo along the
                // second member from corner two to three; both are taken before corner two moves.
                GeDirection3d dirOne = new GeDirection3d(actualPointTwo - actualPointOne);
                GeDirection3d dirTwo = new GeDirection3d(actualPointThree - actualPointTwo);
                GeDirection3d dirThree = new GeDirection3d(actualPointFour - actualPointThree);
                GeDirection3d dirFour = new GeDirection3d(actualPointFour - actualPointOne);

                // Corner two becomes the midpoint of the second member between corners two and
                // three. The two brace ends straddle this point.
                actualPointTwo = actualPointTwo + dirTwo * (actualPointTwo.DistanceTo(actualPointThree) / 2);
                // Gap A moves corners one and four by the same vector along corner one→two, that
                // is along the first member. Corner four is not moved along its own member.
                actualPointOne = actualPointOne + dirOne * (Double)(this.pelretecTextBox_gapA.GetPelretecText());
                actualPointFour = actualPointFour + dirOne * (Double)(this.pelretecTextBox_gapA.GetPelretecText());

                // Gap B is the total distance between the two brace ends on the second member,
                // split half to each side of its midpoint. Example: corners (0,0,0), (0,0,3000),
                // (6000,0,3000) and (6000,0,0), with gap A 200 and gap B 400. The braces run
                // (0,0,200)→(2800,0,3000) and (6000,0,200)→(3200,0,3000).
                GePoint3d actualPointFive = actualPointTwo - dirTwo * ((Double)(this.pelretecTextBox_gapB.GetPelretecText()) / 2);
                GePoint3d actualPointSix = actualPointTwo + dirTwo * ((Double)(this.pelretecTextBox_gapB.GetPelretecText()) / 2);
                #endregion
                #region 得到主构件
                // sctnStorageArea is set on the shared m_settings before each NewSection call, so
                // it always matches the current first section.
                m_settings.sctnStorageArea = m_sctnList[0].Owner;
                // Brace one runs from corner one to point five and brace two from corner four to
                // point six, both with the current m_settings profile.
                StructSection braceOne = SectionMethod.NewSection(actualPointOne,
                    actualPointFive, m_settings) as StructSection;
                StructSection braceTwo = SectionMethod.NewSection(actualPointFour,
                    actualPointSix, m_settings) as StructSection;

                // Both braces take the first picked section's owner and accessor before their ids
                // are built.
                braceOne.Owner = m_sctnList[0].Owner;
                braceOne.Accessor = m_sctnList[0].Accessor;
                braceTwo.Owner = m_sctnList[0].Owner;
                braceTwo.Accessor = m_sctnList[0].Accessor;

                // Ids are built through the first brace's accessor, which is the first section's
                // accessor assigned above.
                braceOne.Accessor.BuildObjectsId(braceOne);
                braceOne.Accessor.BuildObjectsId(braceTwo);

                StructSection braceThree = null;
                // The A type adds a third member between the midpoints of the two braces; in the
                // example above it runs (1400,0,1600)→(4600,0,1600). The K type leaves it out.
                if (this.radioButton_atype.Checked == true)
                {
                    braceThree = SectionMethod.NewSection(
                                    actualPointFive + new GeDirection3d(actualPointOne - actualPointFive) *
                                        (actualPointFive.DistanceTo(actualPointOne) / 2),
                                    actualPointSix + new GeDirection3d(actualPointFour - actualPointSix) *
                                        (actualPointSix.DistanceTo(actualPointFour) / 2),
                                    m_settings) as StructSection;

                    // The third member takes its owner and accessor from the third picked section,
                    // while the two braces take them from the first.
                    braceThree.Owner = m_sctnList[2].Owner;
                    // The third member's owner may differ from the braces' owner when the first
                    // and third picks belong to different owners.
                    braceThree.Accessor = m_sctnList[2].Accessor;

                    // Its id is still built through brace one's accessor, which is the first
                    // section's accessor.
                    braceOne.Accessor.BuildObjectsId(braceThree);

                }


                //决定操作类型
                MultiCreateOperate mcOperate = new MultiCreateOperate();
                // All members of this layout are committed through this one operation.
                mcOperate.IsImport = true;

                // Each brace is added under its own Owner, which is the first section's owner.
                mcOperate.Add(braceOne, braceOne.Owner);
                mcOperate.Add(braceTwo, braceTwo.Owner);

                // Each brace is connected to the members that carry its ends: brace one to the
                // first and second, brace two to the second and third.
                SectionMethod.createConnectBetweenSection(m_sctnList[0], braceOne, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[1], braceOne, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[1], braceTwo, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[2], braceTwo, mcOperate);

                // braceThree is non-null only when the A type was checked.
                if (braceThree != null)
                {
                    // The third member is added under its own owner, the third section's owner.
                    mcOperate.Add(braceThree, braceThree.Owner);

                    // The third member is connected only to the two braces.
                    SectionMethod.createConnectBetweenSection(braceOne, braceThree, mcOperate);
                    SectionMethod.createConnectBetweenSection(braceTwo, braceThree, mcOperate);
                }

                // One call commits all new members and connections in this operation together.
                CommonTransInterface.CreateMultiNode(mcOperate);
                #endregion
            }
            catch (System.Exception err)
            {
                // The same message is shown for every failure in this routine, from the picks
                // through the commit.
                System.Windows.Forms.MessageBox.Show("系统无法根据当前选择计算正确的位置，请重新选择",
                    "操作错误");
                ErrorManager.Error(err);
                return false;
            }

            // True only after CreateMultiNode has returned without throwing.
            return true;
        }
        /// <summary>
        /// AKBRACE的支撑创建
        /// </summary>
        /// <remarks>算法推导，计算结果基本满足结果，但会有些因为其他截面的大小，交叉
        /// 计算出的支撑不一定正确
        /// </remarks>
        private bool createAkBraceSecond()
        {
            #region 初始化
            // Same picks, checks, corner extraction and A/K choice as the first layout; only the
            // direction of gap A and the sections the braces are connected to differ.
            try
            {
                //得到四个主要梁柱构件基本信息
                if (GetParamForAkBraceFirst() == false)
                    return false;

                //四个主要梁柱构件是否满足构造要求(逻辑验证，几何位置)
                if (CheckAkBraceFirst() == false)
                    return false;

                //计算插入支撑图必须的点
                if (ExtractPointFromAkFirstSctns() == false)
                    return false;
                #endregion
                #region 求辅助点位
                //重新创建四个点原有的点，但这些点都在第一个截面构建的平面内部
                GePlane basePlane = new GePlane(m_pickPoints[0],
                    m_dirForSctns[0].Crossed(m_dirForSctns[1]));
                // The four corners are flattened into one plane exactly as in the first A/K
                // layout.
                GePoint3d actualPointOne = basePlane.GetOrthogonalProjection(m_pickPoints[0]);
                GePoint3d actualPointTwo = basePlane.GetOrthogonalProjection(m_pickPoints[1]);
                GePoint3d actualPointThree = basePlane.GetOrthogonalProjection(m_pickPoints[2]);
                GePoint3d actualPointFour = basePlane.GetOrthogonalProjection(m_pickPoints[3]);

                // dirFour runs from corner one to corner four, along the fourth member, and drives
                // gap A in this layout.
                GeDirection3d dirOne = new GeDirection3d(actualPointTwo - actualPointOne);
                GeDirection3d dirTwo = new GeDirection3d(actualPointThree - actualPointTwo);
                GeDirection3d dirThree = new GeDirection3d(actualPointFour - actualPointThree);
                GeDirection3d dirFour = new GeDirection3d(actualPointFour - actualPointOne);

                // Corner two moves to the midpoint of the second member, as in the first layout.
                actualPointTwo = actualPointTwo + dirTwo * (actualPointTwo.DistanceTo(actualPointThree) / 2);
                // In this layout gap A slides corners one and four toward each other along corner
                // one→four, that is along the fourth member. With the corners from the type 1
                // example and gap A 200, they become (200,0,0) and (5800,0,0).
                actualPointOne = actualPointOne + dirFour * (Double)(this.pelretecTextBox_gapA.GetPelretecText());
                actualPointFour = actualPointFour - dirFour * (Double)(this.pelretecTextBox_gapA.GetPelretecText());

                // With the type 1 example corners and gap B 400, points five and six are again
                // (2800,0,3000) and (3200,0,3000), so the braces run (200,0,0)→(2800,0,3000) and
                // (5800,0,0)→(3200,0,3000).
                GePoint3d actualPointFive = actualPointTwo - dirTwo * ((Double)(this.pelretecTextBox_gapB.GetPelretecText()) / 2);
                GePoint3d actualPointSix = actualPointTwo + dirTwo * ((Double)(this.pelretecTextBox_gapB.GetPelretecText()) / 2);
                #endregion
                #region 得到主构件
                // sctnStorageArea is taken from the first picked section, as in the other A/K
                // layouts.
                m_settings.sctnStorageArea = m_sctnList[0].Owner;
                StructSection braceOne = SectionMethod.NewSection(actualPointOne,
                    actualPointFive, m_settings) as StructSection;
                StructSection braceTwo = SectionMethod.NewSection(actualPointFour,
                    actualPointSix, m_settings) as StructSection;

                braceOne.Owner = m_sctnList[0].Owner;
                braceOne.Accessor = m_sctnList[0].Accessor;
                braceTwo.Owner = m_sctnList[0].Owner;
                braceTwo.Accessor = m_sctnList[0].Accessor;

                // Ids for both braces are built through the first section's accessor assigned just
                // above.
                braceOne.Accessor.BuildObjectsId(braceOne);
                braceOne.Accessor.BuildObjectsId(braceTwo);

                StructSection braceThree = null;
                // The A-type third member joins the brace midpoints; with the example above it
                // runs (1500,0,1500)→(4500,0,1500).
                if (this.radioButton_atype.Checked == true)
                {
                    braceThree = SectionMethod.NewSection(
                                    actualPointFive + new GeDirection3d(actualPointOne - actualPointFive) *
                                        (actualPointFive.DistanceTo(actualPointOne) / 2),
                                    actualPointSix + new GeDirection3d(actualPointFour - actualPointSix) *
                                        (actualPointSix.DistanceTo(actualPointFour) / 2),
                                    m_settings) as StructSection;

                    // As in the first layout, the third member takes the third picked section's
                    // owner and accessor.
                    braceThree.Owner = m_sctnList[2].Owner;
                    braceThree.Accessor = m_sctnList[2].Accessor;

                    braceOne.Accessor.BuildObjectsId(braceThree);
                }

                //决定操作类型
                MultiCreateOperate mcOperate = new MultiCreateOperate();
                // All members and connections of this layout go into this one operation.
                mcOperate.IsImport = true;

                mcOperate.Add(braceOne, braceOne.Owner);
                mcOperate.Add(braceTwo, braceTwo.Owner);

                // The braces are connected to the fourth and second members, which carry their
                // ends in this layout.
                SectionMethod.createConnectBetweenSection(m_sctnList[3], braceOne, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[1], braceOne, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[1], braceTwo, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[3], braceTwo, mcOperate);

                if (braceThree != null)
                {
                    // The third member is added only in the A type, under the third section's
                    // owner.
                    mcOperate.Add(braceThree, braceThree.Owner);

                    // It is connected only to the two braces, not to any picked section.
                    SectionMethod.createConnectBetweenSection(braceOne, braceThree, mcOperate);
                    SectionMethod.createConnectBetweenSection(braceTwo, braceThree, mcOperate);
                }

                // One call commits the braces, the optional third member and all connections
                // together.
                CommonTransInterface.CreateMultiNode(mcOperate);
                #endregion
            }
            catch (System.Exception err)
            {
                // The same message covers every failure in this layout.
                System.Windows.Forms.MessageBox.Show("系统无法根据当前选择计算正确的位置，请重新选择",
                    "操作错误");
                ErrorManager.Error(err);
                return false;
            }

            return true;
        }
        /// <summary>
        /// AKBRACE的支撑创建
        /// </summary>
        /// <remarks>算法推导，计算结果基本满足结果，但会有些因为其他截面的大小，交叉
        /// 计算出的支撑不一定正确
        /// </remarks>
        /// <returns> True 操作完成 </returns>
        private bool createAkBraceThird()
        {
            #region 初始化
            // Three picks are made; corners one and four come from the first and third picks
            // through ExtractPointFromAkThirdSctns, and the rest follows the first A/K layout.
            try
            {
                //得到四个主要梁柱构件基本信息
                if (GetParamForAkBraceFirst() == false)
                    return false;

                //四个主要梁柱构件是否满足构造要求(逻辑验证，几何位置)
                if (CheckAkBraceFirst() == false)
                    return false;

                //计算插入支撑图必须的点
                if (ExtractPointFromAkThirdSctns() == false)
                    return false;
                #endregion
                #region 求辅助点位
                //重新创建四个点原有的点，但这些点都在第一个截面构建的平面内部
                GePlane basePlane = new GePlane(m_pickPoints[0],
                    m_dirForSctns[0].Crossed(m_dirForSctns[1]));
                // The plane normal uses the first and second member directions, which this
                // extraction also stores at indices 0 and 1.
                GePoint3d actualPointOne = basePlane.GetOrthogonalProjection(m_pickPoints[0]);
                GePoint3d actualPointTwo = basePlane.GetOrthogonalProjection(m_pickPoints[1]);
                GePoint3d actualPointThree = basePlane.GetOrthogonalProjection(m_pickPoints[2]);
                GePoint3d actualPointFour = basePlane.GetOrthogonalProjection(m_pickPoints[3]);

                GeDirection3d dirOne = new GeDirection3d(actualPointTwo - actualPointOne);
                GeDirection3d dirTwo = new GeDirection3d(actualPointThree - actualPointTwo);
                GeDirection3d dirThree = new GeDirection3d(actualPointFour - actualPointThree);
                GeDirection3d dirFour = new GeDirection3d(actualPointFour - actualPointOne);

                // Corner two moves to the midpoint of the second member, between the two line
                // intersections.
                actualPointTwo = actualPointTwo + dirTwo * (actualPointTwo.DistanceTo(actualPointThree) / 2);
                // Gap A moves corners one and four along the first member, as in the first layout,
                // even though corner four here is the third pick.
                actualPointOne = actualPointOne + dirOne * (Double)(this.pelretecTextBox_gapA.GetPelretecText());
                actualPointFour = actualPointFour + dirOne * (Double)(this.pelretecTextBox_gapA.GetPelretecText());

                // Gap B is split half to each side of the second member's midpoint, as in the
                // other A/K layouts.
                GePoint3d actualPointFive = actualPointTwo - dirTwo * ((Double)(this.pelretecTextBox_gapB.GetPelretecText()) / 2);
                GePoint3d actualPointSix = actualPointTwo + dirTwo * ((Double)(this.pelretecTextBox_gapB.GetPelretecText()) / 2);
                #endregion
                #region 得到主构件
                // The storage area is set from the first section before NewSection is called.
                m_settings.sctnStorageArea = m_sctnList[0].Owner;
                StructSection braceOne = SectionMethod.NewSection(actualPointOne,
                    actualPointFive, m_settings) as StructSection;
                StructSection braceTwo = SectionMethod.NewSection(actualPointFour,
                    actualPointSix, m_settings) as StructSection;

                // Both braces take the first section's owner and accessor.
                braceOne.Owner = m_sctnList[0].Owner;
                braceOne.Accessor = m_sctnList[0].Accessor;
                braceTwo.Owner = m_sctnList[0].Owner;
                braceTwo.Accessor = m_sctnList[0].Accessor;

                braceOne.Accessor.BuildObjectsId(braceOne);
                braceOne.Accessor.BuildObjectsId(braceTwo);

                StructSection braceThree = null;
                // The A type adds the third member between the two brace midpoints, as in the
                // first layout.
                if (this.radioButton_atype.Checked == true)
                {
                    braceThree = SectionMethod.NewSection(
                                    actualPointFive + new GeDirection3d(actualPointOne - actualPointFive) *
                                        (actualPointFive.DistanceTo(actualPointOne) / 2),
                                    actualPointSix + new GeDirection3d(actualPointFour - actualPointSix) *
                                        (actualPointSix.DistanceTo(actualPointFour) / 2),
                                    m_settings) as StructSection;

                    // The third member takes the third section's owner and accessor.
                    braceThree.Owner = m_sctnList[2].Owner;
                    braceThree.Accessor = m_sctnList[2].Accessor;

                    braceOne.Accessor.BuildObjectsId(braceThree);
                }

                //决定操作类型
                MultiCreateOperate mcOperate = new MultiCreateOperate();
                mcOperate.IsImport = true;

                mcOperate.Add(braceOne, braceOne.Owner);
                mcOperate.Add(braceTwo, braceTwo.Owner);

                // The connections match the first layout: brace one to sections one and two, brace
                // two to sections two and three.
                SectionMethod.createConnectBetweenSection(m_sctnList[0], braceOne, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[1], braceOne, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[1], braceTwo, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[2], braceTwo, mcOperate);

                if (braceThree != null)
                {
                    mcOperate.Add(braceThree, braceThree.Owner);

                    SectionMethod.createConnectBetweenSection(braceOne, braceThree, mcOperate);
                    SectionMethod.createConnectBetweenSection(braceTwo, braceThree, mcOperate);
                }

                // One call commits the whole layout.
                CommonTransInterface.CreateMultiNode(mcOperate);
                #endregion
            }
            catch (System.Exception err)
            {
                // Any failure from the picks to the commit shows this message and returns false.
                System.Windows.Forms.MessageBox.Show("系统无法根据当前选择计算正确的位置，请重新选择",
                    "操作错误");
                ErrorManager.Error(err);
                return false;
            }

            return true;
        }
        /// <summary>
        /// 检查AKBRACE支撑是否满足创建条件
        /// </summary>
        private bool CheckAkBraceFirst()
        {
            return true;
        }
        /// <summary>
        /// 计算AKBRACE支撑需要的点位信息
        /// </summary>
        private bool ExtractPointFromAkFirstSctns()
        {
            #region 初始化
            // Both lists are cleared first; the raw pick points are dropped, since this layout
            // does not read them.
            m_pickPoints.Clear();
            m_dirForSctns.Clear();

            // Index 3 must exist here. It does, because this path is taken only when the third A/K
            // layout is not checked, and then four sections are picked.
            GmPPoint gmTemp = m_sctnList[0].GetDesignPLine("NA");
            // Each section contributes a point of its NA design line, used as the location of its
            // centre line.
            GmPPoint gmForOtherSctn = m_sctnList[1].GetDesignPLine("NA");
            GmPPoint gmForStandBy = m_sctnList[2].GetDesignPLine("NA");
            GmPPoint gmSupport = m_sctnList[3].GetDesignPLine("NA");

            // Directions are stored in pick order; the creation routines read indices 0 and 1 to
            // build the plane normal.
            m_dirForSctns.Add(GetSectionDirection(m_sctnList[0]));
            m_dirForSctns.Add(GetSectionDirection(m_sctnList[1]));
            m_dirForSctns.Add(GetSectionDirection(m_sctnList[2]));
            m_dirForSctns.Add(GetSectionDirection(m_sctnList[3]));
            #endregion
            #region 求交点获取、2D操作点位
            //超空间线段
            GeLine3d gLineForFirstSctn = new GeLine3d(gmTemp.Axis.Location,
                m_dirForSctns[0]);
            GeLine3d gLineForSecondSctn = new GeLine3d(gmForOtherSctn.Axis.Location,
                m_dirForSctns[1]);
            GeLine3d gLineForThirdSctn = new GeLine3d(gmForStandBy.Axis.Location,
                m_dirForSctns[2]);
            GeLine3d gLineForSupport = new GeLine3d(gmSupport.Axis.Location,
                m_dirForSctns[3]);

            // Corners are stored in order around the panel: first∩fourth, first∩second,
            // third∩second, third∩fourth. The creation code reads them by these indices. Any pair
            // of lines that does not intersect aborts with false.
            GePoint3d resultOne = GePoint3d.Origin;
            // Example: first column at x=0, second beam at z=3000, third column at x=6000 and
            // fourth beam at z=0 give the corners (0,0,0), (0,0,3000), (6000,0,3000) and
            // (6000,0,0) used in the type 1 example.
            if (SectionMethod.IntersectWith(gLineForFirstSctn, gLineForSupport, ref resultOne) == false)
                return false;
            // On a later false the list keeps the corners already added, but the caller stops at
            // once and reads none of them.
            m_pickPoints.Add(resultOne);

            GePoint3d resultTwo = GePoint3d.Origin;
            if (SectionMethod.IntersectWith(gLineForFirstSctn, gLineForSecondSctn, ref resultTwo) == false)
                return false;
            m_pickPoints.Add(resultTwo);

            GePoint3d resultThree = GePoint3d.Origin;
            if (SectionMethod.IntersectWith(gLineForThirdSctn, gLineForSecondSctn, ref resultThree) == false)
                return false;
            m_pickPoints.Add(resultThree);

            GePoint3d resultFour = GePoint3d.Origin;
            if (SectionMethod.IntersectWith(gLineForThirdSctn, gLineForSupport, ref resultFour) == false)
                return false;
            m_pickPoints.Add(resultFour);
            #endregion
            // True means all four corners were found and stored at indices 0 to 3.
            return true;
        }
        /// <summary>
        /// 抽取AKBRACE偏离型支撑点位信息
        /// </summary>
        private bool ExtractPointFromAkThirdSctns()
        {
            #region 初始化
            // The raw pick points of the first and third selections are read before the list is
            // cleared. This relies on selectSctnEntity having appended one point per pick, in
            // selection order. Only three sections are picked for this layout, so m_sctnList[3] is
            // never read.
            GePoint3d userPickPointForFirstSctn = m_pickPoints[0];
            // Index 2 holds the third pick, since selectSctnEntity appended exactly three points
            // for this layout.
            GePoint3d userPickPointForThierdSctn = m_pickPoints[2];
            m_pickPoints.Clear();
            m_dirForSctns.Clear();

            // Only the first three sections have design lines read; the second member's line is
            // intersected with the other two below.
            GmPPoint gmTemp = m_sctnList[0].GetDesignPLine("NA");
            GmPPoint gmForOtherSctn = m_sctnList[1].GetDesignPLine("NA");
            GmPPoint gmForStandBy = m_sctnList[2].GetDesignPLine("NA");

            // Three directions are stored; the creation routine reads indices 0 and 1 for its
            // plane normal.
            m_dirForSctns.Add(GetSectionDirection(m_sctnList[0]));
            m_dirForSctns.Add(GetSectionDirection(m_sctnList[1]));
            m_dirForSctns.Add(GetSectionDirection(m_sctnList[2]));
            #endregion
            #region 求交点获取、2D操作点位、针对第三种情况进行了更深层次的处理
            //超空间线段
            GeLine3d gLineForFirstSctn = new GeLine3d(gmTemp.Axis.Location,
                m_dirForSctns[0]);
            GeLine3d gLineForSecondSctn = new GeLine3d(gmForOtherSctn.Axis.Location,
                m_dirForSctns[1]);
            GeLine3d gLineForThirdSctn = new GeLine3d(gmForStandBy.Axis.Location,
                m_dirForSctns[2]);

            // A pick on a secondary node gives that node's location. Otherwise the section's start
            // or end is used, as JudgeIsStartByViewPoint reports.
            SecondaryNode firstSNode = SectionMethod.FindSNodeByViewPoint(m_sctnList[0], userPickPointForFirstSctn)
                as SecondaryNode;

            // With no secondary node under the pick, the first corner snaps to one end of the
            // first section.
            if (firstSNode == null)
            {
                if (SectionMethod.JudgeIsStartByViewPoint(m_sctnList[0], userPickPointForFirstSctn) == true)
                    m_pickPoints.Add(m_sctnList[0].StartPositionWCS());
                else
                    m_pickPoints.Add(m_sctnList[0].EndPositionWCS());
            }
            else
            {
                // The node position is start plus ZDistance along the start→end direction, as in
                // GetSecondNodeLocation.
                m_pickPoints.Add(m_sctnList[0].StartPositionWCS() +
                    GetSectionDirection(m_sctnList[0]) * firstSNode.ZDistance);
            }

            // Corners two and three are still line intersections, so the second member must cross
            // both the first and the third.
            GePoint3d resultTwo = GePoint3d.Origin;
            // If the first and second centre lines do not meet, the method returns false with only
            // the first corner stored.
            if (SectionMethod.IntersectWith(gLineForFirstSctn, gLineForSecondSctn, ref resultTwo) == false)
                return false;
            m_pickPoints.Add(resultTwo);

            GePoint3d resultThree = GePoint3d.Origin;
            if (SectionMethod.IntersectWith(gLineForThirdSctn, gLineForSecondSctn, ref resultThree) == false)
                return false;
            m_pickPoints.Add(resultThree);

            // The fourth corner is resolved from the third pick in the same way as the first
            // corner.
            SecondaryNode lastSNode = SectionMethod.FindSNodeByViewPoint(m_sctnList[2], userPickPointForThierdSctn)
                as SecondaryNode;

            if (lastSNode == null)
            {
                if (SectionMethod.JudgeIsStartByViewPoint(m_sctnList[2], userPickPointForThierdSctn) == true)
                    m_pickPoints.Add(m_sctnList[2].StartPositionWCS());
                else
                    m_pickPoints.Add(m_sctnList[2].EndPositionWCS());
            }
            else
            {
                m_pickPoints.Add(m_sctnList[2].StartPositionWCS() +
                    GetSectionDirection(m_sctnList[2]) * lastSNode.ZDistance);
            }
            #endregion
            // Returns with four points in the same order as the four-section layout: first pick,
            // first∩second, third∩second, third pick.
            return true;
        }
        /// <summary>
        /// 得到创建AKBRACE支撑时需要的梁柱信息
        /// </summary>
        private bool GetParamForAkBraceFirst()
        {
            //意外处理，言下之意，确定所有参数均现初始化，避免以前的数据影响
            m_sctnList.Clear();
            // Pick points are collected again from scratch, one per selected section and in order,
            // by selectSctnEntity. The extract methods read them by index.
            m_pickPoints.Clear();

            //支撑主截面
            StructSection tempSection = selectSctnEntity("\n选择第一个梁、柱(SCTN)");
            // A null means the prompt was cancelled or there is no current document; the lists
            // keep what was gathered, and the next run clears them again.
            if (tempSection == null)
                return false;
            m_sctnList.Add(tempSection);

            //与主截面对应的垂直截面
            tempSection = selectSctnEntity("\n选择第二个梁、柱(SCTN)");
            // Each accepted pick adds one section here and one pick point inside selectSctnEntity,
            // so both lists stay aligned.
            if (tempSection == null)
                return false;
            m_sctnList.Add(tempSection);

            //与主截面对应的垂直截面的辅助截面
            tempSection = selectSctnEntity("\n选择第三个梁、柱(SCTN)");
            if (tempSection == null)
                return false;
            // After this line three sections and three pick points are stored.
            m_sctnList.Add(tempSection);

            // The third A/K layout picks only three sections. The other A/K layouts pick a fourth,
            // which ExtractPointFromAkFirstSctns reads.
            if (radio_AkBraceThird.Checked == false)
            {
                //支撑结构
                tempSection = selectSctnEntity("\n选择第四个梁、柱(SCTN)");
                // A cancel at the fourth pick also ends the whole layout with false.
                if (tempSection == null)
                    return false;
                m_sctnList.Add(tempSection);
            }

            // True means three or four sections were picked, depending on the layout.
            return true;
        }
        /// <summary>
        /// 选择SCTN
        /// </summary>
        private StructSection selectSctnEntity(string strMsg)
        {
            // Returns null with no current document, and callers treat that like a cancel.
            if (Application.DocumentManager.CurrentDocument == null)
                return null;

            // Every prompt in the loop below goes to this editor.
            IEditor ed = Application.DocumentManager.CurrentDocument.Editor;

            PromptEntityResult pResult;
            // The loop ends only on an accepted pick or a cancel; a document change is not checked
            // again inside it.
            while (true)
            {
                // Loops until a structure section is picked or the prompt is cancelled. Picks of
                // other objects, and any other status, prompt again.
                pResult = ed.GetEntity(strMsg);

                if (pResult.Status == PromptStatus.OK && pResult.PickObject is StructSection)
                {
                    // The pick point is appended so that callers can read it by selection index.
                    m_pickPoints.Add(pResult.PickPoint);
                    return pResult.PickObject as StructSection;
                }
                else if (pResult.Status == PromptStatus.PelretecCancel)
                {
                    // Returned without adding a pick point, so the section and pick lists stay the
                    // same length.
                    return null;
                }
            }
        }
        /// <summary>
        /// 构建简易支撑第一(A/B)型
        /// </summary>
        /// <returns>True:操作成功</returns>
        /// <remarks>注意：此方法的支撑方向是：开始点-->开始(开始点)，结束点-->结束(结束点)</remarks>
        private bool createSingleFirst()
        {
            #region 初始化
            // Picks, the angle check and extraction all run inside this try, unlike the knee
            // layouts.
            try
            {
                //选择主截面
                if (GetParamForSingleFirst() == false)
                    return false;

                //检查是否满足创建
                if (CheckForSingle() == false)
                    return false;

                //得到辅助点位
                if (ExtractPointForSingleFirst() == false)
                    return false;
                #endregion
                #region 计算&&创建&&连接
                //后续步骤，求用户点位差
                GeDirection3d firstDirection = new GeDirection3d(m_pickPoints[2] - m_pickPoints[0]);
                // Index 3 minus index 1 gives the second member's direction from the second end
                // toward the first end's projection.
                GeDirection3d secondDirection = new GeDirection3d(m_pickPoints[3] - m_pickPoints[1]);

                // Example: columns at x=0 and x=6000, first picked at (0,0,0), second at
                // (6000,0,3000), gap A 100, gap B 200. Indices 2 and 3 are (0,0,3000) and
                // (6000,0,0), and the brace runs (0,0,100)→(6000,0,2800).
                GePoint3d firstBracePoint = m_pickPoints[0] + firstDirection * (Double)(this.pelretecTextBox_gapA.GetPelretecText());
                // Gap B moves the second end the same way gap A moves the first.
                GePoint3d secondBracePoint = m_pickPoints[1] + secondDirection * (Double)(this.pelretecTextBox_gapB.GetPelretecText());

                //创建梁柱
                m_settings.sctnStorageArea = m_sctnList[0].Owner;
                // Created with the current m_settings, which holds the profile last chosen through
                // the profile window.
                StructSection newBrace = SectionMethod.NewSection(firstBracePoint, secondBracePoint, m_settings) as StructSection;

                newBrace.Owner = m_sctnList[0].Owner;
                newBrace.Accessor = m_sctnList[0].Accessor;
                // The id is built through the first section's accessor after Owner and Accessor
                // are set.
                m_sctnList[0].Accessor.BuildObjectsId(newBrace);

                MultiCreateOperate mcOperate = new MultiCreateOperate();
                // The brace and both connections are committed through this one operation.
                mcOperate.IsImport = true;

                // Registered under the first section's owner, matching newBrace.Owner.
                mcOperate.Add(newBrace, m_sctnList[0].Owner);
                // The brace is connected to both picked members.
                SectionMethod.createConnectBetweenSection(m_sctnList[0], newBrace, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[1], newBrace, mcOperate);

                // One call commits the brace and its two connections.
                CommonTransInterface.CreateMultiNode(mcOperate);
                #endregion
            }
            catch (System.Exception err)
            {
                // Any failure, including a cancelled pick that led to a thrown error, shows this
                // message.
                System.Windows.Forms.MessageBox.Show("系统无法根据当前选择计算正确的位置，请重新选择",
                    "操作错误");
                ErrorManager.Error(err);
                return false;
            }

            // True only after CreateMultiNode has returned without throwing.
            return true;
        }
        /// <summary>
        /// 构建简易支撑第二型
        /// </summary>
        /// <returns> True：操作成功</returns>
        private bool createSingleSecond()
        {
            // Type 2 uses the same picks and geometry as type 1.
            return createSingleFirst();
        }
        /// <summary>
        /// 检查简易支撑型是否可以创建
        /// </summary>
        /// <returns>True：可以支持创建</returns>
        private bool CheckForSingle()
        {
            #region 判断垂直角
            // Example: two parallel columns give 0 degrees and pass; a column and a beam give 90
            // and are refused with a message, whereas CheckXbrace refuses without one.
            GeDirection3d curDirection = GetSectionDirection(m_sctnList[0]);
            GeDirection3d otherDirection = GetSectionDirection(m_sctnList[1]);

            // Only members 80 to 100 degrees apart, exclusive, are refused. Parallel members pass.
            double dAngle = curDirection.AngleTo(otherDirection) / System.Math.PI * 180;
            //垂直或平行
            if (dAngle > 80 && dAngle < 100)
            {
                // The user is told the two sections are perpendicular and must pick again.
                System.Windows.Forms.MessageBox.Show("系统侦测到当前所选择的两个SCTN垂直，请重新选择",
                    "操作错误");
                return false;
            }
            #endregion

            // True lets the single brace go ahead.
            return true;
        }
        /// <summary>
        /// 得到简易支撑创建需要的参考点位信息
        /// </summary>
        /// <returns>True：得到了需要的数据</returns>
        private bool ExtractPointForSingleFirst()
        {
            #region 初始化
            // The raw pick points are read here before the list is cleared and refilled with
            // member points.
            GePoint3d userPickPointForFirstSctn = m_pickPoints[0];
            // Index 1 is the second raw pick, since GetParamForSingleFirst collected exactly two.
            GePoint3d userPickPointForSecond = m_pickPoints[1];
            m_dirForSctns.Clear();
            m_pickPoints.Clear();

            m_dirForSctns.Add(GetSectionDirection(m_sctnList[0]));
            // m_dirForSctns holds the two member directions in pick order.
            m_dirForSctns.Add(GetSectionDirection(m_sctnList[1]));
            #endregion
            #region 计算点位信息
            //得到主截面的对应点位
            SecondaryNode firstSNode = SectionMethod.FindSNodeByViewPoint(m_sctnList[0], userPickPointForFirstSctn)
                as SecondaryNode;

            //当前点不是梁柱的节点，有可能是梁柱的头或尾
            if (firstSNode == null)
            {
                // The pick is not on a secondary node, so the member's start or end is used, as
                // JudgeIsStartByViewPoint reports.
                if (SectionMethod.JudgeIsStartByViewPoint(m_sctnList[0], userPickPointForFirstSctn) == true)
                    m_pickPoints.Add(m_sctnList[0].StartPositionWCS());
                else
                    m_pickPoints.Add(m_sctnList[0].EndPositionWCS());
            }
            else
            {
                // A node pick is placed on the member at start plus ZDistance along start→end.
                m_pickPoints.Add(m_sctnList[0].StartPositionWCS() +
                    GetSectionDirection(m_sctnList[0]) * firstSNode.ZDistance);
            }

            //得到主截面的辅助构件的对应点位
            SecondaryNode otherSNode = SectionMethod.FindSNodeByViewPoint(m_sctnList[1], userPickPointForSecond)
                as SecondaryNode;


            // The second end is resolved the same way as the first: a node if one is under the
            // pick, otherwise the start or end.
            if (otherSNode == null)
            {
                if (SectionMethod.JudgeIsStartByViewPoint(m_sctnList[1], userPickPointForSecond) == true)
                    m_pickPoints.Add(m_sctnList[1].StartPositionWCS());
                else
                    m_pickPoints.Add(m_sctnList[1].EndPositionWCS());
            }
            else
            {
                // The second node position uses the second section's own start and direction.
                m_pickPoints.Add(m_sctnList[1].StartPositionWCS() +
                    GetSectionDirection(m_sctnList[1]) * otherSNode.ZDistance);
            }

            //求点位
            GmPPoint gmTemp = m_sctnList[0].GetDesignPLine("NA");
            // Each section's NA design line gives the point its centre line passes through.
            GmPPoint gmForOtherSctn = m_sctnList[1].GetDesignPLine("NA");

            GeLine3d gLineForFirstSctn = new GeLine3d(gmTemp.Axis.Location, m_dirForSctns[0]);
            // These lines are used only for the two projections below.
            GeLine3d gLineForOtherSctn = new GeLine3d(gmForOtherSctn.Axis.Location, m_dirForSctns[1]);

            // Index 2 is the second end projected onto the first member's line, and index 3 is the
            // first end projected onto the second member's line. They give, along each member, the
            // direction toward the other end.
            m_pickPoints.Add(gLineForFirstSctn.GetOrthogonalProjection(m_pickPoints[1]));
            m_pickPoints.Add(gLineForOtherSctn.GetOrthogonalProjection(m_pickPoints[0]));
            #endregion

            // Always true once reached; unlike the knee extraction there is no intersection that
            // can fail.
            return true;
        }
        /// <summary>
        /// 得到一(A/B)型简易支撑需要的梁柱构件
        /// </summary>
        /// <returns>True：得到了两根梁、柱</returns>
        private bool GetParamForSingleFirst()
        {
            //意外处理，言下之意，确定所有参数均现初始化，避免以前的数据影响
            m_sctnList.Clear();
            // Pick points are cleared with the sections so each run sees exactly two, at indices 0
            // and 1.
            m_pickPoints.Clear();

            //支撑主截面
            StructSection tempSection = selectSctnEntity("\n选择第一个梁、柱(SCTN)");
            if (tempSection == null)
                return false;
            // After this line one section and one pick point are stored.
            m_sctnList.Add(tempSection);

            //支撑主截面的对应位置的截面
            tempSection = selectSctnEntity("\n选择第二个梁、柱(SCTN)");
            if (tempSection == null)
                return false;
            m_sctnList.Add(tempSection);

            // True means both sections were picked, with their raw pick points at indices 0 and 1.
            return true;
        }
        /// <summary>
        /// 创建膝型支撑第一型(偏离型1)
        /// </summary>
        /// <returns> True 操作完成 </returns>
        private bool createKneeBraceFirst()
        {
            // These steps run outside the try, so an exception thrown here is caught by the Apply
            // handler instead of the one below.
            if (GetParamForSingleFirst() == false)
                return false;
            // Points are extracted before the angle check because the check reads m_dirForSctns,
            // which extraction fills.
            if (ExtractPointForKneeFirst() == false)
                return false;
            // The angle check runs last, on the directions extraction has just stored.
            if (CheckForKneeBraceFirst() == false)
                return false;

            // From here on failures are reported by this method's own message box.
            try
            {
                //求两根支线插入构件的平面
                GePlane basePlane = new GePlane(m_pickPoints[0], m_dirForSctns[0].Crossed(m_dirForSctns[1]));
                // Both gaps are measured from the picked points toward the corner where the two
                // centre lines meet. Example: column at x=0 picked at (0,0,2000), beam at z=3000
                // picked at (1500,0,3000), corner (0,0,3000), both gaps 100. The brace runs
                // (0,0,2100)→(1400,0,3000).
                GeDirection3d dirBraceInFirst = new GeDirection3d(m_pickPoints[2] - m_pickPoints[0]);
                // The second point is projected onto the plane first, so this direction stays in
                // the plane of the first member.
                GeDirection3d dirBraceInOther = new GeDirection3d(m_pickPoints[2] - basePlane.GetOrthogonalProjection(m_pickPoints[1]));

                //得到插入梁、柱构件的端点
                GePoint3d braceEndInFirst = m_pickPoints[0] + dirBraceInFirst * (Double)(this.pelretecTextBox_gapA.GetPelretecText());
                // The second end starts from the projected second point, so the brace lies in the
                // plane of the first member.
                GePoint3d braceEndInOther = basePlane.GetOrthogonalProjection(m_pickPoints[1]) +
                    dirBraceInOther * (Double)(this.pelretecTextBox_gapB.GetPelretecText());

                //得到新创建的梁、柱
                m_settings.sctnStorageArea = m_sctnList[0].Owner;
                // The brace uses the current m_settings profile and the first section's storage
                // area.
                StructSection newBrace = SectionMethod.NewSection(braceEndInFirst, braceEndInOther, m_settings) as StructSection;

                newBrace.Owner = m_sctnList[0].Owner;
                newBrace.Accessor = m_sctnList[0].Accessor;
                // The id is built once Owner and Accessor are set.
                m_sctnList[0].Accessor.BuildObjectsId(newBrace);
                //创建梁柱

                MultiCreateOperate mcOperate = new MultiCreateOperate();
                // The brace and its two connections go into this one operation.
                mcOperate.IsImport = true;

                // Registered under the first section's owner, matching newBrace.Owner.
                mcOperate.Add(newBrace, m_sctnList[0].Owner);
                SectionMethod.createConnectBetweenSection(m_sctnList[0], newBrace, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[1], newBrace, mcOperate);

                // One call commits the brace and its connections.
                CommonTransInterface.CreateMultiNode(mcOperate);
            }
            catch (System.Exception err)
            {
                // Failures before the try reach the Apply handler instead of this message.
                System.Windows.Forms.MessageBox.Show("系统无法根据当前选择计算正确的位置，请重新选择",
                    "操作错误");
                ErrorManager.Error(err);
                return false;
            }

            // True only after CreateMultiNode has returned without throwing.
            return true;
        }

        /// <summary>
        /// 创建膝型支撑第二型(偏离型2)
        /// </summary>
        /// <returns> True 操作完成 </returns>
        private bool createKneeBraceSecond()
        {
            // Shares the picks, extraction and angle check of knee type 1, so m_pickPoints holds
            // the two resolved ends and the corner at index 2.
            if (GetParamForSingleFirst() == false)
                return false;
            if (ExtractPointForKneeFirst() == false)
                return false;
            // The angle check must follow extraction, which fills m_dirForSctns.
            if (CheckForKneeBraceFirst() == false)
                return false;

            // From here on failures are reported by this method's own message box.
            try
            {
                //创建支撑平面
                GePlane basePlane = new GePlane(m_pickPoints[0], m_dirForSctns[0].Crossed(m_dirForSctns[1]));
                //得到截面Start投影
                GePoint3d startPointForOne = basePlane.GetOrthogonalProjection(m_sctnList[0].StartPositionWCS());
                // Example: column start (0,0,0), picked end (0,0,2000), corner (0,0,3000). The
                // start is 3000 from the corner and the pick 1000, so the direction comes from the
                // pick and is +z either way.
                GePoint3d endPointForOne = basePlane.GetOrthogonalProjection(m_sctnList[0].EndPositionWCS());

                //得到需要的方向
                GeDirection3d affluxDirection = new GeDirection3d(m_pickPoints[2] - startPointForOne);
                // Points along the first member toward the corner: from its start, or from the
                // picked point when the start lies farther from the corner than the pick does.
                if (startPointForOne.DistanceTo(m_pickPoints[2]) > m_pickPoints[0].DistanceTo(m_pickPoints[2]))
                    affluxDirection = new GeDirection3d(m_pickPoints[2] - m_pickPoints[0]);

                //得到另一个方向
                startPointForOne = basePlane.GetOrthogonalProjection(m_sctnList[1].StartPositionWCS());
                // The same two variables are reused for the second section's projected ends.
                endPointForOne = basePlane.GetOrthogonalProjection(m_sctnList[1].EndPositionWCS());

                // Example: beam from (6000,0,3000) to (0,0,3000) with the corner at (0,0,3000).
                // The start is 6000 away and the end 0, so the direction stays start→corner, along
                // -x.
                GeDirection3d quiverDirection = new GeDirection3d(m_pickPoints[2] - startPointForOne);
                // Points along the second member toward the corner, from whichever end lies
                // farther from it.
                if (startPointForOne.DistanceTo(m_pickPoints[2]) < endPointForOne.DistanceTo(m_pickPoints[2]))
                    quiverDirection = new GeDirection3d(m_pickPoints[2] - endPointForOne);

                //求支撑用到的截面点
                GePoint3d braceEndInFirst = m_pickPoints[2] - affluxDirection * (Double)(this.pelretecTextBox_gapA.GetPelretecText());
                // Unlike knee type 1, both ends here and on the line above are measured back from
                // the corner. Example: corner (0,0,3000), column along z, beam along x, gap A 500,
                // gap B 800. The ends are (0,0,2500) and (800,0,3000).
                GePoint3d braceEndInOther = m_pickPoints[2] - quiverDirection * (Double)(this.pelretecTextBox_gapB.GetPelretecText());

                m_settings.sctnStorageArea = m_sctnList[0].Owner;
                // The brace joins the two points measured back from the corner, using the current
                // m_settings profile.
                StructSection newBrace = SectionMethod.NewSection(braceEndInFirst, braceEndInOther, m_settings) as StructSection;

                newBrace.Owner = m_sctnList[0].Owner;
                newBrace.Accessor = m_sctnList[0].Accessor;
                // The id is built through the first section's accessor after Owner and Accessor
                // are set.
                m_sctnList[0].Accessor.BuildObjectsId(newBrace);

                //创建梁柱
                MultiCreateOperate mcOperate = new MultiCreateOperate();
                mcOperate.IsImport = true;

                // Registered under the first section's owner and connected to both picked members
                // below.
                mcOperate.Add(newBrace, m_sctnList[0].Owner);
                SectionMethod.createConnectBetweenSection(m_sctnList[0], newBrace, mcOperate);
                SectionMethod.createConnectBetweenSection(m_sctnList[1], newBrace, mcOperate);

                // One call commits the brace and its two connections.
                CommonTransInterface.CreateMultiNode(mcOperate);
            }
            catch (System.Exception err)
            {
                // Failures in the picks or extraction bypass this message and reach the Apply
                // handler.
                System.Windows.Forms.MessageBox.Show("系统无法根据当前选择计算正确的位置，请重新选择",
                    "操作错误");
                ErrorManager.Error(err);
                return false;
            }

            // True only after CreateMultiNode has returned without throwing.
            return true;
        }

        /// <summary>
        /// 验证是否满足膝型支撑需要的参数
        /// </summary>
        /// <returns> true - 可以满足创建请求 </returns>
        private bool CheckForKneeBraceFirst()
        {
            // Directions under 20 or over 160 degrees apart are refused as near parallel.
            double dAngle = m_dirForSctns[0].AngleTo(m_dirForSctns[1]);

            // Example: a column and a beam at 90 degrees pass; a member raked 15 degrees off the
            // column is refused with a message.
            dAngle = dAngle / System.Math.PI * 180;
            //垂直或平行
            if (dAngle < 20 || dAngle > 160)
            {
                System.Windows.Forms.MessageBox.Show("系统侦测到当前所选择的两个趋向平行，请重新选择",
                    "操作错误");
                // A refusal ends the knee layout before any geometry is built.
                return false;
            }

            // True lets either knee layout go ahead.
            return true;
        }
        /// <summary>
        /// 得到创建膝型支撑第一型需要的辅助点
        /// </summary>
        /// <returns> True - 可以支持创建，此时 m_pickPoints 中会有三点</returns>
        private bool ExtractPointForKneeFirst()
        {
            #region 初始化
            // Read before the clear below, so these are the raw pick points that
            // GetParamForSingleFirst collected.
            GePoint3d userPickPointForFirstSctn = m_pickPoints[0];
            GePoint3d userPickPointForSecond = m_pickPoints[1];

            m_dirForSctns.Clear();
            m_pickPoints.Clear();

            m_dirForSctns.Add(GetSectionDirection(m_sctnList[0]));
            // Indices 0 and 1 hold the two member directions that CheckForKneeBraceFirst and the
            // plane normal read.
            m_dirForSctns.Add(GetSectionDirection(m_sctnList[1]));
            #endregion
            #region 计算全局坐标参数
            //得到主截面的对应点位
            SecondaryNode firstSNode = SectionMethod.FindSNodeByViewPoint(m_sctnList[0], userPickPointForFirstSctn)
                as SecondaryNode;

            //当前点不是梁柱的节点，有可能是梁柱的头或尾
            if (firstSNode == null)
            {
                // Without a node under the pick, the first end snaps to the section's start or
                // end.
                if (SectionMethod.JudgeIsStartByViewPoint(m_sctnList[0], userPickPointForFirstSctn) == true)
                    m_pickPoints.Add(m_sctnList[0].StartPositionWCS());
                else
                    m_pickPoints.Add(m_sctnList[0].EndPositionWCS());
            }
            else
            {
                // A node pick is placed at start plus ZDistance along the first section's
                // start→end direction.
                m_pickPoints.Add(m_sctnList[0].StartPositionWCS() +
                    GetSectionDirection(m_sctnList[0]) * firstSNode.ZDistance);
            }

            //得到主截面的辅助构件的对应点位
            SecondaryNode otherSNode = SectionMethod.FindSNodeByViewPoint(m_sctnList[1], userPickPointForSecond)
                as SecondaryNode;

            // The second end is resolved the same way from the second pick.
            if (otherSNode == null)
            {
                if (SectionMethod.JudgeIsStartByViewPoint(m_sctnList[1], userPickPointForSecond) == true)
                    m_pickPoints.Add(m_sctnList[1].StartPositionWCS());
                else
                    m_pickPoints.Add(m_sctnList[1].EndPositionWCS());
            }
            else
            {
                // The second node position uses the second section's own start and direction.
                m_pickPoints.Add(m_sctnList[1].StartPositionWCS() +
                    GetSectionDirection(m_sctnList[1]) * otherSNode.ZDistance);
            }

            //求点位
            GmPPoint gmTemp = m_sctnList[0].GetDesignPLine("NA");
            // Each centre line passes through a point of its section's NA design line.
            GmPPoint gmForOtherSctn = m_sctnList[1].GetDesignPLine("NA");

            GeLine3d gLineForFirstSctn = new GeLine3d(gmTemp.Axis.Location, m_dirForSctns[0]);
            GeLine3d gLineForOtherSctn = new GeLine3d(gmForOtherSctn.Axis.Location, m_dirForSctns[1]);
            GePoint3d resultTwo = GePoint3d.Origin;

            // The corner where the two centre lines meet becomes index 2. If the lines do not
            // intersect, the method aborts with false.
            if (SectionMethod.IntersectWith(gLineForFirstSctn, gLineForOtherSctn, ref resultTwo) == false)
                return false;

            // After this, indices 0 and 1 are the resolved ends and index 2 the corner, which both
            // knee layouts read.
            m_pickPoints.Add(resultTwo);
            #endregion

            // True means all three points are stored.
            return true;
        }
        /// <summary>
        /// 通过一个构件中心线上的点位，求到此构件在连接构件端端点
        /// </summary>
        /// <returns>构件在连接构件端端点</returns>
        private GePoint3d GetSecondNodeLocation(SecondaryNode sNode)
        {
            // Stays at the origin unless the node has an owner.
            GePoint3d point = GePoint3d.Origin;

            if (sNode.Owner != null)
            {
                // The node's owner is taken as the section it lies on.
                StructSection refSection = sNode.Owner as StructSection;

                // The direction is recomputed here from the owner's ends rather than through
                // GetSectionDirection, with the same start→end result.
                GeDirection3d sctnDirection = new GeDirection3d(
                    refSection.EndPositionWCS() - refSection.StartPositionWCS());

                // ZDistance runs from the start along start→end. A node without an owner yields
                // the origin.
                point = refSection.StartPositionWCS() + sctnDirection * sNode.ZDistance;
            }

            // createXbrace calls this inside its try, so any exception raised here ends in that
            // method's message box.
            return point;
        }
        /// <summary>
        /// 得到截面另一端
        /// </summary>
        /// <param name="ptStart">起点</param>
        /// <param name="sctn">截面</param>
        /// <returns></returns>
        private GePoint3d GetOtherSectionEnd(StructSection sctn, GePoint3d ptStart)
        {
            double distanceWithStartO, distanceWithStartT;

            // Both ends are transformed by the section's GetTransform before their distances are
            // compared.
            GePoint3d point = sctn.StartPositionWCS();
            // Returns whichever end, after GetTransform, is farther from ptStart. On a tie the end
            // point is returned.
            distanceWithStartO = ptStart.DistanceTo(point.Transformed(sctn.GetTransform(null)));

            // Example: start (0,0,0), end (0,0,3000), ptStart (0,0,100) and no net transform give
            // distances 100 and 2900, so the end is returned.
            point = sctn.EndPositionWCS();
            distanceWithStartT = ptStart.DistanceTo(point.Transformed(sctn.GetTransform(null)));

            // The start is returned only when it is strictly farther than the end.
            if (distanceWithStartO > distanceWithStartT)
            {
                point = sctn.StartPositionWCS();
                return point.Transformed(sctn.GetTransform(null));
            }

            // The end is returned transformed, in the same space as the distances compared above.
            return sctn.EndPositionWCS().Transformed(sctn.GetTransform(null));
        }
        /// <summary>
        /// 得到一个截面的方向（Start==>End)
        /// </summary>
        /// <param name="sctn">截面</param>
        /// <returns>方向</returns>
        private GeDirection3d GetSectionDirection(StructSection sctn)
        {
            // Example: start (0,0,0) and end (0,0,3000) give a unit direction along +z, so a node
            // with ZDistance 1200 lies at (0,0,1200).
            GePoint3d startOfInputSection = sctn.StartPositionWCS();
            GePoint3d endOfInputSection = sctn.EndPositionWCS();

            // The start→end sense fixes which way ZDistance, and every offset built from this
            // direction, runs.
            return new GeDirection3d(endOfInputSection - startOfInputSection);
        }

        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so only the base disposal does
            // work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls added to this form.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both gap boxes start at "0", and each layout radio button is wired to its CheckedChanged
        /// handler here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BracingConfigurationsForm));
            this.radio_xBrace = new System.Windows.Forms.RadioButton();
            this.radio_AkbraceFirst = new System.Windows.Forms.RadioButton();
            this.radio_AkBraceSecond = new System.Windows.Forms.RadioButton();
            this.radio_AkBraceThird = new System.Windows.Forms.RadioButton();
            this.radio_singleBraceFirst = new System.Windows.Forms.RadioButton();
            this.radio_singlebraceSecond = new System.Windows.Forms.RadioButton();
            this.radio_kneeBraceFirst = new System.Windows.Forms.RadioButton();
            this.radio_kneeBraceSecond = new System.Windows.Forms.RadioButton();
            this.radio_diamondBrace = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_profile = new System.Windows.Forms.Button();
            this.label_mLine = new System.Windows.Forms.Label();
            this.pelretecTextBox_profile = new Pelretec.Forms.PelretecTextBox();
            this.label_jointline = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_justline = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.sellaRaControl = new Pelretec.Forms.DwgViewerUI.SellaRaControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox_distance = new System.Windows.Forms.GroupBox();
            this.pelretecTextBox_gapA = new Pelretec.Forms.PelretecTextBox();
            this.label_gapB = new System.Windows.Forms.Label();
            this.label_gapA = new System.Windows.Forms.Label();
            this.pelretecTextBox_gapB = new Pelretec.Forms.PelretecTextBox();
            this.groupBox_type = new System.Windows.Forms.GroupBox();
            this.radioButton_atype = new System.Windows.Forms.RadioButton();
            this.radioButton_ktype = new System.Windows.Forms.RadioButton();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_Quit = new System.Windows.Forms.Button();
            this.button_Apply = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox_distance.SuspendLayout();
            this.groupBox_type.SuspendLayout();
            this.SuspendLayout();
            // 
            // radio_xBrace
            // 
            this.radio_xBrace.AutoSize = true;
            this.radio_xBrace.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radio_xBrace.Location = new System.Drawing.Point(3, 20);
            this.radio_xBrace.Name = "radio_xBrace";
            this.radio_xBrace.Size = new System.Drawing.Size(65, 16);
            this.radio_xBrace.TabIndex = 2;
            this.radio_xBrace.TabStop = true;
            this.radio_xBrace.Text = "X型支撑";
            this.radio_xBrace.UseVisualStyleBackColor = true;
            this.radio_xBrace.CheckedChanged += new System.EventHandler(this.radio_xBrace_CheckedChanged);
            // 
            // radio_AkbraceFirst
            // 
            this.radio_AkbraceFirst.AutoSize = true;
            this.radio_AkbraceFirst.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radio_AkbraceFirst.Location = new System.Drawing.Point(3, 41);
            this.radio_AkbraceFirst.Name = "radio_AkbraceFirst";
            this.radio_AkbraceFirst.Size = new System.Drawing.Size(95, 16);
            this.radio_AkbraceFirst.TabIndex = 9;
            this.radio_AkbraceFirst.TabStop = true;
            this.radio_AkbraceFirst.Text = "A/K型支撑(1)";
            this.radio_AkbraceFirst.UseVisualStyleBackColor = true;
            this.radio_AkbraceFirst.CheckedChanged += new System.EventHandler(this.radio_AkbraceFirst_CheckedChanged);
            // 
            // radio_AkBraceSecond
            // 
            this.radio_AkBraceSecond.AutoSize = true;
            this.radio_AkBraceSecond.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radio_AkBraceSecond.Location = new System.Drawing.Point(3, 63);
            this.radio_AkBraceSecond.Name = "radio_AkBraceSecond";
            this.radio_AkBraceSecond.Size = new System.Drawing.Size(95, 16);
            this.radio_AkBraceSecond.TabIndex = 10;
            this.radio_AkBraceSecond.TabStop = true;
            this.radio_AkBraceSecond.Text = "A/K型支撑(2)";
            this.radio_AkBraceSecond.UseVisualStyleBackColor = true;
            this.radio_AkBraceSecond.CheckedChanged += new System.EventHandler(this.radio_AkBraceSecond_CheckedChanged);
            // 
            // radio_AkBraceThird
            // 
            this.radio_AkBraceThird.AutoSize = true;
            this.radio_AkBraceThird.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radio_AkBraceThird.Location = new System.Drawing.Point(3, 85);
            this.radio_AkBraceThird.Name = "radio_AkBraceThird";
            this.radio_AkBraceThird.Size = new System.Drawing.Size(95, 16);
            this.radio_AkBraceThird.TabIndex = 11;
            this.radio_AkBraceThird.TabStop = true;
            this.radio_AkBraceThird.Text = "A/K型支撑(3)";
            this.radio_AkBraceThird.UseVisualStyleBackColor = true;
            this.radio_AkBraceThird.CheckedChanged += new System.EventHandler(this.radio_AkBraceThird_CheckedChanged);
            // 
            // radio_singleBraceFirst
            // 
            this.radio_singleBraceFirst.AutoSize = true;
            this.radio_singleBraceFirst.Location = new System.Drawing.Point(3, 151);
            this.radio_singleBraceFirst.Name = "radio_singleBraceFirst";
            this.radio_singleBraceFirst.Size = new System.Drawing.Size(77, 16);
            this.radio_singleBraceFirst.TabIndex = 12;
            this.radio_singleBraceFirst.TabStop = true;
            this.radio_singleBraceFirst.Text = "单支撑(1)";
            this.radio_singleBraceFirst.UseVisualStyleBackColor = true;
            this.radio_singleBraceFirst.CheckedChanged += new System.EventHandler(this.radio_singleBraceFirst_CheckedChanged);
            // 
            // radio_singlebraceSecond
            // 
            this.radio_singlebraceSecond.AutoSize = true;
            this.radio_singlebraceSecond.Location = new System.Drawing.Point(3, 172);
            this.radio_singlebraceSecond.Name = "radio_singlebraceSecond";
            this.radio_singlebraceSecond.Size = new System.Drawing.Size(77, 16);
            this.radio_singlebraceSecond.TabIndex = 13;
            this.radio_singlebraceSecond.TabStop = true;
            this.radio_singlebraceSecond.Text = "单支撑(2)";
            this.radio_singlebraceSecond.UseVisualStyleBackColor = true;
            this.radio_singlebraceSecond.Visible = false;
            this.radio_singlebraceSecond.CheckedChanged += new System.EventHandler(this.radio_singlebraceSecond_CheckedChanged);
            // 
            // radio_kneeBraceFirst
            // 
            this.radio_kneeBraceFirst.AutoSize = true;
            this.radio_kneeBraceFirst.Location = new System.Drawing.Point(3, 107);
            this.radio_kneeBraceFirst.Name = "radio_kneeBraceFirst";
            this.radio_kneeBraceFirst.Size = new System.Drawing.Size(89, 16);
            this.radio_kneeBraceFirst.TabIndex = 14;
            this.radio_kneeBraceFirst.TabStop = true;
            this.radio_kneeBraceFirst.Text = "膝型支撑(1)";
            this.radio_kneeBraceFirst.UseVisualStyleBackColor = true;
            this.radio_kneeBraceFirst.CheckedChanged += new System.EventHandler(this.radio_kneeBraceFirst_CheckedChanged);
            // 
            // radio_kneeBraceSecond
            // 
            this.radio_kneeBraceSecond.AutoSize = true;
            this.radio_kneeBraceSecond.Location = new System.Drawing.Point(3, 129);
            this.radio_kneeBraceSecond.Name = "radio_kneeBraceSecond";
            this.radio_kneeBraceSecond.Size = new System.Drawing.Size(89, 16);
            this.radio_kneeBraceSecond.TabIndex = 15;
            this.radio_kneeBraceSecond.TabStop = true;
            this.radio_kneeBraceSecond.Text = "膝型支撑(2)";
            this.radio_kneeBraceSecond.UseVisualStyleBackColor = true;
            this.radio_kneeBraceSecond.CheckedChanged += new System.EventHandler(this.radio_kneeBraceSecond_CheckedChanged);
            // 
            // radio_diamondBrace
            // 
            this.radio_diamondBrace.AutoSize = true;
            this.radio_diamondBrace.Location = new System.Drawing.Point(3, 194);
            this.radio_diamondBrace.Name = "radio_diamondBrace";
            this.radio_diamondBrace.Size = new System.Drawing.Size(71, 16);
            this.radio_diamondBrace.TabIndex = 16;
            this.radio_diamondBrace.TabStop = true;
            this.radio_diamondBrace.Text = "菱形支撑";
            this.radio_diamondBrace.UseVisualStyleBackColor = true;
            this.radio_diamondBrace.Visible = false;
            this.radio_diamondBrace.CheckedChanged += new System.EventHandler(this.radio_diamondBrace_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(7, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(416, 352);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(408, 327);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_profile);
            this.groupBox1.Controls.Add(this.label_mLine);
            this.groupBox1.Controls.Add(this.pelretecTextBox_profile);
            this.groupBox1.Controls.Add(this.label_jointline);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label_justline);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(355, 121);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "截面";
            // 
            // button_profile
            // 
            this.button_profile.Image = ((System.Drawing.Image)(resources.GetObject("button_profile.Image")));
            this.button_profile.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button_profile.Location = new System.Drawing.Point(21, 20);
            this.button_profile.Name = "button_profile";
            this.button_profile.Size = new System.Drawing.Size(93, 23);
            this.button_profile.TabIndex = 0;
            this.button_profile.Text = "  选取截面";
            this.button_profile.UseVisualStyleBackColor = true;
            this.button_profile.Click += new System.EventHandler(this.button_profile_Click);
            // 
            // label_mLine
            // 
            this.label_mLine.AutoSize = true;
            this.label_mLine.Location = new System.Drawing.Point(81, 90);
            this.label_mLine.Name = "label_mLine";
            this.label_mLine.Size = new System.Drawing.Size(0, 12);
            this.label_mLine.TabIndex = 7;
            // 
            // pelretecTextBox_profile
            // 
            this.pelretecTextBox_profile.AcceptsReturn = true;
            this.pelretecTextBox_profile.BackColor = System.Drawing.SystemColors.Window;
            this.pelretecTextBox_profile.InputType = Pelretec.Forms.TextType.String;
            this.pelretecTextBox_profile.Location = new System.Drawing.Point(121, 20);
            this.pelretecTextBox_profile.Name = "pelretecTextBox_profile";
            this.pelretecTextBox_profile.ReadOnly = true;
            this.pelretecTextBox_profile.Size = new System.Drawing.Size(228, 21);
            this.pelretecTextBox_profile.TabIndex = 1;
            // 
            // label_jointline
            // 
            this.label_jointline.AutoSize = true;
            this.label_jointline.Location = new System.Drawing.Point(81, 72);
            this.label_jointline.Name = "label_jointline";
            this.label_jointline.Size = new System.Drawing.Size(0, 12);
            this.label_jointline.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "对齐线:";
            // 
            // label_justline
            // 
            this.label_justline.AutoSize = true;
            this.label_justline.Location = new System.Drawing.Point(81, 52);
            this.label_justline.Name = "label_justline";
            this.label_justline.Size = new System.Drawing.Size(0, 12);
            this.label_justline.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "连接线:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "图  线:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.sellaRaControl);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(408, 327);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "选择支撑类型";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // sellaRaControl
            // 
            this.sellaRaControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sellaRaControl.BackColor = System.Drawing.SystemColors.ControlText;
            this.sellaRaControl.Location = new System.Drawing.Point(122, 6);
            this.sellaRaControl.Name = "sellaRaControl";
            this.sellaRaControl.Size = new System.Drawing.Size(280, 222);
            this.sellaRaControl.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radio_AkbraceFirst);
            this.groupBox3.Controls.Add(this.radio_AkBraceSecond);
            this.groupBox3.Controls.Add(this.radio_xBrace);
            this.groupBox3.Controls.Add(this.radio_singleBraceFirst);
            this.groupBox3.Controls.Add(this.radio_singlebraceSecond);
            this.groupBox3.Controls.Add(this.radio_diamondBrace);
            this.groupBox3.Controls.Add(this.radio_AkBraceThird);
            this.groupBox3.Controls.Add(this.radio_kneeBraceSecond);
            this.groupBox3.Controls.Add(this.radio_kneeBraceFirst);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(113, 260);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "类型";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.groupBox_distance);
            this.groupBox4.Controls.Add(this.groupBox_type);
            this.groupBox4.Location = new System.Drawing.Point(122, 231);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(280, 89);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "参数";
            // 
            // groupBox_distance
            // 
            this.groupBox_distance.Controls.Add(this.pelretecTextBox_gapA);
            this.groupBox_distance.Controls.Add(this.label_gapB);
            this.groupBox_distance.Controls.Add(this.label_gapA);
            this.groupBox_distance.Controls.Add(this.pelretecTextBox_gapB);
            this.groupBox_distance.Location = new System.Drawing.Point(6, 12);
            this.groupBox_distance.Name = "groupBox_distance";
            this.groupBox_distance.Size = new System.Drawing.Size(272, 37);
            this.groupBox_distance.TabIndex = 7;
            this.groupBox_distance.TabStop = false;
            this.groupBox_distance.Text = "距离";
            // 
            // pelretecTextBox_gapA
            // 
            this.pelretecTextBox_gapA.AcceptsReturn = true;
            this.pelretecTextBox_gapA.InputType = Pelretec.Forms.TextType.Double;
            this.pelretecTextBox_gapA.Location = new System.Drawing.Point(52, 14);
            this.pelretecTextBox_gapA.Name = "pelretecTextBox_gapA";
            this.pelretecTextBox_gapA.Size = new System.Drawing.Size(75, 21);
            this.pelretecTextBox_gapA.TabIndex = 0;
            this.pelretecTextBox_gapA.Text = "0";
            // 
            // label_gapB
            // 
            this.label_gapB.AutoSize = true;
            this.label_gapB.Location = new System.Drawing.Point(143, 18);
            this.label_gapB.Name = "label_gapB";
            this.label_gapB.Size = new System.Drawing.Size(47, 12);
            this.label_gapB.TabIndex = 3;
            this.label_gapB.Text = "B距离：";
            // 
            // label_gapA
            // 
            this.label_gapA.AutoSize = true;
            this.label_gapA.Location = new System.Drawing.Point(5, 18);
            this.label_gapA.Name = "label_gapA";
            this.label_gapA.Size = new System.Drawing.Size(47, 12);
            this.label_gapA.TabIndex = 2;
            this.label_gapA.Text = "A距离：";
            // 
            // pelretecTextBox_gapB
            // 
            this.pelretecTextBox_gapB.AcceptsReturn = true;
            this.pelretecTextBox_gapB.InputType = Pelretec.Forms.TextType.Double;
            this.pelretecTextBox_gapB.Location = new System.Drawing.Point(190, 13);
            this.pelretecTextBox_gapB.Name = "pelretecTextBox_gapB";
            this.pelretecTextBox_gapB.Size = new System.Drawing.Size(79, 21);
            this.pelretecTextBox_gapB.TabIndex = 1;
            this.pelretecTextBox_gapB.Text = "0";
            // 
            // groupBox_type
            // 
            this.groupBox_type.Controls.Add(this.radioButton_atype);
            this.groupBox_type.Controls.Add(this.radioButton_ktype);
            this.groupBox_type.Location = new System.Drawing.Point(6, 52);
            this.groupBox_type.Name = "groupBox_type";
            this.groupBox_type.Size = new System.Drawing.Size(200, 36);
            this.groupBox_type.TabIndex = 6;
            this.groupBox_type.TabStop = false;
            this.groupBox_type.Text = "类型";
            // 
            // radioButton_atype
            // 
            this.radioButton_atype.AutoSize = true;
            this.radioButton_atype.Location = new System.Drawing.Point(22, 16);
            this.radioButton_atype.Name = "radioButton_atype";
            this.radioButton_atype.Size = new System.Drawing.Size(53, 16);
            this.radioButton_atype.TabIndex = 4;
            this.radioButton_atype.TabStop = true;
            this.radioButton_atype.Text = "A类型";
            this.radioButton_atype.UseVisualStyleBackColor = true;
            // 
            // radioButton_ktype
            // 
            this.radioButton_ktype.AutoSize = true;
            this.radioButton_ktype.Location = new System.Drawing.Point(126, 16);
            this.radioButton_ktype.Name = "radioButton_ktype";
            this.radioButton_ktype.Size = new System.Drawing.Size(53, 16);
            this.radioButton_ktype.TabIndex = 5;
            this.radioButton_ktype.TabStop = true;
            this.radioButton_ktype.Text = "K类型";
            this.radioButton_ktype.UseVisualStyleBackColor = true;
            // 
            // button_ok
            // 
            this.button_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_ok.Location = new System.Drawing.Point(7, 361);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(57, 23);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "确 定";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_Quit
            // 
            this.button_Quit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Quit.Location = new System.Drawing.Point(357, 361);
            this.button_Quit.Name = "button_Quit";
            this.button_Quit.Size = new System.Drawing.Size(58, 23);
            this.button_Quit.TabIndex = 3;
            this.button_Quit.Text = "退 出";
            this.button_Quit.UseVisualStyleBackColor = true;
            this.button_Quit.Click += new System.EventHandler(this.button_Quit_Click);
            // 
            // button_Apply
            // 
            this.button_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Apply.Location = new System.Drawing.Point(72, 361);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(55, 23);
            this.button_Apply.TabIndex = 4;
            this.button_Apply.Text = "应 用";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // BracingConfigurationsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 389);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.button_Quit);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(379, 280);
            this.Name = "BracingConfigurationsForm";
            this.Text = "生成支撑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BracingConfigurationsForm_FormClosing);
            this.Load += new System.EventHandler(this.BracingConfigurationsForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox_distance.ResumeLayout(false);
            this.groupBox_distance.PerformLayout();
            this.groupBox_type.ResumeLayout(false);
            this.groupBox_type.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RadioButton radio_xBrace;
        private System.Windows.Forms.RadioButton radio_AkbraceFirst;
        private System.Windows.Forms.RadioButton radio_AkBraceSecond;
        /// <summary>
        /// Disabled together with Apply while a creation run is in progress.
        /// </summary>
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_Quit;
        /// <summary>
        /// Runs the stored creation routine; OK reuses this handler and then closes the form.
        /// </summary>
        private System.Windows.Forms.Button button_Apply;
        private System.Windows.Forms.RadioButton radio_AkBraceThird;
        private System.Windows.Forms.RadioButton radio_singleBraceFirst;
        private System.Windows.Forms.RadioButton radio_singlebraceSecond;
        private System.Windows.Forms.RadioButton radio_kneeBraceFirst;
        private System.Windows.Forms.RadioButton radio_kneeBraceSecond;
        private System.Windows.Forms.RadioButton radio_diamondBrace;
        /// <summary>
        /// Opens the profile selection window that updates m_settings.
        /// </summary>
        private System.Windows.Forms.Button button_profile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Read-only; shows the profile name held in m_settings.
        /// </summary>
        private Pelretec.Forms.PelretecTextBox pelretecTextBox_profile;
        private System.Windows.Forms.Label label_mLine;
        private System.Windows.Forms.Label label_jointline;
        private System.Windows.Forms.Label label_justline;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Preview viewer that loads the drawing chosen by the layout handlers; it is disposed in
        /// FormClosing.
        /// </summary>
        private Pelretec.Forms.DwgViewerUI.SellaRaControl sellaRaControl;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label_gapB;
        private System.Windows.Forms.Label label_gapA;
        /// <summary>
        /// Gap B box, typed Double; each creation run reads it at the moment of use.
        /// </summary>
        private Pelretec.Forms.PelretecTextBox pelretecTextBox_gapB;
        /// <summary>
        /// Gap A box, typed Double; both gap boxes start at zero, which leaves brace ends on the
        /// derived points.
        /// </summary>
        private Pelretec.Forms.PelretecTextBox pelretecTextBox_gapA;
        private System.Windows.Forms.RadioButton radioButton_ktype;
        /// <summary>
        /// Only this button is read; the K type is simply its unchecked state within groupBox_type.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_atype;
        /// <summary>
        /// Shown only for the A/K layouts, the only routines that read the A type.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_type;
        /// <summary>
        /// Shown for every layout chosen by the handlers, since each creation routine reads both
        /// gaps.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_distance;
        #endregion
    }
}
