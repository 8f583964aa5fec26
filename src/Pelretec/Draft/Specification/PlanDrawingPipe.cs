/*
 * Holds the option sets that drive plan-drawing generation for pipes, equipment and overall
 * naming. Each set is a BaseNode with public flags and enums whose defaults live in the field
 * initializers. The setters only store values, and nothing here checks one option against another.
 * PlanDrawingPipe also builds the medium-flow arrow as a polyline from three public arrow fields,
 * which are plain fields rather than properties.
 */
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// 平面图管道
    /// </summary>
    public class PlanDrawingPipe : BaseNode
    {
        /// <summary>
        /// 隐蔽符号是否标红
        /// </summary>
        public bool RedSymbolCurtain
        {
            get
            {
                return m_bRedSymbolCurtain;
            }
            set
            {
                m_bRedSymbolCurtain = value;
            }
        }
        /// <summary>
        /// 无符号管件标红
        /// </summary>
        public bool RedNoSymbolPipeComponent
        {
            get
            {
                return m_bRedNoSymbolPipeComponent;
            }
            set
            {
                m_bRedNoSymbolPipeComponent = value;
            }
        }
        /// <summary>
        /// 弯头中心位置标注
        /// </summary>
        public bool TagElboCenterPos
        {
            get
            {
                return m_bTagElboCenterPos;
            }
            set
            {
                m_bTagElboCenterPos = value;
            }
        }

        /// <summary>
        /// 是否自动标注,自动标注和手动标注只能有一个为真
        /// </summary>
        public bool AutoDimension
        {
            get { return m_bAutoDimension; }
            set { m_bAutoDimension = value; }
        }
        /// <summary>
        /// 管线标注是否选管道子类小分类下的尺寸作为标注值
        /// </summary>
        public bool PipeDimensionLineFlowPipe
        {
            get { return m_bPipeDimensionLineFlowPipe; }
            set { m_bPipeDimensionLineFlowPipe = value; }
        }
        /// <summary>
        /// 管系标注首先查找标注管道子类小类下尺寸，若先返回空，再查找图区通用标注库
        /// </summary>
        public bool PipeDimensionLineFlowViewBox
        {
            get { return m_bPipeDimensionLineFlowViewBox; }
            set { m_bPipeDimensionLineFlowViewBox = value; }
        }
        /// <summary>
        /// 生成坡度
        /// </summary>
        public bool CreateSlope
        {
            get { return m_bCreateSlope; }
            set { m_bCreateSlope = value; }
        }
        /// <summary>
        /// 自动标注标高
        /// </summary>
        public bool AutoElevation
        {
            get
            {
                return m_bAutoElevation;
            }
            set
            {
                m_bAutoElevation = value;
            }
        }
        /// <summary>
        /// 管线中心线
        /// </summary>
        public bool PipeCenterLine
        {
            get { return m_bPipeCenterLine; }
            set { m_bPipeCenterLine = value; }
        }
        /// <summary>
        /// 介质流向
        /// </summary>
        public bool MediumDirection
        {
            get { return m_bMediumDirection; }
            set { m_bMediumDirection = value; }
        }
        /// <summary>
        /// 管道编号
        /// </summary>
        public bool PipeNumber
        {
            get { return m_bPipeNumber; }
            set { m_bPipeNumber = value; }
        }
        /// <summary>
        /// 标高类型
        /// </summary>
        public PlanElevationTypes ElevationType
        {
            get { return m_elevationType; }
            set { m_elevationType = value; }
        }

        /// <summary>
        /// 要求管件为非通球形式1
        /// </summary>
        public bool TagXBorePipeComponent
        {
            get { return m_bTagXBorePipeComponent; }
            set { m_bTagXBorePipeComponent = value; }
        }
        /// <summary>
        /// 无规格注
        /// </summary>
        public bool TagXSpec
        {
            get { return m_bTagXSpec; }
            set { m_bTagXSpec = value; }
        }
        /// <summary>
        /// 分支定位线
        /// </summary>
        public bool BranchDividingLine
        {
            get { return m_bBranchDividingLine; }
            set { m_bBranchDividingLine = value; }
        }
        /// <summary>
        /// 生成阀门标识
        /// </summary>
        public bool CreateLabelValve
        {
            get { return m_bCreateLabelValve; }
            set { m_bCreateLabelValve = value; }
        }
        /// <summary>
        /// 箭头尺寸以0.1为单位，例如0.1mm = 1.
        /// </summary>
        public double MArrayLength = 6;
        /// <summary>
        /// 箭头高度尺寸以0.1为单位，例如0.1mm = 1.
        /// </summary>
        public double MArrarHeight = 0.5;
        /// <summary>
        /// 箭头切割份数
        /// </summary>
        public uint MArrayLineCount = 10;
        /// <summary>
        /// 生成箭头
        /// </summary>
        /// <returns>箭头实体</returns>
        public Gm3dPolyline CreateMediumDirArray()
        {
            // The three arrow fields are read once, and a new polyline is built on every call, so
            // later changes to the fields do not alter an arrow already returned.
            double length = MArrayLength;
            double height = MArrarHeight;
            uint nStart = MArrayLineCount;
            Gm3dPolyline array = new Gm3dPolyline();
            array.PolylineType = PolylineType.NormalType;
            // The arrow points along +X: its tip is at (length/2, 0) and its base lies on x =
            // -length/2, spanning -height to +height in y.
            double lengthH = length / 2;
            GePoint3d ptL = new GePoint3d(lengthH, 0, 0);
            // The same tip point is added again on each pass, so the polyline runs back and forth
            // from the tip to both ends of the base and fills the triangle with lines converging
            // on the tip.
            array.PointList.Add(ptL);
            array.PointList.Add(new GePoint3d(-lengthH, height, 0));
            array.PointList.Add(new GePoint3d(-lengthH, -height, 0));
            // With the defaults 6, 0.5 and 10, the half length is 3 and the part height is 0.05.
            // The outer edges go to (-3, 0.5) and (-3, -0.5), the loop runs for 9 down to 1 adding
            // (-3, ±0.45) through (-3, ±0.05), and with the closing tip that makes 31 points.
            double partHeight = height / nStart;
            // Because of the pre-decrement, a count of 1 adds no inner lines. The count must be at
            // least 1: with 0 the division gives infinity and the uint decrement wraps to its
            // maximum value, so the loop does not end promptly.
            while (--nStart > 0)
            {
                array.PointList.Add(ptL);
                array.PointList.Add(new GePoint3d(-lengthH, nStart * partHeight, 0));
                // Each pass adds the upper base point, then its mirror below the x axis, at the
                // same step from the centre.
                array.PointList.Add(new GePoint3d(-lengthH, -(double)nStart * partHeight, 0));
            }
            // Ends on the tip so that the line from the last lower base point back to the tip is
            // drawn.
            array.PointList.Add(ptL);
            return array;
        }

        /// <summary>
        /// Fields without an initializer start false, so automatic dimensioning, the view-box
        /// dimension lookup, automatic elevation and valve labels are off by default.
        /// </summary>
        private bool m_bAutoDimension;
        private bool m_bPipeDimensionLineFlowViewBox;
        private bool m_bAutoElevation;
        private bool m_bCreateLabelValve;
        /// <summary>
        /// Elevation type defaults to eCenterLine. Every flag from here down starts true, including
        /// the red marking and the tagging options.
        /// </summary>
        private PlanElevationTypes m_elevationType = PlanElevationTypes.eCenterLine;
        private bool m_bPipeDimensionLineFlowPipe = true;
        private bool m_bPipeCenterLine = true;
        private bool m_bMediumDirection = true;
        private bool m_bCreateSlope = true;
        private bool m_bPipeNumber = true;
        private bool m_bBranchDividingLine = true;
        private bool m_bTagElboCenterPos = true;
        private bool m_bRedNoSymbolPipeComponent = true;
        private bool m_bRedSymbolCurtain = true;
        private bool m_bTagXBorePipeComponent = true;
        private bool m_bTagXSpec = true;
    }

    public class PlanDrawingEquip : BaseNode
    {
        /// <summary>
        /// Equipment starts with automatic dimensioning and location on, is dimensioned at the
        /// centre point, and has nozzle and equipment labels off.
        /// </summary>
        private bool m_bAutoDimension = true;
        public bool AutoDimension
        {
            get { return m_bAutoDimension; }
            set { m_bAutoDimension = value; }
        }

        private bool m_bAutoLocation = true;
        public bool AutoLocation
        {
            get { return m_bAutoLocation; }
            set { m_bAutoLocation = value; }
        }
        /* 标注设备尺寸按按“中心点标注”或“外轮廓尺寸”标注 */
        private PlanDimensionType m_DimensionType = PlanDimensionType.eDimenCenterPos;
        public PlanDimensionType PlanDimensionType
        {
            get { return m_DimensionType; }
            set { m_DimensionType = value; }
        }

        private bool m_bCreateLabelNozzle = false;
        /// <summary>
        /// 生成设备接管嘴编号
        /// </summary>
        public bool CreateLabelNozzle
        {
            get { return m_bCreateLabelNozzle; }
            set { m_bCreateLabelNozzle = value; }
        }
        private bool m_bCreateLabelEquip = false;
        /// <summary>
        /// 生成设备编号
        /// </summary>
        public bool CreateLabelEquip
        {
            get { return m_bCreateLabelEquip; }
            set { m_bCreateLabelEquip = value; }
        }
    }
    /// <summary>
    /// 平面图管道总体参考
    /// </summary>
    public class PlanDrawingPipeOverall : BaseNode
    {
        /// <summary>
        /// Every option of this class starts true, so all names are tagged, equipment is chosen
        /// automatically and drawn dashed unless turned off.
        /// </summary>
        private bool m_bTagPipeName = true;
        /// <summary>
        /// 管线名称标注
        /// </summary>
        public bool TagPipeName
        {
            get { return m_bTagPipeName; }
            set { m_bTagPipeName = value; }
        }
        private bool m_bTagBranchName = true;
        /// <summary>
        /// 分支名称标注
        /// </summary>
        public bool TagBranchName
        {
            get { return m_bTagBranchName; }
            set { m_bTagBranchName = value; }
        }
        private bool m_bTagEquipName = true;
        /// <summary>
        /// 设备名称
        /// </summary>
        public bool TagEquipName
        {
            get { return m_bTagEquipName; }
            set { m_bTagEquipName = value; }
        }
        private bool m_bTagNozzleName = true;
        /// <summary>
        /// 设备接管口名称
        /// </summary>
        public bool TagNozzleName
        {
            get { return m_bTagNozzleName; }
            set { m_bTagNozzleName = value; }
        }
        /// <summary>
        /// 平面发配对设备是否自动选择
        /// </summary>
        private bool m_bAutoEquipSelection = true;
        public bool AutoEquipSelection
        {
            set
            {
                m_bAutoEquipSelection = value;
            }
            get
            {
                return m_bAutoEquipSelection;
            }
        }

        private bool m_bDashLineEquip = true;
        /// <summary>
        /// 设备虚线表示
        /// </summary>
        public bool DashLineEquip
        {
            get { return m_bDashLineEquip; }
            set { m_bDashLineEquip = value; }
        }
    }
}
