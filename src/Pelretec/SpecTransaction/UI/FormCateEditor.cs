/*
 * Implements a dockable editor for catalogue categories and their components. The top pane lists
 * the current section's categories and the current spec's categories, with a text search. The
 * bottom tabs show one category's components, text, data set, ports, geometry, bolt sets and
 * detail text. Choosing a category raises an edit-sub event from a category edit service, and
 * UpdateCate then loads that category's tree into every bottom grid. A CateEditorInfo is rebuilt
 * for each category and collects the selected component, selected port and a temporary port set,
 * so the geometric representation can be redrawn while geometry editing is on. The inherited
 * IsUpdataing flag keeps the port-kind combo box handler from reloading the point grid while
 * UpdatePortSet refills the combo box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.SpecTransaction.EditService;
using Pelretec.Catalogue.CatalogueDomain.PT;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 元件、类别的编辑窗口。如果当前数据为类别，则显示一个类别所具有的元件，
    /// 否则显示一个元件所具有的文本、参数集、点集等。
    /// </summary>
    public class FormCateEditor : FormEventHandler
    {
        private const string GROUPKEY_NEW = "NEW";
        private const string GROUPKEY_INSPEC = "INSPEC";
        private const string GROUPKEY_NOTINSPEC = "NOTINSPEC";
        private IContainer components;
        private ToolTip toolTip1;
        private SplitContainer splitContainer1;
        private Label m_labelInformation;
        private ControlSearchTextBox m_cSTextBoxCate;
        private CheckBox m_checkBoxNocase;
        private TabControl tabControl1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage6;
        private ControlObjectDataGridViewEditor m_dgForText;
        private ControlObjectDataGridViewEditor m_dgForData;
        private ControlObjectDataGridViewEditor m_dgForPoint;
        private SplitContainer splitContainer2;
        private ControlObjectDataGridViewEditor m_dgForBoltSet;
        private ControlObjectDataGridViewEditor m_dgForBoltPort;
        private ControlObjectDataGridViewEditor m_dgForSectionCate;
        private ComboBox m_comboBoxPortKind;
        private Label label1;
        private TabPage tabPage1;
        private ControlObjectDataGridViewEditor m_dgForScom;
        private TabPage tabPage5;
        private ControlGmEditor m_dgGmEditor;
        private TabControl m_tabControlOfCate;
        private TabPage m_tPageCateOfSection;
        private TabPage m_tPageCateOfSpec;
        private ControlObjectDataGridViewEditor m_dgForSpecCate;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private Panel panel1;
        private TabPage m_DetailControl;
        private ControlObjectDataGridViewEditor m_dgDtextEditor;
        protected string GTYPENAME;
        protected string GTYPE;
        /// <summary>
        /// 当前显示的标准件类别结点(如果是非类别结点则其类型为NullNode)
        /// </summary>
        protected NodeObject m_currentCate;
        /// <summary>
        /// Replaced with a fresh instance on every UpdateCate call, so any component, port or
        /// temporary port set recorded for the previous category is dropped; the geometry editor
        /// receives the same instance.
        /// </summary>
        private CateEditorInfo m_currentCateEditorInfo;
        /// <summary>
        /// Component edit service for the current category's GType; it stays null until a category
        /// is loaded, which is why the geometry-editing toggle checks it first.
        /// </summary>
        private EditServiceForScom m_currentScomEditor;

        /// <summary>
        /// Standard designer dispose pattern: the component container is disposed only on an
        /// explicit dispose, then the base form releases itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the top split panel holds the search box, the case option and two
        /// category tabs, and the bottom holds seven detail tabs. Every grid gets a null
        /// EditService here; the real services are bound in OnFirstLoad, or in UpdateCate for the
        /// component grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.m_dgForSectionCate = new ControlObjectDataGridViewEditor();
            this.m_checkBoxNocase = new CheckBox();
            this.m_cSTextBoxCate = new ControlSearchTextBox();
            this.toolTip1 = new ToolTip(this.components);
            this.splitContainer1 = new SplitContainer();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.m_tabControlOfCate = new TabControl();
            this.m_tPageCateOfSection = new TabPage();
            this.m_tPageCateOfSpec = new TabPage();
            this.m_dgForSpecCate = new ControlObjectDataGridViewEditor();
            this.m_labelInformation = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.m_dgForScom = new ControlObjectDataGridViewEditor();
            this.tabPage2 = new TabPage();
            this.m_dgForText = new ControlObjectDataGridViewEditor();
            this.tabPage3 = new TabPage();
            this.m_dgForData = new ControlObjectDataGridViewEditor();
            this.tabPage4 = new TabPage();
            this.m_dgForPoint = new ControlObjectDataGridViewEditor();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.m_comboBoxPortKind = new ComboBox();
            this.tabPage5 = new TabPage();
            this.m_dgGmEditor = new ControlGmEditor();
            this.tabPage6 = new TabPage();
            this.splitContainer2 = new SplitContainer();
            this.m_dgForBoltSet = new ControlObjectDataGridViewEditor();
            this.m_dgForBoltPort = new ControlObjectDataGridViewEditor();
            this.m_DetailControl = new TabPage();
            this.m_dgDtextEditor = new ControlObjectDataGridViewEditor();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.m_tabControlOfCate.SuspendLayout();
            this.m_tPageCateOfSection.SuspendLayout();
            this.m_tPageCateOfSpec.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.m_DetailControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_dgForSectionCate
            // 
            this.m_dgForSectionCate.CurrentConfig = null;
            this.m_dgForSectionCate.Dock = DockStyle.Fill;
            this.m_dgForSectionCate.EditService = null;
            this.m_dgForSectionCate.Location = new Point(3, 3);
            this.m_dgForSectionCate.Name = "m_dgForSectionCate";
            this.m_dgForSectionCate.ShowApplyButton = false;
            this.m_dgForSectionCate.Size = new Size(561, 147);
            this.m_dgForSectionCate.TabIndex = 8;
            // 
            // m_checkBoxNocase
            // 
            this.m_checkBoxNocase.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_checkBoxNocase.AutoSize = true;
            this.m_checkBoxNocase.Checked = true;
            this.m_checkBoxNocase.CheckState = CheckState.Checked;
            this.m_checkBoxNocase.Location = new Point(484, 10);
            this.m_checkBoxNocase.Name = "m_checkBoxNocase";
            this.m_checkBoxNocase.Size = new Size(84, 16);
            this.m_checkBoxNocase.TabIndex = 7;
            this.m_checkBoxNocase.Text = "忽略大小写";
            this.m_checkBoxNocase.UseVisualStyleBackColor = true;
            // 
            // m_cSTextBoxCate
            // 
            this.m_cSTextBoxCate.AcceptsReturn = true;
            this.m_cSTextBoxCate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_cSTextBoxCate.BackColor = Color.LightGoldenrodYellow;
            this.m_cSTextBoxCate.Location = new Point(358, 8);
            this.m_cSTextBoxCate.Name = "m_cSTextBoxCate";
            this.m_cSTextBoxCate.Size = new Size(121, 21);
            this.m_cSTextBoxCate.TabIndex = 6;
            this.m_cSTextBoxCate.Text = "[按回车键或F3查找]";
            this.m_cSTextBoxCate.eSearch += new ControlSearchTextBox.dSearch(this.m_cSTextBoxCate_eSearch);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox2);
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel1.Controls.Add(this.m_cSTextBoxCate);
            this.splitContainer1.Panel1.Controls.Add(this.m_checkBoxNocase);
            this.splitContainer1.Panel1.Controls.Add(this.m_tabControlOfCate);
            this.splitContainer1.Panel2.Controls.Add(this.m_labelInformation);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new Size(575, 415);
            this.splitContainer1.SplitterDistance = 192;
            this.splitContainer1.TabIndex = 2;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = SystemColors.GradientInactiveCaption;
            this.pictureBox2.Location = new Point(354, 9);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(1, 21);
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = SystemColors.GradientInactiveCaption;
            this.pictureBox1.Location = new Point(3, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(351, 1);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // m_tabControlOfCate
            // 
            this.m_tabControlOfCate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_tabControlOfCate.Controls.Add(this.m_tPageCateOfSection);
            this.m_tabControlOfCate.Controls.Add(this.m_tPageCateOfSpec);
            this.m_tabControlOfCate.Location = new Point(0, 12);
            this.m_tabControlOfCate.Name = "m_tabControlOfCate";
            this.m_tabControlOfCate.SelectedIndex = 0;
            this.m_tabControlOfCate.Size = new Size(575, 178);
            this.m_tabControlOfCate.TabIndex = 9;
            // 
            // m_tPageCateOfSection
            // 
            this.m_tPageCateOfSection.Controls.Add(this.m_dgForSectionCate);
            this.m_tPageCateOfSection.Location = new Point(4, 21);
            this.m_tPageCateOfSection.Name = "m_tPageCateOfSection";
            this.m_tPageCateOfSection.Padding = new Padding(3);
            this.m_tPageCateOfSection.Size = new Size(567, 153);
            this.m_tPageCateOfSection.TabIndex = 0;
            this.m_tPageCateOfSection.Text = "元件类别";
            this.m_tPageCateOfSection.UseVisualStyleBackColor = true;
            // 
            // m_tPageCateOfSpec
            // 
            this.m_tPageCateOfSpec.Controls.Add(this.m_dgForSpecCate);
            this.m_tPageCateOfSpec.Location = new Point(4, 21);
            this.m_tPageCateOfSpec.Name = "m_tPageCateOfSpec";
            this.m_tPageCateOfSpec.Padding = new Padding(3);
            this.m_tPageCateOfSpec.Size = new Size(567, 153);
            this.m_tPageCateOfSpec.TabIndex = 1;
            this.m_tPageCateOfSpec.Text = "等级中的元件类别";
            this.m_tPageCateOfSpec.UseVisualStyleBackColor = true;
            // 
            // m_dgForSpecCate
            // 
            this.m_dgForSpecCate.CurrentConfig = null;
            this.m_dgForSpecCate.Dock = DockStyle.Fill;
            this.m_dgForSpecCate.EditService = null;
            this.m_dgForSpecCate.Location = new Point(3, 3);
            this.m_dgForSpecCate.Name = "m_dgForSpecCate";
            this.m_dgForSpecCate.ShowApplyButton = false;
            this.m_dgForSpecCate.Size = new Size(561, 147);
            this.m_dgForSpecCate.TabIndex = 8;
            // 
            // m_labelInformation
            // 
            this.m_labelInformation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_labelInformation.AutoSize = true;
            this.m_labelInformation.Location = new Point(4, 163);
            this.m_labelInformation.Name = "m_labelInformation";
            this.m_labelInformation.Size = new Size(0, 12);
            this.m_labelInformation.TabIndex = 5;
            this.m_labelInformation.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.m_DetailControl);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(575, 219);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.m_dgForScom);
            this.tabPage1.Location = new Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(567, 194);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "元件";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // m_dgForScom
            // 
            this.m_dgForScom.CurrentConfig = null;
            this.m_dgForScom.Dock = DockStyle.Fill;
            this.m_dgForScom.EditService = null;
            this.m_dgForScom.Location = new Point(3, 3);
            this.m_dgForScom.Name = "m_dgForScom";
            this.m_dgForScom.ShowApplyButton = false;
            this.m_dgForScom.Size = new Size(561, 188);
            this.m_dgForScom.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.m_dgForText);
            this.tabPage2.Location = new Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(567, 194);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "文本描述";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // m_dgForText
            // 
            this.m_dgForText.CurrentConfig = null;
            this.m_dgForText.Dock = DockStyle.Fill;
            this.m_dgForText.EditService = null;
            this.m_dgForText.Location = new Point(3, 3);
            this.m_dgForText.Name = "m_dgForText";
            this.m_dgForText.ShowApplyButton = false;
            this.m_dgForText.Size = new Size(561, 188);
            this.m_dgForText.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.m_dgForData);
            this.tabPage3.Location = new Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(567, 194);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "参数集";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // m_dgForData
            // 
            this.m_dgForData.CurrentConfig = null;
            this.m_dgForData.Dock = DockStyle.Fill;
            this.m_dgForData.EditService = null;
            this.m_dgForData.Location = new Point(0, 0);
            this.m_dgForData.Name = "m_dgForData";
            this.m_dgForData.ShowApplyButton = false;
            this.m_dgForData.Size = new Size(567, 194);
            this.m_dgForData.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.m_dgForPoint);
            this.tabPage4.Controls.Add(this.panel1);
            this.tabPage4.Location = new Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new Size(567, 194);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "点集";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // m_dgForPoint
            // 
            this.m_dgForPoint.CurrentConfig = null;
            this.m_dgForPoint.Dock = DockStyle.Fill;
            this.m_dgForPoint.EditService = null;
            this.m_dgForPoint.Location = new Point(0, 30);
            this.m_dgForPoint.Name = "m_dgForPoint";
            this.m_dgForPoint.ShowApplyButton = false;
            this.m_dgForPoint.Size = new Size(567, 164);
            this.m_dgForPoint.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.m_comboBoxPortKind);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(567, 30);
            this.panel1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "点类型";
            // 
            // m_comboBoxPortKind
            // 
            this.m_comboBoxPortKind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_comboBoxPortKind.FormattingEnabled = true;
            this.m_comboBoxPortKind.Location = new Point(55, 5);
            this.m_comboBoxPortKind.Name = "m_comboBoxPortKind";
            this.m_comboBoxPortKind.Size = new Size(295, 20);
            this.m_comboBoxPortKind.TabIndex = 3;
            this.m_comboBoxPortKind.SelectedIndexChanged += new EventHandler(this.m_comboBoxPortKind_SelectedIndexChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.m_dgGmEditor);
            this.tabPage5.Location = new Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new Size(567, 194);
            this.tabPage5.TabIndex = 6;
            this.tabPage5.Text = "形集";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // m_dgGmEditor
            // 
            this.m_dgGmEditor.Dock = DockStyle.Fill;
            this.m_dgGmEditor.GmEditing = false;
            this.m_dgGmEditor.Location = new Point(0, 0);
            this.m_dgGmEditor.Name = "m_dgGmEditor";
            this.m_dgGmEditor.Size = new Size(567, 194);
            this.m_dgGmEditor.TabIndex = 0;
            this.m_dgGmEditor.Updataing = false;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.splitContainer2);
            this.tabPage6.Location = new Point(4, 21);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new Padding(3);
            this.tabPage6.Size = new Size(567, 194);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "螺栓集";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.m_dgForBoltSet);
            this.splitContainer2.Panel2.Controls.Add(this.m_dgForBoltPort);
            this.splitContainer2.Size = new Size(561, 188);
            this.splitContainer2.SplitterDistance = 73;
            this.splitContainer2.TabIndex = 3;
            // 
            // m_dgForBoltSet
            // 
            this.m_dgForBoltSet.CurrentConfig = null;
            this.m_dgForBoltSet.Dock = DockStyle.Fill;
            this.m_dgForBoltSet.EditService = null;
            this.m_dgForBoltSet.Location = new Point(0, 0);
            this.m_dgForBoltSet.Name = "m_dgForBoltSet";
            this.m_dgForBoltSet.ShowApplyButton = false;
            this.m_dgForBoltSet.Size = new Size(561, 73);
            this.m_dgForBoltSet.TabIndex = 2;
            // 
            // m_dgForBoltPort
            // 
            this.m_dgForBoltPort.CurrentConfig = null;
            this.m_dgForBoltPort.Dock = DockStyle.Fill;
            this.m_dgForBoltPort.EditService = null;
            this.m_dgForBoltPort.Location = new Point(0, 0);
            this.m_dgForBoltPort.Name = "m_dgForBoltPort";
            this.m_dgForBoltPort.ShowApplyButton = false;
            this.m_dgForBoltPort.Size = new Size(561, 111);
            this.m_dgForBoltPort.TabIndex = 2;
            // 
            // m_DetailControl
            // 
            this.m_DetailControl.Controls.Add(this.m_dgDtextEditor);
            this.m_DetailControl.Location = new Point(4, 21);
            this.m_DetailControl.Name = "m_DetailControl";
            this.m_DetailControl.Padding = new Padding(3);
            this.m_DetailControl.Size = new Size(567, 194);
            this.m_DetailControl.TabIndex = 7;
            this.m_DetailControl.Text = "详细文本";
            this.m_DetailControl.UseVisualStyleBackColor = true;
            // 
            // m_dgDtextEditor
            // 
            this.m_dgDtextEditor.CurrentConfig = null;
            this.m_dgDtextEditor.Dock = DockStyle.Fill;
            this.m_dgDtextEditor.EditService = null;
            this.m_dgDtextEditor.Location = new Point(3, 3);
            this.m_dgDtextEditor.Name = "m_dgDtextEditor";
            this.m_dgDtextEditor.ShowApplyButton = false;
            this.m_dgDtextEditor.Size = new Size(561, 188);
            this.m_dgDtextEditor.TabIndex = 1;
            // 
            // FormCateEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(575, 415);
            this.Controls.Add(this.splitContainer1);
            this.DockableAreas = Pelretec.Windows.Forms.DockAreas.Float | Pelretec.Windows.Forms.DockAreas.Document;
            this.Name = "FormCateEditor";
            this.ShowHint = Pelretec.Windows.Forms.DockState.Document;
            this.TabText = "编辑元件";
            this.Text = "编辑元件";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox2).EndInit();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.m_tabControlOfCate.ResumeLayout(false);
            this.m_tPageCateOfSection.ResumeLayout(false);
            this.m_tPageCateOfSpec.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.m_DetailControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 编辑元件窗口。
        /// </summary>
        public FormCateEditor()
        {
            // Handlers are attached after InitializeComponent so that every grid and its inner
            // DataGridViewEx already exists.
            InitializeComponent();
            // The section and spec category grids share one delete handler, which clears the
            // editor once the displayed category is gone.
            this.m_dgForSectionCate.eNodeDeleted += new dNodeTransactionOccured(m_dgForCate_eNodeDeleted);
            this.m_dgForSpecCate.eNodeDeleted += new dNodeTransactionOccured(m_dgForCate_eNodeDeleted);
            this.m_dgForBoltSet.eNodeDeleted += new dNodeTransactionOccured(m_dgForBoltSet_eNodeDeleted);
            this.m_dgForPoint.eNodeTransactionOccured += new dNodeTransactionOccured(m_dgForPoint_eNodeTransactionOccured);
            // Selection and cell changes in the component and point grids feed the geometry
            // preview, but only while geometry editing is switched on.
            this.m_dgForScom.DataGridViewEx.SelectionChanged += new EventHandler(DataGridViewEx_ScomSelectionChanged);
            this.m_dgForScom.DataGridViewEx.CellValueChanged += new DataGridViewCellEventHandler(Scom_DataGridViewEx_CellValueChanged);
            this.m_dgForPoint.DataGridViewEx.SelectionChanged += new EventHandler(DataGridViewEx_PointSelectionChanged);
            this.m_dgForPoint.DataGridViewEx.CellValueChanged += new DataGridViewCellEventHandler(PortSet_DataGridViewEx_CellValueChanged);
            this.m_dgGmEditor.GmEditingChanged += new ControlGmEditor.dBoolValueChanged(m_dgGmEditor_GmEditingChanged);
        }
        /// <summary>
        /// Forwards the geometry editor's editing checkbox to the current component edit service;
        /// before any category is loaded there is no service, so the flag is not passed on.
        /// </summary>
        private void m_dgGmEditor_GmEditingChanged(bool bChecked)
        {
            if (this.m_currentScomEditor != null)
                this.m_currentScomEditor.GmEditing = bChecked;
        }
        private void PortSet_DataGridViewEx_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Redraws the current component after a cell edit. The IsUpdating check skips the cell
        /// changes raised while the grid is being filled by SetContent.
        /// </summary>
        private void Scom_DataGridViewEx_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.m_dgGmEditor.GmEditing && !m_dgForScom.IsUpdating)
            {
                // The info object needs a back reference to this form before it redraws, since it
                // reads the active component and port through the internal Get* methods below.
                m_currentCateEditorInfo.EditorForCategory = this;
                //更新当前元件的图形表示
                m_currentCateEditorInfo.UpdateRepresentationForCurrentCatalogueComponent(this.m_dgForScom);
            }
        }
        /// <summary>
        /// Takes the first selected row that is not the new-row placeholder and carries a node. If
        /// no row qualifies, nothing changes, so the preview keeps its last component.
        /// </summary>
        private void DataGridViewEx_ScomSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                NodeObject currentScom = null;
                foreach (DataGridViewRow row in this.m_dgForScom.DataGridViewEx.SelectedRows)
                {
                    if (!row.IsNewRow)
                    {
                        TagOfRow tagOfRow = row.Tag as TagOfRow;
                        if (tagOfRow != null && tagOfRow.Node != null)
                        {
                            currentScom = tagOfRow.Node;
                            break;
                        }
                    }
                }
                if (currentScom == null)
                    return;
                if (this.m_dgGmEditor.GmEditing && !m_dgForScom.IsUpdating)
                {
                    //更改临时CateEditorInfo对象的当前元件类型
                    this.m_currentCateEditorInfo.SetCurrentScom(currentScom as CatalogueComponent);
                    m_currentCateEditorInfo.EditorForCategory = this;
                    //更新临时CateEditorInfo对象，并更改当前元件图形表示
                    this.m_currentCateEditorInfo.UpdateRepresentationForCurrentCatalogueComponent(this.m_dgForScom);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Same row selection rule as for components. When no selected row qualifies, the grid's
        /// current row is used instead. The chosen node becomes both the current point and the
        /// active port before the redraw.
        /// </summary>
        private void DataGridViewEx_PointSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                NodeObject currentPoint = null;
                foreach (DataGridViewRow row in this.m_dgForPoint.DataGridViewEx.SelectedRows)
                {
                    if (!row.IsNewRow)
                    {
                        TagOfRow tagOfRow = row.Tag as TagOfRow;
                        if (tagOfRow != null && tagOfRow.Node != null)
                        {
                            currentPoint = tagOfRow.Node;
                            break;
                        }
                    }
                }
                //如果传入参数为一个端口集合，则currentPoint可能为空。
                if (currentPoint == null)
                {
                    TagOfRow tagOfRow = this.m_dgForPoint.DataGridViewEx.CurrentRow.Tag as TagOfRow;
                    if (tagOfRow != null && tagOfRow.Node != null)
                    {
                        currentPoint = tagOfRow.Node;
                    }
                    else
                    {
                        return;
                    }
                }
                if (this.m_dgGmEditor.GmEditing && !m_dgForPoint.IsUpdating)
                {
                    m_currentCateEditorInfo.SetCurrentPoint(currentPoint);
                    m_currentCateEditorInfo.ActivePortOrPrimitive = currentPoint;
                    //更新临时CateEditorInfo对象
                    m_currentCateEditorInfo.UpdateRepresentationForCurrentCatalogueComponent(this.m_dgForPoint);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// After nodes are added, changed or deleted in the point grid, the combo box counts are
        /// rebuilt. Passing false keeps the chosen port kind and does not reload the grid the user
        /// is editing.
        /// </summary>
        private void m_dgForPoint_eNodeTransactionOccured(int nCount)
        {
            if (nCount > 0 && m_dgForPoint.OwnerObject != null)
            {
                //操作过端口集合内容，则刷新下面下拉框, 并不更新下面端口集合中内容
                UpdatePortSet(m_dgForPoint.OwnerObject, false);
            }
        }

        /// <summary>
        /// The bolt port grid shows the children of one bolt set. After a deletion, if that bolt
        /// set is no longer among the owner's sub objects, the port grid is cleared so it does not
        /// show ports of a removed set.
        /// </summary>
        void m_dgForBoltSet_eNodeDeleted(int nCount)
        {
            //如果删除了螺栓，并且显示了该螺栓则刷新端口集
            if (nCount > 0 && this.m_dgForBoltPort.OwnerObject != null &&
                this.m_dgForBoltSet.OwnerObject != null &&
                !this.m_dgForBoltSet.OwnerObject.SubObjects.Contains(this.m_dgForBoltPort.OwnerObject))
                m_dgForBoltPort.SetContentNull();
        }

        /// <summary>
        /// Deletions from either category grid are checked against the section grid's owner. If the
        /// open category is no longer one of its sub objects, every detail tab is emptied.
        /// </summary>
        private void m_dgForCate_eNodeDeleted(int nCount)
        {
            if (nCount > 0 && this.m_currentCate != null && this.m_dgForSectionCate.OwnerObject != null &&
                !this.m_dgForSectionCate.OwnerObject.SubObjects.Contains(this.m_currentCate))
            {
                UpdateCate(null);
            }
        }

        /// <summary>
        /// Raised by both category edit services when a row is opened for editing; only Category
        /// nodes are loaded, and other node types are ignored.
        /// </summary>
        void editServiceForCate_eOnEditSub(NodeObject node)
        {
            Category cate = node as Category;
            if (cate != null)
            {
                UpdateCate(cate);
            }
        }
        /// <summary>
        /// Opening a bolt set shows its BLTP children in the lower grid of the bolt tab.
        /// </summary>
        void editServiceForBoltSet_eOnEditBoltSet(NodeObject node)
        {
            m_dgForBoltPort.SetContent(node, "BLTP", true);
        }

        /// <summary>
        /// Loads the point grid with the ports of the chosen kind. The early return lets
        /// UpdatePortSet rebuild the items without reloading the grid. It reads the port set from
        /// the current category, while the combo box Tag is not used here.
        /// </summary>
        private void m_comboBoxPortKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsUpdataing || this.m_currentCate == null ||
                      m_comboBoxPortKind.SelectedItem == null)
                    return;
                NodeObject portSet = ((Category)m_currentCate).GetPortSet();
                ComboBoxItem kind = (ComboBoxItem)m_comboBoxPortKind.SelectedItem;
                // The item Tag is the port type code (PTAX, PTCA or PTMI) set in UpdatePortSet; it
                // selects both the edit service and the child type shown.
                string childObjInterfaceName = (string)kind.Tag;
                EditServiceForGTPPoint editService = EditServiceManager.Instance.GetEditService(
                      childObjInterfaceName) as EditServiceForGTPPoint;
                // The edit service is shared, so the modify handler is attached only once per
                // form, however often the port kind is switched.
                if (!editService.IsEventOnGTPPointModifyedAttached(this))
                {
                    editService.OnGTPPointModifyed += new EditServiceForGTPPoint.dOnGTPPointModifyed(
                          editService_OnGTPPointModifyed);
                }
                m_dgForPoint.Initialize(ApplicationService.ConfigService.Config, editService);
                // IsUpdataing was checked false above, so both flags passed here are true.
                m_dgForPoint.SetContent(portSet, childObjInterfaceName, null, !IsUpdataing, !IsUpdataing);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Raised when a port is modified through the point edit service. It builds a port set in
        /// which the modified point replaces its stored copy, so the preview shows the pending
        /// change before it is applied.
        /// </summary>
        private void editService_OnGTPPointModifyed(NodeObject obj)
        {
            //附加表示参数
            m_currentCateEditorInfo.EditorForCategory = this;
            m_currentCateEditorInfo.ActivePortOrPrimitive = obj;
            m_currentCateEditorInfo.TempPortSet = GetActivePortSet(obj as GTPPoint);
            //更新临时CateEditorInfo对象
            m_currentCateEditorInfo.UpdateRepresentationForCurrentCatalogueComponent(this.m_dgForPoint);
        }

        /// <summary>
        /// After a spec transaction on the component service, the spec configuration is
        /// re-initialized before the lists are rebuilt, because RefreshCateList reads
        /// AllCateReferSpec from the configuration.
        /// </summary>
        void m_controlCateEditor_eSpecTransactionOccurred()
        {
            CurrentConfigService.InitializeForSpec();
            RefreshCateList();
        }

        /// <summary>
        /// Searches only the grid on the visible category tab, using the checkbox for
        /// case-insensitive matching. The two tabs are searched independently.
        /// </summary>
        private void m_cSTextBoxCate_eSearch(string strTextToSearch)
        {
            try
            {
                if (this.m_tabControlOfCate.SelectedTab == this.m_tPageCateOfSection)
                {
                    this.m_dgForSectionCate.SearchByText(strTextToSearch, m_checkBoxNocase.Checked);
                    this.m_dgForSectionCate.Focus();//使搜索到的控件获得焦点，不然下次搜索无效
                }
                else if (this.m_tabControlOfCate.SelectedTab == this.m_tPageCateOfSpec)
                {
                    this.m_dgForSpecCate.SearchByText(strTextToSearch, m_checkBoxNocase.Checked);
                    this.m_dgForSpecCate.Focus();//使搜索到的控件获得焦点，不然下次搜索无效
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        /// <summary>
        /// 当前显示到编辑窗口的类别。
        /// </summary>
        protected Category CurrentCate
        {
            // Read from the component grid's owner, not from m_currentCate; the two are set
            // together in UpdateCate.
            get
            {
                return m_dgForScom.OwnerObject as Category;
            }
        }
        /// <summary>
        /// Passes straight through to the base flag. The flag is set during UpdatePortSet to
        /// silence the combo box handler.
        /// </summary>
        protected override bool IsUpdataing
        {
            get
            {
                return base.IsUpdataing;
            }
            set
            {
                base.IsUpdataing = value;
            }
        }
        /// <summary>
        /// 响应窗口第一次载入事件，初始化ControlData与EditService的对应关系以及配置参数。
        /// </summary>
        protected override void OnFirstLoad()
        {
            // The component grid is not bound here, because its edit service depends on the GType
            // of the category being opened and is chosen in UpdateCate.
            Config config = ApplicationService.ConfigService.Config;
            this.m_dgForData.Initialize(config, EditServiceManager.Instance.GetEditService(
                  "DATA"));
            this.m_dgForText.Initialize(config, EditServiceManager.Instance.GetEditService(
                  "TEXT"));
            this.m_dgDtextEditor.Initialize(config, EditServiceManager.Instance.GetEditService(
                  "SDTE"));
            this.m_dgForBoltPort.Initialize(config, EditServiceManager.Instance.GetEditService(
                  "BLTP"));
            // The bolt set service is cast to its concrete type so that its edit-sub event can
            // drive the bolt port grid.
            EditServiceForBoltSet editServiceForBoltSet = (EditServiceForBoltSet)EditServiceManager.Instance.GetEditService(
                  "BTSE");
            editServiceForBoltSet.eOnEditSub += new EditServiceForSubEditable.dOnEditSub(editServiceForBoltSet_eOnEditBoltSet);
            this.m_dgForBoltSet.Initialize(config, editServiceForBoltSet);
            EditServiceForCate es = (EditServiceForCate)EditServiceManager.Instance.GetEditService("CATE");
            es.eOnEditSub += new EditServiceForSubEditable.dOnEditSub(editServiceForCate_eOnEditSub);
            this.m_dgForSectionCate.Initialize(config, es);
            // The spec category grid uses the CATE service registered under the extra SPEC key. It
            // reports edit-sub through the same handler, so opening a category from either tab has
            // the same effect.
            EditServiceForCate esInSpec = (EditServiceForCateWitchInSpec)EditServiceManager.Instance.GetEditService("CATE", "SPEC");
            esInSpec.eOnEditSub += new EditServiceForSubEditable.dOnEditSub(editServiceForCate_eOnEditSub);
            this.m_dgForSpecCate.Initialize(config, esInSpec);

            // Apply buttons are enabled only after the grids have their edit services.
            this.m_dgForSectionCate.ShowApplyButton = true;
            this.m_dgForSpecCate.ShowApplyButton = true;
            this.m_dgForText.ShowApplyButton = true;
            this.m_dgForScom.ShowApplyButton = true;
            this.m_dgForPoint.ShowApplyButton = true;
            this.m_dgForData.ShowApplyButton = true;
            this.m_dgForBoltSet.ShowApplyButton = true;
            this.m_dgForBoltPort.ShowApplyButton = true;
            //详细文本
            this.m_dgDtextEditor.ShowApplyButton = true;
            // The category lists are filled last, once both category grids are bound.
            RefreshCateList();
        }

        protected override void OnConfigChanged(ConfigService configService)
        {
            // Asks each grid editor to rebuild its view after the configuration changes; the
            // objects they show are not changed here.
            m_dgForScom.UpdateDataGridView();
            m_dgForText.UpdateDataGridView();
            m_dgForData.UpdateDataGridView();
            m_dgForSectionCate.UpdateDataGridView();
            m_dgForBoltPort.UpdateDataGridView();
            m_dgForBoltSet.UpdateDataGridView();
            m_dgForPoint.UpdateDataGridView();
            //详细文本
            m_dgDtextEditor.UpdateDataGridView();
        }

        /// <summary>
        /// A new section invalidates the open category, so the list is rebuilt and the detail tabs
        /// are cleared. With no section, the tab title uses the generic SECT type name.
        /// </summary>
        protected override void OnCurrentSectChanged(NodeObject sect)
        {
            //根据不同类型的工段，构造显示标准件类别的界面
            UpdateCateList(sect);
            UpdateCate(null);
            string sectName = sect != null ?
                  sect.GetNavigationName() : ClassRelationManager.Instance.GetNameByType("SECT");
            this.m_tPageCateOfSection.Text = string.Format("'{0}'下的类别", sectName);
        }

        protected override void OnCurrentSpecChanged(NodeObject spec)
        {
            RefreshCateList();
        }

        /// <summary>
        /// Returns the section's categories, those referenced by the current spec first and the
        /// rest after them, each group keeping sub-object order. Example: sub objects [A, B, C]
        /// with only C referenced gives [C, A, B]. Sub objects that are not categories are skipped,
        /// and a null reference list puts every category in the unreferenced group. The returned
        /// list is the one shown in the grid, so its indices match row indices. A null section
        /// clears the grid and returns null.
        /// </summary>
        protected List<NodeObject> UpdateCateList(NodeObject sect)
        {
            if (sect != null)
            {
                List<NodeObject> beRefedCates = new List<NodeObject>();
                List<NodeObject> notReferedCates = new List<NodeObject>();
                //对象库中的全部标准件类别
                foreach (NodeObject node in sect.SubObjects)
                {
                    //判断某类别是否被当前等级引用, 若引用集合为空则归入未引用类别
                    if (node is Category)
                        (((ApplicationService.ConfigService.AllCateReferSpec == null) ||
                              !ApplicationService.ConfigService.AllCateReferSpec.Contains(node)) ?
                              notReferedCates : beRefedCates).Add(node);
                }
                beRefedCates.AddRange(notReferedCates);//集合相加
                this.m_dgForSectionCate.SetContent(sect, "CATE", beRefedCates, true, false);
                return beRefedCates;
            }
            else
            {
                this.m_dgForSectionCate.SetContentNull();
                return null;
            }
        }
        /// <summary>
        /// 获得当前部件层中被选择的元件。
        /// </summary>
        /// <returns></returns>
        internal CatalogueComponent GetActiveCatalogueComponent()
        {
            // Returns null when there is no current row, when it is the new-row placeholder, or
            // when it has no tag.
            ControlDataGridViewEx dgForScom = m_dgForScom.DataGridViewEx;
            if (dgForScom == null || dgForScom.CurrentRow == null || dgForScom.CurrentRow.IsNewRow)
                return null;
            TagOfRow tag = dgForScom.CurrentRow.Tag as TagOfRow;
            if (tag == null)
                return null;
            NodeObject obj = tag.Node;

            EditServiceForScom editService = m_dgForScom.EditService as EditServiceForScom;
            // A tagged row without a node has not been saved yet, so the edit service builds a
            // component from the row's cells. An existing node is built from its modified row
            // values instead.
            if (obj == null)
            {
                return editService.ApplyRowNewForScomParam(
                      m_dgForScom.OwnerObject as Category, dgForScom.CurrentRow);
            }
            else
            {
                return editService.ApplyRowModifyForScomParam(
                      m_dgForScom.OwnerObject as Category, dgForScom.CurrentRow);
            }
        }
        /// <summary>
        /// Returns a clone of the point grid's owner in which the sub object whose Id equals pp.Id
        /// is replaced by pp, by position. Example: children [p1, p2, p3] with a modified p2 give
        /// [p1, p2', p3]. If no Id matches, the clone comes back unchanged. The result is null when
        /// pp or the owner is null or the clone is not a GTPortSet.
        /// </summary>
        internal GTPortSet GetActivePortSet(GTPPoint pp)
        {
            //获得新的端口集（整个集合）,如果集合对象为null则不新建返回为null
            if (pp == null)
                return null;
            NodeObject ps = m_dgForPoint.OwnerObject;
            if (ps == null)
                return null;
            //为避免更改ownerObject的属性，复制一个新对象以临时保存更改
            ps = ps.Clone() as NodeObject;
            foreach (NodeObject node in ps.SubObjects)
            {
                if (node.Id == pp.Id)
                {
                    //对当前端口ps.SubObjects => node的值，索引和GTPPoint复制列表是一致的
                    ps.SubObjects[ps.SubObjects.IndexOf(node)] = pp;
                    break;
                }
            }
            return ps as GTPortSet;
        }
        /// <summary>
        /// 调用此方法前过滤了新的空端口，返回为null只可能是方法参数为null，当设置显示内容为空、无内容时或有端口内容但没有选择端口并调用此方法才会出现;
        /// 此方法不会对端口进行更改，仅创建，也因此它可以随意的将对象全部属性值放入图形显示区域，从下拉菜单单种类切换开始到此方法的成
        /// 员必须都是保存在当前editService中的，下拉菜单切换靠的输入参数中对象的ParentID，而这个对象又是从此editService中按GTPPoint
        /// 的ParentID提取的，对象修改时全部属性在下面列表中选多行时匹配有问题，所以不要在这个方法中对对象修改。
        /// </summary>
        /// <returns></returns>
        internal GTPPoint GetActivePort()
        {
            // 获得新的端口
            ControlDataGridViewEx dgv = m_dgForPoint.DataGridViewEx;
            // Same guards as GetActiveCatalogueComponent, and a row without a node also gives
            // null. The result is null when the clone is not a GTPPoint.
            if (dgv == null || dgv.CurrentRow == null || dgv.CurrentRow.IsNewRow)
                return null;
            TagOfRow tag = dgv.CurrentRow.Tag as TagOfRow;
            if (tag == null || tag.Node == null)
                return null;
            return tag.Node.Clone() as GTPPoint;
        }

        /// <summary>
        /// Loads one category into every detail tab, or clears them all for null. The
        /// CateEditorInfo is rebuilt first so the geometry editor and port set see the new
        /// category.
        /// </summary>
        protected void UpdateCate(Category cate)
        {
            this.m_currentCate = cate;
            m_currentCateEditorInfo = new CateEditorInfo();
            if (cate != null)
            {
                //Load cate All properties
                #region load cate all properties
                cate.Accessor.GetTree(cate.Id);
                #endregion
                // The component edit service is looked up by the category's GType, so different
                // category types can use different component services. The spec-transaction
                // handler is attached only once per service.
                EditServiceForScom es = (EditServiceForScom)EditServiceManager.Instance.GetEditService(
                      "SCOM", cate.GType);
                if (!es.IsEventSpecTransactionOccurredAttached(this))
                {
                    es.eSpecTransactionOccurred += new dSpecTransactionOccurred(m_controlCateEditor_eSpecTransactionOccurred);
                }
                m_currentScomEditor = es;
                this.m_dgForScom.Initialize(CurrentConfigService.Config, es);
                // 显示字段加上几何图形
                this.m_dgForScom.SetContent(cate, "SCOM", null, true, true);
                this.m_dgGmEditor.SetContent(cate.GetGeometrySet(), m_currentCateEditorInfo);
                //详细文本
                this.m_dgDtextEditor.SetContent(cate, "SDTE", true);
                this.m_dgForText.SetContent(cate, "TEXT", true);
                this.m_dgForData.SetContent(cate.GetDataSet(), "DATA", true);
                // Passing true lets UpdatePortSet pick the first non-empty port kind and load its
                // ports.
                UpdatePortSet(cate.GetPortSet(), true);
                this.m_dgForBoltSet.SetContent(cate, "BTSE", true);
                // Row 0 is selected and its ports are shown only when the bolt grid has more than
                // one row; otherwise the port grid is cleared so no stale ports remain.
                if (this.m_dgForBoltSet.DataGridViewEx.Rows.Count > 1)
                {
                    this.m_dgForBoltSet.DataGridViewEx.Rows[0].Selected = true;
                    TagOfRow tag = (TagOfRow)this.m_dgForBoltSet.DataGridViewEx.Rows[0].Tag;
                    m_dgForBoltPort.SetContent(tag.Node, "BLTP", true);
                }
                else
                {
                    m_dgForBoltPort.SetContentNull();
                }
            }
            else
            {
                // The geometry editor is cleared with a null set and a null info object, while the
                // info field itself keeps the fresh instance made above.
                this.m_dgForScom.SetContentNull();
                this.m_dgForText.SetContentNull();
                this.m_dgForData.SetContentNull();
                this.m_dgForPoint.SetContentNull();
                this.m_dgForBoltSet.SetContentNull();
                this.m_dgForBoltPort.SetContentNull();
                this.m_dgGmEditor.SetContent(null, null);
                this.m_dgDtextEditor.SetContentNull();
            }
        }
        protected void RefreshCateList()
        {
            // The current section may be null, in which case UpdateCateList clears the section
            // grid and returns null.
            List<NodeObject> nodeList = UpdateCateList(ApplicationService.ConfigService.CurrentSect);//当前专业全部模块（引用模块除外）和引用模块
            //相同结构更改，并让指定编辑类型显示在第一项
            if (nodeList != null && nodeList.Contains(this.m_currentCate))
            {
                // Indices in the returned list match grid rows, so the open category's row is
                // selected again after the refresh.
                int index = nodeList.IndexOf(this.m_currentCate);
                m_dgForSectionCate.SetRowSelected(index);
            }
            //UpdateCateList方法内已经得到了引用模块id集JOIN出的集合，故section不用另写方法
            NodeObject sect = CurrentConfigService.CurrentSect;
            string sectName = sect != null ? sect.GetNavigationName() : ClassRelationManager.Instance.GetNameByType("SECT");
            m_tPageCateOfSection.Text = string.Format("'{0}'下的类别", sectName);

            #region Spec
            List<NodeObject> cateList = ApplicationService.ConfigService.AllCateReferSpec;
            // A null or empty reference list clears the spec tab; otherwise the list is shown
            // without an owner object.
            if (cateList == null || cateList.Count == 0)
            {
                this.m_dgForSpecCate.SetContentNull();
            }
            else
            {
                this.m_dgForSpecCate.SetContent(null, null, cateList, true, false);
            }
            NodeObject spec = CurrentConfigService.CurrentSpec;
            // The sectName variable is reused here for the spec's name.
            sectName = spec != null ? spec.GetNavigationName() : ClassRelationManager.Instance.GetNameByType("SPEC");
            this.m_tPageCateOfSpec.Text = string.Format("'{0}'包含的类别", sectName);
            #endregion
        }
        /// <summary>
        /// Rebuilds the port-kind combo box for a port set and, depending on bUpdateSub, selects a
        /// kind. IsUpdataing stays true during the rebuild, so the SelectedIndexChanged events
        /// raised by clearing and adding items return early in the handler.
        /// </summary>
        protected void UpdatePortSet(NodeObject portSet, bool bUpdateSub)
        {
            IsUpdataing = true;
            if (portSet == null)
            {
                m_comboBoxPortKind.Tag = null;
                m_comboBoxPortKind.SelectedItem = null;
                m_comboBoxPortKind.Items.Clear();
                m_dgForPoint.SetContentNull();
            }
            else
            {
                // Children are grouped by type code; children of any other type are not counted in
                // any item.
                List<NodeObject> axs = new List<NodeObject>();
                List<NodeObject> cas = new List<NodeObject>();
                List<NodeObject> misc = new List<NodeObject>();
                foreach (NodeObject node in portSet.SubObjects)
                {
                    switch (node.Type)
                    {
                        case "PTAX":
                            axs.Add(node);
                            break;
                        case "PTCA":
                            cas.Add(node);
                            break;
                        case "PTMI":
                            misc.Add(node);
                            break;
                    }
                }
                //动态更新端口集comboBox
                int index = m_comboBoxPortKind.SelectedIndex;
                m_comboBoxPortKind.Items.Clear();
                // Each item shows the type's display name right-aligned to eight characters plus
                // its count, for example "    Name(共2项)" for two ports; the Tag holds the type
                // code.
                m_comboBoxPortKind.Items.Add(new ComboBoxItem(
                      string.Format("{0, 8}(共{1}项)",
                            ClassRelationManager.Instance.GetNameByType("PTAX"), axs.Count), "PTAX"));
                m_comboBoxPortKind.Items.Add(new ComboBoxItem(
                     string.Format("{0, 8}(共{1}项)",
                           ClassRelationManager.Instance.GetNameByType("PTCA"), cas.Count), "PTCA"));
                m_comboBoxPortKind.Items.Add(new ComboBoxItem(
                     string.Format("{0, 8}(共{1}项)",
                           ClassRelationManager.Instance.GetNameByType("PTMI"), misc.Count), "PTMI"));
                m_comboBoxPortKind.SelectedItem = null;
                m_comboBoxPortKind.Tag = portSet;
                //数据初始化
                if (bUpdateSub)
                {
                    // The guard is lowered before SelectedIndex is set, so the handler really
                    // loads the point grid. Example: counts PTAX 0, PTCA 4, PTMI 1 select index 1.
                    // With all three at zero nothing is selected and the grid is not reloaded.
                    IsUpdataing = false;
                    if (axs.Count > 0)
                    {
                        m_comboBoxPortKind.SelectedIndex = 0;
                    }
                    else if (cas.Count > 0)
                    {
                        m_comboBoxPortKind.SelectedIndex = 1;
                    }
                    else if (misc.Count > 0)
                    {
                        m_comboBoxPortKind.SelectedIndex = 2;
                    }
                }
                else if (m_dgForPoint.DataGridViewEx.Rows.Count > 1)
                {
                    // The guard is still raised, so restoring the old index only updates the combo
                    // box and leaves the point grid's rows as they are.
                    m_comboBoxPortKind.SelectedIndex = index;
                }
            }
            if (m_currentCateEditorInfo != null)
            {
                // The preview's temporary port set follows the set shown here; a set that is not a
                // GTPortSet, or null, gives null.
                m_currentCateEditorInfo.TempPortSet = portSet as GTPortSet;
            }
            IsUpdataing = false;
        }
        protected void UpdatePortComboBox(NodeObject portSet)
        {
            // Refreshes the kind names and counts only, keeping the point grid's content.
            UpdatePortSet(portSet, false);
        }
    }
}
