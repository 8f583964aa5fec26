using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using System.Text.RegularExpressions;
using Pelretec.Design.StructureTransaction.StructCommon;
using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructureTransaction.BeamsColumns
{
    public class selectSctnProfileForm : PelretecBaseForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>


        #region 组件设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (sellaRaControl1 != null)
            {
                sellaRaControl1.Dispose();
            }
            if(disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox usedrecordcomboBox;
        private System.Windows.Forms.GroupBox simpleStylegroupBox;
        private System.Windows.Forms.Button okbutton;
        private System.Windows.Forms.Button applybutton;
        private System.Windows.Forms.Button quitbutton;
        private System.Windows.Forms.TreeView profiletreeView;
        private System.Windows.Forms.ComboBox standardcomboBox;
        private System.Windows.Forms.Button filterbutton;
        private System.Windows.Forms.TextBox filtertextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ImageList ProfileimageList;
        private System.Windows.Forms.CheckBox formstylecheckBox;
        private System.Windows.Forms.ProgressBar profileprogressBar;
        private Pelretec.Forms.DwgViewerUI.SellaRaControl sellaRaControl1;
        private Pelretec.Forms.ListViewEx.ListViewEx attributelistView;
        private System.Windows.Forms.GroupBox picturegroupBox;
        private System.Windows.Forms.GroupBox attributegroupBox;
        private System.Windows.Forms.ColumnHeader PropertiescolumnHeader;
        private System.Windows.Forms.ColumnHeader flagcolumnHeader;
        private System.Windows.Forms.ColumnHeader valuecolumnHeader;
        private System.Windows.Forms.GroupBox plinegroupBox;
        private Pelretec.Design.StructureTransaction.BeamsColumns.PlineFlagCombobox JointplineFlagCombobox;
        private Pelretec.Design.StructureTransaction.BeamsColumns.PlineFlagCombobox MemberplineFlagCombobox;
        private Pelretec.Design.StructureTransaction.BeamsColumns.PlineFlagCombobox justfplineFlagCombobox;
        private System.Windows.Forms.Label jointlabel;
        private System.Windows.Forms.Label memberlabel;
        private System.Windows.Forms.Label justifylabel;
        private System.Windows.Forms.SplitContainer splitContainer1;

        private Pelretec.FrameWork.NodeObject m_currentSelect = null;           //当前选择的项

        public profileSelectEventHandler Profileselected;

        private Pelretec.FrameWork.PelretecEnum m_SpecType = PelretecEnum.DStructSectionType;

        public Pelretec.FrameWork.PelretecEnum SpecType
        {
            get { return m_SpecType; }
            set { m_SpecType = value; }
        }

        public bool IsSTL
        {
            get
            {
                return m_SpecType == PelretecEnum.DStructSectionType;
            }
        }

        public bool IsWall
        {
            get
            {
                return m_SpecType == PelretecEnum.DWallSteel;
            }
        }

        public bool IsWallFitting
        {
            get
            {
                return m_SpecType == PelretecEnum.DWallFittingSteel;
            }
        }

        public bool IsFloorFitting
        {
            get
            {
                return m_SpecType == PelretecEnum.DFloorFittingSteel;
            }
        }

        public static void DettachEvent(profileSelectEventHandler handle)
        {
            if (handle != null && PelretecBaseForm.IsWindowExist(typeof(selectSctnProfileForm)))
            {
                Form form = PelretecBaseForm.FindWindowCreated(typeof(selectSctnProfileForm));
                if (form != null)
                {
                    selectSctnProfileForm profileForm = form as selectSctnProfileForm;
                    profileForm.Profileselected -= handle;
                }
            }
        }

        private bool m_isWall = false;

        private Point PosfilterButton = new Point(0, 0);
        private Point PosFormStyle = new Point(0, 0);

        private Size m_lastFormSize = new Size(0, 0);

        private int irecordComboboxwidth;
        private int iprofileStandardwidth;
        private int iprofileListViewwidth;
        private int ifilterTextBoxwidth;
        private int isimpleStylegroupwidth;
        private int iprofileprogressBarwidth;

        private int iplinegroupBox;
        private int ijustfplineFlagCombobox;
        private int ipicturegroupBox;

        private int isellaRaControl1;
        private int iattributegroupBox;
        private int iattributelistView;

        private int imemberFlagCombobox;
        private int iJointLineCombobox;

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(selectSctnProfileForm));
            this.label1 = new System.Windows.Forms.Label();
            this.usedrecordcomboBox = new System.Windows.Forms.ComboBox();
            this.simpleStylegroupBox = new System.Windows.Forms.GroupBox();
            this.profileprogressBar = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.filterbutton = new System.Windows.Forms.Button();
            this.filtertextBox = new System.Windows.Forms.TextBox();
            this.standardcomboBox = new System.Windows.Forms.ComboBox();
            this.profiletreeView = new System.Windows.Forms.TreeView();
            this.ProfileimageList = new System.Windows.Forms.ImageList(this.components);
            this.okbutton = new System.Windows.Forms.Button();
            this.applybutton = new System.Windows.Forms.Button();
            this.quitbutton = new System.Windows.Forms.Button();
            this.formstylecheckBox = new System.Windows.Forms.CheckBox();
            this.sellaRaControl1 = new Pelretec.Forms.DwgViewerUI.SellaRaControl();
            this.attributelistView = new Pelretec.Forms.ListViewEx.ListViewEx();
            this.PropertiescolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.flagcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.valuecolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.picturegroupBox = new System.Windows.Forms.GroupBox();
            this.attributegroupBox = new System.Windows.Forms.GroupBox();
            this.plinegroupBox = new System.Windows.Forms.GroupBox();
            this.jointlabel = new System.Windows.Forms.Label();
            this.memberlabel = new System.Windows.Forms.Label();
            this.JointplineFlagCombobox = new Pelretec.Design.StructureTransaction.BeamsColumns.PlineFlagCombobox();
            this.MemberplineFlagCombobox = new Pelretec.Design.StructureTransaction.BeamsColumns.PlineFlagCombobox();
            this.justfplineFlagCombobox = new Pelretec.Design.StructureTransaction.BeamsColumns.PlineFlagCombobox();
            this.justifylabel = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.simpleStylegroupBox.SuspendLayout();
            this.picturegroupBox.SuspendLayout();
            this.attributegroupBox.SuspendLayout();
            this.plinegroupBox.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "截面名称:";
            // 
            // usedrecordcomboBox
            // 
            this.usedrecordcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.usedrecordcomboBox.FormattingEnabled = true;
            this.usedrecordcomboBox.Location = new System.Drawing.Point(62, 6);
            this.usedrecordcomboBox.Name = "usedrecordcomboBox";
            this.usedrecordcomboBox.Size = new System.Drawing.Size(193, 20);
            this.usedrecordcomboBox.TabIndex = 1;
            this.usedrecordcomboBox.SelectedIndexChanged += new System.EventHandler(this.usedRecordSelectedChanged);
            // 
            // simpleStylegroupBox
            // 
            this.simpleStylegroupBox.Controls.Add(this.profileprogressBar);
            this.simpleStylegroupBox.Controls.Add(this.label3);
            this.simpleStylegroupBox.Controls.Add(this.filterbutton);
            this.simpleStylegroupBox.Controls.Add(this.filtertextBox);
            this.simpleStylegroupBox.Controls.Add(this.standardcomboBox);
            this.simpleStylegroupBox.Controls.Add(this.profiletreeView);
            this.simpleStylegroupBox.Location = new System.Drawing.Point(5, 32);
            this.simpleStylegroupBox.Name = "simpleStylegroupBox";
            this.simpleStylegroupBox.Size = new System.Drawing.Size(250, 390);
            this.simpleStylegroupBox.TabIndex = 2;
            this.simpleStylegroupBox.TabStop = false;
            // 
            // profileprogressBar
            // 
            this.profileprogressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.profileprogressBar.Location = new System.Drawing.Point(0, 348);
            this.profileprogressBar.Name = "profileprogressBar";
            this.profileprogressBar.Size = new System.Drawing.Size(248, 10);
            this.profileprogressBar.TabIndex = 6;
            this.profileprogressBar.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "标准:";
            // 
            // filterbutton
            // 
            this.filterbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.filterbutton.Location = new System.Drawing.Point(202, 362);
            this.filterbutton.Name = "filterbutton";
            this.filterbutton.Size = new System.Drawing.Size(47, 23);
            this.filterbutton.TabIndex = 3;
            this.filterbutton.Text = "过滤";
            this.filterbutton.UseVisualStyleBackColor = true;
            this.filterbutton.Click += new System.EventHandler(this.filterbutton_Click);
            // 
            // filtertextBox
            // 
            this.filtertextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.filtertextBox.Location = new System.Drawing.Point(0, 363);
            this.filtertextBox.Name = "filtertextBox";
            this.filtertextBox.Size = new System.Drawing.Size(196, 21);
            this.filtertextBox.TabIndex = 2;
            this.filtertextBox.Text = "*";
            // 
            // standardcomboBox
            // 
            this.standardcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.standardcomboBox.FormattingEnabled = true;
            this.standardcomboBox.Location = new System.Drawing.Point(57, 13);
            this.standardcomboBox.Name = "standardcomboBox";
            this.standardcomboBox.Size = new System.Drawing.Size(192, 20);
            this.standardcomboBox.TabIndex = 1;
            this.standardcomboBox.SelectedIndexChanged += new System.EventHandler(this.standardcomboBox_SelectedIndexChanged);
            // 
            // profiletreeView
            // 
            this.profiletreeView.HideSelection = false;
            this.profiletreeView.ImageIndex = 0;
            this.profiletreeView.ImageList = this.ProfileimageList;
            this.profiletreeView.Location = new System.Drawing.Point(0, 39);
            this.profiletreeView.Name = "profiletreeView";
            this.profiletreeView.SelectedImageIndex = 0;
            this.profiletreeView.Size = new System.Drawing.Size(249, 319);
            this.profiletreeView.TabIndex = 0;
            this.profiletreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.profiletreeView_NodeMouseDoubleClick);
            this.profiletreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.profiletreeView_BeforeExpand);
            this.profiletreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.profiletreeView_AfterSelect);
            // 
            // ProfileimageList
            // 
            this.ProfileimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ProfileimageList.ImageStream")));
            this.ProfileimageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ProfileimageList.Images.SetKeyName(0, "TeklaStructures_resources_PROFILE_LIBRARY.ico");
            this.ProfileimageList.Images.SetKeyName(1, "TeklaStructures_resources_PROFILE_PARAMETRIC.ico");
            this.ProfileimageList.Images.SetKeyName(2, "_resources_PROFILE_RULE.ico");
            // 
            // okbutton
            // 
            this.okbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okbutton.Location = new System.Drawing.Point(4, 450);
            this.okbutton.Name = "okbutton";
            this.okbutton.Size = new System.Drawing.Size(48, 23);
            this.okbutton.TabIndex = 3;
            this.okbutton.Text = "确定";
            this.okbutton.UseVisualStyleBackColor = true;
            this.okbutton.Click += new System.EventHandler(this.okbutton_Click);
            // 
            // applybutton
            // 
            this.applybutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.applybutton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.applybutton.Location = new System.Drawing.Point(64, 450);
            this.applybutton.Name = "applybutton";
            this.applybutton.Size = new System.Drawing.Size(53, 23);
            this.applybutton.TabIndex = 4;
            this.applybutton.Text = "应用";
            this.applybutton.UseVisualStyleBackColor = true;
            this.applybutton.Click += new System.EventHandler(this.applybutton_Click);
            // 
            // quitbutton
            // 
            this.quitbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.quitbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.quitbutton.Location = new System.Drawing.Point(548, 450);
            this.quitbutton.Name = "quitbutton";
            this.quitbutton.Size = new System.Drawing.Size(49, 23);
            this.quitbutton.TabIndex = 5;
            this.quitbutton.Text = "退出";
            this.quitbutton.UseVisualStyleBackColor = true;
            this.quitbutton.Click += new System.EventHandler(this.quitbutton_Click);
            // 
            // formstylecheckBox
            // 
            this.formstylecheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.formstylecheckBox.AutoSize = true;
            this.formstylecheckBox.Checked = true;
            this.formstylecheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.formstylecheckBox.Location = new System.Drawing.Point(183, 428);
            this.formstylecheckBox.Name = "formstylecheckBox";
            this.formstylecheckBox.Size = new System.Drawing.Size(72, 16);
            this.formstylecheckBox.TabIndex = 6;
            this.formstylecheckBox.Text = "显示细部";
            this.formstylecheckBox.UseVisualStyleBackColor = true;
            this.formstylecheckBox.CheckedChanged += new System.EventHandler(this.formstylecheckBox_CheckedChanged);
            // 
            // sellaRaControl1
            // 
            this.sellaRaControl1.BackColor = System.Drawing.SystemColors.ControlText;
            this.sellaRaControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sellaRaControl1.Location = new System.Drawing.Point(3, 17);
            this.sellaRaControl1.Name = "sellaRaControl1";
            this.sellaRaControl1.Size = new System.Drawing.Size(324, 176);
            this.sellaRaControl1.TabIndex = 7;
            // 
            // attributelistView
            // 
            this.attributelistView.AllowColumnReorder = true;
            this.attributelistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PropertiescolumnHeader,
            this.flagcolumnHeader,
            this.valuecolumnHeader});
            this.attributelistView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attributelistView.DoubleClickActivation = false;
            this.attributelistView.FullRowSelect = true;
            this.attributelistView.Location = new System.Drawing.Point(3, 17);
            this.attributelistView.Name = "attributelistView";
            this.attributelistView.Size = new System.Drawing.Size(324, 116);
            this.attributelistView.TabIndex = 8;
            this.attributelistView.UseCompatibleStateImageBehavior = false;
            this.attributelistView.View = System.Windows.Forms.View.Details;
            this.attributelistView.SubItemClicked += new Pelretec.Forms.ListViewEx.SubItemEventHandler(this.attributelistView_SubItemClicked);
            this.attributelistView.SubItemEndEditing += new Pelretec.Forms.ListViewEx.SubItemEndEditingEventHandler(this.attributelistView_SubItemEndEditing);
            // 
            // PropertiescolumnHeader
            // 
            this.PropertiescolumnHeader.Text = "属性";
            // 
            // flagcolumnHeader
            // 
            this.flagcolumnHeader.Text = "符号";
            // 
            // valuecolumnHeader
            // 
            this.valuecolumnHeader.Text = "值";
            // 
            // picturegroupBox
            // 
            this.picturegroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.picturegroupBox.Controls.Add(this.sellaRaControl1);
            this.picturegroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picturegroupBox.Location = new System.Drawing.Point(0, 0);
            this.picturegroupBox.Name = "picturegroupBox";
            this.picturegroupBox.Size = new System.Drawing.Size(330, 196);
            this.picturegroupBox.TabIndex = 9;
            this.picturegroupBox.TabStop = false;
            this.picturegroupBox.Text = "图片";
            // 
            // attributegroupBox
            // 
            this.attributegroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.attributegroupBox.Controls.Add(this.attributelistView);
            this.attributegroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attributegroupBox.Location = new System.Drawing.Point(0, 0);
            this.attributegroupBox.Name = "attributegroupBox";
            this.attributegroupBox.Size = new System.Drawing.Size(330, 136);
            this.attributegroupBox.TabIndex = 10;
            this.attributegroupBox.TabStop = false;
            this.attributegroupBox.Text = "属性";
            // 
            // plinegroupBox
            // 
            this.plinegroupBox.Controls.Add(this.jointlabel);
            this.plinegroupBox.Controls.Add(this.memberlabel);
            this.plinegroupBox.Controls.Add(this.JointplineFlagCombobox);
            this.plinegroupBox.Controls.Add(this.MemberplineFlagCombobox);
            this.plinegroupBox.Controls.Add(this.justfplineFlagCombobox);
            this.plinegroupBox.Controls.Add(this.justifylabel);
            this.plinegroupBox.Location = new System.Drawing.Point(266, 12);
            this.plinegroupBox.Name = "plinegroupBox";
            this.plinegroupBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.plinegroupBox.Size = new System.Drawing.Size(336, 90);
            this.plinegroupBox.TabIndex = 11;
            this.plinegroupBox.TabStop = false;
            this.plinegroupBox.Text = "对齐标记设置";
            // 
            // jointlabel
            // 
            this.jointlabel.AutoSize = true;
            this.jointlabel.Location = new System.Drawing.Point(6, 68);
            this.jointlabel.Name = "jointlabel";
            this.jointlabel.Size = new System.Drawing.Size(47, 12);
            this.jointlabel.TabIndex = 5;
            this.jointlabel.Text = "连接线:";
            // 
            // memberlabel
            // 
            this.memberlabel.AutoSize = true;
            this.memberlabel.Location = new System.Drawing.Point(5, 46);
            this.memberlabel.Name = "memberlabel";
            this.memberlabel.Size = new System.Drawing.Size(47, 12);
            this.memberlabel.TabIndex = 4;
            this.memberlabel.Text = "图  线:";
            // 
            // JointplineFlagCombobox
            // 
            this.JointplineFlagCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.JointplineFlagCombobox.FormattingEnabled = true;
            this.JointplineFlagCombobox.Location = new System.Drawing.Point(86, 65);
            this.JointplineFlagCombobox.Name = "JointplineFlagCombobox";
            this.JointplineFlagCombobox.Size = new System.Drawing.Size(242, 20);
            this.JointplineFlagCombobox.TabIndex = 2;
            // 
            // MemberplineFlagCombobox
            // 
            this.MemberplineFlagCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MemberplineFlagCombobox.FormattingEnabled = true;
            this.MemberplineFlagCombobox.Location = new System.Drawing.Point(86, 43);
            this.MemberplineFlagCombobox.Name = "MemberplineFlagCombobox";
            this.MemberplineFlagCombobox.Size = new System.Drawing.Size(242, 20);
            this.MemberplineFlagCombobox.TabIndex = 1;
            // 
            // justfplineFlagCombobox
            // 
            this.justfplineFlagCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.justfplineFlagCombobox.FormattingEnabled = true;
            this.justfplineFlagCombobox.Location = new System.Drawing.Point(86, 21);
            this.justfplineFlagCombobox.Name = "justfplineFlagCombobox";
            this.justfplineFlagCombobox.Size = new System.Drawing.Size(242, 20);
            this.justfplineFlagCombobox.TabIndex = 0;
            // 
            // justifylabel
            // 
            this.justifylabel.AutoSize = true;
            this.justifylabel.Location = new System.Drawing.Point(3, 24);
            this.justifylabel.Name = "justifylabel";
            this.justifylabel.Size = new System.Drawing.Size(47, 12);
            this.justifylabel.TabIndex = 3;
            this.justifylabel.Text = "对齐线:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.splitContainer1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.splitContainer1.Location = new System.Drawing.Point(266, 108);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.picturegroupBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.attributegroupBox);
            this.splitContainer1.Size = new System.Drawing.Size(330, 336);
            this.splitContainer1.SplitterDistance = 196;
            this.splitContainer1.TabIndex = 12;
            // 
            // selectSctnProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 475);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.plinegroupBox);
            this.Controls.Add(this.formstylecheckBox);
            this.Controls.Add(this.quitbutton);
            this.Controls.Add(this.applybutton);
            this.Controls.Add(this.okbutton);
            this.Controls.Add(this.simpleStylegroupBox);
            this.Controls.Add(this.usedrecordcomboBox);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "selectSctnProfileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择截面";
            this.Load += new System.EventHandler(this.selectSctnProfileForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.selectSctnProfileForm_FormClosing);
            this.Resize += new System.EventHandler(this.selectSctnProfileForm_Resize);
            this.simpleStylegroupBox.ResumeLayout(false);
            this.simpleStylegroupBox.PerformLayout();
            this.picturegroupBox.ResumeLayout(false);
            this.attributegroupBox.ResumeLayout(false);
            this.plinegroupBox.ResumeLayout(false);
            this.plinegroupBox.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

        TextBox m_editorForAttribute;               //用于更改属性

        public selectSctnProfileForm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            m_editorForAttribute = new TextBox();

            
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void quitbutton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool OnApply()
        {
            OnAttributelistViewModify();
            if (profiletreeView.SelectedNode != null && profiletreeView.SelectedNode.Tag != null && profiletreeView.SelectedNode.Tag is Spco)
            {
                if (Profileselected != null)
                {
                    sctnProfileSetting setting = new sctnProfileSetting();
                    setting.JustificationLine = justfplineFlagCombobox.Text;
                    setting.JointLine = JointplineFlagCombobox.Text;
                    setting.MemberLine = MemberplineFlagCombobox.Text;

                    setting.ProfileRef = profiletreeView.SelectedNode.Tag as NodeObject;
                    setting.ProfileName = profiletreeView.SelectedNode.Text;

                    if (Profileselected != null)
                    {
                        Profileselected(setting);
                    }
                }
                InsertCurrentItem(profiletreeView.SelectedNode);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 应用按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void applybutton_Click(object sender, EventArgs e)
        {
            if (!OnApply())
            {
                System.Windows.Forms.MessageBox.Show("请选择合适的截面类型.");
            }            
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okbutton_Click(object sender, EventArgs e)
        {
            if (!OnApply())
            {
                System.Windows.Forms.MessageBox.Show("请选择合适的截面类型.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();            
        }

        /// <summary>
        /// 双击后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void profiletreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag != null && e.Node.Tag is Spco)
            {
                m_currentSelect = e.Node.Tag as NodeObject;

                if (IsWallFitting || IsFloorFitting)
                {
                    justfplineFlagCombobox.InitPline(m_currentSelect as Spco, true);
                    JointplineFlagCombobox.InitPline(m_currentSelect as Spco, true);
                    MemberplineFlagCombobox.InitPline(m_currentSelect as Spco, true);
                }
                else
                {
                    justfplineFlagCombobox.InitPline(m_currentSelect as Spco, false);
                    JointplineFlagCombobox.InitPline(m_currentSelect as Spco, false);
                    MemberplineFlagCombobox.InitPline(m_currentSelect as Spco, false);
                }

                CreateListView(m_currentSelect as Spco);

                InsertCurrentItem(e.Node);
            }
        }

        /// <summary>
        /// 插入并选择当前项
        /// </summary>
        /// <param name="eNode"></param>
        private void InsertCurrentItem(TreeNode eNode)
        {
            string s = "";
            if (eNode.Text != null)
            {
                s = eNode.Text;
            }

            ItemClass item = new ItemClass(s);
            item.Add("NODE", eNode.Tag);

            if (usedrecordcomboBox.Items.Contains(item))
            {
                usedrecordcomboBox.Items.Remove(item);
            }

            int i = usedrecordcomboBox.Items.Add(item);
            usedrecordcomboBox.SelectedIndex = i;
        }

        private void InsertCurrentItem(NodeObject eNode)
        {
            if (eNode is Spco)
            {
                string name = GetDescriptionFromSpco(eNode as Spco);
                ItemClass item = new ItemClass(name);
                item.Add("NODE", eNode);

                if (usedrecordcomboBox.Items.Contains(item))
                {
                    usedrecordcomboBox.Items.Remove(item);
                }

                int i = usedrecordcomboBox.Items.Add(item);
                usedrecordcomboBox.SelectedIndex = i;
            }
        }


        /// <summary>
        /// 截面类型ComboBox初始化
        /// </summary>
        private void InitstandardcomboBoxItem()
        {
            standardcomboBox.Items.Clear();
            IList<Spec> listOfSpec;
            if (IsFloorFitting)
            {
                listOfSpec = Pelretec.Catalogue.Interface.SpecInterface.ListOfSpecByType(PelretecEnum.DFloorFittingSteel);
                this.Text = "选择板配件类型";
                MemberplineFlagCombobox.Enabled = false;
                justfplineFlagCombobox.Enabled = false;
                JointplineFlagCombobox.Enabled = false;
            }
            else if (IsWallFitting)
            {
                listOfSpec = Pelretec.Catalogue.Interface.SpecInterface.ListOfSpecByType(PelretecEnum.DWallFittingSteel);
                this.Text = "选择墙配件类型";
                MemberplineFlagCombobox.Enabled = false;
                justfplineFlagCombobox.Enabled = false;
                JointplineFlagCombobox.Enabled = false;
            }
            else if (IsWall)
            {
                listOfSpec = Pelretec.Catalogue.Interface.SpecInterface.ListOfSpecByType(PelretecEnum.DWallSteel);
                this.Text = "选择墙类型";
                MemberplineFlagCombobox.Enabled = true;
                justfplineFlagCombobox.Enabled = true;
                JointplineFlagCombobox.Enabled = true;
            }
            else
            {
                MemberplineFlagCombobox.Enabled = true;
                justfplineFlagCombobox.Enabled = true;
                JointplineFlagCombobox.Enabled = true;
                listOfSpec = Pelretec.Catalogue.Interface.SpecInterface.ListOfSpecByType(PelretecEnum.DStructSectionType);
            }

            foreach (Spec spec in listOfSpec)
            {
                string s = spec.Description;
                if (s == null)
                {
                    s = spec.Name;
                }

                ItemClass cpt = new ItemClass(s);
                cpt.Add("SPEC", spec);
                standardcomboBox.Items.Add(cpt);
            }

            if (standardcomboBox.Items.Count > 0)
            {
                standardcomboBox.SelectedIndex = 0;
            }
        }

        private void Init()
        {
            m_lastFormSize = Size;

            irecordComboboxwidth = usedrecordcomboBox.Width;
            iprofileStandardwidth = standardcomboBox.Width;
            iprofileListViewwidth = profiletreeView.Width;
            ifilterTextBoxwidth = filtertextBox.Width;
            isimpleStylegroupwidth = simpleStylegroupBox.Width;
            iprofileprogressBarwidth = profileprogressBar.Width;

            iplinegroupBox = plinegroupBox.Width;
            ijustfplineFlagCombobox = justfplineFlagCombobox.Width;
            ipicturegroupBox = picturegroupBox.Width;

            isellaRaControl1 = sellaRaControl1.Width;
            iattributegroupBox = attributegroupBox.Width;
            iattributelistView = attributelistView.Width;

            imemberFlagCombobox = MemberplineFlagCombobox.Width;
            iJointLineCombobox = JointplineFlagCombobox.Width;

            PosfilterButton = this.filterbutton.Location;
            PosFormStyle = this.formstylecheckBox.Location;

            formstylecheckBox.Checked = true;
        }

        #region 事件处理

        private void selectSctnProfileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
            Visible = false;
        }

        private void profiletreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                // 可以动态添加新节点,清空当前所有子节点然后添加从数据模型树中对应节点的子节点
                e.Node.Nodes.Clear();

                NodeObject node = e.Node.Tag as NodeObject;
                if (node != null)
                {
                    foreach (NodeObject subNode in node.SubObjects)
                    {
                        TreeNode subTreeNode = MakeTreeNode(subNode);
                        if (subTreeNode != null)
                        {
                            e.Node.Nodes.Add(subTreeNode);
                        }
                    }
                }
            }
        }

        private void profiletreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {

                m_currentSelect = e.Node.Tag as NodeObject;
                if (m_currentSelect != null && m_currentSelect is Spco)
                {
                    if (IsWallFitting || IsFloorFitting)
                    {
                        justfplineFlagCombobox.InitPline(m_currentSelect as Spco, true);
                        JointplineFlagCombobox.InitPline(m_currentSelect as Spco, true);
                        MemberplineFlagCombobox.InitPline(m_currentSelect as Spco, true);

                    }
                    else
                    {
                        justfplineFlagCombobox.InitPline(m_currentSelect as Spco, false);
                        JointplineFlagCombobox.InitPline(m_currentSelect as Spco, false);
                        MemberplineFlagCombobox.InitPline(m_currentSelect as Spco, false);
                    }

                    CreateListView(m_currentSelect as Spco);
                }
                else
                {
                    justfplineFlagCombobox.InitPline(null, false);
                    JointplineFlagCombobox.InitPline(null, false);
                    MemberplineFlagCombobox.InitPline(null, false);
                    CreateListView(null);
                    sellaRaControl1.EraseAll();
                }
            }
            catch (Exception ee)
            {
                ErrorManager.Error(ee);
            }
        }

        /// <summary>
        /// 根据使用记录定位截面类型并展开树
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void usedRecordSelectedChanged(object sender, EventArgs e)
        {
            ItemClass itemClass = usedrecordcomboBox.SelectedItem as ItemClass;
            if (itemClass != null)
            {
                NodeObject selectObject = itemClass["NODE"] as NodeObject;
                if (selectObject != null)
                {
                    Spec selectSpec = GetNodeObjectForType(selectObject, typeof(Spec)) as Spec;
                    if (selectSpec == null)
                    {
                        return;
                    }

                    for (int i = 0; i < standardcomboBox.Items.Count; i++)
                    {
                        object o = standardcomboBox.Items[i];
                        if (o.ToString() == selectSpec.Description || o.ToString() == selectSpec.Name)
                        {
                            standardcomboBox.SelectedIndex = i;
                            break;
                        }
                    }

                    ExpandSpecialTreeNoe(profiletreeView.Nodes, selectObject);
                }
            }
        }

        private NodeObject GetNodeObjectForType(NodeObject curNode, Type type)
        {
            while (curNode != null && curNode.GetType() != type)
            {
                curNode = curNode.Owner;
            }

            return curNode;

        }

        /// <summary>
        /// 根据选择项去展开树
        /// </summary>
        /// <param name="nodeList"></param>
        /// <param name="curNode"></param>
        private void ExpandSpecialTreeNoe(TreeNodeCollection nodeList, NodeObject curNode)
        {
            if (nodeList.Count <= 0)
            {
                return;
            }

            foreach (TreeNode item in nodeList)
            {
                NodeObject curNode1 = curNode;
                while (curNode1 != null && curNode1 != item.Tag)
                {
                    curNode1 = curNode1.Owner;
                }
                if (curNode1 != null)
                {
                    if (!item.IsExpanded)
                    {
                        item.Expand();
                    }
                    if (profiletreeView.SelectedNode != item)
                    {
                        profiletreeView.SelectedNode = item;
                    }

                    ExpandSpecialTreeNoe(item.Nodes, curNode);
                }

            }
        }

        /// <summary>
        /// 过滤按钮点击后执行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filterbutton_Click(object sender, EventArgs e)
        {
            profiletreeView.Nodes.Clear();

            ItemClass itemClass = standardcomboBox.SelectedItem as ItemClass;
            if (itemClass != null)
            {
                Spec selecteSpec = itemClass["SPEC"] as Spec;
                profileprogressBar.Visible = true;
                profileprogressBar.Maximum = selecteSpec.SubObjects.Count;
                profileprogressBar.Value = 0;
                profileprogressBar.Step = 1;
                foreach (NodeObject node in selecteSpec.SubObjects)
                {
                    TreeNode subNode = MakeTreeNode(node, filtertextBox.Text);
                    if (subNode != null)
                    {
                        profiletreeView.Nodes.Add(subNode);
                    }
                    profiletreeView.Refresh();
                    profileprogressBar.PerformStep();
                }

                profileprogressBar.Visible = false;
            }

        }

        /// <summary>
        /// 根据几个树节点创建树
        /// </summary>
        /// <param name="subNode"></param>
        /// <returns></returns>
        private TreeNode MakeTreeNode(NodeObject subNode, string strFilter)
        {
            TreeNode subTreeNode = new TreeNode();
            if (subNode is Sele)
            {
                Sele tmpSele = subNode as Sele;
                subTreeNode.Text = string.Format("{0}-{1}", tmpSele.Description, tmpSele.Tanswer);
                subTreeNode.ImageIndex = 2;
                subTreeNode.SelectedImageIndex = 2;
            }
            else if (subNode is Spco)
            {
                string desc = GetDescriptionFromSpco(subNode as Spco);
                string FilterString = ConvertToRegularExpress(strFilter);
                Regex rg = new Regex(FilterString);
                if (!rg.IsMatch(desc))
                {
                    return null;
                }
                subTreeNode.Text = desc;
                if (IsCanModify(subNode as Spco))
                {
                    subTreeNode.ImageIndex = 1;
                    subTreeNode.SelectedImageIndex = 1;
                }
                else
                {
                    subTreeNode.ImageIndex = 0;
                    subTreeNode.SelectedImageIndex = 0;
                }

            }
            else
            {
                return null;
            }

            subTreeNode.Tag = subNode;

            foreach (NodeObject subObj in subNode.SubObjects)
            {
                TreeNode tn = MakeTreeNode(subObj, strFilter);
                if (tn != null)
                {
                    subTreeNode.Nodes.Add(tn);
                }
            }

            if (!(subNode is Spco) && subTreeNode.Nodes.Count <= 0)
            {
                return null;
            }

            return subTreeNode;
        }

        private string ConvertToRegularExpress(string strExpress)
        {
            strExpress = Regex.Escape(strExpress);
            strExpress = strExpress.Replace("\\[\\*]", "[*]");
            strExpress = strExpress.Replace("\\[\\?]", "[?]");
            strExpress = strExpress.Replace("\\*", ".*");
            strExpress = strExpress.Replace("\\?", ".");
            strExpress = "^" + strExpress + "$";
            return strExpress;
        }

        /// <summary>
        /// 截面类型ComboBox变化后执行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void standardcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            profiletreeView.Nodes.Clear();

            ItemClass itemClass = standardcomboBox.SelectedItem as ItemClass;
            if (itemClass != null)
            {
                Spec selecteSpec = itemClass["SPEC"] as Spec;
                foreach (NodeObject node in selecteSpec.SubObjects)
                {
                    TreeNode subNode = MakeTreeNode(node);
                    if (subNode != null)
                    {
                        profiletreeView.Nodes.Add(subNode);
                    }
                }
            }
        }


        private TreeNode MakeTreeNode(NodeObject subNode)
        {
            TreeNode subTreeNode = new TreeNode();
            if (subNode is Sele)
            {
                Sele tmpSele = subNode as Sele;
                subTreeNode.Text = string.Format("{0}-{1}", tmpSele.Description, tmpSele.Tanswer);
                subTreeNode.ImageIndex = 2;
                subTreeNode.SelectedImageIndex = 2;
            }
            else if (subNode is Spco)
            {
                subTreeNode.Text = GetDescriptionFromSpco(subNode as Spco);
                if (IsCanModify(subNode as Spco))
                {
                    subTreeNode.ImageIndex = 1;
                    subTreeNode.SelectedImageIndex = 1;
                }
                else
                {
                    subTreeNode.ImageIndex = 0;
                    subTreeNode.SelectedImageIndex = 0;
                }

            }
            else
            {
                return null;
            }

            subTreeNode.Tag = subNode;

            if (subNode.Lock)
            {
                subTreeNode.Nodes.Add("我是幕后英雄！");
            }

            return subTreeNode;
        }

        private bool IsCanModify(Spco spco)
        {
            if (spco.CatalogueComponent == null)
            {
                return false;
            }
            CatalogueComponent cataComp = spco.CatalogueComponent;
            DataSet dataSet = cataComp.DataSet;
            if (dataSet == null)
            {
                return false;
            }
            foreach (Data data in dataSet.SubObjects)
            {
                if (data.Purpose != null && data.Purpose == "DESP")
                {
                    return true;
                }
            }

            return false;
        }

        private string GetDescriptionFromSpco(Spco curSpco)
        {
            if (curSpco.CatalogueComponent != null)
            {
                string s = curSpco.CatalogueComponent.Name;
                s = s.Replace("/", "");
                return s;
            }
            return "";
        }

        private void selectSctnProfileForm_Load(object sender, EventArgs e)
        {
            Init();
            InitstandardcomboBoxItem();
        }
        /// <summary>
        /// 重载Show(IWin32Window parent),这是为了更新类型下拉框中的数据。
        /// </summary>
        /// <param name="setting"></param>
        public void Show(sctnProfileSetting setting)
        {
            Show(setting, null);
        }

        public void Show(sctnProfileSetting setting, IWin32Window parent)
        {
            InitstandardcomboBoxItem();
            if (parent != null)
            {
                Show(parent);
            }
            else
            {
                Show();
            }

            if (setting.ProfileRef != null)
            {

                this.InsertCurrentItem(setting.ProfileRef);

                JointplineFlagCombobox.SelectedIndex = JointplineFlagCombobox.FindStringExact(setting.JointLine);
                MemberplineFlagCombobox.SelectedIndex = MemberplineFlagCombobox.FindStringExact(setting.MemberLine);
                justfplineFlagCombobox.SelectedIndex = justfplineFlagCombobox.FindStringExact(setting.JustificationLine);
            }
            else
            {
                usedrecordcomboBox.Items.Clear();
                JointplineFlagCombobox.Items.Clear();
                MemberplineFlagCombobox.Items.Clear();
                justfplineFlagCombobox.Items.Clear();
                attributelistView.Items.Clear();

                sellaRaControl1.EraseAll();
            }
        }


        #endregion

        private void formstylecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (formstylecheckBox.Checked == false)//简易模式
            {
                this.MinimumSize = new Size(267, 510);
                this.Width = MinimumSize.Width;
                this.formstylecheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                this.filterbutton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                this.plinegroupBox.Visible = false;
                this.justfplineFlagCombobox.Visible = false;
                this.picturegroupBox.Visible = false;
                this.sellaRaControl1.Visible = false;
                this.attributegroupBox.Visible = false;
                this.attributelistView.Visible = false;
                this.justifylabel.Visible = false;
                this.memberlabel.Visible = false;
                this.jointlabel.Visible = false;
                this.splitContainer1.Visible = false;
            }
            else if (formstylecheckBox.Checked == true)//细部显示状态
            {
                this.plinegroupBox.Visible = true;
                this.justfplineFlagCombobox.Visible = true;
                this.picturegroupBox.Visible = true;
                this.sellaRaControl1.Visible = true;
                this.attributegroupBox.Visible = true;
                this.attributelistView.Visible = true;
                this.justifylabel.Visible = true;
                this.memberlabel.Visible = true;
                this.jointlabel.Visible = true;
                this.splitContainer1.Visible = true;

                this.formstylecheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                this.filterbutton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                this.MinimumSize = new Size(614, 510);
                if (this.Width < MinimumSize.Width)
                {
                    this.Width = MinimumSize.Width;
                }

                int dis = this.Width - MinimumSize.Width;
                plinegroupBox.Width = iplinegroupBox + dis;
                justfplineFlagCombobox.Width = ijustfplineFlagCombobox + dis;
                MemberplineFlagCombobox.Width = picturegroupBox.Width = ipicturegroupBox + dis;

                sellaRaControl1.Width = isellaRaControl1 + dis;
                attributegroupBox.Width = iattributegroupBox + dis;
                attributelistView.Width = iattributelistView + dis;

                JointplineFlagCombobox.Width = iJointLineCombobox + dis;
                MemberplineFlagCombobox.Width = imemberFlagCombobox + dis;
            }

            this.usedrecordcomboBox.Width = irecordComboboxwidth;
            this.standardcomboBox.Width = iprofileStandardwidth;
            this.profiletreeView.Width = iprofileListViewwidth;
            this.filtertextBox.Width = ifilterTextBoxwidth;
            this.simpleStylegroupBox.Width = isimpleStylegroupwidth;
            this.profileprogressBar.Width = iprofileprogressBarwidth;

            this.formstylecheckBox.Location = new Point(PosFormStyle.X, formstylecheckBox.Location.Y);
            filterbutton.Location = new Point(PosfilterButton.X, filterbutton.Location.Y);

        }

        private void selectSctnProfileForm_Resize(object sender, EventArgs e)
        {
            Size newSize = this.Size;
            int disWidth = newSize.Width - m_lastFormSize.Width;
            int disHeight = this.Size.Height - m_lastFormSize.Height;

            if (this.formstylecheckBox.Checked == true)
            {
                plinegroupBox.Width += disWidth;
                MemberplineFlagCombobox.Width += disWidth;
                JointplineFlagCombobox.Width += disWidth;
                justfplineFlagCombobox.Width += disWidth;
                picturegroupBox.Width += disWidth;
                sellaRaControl1.Width += disWidth;
                attributegroupBox.Width += disWidth;
                attributelistView.Width += disWidth;
            }
            else
            {
                this.usedrecordcomboBox.Width += disWidth;
                this.simpleStylegroupBox.Width += disWidth;
                this.standardcomboBox.Width += disWidth;
                this.profiletreeView.Width += disWidth;
                this.profileprogressBar.Width += disWidth;
                this.filtertextBox.Width += disWidth;
            }

            profiletreeView.Height += disHeight;
            this.simpleStylegroupBox.Height += disHeight;

            this.attributegroupBox.Height += disHeight;
            this.attributelistView.Height += disHeight;

            m_lastFormSize = this.Size;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (sellaRaControl1 == null)
            {
                return;
            }
            if (e.Delta < 0)
            {
                sellaRaControl1.Zoom(0.5);
            }
            else
            {
                sellaRaControl1.Zoom(1.5);
            }
        }

        #region 创建属性面板

        /// <summary>
        /// 根据所选截面创建属性列表
        /// </summary>
        /// 
        private void CreateListView(Spco curNode)
        {
            try
            {
                this.attributelistView.Items.Clear();
                if (curNode == null || curNode.CatalogueComponent == null)
                {
                    return;
                }

                CatalogueComponent component = curNode.CatalogueComponent;

                if (component == null)
                {
                    return;
                }
                ShowPicture(component);

                DataSet ds = component.DataSet;
                if (ds == null)
                {
                    return;
                }
                foreach (Data data in ds.SubObjects)
                {
                    if (data.Purpose == "PARA" || data.Purpose == "DESP")
                    {
                        ListViewItem itemList = new ListViewItem(data.Dtitle);//Property
                        itemList.SubItems.Add(data.DKey);//Flag
                        if (data.Purpose == "PARA")
                        {
                            double value = 0.0;
                            if (data.Number - 1 >= 0 && data.Number - 1 < component.Param.Count)
                            {
                                value = (double)component.Param[data.Number - 1];
                            }
                            itemList.SubItems.Add(value.ToString());//Value
                        }
                        else
                        {
                            itemList.SubItems.Add(data.Dproperty);//Value
                        }
                        itemList.Tag = data;
                        attributelistView.Items.Add(itemList);//添加到List控件		
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        private void ShowPicture(CatalogueComponent cataComp)
        {
            if (cataComp == null)
            {
                return;
            }
            GmSet entity = cataComp.CreateEntity();
            if (entity == null)
            {
                return;
            }
            sellaRaControl1.Show(entity);
            if (cataComp is StruProfile)
            {
                IList<GmPPoint> refrList = (cataComp as StruProfile).GetPlines();
                foreach (GmPPoint refr in refrList)
                {
                    sellaRaControl1.DrawLeader(GeDirection3d.DZ, refr.Axis.Direction, refr.Description, refr.Axis.Location);
                }
                
            }
            sellaRaControl1.UpdateCE();
        }
        #endregion

        #region 属性面板相关
        private void attributelistView_SubItemClicked(object sender, Pelretec.Forms.ListViewEx.SubItemEventArgs e)
        {
            if (e.SubItem == 2)
            {
                Data data = e.Item.Tag as Data;
                if (data == null || data.Purpose != "DESP")
                {
                    return;
                }

                if (data.SubObjects.Count == 0)
                {
                    TextBox tb = m_editorForAttribute;
                    tb.BorderStyle = BorderStyle.FixedSingle;
                    tb.Visible = false;
                    if (!Controls.Contains(tb))
                    {
                        Controls.Add(tb);
                    }

                    attributelistView.StartEditing(tb, e.Item, e.SubItem);
                }
            }
        }

        private void attributelistView_SubItemEndEditing(object sender, Pelretec.Forms.ListViewEx.SubItemEndEditingEventArgs e)
        {
        }

        private void OnAttributelistViewModify()
        {
            try
            {
                ComboMultiTransaction transaction = new ComboMultiTransaction();
                foreach (ListViewItem item in attributelistView.Items)
                {
                    Data firstObject = item.Tag as Data;
                    if (firstObject != null && firstObject.Purpose == "DESP")
                    {
                        ListViewItem.ListViewSubItem subItem = item.SubItems[2];
                        Data secondObject = firstObject.Clone() as Data;
                        secondObject.Dproperty = subItem.Text;
                        transaction.AddModify(firstObject, secondObject);
                    }
                }

                CommonTransInterface.ComboMultiTrans(transaction);
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
                ErrorManager.Error(e);
            }
        }
        #endregion
    }
}
