/*
 * Registers the AutoCAD commands for site, zone, equipment, piping, tray, steel, platform, HVAC
 * and clash work, and turns each typed command into a Message that is then invoked. No command
 * does any work itself: each one builds a Message, may attach parameters, and calls Invoke. Two
 * kinds of Message are built. One is a pair of PelretecEnum.MODEL_EDITOR and an action code. The
 * other is a single message-name string, which in several commands differs from the typed command
 * name. Many commands attach the document's current ActiveObject, read from Application.Instance()
 * at the moment the command runs; four also attach a PdmsTypeManager type constant after it.
 */
using Autodesk.AutoCAD.Runtime;
using Pelretec.Msg;
using Pelretec.FrameWork;

namespace Pelretec.RegisterCommand
{
    /// <summary>
    /// Holds no fields, so nothing carries over from one command to the next; each command reads
    /// the active object fresh. The methods are instance methods, so AutoCAD creates an instance of
    /// this class per document the first time one of its commands runs there. Adding state here
    /// would therefore give per-document state, not global state.
    /// </summary>
    public class RegisterDesignCommand
    {

        /// <summary>
        /// The string in CommandMethod is the name the user types; the C# method name plays no part
        /// in it. This command shows the common shape used for most MODEL_EDITOR commands: read the
        /// active object, build the message from group and action code, attach, then invoke.
        /// </summary>
        [CommandMethod("NewSite")]
        public void CreateSite()
        {
            // The active object is read when the command runs, not cached, so it reflects whatever
            // is current at that moment. No null check is made here; whatever ActiveObject returns
            // is attached as is.
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_SITE);
            // The parameter has to be attached before Invoke, since Invoke is the last thing that
            // happens to the message here and nothing is added afterwards.
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// Same shape as NewSite; only the action code ADD_ZONE differs. A new MODEL_EDITOR command
        /// is added by copying this block and changing the command name and the action code.
        /// </summary>
        [CommandMethod("NewZone")]
        public void CreateZone()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_ZONE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// The four Move commands pair command names with codes that do not share their wording:
        /// MoveDistance sends CALC_EQUI_MOVE, MoveThrough sends CALC_ALIGN_MOVE, MoveClearance
        /// sends CALC_EQUI_CLEARANCE_MOVE and MoveTowards sends CALC_AXIS_MOVE. The code is what
        /// selects the action, so renaming a command does not change what it does.
        /// </summary>
        [CommandMethod("MoveDistance")]
        public void MoveDistance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_EQUI_MOVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("MoveThrough")]
        public void MoveThrough()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_ALIGN_MOVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("MoveClearance")]
        public void MoveClearance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_EQUI_CLEARANCE_MOVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("MoveTowards")]
        public void MoveTowards()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_AXIS_MOVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// Plane variants of the move commands. PlaneMoveThrough sends CALC_TANDA_PLANE_MOVE, a
        /// code whose name does not contain THROUGH, so search by code and not by command name when
        /// tracing it.
        /// </summary>
        [CommandMethod("PlaneMoveDistance")]
        public void PlaneMoveDistance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_EQUI_PLANE_MOVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("PlaneMoveThrough")]
        public void PlaneMoveThrough()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_TANDA_PLANE_MOVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// Placed among the plane-move commands but sends MODIFY_TEE_BRANCH; where a method sits in
        /// this class says nothing about its group.
        /// </summary>
        [CommandMethod("ModifyWholeBranch")]
        public void ModifyWholeBranch()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.MODIFY_TEE_BRANCH);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("PlaneMoveClearance")]
        public void PlaneMoveClearance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_EQUI_PLANE_CLEARANCE_MOVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// These Drag commands send the CALC_DRAG_* codes through MODEL_EDITOR. They are separate
        /// from the plain Drag command further down, which sends the string message "Design.Drag"
        /// with no parameter.
        /// </summary>
        [CommandMethod("DragDistance")]
        public void DragDistance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_DRAG_DISTANCE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("DragThrough")]
        public void DragThrough()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_DRAG_THROUGH);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("DragClearance")]
        public void DragClearance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_DRAG_CLEARANCE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// The three Copy commands attach no parameter, so whatever handles them gets nothing from
        /// this class and has to find its input by other means.
        /// </summary>
        [CommandMethod("CopyOffset")]
        public void CopyOffset()
        {
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_COPY_OFFSET);
            message.Invoke();
        }

        [CommandMethod("CopyMirror")]
        public void CopyMirror()
        {
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_COPY_MIRROR);
            message.Invoke();
        }

        [CommandMethod("CopyRotate")]
        public void CopyRotate()
        {
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_COPY_ROTATE);
            message.Invoke();
        }

        [CommandMethod("SetGridlineTag")]
        public void SetGridlineTag()
        {
            // Here the message is built before the active object is read, the reverse of most
            // commands. The order does no harm, because the object is still attached before
            // Invoke.
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_GRIDLINE_TAG);
            NodeObject activeObject = Application.Instance().ActiveObject;
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// The typed command is the plural NewGridlines while the method is NewGridline; only the
        /// attribute string counts for users and scripts.
        /// </summary>
        [CommandMethod("NewGridlines")]
        public void NewGridline()
        {
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_GRIDLINE);
            NodeObject activeObject = Application.Instance().ActiveObject;
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ModifyGridline")]
        public void ModifyGridline()
        {
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.MODIFY_GRIDLINE);
            NodeObject activeObject = Application.Instance().ActiveObject;
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// Attaches the active object with the MODEL_EDITOR_INTERFACE code. It is a separate
        /// command from ModelEdit below, which sends a string message and attaches nothing.
        /// </summary>
        [CommandMethod("ModelEditor")]
        public void ModelEditor()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.MODEL_EDITOR_INTERFACE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// CommandFlags.Session runs the command in the application context rather than in a
        /// document's context. Code reached from it has to lock a document itself before it writes
        /// to that drawing's database. None of the Session-flagged commands in this class attach
        /// the active object.
        /// </summary>
        [CommandMethod("ModelEdit", CommandFlags.Session)]
        public void ModelEdit()
        {
            Message message = new Message("ModelEdit");
            message.Invoke();
        }

        /// <summary>
        /// From here to Merge, each Session command sends a string message equal to its command
        /// name, apart from Drag. Changing a command name here does not change the message string,
        /// which is written out separately.
        /// </summary>
        [CommandMethod("Move", CommandFlags.Session)]
        public void Move()
        {
            Message message = new Message("Move");
            message.Invoke();
        }

        [CommandMethod("Rotate", CommandFlags.Session)]
        public void Rotate()
        {
            Message message = new Message("Rotate");
            message.Invoke();
        }

        [CommandMethod("Connect", CommandFlags.Session)]
        public void Connect()
        {
            Message message = new Message("Connect");
            message.Invoke();
        }

        [CommandMethod("Stretch", CommandFlags.Session)]
        public void Stretch()
        {
            Message message = new Message("Stretch");
            message.Invoke();
        }

        [CommandMethod("Lengthen", CommandFlags.Session)]
        public void Lengthen()
        {
            Message message = new Message("Lengthen");
            message.Invoke();
        }

        [CommandMethod("Scale", CommandFlags.Session)]
        public void Scale()
        {
            Message message = new Message("Scale");
            message.Invoke();
        }

        [CommandMethod("TaperM", CommandFlags.Session)]
        public void TaperM()
        {
            Message message = new Message("TaperM");
            message.Invoke();
        }

        /// <summary>
        /// The typed command is Drag and the method is DragTrans, but the message string is
        /// "Design.Drag". This is the one command in this group whose message does not match its
        /// command name.
        /// </summary>
        [CommandMethod("Drag", CommandFlags.Session)]
        public void DragTrans()
        {
            Message message = new Message("Design.Drag");
            message.Invoke();
        }

        /// <summary>
        /// "Splite" is spelled the same way in the command name and in the message string. Renaming
        /// the typed command means changing only the attribute; the message string has to stay as
        /// it is to reach the same target.
        /// </summary>
        [CommandMethod("Splite", CommandFlags.Session)]
        public void SpliteTrans()
        {
            Message message = new Message("Splite");
            message.Invoke();
        }

        [CommandMethod("Merge", CommandFlags.Session)]
        public void MergeTrans()
        {
            Message message = new Message("Merge");
            message.Invoke();
        }

        /// <summary>
        /// The equipment commands go back to the MODEL_EDITOR form and attach the active object;
        /// NewSubEquip differs only in sending ADD_SUBEQUI.
        /// </summary>
        [CommandMethod("NewEquip")]
        public void NewEquip()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_EQUI);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("NewSubEquip")]
        public void NewSubEquip()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_SUBEQUI);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("NewPrimitive")]
        public void NewPrimitive()
        {
            // Unlike the other creation commands around it, NewPrimitive attaches no active
            // object.
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_PRIMITIVE);
            message.Invoke();
        }

        /// <summary>
        /// The command is ModifyNozzleSpco, the method is MNozzleSpco and the code is
        /// MODIFY_SPCODE. All three names differ, and only the attribute string is what users type.
        /// </summary>
        [CommandMethod("ModifyNozzleSpco")]
        public void MNozzleSpco()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.MODIFY_SPCODE);
            message.AddParam(activeObject);
            message.Invoke();      
        }

        /// <summary>
        /// The lowercase method name makes no difference to AutoCAD; the registered command is
        /// NewStandardEquip.
        /// </summary>
        [CommandMethod("NewStandardEquip")]
        public void standardEquip()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_STANDARD_EQUI);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("RefreshEquipRuler")]
        public void RefreshEquipRuler()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_EQUIP_RULER);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("PointOrient")]
        public void PointOrient()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            // The code is spelled CALC_POINT_ORENT and has to be written that way to match
            // PelretecEnum.
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_POINT_ORENT);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ExplicitConnect")]
        public void ExplicitConnect()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_EXPLICIT_CONNECT);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("PPointConnect")]
        public void PPointConnect()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_PPOINT_CONNECT);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// The typed command is spelled EquiExpliciMove, so that exact string is what users and
        /// scripts must enter. It sends CALC_VECTOR_EQUI_MOVE.
        /// </summary>
        [CommandMethod("EquiExpliciMove")]
        public void EquiExpliciMove()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_VECTOR_EQUI_MOVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("EquipGeneralMove")]
        public void EquipGeneralMove()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_EQUIP_GENERAL_MOVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// The equipment positioning commands follow the same mapping as the Move family: Through
        /// sends a TANDA code, Towards sends an AXIS code and Clearance sends CALC_CLEANCE_EQUIP,
        /// spelled that way in the enum.
        /// </summary>
        [CommandMethod("EquipThrough")]
        public void EquipThrough()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_TANDA_EQUIP);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("EquipClearance")]
        public void EquipClearance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_CLEANCE_EQUIP);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("EquipTowards")]
        public void EquipTowards()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_AXIS_EQUIP);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// IDEquipOrigin and ExplicitEquipOrigin are two separate codes, ORIGIN_EQUIP and
        /// EXPLICIT_ORIGIN_EQUIP, though they share the same parameter.
        /// </summary>
        [CommandMethod("IDEquipOrigin")]
        public void IDEquipOrigin()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ORIGIN_EQUIP);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ExplicitEquipOrigin")]
        public void ExplicitEquipOrigin()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.EXPLICIT_ORIGIN_EQUIP);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ClearancePtDim")]
        public void ClearancePtDim()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.DIM_CLEARANCE_PT);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("Represent")]
        public void Represent()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.REPRESENT_PRIMITIVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("SlidPrimitive")]
        public void SlidPrimitive()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.SLID_PRIMITIVE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// NewPipe and NewBranch use the MODEL_EDITOR codes ADD_PIPE and ADD_BRANCH. They are
        /// separate from the tray commands further down that send the strings "NewMain" and
        /// "NewBranch".
        /// </summary>
        [CommandMethod("NewPipe")]
        public void CreatePipe()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_PIPE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("NewBranch")]
        public void CreateBranch()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_BRANCH);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// Written as one chained expression: Invoke is called on whatever AddParam returns, where
        /// most commands call Invoke on the message variable instead. The message string
        /// "ModifyBRAN" differs from the command name, and this command is separate from
        /// ModifyBranchSpec, which sends the MODIFY_BRANCH code.
        /// </summary>
        [CommandMethod("ModifyBranch")]
        public void ModifyBranch()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            new Message("ModifyBRAN").AddParam(activeObject).Invoke();
        }

        /// <summary>
        /// Another chained string message, with the active object as its only parameter. Here the
        /// message string matches the command name, while the method is AutofillWithBend.
        /// </summary>
        [CommandMethod("AutofillWithBends")]
        public void AutofillWithBend()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            new Message("AutofillWithBends").AddParam(activeObject).Invoke();
        }

        [CommandMethod("NewPipeComponent")]
        public void CreatePipeComponent()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_COMPONENT);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ModifyPipeSpec")]
        public void ModifyPipeSpec()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.MODIFY_PIPE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ModifyBranchSpec")]
        public void ModifyBranchSpec()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.MODIFY_BRANCH);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ModifyBranchExplicit")]
        public void ModifyBranchExplicit()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.MODIFY_BRANCH_EXPLICIT);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ModifyBranchConnect")]
        public void ModifyBranchConnect()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.MODIFY_BRANCH_CONNECT);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// The two Session commands in the piping group send strings equal to their command names
        /// and attach nothing. They differ from ModifyBranchConnect, which uses MODEL_EDITOR and
        /// the active object.
        /// </summary>
        [CommandMethod("AutoConnectBranch", CommandFlags.Session)]
        public void AutoConnectBranch()
        {
            Message message = new Message("AutoConnectBranch");
            message.Invoke();
        }

        [CommandMethod("AdjustTee", CommandFlags.Session)]
        public void AdjustTee()
        {
            Message message = new Message("AdjustTee");
            message.Invoke();
        }

        [CommandMethod("ModifyLeaveTubeSpec")]
        public void ModifyLeaveTubeSpec()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.MODIFY_LEAVE_TUBE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ModifyCrefConnect")]
        public void ModifyCrefConnect()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.MODIFY_COMPONENT_CONNECT);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// BranchReverse and the settings commands after it keep the
        /// MODEL_EDITOR-plus-active-object shape; each one differs only in its code.
        /// </summary>
        [CommandMethod("BranchReverse")]
        public void BranchReverse()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.BRANCH_REVERSE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ComponentALSetting")]
        public void ComponentALSetting()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.COMPONENT_AL_SETTING);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("RouteGroupBranch")]
        public void RouteGroupBranch()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ROUTE_GROUP_BRANCH);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ComponentMoveDistance")]
        public void ComponentMoveDistance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_EQUI_MOVE_COMP);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// The method is ComponentMoveThough but the command is ComponentMoveThrough; AutoCAD
        /// registers the attribute string, so the method's spelling has no effect on users.
        /// </summary>
        [CommandMethod("ComponentMoveThrough")]
        public void ComponentMoveThough()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_ALIGN_MOVE_COMP);
            message.AddParam(activeObject);
            message.Invoke();
        }


        [CommandMethod("ComponentMoveClearance")]
        public void ComponentMoveClearance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_EQUI_CLEARANCE_MOVE_COMP);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// ComponentPlaneThrough sends CALC_TANDA_MOVE_COMP, a code with no PLANE in its name,
        /// while ComponentPlaneClearance sends CALC_PLANECLEARANCE_MOVE_COMP.
        /// </summary>
        [CommandMethod("ComponentPlaneThrough")]
        public void ComponentPlaneThrough()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_TANDA_MOVE_COMP);
            message.AddParam(activeObject);
            message.Invoke();
        }


        [CommandMethod("ComponentPlaneClearance")]
        public void ComponentPlaneClearance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_PLANECLEARANCE_MOVE_COMP);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ComponentBotToOrient")]
        public void ComponentBotToOrient()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_BOT_TO_ORIENT);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ComponentDragBotOrTo")]
        public void ComponentDragBotOrTo()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.BRANCH_COMPONENT_DRAG_AXIS);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ComponentLeaveTowards")]
        public void ComponentLeaveTowards()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.COMPONENT_LEAVE_AXIS);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// Mixes the two forms: a string message, as in the Session commands, but with the active
        /// object attached, as in the MODEL_EDITOR commands. ComponentConnectAfter below has the
        /// same shape.
        /// </summary>
        [CommandMethod("ComponentConnectBefore")]
        public void ComponentConnectBefore()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message("ComponentConnectBefore");
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ComponentConnectAfter")]
        public void ComponentConnectAfter()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message("ComponentConnectAfter");
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// The six Branch move and drag commands each send the BRANCH_ code of the same wording and
        /// attach the active object.
        /// </summary>
        [CommandMethod("BranchMoveDistance")]
        public void BranchMoveDistance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.BRANCH_MOVE_DISTANCE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("BranchMoveThrough")]
        public void BranchMoveThrough()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.BRANCH_MOVE_THROUGH);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("BranchMoveClearance")]
        public void BranchMoveClearance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.BRANCH_MOVE_CLEARANCE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("BranchDragDistance")]
        public void BranchDragDistance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.BRANCH_DRAG_DISTANCE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("BranchDragThrough")]
        public void BranchDragThrough()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.BRANCH_DRAG_THROUGH);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("BranchDragClearance")]
        public void BranchDragClearance()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.BRANCH_DRAG_CLEARANCE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("SubSectionSlope")]
        public void SubSectionSlope()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_SUBSECTION_SLOPE);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// The typed command NewMain runs the method CreatePipeForTRAY and sends the string
        /// "NewMain" with the active object. The method name is the only place where tray is
        /// mentioned.
        /// </summary>
        [CommandMethod("NewMain")]
        public void CreatePipeForTRAY()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            new Message("NewMain").AddParam(activeObject).Invoke();
        }

        /// <summary>
        /// The typed command is NewBranchForTRAY but the message string is "NewBranch". Typing
        /// NewBranch runs CreateBranch above, which sends ADD_BRANCH and not this string, so the
        /// two are reached by different commands.
        /// </summary>
        [CommandMethod("NewBranchForTRAY")]
        public void CreateBranchForTRAY()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            new Message("NewBranch").AddParam(activeObject).Invoke();
        }

        [CommandMethod("NewComponents")]
        public void CreateComponentsForTRAY()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            new Message("NewComponents").AddParam(activeObject).Invoke();
        }

        [CommandMethod("FillFTube")]
        public void AutoFillFTube()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            new Message("FillFTube").AddParam(activeObject).Invoke();
        }

        /// <summary>
        /// The command is UnfillFTube while the message string is "UnFillFTube", with a capital F.
        /// The string is passed exactly as written, so keep its casing when editing.
        /// </summary>
        [CommandMethod("UnfillFTube")]
        public void UnFillFTube()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            new Message("UnFillFTube").AddParam(activeObject).Invoke();
        }

        /// <summary>
        /// Attaches two parameters, the active object first and then PdmsTypeManager.STRU. Swapping
        /// the two AddParam calls swaps the order in which the message receives them. NewFrmw,
        /// NewSubs and NewSbfr repeat this with their own type constant.
        /// </summary>
        [CommandMethod("NewStru")]
        public void NewStruct()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message _msg = new Message("NewStru");
            _msg.AddParam(activeObject);
            _msg.AddParam(PdmsTypeManager.STRU);
            _msg.Invoke();
        }

        [CommandMethod("NewFrmw")]
        public void NewFrmw()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message _msg = new Message("NewFrmw");
            _msg.AddParam(activeObject);
            _msg.AddParam(PdmsTypeManager.FRMW);
            _msg.Invoke();
        }

        [CommandMethod("NewSubs")]
        public void NewSubs()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message _msg = new Message("NewSubs");
            _msg.AddParam(activeObject);
            _msg.AddParam(PdmsTypeManager.SUBS);
            _msg.Invoke();
        }

        [CommandMethod("NewSbfr")]
        public void NewSbfr()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message _msg = new Message("NewSbfr");
            _msg.AddParam(activeObject);
            _msg.AddParam(PdmsTypeManager.SBFR);
            _msg.Invoke();
        }

        /// <summary>
        /// NewColumn and NewSpecial have no flag, so they run in the document context, while
        /// NewBrace and NewBeam between them are Session commands. None of the four attach a
        /// parameter.
        /// </summary>
        [CommandMethod("NewColumn")]
        public void NewColumn()
        {
            new Message("NewColumn").Invoke();
        }

        [CommandMethod("NewBrace", CommandFlags.Session)]
        public void NewBrace()
        {
            new Message("NewBrace").Invoke();
        }

        [CommandMethod("NewBeam", CommandFlags.Session)]
        public void NewBeam()
        {
            new Message("NewBeam").Invoke();
        }

        [CommandMethod("NewSpecial")]
        public void NewSpecial()
        {
            new Message("NewSpecial").Invoke();
        }

        /// <summary>
        /// AutoCAD matches typed command names without regard to case, so btrim, bconnect and mJusl
        /// can be entered in any casing. The message strings are a separate matter and are passed
        /// exactly as written.
        /// </summary>
        [CommandMethod("btrim", CommandFlags.Session)]
        public void TrimBeams()
        {
            // The message names for the steel commands carry a "Pelretec.Steel." prefix, so they do
            // not match the short command names. Both strings have to be kept in step with the
            // handler separately.
            new Message("Pelretec.Steel.Trim").Invoke();
        }

        [CommandMethod("bconnect", CommandFlags.Session)]
        public void ConnectBeams()
        {
            new Message("Pelretec.Steel.BConnect").Invoke();
        }

        [CommandMethod("mJusl", CommandFlags.Session)]
        public void modifyJusLine()
        {
            new Message("Pelretec.Steel.ModifyJusl").Invoke();
        }

        /// <summary>
        /// steelProfile runs without the Session flag and sends a prefixed string. The next
        /// command, picksteel, sends the unprefixed string "picksteel", so not all steel commands
        /// carry the prefix.
        /// </summary>
        [CommandMethod("steelProfile")]
        public void steelProfile()
        {
            Message message = new Message("Pelretec.Steel.DefaultProfile");
            message.Invoke();
        }
        [CommandMethod("picksteel")]
        public void picksteel()
        {
            Message message = new Message("picksteel");
            message.Invoke();
        }
        /// <summary>
        /// The method name SteelSretch has no effect; the command users type is SteelStretch, and
        /// it sends the prefixed message of the same wording.
        /// </summary>
        [CommandMethod("SteelStretch", CommandFlags.Session)]
        public void SteelSretch()
        {
            Message message = new Message("Pelretec.Steel.SteelStretch");
            message.Invoke();
        }
        [CommandMethod("ModifySteelSpec", CommandFlags.Session)]
        public void ModifySteelSpec()
        {
            Message message = new Message("Pelretec.Steel.ModifySteelSpec");
            message.Invoke();
        }

        [CommandMethod("ASLDEF")]
        public void ASLDEF()
        {
            // The command name ASLDEF and the message name "Pelretec.Steel.DefaultASL" differ. The
            // handler is matched on the message name.
            Message message = new Message("Pelretec.Steel.DefaultASL");
            message.Invoke();
        }

        /// <summary>
        /// The ladder, platform and stair commands send strings equal to their command names, carry
        /// no flags and attach nothing, so they get neither the active object nor a type constant
        /// from here.
        /// </summary>
        [CommandMethod("NewLadder")]
        public void NewLadder()
        {
            new Message("NewLadder").Invoke();
        }
        [CommandMethod("NewPlat")]
        public void NewPlatform()
        {
            new Message("NewPlat").Invoke();
        }
        [CommandMethod("NewPla")]
        public void NewPla()
        {
            // NewPla and NewPlat are separate commands with separate message names; the platform
            // handler (StructMessageHandle.NewPlatform) is registered under both.
            new Message("NewPla").Invoke();
        }
        [CommandMethod("ModifyPlat")]
        public void ModifyPlat()
        {
            new Message("ModifyPlat").Invoke();
        }
        /// <summary>
        /// The three stair commands are separate messages, NewStair, NewStairHL and NewStairFFL,
        /// with no shared parameter to tell them apart; each needs a target of its own.
        /// </summary>
        [CommandMethod("NewStair")]
        public void NewStair()
        {
            new Message("NewStair").Invoke();
        }
        [CommandMethod("NewStairHL")]
        public void NewStairHL()
        {
            new Message("NewStairHL").Invoke();
        }
        [CommandMethod("NewStairFFL")]
        public void NewStairFFL()
        {
            new Message("NewStairFFL").Invoke();
        }

        /// <summary>
        /// The pane defaults go through the prefixed "Pelretec.Steel.DefaultPane", while NewPane
        /// and MdfPane send short unprefixed strings.
        /// </summary>
        [CommandMethod("steelPane")]
        public void steelPane()
        {
            Message message = new Message("Pelretec.Steel.DefaultPane");
            message.Invoke();
        }
        [CommandMethod("NewPane")]
        public void NewPane()
        {
            new Message("NewPane").Invoke();
        }
        [CommandMethod("MdfPane")]
        public void ModifyPane()
        {
            new Message("MdfPane").Invoke();
        }

        /// <summary>
        /// The method is NewWall but the command and the message are both NewSTWall. NewWFIT and
        /// NewFFIT follow the same rule, with messages equal to their command names.
        /// </summary>
        [CommandMethod("NewSTWall")]
        public void NewWall()
        {
            new Message("NewSTWall").Invoke();
        }
        [CommandMethod("NewWFIT")]
        public void NewWfit()
        {
            new Message("NewWFIT").Invoke();
        }
        [CommandMethod("NewFFIT")]
        public void NewFloorfit()
        {
            new Message("NewFFIT").Invoke();
        }
        /// <summary>
        /// Builds a named message for AutoRoute and attaches the active object in separate
        /// statements; the effect matches the chained form used by NewHvac.
        /// </summary>
        [CommandMethod("AutoRoute")]
        public void AutoRoute()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message _msg = new Message("AutoRoute");
            _msg.AddParam(activeObject);
            _msg.Invoke();
        }
        [CommandMethod("NewHvac")]
        public void CreateHvac()
        {
            // Reads ActiveObject inline within the chain, so the object is taken at the moment the
            // command runs, just as in the commands that store it in a local first.
            new Message("NewHvac").AddParam(Application.Instance().ActiveObject).Invoke();
        }
        /// <summary>
        /// NewHvac2 attaches nothing, unlike NewHvac, so the two messages receive different input
        /// even though their names are alike.
        /// </summary>
        [CommandMethod("NewHvac2")]
        public void CreateHvac2()
        {
            new Message("NewHvac2").Invoke();
        }

        [CommandMethod("SpecGenerator")]
        public void SpecGenerator()
        {
            new Message("SpecGenerator").Invoke();
        }
        /// <summary>
        /// DataConsistencyCheck returns to the MODEL_EDITOR form with the active object. It is one
        /// of the four commands at the end of the class that use the enum pair.
        /// </summary>
        [CommandMethod("DataConsistencyCheck")]
        public void DataConsistencyCheck()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.DATA_CONSISTENCY_CHECK);
            message.AddParam(activeObject);
            message.Invoke();
        }

        /// <summary>
        /// AutoClash attaches the active object with AUTO_CLASH_DETECTION, while ClashDetection and
        /// ClashSetting send their codes with no parameter.
        /// </summary>
        [CommandMethod("AutoClash")]
        public void AutoClashDetection()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.AUTO_CLASH_DETECTION);
            message.AddParam(activeObject);
            message.Invoke();
        }

        [CommandMethod("ClashDetection")]
        public void ClashDetection()
        {
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CLASH_DETECTION);
            message.Invoke();
        }


        /// <summary>
        /// ClashSetting sends CLASH_SETTINGS with no parameter, so the settings are not tied to any
        /// active object from this class.
        /// </summary>
        [CommandMethod("ClashSetting")]
        public void ClashSetting()
        {
            Message message = new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CLASH_SETTINGS);
            message.Invoke();
        }
    }
}
