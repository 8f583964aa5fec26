/*
 * Defines the program's shared enumerations: ProjectType with two fixed values, and PelretecEnum,
 * a flat int list of command and message identifiers. PelretecEnum is laid out in blocks, each
 * opened by an explicit value on a round thousand, with the members after it numbered implicitly
 * in declaration order, so a member's position inside its block is its value. After the blocks
 * comes a long run of extra names, each given another member's value, so several names share one
 * identifier. Because values come from position, moving or inserting a member inside a block
 * renumbers every later member of that block.
 */
namespace Pelretec.FrameWork
{
    //通用枚举
    public enum ProjectType
    {
        /// <summary>
        /// Both values are explicit, so reordering keeps them stable.
        /// </summary>
        ePelretecType = 0,
        /// <summary>
        /// Casting an int other than 0 or 1 to ProjectType still compiles and runs; the result just
        /// matches neither named member.
        /// </summary>
        ePdmsType = 1
    }

    /// <summary>
    /// No underlying type is given, so it is int. Block starts are multiples of 1000, so value /
    /// 1000 names the block; for example, eClashDetection is 10015 and 10015 / 1000 = 10.
    /// </summary>
    public enum PelretecEnum
    { 
        /// <summary>
        /// Members without a value count up from the one before, so each block's first value fixes
        /// its range.
        /// </summary>
        eNone = 0,

        #region 窗口命令
        /// <summary>
        /// eCheckDate is 1 and eCurrentUcs is 2.
        /// </summary>
        eCheckDate,         // 检测函数是否已过期
        /// <summary>
        /// eCurrentUcs is 2 and eReturn jumps to 1000, so 3 to 999 are free for more window
        /// commands.
        /// </summary>
        eCurrentUcs,
        /// <summary>
        /// AnswerReturn below is a second name for this value, 1000.
        /// </summary>
        eReturn = 1000,
        /// <summary>
        /// ADMIN through DRAFT run from 2000 to 2006.
        /// </summary>
        ADMIN = 2000,
        DICT,
        PADD,
        DESI,
        CATA,
        COMMON,
        /// <summary>
        /// DRAFT is 2006; NodeTreeRightFunction below shares it. DESI is 2003, so MODEL_EDITOR, an
        /// alias of DESI, is 2003 and not eModelEditor.
        /// </summary>
        DRAFT,
        #endregion

        /// <summary>
        /// Stands alone at 3000. ApplicationSetting further down is a separate member at 14003, not
        /// an alias of this one.
        /// </summary>
        eAppSetting = 3000, 

        #region 通用操作
        /// <summary>
        /// eActive is 4000. Active, ACTIVE_NODE and ElementTreeNodeModule share it, while
        /// ACTIVE_NODE_AFTER is an unrelated 14001.
        /// </summary>
        eActive = 4000,
        eSelectNode,
        eTransform,
        /// <summary>
        /// eShow is 4003; Add and ShowNode are the same value.
        /// </summary>
        eShow,
        eShowRefNodes,
        eUpdate,
        eHideList,
        eShowList,
        /// <summary>
        /// eHide is 4008, shared by Hide, HideNode and Remove.
        /// </summary>
        eHide,
        eHighlight,
        /// <summary>
        /// eNoHghlight closes the block at 4010; NoHighlight is the correctly spelled alias of it.
        /// </summary>
        eNoHghlight,
        #endregion

        #region 三维命令
        /// <summary>
        /// eOsnap through eUnPFilter run from 5000 to 5003, and no alias below points into this
        /// block.
        /// </summary>
        eOsnap = 5000,
        eUnOsnap,
        ePFilter,
        eUnPFilter,
        #endregion

        #region 菜单
        ePoint = 6000,
        eObject,
        #endregion

        #region 状态栏
        eEnable = 7000,
        /// <summary>
        /// eCreate is 7001 and eDelete is 7002, so they share nothing by value with the 0 to 2 of
        /// NodeChangedEventType.
        /// </summary>
        eCreate,
        eDelete,
        eResetRedoUndoStatus,
        eBrowse,
        eShowNavTree,
        #endregion

        #region 项目树状菜单
        /// <summary>
        /// eProject is 8000. LoadProject, LoadMenu (8001) and CloseProject (8003) alias this block,
        /// and eProjectHide at 8002 has no second name.
        /// </summary>
        eProject = 8000,
        eMenu,
        eProjectHide,
        eProjectClose,
        eClearPrjClipboard,
        #endregion

        #region 模块树状菜单
        //设计模块
        #region 设备建模
        Equipment = 9000,
        /// <summary>
        /// SubEquipment is 9001. DesPrimitive follows at 9002, and GTDesBox is 9004.
        /// </summary>
        SubEquipment,
        DesPrimitive,
        DesNozzle,
        // 一般几何体
        GTDesBox,
        /// <summary>
        /// The eleven general shapes run from GTDesBox 9004 to DesRevolution 9014, so each nozzle
        /// shape below sits 11 above its match: GTDesCone is 9005 and GTNDesCone is 9016.
        /// </summary>
        GTDesCone,
        GTDesDish,
        GTDesCylinder,
        GTDesSLCylinder,
        GTDesPyramid,
        GTDesSnout,
        GTDesCircularTorus,
        GTDesRectangularTorus,
        DesExtrusion,
        DesRevolution,
        // 接管
        GTNDesBox,
        GTNDesCone,
        GTNDesDish,
        GTNDesCylinder,
        GTNDesSLCylinder,
        GTNDesPyramid,
        GTNDesSnout,
        GTNDesCircularTorus,
        GTNDesRectangularTorus,
        NDesExtrusion,
        NDesRevolution, 
        /// <summary>
        /// ePointOrientModify is 9026, right after NDesRevolution at 9025.
        /// </summary>
        ePointOrientModify,
        eExplicitConnect,
        eIPPointConnect,
        eEquipExplicitMove, 
        eEquipGeneralMove,
        eEquipThrough,
        eEquipClearance,
        eEquipTowards,
        eMNozzleSpco,
        eIDEquipOrigin,
        eExplicitEquipOrigin,
        eAllSideDim, 
        eIDPointDim,    
        ePPointDim,    
        eClearancePtDim,
        eRepresent,
        eSlidPrimitive,
        eStandardEuqip,
        eRefreshEquipRuler,
        /// <summary>
        /// eModifyRules is 9045, the last equipment value, leaving 9046 to 9999 free before Site.
        /// </summary>
        eModifyRules,
        #endregion

        #region 结构建模
        /// <summary>
        /// Zone is 10001 and eMoveDistance is set to 10002, so this block has no room. A member
        /// added after Zone would share 10002, and C# allows such duplicate values silently.
        /// </summary>
        Site = 10000,
        Zone,
        #endregion
      
        #region 移动复制球操作
        /// <summary>
        /// CALC_EQUI_MOVE and MoveDistance are second names of 10002. eMoveTowards is 10004 and
        /// comes before eMoveClearance at 10005.
        /// </summary>
        eMoveDistance = 10002,
        eMoveThrough,
        eMoveTowards,
        eMoveClearance,
        ePlaneMoveDistance,
        ePlaneMoveThrough,
        ePlaneMoveClearance,
        eDragDistance,
        eDragThrough,
        /// <summary>
        /// eDragClearance is 10011, the value the gridline members count on from.
        /// </summary>
        eDragClearance,
        #endregion

        #region 网格线操作
        /// <summary>
        /// Continues from eDragClearance (10011), so eNewGridlines is 10012 and eCopyMirror ends at
        /// 10021, well below Pipe at 11000.
        /// </summary>
        eNewGridlines,
        eModifyGridline,
        eSetGridlineTag,
        #endregion

        #region 碰撞检查
        /// <summary>
        /// The clash members are 10015 to 10017, named again as CLASH_DETECTION,
        /// AUTO_CLASH_DETECTION and CLASH_SETTINGS.
        /// </summary>
        eClashDetection,
        eAutoClash,
        eClashSetting,
        #endregion

        #region 模型查看工具
        /// <summary>
        /// eModelEditor is 10018; ModelEditor and MODEL_EDITOR_INTERFACE share it.
        /// </summary>
        eModelEditor,
        #endregion

        # region 群拷操作
        /// <summary>
        /// The copy members are 10019 to 10021, after which nothing in this run is declared until
        /// Pipe at 11000.
        /// </summary>
        eCopyOffset,
        eCopyRotate,
        eCopyMirror,
        #endregion
        #endregion

        //管道模块
        #region 管道模块
        Pipe = 11000,
        /// <summary>
        /// CableTray is 11001 and HVAC is 11002. E_CABLETRAY and E_HVAC are in the report block at
        /// 12011 and 12008, so they are different values.
        /// </summary>
        CableTray,
        HVAC,
        Branch,
        PipeComponent,

        /// <summary>
        /// eModifyPipeSpec is 11005, right after PipeComponent at 11004.
        /// </summary>
        eModifyPipeSpec,
        eModifyBranchSpec,
        eModifyBranchExplicit,
        eModifyBranchConnect,
        eModifyCrefConnect,
        eModifyLeaveTubeSpec,
        eModifyDesiParam,
        eModifyUserDefined,
        eModifyWholeBranch,
        eBranchReverse,
        /// <summary>
        /// eRouteGroupBranch is 11015, so the branch move members start at 11016.
        /// </summary>
        eRouteGroupBranch,    // 综合管道设计，从标准配管到立体配管转换

        //branch
        eBranchMoveDistance,
        eBranchMoveThrough,
        eBranchMoveClearance,

        eBranchDragDistance,
        eBranchDragThrough,
        eBranchDragClearance,
        eSubSectionSlope,

        /// <summary>
        /// eComponentMoveDistance is 11023, following eSubSectionSlope at 11022.
        /// </summary>
        eComponentMoveDistance,
        eComponentMoveThough,
        eComponentMoveClearance,
        eComponentPlaneThrough,
        eComponentPlaneClearance,
        eComponentBotToOrient,

        eComponentDragBotOrTo,
        eComponentLeaveTowards,
        eComponentALSetting,

        /// <summary>
        /// eDataConsistencyCheck closes the pipe block at 11032.
        /// </summary>
        eDataConsistencyCheck,
        #endregion

        #region 材料报表模块
        /// <summary>
        /// specPIPING is 12000, with PSpecification as its only second name.
        /// </summary>
        specPIPING = 12000,
        /// <summary>
        /// specPIPE is 12001 and has nine second names below; the member PIPE is 14043 and is not
        /// one of them.
        /// </summary>
        specPIPE,
        specINSUL,
        specTRACE,
        specEQUIP,
        specSTL,
        specHanger,
        specNozz,

        specHVAC,
        /// <summary>
        /// specHVAC_INSU is 12009. INSULATION_CATALOGUE is an alias of it, not of specINSUL at
        /// 12002.
        /// </summary>
        specHVAC_INSU,
        specASL,

        specTRAY,
        specWALL,
        specWFIT,
        specFFIT ,
        /// <summary>
        /// specCORR ends the report block at 12015, and CORR is its second name.
        /// </summary>
        specCORR,
        #endregion

        #region 轴测图模块
        /// <summary>
        /// Iso runs to MdfSymbol at 13005, and Plan is set to 13006. Adding a member here would
        /// collide with Plan.
        /// </summary>
        Iso = 13000,
        /// <summary>
        /// AutoIso is 13001, so MdfSymbol lands on 13005.
        /// </summary>
        AutoIso,
        ShowPanel,

        MdfSpec,
        MdfIsoSpec,
        MdfSymbol,
        #endregion

        #region 平断面图
        /// <summary>
        /// MdfTable is 13009 and DraftSetting is set to 13010, so this block also has no spare
        /// value.
        /// </summary>
        Plan = 13006,
        /// <summary>
        /// AutoPlan is 13007 and MdfPlanSpec is 13008.
        /// </summary>
        AutoPlan,
        MdfPlanSpec,
        MdfTable,
        #endregion

        #region 公共菜单
        /// <summary>
        /// The only shared menu member, at 13010. The extra names block opens at 14000.
        /// </summary>
        DraftSetting = 13010,
        #endregion

        #region 其它名字
        /// <summary>
        /// Names the other parts use. A name given as another member is the same value under a
        /// second name: PelretecEnumConverter gives the first member declared with a value, so a
        /// message sent and a handler registered under two names of one value meet.
        /// </summary>
        ActionProcessor = 14000,
        /// <summary>
        /// These fifty members count up from 14001 in the order written, ending at ePIPE_TRAYS
        /// 14050. Inserting one in the middle renumbers all later ones.
        /// </summary>
        ACTIVE_NODE_AFTER,
        ACTIVE_NODE_FORBID,
        ApplicationSetting,
        CONNECTION,
        CURRENT_NODE,
        CatalogueDomain,
        DESIGNPARAM,
        DIFFERENTTYPE,
        DataBase,
        DesignEngin,
        DesignParamEditorUI,
        DropGeom,
        E_HVAC_PARTS,
        EfPDMSTYPENAME_UNMATCH,
        EquipGeneralMove,
        EquipMove,
        EquipMoveThrough,
        EquipPointOrient,
        EquipmentCommand,
        Error,
        ExecuteCommand,
        Failure,
        GR_ACTIVATE_ELEMENT,
        GR_ALREADY_OPENED_ELEMENT,
        HULL,
        HVAC_BRANCH,
        LISTVIEW,
        LIST_REMOVE,
        MESSAGE_TYPE_PRIM,
        MODELCHECK,
        MODEL_INSERT_CHILD,
        MODEL_REMOVE_CHILD,
        ModifyRepresentation,
        Move,
        MultiHighLightSelectNode,
        MultiUnHighLightSelectNode,
        Navigator,
        NavigatorAfterChangeSelect,
        NavigatorBeforeChangeSelect,
        NavigatorShowRefsNodes,
        OpenForm,
        PELRETEC_GRAPHICS,
        /// <summary>
        /// C# names are case sensitive, so PIPE (14043) and Pipe (11000) are two members with
        /// different values.
        /// </summary>
        PIPE,
        RATINGCYCLE,
        SPECCYCLE,
        SYNC_MODE,
        SetCurrentEquipment,
        Tubi,
        WinForms,
        /// <summary>
        /// ePIPE_TRAYS is the last implicit value. Every line after it assigns a value, so their
        /// order does not change any number.
        /// </summary>
        ePIPE_TRAYS,

        /// <summary>
        /// Eleven names map to CATA (2004). Enum.ToString and Enum.GetName on a value with many
        /// names are not guaranteed to return any particular one, so code should compare values,
        /// not name text.
        /// </summary>
        ModuleCatalogue = CATA,
        Catalogue = CATA,
        CatalogueModule = CATA,
        MODULE_CATALOGUE = CATA,
        PIPING_SPEC_CATALOGUE = CATA,
        SPECIFICATION = CATA,
        STDP_NUM_SPEC = CATA,
        PDSC = CATA,
        SystemDB = CATA,
        M_ELE_LIBRARY = CATA,
        DesTempleteLibrary = CATA,
        /// <summary>
        /// Eight names map to DESI (2003), including Tree and Design.
        /// </summary>
        ModuleDesign = DESI,
        M_DESIGN_LIBRARY = DESI,
        PELRETEC_MOD_DESIGNDOMAIN = DESI,
        MODEL_EDITOR = DESI,
        DesignCommand = DESI,
        E_DESIGN = DESI,
        Design = DESI,
        Tree = DESI,
        M_MAJOR_DICTIONARY = DICT,
        M_MAJOR_DRAFT = PADD,
        /// <summary>
        /// AutoCAD, GraphicsCommand and Common all equal ActionProcessor, 14000.
        /// </summary>
        AutoCAD = ActionProcessor,
        GraphicsCommand = ActionProcessor,
        Common = ActionProcessor,
        F_PROJECT = COMMON,
        SetSelectedObject = COMMON,
        CommonFrame = COMMON,
        AdminLanguage = ADMIN,
        NodeManager = ADMIN,
        NodeTreeRightFunction = DRAFT,
        /// <summary>
        /// Add is eShow, 4003, a display command here rather than a creation.
        /// </summary>
        Add = eShow,
        ShowNode = eShow,
        Hide = eHide,
        HideNode = eHide,
        /// <summary>
        /// Remove here is eHide (4008), unlike Remove in NodeChangedEventType, which is a delete.
        /// </summary>
        Remove = eHide,
        Hilight = eHighlight,
        Highlight = eHighlight,
        NoHighlight = eNoHghlight,
        /// <summary>
        /// Updata, Update and RedrawNode are all 4005.
        /// </summary>
        Updata = eUpdate,
        Update = eUpdate,
        RedrawNode = eUpdate,
        Addlist = eShowList,
        Hidelist = eHideList,
        Active = eActive,
        ACTIVE_NODE = eActive,
        ElementTreeNodeModule = eActive,
        AnswerReturn = eReturn,
        ModelEditor = eModelEditor,
        MODEL_EDITOR_INTERFACE = eModelEditor,
        SELECT_NODE = eSelectNode,
        BROWSE_NODE = eBrowse,
        CLEAR_PRJ_CLIPBOARD = eClearPrjClipboard,
        ShowTree = eShowNavTree,
        LoadProject = eProject,
        CloseProject = eProjectClose,
        LoadMenu = eMenu,
        Position = eTransform,
        ShowRefNodes = eShowRefNodes,
        ModifyNodeRules = eModifyRules,
        ModifyDesiParam = eModifyDesiParam,
        ModifyUserDefinedParam = eModifyUserDefined,
        /// <summary>
        /// ADD_SITE and NewSite are 10000; ADD_ZONE and NewZone are 10001.
        /// </summary>
        ADD_SITE = Site,
        NewSite = Site,
        ADD_ZONE = Zone,
        NewZone = Zone,
        /// <summary>
        /// Each move and drag member from 10002 to 10011 gets two names, a CALC_ one and a plain
        /// one.
        /// </summary>
        CALC_EQUI_MOVE = eMoveDistance,
        MoveDistance = eMoveDistance,
        CALC_ALIGN_MOVE = eMoveThrough,
        MoveThrough = eMoveThrough,
        CALC_EQUI_CLEARANCE_MOVE = eMoveClearance,
        MoveClearance = eMoveClearance,
        CALC_AXIS_MOVE = eMoveTowards,
        MoveTowards = eMoveTowards,
        CALC_EQUI_PLANE_MOVE = ePlaneMoveDistance,
        PlaneMoveDistance = ePlaneMoveDistance,
        CALC_TANDA_PLANE_MOVE = ePlaneMoveThrough,
        PlaneMoveThrough = ePlaneMoveThrough,
        CALC_EQUI_PLANE_CLEARANCE_MOVE = ePlaneMoveClearance,
        PlaneMoveClearance = ePlaneMoveClearance,
        CALC_DRAG_DISTANCE = eDragDistance,
        DragDistance = eDragDistance,
        CALC_DRAG_THROUGH = eDragThrough,
        DragThrough = eDragThrough,
        CALC_DRAG_CLEARANCE = eDragClearance,
        DragClearance = eDragClearance,
        CALC_COPY_OFFSET = eCopyOffset,
        CopyOffset = eCopyOffset,
        CALC_COPY_ROTATE = eCopyRotate,
        /// <summary>
        /// CALC_COPY_MIRROR is the only extra name for 10021.
        /// </summary>
        CALC_COPY_MIRROR = eCopyMirror,
        ADD_GRIDLINE = eNewGridlines,
        NewGridline = eNewGridlines,
        MODIFY_GRIDLINE = eModifyGridline,
        ModifyGridline = eModifyGridline,
        ADD_GRIDLINE_TAG = eSetGridlineTag,
        ADD_EQUI = Equipment,
        ADD_SUBEQUI = SubEquipment,
        ADD_PRIMITIVE = DesPrimitive,
        MODIFY_SPCODE = eMNozzleSpco,
        ADD_STANDARD_EQUI = eStandardEuqip,
        CALC_EQUIP_RULER = eRefreshEquipRuler,
        RefreshEquipRuler = eRefreshEquipRuler,
        CALC_POINT_ORENT = ePointOrientModify,
        CALC_EXPLICIT_CONNECT = eExplicitConnect,
        CALC_PPOINT_CONNECT = eIPPointConnect,
        CALC_VECTOR_EQUI_MOVE = eEquipExplicitMove,
        CALC_EQUIP_GENERAL_MOVE = eEquipGeneralMove,
        CALC_TANDA_EQUIP = eEquipThrough,
        CALC_CLEANCE_EQUIP = eEquipClearance,
        CALC_AXIS_EQUIP = eEquipTowards,
        ORIGIN_EQUIP = eIDEquipOrigin,
        EXPLICIT_ORIGIN_EQUIP = eExplicitEquipOrigin,
        DIM_CLEARANCE_PT = eClearancePtDim,
        REPRESENT_PRIMITIVE = eRepresent,
        SLID_PRIMITIVE = eSlidPrimitive,
        /// <summary>
        /// ADD_PIPE and E_PIPING are 11000, the same as Pipe.
        /// </summary>
        ADD_PIPE = Pipe,
        E_PIPING = Pipe,
        ADD_BRANCH = Branch,
        E_BRANCH_NEW = Branch,
        ADD_COMPONENT = PipeComponent,
        E_PIPECOMP_NEW = PipeComponent,
        MODIFY_PIPE = eModifyPipeSpec,
        E_PIPE_MODIFY_SPEC = eModifyPipeSpec,
        MODIFY_BRANCH = eModifyBranchSpec,
        E_BRANCH_MODIFY_SPEC = eModifyBranchSpec,
        MODIFY_BRANCH_EXPLICIT = eModifyBranchExplicit,
        E_BRANCH_MODIFY_EXPLICIT = eModifyBranchExplicit,
        MODIFY_BRANCH_CONNECT = eModifyBranchConnect,
        E_BRANCH_MODIFY_CONNECT = eModifyBranchConnect,
        MODIFY_COMPONENT_CONNECT = eModifyCrefConnect,
        E_COMP_MODIFY_CREF = eModifyCrefConnect,
        MODIFY_LEAVE_TUBE = eModifyLeaveTubeSpec,
        E_COMP_MODIFY_LEAVETUBE = eModifyLeaveTubeSpec,
        MODIFY_TEE_BRANCH = eModifyWholeBranch,
        E_BRANCH_MODIFY_WHOLE = eModifyWholeBranch,
        BRANCH_REVERSE = eBranchReverse,
        E_BRANCH_REVERSE = eBranchReverse,
        ROUTE_GROUP_BRANCH = eRouteGroupBranch,
        E_ROUTE_GROUP_BRANCH = eRouteGroupBranch,
        BRANCH_MOVE_DISTANCE = eBranchMoveDistance,
        E_BRANCH_MOVE_DISTANCE = eBranchMoveDistance,
        BRANCH_MOVE_THROUGH = eBranchMoveThrough,
        E_BRANCH_MOVE_THROUGH = eBranchMoveThrough,
        BRANCH_MOVE_CLEARANCE = eBranchMoveClearance,
        E_BRANCH_MOVE_CLEARANCE = eBranchMoveClearance,
        BRANCH_DRAG_DISTANCE = eBranchDragDistance,
        E_BRANCH_DRAG_DISTANCE = eBranchDragDistance,
        BRANCH_DRAG_THROUGH = eBranchDragThrough,
        E_BRANCH_DRAG_THROUGH = eBranchDragThrough,
        BRANCH_DRAG_CLEARANCE = eBranchDragClearance,
        E_BRANCH_DRAG_CLEARANCE = eBranchDragClearance,
        ADD_SUBSECTION_SLOPE = eSubSectionSlope,
        E_SUBSECTION_SLOPE = eSubSectionSlope,
        CALC_EQUI_MOVE_COMP = eComponentMoveDistance,
        E_COMP_MOVE_DISTANCE = eComponentMoveDistance,
        CALC_ALIGN_MOVE_COMP = eComponentMoveThough,
        E_COMP_MOVE_THROUGH = eComponentMoveThough,
        CALC_EQUI_CLEARANCE_MOVE_COMP = eComponentMoveClearance,
        E_COMP_MOVE_CLEARANCE = eComponentMoveClearance,
        CALC_TANDA_MOVE_COMP = eComponentPlaneThrough,
        E_COMP_PLANE_THROUGH = eComponentPlaneThrough,
        CALC_PLANECLEARANCE_MOVE_COMP = eComponentPlaneClearance,
        E_COMP_PLANE_CLEARANCE = eComponentPlaneClearance,
        CALC_BOT_TO_ORIENT = eComponentBotToOrient,
        E_COMP_BOTTO_ORIENT = eComponentBotToOrient,
        BRANCH_COMPONENT_DRAG_AXIS = eComponentDragBotOrTo,
        E_COMP_DRAG_BOTTO = eComponentDragBotOrTo,
        COMPONENT_LEAVE_AXIS = eComponentLeaveTowards,
        E_COMP_LEAVE_TOWARDS = eComponentLeaveTowards,
        COMPONENT_AL_SETTING = eComponentALSetting,
        E_COMP_AL_SETTING = eComponentALSetting,
        DATA_CONSISTENCY_CHECK = eDataConsistencyCheck,
        E_DATA_CONSISTENCY_CHECK = eDataConsistencyCheck,
        CLASH_DETECTION = eClashDetection,
        AUTO_CLASH_DETECTION = eAutoClash,
        CLASH_SETTINGS = eClashSetting,
        /// <summary>
        /// Unknown, NULL and E_UNKNOW equal eNone, 0, which is also default(PelretecEnum) and the
        /// value of an unset field.
        /// </summary>
        Unknown = eNone,
        NULL = eNone,
        E_UNKNOW = eNone,
        SpecPipe = specPIPE,
        E_PIPE = specPIPE,
        PIPE_SPEC = specPIPE,
        SPECTYPE_PIPE = specPIPE,
        SPEC_PIPESPECA = specPIPE,
        Spwl = specPIPE,
        PIPE_CATALOGUE = specPIPE,
        CATALOGUE_SPECS_FOR_PIPE = specPIPE,
        MODULE_CATALOGUE_PIPE_SPEC = specPIPE,
        PSpecification = specPIPING,
        SpecInsul = specINSUL,
        INSULATION_SPEC = specINSUL,
        SPECTYPE_INS = specINSUL,
        SPEC_INSULATESPEC = specINSUL,
        Ispwl = specINSUL,
        INSSPEC = specINSUL,
        ISPEC = specINSUL,
        INSU = specINSUL,
        /// <summary>
        /// INSULATION_CATALOGUE, UDET_INSULATION, eSPWI and SpecInsulHvac are 12009, not the 12002
        /// of the insulation names above.
        /// </summary>
        INSULATION_CATALOGUE = specHVAC_INSU,
        UDET_INSULATION = specHVAC_INSU,
        eSPWI = specHVAC_INSU,
        SpecInsulHvac = specHVAC_INSU,
        SpecTrace = specTRACE,
        TRACE_SPEC = specTRACE,
        SPECTYPE_TRAC = specTRACE,
        SPEC_TRACINGSPEC = specTRACE,
        Twpl = specTRACE,
        TRACESPEC = specTRACE,
        TSPEC = specTRACE,
        TRACE_CATALOGUE = specTRACE,
        SpecEqui = specEQUIP,
        SPECTYPE_EQUIP = specEQUIP,
        SpecTypeDesign = specEQUIP,
        SpecSteel = specSTL,
        SPECTYPE_STEEL = specSTL,
        DStructSectionType = specSTL,
        BEAM_SECTION = specSTL,
        SCTN_PROFILE_SPEC = specSTL,
        HE_SPEC_SectionSpec = specSTL,
        /// <summary>
        /// HSPE is specHanger, 12006, and is its only second name.
        /// </summary>
        HSPE = specHanger,
        SpecNozzle = specNozz,
        SPECTYPE_NOZZLE = specNozz,
        NozzleType = specNozz,
        SpecHvac = specHVAC,
        E_HVAC = specHVAC,
        SpecConcreteSteel = specASL,
        SpecCable = specTRAY,
        CATALOGUE_SPECS_FOR_CABLETRAY = specTRAY,
        E_CABLETRAY = specTRAY,
        /// <summary>
        /// E_MAIN is specTRAY, 12011, as are SpecCable and E_CABLETRAY.
        /// </summary>
        E_MAIN = specTRAY,
        SpecWall = specWALL,
        DWallSteel = specWALL,
        HE_SPEC_WallSectionSpec = specWALL,
        SpecWallFitting = specWFIT,
        DWallFittingSteel = specWFIT,
        SpecFloorFitting = specFFIT,
        DFloorFittingSteel = specFFIT,
        /// <summary>
        /// CORR is the last member. A member added after it without a value would take 12016.
        /// </summary>
        CORR = specCORR,
        #endregion
    }
}
