/*
 * Dialog that gathers the settings for one of five ladder kinds and hands them to a creation
 * callback. The selected tab decides the kind. Switching tabs reloads the preview drawing.
 * AllControlDataIsValid dispatches to the matching check method, which either shows an error box
 * and returns false or copies that tab's values, the position, the direction and the kind into the
 * shared m_LadderSetting. OK and Apply both run that check before passing m_LadderSetting to the
 * CreateLadder delegate given to the constructor. OK closes the form only when the delegate
 * returns true, Apply leaves it open, and an exception in either path is logged and reported, then
 * closes the form.
 */
using System;
using System.Windows.Forms;
using Pelretec.StructureTransaction.AslModeller;
using RalriNo;
using Pelretec.FrameWork;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
    public partial class ladder : Pelretec.CommandUI.PelretecBaseForm
    {
        //方法或函数的委托声明
        CreateLadder m_CreateInvoke;

        /// <summary>
        /// Read once when the form is built; every preview drawing path is formed by appending a
        /// relative path to this root.
        /// </summary>
        string PelretecPath = Pelretec.FrameWork.Application.Instance().PelretecPath;

        /// <summary>
        /// The callback must return true when the ladder was created, since OK uses that result to
        /// decide whether to close.
        /// </summary>
        public ladder(CreateLadder createLadder)
        {
            InitializeComponent();
            // A null callback is allowed, but then OK and Apply validate the input and do nothing
            // else.
            m_CreateInvoke = createLadder;
        }
        /// <summary>
        /// One settings object serves the whole life of the form and is refilled on each OK or
        /// Apply. A check method writes only the fields its ladder kind uses, so fields it does not
        /// write keep values set by an earlier validation on another tab.
        /// </summary>
        LadderSetting m_LadderSetting = new LadderSetting();

        private void ladder_Load(object sender, EventArgs e)
        {
            // Sets the default base direction to DY; the Z check in the non-spiral check methods
            // then passes until the user picks a direction with a Z component.
            m_sldDirection.Value = Pelretec.Graphics.GeometricProcessor.GeDirection3d.DY;
            // These three clearance boxes take their default from ASLDefaultDatas.Instance.LC,
            // replacing the 200 set in the designer.
            m_dtxtFEClearance.Value = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.LC;
            m_dtxtSSClearance.Value = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.LC;
            m_dtxtSDClearance.Value = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.LC;
            // Each item carries a Tag string ("NONE" to "THREE"), which CLIsValid copies into
            // m_LadderSetting.CLP; the display text is only shown to the user.
            this.m_cmbCLPostType.Items.Add(new ComboBoxItem("无间隔","NONE"));
            this.m_cmbCLPostType.Items.Add(new ComboBoxItem("1个踏板", "ONE"));
            this.m_cmbCLPostType.Items.Add(new ComboBoxItem("2个踏板","TWO"));
            this.m_cmbCLPostType.Items.Add(new ComboBoxItem("3个踏板", "THREE"));
            // Selecting index 0 in both combos ensures CLIsValid always has a SelectedItem to
            // read. Index 0 of the direction combo means clockwise.
            this.m_cmbCLPostType.SelectedIndex = 0;
            this.m_cmbCLDir.SelectedIndex = 0;

            // The first tab is selected at start, so its drawing is loaded here; later previews
            // come only from the tab-change handler.
            string DwgFile = PelretecPath + @"\Config\UI\STEEL\LSTEP.dwg";
            this.StepLad_sellaRaControl.Show(DwgFile);
            this.StepLad_sellaRaControl.SWISO();
            this.StepLad_sellaRaControl.Zoom(0.9);
        }

        /// <summary>
        /// Validation runs first and fills m_LadderSetting; if it fails, the user has already seen
        /// an error box and the form stays open.
        /// </summary>
        private void Lad_button_ok_Click(object sender, EventArgs e)
        {

            try
            {
                if (AllControlDataIsValid == true && m_CreateInvoke != null)
                {
                    // A false result from the callback leaves the dialog open so the user can
                    // correct the input.
                    if (m_CreateInvoke(this.m_LadderSetting) == true)
                        this.Close( );
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp.Message);

                MessageBox.Show("创建爬梯时发生错误！" +
                                "\n" + "错误原因：" + exp.Message,
                                "错误",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);

                // Any exception, whether from validation or from the callback, closes the dialog
                // after the error is shown.
                this.Close( ); 
                                
            }

        }

        /// <summary>
        /// Same flow as OK, except the form stays open whether the callback returns true or false,
        /// so several ladders can be created in one session.
        /// </summary>
        private void Lad_button_apply_Click(object sender, EventArgs e)
        {
            try
            {
                if (AllControlDataIsValid == true && m_CreateInvoke != null)
                {
                    // The return here has the same effect as falling through; both leave the form
                    // open.
                    if (m_CreateInvoke(this.m_LadderSetting) == true)
                        return ;
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp.Message);

                MessageBox.Show("创建爬梯时发生错误！" +
                                "\n" + "错误原因：" + exp.Message,
                                "错误",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);

                // As with OK, an exception still closes the dialog.
                this.Close( ); 
                                
            }
        }

        private void Lad_button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Maps each tab to its preview drawing. If no tab matches, an empty path is passed to
        /// Show.
        /// </summary>
        private void ladderSelect_tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            string DwgFile = "";

            if (ladderSelect_tabControl.SelectedTab == this.tabPage1)
            {
                DwgFile = PelretecPath + @"\Config\UI\STEEL\LSTEP.dwg";
            }

            if (ladderSelect_tabControl.SelectedTab == this.tabPage2)
            {
                DwgFile = PelretecPath + @"\Config\UI\STEEL\LADDERFE.dwg";
            }

            if (ladderSelect_tabControl.SelectedTab == this.tabPage3)
            {
                DwgFile = PelretecPath + @"\Config\UI\STEEL\LADDERSS.dwg";
            }

            if (ladderSelect_tabControl.SelectedTab == this.tabPage4)
            {
                DwgFile = PelretecPath + @"\Config\UI\STEEL\LADDERDS.dwg";
            }

            if (ladderSelect_tabControl.SelectedTab == this.tabPage5)
            {
                DwgFile = PelretecPath + @"\Config\UI\STEEL\LADDERC.dwg";
            }

            // Same show, isometric view and 0.9 zoom sequence as in ladder_Load, so every preview
            // is framed the same way.
            this.StepLad_sellaRaControl.Show(DwgFile);
            this.StepLad_sellaRaControl.SWISO();
            this.StepLad_sellaRaControl.Zoom(0.9);
        }

        /// <summary>
        /// This getter has side effects. It writes the ladder name, and through the check method
        /// for the selected tab it may show error boxes and fill m_LadderSetting. It must therefore
        /// run before m_CreateInvoke is called.
        /// </summary>
        public Boolean AllControlDataIsValid
        {
            get
            {
                // The name is copied before any check, so it is stored even when validation fails.
                m_LadderSetting.Name = this.Ladder_Name.Text;
                if (ladderSelect_tabControl.SelectedTab == this.tabPage1)
                {
                    return STIsValid();
                }

                if (ladderSelect_tabControl.SelectedTab == this.tabPage2)
                {
                    return FEIsValid();
                }

                if (ladderSelect_tabControl.SelectedTab == this.tabPage3)
                {
                    return SSIsValid();
                }

                if (ladderSelect_tabControl.SelectedTab == this.tabPage4)
                {
                    return SDIsValid();
                }

                if (ladderSelect_tabControl.SelectedTab == this.tabPage5)
                {
                    return CLIsValid();
                }

                // Reached only if the selected tab is none of the five pages; no message is shown
                // in that case.
                return false;
            }           
        }

        /// <summary>
        /// 验证斜爬梯的控件属性
        /// </summary>
        private Boolean STIsValid()
        {
            // Each control's own IsValid is checked first. If any fails, the generic invalid-input
            // message below is shown instead of a specific one.
            if (m_slpBasePos.IsValid && m_sldDirection.IsValid && m_dtxtStepHeight.IsValid && m_itxtStepAngle.IsValid)
            {
                // The direction must have zero Z, meaning it lies in the horizontal plane; focus
                // moves to the direction control so it can be corrected.
                if (m_sldDirection.Value.Z != 0)
                {
                    MessageBox.Show("方向必须与Z轴垂直！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                    m_sldDirection.Focus();

                    return false;
                }

                if (m_dtxtStepHeight.Value <= 0)
                {
                    MessageBox.Show("斜爬梯到平台的高度必须大于0！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);

                    return false;
                }

                // The bounds are inclusive: 65 and 75 pass, while 64 and 76 are rejected.
                if (m_itxtStepAngle.Value < 65 || m_itxtStepAngle.Value >75)
                {
                    MessageBox.Show("斜爬梯的坡度必须在65度与75度之间！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);

                    return false;

                }
                // Values are copied only after every check passes, so a rejected input leaves the
                // previous ladder-type fields untouched.
                m_LadderSetting.POS = this.m_slpBasePos.Point;
                m_LadderSetting.DIR = this.m_sldDirection.Value;
                m_LadderSetting.HEI = this.m_dtxtStepHeight.Value;
                m_LadderSetting.ANG = this.m_itxtStepAngle.Value;
                m_LadderSetting.LadderType = LADDERTYPE.eSTEP;
           
                return true;
            }

            MessageBox.Show("输入数据中存在不合法的值！",
                            "错误",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Error);

            return false;
            
        }

        /// <summary>
        /// 验证直爬梯的控件属性
        /// </summary>
        private Boolean FEIsValid()
        {
            if (m_slpBasePos.IsValid && m_sldDirection.IsValid && m_dtxtFEHeight.IsValid && m_dtxtFEClearance.IsValid)
            {
                if (m_sldDirection.Value.Z != 0)
                {
                    MessageBox.Show("方向必须与Z轴垂直！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                    m_sldDirection.Focus();

                    return false;
                }

                // Zero counts as invalid for both height and clearance.
                if (m_dtxtFEHeight.Value <= 0 || m_dtxtFEClearance.Value <=0)
                {
                    MessageBox.Show("直爬梯的各个参数都必须大于0！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);

                    return false;
                }

                m_LadderSetting.POS = this.m_slpBasePos.Point;
                m_LadderSetting.DIR = this.m_sldDirection.Value;
                m_LadderSetting.HEI = this.m_dtxtFEHeight.Value;
                m_LadderSetting.CLE = this.m_dtxtFEClearance.Value;
                m_LadderSetting.LadderType = LADDERTYPE.eFRONTEXIT;
            
                return true;
            }

            MessageBox.Show("输入数据中存在不合法的值！",
                            "错误",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Error);

            return false;

        }

        /// <summary>
        /// 验证单护笼直爬梯的控件属性
        /// </summary>
        private Boolean SSIsValid()
        {
            // Same checks and field mapping as FEIsValid, using the single-cage tab's own boxes
            // and the eSINGLESIDE kind.
            if (m_slpBasePos.IsValid && m_sldDirection.IsValid && m_dtxtSSHeight.IsValid && m_dtxtSSClearance.IsValid)
            {
                if (m_sldDirection.Value.Z != 0)
                {
                    MessageBox.Show("方向必须与Z轴垂直！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                    m_sldDirection.Focus();

                    return false;
                }

                if (m_dtxtSSHeight.Value <= 0 || m_dtxtSSClearance.Value <= 0)
                {
                    MessageBox.Show("单护笼直钢梯的各个参数都必须大于0！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);

                    return false;
                }

                m_LadderSetting.POS = this.m_slpBasePos.Point;
                m_LadderSetting.DIR = this.m_sldDirection.Value;
                m_LadderSetting.HEI = this.m_dtxtSSHeight.Value;
                m_LadderSetting.CLE = this.m_dtxtSSClearance.Value;
                m_LadderSetting.LadderType = LADDERTYPE.eSINGLESIDE;
            
                return true;
            }

            MessageBox.Show("输入数据中存在不合法的值！",
                            "错误",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Error);

            return false;
            
        }

        /// <summary>
        /// 验证双护笼爬梯"
        /// </summary>
        private Boolean SDIsValid()
        {
            // Both heights and the clearance must pass their own IsValid before the range checks
            // below run.
            if (m_slpBasePos.IsValid && m_sldDirection.IsValid && m_dtxtSDHeightTT.IsValid && m_dtxtSDHeightTF.IsValid && m_dtxtSDClearance.IsValid)
            {
                if (m_sldDirection.Value.Z != 0)
                {
                    MessageBox.Show("方向必须与Z轴垂直！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                    m_sldDirection.Focus();

                    return false;
                }

                if (m_dtxtSDHeightTF.Value <= 0 || m_dtxtSDHeightTT.Value <= 0 || m_dtxtSDClearance.Value <= 0)
                {
                    MessageBox.Show("双护笼直钢梯的各个参数都必须大于0！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);

                    return false;
                }

                m_LadderSetting.POS = this.m_slpBasePos.Point;
                m_LadderSetting.DIR = this.m_sldDirection.Value;
                // HEI receives the height to the top platform (TT box) and HEF the height to the
                // first platform (TF box).
                m_LadderSetting.HEI = this.m_dtxtSDHeightTT.Value;
                m_LadderSetting.HEF = this.m_dtxtSDHeightTF.Value;
                m_LadderSetting.CLE = this.m_dtxtSDClearance.Value;
                m_LadderSetting.LadderType = LADDERTYPE.eDOUBLESIDE;
            
                return true;
            }

            MessageBox.Show("输入数据中存在不合法的值！",
                            "错误",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Error);

            return false;
      
        }

        /// <summary>
        /// 验证螺旋梯的控件属性
        /// </summary>
        private Boolean CLIsValid()
        {
            // The direction control is not checked here, because the spiral ladder takes its
            // direction from the start angle instead.
            if (m_slpBasePos.IsValid && m_dtxtCLHeight.IsValid  && m_dtxtCLRadius.IsValid && m_dtxtCLStartAngle.IsValid && m_dtxtCLTreadDepth.IsValid)
            {
                if (m_dtxtCLHeight.Value <= 0)
                {
                    MessageBox.Show("螺旋梯的高度必须大于0！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                    // Selecting the text of the rejected box lets the user type over it directly.
                    m_dtxtCLHeight.SelectAll();

                    return false;
                }

                if (m_dtxtCLRadius.Value <= 0)
                {
                    MessageBox.Show("螺旋半径必须大于0！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                    m_dtxtCLRadius.SelectAll();

                    return false;
                }

                if (m_dtxtCLTreadDepth.Value <= 0)
                {
                    MessageBox.Show("踏板深度必须大于0！",
                                    "错误",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                    m_dtxtCLTreadDepth.SelectAll();

                    return false;
                }
                //读入数据
                m_LadderSetting.POS = this.m_slpBasePos.Point;
                // The direction is built from the start angle; for example, an angle of 30 gives
                // the string "Y30-X", which DirectionParse turns into a vector.
                m_LadderSetting.DIR = DirectionParse.ParseStringToVector("Y" + this.m_dtxtCLStartAngle.Value.ToString() + "-X");
                m_LadderSetting.HEI = this.m_dtxtCLHeight.Value;
                m_LadderSetting.IR = this.m_dtxtCLRadius.Value;
                m_LadderSetting.TD = this.m_dtxtCLTreadDepth.Value;
                // Index 0 of the direction combo means clockwise; any other index gives
                // counter-clockwise.
                m_LadderSetting.IsClockwise = (this.m_cmbCLDir.SelectedIndex == 0 ? true : false);
                // The post spacing comes from the Tag of the selected item added in ladder_Load,
                // not from its displayed text.
                m_LadderSetting.CLP = (this.m_cmbCLPostType.SelectedItem as ComboBoxItem).Tag as string;
                m_LadderSetting.LadderType = LADDERTYPE.eCOCKLELADDER;
            }
            else
            {
                MessageBox.Show("输入数据中存在不合法的值！",
                                "错误",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);

                return false;
            }

            // Unlike the other check methods, the success path returns here, after the if/else.
            return true;
        }

    
    }
}
