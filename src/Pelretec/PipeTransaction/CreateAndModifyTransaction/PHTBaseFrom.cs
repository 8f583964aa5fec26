/*
 * A form for creating pipe components: the user picks a spec and a component type, then either
 * inserts a new component on the active branch or beside the active component, or replaces the
 * active component with a reselected catalogue entry. Setup runs from the constructor into Init,
 * which hooks OnChangeSpec so every spec change refills the type list. The create click validates
 * the node, then the spec and type, and either opens the assemblies form or builds a
 * CreateNodeCommand, executes it and records it for undo. The insert direction is shared state in
 * PipeGlobalVar.Instance.Order, set by the radio buttons and read by the bore lookups and the
 * insert-position choice.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.DesignOrientation;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork.ClassRelation;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    public partial class PHTBaseFrom : PelretecBaseForm
    {
        protected Dictionary<string, List<Spec>> m_dicTrade2Speclist = new Dictionary<string, List<Spec>>();
        protected IList<Spec> IspecList;
        protected IList<Spec> TspecList;
        /// <summary>
        /// Passed to selectSpecControl.Init, and decides whether OnChangeSpec adds the assemblies
        /// entry to the type list.
        /// </summary>
        protected PelretecEnum m_eModule = PelretecEnum.PIPE;

        /// <summary>
        /// 设置实例
        /// </summary>
        /// <param name="eModule">模块类型</param>
        public PHTBaseFrom(PelretecEnum eModule)
        {
            // InitializeComponent must run first because Init subscribes to selectSpecControl,
            // which it creates; m_eModule is set before Init because Init passes it on.
            InitializeComponent();
            m_eModule = eModule;
            Init();
        }

        /// <summary>
        /// Chains to the main constructor with the PIPE module.
        /// </summary>
        public PHTBaseFrom()
            : this(PelretecEnum.PIPE)
        {
        }

        /// <summary>
        /// Handler for selectSpecControl.OnChangeSpecEvent; it rebuilds the type list from scratch
        /// and makes the new spec the global current spec.
        /// </summary>
        private void OnChangeSpec(Spec curSelSpec)
        {
            m_typeListBox.Items.Clear();

            PipeGlobalVar.Instance.CurSpec = curSelSpec;
            IList<string> types = SpecOperation.GetAllTypeBySpec(curSelSpec);
            if (types != null)
            {
                foreach (string strType in types)
                {
                    // Null entries and the BOLT and TUBE types are left out. Each item shows
                    // "Name(TYPE)" and keeps the bare type code as its tag, which
                    // GetCurrentSelectedType reads back.
                    if (strType != null
                        && strType != "BOLT"
                        && strType != "TUBE")
                    {
                        m_typeListBox.Items.Add(new ComboBoxItem(string.Format("{0}({1})",
                            ClassRelationManager.Instance.GetNameByType(strType), strType), strType));
                    }
                }
            }
            
            // Only the PIPE module offers the assemblies entry, which m_btnCreate_Click routes to
            // CreateAssemblies instead of CreateComponent.
            if (m_eModule == PelretecEnum.PIPE)
            {
                m_typeListBox.Items.Add(new ComboBoxItem(
                    ClassRelationManager.Instance.GetNameByType(PdmsTypeManager.ASSEMBLIES), PdmsTypeManager.ASSEMBLIES));
            }
            
            // Selecting the first entry means a type is chosen whenever the list is non-empty; an
            // empty list is left with no selection.
            if (m_typeListBox.Items.Count > 0)
            {
                m_typeListBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A branch supplies its own Pspec and a component supplies its owning branch's Pspec; any
        /// other active object yields null.
        /// </summary>
        private Spec GetCurObjectSpec()
        {
            NodeObject cur = GetCurActiveObject();
            Branch branch = null;
            if (cur is Branch)
            {
                branch = cur as Branch;
            }
            else if (cur is PipeComponent)
            {
                branch = cur.Owner as Branch;
            }
            else
            {
                return null;
            }

            return SpecOperation.GetSpecById(branch.Pspec);
        }

        private void Init()
        {
            // Subscribed before selectSpecControl.Init and the SelectSpec assignment, so any spec
            // change they raise reaches OnChangeSpec.
            this.selectSpecControl.OnChangeSpecEvent += OnChangeSpec;
            try
            {
                this.selectSpecControl.Init(m_eModule);
                Spec spec = GetCurObjectSpec();
                if (spec == null)
                {
                    // With no spec from the active object, the spec control keeps whatever Init
                    // selected.
                    return;
                }
                this.selectSpecControl.SelectSpec = spec;
            }
            catch (Exception ex)
            {
                // Errors are reported and the form is still constructed.
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        private bool InitPipeSpec()
        {
            return true;
        }

        private void RadFront_CheckedChanged(object sender, EventArgs e)
        {
            // Order true inserts forward, after the reference; the value is stored globally and
            // mirrored into the positioning control.
            PipeGlobalVar.Instance.Order = true;
            this.positionOperation1.SetInsertOrder(true);
        }

        private void RadBack_CheckedChanged(object sender, EventArgs e)
        {
            PipeGlobalVar.Instance.Order = false;
            this.positionOperation1.SetInsertOrder(false);
        }

        private void m_lstTrade_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void m_ckTspec_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_ckIspec_CheckedChanged(object sender, EventArgs e)
        {
        }

        protected NodeObject GetCurActiveObject()
        {
            return Application.Instance().ActiveObject;
        }

        /// <summary>
        /// Relies on a selected ComboBoxItem; CheckSpecAndType rejects an empty type text before
        /// the create path gets here.
        /// </summary>
        private string GetCurrentSelectedType()
        {
            ComboBoxItem item =  m_typeListBox.SelectedItem as ComboBoxItem;
            return item.Tag as string;
        }
        /// <summary>
        /// 创建装配体
        /// </summary>
        protected void CreateAssemblies()
        {
            // At most one NewAssembliesForm is opened; it is shown modeless with this form as
            // owner.
            if (!IsWindowExist(typeof(NewAssembliesForm)))
            {
                NewAssembliesForm assemblieForm = new NewAssembliesForm();
                assemblieForm.Show(this);
            }
        }

        private void m_btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckNode runs first because later steps cast the active object to Branch or
                // PipeComponent.
                if (!CheckNode())
                {
                    return;
                }
                if (!CheckSpecAndType())
                {
                    return;
                }

                string eType = GetCurrentSelectedType();
                if (eType == PdmsTypeManager.ASSEMBLIES)
                {
                    CreateAssemblies();
                }
                else
                {
                    CreateComponent();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the zero-bore exception from GetEnvirBoreValue, is logged
                // and shown to the user.
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 创建管件
        /// </summary>
        private void CreateComponent()
        {
            NodeObject node = GetCurActiveObject();
            IUndoCommand cmd = null;
            cmd = GetCreateComCommandForPipe(node);
            // A null command means the spec or type was empty or no catalogue entry was chosen, so
            // nothing happens.
            if (cmd == null)
            {
                return;
            }
            // The command is added to the command manager only after Execute succeeds, so undo
            // never holds a failed creation.
            if (cmd.Execute() == false)
            {
                MessageBox.Show("创建管件失败！");
                return;
            }

            node = GetCurActiveObject();
            node.GetModule().CommandManager.Add(cmd);      
        }

        /// <summary>
        /// 判断等级和类型是否为空
        /// </summary>
        /// <returns></returns>
        private bool CheckSpecAndType()
        {
            // An empty spec or type text stops the action with a warning.
            if (this.selectSpecControl.m_specListBox.Text == "")
            {
                MessageBox.Show("请选择等级！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (m_typeListBox.Text == "")
            {
                MessageBox.Show("请选择管件类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The branch's own spec name is compared with the selected one. For example, if the
            // branch uses spec A and the user picked spec B, the user must confirm; Cancel aborts.
            NodeObject node = GetCurActiveObject();
            string strSpecName;
            if(node is Branch)
            {
                strSpecName = SpecNameTrans.GetUINameById((node as Branch).Pspec);
            }
            else
            {
                strSpecName = SpecNameTrans.GetUINameById((node.Owner as Branch).Pspec);
            }
            if (strSpecName != this.selectSpecControl.m_specListBox.Text)
            {
                if (MessageBox.Show("是否要跳等级选择管件？", "提示信息", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 由输入得到管件的创建命令
        /// </summary>
        /// <param name="refNode"></param>
        /// <returns></returns>
        private IUndoCommand GetCreateComCommandForPipe(NodeObject refNode)
        {
            // An empty spec or type returns null, which CreateComponent treats as a silent no-op.
            string strType = GetCurrentSelectedType();
            if (this.selectSpecControl.m_specListBox.Text == "" || strType == "")
            {
                return null;
            }

            Spec spec;
            if (refNode is Branch)
            {
                // The branch's own spec is passed to the catalogue selection beside the spec
                // selected in the form.
                spec = SpecOperation.GetSpecById((refNode as Branch).Pspec);
            }
            else
            {
                spec = SpecOperation.GetSpecById((refNode.Owner as Branch).Pspec);
            }

            SpcoSelectTrans sst = new SpcoSelectTrans();
            // The bore comes from the environment at the insert point; GetEnvirBoreValue throws
            // when it is zero.
            sst = new SpcoSelectTrans(GetCurSelSpec(SPECTYPE.ePSPEC), spec, strType, GetEnvirBoreValue());
            // m_ckDefault is passed to Select; a null result means no entry was chosen, and no
            // command is built.
            Spco spco = sst.Select(m_ckDefault.Checked);
            if(spco == null)
            {
                return null;
            }
            PipeComponent pipeComponent = new PipeComponent();
            pipeComponent.Spref = new ObjectId(spco.Id);
            pipeComponent.Type = strType;
            pipeComponent.Accessor = refNode.Accessor;
            pipeComponent.Shop = spco.GetShopFlag();

            // InitDesparam is called only after Spref and Type are set on the new component.
            pipeComponent.InitDesparam();

            // ISpec and TSpec are set only when their checkboxes are ticked; a ticked box with no
            // selected spec stores null.
            if (this.selectSpecControl.m_ckIspec.Checked)
            {
                Spec spi = GetCurSelSpec(SPECTYPE.eISPEC);
                pipeComponent.ISpec = (spi == null ? null : spi.Id);
            }

            if (this.selectSpecControl.m_ckTspec.Checked)
            {
                Spec spt = GetCurSelSpec(SPECTYPE.eTSPEC);
                pipeComponent.TSpec = (spt == null ? null : spt.Id);
            }

            Branch branch;
            CreateNodeCommand cmdNode;
            // Insert position: on a branch, Order true inserts at index 0, otherwise without an
            // index; on a component, Order true inserts at the reference's index plus one
            // (reference at 2 gives 3), otherwise relative to the reference node itself.
            if (refNode is Branch)
            {
                branch = refNode as Branch;
                pipeComponent.Owner = branch;
                if (PipeGlobalVar.Instance.Order == true)
                {
                    cmdNode = new CreateNodeCommand(pipeComponent, branch, 0, true);
                }
                else
                {
                    cmdNode = new CreateNodeCommand(pipeComponent, branch, true);
                }
            }
            else
            {
                branch = refNode.Owner as Branch;
                pipeComponent.Owner = branch;
                if (PipeGlobalVar.Instance.Order == true)
                {
                    cmdNode = new CreateNodeCommand(pipeComponent, branch, branch.GetSubObjectIndex(refNode) + 1, true);
                }
                else
                {
                    cmdNode = new CreateNodeCommand(pipeComponent, branch, refNode, true);
                }
            }

            // Connection to the reference node is set up here, in the same direction, before the
            // caller executes the command; m_ckAutoConn is passed through.
            ComponentConnTrans cct = new ComponentConnTrans(refNode, pipeComponent, PipeGlobalVar.Instance.Order);
            cct.Connect(m_ckAutoConn.Checked);

            // After connecting, the leave point's bore is used to pick a TUBE entry from the
            // selected spec by default selection; if none is found, Lstube stays unset.
            GmPPoint ap = pipeComponent.GetLeavePoint();
            if (ap != null)
            {
                sst.ResetCondition(GetCurSelSpec(SPECTYPE.ePSPEC), "TUBE", ap.Bore);
                spco = sst.Select(true);
                if (spco != null)
                {
                    pipeComponent.Lstube = new ObjectId(spco.Id);
                }
            }

            return cmdNode;
        }

        /// <summary>
        /// 获取环境管径
        /// </summary>
        /// <returns></returns>
        protected double GetEnvirBoreValue()
        {
            double dbore = 0.0;

            NodeObject node = GetCurActiveObject();
            // With Order true, the new component arrives where the reference ends: the branch head
            // bore or the component's leave bore. Otherwise it is the branch tail bore or the
            // component's arrive bore. For example, a component leaving at bore 100 gives 100.
            if (PipeGlobalVar.Instance.Order)
            {
                if (node is Branch)
                {
                    dbore = (node as Branch).Hbore;
                }
                else
                {
                    dbore = (node as PipeComponent).GetLeavePointBore();
                }
            }
            else
            {
                if (node is Branch)
                {
                    dbore = (node as Branch).Tbore;
                }
                else
                {
                    dbore = (node as PipeComponent).GetArrivePointBore();
                }
            }

            // A zero bore throws instead of returning, so creation stops in the click handler's
            // catch.
            if (dbore == 0)
            {
                throw new Exception("管口管径为0，很可能是元件引用为空！");
            }
            return dbore;
        }

        /// <summary>
        /// 检查节点
        /// </summary>
        /// <returns></returns>
        protected bool CheckNode()
        {
            NodeObject node;
            node = GetCurActiveObject();

            // No active object fails silently; any other type than Branch or PipeComponent shows a
            // message.
            if (node == null)
            {
                return false;
            }

            if (node is Branch || node is PipeComponent)
            {
                return true;
            }
            else
            {
                MessageBox.Show("不能在当前节点下创建！");
                return false;
            }
        }

        /// <summary>
        /// 获取当前选中的等级
        /// </summary>
        /// <param name="eSpecType"></param>
        /// <returns></returns>
        private Spec GetCurSelSpec(SPECTYPE eSpecType)
        {
            // The primary spec comes from the control's SelectSpec property; the other spec types
            // come from its GetCurSelSpec.
            return eSpecType == SPECTYPE.ePSPEC ? this.selectSpecControl.SelectSpec : this.selectSpecControl.GetCurSelSpec(eSpecType);
        }

        /// <summary>
        /// 获取上一元件的管嘴管径
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        protected double GetPreElementBore(ITubeComponent com)
        {
            // Gives the bore of the neighbour in the insert direction: the previous element's
            // leave bore when Order is true, otherwise the next element's arrive bore.
            double dbore = 0;
            Branch branch = com.Owner as Branch;
            if (branch == null)
            {
                // No owning branch gives 0, as does any exception, which is logged.
                return 0;
            }

            try
            {
                if (PipeGlobalVar.Instance.Order)
                {
                    dbore = branch.Prev(com).GetLeavePointBore();
                }
                else
                {
                    dbore = branch.Next(com).GetArrivePointBore();
                }
                return dbore;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// 重新选择
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        private NodeObject GetReselectRefNode(PipeComponent com)
        {
            Branch branch = com.Owner as Branch;
            ITubeComponent tubeCom = null;
            // The neighbour is chosen by the same Order direction as GetPreElementBore.
            if (PipeGlobalVar.Instance.Order)
            {
                tubeCom = branch.Prev(com);
            }
            else
            {
                tubeCom = branch.Next(com);
            }
            
            if(tubeCom is PipeComponent)
            {
                return tubeCom as Branch;
            }
            else
            {
                return tubeCom.Owner;
            }
        }

        private void m_btnReselect_Click(object sender, EventArgs e)
        {
            try
            {
                // The reselect path checks the spec and type but does not call CheckNode; the type
                // test below covers the node instead.
                if (!CheckSpecAndType())
                {
                    return;
                }

                NodeObject curNode = GetCurActiveObject();

                if (curNode is PipeComponent)
                {
                    // Changes are made on a clone, so the active component is untouched until
                    // ModifyNodeBy applies them.
                    PipeComponent newcom = curNode.Clone() as PipeComponent;
                    if (newcom == null)
                    {
                        return;
                    }
                    string strType = GetCurrentSelectedType();
                    Spec spec = GetCurSelSpec(SPECTYPE.ePSPEC);

                    // The selection bore comes from the neighbouring element, not from the
                    // component being replaced.
                    SpcoSelectTrans sst = new SpcoSelectTrans(spec, strType, GetPreElementBore(newcom));
                    Spco spco = sst.Select(m_ckDefault.Checked);
                    if (spco == null)
                    {
                        return;
                    }
                    newcom.Spref = new ObjectId(spco.Id);
                    // A type change resets the arrive and leave points to 1 and 2; an unchanged
                    // type keeps the clone's values.
                    if (newcom.Type != strType)
                    {
                        newcom.Type = strType;
                        newcom.Arrive = 1;
                        newcom.Leave = 2;
                    }
                    newcom.Shop = spco.GetShopFlag();

                    newcom.InitDesparam();

                    if (this.selectSpecControl.m_ckIspec.Checked)
                    {
                        Spec ispec = GetCurSelSpec(SPECTYPE.eISPEC);
                        newcom.ISpec = (ispec == null ? null : ispec.Id);
                    }
                    if (this.selectSpecControl.m_ckTspec.Checked)
                    {
                        Spec tspec = GetCurSelSpec(SPECTYPE.eTSPEC);
                        newcom.TSpec = (tspec == null ? null : tspec.Id);
                    }
                    // The leave tube is chosen again from the clone's leave bore, as in the create
                    // path.
                    sst.ResetCondition(spec, "TUBE", newcom.GetLeavePointBore());
                    spco = sst.Select(true);
                    if (spco != null)
                    {
                        newcom.Lstube = new ObjectId(spco.Id);
                    }

                    // ModifyNodeBy applies the clone to the active node; a false result shows a
                    // failure message.
                    if (false == CommonTransInterface.ModifyNodeBy(curNode, newcom, true))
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

    }
}
