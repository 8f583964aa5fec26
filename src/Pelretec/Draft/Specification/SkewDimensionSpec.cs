/*
 * Holds the settings for dimensioning sloped pipes as plain properties with defaults: fall
 * accuracy 5, fall limit 5, and FallIndicator and SkewDimensionShow left at their enums' zero
 * values. FallIndicatorConvert converts values between the FallIndicator forms chosen here.
 */
using Pelretec.FrameWork;

namespace Pelretec.Draft.Specification
{
    /*/
    /// 倾斜管标注的设置
    /*/
    public class SkewDimensionSpec : BaseNode
    {
        private bool m_bEnableSkewDimension = true;
        /*/
        /// 这个精度用于标识坡度的精度,尽量避免对显示大小进行数据转换
        /*/
        private int m_nFallAccuracy = 5;
        /*/
        /// 绝对值小于这个数时，倾斜线在d3文件之中为水平线
        /*/
        private double m_dFallLimit = 5;
        /// <summary>
        /// With no initialiser, these start at the enum's zero value until they are set.
        /// </summary>
        private FallIndicator m_FallIndicator;
        private SkewDimensionShow m_SkewDimensionShow;
        #region 属性
        /*/
        /// 设置斜度的精度.
        /*/
        public int FallAccuracy
        {
            get
            {
                return m_nFallAccuracy;
            }
            set
            {
                m_nFallAccuracy = value;
            }
        }
        /*/
        /// 绝对值小于这个数时，倾斜线在d3文件之中为水平线
        /*/
        public double FallLimit
        {
            get
            {
                return m_dFallLimit;
            }
            set
            {
                m_dFallLimit = value;
            }
        }
        /*/
        /// 坡度的标志符
        /*/
        public FallIndicator FallIndicator
        {
            get
            {
                return m_FallIndicator;
            }
            set
            {
                m_FallIndicator = value;
            }
        }
        /*/
        /// 倾斜标注的显示形式
        /*/
        public SkewDimensionShow SkewDimensionShow
        {
            get
            {
                return m_SkewDimensionShow;
            }
            set
            {
                m_SkewDimensionShow = value;
            }
        }
        #endregion
    }
}
