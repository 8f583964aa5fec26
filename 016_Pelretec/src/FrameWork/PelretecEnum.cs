namespace Pelretec.FrameWork
{
    //通用枚举
    public enum ProjectType
    {
        /// <summary>
        /// Both values are explicit, so reordering keeps them stable.
        /// </summary>
        ePelretecType = 0,
        ePdmsType = 1
    }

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
        eCurrentUcs,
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
        DRAFT,
        #endregion

        eAppSetting = 3000, 

        #region 通用操作
        eActive = 4000,
        eSelectNode,
        eTransform,
        eShow,
        eShowRefNodes,
        eUpdate,
        eHideList,
        eShowList,
        eHide,
        eHighlight,
        eNoHghlight,
        #endregion

        #region 三维命令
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
        eCreate,
        eDelete,
        eResetRedoUndoStatus,
        eBrowse,
        eShowNavTree,
        #endregion

        #region 项目树状菜单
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
        SubEquipment,
        DesPrimitive,
        DesNozzle,
        // 一般几何体
        GTDesBox,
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
        eMoveDistance = 10002,
        eMoveThrough,
        eMoveTowards,
        eMoveClearance,
        ePlaneMoveDistance,
        ePlaneMoveThrough,
        ePlaneMoveClearance,
        eDragDistance,
        eDragThrough,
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
        eClashDetection,
        eAutoClash,
        eClashSetting,
        #endregion

        #region 模型查看工具
        eModelEditor,
        #endregion

        # region 群拷操作
        eCopyOffset,
        eCopyRotate,
        eCopyMirror,
        #endregion
        #endregion

        //管道模块
        #region 管道模块
        Pipe = 11000,
        CableTray,
        HVAC,
        Branch,
        PipeComponent,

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
        eRouteGroupBranch,    // 综合管道设计，从标准配管到立体配管转换

        //branch
        eBranchMoveDistance,
        eBranchMoveThrough,
        eBranchMoveClearance,

        eBranchDragDistance,
        eBranchDragThrough,
        eBranchDragClearance,
        eSubSectionSlope,

        eComponentMoveDistance,
        eComponentMoveThough,
        eComponentMoveClearance,
        eComponentPlaneThrough,
        eComponentPlaneClearance,
        eComponentBotToOrient,

        eComponentDragBotOrTo,
        eComponentLeaveTowards,
        eComponentALSetting,

        eDataConsistencyCheck,
        #endregion

        #region 材料报表模块
        specPIPING = 12000,
        specPIPE,
        specINSUL,
        specTRACE,
        specEQUIP,
        specSTL,
        specHanger,
        specNozz,

        specHVAC,
        specHVAC_INSU,
        specASL,

        specTRAY,
        specWALL,
        specWFIT,
        specFFIT ,
        specCORR,
        #endregion

        #region 轴测图模块
        /// <summary>
        /// Iso runs to MdfSymbol at 13005, and Plan is set to 13006. Adding a member here would
        /// collide with Plan.
        /// </summary>
        Iso = 13000,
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
        AutoPlan,
        MdfPlanSpec,
        MdfTable,
        #endregion

        #region 公共菜单
        DraftSetting = 13010,
        #endregion
    }
}
