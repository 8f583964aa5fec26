/*
 * Drives a base form for creating or modifying one HVAC component, using a working copy in
 * workedComponent and an anchor node in curNode. A caller sets DefaultAtt and calls Initialize
 * before the form loads, because the Load handler fills the controls from the default attributes,
 * the active node and the HVAC spec. On OK, every input control is validated, its value is written
 * into the working copy as design parameters, material and gauge are looked up from the active
 * spec, and the copy is then inserted into a branch or applied over the existing node. Subclasses
 * supply SetParticularDesignParm and may override the create, modify, check and init hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design;
using Application = Pelretec.FrameWork.Application;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
    public abstract partial class HvacComponentsBaseDialog : PelretecBaseForm
    {
        /// <summary>
        /// Starts as the mode passed to the constructor and changes when the user switches the
        /// create/modify combo box, so it reflects the current mode, not the launch mode.
        /// </summary>
        private OPNEMODEL m_openModel;
        /// <summary>
        /// Set by the caller before Initialize; its TYPE, SHAP, DESC, Spref and Lstube feed
        /// component creation, design parameters and the spec lookups.
        /// </summary>
        private DefaultAttribute m_defaultAtt;
        //只偏转偏转件端
        protected bool newComIsBOffComponent;

        /// <summary>
        /// Under the TRAN shape, SetAutoControlValue looks up the ARRJ and LEAJ joints with these
        /// shapes instead of SHAP, so they must hold a shape when such a control is tagged AUTO.
        /// </summary>
        protected string strARRJShape;
        protected string strLEAJShape;
        public int ControlNumber;

        /// <summary>
        /// Working copy that receives all control values: a fresh instance in create mode, a clone
        /// of curNode in modify mode. The model changes only when it is passed to the insert or
        /// modify call.
        /// </summary>
        public PipeComponent workedComponent;
        /// <summary>
        /// In create mode this is the insertion anchor, either a branch or a component that the new
        /// one follows. In modify mode it is the node being replaced.
        /// </summary>
        public NodeObject curNode;
        

        /// <summary>
        /// Only stores the mode; workedComponent and curNode stay null until Initialize runs.
        /// </summary>
        public HvacComponentsBaseDialog(OPNEMODEL openModel)
        {
            InitializeComponent();
            m_openModel = openModel;            
        }

        //防止AppTools的重新创建引起的初始化无法使用
        public void Initialize()
        {
            // DefaultAtt must already be set, because create mode builds the instance from its
            // TYPE. Load later reads both fields, so this call has to come before the form is
            // shown.
            curNode = Application.Instance().ActiveObject;
            if (m_openModel == OPNEMODEL.eCREATE)
            {
                workedComponent = NodeObject.CreateInstance(m_defaultAtt.TYPE)as PipeComponent;
            }
            else
            {
                workedComponent = curNode.Clone()as PipeComponent;
            }
        }

        public OPNEMODEL OpenModel
        {
            get
            {
                return m_openModel;
            }
        }

        /// <summary>
        /// Assigning this does not refresh the controls; the values are read again only on load, on
        /// the default button, or on a mode switch.
        /// </summary>
        public DefaultAttribute DefaultAtt
        {
            get
            {
                return m_defaultAtt;
            }
            set
            {
                m_defaultAtt = value;
            }
        }

        public Button PicButton
        {
            get
            {
                return m_btnPicture;
            }
        }

        public Button DefButton
        {
            get
            {
                return m_btnDefault;
            }
        }

        public Button FitButton
        {
            get
            {
                return m_btnFitToNext;
            }
        }

        public ComboBox ConnectComboBox
        {
            get
            {
                return m_cmbConnect;
            }
        }

        #region 虚拟函数
        //设置对话框特有的设计参数
        protected abstract void SetParticularDesignParm();

        //对话框的虚拟函数：如果对话框需要额外操作，必须覆盖完成
        protected virtual void CreateComponent()
        {
            // Order matters. Validation and the placement check run before any parameter is
            // written, so a failed check leaves workedComponent untouched and the dialog open.
            if (!AllControlValueIsValidate())
            {
                return;
            }
            if (!CanCreate())
            {
                return;
            }
            // Generic parameters are written first, so a subclass's SetParticularDesignParm can
            // overwrite any key taken from the controls. Material and gauge come last because the
            // gauge lookup reads the sizes just written.
            SetGenericDesignParm();
            SetParticularDesignParm();
            //sets material and guage
            SetMaterialAndGauge();
            ExecuteCreateCommond();
            // The dialog closes only after a successful create. ModifyComponent below does not
            // close it, so the user can apply changes repeatedly.
            base.Close();
        }

        protected virtual void ModifyComponent()
        {
            // Unlike CreateComponent, this does not call CanCreate or CanModify; the node was
            // already checked when modify mode was entered.
            if (!AllControlValueIsValidate())
            {
                return;
            }
            SetGenericDesignParm();
            SetParticularDesignParm();
            //sets material and guage
            SetMaterialAndGauge();
            ExecuteModifyCommond();
        }

        //默认添加到当前节点下，如果不能添加提示
        protected virtual bool CanCreate()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // Because && binds tighter than ||, this accepts either a BRAN directly under an HVAC,
            // or any PipeComponent whose owner's owner is an HVAC.
            if (node.Type == PdmsTypeManager.BRAN && node.Owner.Type == PdmsTypeManager.HVAC ||
                node is PipeComponent && node.Owner.Owner.Type == PdmsTypeManager.HVAC)
            {
                curNode = node;
                return true;
            }
            else
            {
                MessageBox.Show("不能在当前节点下进行创建！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        protected virtual bool CanModify()
        {
            // Not called by the shown create or modify paths, so overriding it alone changes
            // nothing.
            return false;
        }

        private void ExecuteCreateCommond()
        {
            // The connect transaction is given the new component and its anchor before
            // AdjustDirection and the insert, so any direction fix a subclass makes sees the
            // connected position.
            HvacConnectTransaction transaction = new HvacConnectTransaction(workedComponent, curNode, newComIsBOffComponent);
            transaction.Connect();
            AdjustDirection();
            // A branch anchor puts the new component first in the branch (index 0). A component
            // anchor puts it right after that component in the same branch, e.g. anchor at index 2
            // gives index 3.
            if (curNode.Type == PdmsTypeManager.BRAN)
            {
                CommonTransInterface.InsertNodeByIndex(workedComponent, curNode, 0, true);
            }
            else
            {
                Branch owner = curNode.Owner as Branch;
                CommonTransInterface.InsertNodeByIndex(workedComponent, owner, owner.SubObjects.IndexOf(curNode) + 1, true);
            }
        }

        private void ExecuteModifyCommond()
        {
            // Index 0 is the connect option; any other index leaves the component where it is.
            if (m_cmbConnect.SelectedIndex == 0)
            {
                Branch branch = curNode.Owner as Branch;
                ITubeComponent prevComponent = branch.Prev(workedComponent);
                GmPPoint toPoint = workedComponent.GetArrivePoint();
                GmPPoint fromPoint = prevComponent.GetLeavePoint();
                // Builds a displacement between two frames that share the component's arrive
                // direction. It moves the arrive point onto the previous component's leave point
                // without turning the component.
                GeTransformation3d transfrom = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(toPoint.Axis.Location, toPoint.Axis.Direction),
                    new GeGeneralCoordinateSystem3d(fromPoint.Axis.Location, toPoint.Axis.Direction));
                workedComponent.TransformBy(transfrom);
            }
            // Replaces curNode with the edited copy in one call; up to here all changes were made
            // only on workedComponent.
            CommonTransInterface.ModifyNodeBy(curNode, workedComponent, true);
        }

        /// <summary>
        /// Empty hook, called only on create after the connect step; subclasses override it to
        /// reorient the new component.
        /// </summary>
        protected virtual void AdjustDirection()
        {
        }

        #endregion

        #region Helper Fuctions

        protected void SetGenericDesignParm()
        {
            // DESC, SHAP and TYPE always come from DefaultAtt, whatever the controls show.
            workedComponent.SetDesparamByDkey("DESC", DefaultAtt.DESC);
            workedComponent.SetDesparamByDkey("SHAP", DefaultAtt.SHAP);
            workedComponent.SetDesparamByDkey("TYPE", DefaultAtt.TYPE);
            // Only the form's direct child controls are visited, and each control's Name is used
            // as its design key, so a box nested in a panel or named differently is not written.
            foreach (Control control in base.Controls)
            {
                if (control is EndJointTextBox)
                {
                    SetEndJoint(control as EndJointTextBox);
                }
                else if (control is DoubleTextBox)
                {
                    // Writes the raw text; AllControlValueIsValidate has already rejected invalid
                    // DoubleTextBox input before this runs.
                    workedComponent.SetDesparamByDkey(control.Name, control.Text);
                }
            }
        }

        protected virtual void SetMaterialAndGauge()
        {
            // The material is always taken from the active spec. The gauge is chosen by the arrive
            // connection type and the four arrive and leave sizes.
            HvacSpec spec = HvacSpecManagger.Instance.ActiveHvacSpec;
            workedComponent.SetDesparamByDkey("MATL", spec.SheetMaterial);
            double aarr = workedComponent.GetDesparamByDkey("AARR");
            double barr = workedComponent.GetDesparamByDkey("BARR");
            double alea = workedComponent.GetDesparamByDkey("ALEA");
            double blea = workedComponent.GetDesparamByDkey("BLEA");
            HvacSpecItem hvacSpecItem = spec.GetHvacSpecItem(workedComponent.GetArrivePoint().ConnectionType, aarr, barr, alea, blea);
            // With no matching spec item, GAUG keeps whatever value the component already had.
            if (hvacSpecItem != null)
            {
                workedComponent.SetDesparamByDkey("GAUG", hvacSpecItem.Gauge);
            }
        }

        //设置端口属性
        private void SetEndJoint(EndJointTextBox endJointBox)
        {
            // Each end-joint box writes its A, B, C and V sizes plus the joint code under keys
            // built from its end. FJNT writes only a V value and a joint code, and a box with any
            // other name writes nothing.
            if (endJointBox.Name == "ARRJ")
            {
                workedComponent.SetDesparamByDkey("AJA", endJointBox.SizeA);
                workedComponent.SetDesparamByDkey("AJB", endJointBox.SizeB);
                workedComponent.SetDesparamByDkey("AJC", endJointBox.SizeC);
                workedComponent.SetDesparamByDkey("AVAL", endJointBox.SizeV);
                workedComponent.SetDesparamByDkey("ARRJ", endJointBox.Joint);
            }
            else if (endJointBox.Name == "LEAJ")
            {
                workedComponent.SetDesparamByDkey("LJA", endJointBox.SizeA);
                workedComponent.SetDesparamByDkey("LJB", endJointBox.SizeB);
                workedComponent.SetDesparamByDkey("LJC", endJointBox.SizeC);
                workedComponent.SetDesparamByDkey("LVAL", endJointBox.SizeV);
                workedComponent.SetDesparamByDkey("LEAJ", endJointBox.Joint);
            }
            else if (endJointBox.Name == "BJNT")
            {
                workedComponent.SetDesparamByDkey("BJA", endJointBox.SizeA);
                workedComponent.SetDesparamByDkey("BJB", endJointBox.SizeB);
                workedComponent.SetDesparamByDkey("BJC", endJointBox.SizeC);
                workedComponent.SetDesparamByDkey("BVAL", endJointBox.SizeV);
                workedComponent.SetDesparamByDkey("BJNT", endJointBox.Joint);
            }
            else if (endJointBox.Name == "FJNT")
            {
                workedComponent.SetDesparamByDkey("FVAL", endJointBox.SizeV);
                workedComponent.SetDesparamByDkey("FJNT", endJointBox.Joint);
            }
        }

        #endregion

        #region Event Handler
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Selects the path from the current mode, which the mode combo box may have
                // changed since the dialog opened.
                if (m_openModel == OPNEMODEL.eCREATE)
                {
                    CreateComponent();
                }
                else
                {
                    ModifyComponent();
                }
            }
            catch (Exception exception)
            {
                // Any exception from validation, parameter setting or the transactions is logged
                // and shown, and then the dialog is closed, even in modify mode.
                ErrorManager.Error(exception);
                if (m_openModel == OPNEMODEL.eCREATE)
                {
                    MessageBox.Show("创建过程中出现异常！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("修改过程中出现异常！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                this.Close();
            }
        }

        private void m_btnDefault_Click(object sender, EventArgs e)
        {
            InitializeControlValue();
        }

        private void m_cmbConnect_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void m_cmbCreateOrModify_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 switches to create mode. It builds a new component from DefaultAtt.TYPE and
            // resets only its owner, catalogue references and design parameters; the control texts
            // are not re-initialised here.
            if (m_cmbCreateOrModify.SelectedIndex == 0)
            {
                m_openModel = OPNEMODEL.eCREATE;
                m_cmbConnect.Items.Clear();
                m_cmbConnect.Items.Add("连接");
                m_cmbConnect.SelectedIndex = 0;
                //对话框的所有部件设置成默认属性
                m_btnOK.Text = "确定";
                workedComponent = NodeObject.CreateInstance(m_defaultAtt.TYPE) as PipeComponent;
                InitNewComponent();
            }
            else if (m_cmbCreateOrModify.SelectedIndex == 1)
            {
                //防止修改不是本对话框能创建的构件
                NodeObject node = Application.Instance().ActiveObject;
                // Modify mode is allowed only for a component inside an HVAC whose decoded SHAP
                // and DESC match this dialog's defaults, so a dialog cannot edit another kind of
                // component.
                if (node is PipeComponent && node.Owner.Owner.Type == PdmsTypeManager.HVAC)
                {
                    PipeComponent comp = node as PipeComponent;
                    if (StringOperations.DecodeFloat(comp.GetDesparamByDkey("SHAP")).ToString() == m_defaultAtt.SHAP
                        && StringOperations.DecodeFloat(comp.GetDesparamByDkey("DESC")).ToString() == m_defaultAtt.DESC)
                    {
                        curNode = node;
                        m_openModel = OPNEMODEL.eMODIFY;
                        m_cmbConnect.Items.Clear();
                        m_cmbConnect.Items.AddRange(new string[] { "连接", "位置不变" });
                        m_cmbConnect.SelectedIndex = 0;
                        m_btnOK.Text = "应用";
                        //所有控件显示当前节点的设计参数
                        InitForModify();
                        return;
                    }
                }
                // Setting index 0 raises this handler again, which puts the dialog back into
                // create mode with a fresh component.
                MessageBox.Show("不能在该对话框中修改当前节点！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.m_cmbCreateOrModify.SelectedIndex = 0;
            }
        }

        private void HvacComponentsBaseDialog_Load(object sender, EventArgs e)
        {
            try
            {
                // Any failure while filling the controls is logged and reported, but the dialog
                // stays open.
                InitializeControlValue();
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
                MessageBox.Show("加载对话框出现错误，很可能是配置发生了改变！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_btnPicture_Click(object sender, EventArgs e)
        {
            // The viewer is created with the picture button's control name.
            DetailDrawingForm frm = new DetailDrawingForm(m_btnPicture.Name);
            frm.Show(this);
        }
        #endregion

        #region Init control value functions
        //初始化或重新设定所有的控件值
        private void InitializeControlValue()
        {
            //传递一个参数，标记从命令启动时是修改还是创建
            if (m_openModel == OPNEMODEL.eCREATE)
            {
                // These indices are set before the handler is attached at the end, so the initial
                // selection does not fire the mode-switch logic.
                m_cmbCreateOrModify.SelectedIndex = 0;
                m_cmbConnect.Items.Clear();
                m_cmbConnect.Items.Add("连接");
                InitForCreate();
            }
            else
            {
                m_cmbCreateOrModify.SelectedIndex = 1;
                m_cmbConnect.Items.Clear();
                m_cmbConnect.Items.AddRange(new string[] { "连接", "位置不变" });
                m_btnOK.Text = "应用";
                InitForModify();
            }
            m_cmbConnect.SelectedIndex = 0;
            // Attached here rather than in the designer so that later user changes switch modes.
            // It is attached again each time this method runs, including from the default button.
            m_cmbCreateOrModify.SelectedIndexChanged += new EventHandler(m_cmbCreateOrModify_SelectedIndexChanged);
        }

        //除了SHAP、DESC属性，所有控件值设为默认值
        private void InitNewComponent()
        {
            // A branch anchor owns the new component directly; for a component anchor the new one
            // joins that component's owner branch.
            if (curNode.Type == PdmsTypeManager.BRAN)
            {
                workedComponent.Owner = curNode;
            }
            else
            {
                //管件
                workedComponent.Owner = curNode.Owner;
            }
            workedComponent.Spref = m_defaultAtt.Spref;
            workedComponent.Lstube = m_defaultAtt.Lstube;
            // Spref and Lstube are set before InitDesparam, which resets the design parameters on
            // the component.
            workedComponent.InitDesparam();
        }

        //重载该函数实现对话框额外控件创建时新创建控件的处理
        protected virtual void InitForCreate()
        {
            InitForCreateImplementation();
        }

        //重载该函数实现对话框额外控件修改时的初始化
        protected virtual void InitForModify()
        {
            InitForModifyImplementation();
        }

        protected void InitForCreateImplementation()
        {
            // Only controls that carry a Tag are touched. The tag is a rule: it contains PRE to
            // copy from the previous item, equals AUTO to look up the spec, and any other value is
            // used literally as the default text.
            InitNewComponent();
            foreach (Control control in this.Controls)
            {
                //只处理PREVIOUS、AUTO值
                if (control.Tag != null)
                {
                    if (control is DoubleTextBox || control is EndJointTextBox)
                    {
                        string tag = control.Tag.ToString();
                        // Contains is used, so any tag with PRE anywhere is treated as a
                        // previous-value rule, e.g. PREALEA or PREARRJ.
                        if (tag.Contains("PRE"))
                        {
                            if (curNode.Type == PdmsTypeManager.BRAN)
                            {
                                //有篮管前端连接构件，创建构件的接受端属性需与篮管一致
                                SetPrevControlValueByBranch(control);
                            }
                            else
                            {
                                //没有篮管前端连接构件，创建构件的接受端属性需与相连构件离开端一致
                                SetPrevControlValueByComponent(control);
                            }
                        }
                        else if (tag == "AUTO")
                        {
                            SetAutoControlValue(control);
                        }
                        else
                        {
                            control.Text = tag;
                        }
                    }
                }
            }
        }

        protected void InitForModifyImplementation()
        {
            // Re-clones curNode, so edits not yet applied are dropped and the controls show the
            // stored values.
            workedComponent = curNode.Clone() as PipeComponent;
            foreach (Control control in this.Controls)
            {
                if (control is DoubleTextBox)
                {
                    control.Text = workedComponent.GetDesparamByDkey(control.Name).ToString();
                }
                else if (control is EndJointTextBox)
                {
                    string endJointStr = StringOperations.DecodeFloat(workedComponent.GetDesparamByDkey(control.Name)).ToString();
                    // The first letter of the box name picks the V key: ARRJ reads AVAL, LEAJ
                    // reads LVAL, BJNT reads BVAL, FJNT reads FVAL. This matches the keys
                    // SetEndJoint writes. A nonzero value is appended to the joint text, and zero
                    // is left off.
                    double val = workedComponent.GetDesparamByDkey(control.Name.Substring(0, 1) + "VAL");
                    if (val != 0)
                    {
                        endJointStr += val.ToString();
                    }
                    control.Text = endJointStr;
                }
            }
        }

        private void SetPrevControlValueByBranch(Control prevControl)
        {
            Branch branch = curNode as Branch;
            string prevTagName = prevControl.Tag.ToString();
            // With a branch anchor only the two leave sizes are known: PREALEA gets the branch
            // HSizeX, PREBLEA gets HSizeY, and every other PRE tag, joints included, gets "0".
            if (prevTagName == "PREALEA")
            {
                prevControl.Text = branch.HSizeX.ToString();
            }
            else if (prevTagName == "PREBLEA")
            {
                prevControl.Text = branch.HSizeY.ToString();
            }
            else
            {
                prevControl.Text = "0";
            }
        }

        private void SetPrevControlValueByComponent(Control prevControl)
        {
            PipeComponent comp = curNode as PipeComponent;
            // Drops the three-letter prefix to get the key, e.g. PREARRJ gives ARRJ and PREALEA
            // gives ALEA.
            string joint = prevControl.Tag.ToString().Substring(3);
            if (joint == "ARRJ" || joint == "LEAJ")
            {
                PipeComponent component = curNode as PipeComponent;
                string tagStr = StringOperations.DecodeFloat(component.GetDesparamByDkey(joint)).ToString();
                double val = component.GetDesparamByDkey(joint.Substring(0, 1) + "VAL");
                if (val != 0)
                {
                    tagStr += val.ToString();
                }
                prevControl.Text = tagStr;
            }
            else if (joint == "ALEA" && comp.Arrive == LINE_POINT.EP_LEAVE)
            {
                // When the anchor's Arrive is EP_LEAVE, its arrive-side sizes AARR and BARR are
                // copied for ALEA and BLEA. Otherwise the key of the same name is read, as in the
                // final branch.
                prevControl.Text = comp.GetDesparamByDkey("AARR").ToString();
            }
            else if (joint == "BLEA" && comp.Arrive == LINE_POINT.EP_LEAVE)
            {
                prevControl.Text = comp.GetDesparamByDkey("BARR").ToString();
            }
            else
            {
                prevControl.Text = comp.GetDesparamByDkey(joint).ToString();
            }
        }

        private void SetAutoControlValue(Control autoControl)
        {
            string autoName = autoControl.Name;
            // Sizes come from whatever the size boxes hold right now; a missing box counts as 0.
            // An AUTO box visited before the size boxes in the Controls order therefore sees their
            // earlier text.
            DoubleTextBox AARR = FindControlByName("AARR") as DoubleTextBox;
            DoubleTextBox BARR = FindControlByName("BARR") as DoubleTextBox;
            DoubleTextBox ALEA = FindControlByName("ALEA") as DoubleTextBox;
            DoubleTextBox BLEA = FindControlByName("BLEA") as DoubleTextBox;
            double aarr = AARR == null ? 0 : AARR.Value;
            double barr = BARR == null ? 0 : BARR.Value;
            double alea = ALEA == null ? 0 : ALEA.Value;
            double blea = BLEA == null ? 0 : BLEA.Value;
            HvacSpecItem hvacSpecItem = null;
            // For TRAN only ARRJ and LEAJ get a lookup. Any other AUTO name under TRAN leaves
            // hvacSpecItem null and falls back to the empty defaults below.
            if (m_defaultAtt.SHAP == "TRAN")
            {
                //Flat Avel组件端口属性应该和旁通一致
                if (autoName == "ARRJ")
                {
                    hvacSpecItem = HvacSpecManagger.Instance.GetHvacSpecItem(strARRJShape, aarr, barr, alea, blea);
                }
                else if (autoName == "LEAJ")
                {
                    hvacSpecItem = HvacSpecManagger.Instance.GetHvacSpecItem(strLEAJShape, aarr, barr, alea, blea);
                }
            }
            else
            {
                hvacSpecItem = HvacSpecManagger.Instance.GetHvacSpecItem(m_defaultAtt.SHAP, aarr, barr, alea, blea);
            }
            // LENG takes the spec's standard length and the joint boxes take the spec's joint
            // code. Without a match they get "0" and "" respectively; AUTO controls with other
            // names are left unchanged.
            if (autoName == "LENG")
            {
                autoControl.Text = hvacSpecItem == null ? "0" : hvacSpecItem.StdLength.ToString();
            }
            else if (autoName == "ARRJ" || autoName=="LEAJ"|| autoName=="BJNT"||autoName== "FJNT")
            {
                autoControl.Text = hvacSpecItem == null ? "" : hvacSpecItem.Joint;
            }
        }
        public Control FindControlByName(string controlName)
        {
            // Searches only the form's direct children and returns the first with that exact name,
            // or null when none has it.
            foreach (Control control in this.Controls)
            {
                if (control.Name == controlName)
                {
                    return control;
                }
            }
            return null;
        }

        #endregion
        //有添加部件时在该方法里覆盖
        public virtual bool CanShowForm()
        {
            // Hook a subclass can override to refuse opening; here it always allows.
            return true;
        }

        //检查是否选择了管件上，圆件作为主考察构
        protected bool CheckForSubComponent()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // Same component test as the second half of CanCreate, but a branch is not accepted;
            // on success the component becomes the anchor.
            if (node is PipeComponent && node.Owner.Owner.Type == PdmsTypeManager.HVAC)
            {
                curNode = node;
                return true;
            }
            MessageBox.Show(this.Text + "只能在管件上才能创建！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return false;
        }

        protected bool CheckSizeForABFlatOvalComponent()
        {
            double aarr = 0;
            double barr = 0;
            double alea = 0;
            double blea = 0;
            Control AARR = this.FindControlByName("AARR");
            Control BARR = this.FindControlByName("BARR");
            // A missing size box counts as 0, while non-numeric text makes double.Parse throw.
            // Example: AARR 300 and BARR 400 fail the inlet check; equal sizes pass.
            if (AARR != null)
            {
                aarr = double.Parse(AARR.Text);
            }
            if (BARR != null)
            {
                barr = double.Parse(BARR.Text);
            }
            if (aarr < barr)
            {
                MessageBox.Show("入口A向尺寸必须大于B向尺寸！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            AARR = this.FindControlByName("ALEA");
            BARR = this.FindControlByName("BLEA");

            if (AARR != null)
            {
                alea = double.Parse(AARR.Text);
            }
            if (BARR != null)
            {
                blea = double.Parse(BARR.Text);
            }

            if (alea < blea)
            {
                MessageBox.Show("出口A向尺寸必须大于B向尺寸！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        //B向尺寸大于A向尺寸
        protected bool CheckSizeForBAFlatOvalComponent()
        {
            double aarr = 0;
            double barr = 0;
            double alea = 0;
            double blea = 0;
            Control AARR = this.FindControlByName("AARR");
            Control BARR = this.FindControlByName("BARR");
            if (AARR != null)
            {
                aarr = double.Parse(AARR.Text);
            }
            if (BARR != null)
            {
                barr = double.Parse(BARR.Text);
            }
            // Mirror of the A-over-B check: for example AARR 400 with BARR 300 fails, and equal
            // sizes again pass.
            if (barr < aarr)
            {
                MessageBox.Show("入口B向尺寸必须大于A向尺寸！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            AARR = this.FindControlByName("ALEA");
            BARR = this.FindControlByName("BLEA");

            if (AARR != null)
            {
                alea = double.Parse(AARR.Text);
            }
            if (BARR != null)
            {
                blea = double.Parse(BARR.Text);
            }

            if (blea < alea)
            {
                MessageBox.Show("出口B向尺寸必须大于A向尺寸！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        //根据构件名称从配置中取得默认属性
        protected DefaultAttribute GetDefaultAttbyComponentName(string name)
        {
            DefaultAttribute defaultAtt = new DefaultAttribute();
            // Looks at every child element under SubForm in the HVAC UI configuration and stops at
            // the first whose element name equals the given name.
            XmlNodeList componentNodes = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("SubForm/*");
            foreach (XmlNode element in componentNodes)
            {
                if (element.Name == name)
                {
                    // The element name holds the shape and description: its first four characters
                    // become SHAP and the rest DESC, e.g. ABCDXY gives ABCD and XY. A name shorter
                    // than four characters throws here.
                    defaultAtt.SHAP = element.Name.Substring(0, 4);
                    defaultAtt.DESC = element.Name.Substring(4);
                    defaultAtt.TYPE = element.Attributes["TYPE"].Value;
                    // Both catalogue references resolve from the element's Spref and Lstube
                    // attributes; a missing TYPE, Spref or Lstube attribute raises a null
                    // reference.
                    defaultAtt.Spref = HvacUIFactory.GetCataReference(element.Attributes["Spref"].Value);
                    defaultAtt.Lstube = HvacUIFactory.GetCataReference(element.Attributes["Lstube"].Value);
                    break;
                }
            }
            // When no element matches, a freshly constructed DefaultAttribute is returned with
            // nothing set.
            return defaultAtt;
        }

        protected bool AllControlValueIsValidate()
        {
            // Checks the direct child controls in collection order and stops at the first invalid
            // one, selecting its text so the user can retype it. MoreCheck runs only when every
            // box passes.
            foreach (Control control in this.Controls)
            {
                if (control is DoubleTextBox)
                {
                    DoubleTextBox doubleTB = control as DoubleTextBox;
                    if (doubleTB.IsValid)
                    {
                        continue;
                    }
                    else 
                    {
                        MessageBox.Show("输入数值不合法，请重新输入！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        doubleTB.SelectAll();
                        return false;
                    }    
                }
                else if (control is EndJointTextBox)
                {
                    EndJointTextBox endJoint = control as EndJointTextBox;
                    if (endJoint.IsValid)
                    {
                        continue;
                    }
                    else
                    {
                        MessageBox.Show("输入端口类型不合法，请重新输入！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        endJoint.SelectAll();
                        return false;
                    }
                }
                else if (control is DirectionTextBox)
                {
                    DirectionTextBox directionTB = control as DirectionTextBox;
                    if (!directionTB.IsValid)
                    {
                        MessageBox.Show("输入的方向格式错误，请重新输入！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        directionTB.SelectAll();
                        return false;
                    }
                }
            }
            return MoreCheck();
        }

        protected virtual bool MoreCheck()
        {
            // Subclass hook for checks across several fields; CheckSizeForABFlatOvalComponent and
            // CheckSizeForBAFlatOvalComponent fit here.
            return true;
        }
    }
}
