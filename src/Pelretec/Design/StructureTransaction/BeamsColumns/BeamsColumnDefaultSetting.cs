/*
 * Edits the default column, beam and wall placement settings in a modal-style dialog. The
 * constructor builds the controls and subscribes to model changes, and Load runs Init, which loads
 * the shared BeamColumnSetting.Instance into the working copy and fills the controls. The three
 * profile buttons each open a selectSctnProfileForm whose callback stores the picked section into
 * the working copy and shows it as text. OnPropertyChanged drops storage areas whose node has
 * disappeared and runs Init again. Apply merges the working copy and the control values into the
 * shared instance and persists it, while Quit closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;
using NodeChangeEvent = Pelretec.FrameWork.NodeChangeEvent;
using Pelretec.CommandUI;
using Pelretec.Forms;

namespace Pelretec.Design.StructureTransaction.BeamsColumns
{
    /// <summary>
    /// Dialog for the default column, beam and wall placement settings. It edits the working copy
    /// m_defaultSettings, and only the Apply button writes the values back to
    /// BeamColumnSetting.Instance.
    /// </summary>
    public class BeamsColumnDefaultSetting:PelretecBaseForm
    {
        /// <summary>
        /// Container for designer components, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label label3;
        private TextBox ProfileSpcotextBox;
        private GroupBox groupBox1;
        private Button Applybutton;
        private Button Quitbutton;
        private Button Profilebutton;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox groupBox2;
        private TabPage tabPage2;
        private CheckBox allowoffcheckBox;
        private Label label4;
        private GroupBox groupBox3;
        private Label label7;
        private Label label6;
        private Label label5;
        private GroupBox groupBox4;
        private CheckBox MinlengthcheckBox;
        /// <summary>
        /// Both radio buttons sit in groupBox4, which InitializeComponent hides, so users cannot
        /// change them, but Init and Apply still read and write them.
        /// </summary>
        private RadioButton dominantradioButton;
        private RadioButton subordinateradioButton;
        private GroupBox groupBox5;
        private CheckBox overhangcheckBox;
        private CheckBox offsetcheckBox;
        private Label label10;
        private Label label9;
        private Label label8;
        private GroupBox groupBox6;
        private CheckBox anglarcheckBox;
        private CheckBox trimbestcheckBox;
        /// <summary>
        /// Hidden in InitializeComponent, so Reposition round-trips through Init and Apply
        /// unchanged. For example, a loaded true stays true after Apply.
        /// </summary>
        private CheckBox repositioncheckBox;
        /// <summary>
        /// These boxes take float input and are read back with GetPelretecText, cast to double in
        /// Applybutton_Click.
        /// </summary>
        private PelretecTextBox anglarpdmaxTextBox;
        private PelretecTextBox overhangpdmaxTextBox;
        private PelretecTextBox offsetpdmaxTextBox;
        private PelretecTextBox defaultlengthpdmaxTextBox;
        private PelretecTextBox minlengthpdmaxTextBox;
        private PelretecTextBox maxlengthpdmaxTextBox;
        private PelretecTextBox jointRadiuspdmaxTextBox;
        private Label label11;

        /// <summary>
        /// Working copy that profile picks and model-change cleanup write into. Quitting leaves
        /// BeamColumnSetting.Instance untouched.
        /// </summary>
        private BeamColumnSetting m_defaultSettings = new BeamColumnSetting();
        /// <summary>
        /// InitializeComponent must run before the subscription, because a node change calls
        /// OnPropertyChanged, which calls Init and touches every control.
        /// </summary>
        public BeamsColumnDefaultSetting()
        {
            InitializeComponent();

            // Subscribes to node change events so that OnPropertyChanged runs when the model
            // changes.
            base.AttachNodeChangedEvent();
        }

        /// <summary>
        /// Runs from Load and again from OnPropertyChanged, so it must stay safe to call repeatedly
        /// on an open form.
        /// </summary>
        private void Init()
        {
            // Reloads the working copy from the shared instance each time this runs, including
            // after every model change, so any edit that has not been applied is replaced.
            m_defaultSettings.CopyData(BeamColumnSetting.Instance, true);

            // Values are shown with two decimals, so 12.345 displays as "12.35". Apply reads the
            // box back, so that rounded value is what gets stored even if the field is never
            // touched.
            jointRadiuspdmaxTextBox.SetPelretecText(m_defaultSettings.JointRadius.ToString("f2"));
            // Every control set here has a matching read in Applybutton_Click. Adding a field
            // means adding both lines, or the value will not round-trip.
            allowoffcheckBox.Checked = m_defaultSettings.AllowOffEnds;
            maxlengthpdmaxTextBox.SetPelretecText(m_defaultSettings.MaxLength.ToString("f2"));
            minlengthpdmaxTextBox.SetPelretecText(m_defaultSettings.MinLength.ToString("f2"));
            defaultlengthpdmaxTextBox.SetPelretecText(m_defaultSettings.DefaultLength.ToString("f2"));
            // Only the flag is stored. Nothing in this class enables or disables the length boxes
            // when this box changes, so the length and its flag are kept independently.
            MinlengthcheckBox.Checked = m_defaultSettings.ActiveMinLength;
            subordinateradioButton.Checked = m_defaultSettings.SubOrdinate;
            // Both buttons are set explicitly so that exactly one is checked. Their group box is
            // hidden, yet Apply still reads SubOrdinate from subordinateradioButton.
            dominantradioButton.Checked = !m_defaultSettings.SubOrdinate;
            overhangpdmaxTextBox.SetPelretecText(m_defaultSettings.OverHangDist.ToString("f2"));
            overhangcheckBox.Checked = m_defaultSettings.ActiveOverHang;
            offsetpdmaxTextBox.SetPelretecText(m_defaultSettings.OffsetDist.ToString("f2"));
            offsetcheckBox.Checked = m_defaultSettings.ActiveOffset;
            anglarpdmaxTextBox.SetPelretecText(m_defaultSettings.Angle.ToString("f2"));
            anglarcheckBox.Checked = m_defaultSettings.ActiveAngle;
            repositioncheckBox.Checked = m_defaultSettings.Reposition;
            trimbestcheckBox.Checked = m_defaultSettings.TrimToBest;
            // Shows the profile as Name(justification/member/joint). For example, profile "P" with
            // lines "a", "b" and "c" displays "P(a/b/c)".
            string propertyString = "{0}({1}/{2}/{3})";
            string propertyValue;
            propertyValue = string.Format(propertyString, m_defaultSettings.ColumnProfileName, m_defaultSettings.ColumnJustificationLine, m_defaultSettings.ColumnMemberLine, m_defaultSettings.ColumnJointLine);
            // With no profile reference the box keeps whatever text it already had.
            if (m_defaultSettings.ColumnProfileRef != null)
            {
                this.ProfileSpcotextBox.Text = propertyValue;
            }

            // Beam and wall profiles use the same Name(justification/member/joint) text. Unlike
            // ProfileSpcotextBox, textBox_beamRef and textBox_wallRef are not set ReadOnly, but
            // Apply never reads their text, so typing there changes nothing stored.
            propertyString = "{0}({1}/{2}/{3})";
            propertyValue = string.Format(propertyString, m_defaultSettings.BeamProfileName, m_defaultSettings.BeamJustificationLine, m_defaultSettings.BeamMemberLine, m_defaultSettings.BeamJointLine);
            if (m_defaultSettings.BeamProfileRef != null)
            {
                this.textBox_beamRef.Text = propertyValue;
            }

            propertyString = "{0}({1}/{2}/{3})";
            propertyValue = string.Format(propertyString, m_defaultSettings.WallProfileName, m_defaultSettings.WallJustificationLine, m_defaultSettings.WallMemberLine, m_defaultSettings.WallJointLine);
            if (m_defaultSettings.WallProfileRef != null)
            {
                this.textBox_wallRef.Text = propertyValue;
            }
        }

        /// <summary>
        /// Filling the controls on Load rather than in the constructor means they reflect Instance
        /// as it is when the dialog appears.
        /// </summary>
        private void BeamsColumnDefaultSetting_Load(object sender, EventArgs e)
        {
            Init();
        }

        private void Applybutton_Click(object sender, EventArgs e)
        {
            BeamColumnSetting tam = BeamColumnSetting.Instance;
            // Copies the working copy first so that profile selections and values not on the form
            // carry over. The form fields below then override their own values.
            tam.CopyData(m_defaultSettings, true);

            // The form values are assigned after CopyData, so they win over whatever the working
            // copy held for the same properties.
            tam.JointRadius = (double)jointRadiuspdmaxTextBox.GetPelretecText();
            tam.AllowOffEnds = allowoffcheckBox.Checked;
            tam.MaxLength = (double)maxlengthpdmaxTextBox.GetPelretecText();
            tam.MinLength = (double)minlengthpdmaxTextBox.GetPelretecText();
            tam.DefaultLength = (double)defaultlengthpdmaxTextBox.GetPelretecText();
            tam.ActiveMinLength = MinlengthcheckBox.Checked;
            tam.SubOrdinate = subordinateradioButton.Checked;
            tam.OverHangDist = (double)overhangpdmaxTextBox.GetPelretecText();
            tam.ActiveOverHang = overhangcheckBox.Checked;
            tam.OffsetDist = (double)offsetpdmaxTextBox.GetPelretecText();
            tam.ActiveOffset = offsetcheckBox.Checked;
            tam.Angle = (double)anglarpdmaxTextBox.GetPelretecText();
            tam.ActiveAngle = anglarcheckBox.Checked;
            // The box is hidden, so this normally writes back the value Init loaded.
            tam.Reposition = repositioncheckBox.Checked;
            tam.TrimToBest = trimbestcheckBox.Checked;
            // Persists the shared instance before the dialog closes with OK.
            tam.Write();
            // DialogResult is set before Close so a caller waiting on the dialog sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Quitbutton_Click(object sender, EventArgs e)
        {
            // Quitbutton is also the form's CancelButton with DialogResult Cancel in the designer,
            // so Escape ends here with the same result.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Opens the section profile picker with the current column setting. The callback only
        /// changes the working copy.
        /// </summary>
        private void Profilebutton_Click(object sender, EventArgs e)
        {
            // CreateWindow returns the window through the out parameter. If it comes back null,
            // the click does nothing.
            Form profileForm = null;
            PelretecBaseForm.CreateWindow(typeof(selectSctnProfileForm), out profileForm);
            if (profileForm != null)
            {
                selectSctnProfileForm profileSelect = profileForm as selectSctnProfileForm;
                profileSelect.SpecType = PelretecEnum.HE_SPEC_SectionSpec;
                // The callback is wired before Show, so the selection is routed to
                // selecedColumnProfile and lands in the working copy.
                profileSelect.Profileselected = selecedColumnProfile;
                profileSelect.Visible = false;
                // The picker receives the column part of the working copy and this form.
                profileSelect.Show(m_defaultSettings.GetColumnSetting(), this);
            }
        }
        
        /// <summary>
        /// The working copy takes the setting even when ProfileRef is null. Only the displayed text
        /// depends on it.
        /// </summary>
        private void selecedColumnProfile(sctnProfileSetting setting)
        {
            // The setting is stored first. The text update below only follows when ProfileRef is
            // set, so the box can show an older profile than the one stored.
            m_defaultSettings.setColumnSetting(setting);
            string propertyString = "{0}({1}/{2}/{3})";
            string propertyValue;
            propertyValue = string.Format(propertyString, setting.ProfileName, setting.JustificationLine, setting.MemberLine, setting.JointLine);
            if (setting.ProfileRef != null)
            {
                this.ProfileSpcotextBox.Text = propertyValue;
            }
        }

        /// <summary>
        /// Wall counterpart of selecedColumnProfile: it stores through SetWallSetting and shows the
        /// result in textBox_wallRef.
        /// </summary>
        private void selecedWallProfile(sctnProfileSetting setting)
        {
            m_defaultSettings.SetWallSetting(setting);
            string propertyString = "{0}({1}/{2}/{3})";
            string propertyValue;
            propertyValue = string.Format(propertyString, setting.ProfileName, setting.JustificationLine, setting.MemberLine, setting.JointLine);
            if (setting.ProfileRef != null)
            {
                this.textBox_wallRef.Text = propertyValue;
            }
        }

        /// <summary>
        /// Clears beam or column storage areas whose node no longer exists in its module's owner,
        /// then reloads the form.
        /// </summary>
        public override void OnPropertyChanged(NodeChangeEvent.NodeChangedEventType eventType, IList<NodeObject> list)
        {
            // The null test comes first, so GetModule is never called on a missing area. An area
            // whose node the module owner no longer reports as existing is cleared.
            if (m_defaultSettings.BeamStorageArea != null && !m_defaultSettings.BeamStorageArea.GetModule().Owner.IsNodeObjectExist(m_defaultSettings.BeamStorageArea))
            {
                m_defaultSettings.BeamStorageArea = null;
            }
            if (m_defaultSettings.ColumnStorageArea != null && !m_defaultSettings.ColumnStorageArea.GetModule().Owner.IsNodeObjectExist(m_defaultSettings.ColumnStorageArea))
            {
                m_defaultSettings.ColumnStorageArea = null;
            }
            // Init then reloads the working copy and every control from Instance.
            Init();
        }

        /// <summary>
        /// Same flow as Profilebutton_Click, but with the beam setting and selecedBeamProfile.
        /// </summary>
        private void button_beamProfile_Click(object sender, EventArgs e)
        {
            Form profileForm = null;
            PelretecBaseForm.CreateWindow(typeof(selectSctnProfileForm), out profileForm);
            if (profileForm != null)
            {
                selectSctnProfileForm profileSelect = profileForm as selectSctnProfileForm;
                profileSelect.SpecType = PelretecEnum.HE_SPEC_SectionSpec;
                profileSelect.Profileselected = selecedBeamProfile;
                profileSelect.Visible = false;
                profileSelect.Show(m_defaultSettings.GetBeamSetting(), this);
            }
        }

        /// <summary>
        /// Beam counterpart of selecedColumnProfile. The working copy always takes the setting, and
        /// textBox_beamRef updates only when ProfileRef is set.
        /// </summary>
        private void selecedBeamProfile(sctnProfileSetting setting)
        {
            m_defaultSettings.setBeamSetting(setting);
            string propertyString = "{0}({1}/{2}/{3})";
            string propertyValue;
            propertyValue = string.Format(propertyString, setting.ProfileName, setting.JustificationLine, setting.MemberLine, setting.JointLine);
            if (setting.ProfileRef != null)
            {
                this.textBox_beamRef.Text = propertyValue;
            }
        }

        /// <summary>
        /// Same flow as the column and beam pickers. Only the spec type, the callback and the wall
        /// setting differ.
        /// </summary>
        private void button_wallProfile_Click(object sender, EventArgs e)
        {
            Form profileForm = null;
            PelretecBaseForm.CreateWindow(typeof(selectSctnProfileForm), out profileForm);
            if (profileForm != null)
            {
                selectSctnProfileForm profileSelect = profileForm as selectSctnProfileForm;
                // Walls are chosen from the wall section spec, while columns and beams use the
                // general section spec.
                profileSelect.SpecType = PelretecEnum.HE_SPEC_WallSectionSpec;
                profileSelect.Profileselected = selecedWallProfile;
                profileSelect.Visible = false;
                profileSelect.Show(m_defaultSettings.GetWallSetting(), this);
            }
        }

        /// <summary>
        /// These controls are created and placed inside groupBox1 by InitializeComponent, together
        /// with the column row.
        /// </summary>
        private Button button_wallProfile;
        private TextBox textBox_wallRef;
        private Button button_beamProfile;
        private Label label1;
        private TextBox textBox_beamRef;
        private Label label12;

        /// <summary>
        /// Releases the designer component container only on explicit disposal, then lets the base
        /// form finish.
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
        /// Builds and lays out the controls. The numeric boxes start at "0" and accept float input
        /// until Init overwrites them. groupBox4 and repositioncheckBox are hidden. Applybutton is
        /// the AcceptButton and Quitbutton is the CancelButton. Load is wired to
        /// BeamsColumnDefaultSetting_Load, which is the first call to Init. The border is fixed
        /// single and maximize is disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeamsColumnDefaultSetting));
            this.label3 = new System.Windows.Forms.Label();
            this.ProfileSpcotextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_wallProfile = new System.Windows.Forms.Button();
            this.textBox_wallRef = new System.Windows.Forms.TextBox();
            this.button_beamProfile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_beamRef = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.Profilebutton = new System.Windows.Forms.Button();
            this.Applybutton = new System.Windows.Forms.Button();
            this.Quitbutton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dominantradioButton = new System.Windows.Forms.RadioButton();
            this.subordinateradioButton = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.MinlengthcheckBox = new System.Windows.Forms.CheckBox();
            this.defaultlengthpdmaxTextBox = new Pelretec.Forms.PelretecTextBox();
            this.minlengthpdmaxTextBox = new Pelretec.Forms.PelretecTextBox();
            this.maxlengthpdmaxTextBox = new Pelretec.Forms.PelretecTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.allowoffcheckBox = new System.Windows.Forms.CheckBox();
            this.jointRadiuspdmaxTextBox = new Pelretec.Forms.PelretecTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.trimbestcheckBox = new System.Windows.Forms.CheckBox();
            this.repositioncheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.anglarcheckBox = new System.Windows.Forms.CheckBox();
            this.overhangcheckBox = new System.Windows.Forms.CheckBox();
            this.offsetcheckBox = new System.Windows.Forms.CheckBox();
            this.anglarpdmaxTextBox = new Pelretec.Forms.PelretecTextBox();
            this.overhangpdmaxTextBox = new Pelretec.Forms.PelretecTextBox();
            this.offsetpdmaxTextBox = new Pelretec.Forms.PelretecTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "柱截面型材:";
            // 
            // ProfileSpcotextBox
            // 
            this.ProfileSpcotextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ProfileSpcotextBox.Location = new System.Drawing.Point(74, 11);
            this.ProfileSpcotextBox.Name = "ProfileSpcotextBox";
            this.ProfileSpcotextBox.ReadOnly = true;
            this.ProfileSpcotextBox.Size = new System.Drawing.Size(157, 21);
            this.ProfileSpcotextBox.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_wallProfile);
            this.groupBox1.Controls.Add(this.textBox_wallRef);
            this.groupBox1.Controls.Add(this.button_beamProfile);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox_beamRef);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.Profilebutton);
            this.groupBox1.Controls.Add(this.ProfileSpcotextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(3, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(307, 94);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设置";
            // 
            // button_wallProfile
            // 
            this.button_wallProfile.Image = ((System.Drawing.Image)(resources.GetObject("button_wallProfile.Image")));
            this.button_wallProfile.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button_wallProfile.Location = new System.Drawing.Point(237, 63);
            this.button_wallProfile.Name = "button_wallProfile";
            this.button_wallProfile.Size = new System.Drawing.Size(66, 23);
            this.button_wallProfile.TabIndex = 13;
            this.button_wallProfile.Text = "   选择..";
            this.button_wallProfile.UseVisualStyleBackColor = true;
            this.button_wallProfile.Click += new System.EventHandler(this.button_wallProfile_Click);
            // 
            // textBox_wallRef
            // 
            this.textBox_wallRef.Location = new System.Drawing.Point(74, 64);
            this.textBox_wallRef.Name = "textBox_wallRef";
            this.textBox_wallRef.Size = new System.Drawing.Size(157, 21);
            this.textBox_wallRef.TabIndex = 12;
            // 
            // button_beamProfile
            // 
            this.button_beamProfile.Image = ((System.Drawing.Image)(resources.GetObject("button_beamProfile.Image")));
            this.button_beamProfile.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button_beamProfile.Location = new System.Drawing.Point(237, 37);
            this.button_beamProfile.Name = "button_beamProfile";
            this.button_beamProfile.Size = new System.Drawing.Size(66, 23);
            this.button_beamProfile.TabIndex = 13;
            this.button_beamProfile.Text = "   选择..";
            this.button_beamProfile.UseVisualStyleBackColor = true;
            this.button_beamProfile.Click += new System.EventHandler(this.button_beamProfile_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "墙截面型材:";
            // 
            // textBox_beamRef
            // 
            this.textBox_beamRef.Location = new System.Drawing.Point(74, 38);
            this.textBox_beamRef.Name = "textBox_beamRef";
            this.textBox_beamRef.Size = new System.Drawing.Size(157, 21);
            this.textBox_beamRef.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(2, 44);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 12);
            this.label12.TabIndex = 11;
            this.label12.Text = "梁截面型材:";
            // 
            // Profilebutton
            // 
            this.Profilebutton.Image = ((System.Drawing.Image)(resources.GetObject("Profilebutton.Image")));
            this.Profilebutton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.Profilebutton.Location = new System.Drawing.Point(237, 12);
            this.Profilebutton.Name = "Profilebutton";
            this.Profilebutton.Size = new System.Drawing.Size(66, 23);
            this.Profilebutton.TabIndex = 10;
            this.Profilebutton.Text = "   选择..";
            this.Profilebutton.UseVisualStyleBackColor = true;
            this.Profilebutton.Click += new System.EventHandler(this.Profilebutton_Click);
            // 
            // Applybutton
            // 
            this.Applybutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Applybutton.Location = new System.Drawing.Point(182, 301);
            this.Applybutton.Name = "Applybutton";
            this.Applybutton.Size = new System.Drawing.Size(51, 23);
            this.Applybutton.TabIndex = 9;
            this.Applybutton.Text = "确 定";
            this.Applybutton.UseVisualStyleBackColor = true;
            this.Applybutton.Click += new System.EventHandler(this.Applybutton_Click);
            // 
            // Quitbutton
            // 
            this.Quitbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Quitbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Quitbutton.Location = new System.Drawing.Point(252, 301);
            this.Quitbutton.Name = "Quitbutton";
            this.Quitbutton.Size = new System.Drawing.Size(55, 23);
            this.Quitbutton.TabIndex = 10;
            this.Quitbutton.Text = "取 消";
            this.Quitbutton.UseVisualStyleBackColor = true;
            this.Quitbutton.Click += new System.EventHandler(this.Quitbutton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(3, 101);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(311, 196);
            this.tabControl1.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(303, 171);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "创建约束";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dominantradioButton);
            this.groupBox4.Controls.Add(this.subordinateradioButton);
            this.groupBox4.Location = new System.Drawing.Point(6, 158);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(291, 46);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "连接点类型";
            this.groupBox4.Visible = false;
            // 
            // dominantradioButton
            // 
            this.dominantradioButton.AutoSize = true;
            this.dominantradioButton.Location = new System.Drawing.Point(145, 17);
            this.dominantradioButton.Name = "dominantradioButton";
            this.dominantradioButton.Size = new System.Drawing.Size(47, 16);
            this.dominantradioButton.TabIndex = 1;
            this.dominantradioButton.TabStop = true;
            this.dominantradioButton.Text = "主导";
            this.dominantradioButton.UseVisualStyleBackColor = true;
            // 
            // subordinateradioButton
            // 
            this.subordinateradioButton.AutoSize = true;
            this.subordinateradioButton.Location = new System.Drawing.Point(39, 17);
            this.subordinateradioButton.Name = "subordinateradioButton";
            this.subordinateradioButton.Size = new System.Drawing.Size(47, 16);
            this.subordinateradioButton.TabIndex = 0;
            this.subordinateradioButton.TabStop = true;
            this.subordinateradioButton.Text = "从属";
            this.subordinateradioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.MinlengthcheckBox);
            this.groupBox3.Controls.Add(this.defaultlengthpdmaxTextBox);
            this.groupBox3.Controls.Add(this.minlengthpdmaxTextBox);
            this.groupBox3.Controls.Add(this.maxlengthpdmaxTextBox);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Location = new System.Drawing.Point(6, 72);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(297, 97);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "尺寸约束";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(198, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(95, 12);
            this.label11.TabIndex = 8;
            this.label11.Text = "注:小于100000.0";
            // 
            // MinlengthcheckBox
            // 
            this.MinlengthcheckBox.AutoSize = true;
            this.MinlengthcheckBox.Location = new System.Drawing.Point(204, 37);
            this.MinlengthcheckBox.Name = "MinlengthcheckBox";
            this.MinlengthcheckBox.Size = new System.Drawing.Size(48, 16);
            this.MinlengthcheckBox.TabIndex = 7;
            this.MinlengthcheckBox.Text = "激活";
            this.MinlengthcheckBox.UseVisualStyleBackColor = true;
            // 
            // defaultlengthpdmaxTextBox
            // 
            this.defaultlengthpdmaxTextBox.AcceptsReturn = true;
            this.defaultlengthpdmaxTextBox.InputType = Pelretec.Forms.TextType.Float;
            this.defaultlengthpdmaxTextBox.Location = new System.Drawing.Point(71, 57);
            this.defaultlengthpdmaxTextBox.Name = "defaultlengthpdmaxTextBox";
            this.defaultlengthpdmaxTextBox.Size = new System.Drawing.Size(127, 21);
            this.defaultlengthpdmaxTextBox.TabIndex = 5;
            this.defaultlengthpdmaxTextBox.Text = "0";
            // 
            // minlengthpdmaxTextBox
            // 
            this.minlengthpdmaxTextBox.AcceptsReturn = true;
            this.minlengthpdmaxTextBox.InputType = Pelretec.Forms.TextType.Float;
            this.minlengthpdmaxTextBox.Location = new System.Drawing.Point(71, 34);
            this.minlengthpdmaxTextBox.Name = "minlengthpdmaxTextBox";
            this.minlengthpdmaxTextBox.Size = new System.Drawing.Size(127, 21);
            this.minlengthpdmaxTextBox.TabIndex = 4;
            this.minlengthpdmaxTextBox.Text = "0";
            // 
            // maxlengthpdmaxTextBox
            // 
            this.maxlengthpdmaxTextBox.AcceptsReturn = true;
            this.maxlengthpdmaxTextBox.InputType = Pelretec.Forms.TextType.Float;
            this.maxlengthpdmaxTextBox.Location = new System.Drawing.Point(71, 12);
            this.maxlengthpdmaxTextBox.Name = "maxlengthpdmaxTextBox";
            this.maxlengthpdmaxTextBox.Size = new System.Drawing.Size(127, 21);
            this.maxlengthpdmaxTextBox.TabIndex = 3;
            this.maxlengthpdmaxTextBox.Text = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "默认长度：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "最小长度：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "最大长度：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.allowoffcheckBox);
            this.groupBox2.Controls.Add(this.jointRadiuspdmaxTextBox);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(291, 60);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "点半径";
            // 
            // allowoffcheckBox
            // 
            this.allowoffcheckBox.AutoSize = true;
            this.allowoffcheckBox.Location = new System.Drawing.Point(24, 38);
            this.allowoffcheckBox.Name = "allowoffcheckBox";
            this.allowoffcheckBox.Size = new System.Drawing.Size(120, 16);
            this.allowoffcheckBox.TabIndex = 2;
            this.allowoffcheckBox.Text = "允许在尾延伸线上";
            this.allowoffcheckBox.UseVisualStyleBackColor = true;
            // 
            // jointRadiuspdmaxTextBox
            // 
            this.jointRadiuspdmaxTextBox.AcceptsReturn = true;
            this.jointRadiuspdmaxTextBox.InputType = Pelretec.Forms.TextType.Float;
            this.jointRadiuspdmaxTextBox.Location = new System.Drawing.Point(66, 10);
            this.jointRadiuspdmaxTextBox.Name = "jointRadiuspdmaxTextBox";
            this.jointRadiuspdmaxTextBox.Size = new System.Drawing.Size(125, 21);
            this.jointRadiuspdmaxTextBox.TabIndex = 1;
            this.jointRadiuspdmaxTextBox.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "交点半径：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(303, 171);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "连接约束";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.trimbestcheckBox);
            this.groupBox6.Controls.Add(this.repositioncheckBox);
            this.groupBox6.Location = new System.Drawing.Point(2, 108);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(282, 60);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "重新计算位置";
            // 
            // trimbestcheckBox
            // 
            this.trimbestcheckBox.AutoSize = true;
            this.trimbestcheckBox.Location = new System.Drawing.Point(22, 20);
            this.trimbestcheckBox.Name = "trimbestcheckBox";
            this.trimbestcheckBox.Size = new System.Drawing.Size(150, 16);
            this.trimbestcheckBox.TabIndex = 1;
            this.trimbestcheckBox.Text = "使用最佳PLine进行修剪";
            this.trimbestcheckBox.UseVisualStyleBackColor = true;
            // 
            // repositioncheckBox
            // 
            this.repositioncheckBox.AutoSize = true;
            this.repositioncheckBox.Location = new System.Drawing.Point(22, 41);
            this.repositioncheckBox.Name = "repositioncheckBox";
            this.repositioncheckBox.Size = new System.Drawing.Size(132, 16);
            this.repositioncheckBox.TabIndex = 0;
            this.repositioncheckBox.Text = "连接处重新计算位置";
            this.repositioncheckBox.UseVisualStyleBackColor = true;
            this.repositioncheckBox.Visible = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.anglarcheckBox);
            this.groupBox5.Controls.Add(this.overhangcheckBox);
            this.groupBox5.Controls.Add(this.offsetcheckBox);
            this.groupBox5.Controls.Add(this.anglarpdmaxTextBox);
            this.groupBox5.Controls.Add(this.overhangpdmaxTextBox);
            this.groupBox5.Controls.Add(this.offsetpdmaxTextBox);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Location = new System.Drawing.Point(3, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(285, 88);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "位置公差";
            // 
            // anglarcheckBox
            // 
            this.anglarcheckBox.AutoSize = true;
            this.anglarcheckBox.Location = new System.Drawing.Point(213, 62);
            this.anglarcheckBox.Name = "anglarcheckBox";
            this.anglarcheckBox.Size = new System.Drawing.Size(48, 16);
            this.anglarcheckBox.TabIndex = 8;
            this.anglarcheckBox.Text = "激活";
            this.anglarcheckBox.UseVisualStyleBackColor = true;
            // 
            // overhangcheckBox
            // 
            this.overhangcheckBox.AutoSize = true;
            this.overhangcheckBox.Location = new System.Drawing.Point(213, 39);
            this.overhangcheckBox.Name = "overhangcheckBox";
            this.overhangcheckBox.Size = new System.Drawing.Size(48, 16);
            this.overhangcheckBox.TabIndex = 7;
            this.overhangcheckBox.Text = "激活";
            this.overhangcheckBox.UseVisualStyleBackColor = true;
            // 
            // offsetcheckBox
            // 
            this.offsetcheckBox.AutoSize = true;
            this.offsetcheckBox.Location = new System.Drawing.Point(213, 16);
            this.offsetcheckBox.Name = "offsetcheckBox";
            this.offsetcheckBox.Size = new System.Drawing.Size(48, 16);
            this.offsetcheckBox.TabIndex = 6;
            this.offsetcheckBox.Text = "激活";
            this.offsetcheckBox.UseVisualStyleBackColor = true;
            // 
            // anglarpdmaxTextBox
            // 
            this.anglarpdmaxTextBox.AcceptsReturn = true;
            this.anglarpdmaxTextBox.InputType = Pelretec.Forms.TextType.Float;
            this.anglarpdmaxTextBox.Location = new System.Drawing.Point(53, 60);
            this.anglarpdmaxTextBox.Name = "anglarpdmaxTextBox";
            this.anglarpdmaxTextBox.Size = new System.Drawing.Size(145, 21);
            this.anglarpdmaxTextBox.TabIndex = 5;
            this.anglarpdmaxTextBox.Text = "0";
            // 
            // overhangpdmaxTextBox
            // 
            this.overhangpdmaxTextBox.AcceptsReturn = true;
            this.overhangpdmaxTextBox.InputType = Pelretec.Forms.TextType.Float;
            this.overhangpdmaxTextBox.Location = new System.Drawing.Point(53, 36);
            this.overhangpdmaxTextBox.Name = "overhangpdmaxTextBox";
            this.overhangpdmaxTextBox.Size = new System.Drawing.Size(145, 21);
            this.overhangpdmaxTextBox.TabIndex = 4;
            this.overhangpdmaxTextBox.Text = "0";
            // 
            // offsetpdmaxTextBox
            // 
            this.offsetpdmaxTextBox.AcceptsReturn = true;
            this.offsetpdmaxTextBox.InputType = Pelretec.Forms.TextType.Float;
            this.offsetpdmaxTextBox.Location = new System.Drawing.Point(53, 14);
            this.offsetpdmaxTextBox.Name = "offsetpdmaxTextBox";
            this.offsetpdmaxTextBox.Size = new System.Drawing.Size(145, 21);
            this.offsetpdmaxTextBox.TabIndex = 3;
            this.offsetpdmaxTextBox.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 63);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "夹角：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 39);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = "悬垂：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "偏移：";
            // 
            // BeamsColumnDefaultSetting
            // 
            this.AcceptButton = this.Applybutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Quitbutton;
            this.ClientSize = new System.Drawing.Size(315, 336);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.Quitbutton);
            this.Controls.Add(this.Applybutton);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BeamsColumnDefaultSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "柱子、梁、墙默认设置";
            this.Load += new System.EventHandler(this.BeamsColumnDefaultSetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
