/*
 * Adds a fitting node under the active wall section or floor panel and builds it from the form's
 * inputs. On load, Init sets the control defaults and CheckCurNode tests the active node. A
 * matching fitting object goes into m_struFitting, and a node that is neither a wall nor a floor
 * closes the dialog. The profile picker stores its setting in m_defaultSettings, whose
 * WallProfileRef later supplies Spref. The parameter editor leaves its list in m_DesiParams. Apply
 * works out the fitting's position, angle and parameters, creates it under m_CurNode, and then
 * checks the node again, which builds the next fitting object.
 */
namespace Pelretec.StructureTransaction.WallsFloors
{
    using Pelretec.CommandUI;
    using Pelretec.CommonTransaction;
    using Pelretec.Design;
    using Pelretec.Design.DesignTransaction;
    using Pelretec.Design.DesignTransaction.ModifyDesParam;
    using Pelretec.Design.StructDomain;
    using Pelretec.Design.StructureTransaction.BeamsColumns;
    using Pelretec.FrameWork;
    using Pelretec.FrameWork.BaseType;
    using Pelretec.Graphics.GeometricProcessor;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Adds a fitting under the active wall section or floor panel. The node type decides which
    /// fitting class is built and which controls are enabled.
    /// </summary>
    public class WallFittingForm : PelretecBaseForm
    {
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox_Fit;
        /// <summary>
        /// Parent for created fittings. It is read from the application's active object only on
        /// Load and Refresh, so selecting another object in the model has no effect until Refresh
        /// is pressed.
        /// </summary>
        private NodeObject m_CurNode;
        /// <summary>
        /// Parameters edited for the chosen type. An empty list means CreatFitting keeps the
        /// defaults from InitDesparam. Refresh and a new profile selection reset it to empty.
        /// </summary>
        private StdArrayList m_DesiParams = new StdArrayList();
        /// <summary>
        /// Holds the profile chosen in the picker. Its WallProfileRef gives the Spref used by both
        /// the parameter button and CreatFitting.
        /// </summary>
        private BeamColumnSetting m_defaultSettings = new BeamColumnSetting();
        /// <summary>
        /// Either a Fitting or a PanelFitting, depending on which node check passed. It stays null
        /// until a check succeeds.
        /// </summary>
        private StructFitting m_struFitting;

        public WallFittingForm()
        {
            this.InitializeComponent();
        }

        private bool CheckIsFloor(NodeObject curNode)
        {
            if (!(curNode is Pane))
            {
                return false;
            }
            // Each check builds a fresh fitting bound to the node's accessor, which drops any
            // earlier instance.
            this.m_struFitting = NodeObject.CreateInstance(PdmsTypeManager.PFIT) as PanelFitting;
            this.m_struFitting.Accessor = curNode.Accessor;
            this.Text = "板配件";
            // Floors get an alignment choice instead of a wall offset and facing. The point
            // control's Z lock and point are left as they were.
            this.doubleTextBox_FitRotate.Enabled = true;
            this.selectDistanceControl_WallOffset.Enabled = false;
            this.comboBox_WallDir.Enabled = false;
            this.comboBox_FloorAlign.Enabled = true;
            return true;
        }

        private bool CheckIsWall(NodeObject curNode)
        {
            if (!(curNode is StructSection))
            {
                return false;
            }
            this.m_struFitting = NodeObject.CreateInstance(PdmsTypeManager.FITT) as Fitting;
            this.m_struFitting.Accessor = curNode.Accessor;
            this.Text = "墙配件";
            this.doubleTextBox_FitRotate.Enabled = true;
            this.selectDistanceControl_WallOffset.Enabled = true;
            this.comboBox_FloorAlign.Enabled = false;
            this.selectPointControl_Fit.ZIsLock = false;
            // The point starts at the section start in world coordinates, and Z is unlocked only
            // for walls.
            this.selectPointControl_Fit.Point = (curNode as StructSection).StartPositionWCS();
            return true;
        }

        private void button_FitRefresh_Click(object sender, EventArgs e)
        {
            this.m_CurNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
            // The old parameter list belonged to the previous fitting instance, so it is dropped
            // before the node check builds a new one.
            this.m_DesiParams = new StdArrayList();
            this.CheckCurNode();
        }

        private void button_Wfit_apply_Click(object sender, EventArgs e)
        {
            try
            {
                this.CreatFitting();
            }
            catch (Exception exception)
            {
                // Errors are reported through ErrorManager and not rethrown, so the dialog stays
                // open after a failed apply.
                ErrorManager.Error(exception);
            }
        }

        private void button_Wfit_Cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void button_Wfit_ok_Click(object sender, EventArgs e)
        {
            // Apply traps its own exceptions, so OK closes the dialog even when creation failed.
            this.button_Wfit_apply_Click(sender, e);
            base.Close();
        }

        private void button_WFITParm_Click(object sender, EventArgs e)
        {
            try
            {
                // Spref must be set before InitDesparam so that the parameters belong to the
                // chosen type.
                this.m_struFitting.Spref = this.m_defaultSettings.WallProfileRef.Id;
                this.m_struFitting.InitDesparam();
                if (this.m_struFitting.Spref == null)
                {
                    MessageBox.Show("请选择配件类型再设置其参数！");
                }
                else if (this.m_struFitting.Desparam != null)
                {
                    // A null Desparam shows no message at all. Only an empty list gets the "no
                    // parameters" notice.
                    if (this.m_struFitting.Desparam.Count > 0)
                    {
                        // The editor is shown modelessly. m_DesiParams keeps the same list the
                        // editor works on, and CreatFitting reads it later.
                        new EditorDesParamForm(this.m_struFitting.DesiParamEditor).Show();
                        this.m_DesiParams = this.m_struFitting.Desparam;
                    }
                    else
                    {
                        MessageBox.Show("此类型配件无参数！");
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        private void button_WFITProfile_Click(object sender, EventArgs e)
        {
            try
            {
                Form wnd = null;
                CreateWindow(typeof(selectSctnProfileForm), out wnd);
                if (wnd != null)
                {
                    selectSctnProfileForm form = wnd as selectSctnProfileForm;
                    // SpecType follows the current node, so walls and floors get separate profile
                    // catalogues. Any other node type leaves the form's own SpecType.
                    if (this.m_CurNode is StructSection)
                    {
                        form.SpecType = PelretecEnum.DWallFittingSteel;
                    }
                    else if (this.m_CurNode is Pane)
                    {
                        form.SpecType = PelretecEnum.DFloorFittingSteel;
                    }
                    // The picker reports its choice through selecedWallFitProfile, which stores it
                    // in m_defaultSettings.
                    form.Profileselected = new profileSelectEventHandler(this.selecedWallFitProfile);
                    form.Visible = false;
                    form.Show(this.m_defaultSettings.GetWallSetting(), this);
                }
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        private void CheckCurNode()
        {
            // The wall test runs before the floor test. A node that is neither ends the dialog.
            if (!this.CheckIsWall(this.m_CurNode) && !this.CheckIsFloor(this.m_CurNode))
            {
                MessageBox.Show("请选择板/墙类型节点！");
                base.Close();
            }
        }

        private void CreatFitting()
        {
            // Spref is read again here rather than kept from the parameter button, so the most
            // recent profile choice is the one used.
            this.m_struFitting.Spref = this.m_defaultSettings.WallProfileRef == null ? null : this.m_defaultSettings.WallProfileRef.Id;
            if (this.m_struFitting.Spref == null)
            {
                MessageBox.Show("请先选择类型！");
            }
            else
            {
                if (this.m_CurNode is StructSection)
                {
                    Fitting other = this.m_struFitting as Fitting;
                    StructSection section = this.m_CurNode as StructSection;
                    GePoint3d point = section.StartPositionWCS();
                    GePoint3d point2 = section.EndPositionWCS();
                    // The section axis runs from the start point toward the end point. ZDistance
                    // and the rotated axis are both measured from that start.
                    GeDirection3d vector = new GeDirection3d(point2 - point);
                    GeAxis3d orgAxis = new GeAxis3d(point, vector);
                    GeGeneralCoordinateSystem3d system = new GeGeneralCoordinateSystem3d(point, vector);
                    // Bangle is in degrees and is turned into radians here; 90 gives about 1.5708.
                    // The section's Y direction is rotated about the section axis by that angle,
                    // so the offset below is measured across the rotated section.
                    GeAxis3d the_axis = new GeAxis3d(point, system.YDirection.Rotated(orgAxis, (section.Bangle / 180.0) * Math.PI));
                    GeLine3d line = new GeLine3d(orgAxis);
                    // This is the distance from the section start to the picked point's projection
                    // on the section axis. It is unsigned, so a point projecting before the start
                    // gives the same value as one the same distance past it.
                    other.ZDistance = point.DistanceTo(line.GetOrthogonalProjection(this.selectPointControl_Fit.Point));
                    line.Set(the_axis);
                    // The line now lies on the rotated Y axis through the start, so num is the
                    // distance from the start to the point's projection across the section. Like
                    // ZDistance, it is unsigned.
                    double num = point.DistanceTo(line.GetOrthogonalProjection(this.selectPointControl_Fit.Point));
                    // The across-section distance goes in as negative X, and the wall offset
                    // control supplies Z.
                    other.DelPosition = new GePoint3d(-num, 0.0, this.selectDistanceControl_WallOffset.Value);
                    other.PosLine = "OBOW";
                    other.Bangle = this.doubleTextBox_FitRotate.Value;
                    // Index 0 is the first entry of comboBox_WallDir. It turns the fitting a
                    // further 180 degrees and switches PosLine to IBOW. Index 1, the default set
                    // in Init, keeps OBOW and the typed rotation.
                    if (this.comboBox_WallDir.SelectedIndex == 0)
                    {
                        other.Bangle += 180.0;
                        other.PosLine = "IBOW";
                    }
                    else
                    {
                        other.Bangle += 0.0;
                    }
                    other.InitDesparam();
                    // The edited parameters replace the defaults from InitDesparam only if the
                    // editor was used. Otherwise the type's own defaults stay.
                    if ((other.Desparam != null) && (this.m_DesiParams.Count > 0))
                    {
                        other.Desparam.Clear();
                        other.Desparam = this.m_DesiParams.Clone() as StdArrayList;
                    }
                    CommonTransInterface.CreateNodeToParent(other, this.m_CurNode, true);
                }
                else if (this.m_CurNode is Pane)
                {
                    PanelFitting fitting2 = this.m_struFitting as PanelFitting;
                    // The panel fitting takes the picked point as its position directly, with no
                    // projection onto the panel.
                    fitting2.Pos = this.selectPointControl_Fit.Point;
                    fitting2.Bangle = this.doubleTextBox_FitRotate.Value;
                    // The combo order does not follow the enum order, so the item list and these
                    // cases must change together. An index outside 0 to 8, such as -1 with nothing
                    // selected, leaves PaneAlignment unchanged.
                    switch (this.comboBox_FloorAlign.SelectedIndex)
                    {
                        case 0:
                            fitting2.PaneAlignment = PaneAlignment.Top;
                            break;

                        case 1:
                            fitting2.PaneAlignment = PaneAlignment.UTop;
                            break;

                        case 2:
                            fitting2.PaneAlignment = PaneAlignment.DTop;
                            break;

                        case 3:
                            fitting2.PaneAlignment = PaneAlignment.Center;
                            break;

                        case 4:
                            fitting2.PaneAlignment = PaneAlignment.UCenter;
                            break;

                        case 5:
                            fitting2.PaneAlignment = PaneAlignment.DCenter;
                            break;

                        case 6:
                            fitting2.PaneAlignment = PaneAlignment.Bottom;
                            break;

                        case 7:
                            fitting2.PaneAlignment = PaneAlignment.UBottom;
                            break;

                        case 8:
                            fitting2.PaneAlignment = PaneAlignment.DBottom;
                            break;
                    }
                    fitting2.InitDesparam();
                    // This path also needs the type to have its own parameters. Unlike the wall
                    // path, it assigns the m_DesiParams list itself rather than its Clone().
                    if ((fitting2.Desparam != null) && (fitting2.Desparam.Count > 0))
                    {
                        if (this.m_DesiParams.Count > 0)
                        {
                            fitting2.Desparam = this.m_DesiParams;
                        }
                    }
                    CommonTransInterface.CreateNodeToParent(fitting2, this.m_CurNode, true);
                }
                // Re-running the node check makes a new fitting instance. Each Apply therefore
                // creates a separate node instead of touching the one just added. On a wall it
                // also moves the picked point back to the section start.
                this.CheckCurNode();
            }
        }

        /// <summary>
        /// The designer container is released only on an explicit dispose, not from the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every button and the Load handler. The item order of
        /// comboBox_FloorAlign and comboBox_WallDir is what CreatFitting's index checks depend on.
        /// ZIsLock starts true, so only the wall check unlocks Z.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(WallFittingForm));
            this.button_FITParm = new Button();
            this.comboBox_FloorAlign = new ComboBox();
            this.doubleTextBox_FitRotate = new DoubleTextBox();
            this.button_Fit_ok = new Button();
            this.button_Fit_apply = new Button();
            this.button_Fit_Cancel = new Button();
            this.groupBox2 = new GroupBox();
            this.groupBox_Fit = new GroupBox();
            this.comboBox_WallDir = new ComboBox();
            this.groupBox4 = new GroupBox();
            this.button_FitRefresh = new Button();
            this.selectPointControl_Fit = new SelectPointControl();
            this.groupBox5 = new GroupBox();
            this.button_FITProfile = new Button();
            this.textBox_FitType = new TextBox();
            this.selectDistanceControl_WallOffset = new SelectDistanceControl();
            this.groupBox1 = new GroupBox();
            this.groupBox2.SuspendLayout();
            this.groupBox_Fit.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.button_FITParm.Location = new Point(0xcc, 30);
            this.button_FITParm.Name = "button_FITParm";
            this.button_FITParm.Size = new Size(0x42, 0x17);
            this.button_FITParm.TabIndex = 0x10;
            this.button_FITParm.Text = "修改参数";
            this.button_FITParm.UseVisualStyleBackColor = true;
            this.button_FITParm.Click += new EventHandler(this.button_WFITParm_Click);
            this.comboBox_FloorAlign.FormattingEnabled = true;
            this.comboBox_FloorAlign.Items.AddRange(new object[] { "顶部", "顶部向上", "顶部向下", "中间", "中间向上", "中间向下", "底部", "底部向上", "底部向下" });
            this.comboBox_FloorAlign.Location = new Point(6, 0x12);
            this.comboBox_FloorAlign.Name = "comboBox_FloorAlign";
            this.comboBox_FloorAlign.Size = new Size(0xc0, 20);
            this.comboBox_FloorAlign.TabIndex = 0x11;
            this.doubleTextBox_FitRotate.Location = new Point(6, 20);
            this.doubleTextBox_FitRotate.MaxValue = 1.7976931348623157E+308;
            this.doubleTextBox_FitRotate.MinValue = -1.7976931348623157E+308;
            this.doubleTextBox_FitRotate.Name = "doubleTextBox_FitRotate";
            this.doubleTextBox_FitRotate.ShowError = false;
            this.doubleTextBox_FitRotate.Size = new Size(0xc0, 0x15);
            this.doubleTextBox_FitRotate.TabIndex = 0x16;
            this.doubleTextBox_FitRotate.Text = "0";
            this.doubleTextBox_FitRotate.Value = 0.0;
            this.button_Fit_ok.Location = new Point(0x30, 350);
            this.button_Fit_ok.Name = "button_Fit_ok";
            this.button_Fit_ok.Size = new Size(0x4b, 0x17);
            this.button_Fit_ok.TabIndex = 0x17;
            this.button_Fit_ok.Text = "确 定";
            this.button_Fit_ok.UseVisualStyleBackColor = true;
            this.button_Fit_ok.Click += new EventHandler(this.button_Wfit_ok_Click);
            this.button_Fit_apply.Location = new Point(0x81, 350);
            this.button_Fit_apply.Name = "button_Fit_apply";
            this.button_Fit_apply.Size = new Size(0x4b, 0x17);
            this.button_Fit_apply.TabIndex = 0x18;
            this.button_Fit_apply.Text = "应 用";
            this.button_Fit_apply.UseVisualStyleBackColor = true;
            this.button_Fit_apply.Click += new EventHandler(this.button_Wfit_apply_Click);
            this.button_Fit_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Fit_Cancel.Location = new Point(210, 350);
            this.button_Fit_Cancel.Name = "button_Fit_Cancel";
            this.button_Fit_Cancel.Size = new Size(0x4b, 0x17);
            this.button_Fit_Cancel.TabIndex = 0x19;
            this.button_Fit_Cancel.Text = "取 消";
            this.button_Fit_Cancel.UseVisualStyleBackColor = true;
            this.button_Fit_Cancel.Click += new EventHandler(this.button_Wfit_Cancel_Click);
            this.groupBox2.Controls.Add(this.doubleTextBox_FitRotate);
            this.groupBox2.Location = new Point(10, 69);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x115, 0x2f);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "旋转角度(Z轴):";
            this.groupBox_Fit.Controls.Add(this.comboBox_FloorAlign);
            this.groupBox_Fit.Location = new Point(10, 0xb3);
            this.groupBox_Fit.Name = "groupBox_Fit";
            this.groupBox_Fit.Size = new Size(0x114, 0x2e);
            this.groupBox_Fit.TabIndex = 29;
            this.groupBox_Fit.TabStop = false;
            this.groupBox_Fit.Text = "对齐方式:";
            this.comboBox_WallDir.FormattingEnabled = true;
            this.comboBox_WallDir.Items.AddRange(new object[] { "朝向墙里", "朝向墙外" });
            this.comboBox_WallDir.Location = new Point(6, 20);
            this.comboBox_WallDir.Name = "comboBox_WallDir";
            this.comboBox_WallDir.Size = new Size(0x57, 20);
            this.comboBox_WallDir.TabIndex = 0x17;
            this.groupBox4.Controls.Add(this.button_FitRefresh);
            this.groupBox4.Controls.Add(this.selectPointControl_Fit);
            this.groupBox4.Controls.Add(this.button_FITParm);
            this.groupBox4.Location = new Point(11, 0xe7);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(0x114, 0x71);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "坐标:";
            this.button_FitRefresh.Location = new Point(0xcc, 0x3b);
            this.button_FitRefresh.Name = "button_FitRefresh";
            this.button_FitRefresh.Size = new Size(0x42, 0x17);
            this.button_FitRefresh.TabIndex = 0x11;
            this.button_FitRefresh.Text = "刷新节点";
            this.button_FitRefresh.UseVisualStyleBackColor = true;
            this.button_FitRefresh.Click += new EventHandler(this.button_FitRefresh_Click);
            this.selectPointControl_Fit.Location = new Point(5, 20);
            this.selectPointControl_Fit.Name = "selectPointControl_Fit";
            this.selectPointControl_Fit.Size = new Size(190, 92);
            this.selectPointControl_Fit.TabIndex = 15;
            this.selectPointControl_Fit.XIsLock = false;
            this.selectPointControl_Fit.YIsLock = false;
            this.selectPointControl_Fit.ZIsLock = true;
            this.groupBox5.Controls.Add(this.button_FITProfile);
            this.groupBox5.Controls.Add(this.textBox_FitType);
            this.groupBox5.Location = new Point(10, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(0x115, 0x33);
            this.groupBox5.TabIndex = 30;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "标准类型";
            this.button_FITProfile.Image = (Image) manager.GetObject("button_FITProfile.Image");
            this.button_FITProfile.ImageAlign = ContentAlignment.TopLeft;
            this.button_FITProfile.Location = new Point(0xcd, 0x12);
            this.button_FITProfile.Name = "button_FITProfile";
            this.button_FITProfile.Size = new Size(0x42, 0x17);
            this.button_FITProfile.TabIndex = 14;
            this.button_FITProfile.Text = "   选择..";
            this.button_FITProfile.UseVisualStyleBackColor = true;
            this.button_FITProfile.Click += new EventHandler(this.button_WFITProfile_Click);
            this.textBox_FitType.Location = new Point(6, 20);
            this.textBox_FitType.Name = "textBox_FitType";
            this.textBox_FitType.Size = new Size(0xc0, 0x15);
            this.textBox_FitType.TabIndex = 0;
            this.selectDistanceControl_WallOffset.Location = new Point(0x5e, 0x10);
            this.selectDistanceControl_WallOffset.Name = "selectDistanceControl_WallOffset";
            this.selectDistanceControl_WallOffset.Size = new Size(0xac, 0x20);
            this.selectDistanceControl_WallOffset.TabIndex = 0x12;
            this.selectDistanceControl_WallOffset.Value = 0.0;
            this.groupBox1.Controls.Add(this.selectDistanceControl_WallOffset);
            this.groupBox1.Controls.Add(this.comboBox_WallDir);
            this.groupBox1.Location = new Point(10, 0x7a);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x113, 0x33);
            this.groupBox1.TabIndex = 0x1f;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "相对墙的朝向及距离";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x125, 0x17e);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.groupBox5);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.groupBox_Fit);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.button_Fit_Cancel);
            base.Controls.Add(this.button_Fit_apply);
            base.Controls.Add(this.button_Fit_ok);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.Name = "WallFittingForm";
            this.Text = "墙配件";
            base.Load += new EventHandler(this.WallFittingForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox_Fit.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Callback from the profile picker. A new type makes earlier edited parameters
        /// meaningless, so they are cleared.
        /// </summary>
        private void selecedWallFitProfile(sctnProfileSetting setting)
        {
            this.m_defaultSettings.SetWallSetting(setting);
            this.m_DesiParams = new StdArrayList();
            // The setting is stored even when it has no profile reference. The type box only shows
            // names that have one.
            string str = string.Format("{0}", setting.ProfileName);
            if (setting.ProfileRef != null)
            {
                this.textBox_FitType.Text = str;
            }
        }

        private void WallFittingForm_Load(object sender, EventArgs e)
        {
            // Init runs first so that the wall check can then replace the default point with the
            // section start.
            this.m_CurNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
            this.Init();
            this.CheckCurNode();
        }

        /// <summary>
        /// These defaults feed CreatFitting directly: alignment index 0 becomes PaneAlignment.Top,
        /// and the rotation starts at 0 degrees.
        /// </summary>
        private void Init()
        {
            this.comboBox_FloorAlign.SelectedIndex = 0;
            this.doubleTextBox_FitRotate.Value = 0.0;
            this.comboBox_WallDir.SelectedIndex = 1;
        }

        private Button button_FITParm;
        private Button button_FITProfile;
        private Button button_Fit_apply;
        private Button button_Fit_Cancel;
        private Button button_Fit_ok;
        private Button button_FitRefresh;
        private ComboBox comboBox_FloorAlign;
        private ComboBox comboBox_WallDir;
        private IContainer components;
        /// <summary>
        /// The value is in degrees and becomes the fitting's Bangle. For walls, the facing choice
        /// may add 180 to it.
        /// </summary>
        private DoubleTextBox doubleTextBox_FitRotate;
        private SelectDistanceControl selectDistanceControl_WallOffset;
        /// <summary>
        /// Holds the fitting position in world coordinates. Walls project it onto the section axes,
        /// and panels use it as given.
        /// </summary>
        private SelectPointControl selectPointControl_Fit;
        private TextBox textBox_FitType;
    }
}
