/*
 * A Windows Forms dialog that creates HVAC pipe components under the active Branch or
 * PipeComponent, or swaps the catalogue item of an existing component. A spec change in the spec
 * control fills the type list, a type selection fills the component list with that spec's Spcos,
 * and a component selection builds a template PipeComponent and previews it. Create gives a clone
 * of that template to an undoable create command, placed according to the front/back insert order.
 * Reselect copies the template's Spref and Desparam onto the active component. The order lives in
 * PipeGlobalVar.Instance.Order, which the radio buttons write and command building reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design.DesignTransaction.ModifyDesParam;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.GeometricModel;
using Pelretec.PipeTransaction.CreateAndModifyTransaction;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// Summary description for PipeComponentFormForHvac.
    /// </summary>
    public class PipeComponentFormForHvac : PelretecBaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        protected Button m_btnReselect;
        private EditorUserDefinedParamControl editorUserDefinedParamControl1;
        private Dictionary<string, List<Spec>> m_dicTrade2Speclist = new Dictionary<string, List<Spec>>();

        /// <summary>
        /// Defaults to E_HVAC, but every constructor overwrites it; the parameterless constructor
        /// supplies E_HVAC_PARTS. Init passes it to the spec control.
        /// </summary>
        private PelretecEnum m_eModule = PelretecEnum.E_HVAC;
        private GroupBox groupBox4;
        private Forms.DwgViewerUI.SellaRaControl sellaRaControl1;
        protected CheckBox m_ckDefault;
        protected Button m_btnCreate;
        private GroupBox groupBox5;
        protected CheckBox m_ckAutoConn;
        protected RadioButton m_radFront;
        protected RadioButton m_radBack;
        protected GroupBox groupBox3;
        private PositionOperation positionOperation1;
        private Label label2;
        private HvacSelectSpecControl hvacSelectSpecControl1;
        protected GroupBox groupBox1;
        private ListBox m_pipeListBox;
        private Label label1;
        protected ListBox m_typeListBox;
        protected GroupBox groupBox2;
        /// <summary>
        /// Template component, rebuilt each time the component list selection changes and null
        /// until the first selection. Create clones it and Reselect copies its Spref and Desparam.
        /// </summary>
        private PipeComponent m_CreatePipeComponent;

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PipeComponentFormForHvac));
            this.m_btnReselect = new System.Windows.Forms.Button();
            this.editorUserDefinedParamControl1 = new Pelretec.Design.DesignTransaction.ModifyDesParam.EditorUserDefinedParamControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.sellaRaControl1 = new Pelretec.Forms.DwgViewerUI.SellaRaControl();
            this.m_ckDefault = new System.Windows.Forms.CheckBox();
            this.m_btnCreate = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.m_ckAutoConn = new System.Windows.Forms.CheckBox();
            this.m_radFront = new System.Windows.Forms.RadioButton();
            this.m_radBack = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.positionOperation1 = new Pelretec.PipeTransaction.CreateAndModifyTransaction.PositionOperation();
            this.label2 = new System.Windows.Forms.Label();
            this.hvacSelectSpecControl1 = new Pelretec.PipeTransaction.CreateAndModifyTransaction.HvacSelectSpecControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_pipeListBox = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_typeListBox = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnReselect
            // 
            this.m_btnReselect.Location = new System.Drawing.Point(12, 119);
            this.m_btnReselect.Name = "m_btnReselect";
            this.m_btnReselect.Size = new System.Drawing.Size(146, 23);
            this.m_btnReselect.TabIndex = 6;
            this.m_btnReselect.Text = "重新选择";
            this.m_btnReselect.UseVisualStyleBackColor = true;
            this.m_btnReselect.Click += new System.EventHandler(this.Button_Reselect_Click);
            // 
            // editorUserDefinedParamControl1
            // 
            this.editorUserDefinedParamControl1.BackColor = System.Drawing.SystemColors.Control;
            this.editorUserDefinedParamControl1.Location = new System.Drawing.Point(6, 13);
            this.editorUserDefinedParamControl1.Name = "editorUserDefinedParamControl1";
            this.editorUserDefinedParamControl1.Size = new System.Drawing.Size(234, 223);
            this.editorUserDefinedParamControl1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.sellaRaControl1);
            this.groupBox4.Location = new System.Drawing.Point(7, 168);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(266, 241);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "预览图形";
            // 
            // sellaRaControl1
            // 
            this.sellaRaControl1.BackColor = System.Drawing.SystemColors.ControlText;
            this.sellaRaControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sellaRaControl1.Location = new System.Drawing.Point(3, 17);
            this.sellaRaControl1.Name = "sellaRaControl1";
            this.sellaRaControl1.Size = new System.Drawing.Size(260, 221);
            this.sellaRaControl1.TabIndex = 1;
            // 
            // m_ckDefault
            // 
            this.m_ckDefault.AutoSize = true;
            this.m_ckDefault.Location = new System.Drawing.Point(26, 56);
            this.m_ckDefault.Name = "m_ckDefault";
            this.m_ckDefault.Size = new System.Drawing.Size(48, 16);
            this.m_ckDefault.TabIndex = 7;
            this.m_ckDefault.Text = "默认";
            this.m_ckDefault.UseVisualStyleBackColor = true;
            // 
            // m_btnCreate
            // 
            this.m_btnCreate.Location = new System.Drawing.Point(12, 89);
            this.m_btnCreate.Name = "m_btnCreate";
            this.m_btnCreate.Size = new System.Drawing.Size(147, 23);
            this.m_btnCreate.TabIndex = 6;
            this.m_btnCreate.Text = "创  建";
            this.m_btnCreate.UseVisualStyleBackColor = true;
            this.m_btnCreate.Click += new System.EventHandler(this.Button_Create_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.m_ckAutoConn);
            this.groupBox5.Controls.Add(this.m_btnReselect);
            this.groupBox5.Controls.Add(this.m_ckDefault);
            this.groupBox5.Controls.Add(this.m_btnCreate);
            this.groupBox5.Controls.Add(this.m_radFront);
            this.groupBox5.Controls.Add(this.m_radBack);
            this.groupBox5.Location = new System.Drawing.Point(356, 415);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(171, 153);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "创建";
            // 
            // m_ckAutoConn
            // 
            this.m_ckAutoConn.AutoSize = true;
            this.m_ckAutoConn.Checked = true;
            this.m_ckAutoConn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ckAutoConn.Location = new System.Drawing.Point(77, 56);
            this.m_ckAutoConn.Name = "m_ckAutoConn";
            this.m_ckAutoConn.Size = new System.Drawing.Size(72, 16);
            this.m_ckAutoConn.TabIndex = 7;
            this.m_ckAutoConn.Text = "自动连接";
            this.m_ckAutoConn.UseVisualStyleBackColor = true;
            // 
            // m_radFront
            // 
            this.m_radFront.AutoSize = true;
            this.m_radFront.Checked = true;
            this.m_radFront.Location = new System.Drawing.Point(30, 25);
            this.m_radFront.Name = "m_radFront";
            this.m_radFront.Size = new System.Drawing.Size(47, 16);
            this.m_radFront.TabIndex = 5;
            this.m_radFront.TabStop = true;
            this.m_radFront.Text = "顺插";
            this.m_radFront.UseVisualStyleBackColor = true;
            this.m_radFront.CheckedChanged += new System.EventHandler(this.RadFront_CheckedChanged);
            // 
            // m_radBack
            // 
            this.m_radBack.AutoSize = true;
            this.m_radBack.Location = new System.Drawing.Point(83, 25);
            this.m_radBack.Name = "m_radBack";
            this.m_radBack.Size = new System.Drawing.Size(47, 16);
            this.m_radBack.TabIndex = 5;
            this.m_radBack.Text = "逆插";
            this.m_radBack.UseVisualStyleBackColor = true;
            this.m_radBack.CheckedChanged += new System.EventHandler(this.RadBack_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.positionOperation1);
            this.groupBox3.Location = new System.Drawing.Point(8, 415);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(342, 153);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "定位";
            // 
            // positionOperation1
            // 
            this.positionOperation1.Location = new System.Drawing.Point(1, 12);
            this.positionOperation1.Name = "positionOperation1";
            this.positionOperation1.Size = new System.Drawing.Size(335, 137);
            this.positionOperation1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(401, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "管件：";
            // 
            // hvacSelectSpecControl1
            // 
            this.hvacSelectSpecControl1.HvacOnChangeSpecEvent = null;
            this.hvacSelectSpecControl1.Location = new System.Drawing.Point(4, 13);
            this.hvacSelectSpecControl1.Name = "hvacSelectSpecControl1";
            this.hvacSelectSpecControl1.SelectSpec = null;
            this.hvacSelectSpecControl1.Size = new System.Drawing.Size(229, 137);
            this.hvacSelectSpecControl1.TabIndex = 9;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.hvacSelectSpecControl1);
            this.groupBox1.Controls.Add(this.m_pipeListBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_typeListBox);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(518, 156);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "等级";
            // 
            // m_pipeListBox
            // 
            this.m_pipeListBox.FormattingEnabled = true;
            this.m_pipeListBox.ItemHeight = 12;
            this.m_pipeListBox.Location = new System.Drawing.Point(400, 32);
            this.m_pipeListBox.Name = "m_pipeListBox";
            this.m_pipeListBox.Size = new System.Drawing.Size(110, 112);
            this.m_pipeListBox.TabIndex = 8;
            this.m_pipeListBox.SelectedIndexChanged += new System.EventHandler(this.m_pipeListBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(238, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "管道分类：";
            // 
            // m_typeListBox
            // 
            this.m_typeListBox.FormattingEnabled = true;
            this.m_typeListBox.ItemHeight = 12;
            this.m_typeListBox.Location = new System.Drawing.Point(239, 33);
            this.m_typeListBox.Name = "m_typeListBox";
            this.m_typeListBox.Size = new System.Drawing.Size(153, 112);
            this.m_typeListBox.TabIndex = 4;
            this.m_typeListBox.SelectedIndexChanged += new System.EventHandler(this.m_typeListBox_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.editorUserDefinedParamControl1);
            this.groupBox2.Location = new System.Drawing.Point(280, 168);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(246, 242);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "参数设置";
            // 
            // PipeComponentFormForHvac
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 575);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "PipeComponentFormForHvac";
            this.Text = "创建暖通";
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Methods

		/// <summary>
		/// Initialize the class.
		/// </summary>
		public PipeComponentFormForHvac(PelretecEnum eModule)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_eModule = eModule;
			// The designer sets m_radFront.Checked before attaching its CheckedChanged handler, so
			// that handler never ran for the initial state. The shared flag and the positioning
			// control are therefore seeded here from the default (front).
			PipeGlobalVar.Instance.Order = m_radFront.Checked;
			positionOperation1.SetInsertOrder(m_radFront.Checked);
			// Init must follow InitializeComponent because it subscribes to and initialises
			// hvacSelectSpecControl1.
			Init();
        }

        /// <summary>
        /// Initialize the class.
        /// </summary>
        public PipeComponentFormForHvac() :
            this(PelretecEnum.E_HVAC_PARTS)
        {

        }
        /// <summary>
        /// Handles the spec control's change event: stores the spec in
        /// PipeGlobalVar.Instance.CurSpec and refills the type list. Each item shows the
        /// class-relation name with the raw type in parentheses and keeps the raw type in its Tag,
        /// which GetCurrentSelectedType reads back.
        /// </summary>
        private void HvacOnChangeSpec(Spec curSelSpec)
        {
            m_typeListBox.Items.Clear();
            PipeGlobalVar.Instance.CurSpec = curSelSpec;
            IList<string> typeList = SpecOperation.GetAllTypeBySpec(curSelSpec);
            if (null != typeList)
            {
                foreach (string type in typeList)
                {
                    // Null entries are skipped, and BOLT and TUBE types are never offered in this
                    // list.
                    if (null != type
                        && type != "BOLT"
                        && type != "TUBE")
                    {
                        m_typeListBox.Items.Add(
                            new ComboBoxItem(string.Format("{0}({1})", ClassRelationManager.Instance.GetNameByType(type), type), type));
                    }
                }
            }
            if (m_typeListBox.Items.Count > 0)
            {
                // Clear leaves no selection, so setting index 0 raises
                // m_typeListBox_SelectedIndexChanged. One spec change therefore cascades to a new
                // component list, template and preview.
                m_typeListBox.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// A Branch yields its own Pspec and a PipeComponent yields its owning Branch's Pspec. Any
        /// other node, or no active node, gives null.
        /// </summary>
        private Spec GetCurObjectSpec()
        {
            NodeObject curNode = GetCurActiveObject();
            Branch refBranch = null;
            if (curNode is Branch)
            {
                refBranch = curNode as Branch;
            }
            else if(curNode is PipeComponent)
            {
                refBranch = curNode.Owner as Branch;
            }
            else
            {
                return null;
            }
            return SpecOperation.GetSpecById(refBranch.Pspec);
        }
        private void Init()
        {
            // Attached before the control's Init and the SelectSpec assignment, so any spec change
            // the control raises during them reaches HvacOnChangeSpec.
            hvacSelectSpecControl1.HvacOnChangeSpecEvent += HvacOnChangeSpec;

            try
            {
                hvacSelectSpecControl1.Init(m_eModule);
                Spec curObjectSpec = GetCurObjectSpec();
                // If no Branch or PipeComponent is active, the control keeps whatever selection
                // its Init made.
                if (null == curObjectSpec)
                {
                    return;
                }
                hvacSelectSpecControl1.SelectSpec = curObjectSpec;
            }
            catch (Exception ex)
            {
                // Failures are logged as assertions and the form still opens.
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        /// <summary>
        /// 初始化等级列表框
        /// </summary>
        private bool InitPipeSpec()
        {
            return true;
        }
		#endregion
        private void RadFront_CheckedChanged(object sender, EventArgs e)
        {
            // Front insertion: writes the shared flag read by GetConnectHvac and
            // GetReselectRefNode, and passes the same order to the positioning control.
            PipeGlobalVar.Instance.Order = true;
            positionOperation1.GetRadOrder(true);
        }

        private void RadBack_CheckedChanged(object sender, EventArgs e)
        {
            // Back insertion: the same two updates as the front handler, with false.
            PipeGlobalVar.Instance.Order = false;
            positionOperation1.GetRadOrder(false);
        }
        private string GetCurrentSelectedType()
        {
            // Returns the raw type held in the item's Tag, not the display text, so a type item
            // must be selected.
            ComboBoxItem item = m_typeListBox.SelectedItem as ComboBoxItem;
            return item.Tag as string;
        }
        private string GetCurrentSelectedName()
        {
            return m_pipeListBox.SelectedItem.ToString();
        }

        /// <summary>
        /// 创建事件：根据管道管件的类型 创建相应的管件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Create_Click(object sender, EventArgs e)
        {
            // The active node is read once and serves as both the insertion reference and the
            // source of the module the command runs in.
            NodeObject refNode = GetCurActiveObject();
            try
            {
                if (!CheckNode())
                {
                    return;
                }
                // Runs before the template is cloned, so whatever the editor applies is in place
                // when the copy is taken.
                editorUserDefinedParamControl1.AlterEditor();
                // The command receives the clone, while the template stays in the field for later
                // presses and for Reselect.
                PipeComponent com = (m_CreatePipeComponent.Clone() as PipeComponent);
                IUndoCommand createPCOMCmd = GetConnectHvac(refNode, com);
                // A false result only shows a failure message. Exceptions are logged and shown
                // with their message.
                if (!CommonTransInterface.ExecuteCommand(createPCOMCmd, refNode.GetModule()))
                {
                    MessageBox.Show("创建管件失败！");
                    return;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Builds the template from the selected Spco: its Id as Spref, the raw type, the reference
        /// node's accessor and the Spco's shop flag. It then initialises the design parameters,
        /// lets PipeHvacTrans fill them relative to refNode, and loads them into the editor.
        /// Returns null when no component item is selected.
        /// </summary>
        private PipeComponent GetCreateComCommandForPipe(NodeObject refNode)
        {
            ComboBoxItem item = m_pipeListBox.SelectedItem as ComboBoxItem;
            if (null == item)
            {
                return null;
            }
            Spco selectSpco = item.Tag as Spco;
            PipeComponent com = new PipeComponent();
            com.Spref = new ObjectId(selectSpco.Id);
            com.Type = GetCurrentSelectedType(); ;
            if (null != refNode)
            {
                com.Accessor = refNode.Accessor;
            }
            com.Shop = selectSpco.GetShopFlag();
            com.InitDesparam();

            PipeHvacTrans trans = new PipeHvacTrans();
            // The returned component replaces com, so the editor contents and the ISpec/TSpec
            // values below belong to what CreateParam returns.
            com = trans.CreateParam(com, refNode);

            editorUserDefinedParamControl1.InitForm(com.GetDesiParamEditorOnlyForUse());

            // ISpec and TSpec are set only when their boxes are ticked, to the insulation and
            // tracing specs chosen in the control.
            if (hvacSelectSpecControl1.m_ckIspec.Checked)
            {
                Spec spec = GetCurSelSpec(SPECTYPE.eISPEC);
                com.ISpec = (null == spec) ? null : spec.Id;
            }
            if (hvacSelectSpecControl1.m_ckTspec.Checked)
            {
                Spec spec = GetCurSelSpec(SPECTYPE.eTSPEC);
                com.TSpec = (null == spec) ? null : spec.Id;
            }
            return com;
        }
        /// <summary>
        /// Builds the create command first, then keeps adjusting com (connection, leave tube,
        /// direction); the caller executes the command afterwards. Owner is set to the target
        /// Branch before the command is built.
        /// </summary>
        private IUndoCommand GetConnectHvac(NodeObject refNode, PipeComponent com)
        {

            Branch refBranch = null;
            CreateNodeCommand createPipeCmd = null;
            if (refNode is Branch)
            {
                refBranch = refNode as Branch;
                com.Owner = refBranch;
                if (PipeGlobalVar.Instance.Order)
                {
                    // With a Branch as reference, front order inserts at index 0. Back order uses
                    // the constructor without an index.
                    createPipeCmd = new CreateNodeCommand(com, refBranch, 0, true);
                }
                else
                {
                    createPipeCmd = new CreateNodeCommand(com, refBranch, true);
                }
            }
            else
            {
                refBranch = refNode.Owner as Branch;
                com.Owner = refBranch;
                if (PipeGlobalVar.Instance.Order)
                {
                    // With a component as reference, front order inserts just after it: a
                    // reference at index 2 gives index 3. Back order passes the reference node
                    // itself.
                    createPipeCmd = new CreateNodeCommand(com, refBranch, refBranch.GetSubObjectIndex(refNode) + 1, true);
                }
                else
                {
                    createPipeCmd = new CreateNodeCommand(com, refBranch, refNode, true);
                }
            }

            // Connects the new component to the reference in the current order, automatically only
            // when the auto-connect box is ticked.
            ComponentConnTrans connTrans = new ComponentConnTrans(refNode, com, PipeGlobalVar.Instance.Order);
            connTrans.Connect(m_ckAutoConn.Checked);

            GmPPoint leavePoint = com.GetLeavePoint();
            if (null != leavePoint)
            {
                // The leave tube is the default TUBE Spco from the pipe spec for the leave point's
                // bore. If nothing matches, or there is no leave point, Lstube is left unchanged.
                SpcoSelectTrans spcoSelectTrans = new SpcoSelectTrans(GetCurSelSpec(SPECTYPE.ePSPEC), "TUBE", leavePoint.Bore);
                Spco defaultSpco = spcoSelectTrans.Select(true);
                if (null != defaultSpco)
                {
                    com.Lstube = new ObjectId(defaultSpco.Id);
                }
            }

            // Components inserted directly under a Branch are not re-oriented.
            if (refNode is Branch)
            {
                return createPipeCmd;
            }
            // If the component has a Tap1 or Tap2 connection point, it is aligned to the reference
            // node through those points. Otherwise its Z direction is simply reversed.
            if (JudgePpoint(com))
            {
                OrientationTrans.AdjustDriction(com, refNode, (int)PPointType.Tap1, (int)PPointType.Tap2);
            }
            else
            {
                com.DirZ = -com.DirZ;
            }
            return createPipeCmd;

        }

        protected NodeObject GetCurActiveObject()
        {
            // Read afresh at every call, so each check and command sees the selection at the
            // moment of the click.
            return Pelretec.FrameWork.Application.Instance().ActiveObject;
        }
        /// <summary>
        /// 检查创建时的等级和类型是否存在
        /// </summary>
        /// <returns></returns>
        private bool CheckSpecAndType()
        {
            // A spec and a type must both be chosen before the spec comparison below.
            if (hvacSelectSpecControl1.m_specListBox.Text == "")
            {
                MessageBox.Show("请选择等级！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (m_typeListBox.Text == "")
            {
                MessageBox.Show("请选择管件类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The active node is expected to be a Branch or to have a Branch owner. Its spec's UI
            // name is compared with the chosen spec, and a mismatch needs OK to continue with a
            // different spec.
            NodeObject curNode = GetCurActiveObject();
            string spec;
            if (curNode is Branch)
            {
                spec = SpecNameTrans.GetUINameById((curNode as Branch).Pspec);
            }
            else
            {
                spec = SpecNameTrans.GetUINameById((curNode.Owner as Branch).Pspec);
            }
            if (spec != hvacSelectSpecControl1.m_specListBox.Text)
            {
                if (DialogResult.OK != MessageBox.Show("是否要跳等级选择管件？", "提示信息", MessageBoxButtons.OKCancel))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 检查当前节点是否可以创建管件
        /// </summary>
        /// <returns></returns>
        private bool CheckNode()
        {
            NodeObject curNode = GetCurActiveObject();
            if (null == curNode)
            {
                // With nothing active, false is returned without a message. Other node types get a
                // message.
                return false;
            }
            if (curNode is Branch
                || curNode is PipeComponent)
            {
                return true;
            }
            MessageBox.Show("不能在当前节点下创建！");
            return false;
        }
        /// <summary>
        /// 获取当前管件窗口所选择的等级
        /// </summary>
        /// <returns>返回等级对象</returns>
        private Spec GetCurSelSpec(SPECTYPE eSpecType)
        {
            // The pipe spec comes from the control's SelectSpec property, while insulation and
            // tracing specs come from its per-type lookup.
            Spec curSpec = eSpecType == SPECTYPE.ePSPEC ? hvacSelectSpecControl1.SelectSpec : hvacSelectSpecControl1.GetCurSelSpec(eSpecType);

            return curSpec;
        }
        private bool JudgePpoint(PipeComponent com)
        {
            // True as soon as any connection point is numbered Tap1 or Tap2. An empty point set
            // gives false.
            IList<GmPPoint> pp = com.GetConnectPointSet();
            if (pp.Count < 1)
            {
                return false;
            }
            foreach (GmPPoint p in pp)
            {
                if (p.Number == (int)PPointType.Tap1
                    || p.Number == (int)PPointType.Tap2)
                {
                    return true;
                }
            }
            return false;
        }
        private NodeObject GetReselectRefNode(PipeComponent com)
        {
            Branch branch = com.Owner as Branch;
            ITubeComponent refTube = null;
            // Front order looks at the neighbour before com and back order at the one after it.
            if (PipeGlobalVar.Instance.Order)
            {
                refTube = branch.Prev(com);
            }
            else
            {
                refTube = branch.Next(com);
            }
            if (refTube is PipeComponent)
            {
                return refTube as Branch;
            }
            else
            {
                return refTube.Owner;
            }
        }
        /// <summary>
        /// Gives the active component the template's Spref and design parameters. It modifies a
        /// clone and passes it to ModifyNodeBy together with the original node. Both checks must
        /// pass and a template must exist, otherwise it returns quietly.
        /// </summary>
        private void Button_Reselect_Click(object sender, EventArgs e)
        {

            try
            {
                if (!CheckSpecAndType())
                {
                    return;
                }
                if (null == m_CreatePipeComponent)
                {
                    return;
                }
                NodeObject curActiveObject = GetCurActiveObject();
                if (curActiveObject is PipeComponent)
                {
                    PipeComponent curCom = curActiveObject.Clone() as PipeComponent;
                    curCom.Spref = m_CreatePipeComponent.Spref;
                    editorUserDefinedParamControl1.AlterEditor();
                    // Cleared and then refilled, so none of the old component's parameters
                    // survive. A null template list leaves Desparam empty.
                    curCom.Desparam.Clear();
                    if (m_CreatePipeComponent.Desparam != null)
                    {
                        curCom.Desparam.AddRange(m_CreatePipeComponent.Desparam);
                    }
                    // Unlike Create, the tube bore here comes from the component's arrive point,
                    // looked up in the same pipe spec.
                    GmPPoint leavePoint = curCom.GetArrivePoint();
                    if (null != leavePoint)
                    {
                        SpcoSelectTrans spcoSelectTrans = new SpcoSelectTrans(GetCurSelSpec(SPECTYPE.ePSPEC), "TUBE", leavePoint.Bore);
                        Spco defaultSpco = spcoSelectTrans.Select(true);
                        if (null != defaultSpco)
                        {
                            curCom.Lstube = defaultSpco.Id;
                        }
                    }
                    if (!CommonTransInterface.ModifyNodeBy(curActiveObject, curCom, true))
                    {
                        MessageBox.Show("重新选择失败！");
                    }
                }
                else
                {
                    MessageBox.Show("当前节点不为管件！");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lists the selected type's Spcos from the current spec. Each item shows only the last
        /// '/'-separated part of the Spco name, for example "A/B/ELBOW90" shows "ELBOW90", and
        /// keeps the Spco in its Tag.
        /// </summary>
        private void m_typeListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Spec curSpec = hvacSelectSpecControl1.SelectSpec;
                if (null == curSpec)
                {
                    MessageBox.Show("当前没有选择等级!");
                    return;
                }
            
                m_pipeListBox.Items.Clear();
                string type = GetCurrentSelectedType();
                IList<Spco> spcos = null;
                spcos = curSpec.GetSpcosByType(type);

                if (null != spcos && spcos.Count > 0)
                {
                    foreach (Spco curSpco in spcos)
                    {
                        string[] strs = curSpco.Name.Split('/');
                        ComboBoxItem item = new ComboBoxItem(strs[strs.Length - 1], curSpco);
                        m_pipeListBox.Items.Add(item);
                    }
                    // Selecting the first item raises m_pipeListBox_SelectedIndexChanged, which
                    // rebuilds the template and the preview.
                    m_pipeListBox.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("管件筛选时出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Rebuilds the template for the active node and previews it. A drawing file named after
        /// the item text is looked up under config\HVAC\DetailDraw in the application path. If the
        /// file exists it is shown, otherwise the template's generated entity is shown, and both
        /// cases zoom to 0.8.
        /// </summary>
        private void m_pipeListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                NodeObject refNode = GetCurActiveObject();
                m_CreatePipeComponent = GetCreateComCommandForPipe(refNode);
                string dwgFullName = Pelretec.FrameWork.Application.Instance().PelretecPath + @"\config\HVAC\DetailDraw\" + this.m_pipeListBox.SelectedItem.ToString() + ".dwg";
                if (File.Exists(dwgFullName))
                {
                    this.sellaRaControl1.Show(dwgFullName);
                    this.sellaRaControl1.Zoom(0.8);
                }
                else
                {
                    GmEntity gmEntity = m_CreatePipeComponent.CreateEntity();
                    this.sellaRaControl1.Show(gmEntity);
                    this.sellaRaControl1.Zoom(0.8);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("管件获取时出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ErrorManager.Error(ex);
            }
        }
    }
}
