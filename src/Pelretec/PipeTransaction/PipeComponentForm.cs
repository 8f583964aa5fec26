/*
 * Lets the user pick a piping spec, choose a component type from it, and then create a new
 * component beside the active branch or component, or swap the catalogue entry of the active
 * component. Choosing a spec in the embedded spec control calls OnChangeSpec, which refills the
 * type list. The create button checks the active node and the spec and type choice, then either
 * opens an assemblies window or builds an undoable create command in GetCreateComCommandForPipe
 * and executes it. The two radio buttons write the insert direction into the shared
 * PipeGlobalVar.Instance.Order and into the position control. That flag then decides which bore is
 * read, where the new component goes and which neighbour supplies the bore when reselecting. The
 * reselect button edits a clone of the active component and hands the original and the clone to
 * CommonTransInterface.ModifyNodeBy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using System.Drawing;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.Pipe;
using Pelretec.Catalogue;
using Pelretec.Design.DesignOrientation;
using Pelretec.CommonTransaction;
using Pelretec.PipeTransaction.CreateAndModifyTransaction;

namespace Pelretec.PipeTransaction
{
	/// <summary>
	/// Dialog for creating and reselecting pipe components; most state lives in its controls and in
	/// PipeGlobalVar.Instance, not in fields of its own.
	/// </summary>
	public class PipeComponentForm : Pelretec.CommandUI.PelretecBaseForm
	{
		private System.ComponentModel.IContainer components;

        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.ListBox m_typeListBox;
        protected System.Windows.Forms.GroupBox groupBox2;
        protected System.Windows.Forms.RadioButton m_radBack;
        protected System.Windows.Forms.RadioButton m_radFront;
        protected System.Windows.Forms.Button m_btnReselect;
        protected System.Windows.Forms.Button m_btnCreate;
        protected System.Windows.Forms.GroupBox groupBox3;
        protected System.Windows.Forms.CheckBox m_ckAutoConn;
        protected System.Windows.Forms.CheckBox m_ckDefault;
        protected System.Windows.Forms.Label c;
        /// <summary>
        /// Position control whose insert order is kept equal to PipeGlobalVar.Instance.Order by the
        /// constructor and both radio handlers.
        /// </summary>
        private Pelretec.PipeTransaction.CreateAndModifyTransaction.PositionOperation m_positionOperation;
        /// <summary>
        /// Public spec picker; its SelectSpec is the pipe spec used for every catalogue lookup, and
        /// its m_ckIspec and m_ckTspec boxes decide whether insulation and tracing specs are copied
        /// to components.
        /// </summary>
        public Pelretec.PipeTransaction.CreateAndModifyTransaction.SelectSpecControl selectSpecControl;
        protected IList<Spec> IspecList = null;
        protected IList<Spec> TspecList = null; 
        protected Dictionary<string,List<Spec>> m_dicTrade2Speclist = new Dictionary<string, List<Spec>>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PipeComponentForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.selectSpecControl = new SelectSpecControl();
            this.m_typeListBox = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_btnReselect = new System.Windows.Forms.Button();
            this.m_btnCreate = new System.Windows.Forms.Button();
            this.m_radBack = new System.Windows.Forms.RadioButton();
            this.m_radFront = new System.Windows.Forms.RadioButton();
            this.m_ckDefault = new System.Windows.Forms.CheckBox();
            this.m_ckAutoConn = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_positionOperation = new Pelretec.PipeTransaction.CreateAndModifyTransaction.PositionOperation();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.selectSpecControl);
            this.groupBox1.Location = new System.Drawing.Point(10, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 156);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "等级";
            // 
            // selectSpecControl
            // 
            this.selectSpecControl.BackColor = System.Drawing.SystemColors.Control;
            this.selectSpecControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.selectSpecControl.Location = new System.Drawing.Point(3, 14);
            this.selectSpecControl.Name = "selectSpecControl";
            this.selectSpecControl.OnChangeSpecEvent = null;
            this.selectSpecControl.SelectSpec = null;
            this.selectSpecControl.Size = new System.Drawing.Size(330, 140);
            this.selectSpecControl.TabIndex = 0;
            // 
            // m_typeListBox
            // 
            this.m_typeListBox.FormattingEnabled = true;
            this.m_typeListBox.ItemHeight = 12;
            this.m_typeListBox.Location = new System.Drawing.Point(6, 16);
            this.m_typeListBox.Name = "m_typeListBox";
            this.m_typeListBox.Size = new System.Drawing.Size(153, 100);
            this.m_typeListBox.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_btnReselect);
            this.groupBox2.Controls.Add(this.m_btnCreate);
            this.groupBox2.Controls.Add(this.m_radBack);
            this.groupBox2.Controls.Add(this.m_radFront);
            this.groupBox2.Controls.Add(this.m_typeListBox);
            this.groupBox2.Controls.Add(this.m_ckDefault);
            this.groupBox2.Controls.Add(this.m_ckAutoConn);
            this.groupBox2.Location = new System.Drawing.Point(10, 165);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(336, 122);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "创建";
            // 
            // m_btnReselect
            // 
            this.m_btnReselect.Location = new System.Drawing.Point(179, 91);
            this.m_btnReselect.Name = "m_btnReselect";
            this.m_btnReselect.Size = new System.Drawing.Size(146, 23);
            this.m_btnReselect.TabIndex = 6;
            this.m_btnReselect.Text = "重新选择";
            this.m_btnReselect.UseVisualStyleBackColor = true;
            this.m_btnReselect.Click += new System.EventHandler(this.Button_Reselect_Click);
            // 
            // m_btnCreate
            // 
            this.m_btnCreate.Location = new System.Drawing.Point(178, 62);
            this.m_btnCreate.Name = "m_btnCreate";
            this.m_btnCreate.Size = new System.Drawing.Size(147, 23);
            this.m_btnCreate.TabIndex = 6;
            this.m_btnCreate.Text = "创  建";
            this.m_btnCreate.UseVisualStyleBackColor = true;
            this.m_btnCreate.Click += new System.EventHandler(this.Button_Create_Click);
            // 
            // m_radBack
            // 
            this.m_radBack.AutoSize = true;
            this.m_radBack.Location = new System.Drawing.Point(257, 18);
            this.m_radBack.Name = "m_radBack";
            this.m_radBack.Size = new System.Drawing.Size(47, 16);
            this.m_radBack.TabIndex = 5;
            this.m_radBack.Text = "逆插";
            this.m_radBack.UseVisualStyleBackColor = true;
            this.m_radBack.CheckedChanged += new System.EventHandler(this.RadBack_CheckedChanged);
            // 
            // m_radFront
            // 
            this.m_radFront.AutoSize = true;
            this.m_radFront.Checked = true;
            this.m_radFront.Location = new System.Drawing.Point(178, 18);
            this.m_radFront.Name = "m_radFront";
            this.m_radFront.Size = new System.Drawing.Size(47, 16);
            this.m_radFront.TabIndex = 5;
            this.m_radFront.TabStop = true;
            this.m_radFront.Text = "顺插";
            this.m_radFront.UseVisualStyleBackColor = true;
            this.m_radFront.CheckedChanged += new System.EventHandler(this.RadFront_CheckedChanged);
            // 
            // m_ckDefault
            // 
            this.m_ckDefault.AutoSize = true;
            this.m_ckDefault.Location = new System.Drawing.Point(178, 40);
            this.m_ckDefault.Name = "m_ckDefault";
            this.m_ckDefault.Size = new System.Drawing.Size(48, 16);
            this.m_ckDefault.TabIndex = 7;
            this.m_ckDefault.Text = "默认";
            this.m_ckDefault.UseVisualStyleBackColor = true;
            // 
            // m_ckAutoConn
            // 
            this.m_ckAutoConn.AutoSize = true;
            this.m_ckAutoConn.Checked = true;
            this.m_ckAutoConn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ckAutoConn.Location = new System.Drawing.Point(258, 40);
            this.m_ckAutoConn.Name = "m_ckAutoConn";
            this.m_ckAutoConn.Size = new System.Drawing.Size(72, 16);
            this.m_ckAutoConn.TabIndex = 7;
            this.m_ckAutoConn.Text = "自动连接";
            this.m_ckAutoConn.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_positionOperation);
            this.groupBox3.Location = new System.Drawing.Point(10, 292);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(336, 152);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "定位";
            // 
            // m_positionOperation
            // 
            this.m_positionOperation.Location = new System.Drawing.Point(3, 12);
            this.m_positionOperation.Name = "m_positionOperation";
            this.m_positionOperation.Size = new System.Drawing.Size(332, 137);
            this.m_positionOperation.TabIndex = 0;
            // 
            // PipeComponentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(355, 456);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "PipeComponentForm";
            this.Text = "创建管件";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds a variant layout that creates the label c instead of the spec control and no
        /// position control, while wiring the same reselect and insert-direction handlers as
        /// InitializeComponent.
        /// </summary>
        private void InitializeComponentForCableTray()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PipeComponentForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.c = new System.Windows.Forms.Label();
            this.m_typeListBox = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_btnReselect = new System.Windows.Forms.Button();
            this.m_btnCreate = new System.Windows.Forms.Button();
            this.m_radBack = new System.Windows.Forms.RadioButton();
            this.m_radFront = new System.Windows.Forms.RadioButton();
            this.m_ckDefault = new System.Windows.Forms.CheckBox();
            this.m_ckAutoConn = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_typeListBox
            // 
            this.m_typeListBox.FormattingEnabled = true;
            this.m_typeListBox.ItemHeight = 12;
            this.m_typeListBox.Location = new System.Drawing.Point(6, 16);
            this.m_typeListBox.Name = "m_typeListBox";
            this.m_typeListBox.Size = new System.Drawing.Size(153, 100);
            this.m_typeListBox.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_btnReselect);
            this.groupBox2.Controls.Add(this.m_btnCreate);
            this.groupBox2.Controls.Add(this.m_radBack);
            this.groupBox2.Controls.Add(this.m_radFront);
            this.groupBox2.Controls.Add(this.m_typeListBox);
            this.groupBox2.Controls.Add(this.m_ckDefault);
            this.groupBox2.Controls.Add(this.m_ckAutoConn);
            this.groupBox2.Location = new System.Drawing.Point(10, 165);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(336, 122);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "创建";
            // 
            // m_btnReselect
            // 
            this.m_btnReselect.Location = new System.Drawing.Point(178, 93);
            this.m_btnReselect.Name = "m_btnReselect";
            this.m_btnReselect.Size = new System.Drawing.Size(152, 23);
            this.m_btnReselect.TabIndex = 6;
            this.m_btnReselect.Text = "重新选择";
            this.m_btnReselect.UseVisualStyleBackColor = true;
            this.m_btnReselect.Click += new System.EventHandler(this.Button_Reselect_Click);
            // 
            // m_radBack
            // 
            this.m_radBack.AutoSize = true;
            this.m_radBack.Location = new System.Drawing.Point(257, 18);
            this.m_radBack.Name = "m_radBack";
            this.m_radBack.Size = new System.Drawing.Size(47, 16);
            this.m_radBack.TabIndex = 5;
            this.m_radBack.Text = "逆插";
            this.m_radBack.UseVisualStyleBackColor = true;
            this.m_radBack.CheckedChanged += new System.EventHandler(this.RadBack_CheckedChanged);
            // 
            // m_radFront
            // 
            this.m_radFront.AutoSize = true;
            this.m_radFront.Checked = true;
            this.m_radFront.Location = new System.Drawing.Point(178, 18);
            this.m_radFront.Name = "m_radFront";
            this.m_radFront.Size = new System.Drawing.Size(47, 16);
            this.m_radFront.TabIndex = 5;
            this.m_radFront.TabStop = true;
            this.m_radFront.Text = "顺插";
            this.m_radFront.UseVisualStyleBackColor = true;
            this.m_radFront.CheckedChanged += new System.EventHandler(this.RadFront_CheckedChanged);
            // 
            // m_ckDefault
            // 
            this.m_ckDefault.AutoSize = true;
            this.m_ckDefault.Location = new System.Drawing.Point(178, 40);
            this.m_ckDefault.Name = "m_ckDefault";
            this.m_ckDefault.Size = new System.Drawing.Size(48, 16);
            this.m_ckDefault.TabIndex = 7;
            this.m_ckDefault.Text = "默认";
            this.m_ckDefault.UseVisualStyleBackColor = true;
            // 
            // m_ckAutoConn
            // 
            this.m_ckAutoConn.AutoSize = true;
            this.m_ckAutoConn.Checked = true;
            this.m_ckAutoConn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ckAutoConn.Location = new System.Drawing.Point(258, 40);
            this.m_ckAutoConn.Name = "m_ckAutoConn";
            this.m_ckAutoConn.Size = new System.Drawing.Size(72, 16);
            this.m_ckAutoConn.TabIndex = 7;
            this.m_ckAutoConn.Text = "自动连接";
            this.m_ckAutoConn.UseVisualStyleBackColor = true;
            // 
            // PipeComponentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(355, 450);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "PipeComponentForm";
            this.Text = "创建管件";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Module this form serves; it is handed to selectSpecControl.Init and decides whether
        /// OnChangeSpec adds the assemblies entry, which happens only for PIPE.
        /// </summary>
        private PelretecEnum m_eModule = PelretecEnum.PIPE;
        #region 构造函数

        /// <summary>
        /// InitializeComponent must run first, because the lines after it read m_radFront and use
        /// m_positionOperation.
        /// </summary>
        public PipeComponentForm(PelretecEnum eModule)
        {
            InitializeComponent();

            // Set before Init, which passes it to the spec control.
            m_eModule = eModule;

            // The designer sets m_radFront.Checked before attaching its CheckedChanged handler, so
            // that handler never ran for the initial state; these two lines copy the default
            // forward order into the shared flag and the position control by hand.
            PipeGlobalVar.Instance.Order = m_radFront.Checked;
            m_positionOperation.SetInsertOrder(m_radFront.Checked);

            Init();
        }

		/// <summary>
		/// Defaults to the pipe module, which also enables the assemblies entry in the type list.
		/// </summary>
		public PipeComponentForm() :  this(PelretecEnum.PIPE)
		{

		}

        #endregion

        /// <summary>
        /// Handler for the spec control's change event: records the chosen spec as
        /// PipeGlobalVar.Instance.CurSpec and rebuilds the type list from it. Each item shows
        /// "name(TYPE)" and keeps the raw type string as its Tag, which GetCurrentSelectedType
        /// returns. For example, a type VALV is listed with its class name followed by "(VALV)" and
        /// has the tag "VALV".
        /// </summary>
        private void OnChangeSpec(Spec curSelSpec)
        {
            m_typeListBox.Items.Clear();

            PipeGlobalVar.Instance.CurSpec = curSelSpec;
            IList<string> allTypeStr = Pelretec.PipeTransaction.SpecOperation.GetAllTypeBySpec(curSelSpec);

            if (allTypeStr != null)
            {
                foreach (string strType in allTypeStr)
                {
                    if (strType != null && strType != "BOLT" && strType != "TUBE")//去掉管件中的螺栓
                    {
                        // Null entries and the BOLT and TUBE types are skipped here; TUBE is
                        // chosen separately as the leave tube after a component is built.
                        m_typeListBox.Items.Add(new ComboBoxItem(string.Format("{0}({1})", FrameWork.ClassRelation.ClassRelationManager.Instance.GetNameByType(strType), strType), strType));
                    }
                }
            }

            // The assemblies entry goes at the end of the list, so selecting it sends the create
            // button to CreateAssemblies rather than CreateComponent.
            if (m_eModule == PelretecEnum.PIPE)
            {
                m_typeListBox.Items.Add(new ComboBoxItem(FrameWork.ClassRelation.ClassRelationManager.Instance.GetNameByType(PdmsTypeManager.ASSEMBLIES), PdmsTypeManager.ASSEMBLIES));
            }

            // Selecting index 0 means a type is always chosen once the spec offers one; an empty
            // spec leaves the list empty, and CheckSpecAndType then stops creation.
            if (m_typeListBox.Items.Count > 0)
            {
                m_typeListBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns the pipe spec of the active branch, or of the branch that owns the active
        /// component; for any other node it returns null, so the spec control keeps its own choice.
        /// </summary>
        private Spec GetCurObjectSpec()
        {
            NodeObject curSelObj = GetCurActiveObject();
            Branch owBranch = null;

            if (curSelObj is Branch)
            {
                owBranch = curSelObj as Branch;
            }
            else if (curSelObj is PipeComponent)
            {
                owBranch = curSelObj.Owner as Branch;
            }
            else
            {
                return null;
            }

            return SpecOperation.GetSpecById(owBranch.Pspec);
        }

        /// <summary>
        /// Subscribes to the spec event before initialising the control, so spec changes raised
        /// from here on refill the type list. It then preselects the active node's spec when there
        /// is one.
        /// </summary>
        private void Init() 
        {
            selectSpecControl.OnChangeSpecEvent += new OnChangeSpecEvent(OnChangeSpec);

            try
            {
                selectSpecControl.Init(this.m_eModule);

                Spec spec = GetCurObjectSpec();
                if (spec == null) return;
                selectSpecControl.SelectSpec = spec;
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        private bool InitPipeSpec()
        {
            return true;
        }

        #region Event
        /// <summary>
        /// Runs both when this button becomes checked and when it is cleared; the value it writes
        /// does not depend on which.
        /// </summary>
        private void RadFront_CheckedChanged(object sender, EventArgs e)
        {
            PipeGlobalVar.Instance.Order = true;

            m_positionOperation.SetInsertOrder(true);
        }

        private void RadBack_CheckedChanged(object sender, EventArgs e)
        {
            PipeGlobalVar.Instance.Order = false;

            m_positionOperation.SetInsertOrder(false);
        }

        #endregion
        #region 操作管件数据源方法

        /// <summary>
        /// Precondition: an item must be selected, because SelectedItem is cast and dereferenced
        /// with no null check. Button_Create_Click and Button_Reselect_Click meet this through
        /// CheckSpecAndType's empty-text check.
        /// </summary>
        protected string GetCurrentSelectedType()
        {
            ComboBoxItem item;
            item = m_typeListBox.SelectedItem as ComboBoxItem;
            return item.Tag as string;
        }

        /// <summary>
        /// CheckNode runs before CheckSpecAndType because the latter reads the Owner of the active
        /// node and needs it to be a Branch or PipeComponent. Any exception, including the
        /// zero-bore one from GetEnvirBoreValue, is logged and shown in an error box.
        /// </summary>
        private void Button_Create_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckNode())
                {
                    return;
                }

                if (!CheckSpecAndType())
                {
                    return;
                }

                string curType = GetCurrentSelectedType();

                if (curType == PdmsTypeManager.ASSEMBLIES)//新建部件
                {
                    this.CreateAssemblies();
                }
                else
                {
                    this.CreateComponent();
                }
            }
            catch (System.Exception ee)
            {
                ErrorManager.Error(ee);
                MessageBox.Show(ee.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Allows only one NewAssembliesForm at a time; the new one is shown modeless and owned by
        /// this form.
        /// </summary>
        private void CreateAssemblies()
        {
            if (!CommandUI.PelretecBaseForm.IsWindowExist(typeof(NewAssembliesForm)))
            {
                NewAssembliesForm newAssemblies = new NewAssembliesForm();
                newAssemblies.Show(this);
            }
        }

        /// <summary>
        /// A null command means the catalogue selection produced nothing, and nothing is executed.
        /// Otherwise the command runs under the module of the reference node, and a failure shows a
        /// message.
        /// </summary>
        private void CreateComponent()
        {
            NodeObject refNode = GetCurActiveObject();

            IUndoCommand cmd = GetCreateComCommandForPipe(refNode);
            if (cmd == null)
            {
                return;
            }

            if (!CommonTransInterface.ExecuteCommand(cmd, refNode.GetModule()))
            {
                MessageBox.Show("创建管件失败！");
                return;
            }
        }

        /// <summary>
        /// Builds, without executing, the command that inserts a new component next to refNode. The
        /// catalogue entry is chosen from the selected pipe spec, using the spec of refNode's
        /// branch, the chosen type and the bore on the facing end. The insert position follows
        /// PipeGlobalVar.Instance.Order. Connection and the leave tube are set on the component
        /// before the command is returned. Virtual, so subclasses can build their own command.
        /// </summary>
        protected virtual IUndoCommand GetCreateComCommandForPipe(NodeObject refNode)
        {
            string curType = GetCurrentSelectedType();
            if ((selectSpecControl.m_specListBox.Text == "") ||
                (curType == ""))
            {
                return null;
            } 
            
            Spec refSpec = null;

            if (refNode is Branch)
            {
                refSpec = SpecOperation.GetSpecById((refNode as Branch).Pspec);
            }
            else
            {
                refSpec = SpecOperation.GetSpecById((refNode.Owner as Branch).Pspec);
            }

            SpcoSelectTrans selectSpco = new SpcoSelectTrans();
            {
                selectSpco = new SpcoSelectTrans(GetCurSelSpec(SPECTYPE.ePSPEC), refSpec, curType, GetEnvirBoreValue());           
            }

            // m_ckDefault is passed straight to Select; a null result, for example when the user
            // backs out of the choice, cancels creation.
            Spco spco = selectSpco.Select(m_ckDefault.Checked);

            if (spco == null)
            {
                return null;
            }

            PipeComponent comp = new PipeComponent();
            comp.Spref = new ObjectId(spco.Id);
            comp.Type = curType;
            comp.Accessor = refNode.Accessor;
			comp.Shop = spco.GetShopFlag();
            comp.InitDesparam();
            // The insulation and tracing specs are copied only when their boxes are ticked;
            // otherwise the component keeps whatever InitDesparam left.
            if (this.selectSpecControl.m_ckIspec.Checked)
            {
                Spec ispec = this.GetCurSelSpec(SPECTYPE.eISPEC);
                comp.ISpec = ispec == null ? null : ispec.Id;
            }
            if (this.selectSpecControl.m_ckTspec.Checked)
            {
                Spec tspec = this.GetCurSelSpec(SPECTYPE.eTSPEC);
                comp.TSpec = tspec == null ? null : tspec.Id;
            }

            

            Branch branch;
            CreateNodeCommand createCmd;

            if (refNode is Branch)
            {
                branch = refNode as Branch;
                comp.Owner = branch;

                // Forward order under a branch inserts at index 0, the head of the branch; reverse
                // order uses the overload that takes no index.
                if (PipeGlobalVar.Instance.Order)
                {
                    createCmd = new CreateNodeCommand(comp, branch, 0, true);
                }
                else
                {
                    createCmd = new CreateNodeCommand(comp, branch, true);
                }
            }
            else
            {
                branch = refNode.Owner as Branch;
                comp.Owner = branch;

                // Forward order after a component inserts right behind it: if refNode is at index
                // 2 the new component goes to index 3. Reverse order passes refNode itself to the
                // command.
                if (PipeGlobalVar.Instance.Order)
                {
                    createCmd = new CreateNodeCommand(comp, branch, branch.GetSubObjectIndex(refNode) + 1, true);
                }
                else
                {
                    createCmd = new CreateNodeCommand(comp, branch, refNode, true);
                }
            }

            // Connects the new component to refNode in the current direction, with automatic
            // connection only when m_ckAutoConn is ticked.
            ComponentConnTrans connTrans = new ComponentConnTrans(refNode, comp, PipeGlobalVar.Instance.Order);
            connTrans.Connect(m_ckAutoConn.Checked); 

           // After connection the leave point is known, so a TUBE entry matching its bore is
           // picked from the pipe spec with the default flag forced on and stored as the leave
           // tube. If no entry matches, Lstube stays unset.
           GmPPoint arrPoint = comp.GetLeavePoint();
            if (arrPoint != null)
            {
                selectSpco.ResetCondition(GetCurSelSpec(SPECTYPE.ePSPEC), "TUBE", arrPoint.Bore);
                spco = selectSpco.Select(true);
                if (spco != null)
                {
                    comp.Lstube = new ObjectId(spco.Id);
                }
            }

            return createCmd;
        }

        /// <summary>
        /// Read fresh from the application on every call, so each check and use sees the current
        /// selection.
        /// </summary>
        protected NodeObject GetCurActiveObject()
        {
            return FrameWork.Application.Instance().ActiveObject;
        }

        /// <summary>
        /// Returns the bore on the end of the active node that the new component will touch. In
        /// forward order this is the branch head bore or the component's leave bore; in reverse
        /// order it is the tail bore or the arrive bore. For example, forward order on a component
        /// leaving at bore 100 gives 100. A result of 0 throws, with a message saying the bore is
        /// zero and the component reference is probably empty.
        /// </summary>
        protected double GetEnvirBoreValue()
        {
            double hBore = 0;

            NodeObject refNode = this.GetCurActiveObject();

            if (PipeGlobalVar.Instance.Order)
            {
                if (refNode is Branch)
                {
                    hBore = (refNode as Branch).Hbore;
                }
                else
                {
                    hBore = (refNode as PipeComponent).GetLeavePointBore();
                }
            }
            else
            {
                if (refNode is Branch)
                {
                    hBore = (refNode as Branch).Tbore;
                }
                else
                {
                    hBore = (refNode as PipeComponent).GetArrivePointBore();
                }
            }

            if (hBore == 0.0)
            {
                throw new System.Exception("管口管径为0，很可能是元件引用为空！");
            }
            return hBore;
        }

        #endregion

        #region 检查

        /// <summary>
        /// Returns false after a warning when no spec or no type is chosen. When the selected
        /// spec's display name differs from the UI name of the active branch's pipe spec, it asks
        /// the user to confirm using a different spec; Cancel returns false.
        /// </summary>
        private bool CheckSpecAndType()
        {
            if (selectSpecControl.m_specListBox.Text == "")
            {
                MessageBox.Show("请选择等级！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (m_typeListBox.Text == "")
            {
                MessageBox.Show("请选择管件类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            NodeObject curOwnerBranch = GetCurActiveObject();
            string curBranchSpec;

            if (curOwnerBranch is Branch)
            {
                curBranchSpec = SpecNameTrans.GetUINameById((curOwnerBranch as Branch).Pspec);
            }
            else
            {
                curBranchSpec = SpecNameTrans.GetUINameById((curOwnerBranch.Owner as Branch).Pspec);
            }


            if (curBranchSpec != selectSpecControl.m_specListBox.Text &&
            	MessageBox.Show("是否要跳等级选择管件？", "提示信息", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
            	return false;
            }

            return true;
        }

        /// <summary>
        /// A null active node returns false with no message; any node other than a Branch or
        /// PipeComponent gets a message first.
        /// </summary>
        private bool CheckNode()
        {
            NodeObject refNode = GetCurActiveObject();
            if (refNode == null)
            {
                return false;
            }

            if ((!(refNode is Branch)) && (!(refNode is PipeComponent)))
            {
                MessageBox.Show("不能在当前节点下创建！");
                return false;
            }

            return true;
        }

        #endregion

        #region 获得等级
        // 获得当前选择的等级
        private Spec GetCurSelSpec(SPECTYPE eSpecType)
        {
            // The pipe spec comes from the control's SelectSpec property, and the insulation and
            // tracing specs come from its GetCurSelSpec.
            return eSpecType == SPECTYPE.ePSPEC ? this.selectSpecControl.SelectSpec : this.selectSpecControl.GetCurSelSpec(eSpecType);
        }

        #endregion

        /// <summary>
        /// Returns the bore of the neighbour that faces com in the current direction: the previous
        /// element's leave bore in forward order, the next element's arrive bore in reverse order.
        /// It returns 0 when com has no Branch owner or when the lookup throws, and the exception
        /// is logged.
        /// </summary>
        private double GetPreElementBore(ITubeComponent com)
        {
            double bore = 0;
            Branch owner = com.Owner as Branch;
            if (owner == null) return 0.0;

            try
            {
                if (PipeGlobalVar.Instance.Order)
                {
                    bore = owner.Prev(com).GetLeavePointBore();
                }
                else
                {
                    bore = owner.Next(com).GetArrivePointBore();
                }
                return bore;
            }
            catch (System.Exception ee)
            {
                ErrorManager.Error(ee);
                return 0.0;
            }
        }

        /// <summary>
        /// Finds the neighbour of com within its branch, previous in forward order and next in
        /// reverse order, and returns a node derived from that neighbour.
        /// </summary>
        private NodeObject GetReselectRefNode(PipeComponent com)
        {
            Branch branch = com.Owner as Branch;
            ITubeComponent itube = null;

            if (PipeGlobalVar.Instance.Order)
            {
                itube = branch.Prev(com);
            }
            else
            {
                itube = branch.Next(com);
            }

            if (itube is PipeComponent)
            {
                return itube as Branch;
            }

            return itube.Owner;
        }

        /// <summary>
        /// Reselects the catalogue entry of the active component. It edits a clone and passes the
        /// original and the clone to ModifyNodeBy, so the live node is not edited directly. Any
        /// exception ends the action without a message.
        /// </summary>
        private void Button_Reselect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckSpecAndType())
                {
                    return;
                }

                NodeObject selObj = GetCurActiveObject();
                if (selObj is PipeComponent)
                {
                    PipeComponent curSelCom = selObj.Clone() as PipeComponent;
                    if (curSelCom == null)
                    {
                        return;
                    }

                    string curType = GetCurrentSelectedType();
                    Spec curSelSpec = GetCurSelSpec(SPECTYPE.ePSPEC);

                    // This selector is built from the pipe spec, the type and the neighbour's bore
                    // only; unlike creation, it does not take the branch spec.
                    SpcoSelectTrans sel = new SpcoSelectTrans(curSelSpec, curType, GetPreElementBore(curSelCom));
                    Spco sp = sel.Select(m_ckDefault.Checked);

                    if (sp == null)
                    {
                        return;
                    }

                    curSelCom.Spref = new ObjectId(sp.Id);
                    // On a type change the arrive and leave points are reset to 1 and 2, since the
                    // old numbering belonged to the previous type.
                    if (curSelCom.Type != curType)
                    {
                        curSelCom.Type = curType;
                        curSelCom.Arrive = 1;
                        curSelCom.Leave = 2;
                    }
					curSelCom.Shop = sp.GetShopFlag();
                    curSelCom.InitDesparam();
                    if (this.selectSpecControl.m_ckIspec.Checked)
                    {

                        Spec ispec = this.GetCurSelSpec(SPECTYPE.eISPEC);
                        curSelCom.ISpec = ispec == null ? null : ispec.Id;
                    }
                    if (this.selectSpecControl.m_ckTspec.Checked)
                    {
                        Spec tspec = this.GetCurSelSpec(SPECTYPE.eTSPEC);
                        curSelCom.TSpec = tspec == null ? null : tspec.Id;
                    }

                    // The leave tube is picked again from the leave bore of the updated clone,
                    // with the default flag forced on, in the same way as during creation.
                    sel.ResetCondition(curSelSpec, "TUBE", curSelCom.GetLeavePointBore());
                    sp = sel.Select(true);
                    if (sp != null)
                    {
                        curSelCom.Lstube = new ObjectId(sp.Id);
                    }

                    if (!CommonTransInterface.ModifyNodeBy(selObj, curSelCom, true))
                    {
                        MessageBox.Show("重新选择失败！");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("当前节点不为管件！");
                }
            }
            catch (System.Exception)
            {

            }
        }
	}
}
