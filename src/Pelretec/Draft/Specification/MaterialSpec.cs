/*
 * BaseNode holding settings for material tables: units for length and weights, how many decimals
 * and characters to show, the display order, a tube length value, a shop flag and one statistic
 * mode per material group. ToString(double) formats a number using DecimalNumber, so changing that
 * property affects every later call.
 */
using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Specification
{
    public class MaterialSpec : BaseNode
    {
        /// <summary>
        /// Defaults are 12 characters and 2 decimals. The weight unit and StringOverTableBorder
        /// fields have no initializer and start at their enum's zero value.
        /// </summary>
        int m_nMaxCharLength = 12;

        int m_nDecimalNumber = 2;

        double m_dTubeLengthEx = 0;
        LinearWeightUnit m_LinearWeightUnit;
        WeightUnit m_SingleWeightUnit;
        WeightUnit m_TotalWieghtUnit;
        StringOverTableBorder m_StringOverTableBorder;
        /// <summary>
        /// Read and written through UseStatisticFlag; starts true.
        /// </summary>
        bool m_bUseShopFlag = true;//使用加工件标记

        /// <summary>
        /// Length defaults to LengthUnitType.m and table display to FromTopToBottom.
        /// </summary>
        LengthUnitType m_LengthUnit = LengthUnitType.m;
        MaterialTableShowType m_MaterialTableShowType = MaterialTableShowType.FromTopToBottom;

        /// <summary>
        /// Every statistic group (Fabrication, Erection, Gasket, Bolt, Weld, Tube) starts as
        /// NormalStatic.
        /// </summary>
        MaterialStatisticType m_Fabrication = MaterialStatisticType.NormalStatic;
        MaterialStatisticType m_Erection = MaterialStatisticType.NormalStatic;
        MaterialStatisticType m_Gasket = MaterialStatisticType.NormalStatic;
        MaterialStatisticType m_Bolt = MaterialStatisticType.NormalStatic;
        MaterialStatisticType m_Weld = MaterialStatisticType.NormalStatic;
        MaterialStatisticType m_Tube = MaterialStatisticType.NormalStatic;

        /// <summary>
        /// 获按小数位数格式的字符串
        /// </summary>
        /// <param name="dbValue"></param>
        /// <returns></returns>
        public string ToString(double dbValue)
        {
            // Builds one '#' per decimal, so DecimalNumber must not be negative, or the string
            // constructor throws ArgumentOutOfRangeException.
            string strFormart = new string('#', DecimalNumber);
            // With 2 decimals this builds "{0, 1:0.##}". That is alignment 1, a minimum width with
            // no effect on non-empty output, and the custom format 0.##.
            strFormart = string.Format("{{0, 1:0.{0}}}", strFormart);

            // Trailing zeros are dropped and extra digits rounded: 3.14159 gives "3.14", 2.50
            // gives "2.5" and 3.0 gives "3". The decimal separator follows the current culture.
            return string.Format(strFormart, dbValue);
        }

        public int MaxCharLength
        {
            get { return m_nMaxCharLength; }
            set { m_nMaxCharLength = value; }
        }

        public LengthUnitType LengthUnit
        {
            get { return m_LengthUnit; }
            set { m_LengthUnit = value; }
        }
        public LinearWeightUnit LinearWeightUnit
        {
            get { return m_LinearWeightUnit; }
            set { m_LinearWeightUnit = value; }
        }
        public WeightUnit SingleWeightUnit
        {
            get { return m_SingleWeightUnit; }
            set { m_SingleWeightUnit = value; }
        }
        public WeightUnit TotalWeightUnit
        {
            get { return m_TotalWieghtUnit; }
            set { m_TotalWieghtUnit = value; }
        }
        public int DecimalNumber
        {
            get { return m_nDecimalNumber; }
            set { m_nDecimalNumber = value; }
        }
        public double TubeLengthEx
        {
            get { return m_dTubeLengthEx; }
            set { m_dTubeLengthEx = value; }
        }

        public bool UseStatisticFlag
        {
            get { return m_bUseShopFlag; }
            set { m_bUseShopFlag = value; }
        }

        public MaterialTableShowType MaterialTableShowType
        {
            get
            {
                return m_MaterialTableShowType;
            }
            set
            {
                m_MaterialTableShowType = value;
            }
        }

        public StringOverTableBorder StringOverTableBorder
        {
            get { return m_StringOverTableBorder; }
            set { m_StringOverTableBorder = value; }
        }

        public MaterialStatisticType Fabrication
        {
            get { return m_Fabrication; }
            set { m_Fabrication = value; }
        }
        public MaterialStatisticType Erection
        {
            get { return m_Erection; }
            set { m_Erection = value; }
        }
        public MaterialStatisticType Gasket
        {
            get { return m_Gasket; }
            set { m_Gasket = value; }
        }
        public MaterialStatisticType Bolt
        {
            get { return m_Bolt; }
            set { m_Bolt = value; }
        }
        public MaterialStatisticType Weld
        {
            get { return m_Weld; }
            set { m_Weld = value; }
        }
        public MaterialStatisticType Tube
        {
            get { return m_Tube; }
            set { m_Tube = value; }
        }
    }
}
