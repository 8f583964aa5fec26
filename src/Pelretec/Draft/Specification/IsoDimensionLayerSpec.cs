/*
 * Holds the settings of one dimension layer of an isometric drawing, which belongs to an
 * IsoDimensionSpec through Owner. Most members are plain properties. The DimensionType value is a
 * bit set split into ranges: each Set...DimensionType method replaces only the bits of its own
 * range, and the matching Get method reads back just those bits. This lets several independent
 * choices share one field.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Specification
{
    public class IsoDimensionLayerSpec : BaseNode
    {
        /// <summary>
        /// Back-reference that IsoDimensionSpec sets when it creates or receives this layer.
        /// </summary>
        private IsoDimensionSpec m_Owner;
        private DimensionLayer m_eDimensionLayer;
        private DimensionDirection m_eDimDir;
        private Category m_eDimCategory;
        private DimensionType m_eDimType;
        /// <summary>
        /// Offset of the dimension line from the pipe line. IsoDimensionSpec's constructor gives 6,
        /// 12 and 18 to the inner, middle and outer layers.
        /// </summary>
        private double m_dDistance;


        private EndType m_eDimToCenterLineByEndType;

        private double m_dDimToCenterLineByBore;

        /*/
        /// 标注到弯头的定位尺寸
        /*/
        private ElbowDimensionType m_eElbowDimensionType;

        /// <summary>
        /// Unlike the other component settings, tees start at DimensionTeeCenter rather than at the
        /// enum's zero value.
        /// </summary>
        private TeeDimensionType m_eTeeDimensionType = TeeDimensionType.DimensionTeeCenter;
        private OtherComponentDimensionType m_eOtherComponentDimensionType;
        private FlangeDimensionType m_eFlangeDimensionType;

        public DimensionLayer DimensionLayer
        {
            get { return m_eDimensionLayer; }
            set { m_eDimensionLayer = value; }
        }
        public IsoDimensionSpec Owner
        {
            get
            {
                return m_Owner;
            }
            set
            {
                m_Owner = value;
            }
        }
        /*/
        /// 尺寸线排列的方向
        /*/
        public DimensionDirection DimensionDirection
        {
            get { return m_eDimDir; }
            set { m_eDimDir = value; }
        }
        /*/
        /// 标注的类型
        /*/
        public DimensionType DimType
        {
            get { return m_eDimType; }
            set { m_eDimType = value; }
        }
        /*/
        /// 尺寸线相对藤线正向的距离
        /*/
        public double Distance
        {
            get { return m_dDistance; }
            set { m_dDistance = value; }
        }
        /*/
        /// 标注到中心线的距离
        /*/
        public double DimToCenterLineByBore
        {
            get { return m_dDimToCenterLineByBore; }
            set { m_dDimToCenterLineByBore = value; }
        }

        /*/
        /// 部分端部类型用对应的端体内经标注
        /*/
        public EndType EndType
        {
            get { return m_eDimToCenterLineByEndType; }
            set { m_eDimToCenterLineByEndType = value; }
        }
        /*/
        /// 按组件标注形式进行
        /*/
        public Category DimCategory
        {
            get { return m_eDimCategory; }
            set { m_eDimCategory = value; }
        }
        /*/
        /// 设置主端头的标注类型
        /*/
        public void SetMainDimensionType(DimensionType eAppendType)
        {
            // Clears the MainDimRange bits and then ORs in eAppendType as given. eAppendType
            // should therefore lie inside that range, because any bits outside it would land in
            // the other ranges too.
            m_eDimType = (m_eDimType & (~DimensionType.MainDimRange)) | eAppendType;
        }
        /*/
        /// 获得主端头的标注类型
        /*/
        public DimensionType GetMainDimensionType()
        {
            // Masks out every bit outside MainDimRange, so settings stored by the other setters do
            // not show here.
            return (m_eDimType & (DimensionType.MainDimRange));
        }
        /*/
        /// 设置带垫次端头的标注类型
        /*/
        public void SetGasketDimensionType(DimensionType eAppendType)
        {
            // Uses the same clear-then-OR pattern on GasketRange, so setting a gasket type leaves
            // the main, allowance and valve settings untouched.
            m_eDimType = (m_eDimType & (~DimensionType.GasketRange)) | eAppendType;
        }
        /*/
        /// 获得带垫次端头的标注类型
        /*/
        public DimensionType GetGasketDimensionType()
        {
            return (m_eDimType & (DimensionType.GasketRange));
        }
        /*/
        /// 设置不带垫次端头的标注类型
        /*/
        public void SetAllowanceDimensionType(DimensionType eAppendType)
        {
            // Uses the same pattern on AllowanceRange.
            m_eDimType = (m_eDimType & (~DimensionType.AllowanceRange)) | eAppendType;
        }
        /*/
        /// 获得不带垫次端头的标注类型
        /*/
        public DimensionType GetAllowanceDimensionType()
        {
            return (m_eDimType & (DimensionType.AllowanceRange));
        }

        public ElbowDimensionType ElbowDimensionType
        {
            get { return m_eElbowDimensionType; }
            set { m_eElbowDimensionType = value; }
        }
        /*/
        /// 设置阀门/仪表的定位标注类型
        /*/
        public void SetValveAndInstrumentDimensionType(DimensionType eAppendType)
        {
            // Uses the same pattern on ValveAndInstrumentRange.
            m_eDimType = (m_eDimType & (~DimensionType.ValveAndInstrumentRange)) | eAppendType;
        }
        /*/
        /// 获得阀门/仪表的定位标注类型
        /*/
        public DimensionType GetValveAndInstrumentDimensionType()
        {
            return (m_eDimType & DimensionType.ValveAndInstrumentRange);
        }
        /*/
        /// 设置阀门/仪表对中线的线性标注类型
        /*/
        public void SetValveAndInstrumentToCenterlineForOverallDimensionType(DimensionType eAppendType)
        {
            // Uses the same pattern with DimValveAndInstrumentToCenterlineForOverall as the mask,
            // so passing 0 clears those bits.
            m_eDimType = (m_eDimType & (~DimensionType.DimValveAndInstrumentToCenterlineForOverall)) | eAppendType;
        }
        /*/
        /// 获得阀门/仪表对中线线性标注类型
        /*/
        public DimensionType GetValveAndInstrumentToCenterlineDimensionType()
        {
            return (m_eDimType & DimensionType.DimValveAndInstrumentToCenterlineForOverall);
        }
        public TeeDimensionType TeeDimensionType
        {
            get { return m_eTeeDimensionType; }
            set { m_eTeeDimensionType = value; }
        }
        public OtherComponentDimensionType OtherComponentDimensionType
        {
            get { return m_eOtherComponentDimensionType; }
            set { m_eOtherComponentDimensionType = value; }
        }
        public FlangeDimensionType FlangeDimensionType
        {
            get { return m_eFlangeDimensionType; }
            set { m_eFlangeDimensionType = value; }
        }    
    }
}
