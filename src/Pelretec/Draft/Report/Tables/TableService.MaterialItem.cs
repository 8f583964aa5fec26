/*
 * Holds one line of a material bill, with a mode flag choosing between a piece count and a length
 * in millimetres. IncreaseQuantity and IncreaseLength add to the two totals and set the flag, so
 * mixed calls leave only the last mode visible. The Standard properties give quantity and weights
 * in fixed units. Quantity, Unit, Weight and TotalWeight convert them by the item's MaterialSpec,
 * and a null spec leaves values unconverted, with lengths in metres. MaterialList creates items
 * through GetMaterialItem, which sets Id and MaterialSpec, and reads them when writing its XML.
 */
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Excel;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction;
using Pelretec.Graphics.GeometricModel;
using RalriNo;

namespace Pelretec.Draft.Report.Tables
{
    /// <summary>
    /// Bill line. An item is counted either by pieces or by length; the last Increase call decides
    /// which, and Quantity, Unit and weights follow from it.
    /// </summary>
    public class MaterialItem
    {
        #region 成员变量
        /// <summary>
        /// Read by every unit-aware property; when null, no gram scaling applies and lengths read
        /// in metres.
        /// </summary>
        private MaterialSpec m_MaterialSpec;

        /// <summary>
        /// Set to the item code by MaterialList.GetMaterialItem, matching the dictionary key the
        /// item is stored under.
        /// </summary>
        private string m_strId;
        /// <summary>
        /// SymbolKey and Bore start empty; the other text fields stay null until set.
        /// </summary>
        private string m_strSymbolKey = "";
        private string m_strItemCode;
        private string m_strShortCode;
        private string m_strSpec;
        private string m_strName;
        private string m_strBore = "";
        private string m_strSpecName;
        private string m_strStandard;
        private string m_strRText;
        private string m_strSText;
        private string m_strTText;
        private string m_strXText;
        private string m_strYText;
        /// <summary>
        /// X, Y and Z back MaterialDesc1 to 3, and R, S and T back Description1 to 3.
        /// </summary>
        private string m_strZText;
        /// <summary>
        /// Weights are held per piece for counted items or per metre for length items, in the
        /// standard unit; the unit properties below scale them.
        /// </summary>
        private double m_dWeight = 0;
        /// <summary>
        /// Second weight with the same units and conversions as m_dWeight, exposed through the
        /// I-prefixed properties.
        /// </summary>
        private double m_dIWeight = 0;
        private bool m_bShop = false;
        private string m_strRemark;

        /// <summary>
        /// False at start, so a new item is in length mode: Quantity reads 0 and Unit reads the
        /// length unit until a count is added.
        /// </summary>
        private bool m_bISQuantity = false;
        private int m_nQuantity = 0;
        /// <summary>
        /// Length is held in millimetres, as StandardQuantity divides it by 1000 to give metres.
        /// </summary>
        private double m_dLength = 0;
        /// <summary>
        /// Stays 0 until MaterialList.SetPartNumber numbers the item.
        /// </summary>
        private int m_nPartNumber = 0;

        // 零件类型
        private string m_strGType = "";
        // 零件类型细化
        private string m_strSType = "";
        #endregion

        #region 公共属性
        public MaterialSpec MaterialSpec
        {
            get
            {
                return m_MaterialSpec;
            }
            set
            {
                m_MaterialSpec = value;
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 增加数量
        /// </summary>
        public void IncreaseQuantity(int nQuantity)
        {
            if (m_bISQuantity == false)
            {
                // Adding a count switches the item to counted mode; length already added stays
                // stored but no longer shows.
                m_bISQuantity = !m_bISQuantity;
            }

            // Counts accumulate across calls, so 2 then 3 gives 5; a negative value reduces the
            // count.
            m_nQuantity += nQuantity;
        }

        /// <summary>
        /// 增加长度
        /// </summary>
        public void IncreaseLength(double dLength)
        {
            if (m_bISQuantity == true)
            {
                // Adding length switches the item to length mode, so mixing both calls keeps only
                // the last mode's figure.
                m_bISQuantity = !m_bISQuantity;
            }

            // Lengths accumulate in millimetres, so 1200 then 1300 gives 2500.
            m_dLength += dLength;
        }
        #endregion

        #region 字段
        /// <summary>
        /// The setter switches mode directly and keeps both stored totals, so the display
        /// properties change without any amount being added.
        /// </summary>
        public bool ISQuantity
        {
            set
            {
                m_bISQuantity = value;
            }
            get
            {
                return m_bISQuantity;
            }
        }

        /// <summary>
        /// Nothing in this class reads it; MaterialList writes it into the 序号 element.
        /// </summary>
        public int PartNumber
        {
            get
            {
                return m_nPartNumber;
            }
            set
            {
                m_nPartNumber = value;
            }
        }

        /// <summary>
        /// Stored only; MaterialList.ToXml does not write it.
        /// </summary>
        public string SymbolKey
        {
            get
            {
                return m_strSymbolKey;
            }
            set
            {
                m_strSymbolKey = value;
            }
        }

        public string MaterialDesc1
        {
            get
            {
                return m_strXText;
            }
            set
            {
                m_strXText = value;
            }
        }

        public string MaterialDesc2
        {
            get
            {
                return m_strYText;
            }
            set
            {
                m_strYText = value;
            }
        }

        public string MaterialDesc3
        {
            get
            {
                return m_strZText;
            }
            set
            {
                m_strZText = value;
            }
        }

        public string Description1
        {
            get
            {
                return m_strRText;
            }
            set
            {
                m_strRText = value;
            }
        }
        public string Description2
        {
            get
            {
                return m_strSText;
            }
            set
            {
                m_strSText = value;
            }
        }
        public string Description3
        {
            get
            {
                return m_strTText;
            }
            set
            {
                m_strTText = value;
            }
        }
        public string ItemCode
        {
            get
            {
                return m_strItemCode;
            }
            set
            {
                m_strItemCode = value;
            }
        }
        public string ShortCode
        {
            get
            {
                return m_strShortCode;
            }
            set
            {
                m_strShortCode = value;
            }
        }
        public string Spec
        {
            get
            {
                return m_strSpec;
            }
            set
            {
                m_strSpec = value;
            }
        }

        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }
        public string Bore
        {
            get
            {
                return m_strBore;
            }
            set
            {
                m_strBore = value;
            }
        }
        public string Remark
        {
            get
            {
                return m_strRemark;
            }
            set
            {
                m_strRemark = value;
            }
        }

        /// <summary>
        /// Quantity in standard units: pieces, or metres from millimetres, so 2500 mm gives 2.5.
        /// </summary>
        public double StandardQuantity
        {
            get
            {
                if (m_bISQuantity == false)
                {
                    // Length mode reports metres here whatever the spec's length unit.
                    return m_dLength / 1000.0;
                }
                else
                {
                    // The int count is widened to double.
                    return m_nQuantity;
                }
            }
        }

        /// <summary>
        /// Stored as given, with no conversion on set or get.
        /// </summary>
        public double StandardWeight
        {
            get
            {
                return m_dWeight;
            }
            set
            {
                m_dWeight = value;
            }
        }

        public double StandardIWeight
        {
            get
            {
                return m_dIWeight;
            }
            set
            {
                m_dIWeight = value;
            }
        }

        /// <summary>
        /// Weight times quantity in standard units; with 2.5 m and 4 per metre this gives 10.
        /// </summary>
        public double StandardTotalWeight
        {
            get
            {
                // Uses StandardQuantity for the current mode: a counted item of 3 pieces at 0.2
                // gives 0.6.
                return StandardWeight * StandardQuantity;
            }
        }

        public double StandardITotalWeight
        {
            get
            {
                // Scaled by quantity exactly like StandardTotalWeight, using the second weight.
                return StandardIWeight * StandardQuantity;
            }
        }

        /// <summary>
        /// Gram scaling applies only to counted items; per metre weights are always given unscaled.
        /// </summary>
        public double Weight
        {
            get
            {
                double dWeight = StandardWeight;

                // The spec is checked only for counted items, so a null spec matters only in
                // counted mode.
                if (m_bISQuantity)
                {
                    if (MaterialSpec != null)
                    {
                        // Taking the stored weight as kilograms, 0.2 becomes 200 in grams.
                        if (MaterialSpec.SingleWeightUnit == WeightUnit.g)
                        {
                            // Returns at once; the total weight is scaled separately by
                            // TotalWeightUnit, not by this factor.
                            return dWeight * 1000.0;
                        }
                    }
                }

                return dWeight;
            }

        }

        public double IWeight
        {
            get
            {
                // Same rules as Weight, applied to the second weight.
                double dWeight = StandardIWeight;

                if (m_bISQuantity)
                {
                    if (MaterialSpec != null)
                    {
                        if (MaterialSpec.SingleWeightUnit == WeightUnit.g)
                        {
                            return dWeight * 1000.0;
                        }
                    }
                }

                return dWeight;
            }

        }

        /// <summary>
        /// Unlike Weight, the total is scaled for grams in both modes, by the total weight unit.
        /// </summary>
        public double TotalWeight
        {
            get
            {
                // Scaling depends only on TotalWeightUnit, so 3 pieces at 0.2 with a gram total
                // unit give 600 even when the single unit is kilogram.
                double dWeight = StandardTotalWeight;

                if (MaterialSpec != null)
                {
                    if (MaterialSpec.TotalWeightUnit == WeightUnit.g)
                    {
                        // Applies in both modes, so a 2.5 m item at 4 per metre gives 10000 with a
                        // gram total unit.
                        return dWeight * 1000.0;
                    }
                }

                return dWeight;
            }

        }

        public double ITotalWeight
        {
            get
            {
                // Same rules as TotalWeight, applied to StandardITotalWeight.
                double dWeight = StandardITotalWeight;

                if (MaterialSpec != null)
                {
                    if (MaterialSpec.TotalWeightUnit == WeightUnit.g)
                    {
                        return dWeight * 1000.0;
                    }
                }

                return dWeight;
            }

        }

        /// <summary>
        /// Counted items always read "个"; length items read "毫米" or "米" according to the length
        /// unit.
        /// </summary>
        public string Unit
        {
            get
            {
                if (m_bISQuantity)
                {
                    // Fixed text, not taken from any spec setting.
                    return "个";
                }
                else
                {
                    if (MaterialSpec != null)
                    {
                        // Only mm gives millimetres; any other length unit, or a null spec, falls
                        // through to metres below.
                        if (MaterialSpec.LengthUnit == LengthUnitType.mm)
                        {
                            return "毫米";
                        }
                    }

                    return "米";
                }
            }
        }

        /// <summary>
        /// Length in millimetres when the spec says mm, else metres, so 2500 mm gives 2500 or 2.5
        /// to match Unit.
        /// </summary>
        public double Quantity
        {
            get
            {
                if (m_bISQuantity)
                {
                    // Counted items ignore the length unit entirely.
                    return m_nQuantity;
                }
                else
                {
                    if (MaterialSpec != null)
                    {
                        if (MaterialSpec.LengthUnit == LengthUnitType.mm)
                        {
                            // Raw stored millimetres, with no rounding.
                            return m_dLength;
                        }
                    }

                    // Same division as StandardQuantity, so a null spec also reads metres.
                    return m_dLength / 1000.0;
                }
            }
        }

        /// <summary>
        /// Plain flag; no member in this class reads it.
        /// </summary>
        public bool Shop
        {
            get
            {
                return m_bShop;
            }
            set
            {
                m_bShop = value;
            }
        }

        /// <summary>
        /// Passed by MaterialList.ToXml to ClassRelationManager as the type when building the type
        /// text, and used alone when SType is null or "A".
        /// </summary>
        public string GType
        {
            get
            {
                return m_strGType;
            }
            set
            {
                m_strGType = value;
            }
        }

        /// <summary>
        /// Defaults to empty, which MaterialList.ToXml treats unlike null or "A": the empty string
        /// itself is looked up as the subtype.
        /// </summary>
        public string SType
        {
            get
            {
                return m_strSType;
            }
            set
            {
                m_strSType = value;
            }
        }

        /// <summary>
        /// Written as 等级名称 by MaterialList.
        /// </summary>
        public string SpecName
        {
            get
            {
                return m_strSpecName;
            }
            set
            {
                m_strSpecName = value;
            }
        }

        public string Standard
        {
            get
            {
                return m_strStandard;
            }
            set
            {
                m_strStandard = value;
            }
        }

        public string Id
        {
            get
            {
                return m_strId;
            }
            set
            {
                m_strId = value;
            }
        }
        #endregion
    }
}
