/*
 * Defines the settings for plan drawings as BaseNode trees. PlanContent holds flags, line weights,
 * colours and a pipe-bore threshold. It also owns four child setting nodes: AddSub fills them by
 * type and CreateChildXml writes them out in a fixed order. Their getters create defaults on first
 * read, so those four are never null when read. GetSingleDoubleLineDivision takes the threshold
 * either from the stored value or from the drawing scale, and PlanElevation turns a Z coordinate
 * into elevation label text using its absolute flag, base position and unit.
 */
using System;
using System.Text;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// 配管平面图的设置
    /// </summary>
    public class PlanContent : BaseNode
    {
        /// <summary>
        /// Fixed thresholds used only when AutoSingleDoubleLineDivision is on: the larger one for
        /// drawing scales up to 0.01, the smaller one above that.
        /// </summary>
        private const double mc_dbTagBoreMax = 250;
        private const double mc_dbTagBoreMin = 100;
        public override void AddSub(BaseNode child)
        {
            // The type checks run in order, so a child is stored under the first type it matches.
            // Any other node type is ignored, and a second child of the same type replaces the
            // first.
            if (child is PlanElevation)
            {
                Elevation = child as PlanElevation;
            }
            else if (child is PlanDrawingPipe)
            {
                DrawingPipe = child as PlanDrawingPipe;
            }
            else if (child is PlanDrawingEquip)
            {
                DrawingEquip = child as PlanDrawingEquip;
            }
            else if (child is PlanDrawingPipeOverall)
            {
                DrawingPipeOverall = child as PlanDrawingPipeOverall;
            }
        }
        protected override string  CreateChildXml()
        {
 	         // Reads through the properties rather than the fields, so a node that was never set
 	         // is created with defaults and still written. The output order is Elevation,
 	         // DrawingPipe, DrawingEquip, DrawingPipeOverall.
 	         StringBuilder sBuilder=new StringBuilder(1024);
             sBuilder.Append(Elevation.ToXml());
             sBuilder.Append(DrawingPipe.ToXml());
             sBuilder.Append(DrawingEquip.ToXml());
             sBuilder.Append(DrawingPipeOverall.ToXml());
             return sBuilder.ToString();
        }
        /// <summary>
        /// Defaults to eOverall.
        /// </summary>
        PlanType m_planType = PlanType.eOverall;
        /// <summary>
        /// 图纸类型｛ePiping-配管平面图;eOverall-设备及配管布置图｝
        /// </summary>
        public PlanType PlanType
        {
            get
            { return m_planType; }
            set
            { m_planType = value; }
        }
        
        /// <summary>
        /// 管道及建筑物添加到独立图层
        /// </summary>
        public bool MakeLayer
        {
            get
            {
                return m_bMakeLayer;
            }
            set
            {
                m_bMakeLayer = value;
            }
        }
        /// <summary>
        /// 管道信息标签创建图层
        /// </summary>
        public bool MakeLayerByType
        {
            get
            {
                return m_bMakeLayerByType;
            }
            set
            {
                m_bMakeLayerByType = value;
            }
        }

        /// <summary>
        /// Both layer options default to true.
        /// </summary>
        private bool m_bMakeLayer = true;
        /// <summary>
        /// 管道信息标签创建图层
        /// </summary>
        private bool m_bMakeLayerByType = true;
        /// <summary>
        /// 单线管线宽
        /// </summary>
        public LineWeight PipeSingleLineWeight
        {
            get
            {
                return m_ePipeSingleLineWeight;
            }
            set
            {
                m_ePipeSingleLineWeight = value;
            }
        }
        /// <summary>
        /// Both single-line weights start at LineWeight030.
        /// </summary>
        private LineWeight m_ePipeSingleLineWeight = LineWeight.LineWeight030;
        /// <summary>
        /// 单线管附件线宽
        /// </summary>
        public LineWeight FittingSingleLineWeight
        {
            get
            {
                return m_eFittingSingleLineWeight;
            }
            set
            {
                m_eFittingSingleLineWeight = value;
            }
        }
        private LineWeight m_eFittingSingleLineWeight = LineWeight.LineWeight030;
        /// <summary>
        /// 管线标签的基础高度
        /// </summary>
        public double TextPipeLineSpace//平面图中这项被弃用
        {
            get
            {
                return m_dbTextPipeLineSpace;
            }
            set
            {
                m_dbTextPipeLineSpace = value;
            }
        }

        private bool m_bPipeSingle = true;
        /// <summary>
        /// 配管平面图中是否只创建单管,双管,是则只创建单管．
        /// </summary>
        public bool PipeSingle
        {
            get
            {
                return m_bPipeSingle;
            }
            set
            {
                m_bPipeSingle = value;
            }
        }
        private double m_dbTextPipeLineSpace;//平面图中这项被弃用
        /// <summary>
        /// Stored threshold, default 250. When the automatic option may apply, read it through
        /// GetSingleDoubleLineDivision rather than directly.
        /// </summary>
        private double m_dbTagBore = 250;
        
        /// <summary>
        /// 管径大小的阈值，小于该值画单线，大于该值画双线
        /// 自动画单线双线时生效
        /// </summary>
        public double SingleDoubleLineDivision
        {
            get
            {
                return m_dbTagBore;
            }
            set
            {
                m_dbTagBore = value;
            }
        }
        private bool m_bAutoTagBore = false;
        /// <summary>
        /// 按比例大小自动计算管径的阈值
        /// </summary>
        public bool AutoSingleDoubleLineDivision
        {
            get
            {
                return this.m_bAutoTagBore;
            }
            set
            {
                this.m_bAutoTagBore = value;
            }
        }
        /// <summary>
        /// 获取管径阈值
        /// </summary>
        public double GetSingleDoubleLineDivision(double dbScale)
        {
            // For example, with the automatic option on, scale 0.01 gives 250 and scale 0.02 gives
            // 100. With it off, the stored value is returned for any scale.
            double tagBore = SingleDoubleLineDivision;
            if (AutoSingleDoubleLineDivision)
            {
                if (dbScale <=0.01)
                {
                    tagBore = mc_dbTagBoreMax;
                }
                else
                {
                    tagBore = mc_dbTagBoreMin;
                }
            }
            return tagBore;
        }
        /// <summary>
        /// 焊道缩放比例
        /// </summary>
        public double WeldScale
        {
            get
            {
                return m_dWeldScale;
            }
            set
            {
                m_dWeldScale = value;
            }
        }
        /// <summary>
        /// The weld scale starts at 1.
        /// </summary>
        private double m_dWeldScale = 1;
        private PlanElevation m_Elevation;
        /// <summary>
        /// 设备及配管布置图的相关设置.
        /// </summary>
        public PlanElevation Elevation
        {
            get
            {
                // Created on first read, and a null assignment is replaced by a fresh default on
                // the next read; the other three child nodes behave the same way.
                if (m_Elevation == null)
                {
                    m_Elevation = new PlanElevation();
                }
                return m_Elevation;
            }
            set
            {
                m_Elevation = value;
            }
        }

        private bool m_bCreateHideLine;
        /// <summary>
        /// 是否绘制隐藏线
        /// </summary>
        public bool CreateHideLine
        {
            get
            {
                return m_bCreateHideLine;
            }
            set
            {
                m_bCreateHideLine = value;
            }
        }
        /// <summary>
        /// 是否带视口边界
        /// </summary>
        public bool ViewWithBox
        {
            get
            {
                return m_bViewWithBox;
            }
            set
            {
                m_bViewWithBox = value;
            }
        }
        private bool m_bViewWithBox = false;

        private bool m_bCreateStructSection = false;

        /// <summary>
        /// 是否创建结构的断面
        /// </summary>
        public bool CreateStructSection
        {
            get
            {
                return m_bCreateStructSection;
            }
            set
            {
                m_bCreateStructSection = value;
            }
        }
        /// <summary>
        /// 所有作为轮廓绘制的结构
        /// "0,0,0" 黑色十进制
        /// </summary>
        public String ColorStructSections
        {
            get
            {
                return this.m_strColorStructSections;
            }
            set
            {
                this.m_strColorStructSections = value;
            }
        }
        /// <summary>
        /// 所有PIP视口的边界的颜色
        /// </summary>
        public String ColorViewBox
        {
            get
            {
                return this.m_strColorViewBox;
            }
            set
            {
                this.m_strColorViewBox = value;
            }
        }
        /// <summary>
        /// 设备尺寸标注颜色
        /// </summary>
        public String ColorDimenEquip
        {
            get
            {
                return this.m_strColorDimenEquip;
            }
            set
            {
                this.m_strColorDimenEquip = value;
            }
        }
        /// <summary>
        /// 设备定位颜色
        /// </summary>
        public String ColorEquipLocation 
        {
            get
            {
                return this.m_strColorEquipLocation;
            }
            set
            {
                this.m_strColorEquipLocation = value;
            }
        }
        /// <summary>
        /// 管线尺寸标注
        /// </summary>
        public String ColorDimenPipe
        {
            get
            {
                return this.m_strColorDimenPipe;
            }
            set
            {
                this.m_strColorDimenPipe = value;
            }
        }

        /// <summary>
        /// Colours are kept as text holding three comma-separated numbers, and nothing here parses
        /// or checks them.
        /// </summary>
        private String m_strColorStructSections = "225, 225, 128";
        private String m_strColorViewBox = "255, 128, 128";
        private String m_strColorDimenEquip = "128, 255, 128";
        private String m_strColorEquipLocation = "255, 128, 128";
        private String m_strColorDimenPipe = "128, 255, 128";
        private PlanDrawingPipe m_drawingPipe;
        public PlanDrawingPipe DrawingPipe
        {
            get
            {
                if (m_drawingPipe == null)
                {
                    m_drawingPipe = new PlanDrawingPipe();
                }
                return m_drawingPipe;
            }
            set
            {
                m_drawingPipe = value;
            }
        }
        private PlanDrawingPipeOverall m_drawingPipeOverall;
        public PlanDrawingPipeOverall DrawingPipeOverall
        {
            get
            {
                if (m_drawingPipeOverall == null)
                {
                    m_drawingPipeOverall = new PlanDrawingPipeOverall();
                }
                return m_drawingPipeOverall;
            }
            set
            {
                m_drawingPipeOverall = value;
            }
        }
        private PlanDrawingEquip m_drawingEquip;
        public PlanDrawingEquip DrawingEquip
        {
            get
            {
                if (m_drawingEquip == null)
                { m_drawingEquip = new PlanDrawingEquip(); }
                return m_drawingEquip;
            }
            set
            {
                m_drawingEquip = value;
            }
        }
    }

    /// <summary>
    /// 配管平面图
    /// </summary>
    public class PlanElevation : BaseNode
    {
        /// <summary>
        /// 标高是否是绝对标高,否则看成相对标高
        /// </summary>
        public bool ElevationAbsolute
        {
            get
            {
                return m_bElevationAbsolute;
            }
            set
            {
                m_bElevationAbsolute = value;
            }
        }

        /// <summary>
        /// This base value is added to Z only when ElevationAbsolute is true.
        /// </summary>
        double m_dbElevationPos = 0.0;
        /// <summary>
        /// 标高标注基准的位置
        /// </summary>
        public double ElevationPos
        {
            get
            {
                return m_dbElevationPos;
            }
            set
            {
                m_dbElevationPos = value;
            }
        }
        /// <summary>
        /// 标高的单位
        /// </summary>
        public LengthUnitType ElevationUnit
        {
            get
            {
                return m_bElevationUnit;
            }
            set
            {
                m_bElevationUnit = value;
            }
        }
        bool m_bElevationAbsolute = true;
        LengthUnitType m_bElevationUnit = LengthUnitType.mm;

        /// <summary>
        /// 根据设置获取标高文字内容
        /// </summary>
        /// <param name="dbZPos">标高Z坐标值</param>
        /// <param name="dbBore">管径大小（标高为管顶、管底时需要）</param>
        /// <param name="type">标高类型</param>
        /// <returns>按设定标高单位、按设定基准位置求出的最终标高文字</returns>
        public string GetElevationText(double dbZPos, double dbBore,PlanElevationTypes type)
        {
            // When ElevationAbsolute is false, the Z value is used as given.
            double dbElevation = dbZPos;
            if (ElevationAbsolute)
                dbElevation += ElevationPos; 
            // The bore is halved to a radius, which is added for top-of-pipe and subtracted for
            // bottom-of-pipe.
            dbBore/= 2;
            // Argument 0 is the sign and argument 1 is the number. In mm the number is
            // right-aligned to at least 2 characters with up to two decimals. In m it is divided
            // by 1000 and shown with three decimals in at least 4 characters. string.Format uses
            // the current culture for the decimal separator.
            string sText = "{1,2:0.##}";
            if (ElevationUnit == LengthUnitType.m)
            {
                dbElevation /= 1000;
                dbBore /= 1000;
                sText = "{1,4:0.000}";
            }
            string sElText = "";
            // The sign is chosen from the value that is shown, the top or bottom value where that
            // applies. Zero gets "±". Negative values get no sign from here because the formatted
            // number already carries "-".
            double dbShown = type == PlanElevationTypes.eTop ? dbElevation + dbBore : (type == PlanElevationTypes.eBottom ? dbElevation - dbBore : dbElevation);
            // For example, in absolute mode with base 0, Z 21800, bore 200 and eTop, the radius of
            // 100 gives 21900 and "EL+21900TOP" in mm, or "EL+21.900TOP" in m. A zero centre-line
            // value in mm gives "EL± 0", because the width pads "0" to two characters.
            string sSign = dbShown == 0 ? "±" : (dbShown > 0 ? "+" : "");
            switch (type)
            {
                case PlanElevationTypes.eTop://管顶简写"EL22.00TOP",是管顶标高相对标高为22.（0.）米，以下简写同样理解
                    sElText = string.Format("EL{0}"+sText+"TOP", sSign, dbElevation + dbBore);
                    break;
                case PlanElevationTypes.eBottom://管底简写"EL22.00BOP"
                    sElText =  string.Format("EL{0}" + sText + "BOP", sSign, dbElevation - dbBore);
                    break;
                case PlanElevationTypes.eCenterLine://管中心线简写"EL22.00"
                    sElText = string.Format("EL{0}" + sText , sSign, dbElevation);
                    break;
                case PlanElevationTypes.eWP://典型工作点简写"EL.+22.00"
                    sElText = string.Format("EL.{0}" + sText, sSign, dbElevation);
                    break;
                // Any type not listed returns an empty string.
                default:
                    break;
            }
            return sElText;
        }
    }
}
