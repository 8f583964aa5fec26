/*
 * Collects the dimensioning and tagging settings for an isometric pipe drawing and persists them
 * as a node tree. The constructor builds the inner, middle and outer layer specs at distances 6,
 * 12 and 18, with this object as their Owner. It also fills the tag control list with 19 enabled
 * entries, one per component type. AddSub swaps in layers and skew settings handed to it, and
 * CreateChildXml writes them back out. TagControlType flattens the tag list into one string and
 * rebuilds it from one. CalDimBorderlineDir turns a flow direction into the side on which a
 * dimension line is drawn.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Draft.Specification
{
    /*/
    /// 单线图的线性标注设置规格
    /*/
    public class IsoDimensionSpec : BaseNode
    {
        /// <summary>
        /// Decimal places for angle and length text, 2 by default.
        /// </summary>
        private int m_nAngleAccuracy = 2;
        private int m_nLengthAccuracy = 2;
        private LengthUnitType m_LengthUnitType = LengthUnitType.mm;
        private AngleUnitType m_AngleUnitType = AngleUnitType.AngleWithDecimal;
        private double m_dMinOffsetDis = 0;
        private double m_dMinSkewAngle = 0;
        private DimTextStyle m_DimTextStytle;
        private DimTextAgint m_eTextAgint;
        private string m_strFontStyle = "hztxt.shx";
        private string m_strBigFontStyle = "hzfs.shx";
        /// <summary>
        /// Text is 2.4 high by default, with a width-to-height ratio of 0.833.
        /// </summary>
        private double m_dTextHeight = 2.4;
        private double m_dTextWHScale = 0.833;
        private bool m_bCanShowDim = true; //图中是否显示线性标注
        private bool m_bCanShowTag = true; //图中是否显示组件标记
        private bool m_bCanShowSkewAngle = true; //图中是否显示组件角度
        private bool m_bCanShowFNameForTag = true; //组件是否只显示连接件名称,不写件号
        /// <summary>
        /// Stored as a relative path; the SymbolFile property converts it to and from a full path.
        /// </summary>
        private string m_strSymbolFile;
        /*/
        /// 组件标记外框形状
        /*/
        private EnclosureShape m_eTagShape = EnclosureShape.None;
        /// <summary>
        /// Bore text at reducers and branch heads is off by default.
        /// </summary>
        private BoreShowAtReduceAndBranchHead m_BoreShowAtReduce
            = BoreShowAtReduceAndBranchHead.ForbidShow;
        private BoreShowForTeeOrCross m_BoreShowForTeeOrCross;
        private double m_dDimBranchByBore;
        private int m_nDimBranchByNumber;
        private BranchEndTagType m_BranchEndTagType;
        private TubeSegmentTag m_TubeSegmentTag;
        private ElevationDimType m_ElevationDimType = ElevationDimType.NoDimAndNormalElevation;
        private bool m_bCanShowLinkedBranchInfo = false;//是否出连接件管口信息
        /*/
        /// 分别定义3个层次的标注
        /*/
        private IsoDimensionLayerSpec m_InnerDimSpec = new IsoDimensionLayerSpec();
        /// <summary>
        /// Each layer is built here and set up in the constructor. AddSub may later replace any of
        /// them with a layer handed to it.
        /// </summary>
        private IsoDimensionLayerSpec m_MiddleDimSpec = new IsoDimensionLayerSpec();
        private IsoDimensionLayerSpec m_OuterDimSpec = new IsoDimensionLayerSpec();
        /*/
        /// 斜度是进行独立控制的
        /*/
        private SkewDimensionSpec m_SkewDimSpec = new SkewDimensionSpec();
        /*/
        /// 连接件的管口信息
        /*/
        private string m_strBranchInfo = "( TYPE EQ 'NULL') ? ('EL ' + STR( P0.POS.Z , '#.##'))"
            + ": ('接' +  (( TYPE OF OWNER ) EQ 'BRAN') ? ( PelretecName OF PIPE + '的'+ PelretecName OF BRAN )"
            + " : ( PelretecName OF EQUI + '的' + PelretecName OF NOZZ))";

        /// <summary>
        /// Field initialisers run before this body, including the tag list declared further down,
        /// so TagControlList is already an empty list here.
        /// </summary>
        public IsoDimensionSpec()
        {
            //配置线性标注层
            m_InnerDimSpec.DimensionLayer = DimensionLayer.InnerLayer;
            // Layers sit 6, 12 and 18 from the pipe line, innermost first. Owner is set so that
            // each layer points back to these shared settings.
            m_InnerDimSpec.Distance = 6;
            m_InnerDimSpec.Owner = this;
            m_MiddleDimSpec.DimensionLayer = DimensionLayer.MiddleLayer;
            m_MiddleDimSpec.Distance = 12;
            m_MiddleDimSpec.Owner = this;
            m_OuterDimSpec.DimensionLayer = DimensionLayer.OuterLayer;
            m_OuterDimSpec.Distance = 18;
            m_OuterDimSpec.Owner = this;
            //是否打印标注文字加外框符号
            TagControlList.Add(new TagControl(PdmsTypeManager.TUBE, true));
            // All 19 default entries are enabled. Assigning TagControlType clears and replaces
            // this list, so these defaults stand only until such an assignment.
            TagControlList.Add(new TagControl(PdmsTypeManager.VALV, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.FLAN, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.FBLI, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.GASK, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.BOLT, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.ELBO, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.BEND, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.TEE, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.CROS, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.REDU, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.INST, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.COUP, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.CLOS, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.CAP, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.UNIO, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.FILT, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.ATTA, true));
            TagControlList.Add(new TagControl(PdmsTypeManager.PCOM, true));
        }

        #region 属性
        /*/
        /// 内部标注层的属性
        /*/
        public IsoDimensionLayerSpec InnerDimension
        {
            get { return m_InnerDimSpec; }
            set { m_InnerDimSpec = value; }
        }
        /*/
        /// 中部标注层的属性
        /*/
        public IsoDimensionLayerSpec MiddleDimension
        {
            get { return m_MiddleDimSpec; }
            set { m_MiddleDimSpec = value; }
        }
        /*/
        /// 外部标注层的属性
        /*/
        public IsoDimensionLayerSpec OuterDimension
        {
            get { return m_OuterDimSpec; }
            set { m_OuterDimSpec = value; }
        }
        /*/
        /// 斜度标注层的属性
        /*/
        public SkewDimensionSpec SkewDimension
        {
            get { return m_SkewDimSpec; }
            set { m_SkewDimSpec = value; }
        }
        /*/
        /// X轴方向装饰线的方向
        /*/
        private GeDirection3d m_vBorderLinex = GeDirection3d.DZ;
        /// <summary>
        /// These three directions are the configured sides that CalDimBorderlineDir uses for flows
        /// along X, Y and Z.
        /// </summary>
        public GeDirection3d BorderLinex
        {
            get { return m_vBorderLinex; }
            set { m_vBorderLinex = value; }
        }
        /*/
        /// Y轴方向装饰线的方向
        /*/
        private GeDirection3d m_vBorderLiney = GeDirection3d.DZ;
        public GeDirection3d BorderLiney
        {
            get { return m_vBorderLiney; }
            set { m_vBorderLiney = value; }
        }
        /*/
        /// Z轴方向装饰线的方向
        /*/
        private GeDirection3d m_vBorderLinez = GeDirection3d.DX;
        public GeDirection3d BorderLinez
        {
            get { return m_vBorderLinez; }
            set { m_vBorderLinez = value; }
        }
        public string SymbolFile
        {
            get
            {
                // The stored path is relative and is expanded on every read. The setter makes any
                // assigned path relative before storing it.
                return PathConvert.GetFullpath(m_strSymbolFile);
            }
            set
            {
                m_strSymbolFile = PathConvert.GetRelativepath(value);
            }
        }
        /*/
        /// 单位角度形式
        /*/
        public AngleUnitType AngleUnitType
        {
            get { return m_AngleUnitType; }
            set { m_AngleUnitType = value; }
        }
        /*/
        /// 单位长度形式
        /*/
        public LengthUnitType LengthUnitType
        {
            get { return m_LengthUnitType; }
            set { m_LengthUnitType = value; }
        }
        /*/
        /// 角度小数点位数
        /*/
        public int AngleAccuracy
        {
            get { return m_nAngleAccuracy; }
            set { m_nAngleAccuracy = value; }
        }
        /*/
        ///长度小数点位数
        /*/
        public int LengthAccuracy
        {
            get { return m_nLengthAccuracy; }
            set { m_nLengthAccuracy = value; }
        }
        /*/
        /// Z或Y轴向腰线与当前组件投影线的最小距离
        /*/
        public double MinOffsetDis
        {
            get { return m_dMinOffsetDis; }
            set { m_dMinOffsetDis = value; }
        }
        /*/
        /// 大于/小于该数字，才认为是倾斜管
        /*/
        public double MinSkewAngle
        {
            get { return m_dMinSkewAngle; }
            set { m_dMinSkewAngle = value; }
        }
        public BoreShowAtReduceAndBranchHead BoreShowAtReduceAndBranchHead
        {
            get { return m_BoreShowAtReduce; }
            set { m_BoreShowAtReduce = value; }
        }
        /*/
        /// 管端标注中出Bore
        /*/
        public BoreShowForTeeOrCross BoreShowForTeeOrCross
        {
            get { return m_BoreShowForTeeOrCross; }
            set { m_BoreShowForTeeOrCross = value; }
        }
        /*/
        /// 分支结束时的段标志的显示形式
        /*/
        public BranchEndTagType BranchEndTagType
        {
            get { return m_BranchEndTagType; }
            set { m_BranchEndTagType = value; }
        }
        /*/
        /// 按管段进行线性标注时,每一个管段的标注形式
        /*/
        public TubeSegmentTag TubeSegmentTag
        {
            get { return m_TubeSegmentTag; }
            set { m_TubeSegmentTag = value; }
        }
        /*/
        /// 组件标记外框形状
        /*/
        public EnclosureShape TagShape
        {
            get { return m_eTagShape; }
            set { m_eTagShape = value; }
        }
        /*/
        /// 高度标注形式
        /*/
        public ElevationDimType ElevationDimType
        {
            get { return m_ElevationDimType; }
            set { m_ElevationDimType = value; }
        }
        /*/
        /// 尺寸线箭头或斜杠在端点的位置
        /*/
        public DimTextStyle DimTextStyle
        {
            get { return m_DimTextStytle; }
            set { m_DimTextStytle = value; }
        }
        /*/
        /// 尺寸数字在尺寸线上的偏置方向
        /*/
        public DimTextAgint DimTextAgint
        {
            get { return m_eTextAgint; }
            set { m_eTextAgint = value; }
        }
        /*/
        /// 单线图中标注字符所采用的字形
        /*/
        public string FontStyle
        {
            get
            {
                return m_strFontStyle;
            }
            set
            {
                m_strFontStyle = value;
            }
        }
        /*/
        /// 大字体字形
        /*/
        public string BigFontStyle
        {
            get
            {
                return m_strBigFontStyle;
            }
            set
            {
                m_strBigFontStyle = value;
            }
        }
        /*/
        /// 单线图中标注字符的高度
        /*/
        public double TextHeight
        {
            get
            {
                return m_dTextHeight;
            }
            set
            {
                m_dTextHeight = value;
            }
        }
        /*/
        /// 单线图中标注字符的宽高比
        /*/
        public double TextWHScale
        {
            get
            {
                return m_dTextWHScale;
            }
            set
            {
                m_dTextWHScale = value;
            }
        }
        /*/
        /// 标注分支定位尺寸时使用当前管径的倍数，只有从主管引出的支管才有效
        /*/
        public double DimBranchByBore
        {
            get { return m_dDimBranchByBore; }
            set { m_dDimBranchByBore = value; }
        }
        /*/
        /// 标注分支定位尺寸时使用记录次数，只有从主管引出的支管才有效
        /*/
        public int DimBranchByNumber
        {
            get { return m_nDimBranchByNumber; }
            set { m_nDimBranchByNumber = value; }
        }
        /*/
        /// 图中是否显示线性标注
        /*/
        public bool CanShowDim
        {
            get
            {
                return m_bCanShowDim;
            }
            set
            {
                m_bCanShowDim = value;
            }
        }
        /*/
        /// 图中是否显示组件标记
        /*/
        public bool CanShowTag
        {
            get
            {
                return m_bCanShowTag;
            }
            set
            {
                m_bCanShowTag = value;
            }
        }
        /*/
        /// 组件是否只显示连接件名称,不写件号
        /*/
        public bool CanShowFNameForTag
        {
            get
            {
                return m_bCanShowFNameForTag;
            }
            set
            {
                m_bCanShowFNameForTag = value;
            }
        }
        /*/
        /// 图中是否显示组件角度
        /*/
        public bool CanShowSkewAngle
        {
            get
            {
                return m_bCanShowSkewAngle;
            }
            set
            {
                m_bCanShowSkewAngle = value;
            }
        }

        /*/
        /// 是否出连接件管口信息
        /*/
        public bool CanShowLinkedBranchInfo
        {
            get
            {
                return m_bCanShowLinkedBranchInfo;
            }
            set
            {
                m_bCanShowLinkedBranchInfo = value;
            }
        }
        /*/
        /// 连接件的管口信息
        /*/
        public string BranchEndInfo
        {
            // A semicolon-separated list that GetBranchEndInfo splits. The default is a single
            // expression with no semicolon.
            get { return m_strBranchInfo; }
            set { m_strBranchInfo = value; }
        }
        /*/
        /// 根据分隔符得到信息
        /*/
        public List<string> GetBranchEndInfo()
        {
            List<string> list = new List<string>();
            // Entries are separated by semicolons and empty pieces are dropped, so "A;;B;" yields
            // two items. The default value yields one item.
            string[] strs = BranchEndInfo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            list.AddRange(strs);
            return list;
        }
        /*/
        /// 计算X、Y、Z三方向上的尺寸标注线方向：系统分Y-Z、X-Z、X-Y决在那个平面上
        /*/
        public GeDirection3d CalDimBorderlineDir(GeDirection3d vFlow, ProjectionInfo info, bool bReverse)
        {
            // Chooses the side direction for a dimension line along a pipe in three steps: pick a
            // candidate, replace it if it is degenerate in model space, then check it again in
            // drawing space.
            GeDirection3d vDDir, vBorderLine;
            // Tolerance passed to the IsParallelTo tests that take one.
            double dDelta = 0.01;
            // A flow along an axis, in either sense, takes the configured border direction for
            // that axis. By default X and Y flows get DZ and Z flows get DX.
            if (vFlow.IsParallelTo(GeDirection3d.DX, dDelta))
            {
                vBorderLine = BorderLinex;
            }
            else if (vFlow.IsParallelTo(GeDirection3d.DY, dDelta))
            {
                vBorderLine = BorderLiney;
            }
            else if (vFlow.IsParallelTo(GeDirection3d.DZ, dDelta))
            {
                vBorderLine = BorderLinez;
            }
            else
            {
                // No configured value applies to a skewed flow, so its direction is derived from
                // the flow and -DZ.
                vBorderLine = vFlow.Crossed(-GeDirection3d.DZ);
            }
            // A border direction along the view direction or along the flow would not separate the
            // dimension line from the pipe in the drawing. In that case it is replaced by a
            // direction derived from the flow and the projection direction.
            if (vBorderLine.IsParallelTo(info.ProjectionDir, dDelta) ||
                vBorderLine.IsParallelTo(vFlow, dDelta))
            {
                vBorderLine = vFlow.Crossed(info.ProjectionDir);
            }
            // Both directions are moved into drawing space with the view transform before they are
            // compared again.
            vDDir = vBorderLine.Transformed(info.Transform);
            GeDirection3d vFDir = vFlow.Transformed(info.Transform);
            // If they still coincide on the sheet, the border is turned a quarter turn about OZ so
            // that the dimension line sits beside the pipe.
            if (vDDir.IsParallelTo(vFDir))
            {
                vDDir = vFDir.Rotated(GeAxis3d.OZ, Math.PI / 2);
            }
            // The result is negated unless bReverse is set, so callers choose the side of the pipe
            // with that flag.
            if (!bReverse)
                return -vDDir;
            else
                return vDDir;
        }
        /*/
        /// 保存组件的标记类型
        /*/
        private IList<TagControl> m_list = new List<TagControl>();
        /*/
        /// 得到组件标记控制类表
        /*/
        public IList<TagControl> TagControlList
        {
            // Returns the live list itself. Entries added or removed through it change what
            // CanShowTagBy and TagControlType see.
            get
            {
                return m_list;
            }
        }
        /*/
        /// 根据topo中的属性得到是否显标记
        /*/
        public bool CanShowTagBy(string strType)
        {
            // Linear search using case-sensitive string equality. The first entry whose Type
            // matches decides the result, and a type absent from the list gives false.
            foreach (TagControl control in m_list)
            {
                if (control.Type == strType)
                {
                    return control.Show;
                }
            }
            return false;
        }
        /*/
        /// 保存形式为：
        /// TubeType_True EquiType_False
        /*/
        public string TagControlType
        {
            get
            {
                // An empty list gives an empty string.
                string str = "";
                foreach (TagControl tc in m_list)
                {
                    // Each entry is written as " Type_Show", with Show written as True or False,
                    // and the final Trim drops the leading space, giving for example "A_True
                    // B_False".
                    str += string.Format(" {0}_{1}", tc.Type, tc.Show);
                }
                str = str.Trim();
                return str;
            }
            set
            {
                // Replaces the whole list, dropping the constructor defaults and every entry not
                // named in the new text.
                m_list.Clear();
                string strInfo = value;
                strInfo.Trim();
                string[] strs = strInfo.Split(' ');
                foreach (string str in strs)
                {
                    // Runs of spaces produce empty pieces, which are skipped.
                    if (str == "")
                        continue;
                    // Only the text before the first underscore becomes the Type. Type names must
                    // therefore contain neither spaces nor underscores to survive a save and load.
                    string[] sprits = str.Split('_');
                    TagControl tc = new TagControl();
                    if (sprits.Length >= 1)
                        tc.Type = sprits[0];
                    if (sprits.Length >= 2)
                    {
                        bool b = true;
                        // A missing or unparsable flag leaves Show at whatever the parameterless
                        // TagControl constructor gives it, and the entry is still added.
                        if (bool.TryParse(sprits[1], out b))
                        {
                            tc.Show = b;
                        }
                    }
                    m_list.Add(tc);
                }
            }
        }
        /*/
        /// 法兰垫的尺寸
        /*/
        private double m_dGasketLength = 1d;
        public double GasketLength
        {
            get
            {
                return m_dGasketLength;
            }
            set
            {
                m_dGasketLength = value;
            }
        }
        /*/
        /// 当前组件的比例
        /*/
        private double m_dKeyScale = 1d;
        public double KeyScale
        {
            get
            {
                return m_dKeyScale;
            }
            set
            {
                m_dKeyScale = value;
            }
        }
        /*/
        /// 最小显示管长
        /*/
        private double m_dMinShowTubeLength = 50;
        public double MinShowTubeLength
        {
            get { return m_dMinShowTubeLength; }
            set { m_dMinShowTubeLength = value; }
        }
        /*/
        /// 允许的最大显示管长
        /*/
        private double m_dMaxShowTubelength = 10000;
        public double MaxShowTubelength
        {
            get { return m_dMaxShowTubelength; }
            set { m_dMaxShowTubelength = value; }
        }
        #endregion
        /*/
        /// 将自己定义的对象解析为xml格式的字符串
        /*/
        #region XML持久化实现
        /*/
        /// 往当前标注对象中加入标注属性
        /*/
        public override void AddSub(BaseNode child)
        {
            // Children are routed by runtime type. The cast makes the call bind to the protected
            // layer overload instead of recursing into this method. Any other child type is
            // ignored.
            if (child is IsoDimensionLayerSpec)
            {
                this.AddSub(child as IsoDimensionLayerSpec);
            }
            else if (child is SkewDimensionSpec)
            {
                // A skew node handed in replaces the existing one as a whole.
                m_SkewDimSpec = child as SkewDimensionSpec;
            }
        }
        /// <summary>
        /// Its DimensionLayer value decides which of the three slots the layer takes, overwriting
        /// the layer built in the constructor.
        /// </summary>
        protected void AddSub(IsoDimensionLayerSpec dimlayer)
        {
            // Owner is set before the switch, so a layer whose DimensionLayer matches none of the
            // three cases is still owned but not stored.
            dimlayer.Owner = this;
            switch (dimlayer.DimensionLayer)
            {
                case DimensionLayer.InnerLayer:
                    {
                        m_InnerDimSpec = dimlayer;
                        break;
                    }
                case DimensionLayer.MiddleLayer:
                    {
                        m_MiddleDimSpec = dimlayer;
                        break;
                    }
                case DimensionLayer.OuterLayer:
                    {
                        m_OuterDimSpec = dimlayer;
                        break;
                    }
            }
        }
        protected override string CreateChildXml()
        {
            // Children are written in a fixed order: inner, middle and outer layer, then the skew
            // settings.
            return m_InnerDimSpec.ToXml()+ m_MiddleDimSpec.ToXml() + m_OuterDimSpec.ToXml() + m_SkewDimSpec.ToXml();
        }
        protected override string CreateAttribute(string strName, string strValue)
        {
            // SymbolFile is kept relative in the written attributes. A full path, such as the one
            // the getter returns, is converted before the base formatting.
            if (strName == "SymbolFile")
            {
                strValue = PathConvert.GetRelativepath(strValue);
            }
            return base.CreateAttribute(strName, strValue);
        }
        #endregion
    }
}
