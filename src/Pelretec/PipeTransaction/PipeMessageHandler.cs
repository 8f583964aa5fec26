/*
 * Turns design-tree commands into action for pipes, branches, pipe components, cable trays and
 * HVAC runs. Each public static method is bound to one or more messages by its RegisterMessage
 * attributes and takes the selected tree node from msg.Params[0]. It checks that node with the
 * private helpers: where the new child may go, which node is its parent, and which spec purpose or
 * cable-tray type the nearest pipe or branch carries. It then opens the matching form, owned by
 * the CAD main window, or runs a transaction directly. No state is kept between calls; each
 * handler reads the node fresh, and the form registry in PelretecBaseForm is the only thing shared
 * across handlers.
 */
using System;
using System.Linq;

using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Msg;
using Pelretec.Design.Pipe;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Licence;
using System.Windows.Forms;
using Message = Pelretec.Msg.Message;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// Static message handlers with no fields; handlers are found through their RegisterMessage and
    /// RegisterFeature attributes and not called by name.
    /// </summary>
    class PipeMessageHandler
    {


        /// <summary>
        /// Accepts the node if it can own a child of the given type or is a sibling of such a
        /// child. Otherwise it shows the class-relation manager's text about valid parents for that
        /// type and returns false, so the caller can stop quietly.
        /// </summary>
        private static bool CheckParent(string child, NodeObject node)
        {
            if (!ClassRelationManager.Instance.IsParent(child, node) && !ClassRelationManager.Instance.IsBrother(child, node))
            {
                MessageBox.Show(ClassRelationManager.Instance.GetParentNodeInfoForCreateNode(child));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gives the node that will own a new child of the given type: the node itself if it may
        /// own that type, else its Owner if it is a sibling of that type, else null. IsParent is
        /// tested first, so a node that is both parent and sibling counts as the parent. Callers
        /// cast the result, so a parent of the wrong class becomes null and fails later checks.
        /// </summary>
        private static NodeObject GetParent(string child, NodeObject node)
        {
            if (ClassRelationManager.Instance.IsParent(child, node))
            {
                return node;
            }
            else if (ClassRelationManager.Instance.IsBrother(child, node))
            {
                return node.Owner;
            }
            return null;
        }

        /// <summary>
        /// Sends the "GetAutoCADMainWindow" message and takes its first return value as the owner
        /// window for every form this class opens; if that value is not an IWin32Window, the
        /// as-cast gives null.
        /// </summary>
        private static IWin32Window GetCadHandle()
        {
            Message msg = new Message("GetAutoCADMainWindow").Invoke();
            return msg.Returns[0] as IWin32Window;
        }

        /// <summary>
        /// True when any Text under the node's spec reads TRAY, ROAD or DRAIN. Each IsSpecType call
        /// looks up the spec again, so a pipe with no match costs three lookups. A null node or a
        /// PipeComponent always gives false.
        /// </summary>
        private static bool IsCableTray(NodeObject node)
        {
            return IsSpecType(node, "TRAY") || IsSpecType(node, "ROAD") || IsSpecType(node, "DRAIN");
        }

        /// <summary>
        /// Maps a node's spec to a purpose enum through SpecConfig. Pipes and branches use Pspec
        /// and components use Spref; any other node, or a spec not found, gives E_UNKNOW. The
        /// spec's Text children are tried first in order, and the first one SpecConfig knows wins.
        /// Spec.Purpose is only a fallback.
        /// </summary>
        private static PelretecEnum GetTypeBySpecPurpose(NodeObject node)
        {
            Spec spec;
            if (node is Pipe)
            {
                Pipe pipe = node as Pipe;
                spec = SpecOperation.GetSpecById(pipe.Pspec);
            }
            else if (node is Branch)
            {
                Branch branch = node as Branch;
                spec = SpecOperation.GetSpecById(branch.Pspec);
            }
            else if (node is PipeComponent)
            {
                PipeComponent comp = node as PipeComponent;
                spec = SpecOperation.GetSpecById(comp.Spref);
            }
            else
            {
                return PelretecEnum.E_UNKNOW;
            }
            if (spec == null)
            {
                return PelretecEnum.E_UNKNOW;
            }
            SpecConfig specConfig = SpecConfig.Instance;
            PelretecEnum ret = PelretecEnum.E_UNKNOW;
            // A Text child with Stext " hvac " is trimmed and upper-cased to "HVAC" before lookup;
            // Text children that are empty or unknown to SpecConfig are skipped, not treated as
            // failure.
            foreach (NodeObject sub in spec.SubObjects)
            {
                if (sub is Text)
                {
                    string specPurpose = (sub as Text).Stext;
                    if (!string.IsNullOrEmpty(specPurpose))
                    {
                        specPurpose = specPurpose.Trim().ToUpper();
                        ret = specConfig.GetType(specPurpose);
                        if (ret != PelretecEnum.E_UNKNOW)
                            return ret;
                    }
                }
            }
            // Unlike the Text children, Purpose is passed to SpecConfig as stored, without
            // trimming or upper-casing.
            ret = specConfig.GetType(spec.Purpose);
            if (ret != PelretecEnum.E_UNKNOW)
                return ret;

            return PelretecEnum.E_UNKNOW;
        }

        /// <summary>
        /// Tests whether any Text child of the spec of a Pipe or Branch, trimmed and upper-cased,
        /// equals strType upper-cased. Components and other nodes return false without a lookup, as
        /// does a spec that is not found.
        /// </summary>
        private static bool IsSpecType(NodeObject node, string strType)
        {
            Spec spec;
            if (node is Pipe)
            {
                Pipe pipe = node as Pipe;
                spec = SpecOperation.GetSpecById(pipe.Pspec);
            }
            else if (node is Branch)
            {
                Branch branch = node as Branch;
                spec = SpecOperation.GetSpecById(branch.Pspec);
            }
            else
            {
                return false;
            }
            if (spec == null)
            {
                return false;
            }
            foreach (NodeObject sub in spec.SubObjects)
            {
                if (sub is Text)
                {
                    string specPurpose = (sub as Text).Stext;
                    // Both sides are upper-cased, so callers may pass the type in any case; spaces
                    // are trimmed only from the spec text.
                    if (!string.IsNullOrEmpty(specPurpose) && specPurpose.Trim().ToUpper() == strType.ToUpper())
                    {
                        return true;
                    }
                }
            }

            return false;
        }



        #region 桥架
        /// <summary>
        /// Opens the branch form in cable-tray create mode; the new branch must go under a pipe
        /// whose spec reads TRAY, ROAD or DRAIN.
        /// </summary>
        [RegisterMessage("NewBranch")]
        public static void NewBranchForTRAY(Message msg)
        {
            if (msg == null || msg.Params[0] == null)
            {
                return;
            }

            NodeObject node = msg.Params[0] as NodeObject;
            if (!CheckParent(PdmsTypeManager.BRAN, node))
            {
                return;
            }
            // If the node resolves to an owner that is not a Pipe, this is null and the cable-tray
            // test below rejects it with the error box.
            Pipe pipe = GetParent(PdmsTypeManager.BRAN, node) as Pipe;

            if (!IsCableTray(pipe))
            {
                MessageBox.Show("请选择电缆桥架下的节点", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // An open BranchForm is closed first, so at most one branch form from this handler is
            // shown and it always reflects the newest selection.
            if (PelretecBaseForm.IsWindowExist(typeof(BranchForm)))
            {
                Form form = PelretecBaseForm.FindWindowCreated(typeof(BranchForm));
                form.Close();
            }
            BranchForm branchForm = new BranchForm(pipe, PelretecEnum.E_CABLETRAY, CREATEORMODIFY.eCREATE);
            branchForm.Show(GetCadHandle());
        }


        /// <summary>
        /// Opens the component form for cable trays. The parent branch is only used to check that
        /// it is a cable tray; the form itself gets just the E_CABLETRAY type.
        /// </summary>
        [RegisterMessage("NewComponents")]
        public static void NewComponentsForTRAY(Message msg)
        {
            if (msg == null || msg.Params[0] == null)
            {
                return;
            }

            NodeObject node = msg.Params[0] as NodeObject;
            if (!CheckParent(PdmsTypeManager.PIPECOMP, node))
            {
                return;
            }

            Branch branch = GetParent(PdmsTypeManager.PIPECOMP, node) as Branch;

            if (!IsCableTray(branch))
            {
                MessageBox.Show("请选择电缆桥架下的节点", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (PelretecBaseForm.IsWindowExist(typeof(PipeComponentForm)))
            {
                Form form = PelretecBaseForm.FindWindowCreated(typeof(PipeComponentForm));
                form.Close();
            }
            // The component form takes no branch here, so it has to find its target on its own.
            PipeComponentForm pipeComponentForm = new PipeComponentForm(PelretecEnum.E_CABLETRAY);
            pipeComponentForm.Show(GetCadHandle());
        }

        /// <summary>
        /// Opens the auto-fill form in fill mode for the cable-tray branch that owns, or is, the
        /// selected node.
        /// </summary>
        [RegisterMessage("FillFTube")]
        public static void AutoFillFTube(Message msg)
        {
            if (msg == null || msg.Params[0] == null)
            {
                return;
            }

            NodeObject node = msg.Params[0] as NodeObject;
            if (!CheckParent(PdmsTypeManager.PIPECOMP, node))
            {
                return;
            }
            Branch branch = GetParent(PdmsTypeManager.PIPECOMP, node) as Branch;
            if (!IsCableTray(branch))
            {
                MessageBox.Show("请选择电缆桥架下的分支", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The branch is made the active node before the form opens, so the form and anything
            // it calls work on this branch.
            CommonTransInterface.ActiveNode(branch);
            if (PelretecBaseForm.IsWindowExist(typeof(CableTrayTransaction.AutoFillForm)))
            {
                Form form = PelretecBaseForm.FindWindowCreated(typeof(CableTrayTransaction.AutoFillForm));
                form.Close();
            }
            PipeTransaction.CableTrayTransaction.AutoFillForm autoFillForm = new CableTrayTransaction.AutoFillForm(branch, CableTrayTransaction.FILLORUNFILL.eFILL);
            autoFillForm.Show(GetCadHandle());
        }

        /// <summary>
        /// Same steps as AutoFillFTube; only the eUNFILL mode given to the form is different.
        /// </summary>
        [RegisterMessage("UnFillFTube")]
        public static void UnFillFTube(Message msg)
        {
            if (msg == null || msg.Params[0] == null)
            {
                return;
            }

            NodeObject node = msg.Params[0] as NodeObject;
            if (!CheckParent(PdmsTypeManager.PIPECOMP, node))
            {
                return;
            }
            Branch branch = GetParent(PdmsTypeManager.PIPECOMP, node) as Branch;
            if (!IsCableTray(branch))
            {
                MessageBox.Show("请选择电缆桥架下的分支", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CommonTransInterface.ActiveNode(branch);
            if (PelretecBaseForm.IsWindowExist(typeof(CableTrayTransaction.AutoFillForm)))
            {
                Form form = PelretecBaseForm.FindWindowCreated(typeof(CableTrayTransaction.AutoFillForm));
                form.Close();
            }
            PipeTransaction.CableTrayTransaction.AutoFillForm autoFillForm = new CableTrayTransaction.AutoFillForm(branch, CableTrayTransaction.FILLORUNFILL.eUNFILL);
            autoFillForm.Show(GetCadHandle());
        }
        #endregion


        #region 管道
        /// <summary>
        /// Bound both to the design piping command and to the "NewPIPE" name; both create an
        /// ordinary pipe.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_PIPING)]
        [RegisterMessage("NewPIPE")]
        public static void CreatePipe(Message msg)
        {
            CreatePipe(PelretecEnum.E_PIPE, msg);
        }

        [RegisterMessage("NewMain")]
        public static void NewMain(Message msg)
        {
            CreatePipe(PelretecEnum.E_MAIN, msg);
        }

        [RegisterMessage("NewHVAC")]
        public static void NewHVAC(Message msg)
        {
            CreatePipe(PelretecEnum.E_HVAC, msg);
        }

        /// <summary>
        /// Shared body of the three pipe-creation handlers. It closes any open PipeForm before
        /// making a new unsaved node, then gives the form that node, its owner and the purpose
        /// type.
        /// </summary>
        private static void CreatePipe(PelretecEnum type, Message msg)
        {
            if (msg == null || msg.Params[0] == null)
            {
                return;
            }

            NodeObject node = msg.Params[0] as NodeObject;
            if (!CheckParent(PdmsTypeManager.PIPE, node))
            {
                return;
            }

            if (PelretecBaseForm.IsWindowExist(typeof(PipeForm)))
            {
                Form form = PelretecBaseForm.FindWindowCreated(typeof(PipeForm));
                form.Close();
            }

            Pipe pipe = null;

            // HVAC runs are made from the HVAC class but used through the Pipe type; NewMain and
            // NewPIPE both make a PIPE node and differ only in the type given to the form.
            if (type == PelretecEnum.E_HVAC)
            {
                pipe = NodeObject.CreateInstance(PdmsTypeManager.HVAC) as Pipe;
            }
            else
            {
                pipe = NodeObject.CreateInstance(PdmsTypeManager.PIPE) as Pipe;
            }
            // Owner is set before the form opens, since the form is also given pipe.Owner as its
            // second argument.
            pipe.Owner = GetParent(PdmsTypeManager.PIPE, node);

            PipeForm pipeForm = new PipeForm(pipe, pipe.Owner, type);
            pipeForm.Show(GetCadHandle());

        }

        #region 管件分支（分支）
        /// <summary>
        /// Creates a branch and picks the form from the purpose of the selected node's spec, not of
        /// its resolved parent pipe.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_NEW)]
        [RegisterMessage("NewBRAN")]
        public static void CreateBranch(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            if (!CheckParent(PdmsTypeManager.BRAN, node))
            {
                return;
            }

            if (PelretecBaseForm.IsWindowExist(typeof(BranchForm)))
            {
                Form form = PelretecBaseForm.FindWindowCreated(typeof(BranchForm));
                form.Close();
            }
            // A selected node that is not a Pipe, Branch or PipeComponent, or whose spec gives no
            // known purpose, yields E_UNKNOW, and that value goes to the plain BranchForm.
            PelretecEnum type = GetTypeBySpecPurpose(node);
            // HVAC purposes get their own branch form; any other purpose, E_UNKNOW included, falls
            // through to the plain BranchForm below.
            if (type == PelretecEnum.E_HVAC)
            {
                //暖通部分
                Pelretec.PipeTransaction.CreateAndModifyTransaction.BranchFormForHvac branchForm = new PipeTransaction.CreateAndModifyTransaction.BranchFormForHvac(GetParent(PdmsTypeManager.BRAN, node), type, CREATEORMODIFY.eCREATE);
                branchForm.Show(GetCadHandle());
                return;
            }
            BranchForm branchFormother = new BranchForm(GetParent(PdmsTypeManager.BRAN, node), type, CREATEORMODIFY.eCREATE);
            branchFormother.Show(GetCadHandle());

        }
        #endregion

        #region 弯头管件
        /// <summary>
        /// Fills a piping branch with bends or elbows through the shared AutofillWithBendOrElbow
        /// instance; cable-tray branches are refused.
        /// </summary>
        [RegisterMessage("AutofillWithBends")]
        public static void AutofillWithBend(Message msg)
        {
            if (msg == null || msg.Params[0] == null)
            {
                return;
            }

            NodeObject node = msg.Params[0] as NodeObject;
            if (!CheckParent(PdmsTypeManager.PIPECOMP, node))
            {
                return;
            }
            Branch branch = GetParent(PdmsTypeManager.PIPECOMP, node) as Branch;
            if (IsCableTray(branch))
            {
                MessageBox.Show("请选择管道下的分支", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Instance() hands back the shared filler, so curPipeComponent and branch are set
            // again on each call before Run.
            Pelretec.PipeTransaction.CreateAndModifyTransaction.AutofillWithBendOrElbow autofill = PipeTransaction.CreateAndModifyTransaction.AutofillWithBendOrElbow.Instance();

            // With a branch selected the fill covers the whole branch, so the start component is
            // cleared. Any other node that passed CheckParent is used as the start component, and
            // its owner is the branch.
            if (msg.Params[0] is Branch)
            {
                autofill.curPipeComponent = null;
                autofill.branch = msg.Params[0] as Branch;
            }
            else
            {

                autofill.curPipeComponent = msg.Params[0] as PipeComponent;
                autofill.branch = autofill.curPipeComponent.Owner as Branch;
            }
            autofill.Run();

        }

        #endregion

        #region 管件
        /// <summary>
        /// Creates a pipe component and picks one of three component forms from the purpose of the
        /// owning branch's spec.
        /// </summary>
        [RegisterFeature(RegisterFeature.FeatureEnum.A3DModeling)]
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_PIPECOMP_NEW)]
        [RegisterMessage("NewPIPECOMP")]
        public static void CreatePipeComponent(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            if (!CheckParent(PdmsTypeManager.PIPECOMP, node))
            {
                return;
            }
            Branch branch = GetParent(PdmsTypeManager.PIPECOMP, node) as Branch;


            // All three component form types are closed first, so switching purpose never leaves a
            // form of the other kind open.
            Type[] forms ={typeof(PipeComponentForm),typeof(PipeComponentFormForTray),typeof(PipeComponentFormForHvac)};
            foreach (Type f in forms)
            {
                if (PelretecBaseForm.IsWindowExist(f))
                {
                    Form form = PelretecBaseForm.FindWindowCreated(f);
                    form.Close();
                }
            }
            {
                // E_PIPE maps to PipeComponentForm, E_MAIN to PipeComponentFormForTray and E_HVAC
                // to PipeComponentFormForHvac; any other purpose opens nothing and shows no
                // message.
                PelretecEnum type = GetTypeBySpecPurpose(branch);
                {
                    PelretecBaseForm componentForm = null;
                    if (type == PelretecEnum.E_PIPE)
                        componentForm = new PipeComponentForm();
                    else if (type == PelretecEnum.E_MAIN)
                        componentForm = new PipeComponentFormForTray();
                    else if (type == PelretecEnum.E_HVAC)
                    {
                        componentForm = new PipeComponentFormForHvac();
                    }
                    else
                    {
                        componentForm = null;
                    }
                    if (componentForm != null)
                        componentForm.Show(GetCadHandle());
                }
            }
        }
        #endregion

        #region 发散
        /// <summary>
        /// Opens the route-group form for the pipe of the selection: a Pipe as is, or a Branch's
        /// owner; any other node is refused.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_ROUTE_GROUP_BRANCH)]
        public static void RouteGroupBranch(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            NodeObject pipe = null;
            //用于节点判断的临时节点，如果选中的节点是BRAN,取上层PIPE
            if (node is Pipe)
                pipe = node;
            else if (node is Branch)
                pipe = node.Owner;
            else
            {
                MessageBox.Show("不能在该层次创建！");
                return;
            }
            // Unlike the creation handlers, an open form is kept and the request is ignored, so
            // the first selection stays in effect.
            if (!PelretecBaseForm.IsWindowExist((typeof(RouteGroupBranch))))
            {
                RouteGroupBranch rgB = new RouteGroupBranch(pipe);
                rgB.Show(GetCadHandle());
            }

        }
        #endregion
        #endregion




        #region 修改管道规格
        /// <summary>
        /// Opens the pipe specification form in modify mode for a selected Pipe only, with E_PIPING
        /// as its purpose.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_PIPE_MODIFY_SPEC)]
        public static void ModifyPipeSpec(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            if (!(node is Pipe))
            {
                MessageBox.Show("选择节点不为管道！");
                return;
            }
            if (!PelretecBaseForm.IsWindowExist(typeof(PipeSpecification)))
            {
                PipeSpecification pipespec = new PipeSpecification(node as Pipe, PelretecEnum.E_PIPING, TranType.eModify);
                pipespec.Show(GetCadHandle());
            }
        }
        #endregion

        #region 分支
        /// <summary>
        /// Reopens a branch in modify mode: cable-tray specs get E_CABLETRAY and all others
        /// E_PIPING, unless the spec purpose is HVAC, which gets the HVAC form.
        /// </summary>
        [RegisterMessage("ModifyBRAN")]
        public static void ModifyBranch(Message msg)
        {
            Branch branch = msg.Params[0] as Branch;
            if (branch == null)
            {
                MessageBox.Show("当前节点不是分支，不能修改!");
                return;
            }

            if (PelretecBaseForm.IsWindowExist(typeof(BranchForm)))
            {
                Form form = PelretecBaseForm.FindWindowCreated(typeof(BranchForm));
                form.Close();
            }
            PelretecEnum type;
            if (IsCableTray(branch))
            {
                type = PelretecEnum.E_CABLETRAY;
            }
            else
            {
                type = PelretecEnum.E_PIPING;
            }
            // The HVAC test runs after the cable-tray choice and wins over it, so a branch whose
            // spec has both tags opens the HVAC form.
            if (GetTypeBySpecPurpose(branch) == PelretecEnum.E_HVAC)
            {
                //暖通部分
                Pelretec.PipeTransaction.CreateAndModifyTransaction.BranchFormForHvac branchForm = new PipeTransaction.CreateAndModifyTransaction.BranchFormForHvac(branch, PelretecEnum.E_HVAC, CREATEORMODIFY.eMODIFY);
                branchForm.Show(GetCadHandle());
                return;
            }
            BranchForm form1 = new BranchForm(branch, type, CREATEORMODIFY.eMODIFY);
            form1.Show(GetCadHandle());
        }

        /// <summary>
        /// Changes a branch's spec; the selection may be the branch or a component next to its
        /// children, and GetParent resolves it to the branch.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_MODIFY_SPEC)]
        public static void ModifyBranchSpec(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            if (!CheckParent(PdmsTypeManager.PIPECOMP, node))
            {
                return;
            }
            Branch branch = GetParent(PdmsTypeManager.PIPECOMP, node) as Branch;

            // As in the fill handlers, the branch is made active before its spec form opens.
            CommonTransInterface.ActiveNode(branch);
            if (PelretecBaseForm.IsWindowExist(typeof(Pelretec.PipeTransaction.CreateAndModifyTransaction.ModifyBranchSpec)))
            {
                Form form = PelretecBaseForm.FindWindowCreated(typeof(Pelretec.PipeTransaction.CreateAndModifyTransaction.ModifyBranchSpec));
                form.Close();
            }
            Pelretec.PipeTransaction.CreateAndModifyTransaction.ModifyBranchSpec modifyBranchSpec = new Pelretec.PipeTransaction.CreateAndModifyTransaction.ModifyBranchSpec(branch);
            modifyBranchSpec.Show(GetCadHandle());

        }

        /// <summary>
        /// Opens the head/tail settings form for a selected Branch in modify mode; null goes in the
        /// slot the form takes for a second node.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_MODIFY_EXPLICIT)]
        public static void ModifyBranchExplicit(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (!(node is Branch))
            {
                MessageBox.Show("选择节点不为分支！");
                return;
            }
            if (!PelretecBaseForm.IsWindowExist(typeof(BranchHTSetting)))
            {
                BranchHTSetting branchHTSet = new BranchHTSetting(node as Branch, null, TranType.eModify);
                branchHTSet.Show(GetCadHandle());
            }

        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_MODIFY_CONNECT)]
        public static void ModifyBranchConnect(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (!(node is Branch))
            {
                MessageBox.Show("选择节点不为分支！");
                return;
            }
            if (!PelretecBaseForm.IsWindowExist(typeof(BranchConnectionForm)))
            {
                BranchConnectionForm branchConnect = new BranchConnectionForm(node as Branch, null, TranType.eModify);
                branchConnect.Show(GetCadHandle());
            }
        }
        #endregion

        #region 管件
        /// <summary>
        /// Both component spec and CREF handlers accept only a PipeComponent and give the node
        /// untyped to their forms; an open form makes them do nothing.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_MODIFY_LEAVETUBE)]
        public static void ModifyLeaveTubeSpec(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (!(node is PipeComponent))
            {
                MessageBox.Show("选择节点不为管件！");
                return;
            }
            if (!PelretecBaseForm.IsWindowExist(typeof(Pelretec.PipeTransaction.CreateAndModifyTransaction.ModifyLeaveTubeSpec)))
            {
                Pelretec.PipeTransaction.CreateAndModifyTransaction.ModifyLeaveTubeSpec compSpec = new Pelretec.PipeTransaction.CreateAndModifyTransaction.ModifyLeaveTubeSpec(node);
                compSpec.Show(GetCadHandle());
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_MODIFY_CREF)]
        public static void ModifyCrefConnect(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (!(node is PipeComponent))
            {
                MessageBox.Show("选择节点不为管件！");
                return;
            }
            if (!PelretecBaseForm.IsWindowExist(typeof(Pelretec.PipeTransaction.CreateAndModifyTransaction.ModifyCrefConnect)))
            {
                Pelretec.PipeTransaction.CreateAndModifyTransaction.ModifyCrefConnect cref = new Pelretec.PipeTransaction.CreateAndModifyTransaction.ModifyCrefConnect(node);
                cref.Show(GetCadHandle());
            }
        }
        #endregion

        #region 管道和分支共用部分

        /// <summary>
        /// Reverses the branch direction right away through BranchReverseTrans, with no form; a
        /// component or a branch may be selected.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_REVERSE)]
        public static void BranchReverse(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent || node is Branch)
            {
                BranchReverseTrans re = new BranchReverseTrans(node);
                re.Reverse();
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作!");
            }
        }

        /// <summary>
        /// Opens the whole-branch modify form from a branch or from any component in it.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_MODIFY_WHOLE)]
        public static void ModifyWholeBranch(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent || node is Branch)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(ModifyAllBranch)))
                {
                    ModifyAllBranch mAL = new ModifyAllBranch(node);
                    mAL.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作!");
            }
        }

        /// <summary>
        /// The component move and plane handlers below share one shape: a PipeComponent is
        /// required, each opens its form only if none of that type is open, and any other node gets
        /// the same refusal box.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_MOVE_DISTANCE)]
        public static void ComponentMoveDistance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(ComponentMoveDistance)))
                {
                    ComponentMoveDistance CMD = new ComponentMoveDistance(node);
                    CMD.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_MOVE_THROUGH)]
        public static void ComponentMoveThough(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(ComponentMoveThough)))
                {
                    ComponentMoveThough CMT = new ComponentMoveThough(node);
                    CMT.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_MOVE_CLEARANCE)]
        public static void ComponentMoveClearance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(ComponentMoveClearance)))
                {
                    ComponentMoveClearance CMC = new ComponentMoveClearance(node);
                    CMC.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_PLANE_THROUGH)]
        public static void ComponentPlaneThrough(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(ComponentPlaneThrough)))
                {
                    ComponentPlaneThrough CPT = new ComponentPlaneThrough(node);
                    CPT.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_PLANE_CLEARANCE)]
        public static void ComponentPlaneClearance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(ComponentPlaneClearance)))
                {
                    ComponentPlaneClearance CPC = new ComponentPlaneClearance(node);
                    CPC.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_BOTTO_ORIENT)]
        public static void ComponentBotToOrient(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.ComponentOrientation.ComponentBoOrToOrient)))
                {
                    PipeTransaction.ComponentOrientation.ComponentBoOrToOrient CB = new PipeTransaction.ComponentOrientation.ComponentBoOrToOrient(node);
                    CB.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_DRAG_BOTTO)]
        public static void ComponentDragBotOrTo(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.ComponentOrientation.ComponentDragBoOrTo)))
                {
                    PipeTransaction.ComponentOrientation.ComponentDragBoOrTo CD = new PipeTransaction.ComponentOrientation.ComponentDragBoOrTo(node);
                    CD.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        /// <summary>
        /// Changes the leave-port direction, allowed only for components whose Type is exactly
        /// "ELBO" or "BEND"; other component types get a message that their outlet cannot turn.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_LEAVE_TOWARDS)]
        public static void ComponentLeaveTowards(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent)
            {
                if (node.Type == "ELBO" || node.Type == "BEND")
                {
                    if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.ComponentOrientation.ComponentLeavePortToward)))
                    {
                        PipeTransaction.ComponentOrientation.ComponentLeavePortToward CL = new PipeTransaction.ComponentOrientation.ComponentLeavePortToward(node);
                        CL.Show(GetCadHandle());
                    }
                }
                else
                {
                    MessageBox.Show("该管件的出口端方向不可改变！");
                    return;
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_AL_SETTING)]
        public static void ComponentALSetting(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is PipeComponent)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.ComponentOrientation.ComponentSetAL)))
                {
                    PipeTransaction.ComponentOrientation.ComponentSetAL CA = new PipeTransaction.ComponentOrientation.ComponentSetAL(node);
                    CA.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        /// <summary>
        /// Connects the selected component to the one before it through OrientationTrans.ConnectTo
        /// with eCONNECTTOPRE, with no form.
        /// </summary>
        [RegisterMessage("ComponentConnectBefore")]
        public static void ComponentConnectBefore(Message msg)
        {
            try
            {
                if (msg == null || msg.Params[0] == null)
                {
                    return;
                }

                NodeObject node = msg.Params[0] as NodeObject;
                if (node is PipeComponent)
                {
                    PipeComponent PipeComp = node as PipeComponent;
                    PipeTransaction.OrientationTrans.ConnectTo(PipeComp, REFERENCETYPE.eCONNECTTOPRE);
                }
                else
                {
                    MessageBox.Show("不能对该节点进行操作,请选择管件节点！");
                }
            }
            catch (Exception Ex)
            {
                // A failed connect is logged through ErrorManager, then shown to the user with the
                // exception text, so the exception stops here.
                ErrorManager.Error(Ex);
                MessageBox.Show(Ex.Message + "连接失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same as ComponentConnectBefore but connects to the next component with eCONNECTTONEXT.
        /// </summary>
        [RegisterMessage("ComponentConnectAfter")]
        public static void ComponentConnectAfter(Message msg)
        {
            try
            {
                if (msg == null || msg.Params[0] == null)
                {
                    return;
                }

                NodeObject node = msg.Params[0] as NodeObject;
                if (node is PipeComponent)
                {
                    PipeComponent PipeComp = node as PipeComponent;
                    PipeTransaction.OrientationTrans.ConnectTo(PipeComp, REFERENCETYPE.eCONNECTTONEXT);
                }
                else
                {
                    MessageBox.Show("不能对该节点进行操作,请选择管件节点！");
                }
            }
            catch (Exception Ex)
            {
                ErrorManager.Error(Ex);
                MessageBox.Show(Ex.Message + "连接失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The branch move and drag handlers below follow the component pattern but require a
        /// Branch and open the BranchOrientation forms.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_MOVE_DISTANCE)]
        public static void BranchMoveDistance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is Branch)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.BranchOrientation.BranchMoveDistance)))
                {
                    PipeTransaction.BranchOrientation.BranchMoveDistance BMD = new PipeTransaction.BranchOrientation.BranchMoveDistance(node);
                    BMD.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_MOVE_THROUGH)]
        public static void BranchMoveThrough(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is Branch)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.BranchOrientation.BranchMoveThrough)))
                {
                    PipeTransaction.BranchOrientation.BranchMoveThrough BMT = new PipeTransaction.BranchOrientation.BranchMoveThrough(node);
                    BMT.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_MOVE_CLEARANCE)]
        public static void BranchMoveClearance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is Branch)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.BranchOrientation.BranchMoveClearance)))
                {
                    PipeTransaction.BranchOrientation.BranchMoveClearance BMC = new PipeTransaction.BranchOrientation.BranchMoveClearance(node);
                    BMC.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_DRAG_DISTANCE)]
        public static void BranchDragDistance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is Branch)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.BranchOrientation.BranchDragDistance)))
                {
                    PipeTransaction.BranchOrientation.BranchDragDistance BDD = new PipeTransaction.BranchOrientation.BranchDragDistance(node);
                    BDD.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_DRAG_THROUGH)]
        public static void BranchDragThrough(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is Branch)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.BranchOrientation.BranchDragThrough)))
                {
                    PipeTransaction.BranchOrientation.BranchDragThrough BDT = new PipeTransaction.BranchOrientation.BranchDragThrough(node);
                    BDT.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_BRANCH_DRAG_CLEARANCE)]
        public static void BranchDragClearance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is Branch)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.BranchOrientation.BranchDragClearance)))
                {
                    PipeTransaction.BranchOrientation.BranchDragClearance BDC = new PipeTransaction.BranchOrientation.BranchDragClearance(node);
                    BDC.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        #region 系统管理
        /// <summary>
        /// Takes a Branch or PipeComponent only to pass the check; the slope form is built with no
        /// node and must find its own target.
        /// </summary>
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_SUBSECTION_SLOPE)]
        public static void SubSectionSlope(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            if (node is Branch || node is PipeComponent)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(SubSectionSlope)))
                {
                    SubSectionSlope SC = new SubSectionSlope();
                    SC.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作");
            }
        }
        /// <summary>
        /// Runs only when the selected node belongs to the design module; the check form gets no
        /// node, so the selection only decides whether it may open.
        /// </summary>
        [RegisterFeature(RegisterFeature.FeatureEnum.DesignQuery)]
        [RegisterMessage(PelretecEnum.E_DESIGN, PelretecEnum.E_DATA_CONSISTENCY_CHECK)]
        public static void DataConsistencyCheck(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;

            // node is used without a null test, so this line needs a selection to be present.
            if (node.GetModule().Name == Module.DesignModule)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(DataConsistencyCheck)))
                {
                    DataConsistencyCheck DCC = new DataConsistencyCheck();
                    DCC.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("当前节点不为设计库节点！");
            }

        }
        #endregion


        /// <summary>
        /// Opens the auto-route form for a Branch that is not a cable tray.
        /// </summary>
        [RegisterMessage("AutoRoute")]
        public static void AutoRoute(Message msg)
        {



            NodeObject node = msg.Params[0] as NodeObject;

            // No CheckParent runs here, so a node GetParent cannot resolve gives null,
            // IsCableTray(null) is false, and the Branch test below then decides.
            if (IsCableTray(GetParent(PdmsTypeManager.PIPECOMP, node) as Branch))
            {
                MessageBox.Show("请选择管道下的节点进行操作", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (node is Branch)
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(PipeTransaction.AutoRoutePipe.AutoRoutePipeForm)))
                {
                    PipeTransaction.AutoRoutePipe.AutoRoutePipeForm ARP = new PipeTransaction.AutoRoutePipe.AutoRoutePipeForm(node);
                    ARP.Show(GetCadHandle());
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作，请选择分支节点！");
            }
        }

        /// <summary>
        /// Starts the component-connect transaction; msg is not read, so the transaction must work
        /// out its own targets.
        /// </summary>
        [RegisterMessage("AutoConnectBranch")]
        public static void AutoConnectBranch(Message msg)
        {
            Design.PipeTransaction.ConnectPipeComponentTransaction ct = new Design.PipeTransaction.ConnectPipeComponentTransaction();
            ct.Start();
        }

        /// <summary>
        /// Starts the tee-adjust transaction; like AutoConnectBranch it ignores the message and
        /// relies on the transaction to pick its target.
        /// </summary>
        [RegisterMessage("AdjustTee")]
        public static void AdjustTee(Message msg)
        {
            Design.PipeTransaction.AdjustTeeTransaction adjustTee = new Design.PipeTransaction.AdjustTeeTransaction();
            adjustTee.Start();
        }
        

        #endregion
    }
}
