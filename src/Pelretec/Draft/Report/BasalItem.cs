/*
 * Holds one report line item taken from a piping model: links to its branch, section, component
 * and bolt nodes, plus text, numeric and weight values that a report reads back. Instances come
 * only from CreateInstance, because the constructor is private. The Spec property returns the
 * stored text when one is set and otherwise builds one from GType, ItemCode and Bores through
 * GetCombinSpec. GetBoreDes turns Bores into a DN label. Clone gives a shallow copy, so the arrays
 * stay shared with the original.
 */
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// Plain data holder: every setter stores its value without checks, DTexts and MTexts have no
    /// setter, and only Spec computes a result.
    /// </summary>
    public class BasalItem
    {
        #region Fields
        private NodeObject m_ownerBranch = null;
        private NodeObject m_theSpco = null;
        private NodeObject m_pipeCom = null;
        private NodeObject m_standardBolt = null;
        private GePoint3d m_ptPos;
        private bool m_bBuild = false;
        private double m_dQuantity = 0.0;
        private bool m_bISQuantity = false;
        private int m_nPartNumber;
        private string m_strSymbolKey = string.Empty;
        private string m_strStandard = string.Empty;
        private string m_strBore = string.Empty;
        private double m_dRating = 0.0;
        private double m_dAngle = 0.0;
        private string m_strName = string.Empty;
        private string m_strGType = string.Empty;
        private string m_strSType = string.Empty;
        private string m_strSpec = string.Empty;
        private string m_strSpecShort = string.Empty;
        private string m_strItemCode = string.Empty;
        /// <summary>
        /// GetBoreDes returns "DN" for null or empty Bores; GetCombinSpec expects at least one
        /// value whenever the array is not null.
        /// </summary>
        private double[] m_Bores = null;
        private double[] m_dThikness = null;
        private double m_dWeight = 0.0;
        private double m_dIWeight = 0.0;
        private string m_strConnectionType = string.Empty;
        private double m_dLength = 0.0;

        //新增多文字标注数组
        private string[] m_DTexts = new string[3];

        /// <summary>
        /// Like m_DTexts, this is a three-slot array created with the item and exposed without a
        /// setter, so callers write its entries in place.
        /// </summary>
        private string[] m_MTexts = new string[3];

        private string m_strRemarks = "";
        #endregion

        #region Properties

        /// <summary>
        /// 该物项所在管线
        /// </summary>
        public NodeObject OwnerBranch
        {
            set { m_ownerBranch = value; }
            get { return m_ownerBranch; }
        }

        /// <summary>
        /// 对应的断面物项
        /// </summary>
        public NodeObject TheSpco
        {
            set { m_theSpco = value; }
            get { return m_theSpco; }
        }

        /// <summary>
        /// 对应的PipeComponent物项
        /// </summary>
        public NodeObject PipeComponent
        {
            set { m_pipeCom = value; }
            get { return m_pipeCom; }
        }

        /// <summary>
        /// 当Item为Bolt时对应的StandardBolt对象
        /// </summary>
        public NodeObject StandardBolt
        {
            set { m_standardBolt = value; }
            get { return m_standardBolt; }
        }

        /// <summary>
        /// 坐标
        /// </summary>
        public GePoint3d Pos
        {
            get { return m_ptPos; }
            set { m_ptPos = value; }
        }

        /// <summary>
        /// 是否从模型中导出
        /// </summary>
        public bool Build
        {
            get { return m_bBuild; }
            set { m_bBuild = value; }
        }

        /// <summary>
        /// 连接类型
        /// </summary>
        public string ConnectionType
        {
            get { return m_strConnectionType; }
            set { m_strConnectionType = value; }
        }

        /// <summary>
        /// 数量,可重写
        /// </summary>
        public double Quantity
        {
            get { return m_dQuantity; }
            set { m_dQuantity = value; }
        }

        /// <summary>
        /// 是否明细表中统计数量
        /// </summary>
        public bool ISQuantity
        {
            get { return m_bISQuantity; }
            set { m_bISQuantity = value; }
        }

        /// <summary>
        /// 件号, 配置表中为：件号，用此表记录报表序号
        /// </summary>
        public int PartNumber
        {
            get { return m_nPartNumber; }
            set { m_nPartNumber = value; }
        }

        /// <summary>
        /// 压力
        /// </summary>
        public double Rating
        {
            get { return m_dRating; }
            set { m_dRating = value; }
        }

        /// <summary>
        /// 标准，配置表中为：件号
        /// </summary>
        public string Standard
        {
            get { return m_strStandard; }
            set { m_strStandard = value; }
        }

        /// <summary>
        /// 筛选条件
        /// </summary>
        public string SymbolKey
        {
            get { return m_strSymbolKey; }
            set { m_strSymbolKey = value; }
        }

        /// <summary>
        /// 口径
        /// </summary>
        public string Bore
        {
            get { return m_strBore; }
            set { m_strBore = value; }
        }

        /// <summary>
        /// 管子长度
        /// </summary>
        public double Length
        {
            get { return m_dLength; }
            set { m_dLength = value; }
        }

        /// <summary>
        /// 口径数组
        /// </summary>
        public double[] Bores
        {
            get { return m_Bores; }
            set { m_Bores = value; }
        }

        /// <summary>
        /// 根据钢管筛选具有的钢管壁厚数据
        /// </summary>
        public double[] TubeThikness
        {
            get { return m_dThikness; }
            set { m_dThikness = value; }
        }

        /// <summary>
        /// 物项对象类型
        /// </summary>
        public string GType
        {
            get { return m_strGType; }
            set { m_strGType = value; }
        }

        /// <summary>
        /// 设备对象类型
        /// </summary>
        public string SType
        {
            get { return m_strSType; }
            set { m_strSType = value; }
        }

        /// <summary>
        /// 多文字说明
        /// </summary>
        public string[] DTexts
        {
            get { return m_DTexts; }
        }

        /// <summary>
        /// Returns the live array, not a copy, so a change made through it shows on this item and
        /// on any clone made from it.
        /// </summary>
        public string[] MTexts
        {
            get { return m_MTexts; }
        }

        /// <summary>
        /// 名称/物项类型，配置表中：物项名称
        /// </summary>
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// 规格
        /// </summary>
        public string Spec
        {
            get
            {
                // Only a non-empty stored value wins; after Spec is set to null or an empty
                // string, the getter computes the text again on each read.
                if (m_strSpec != null && m_strSpec.Length > 0)
                {
                    return m_strSpec;
                }
                else
                {
                    return GetCombinSpec();
                }
            }
            set { m_strSpec = value; }
        }

        /// <summary>
        /// 物项简短规格
        /// </summary>
        public string SpecShort
        {
            get { return m_strSpecShort; }
            set { m_strSpecShort = value; }
        }

        /// <summary>
        /// 物资编码
        /// </summary>
        public string ItemCode
        {
            get { return m_strItemCode; }
            set { m_strItemCode = value; }
        }

        /// <summary>
        /// 重量
        /// </summary>
        public double Weight
        {
            get { return m_dWeight; }
            set { m_dWeight = value; }
        }

        /// <summary>
        /// 单个阀门重量
        /// </summary>
        public double IWeight
        {
            get { return m_dIWeight; }
            set { m_dIWeight = value; }
        }

        /// <summary>
        /// 备注, 配置表中为: 备注
        /// </summary>
        public string Remarks
        {
            get { return m_strRemarks; }
            set { m_strRemarks = value; }
        }

        /// <summary>
        /// 元件的角度
        /// </summary>
        public double Angle
        {
            get { return m_dAngle; }
            set { m_dAngle = value; }
        }

        #endregion

        /// <summary>
        /// Private, so items are made only through CreateInstance.
        /// </summary>
        private BasalItem()
        { }

        /// <summary>
        /// Each call returns a new item with its text fields empty, its numbers zero and Bores
        /// null.
        /// </summary>
        public static BasalItem CreateInstance()
        {
            return new BasalItem();
        }

        /// <summary>
        /// 设置规格
        /// </summary>
        private string GetCombinSpec()
        {
            // If any of these is null, the spec is empty rather than partial.
            if (GType == null || Bores == null || ItemCode == null)
            {
                return "";
            }

            // Example: ItemCode "P1" with Bores {100} gives "P1-φ100" for TUBE, INST and FLAN, and
            // "P1 DN100" for VALV; GASK and BOLT give an empty spec.
            switch (GType)
            {
                //管子 仪表
                case "TUBE":
                case "INST":
                    {
                        // Bores[0] is formatted with the current culture, so a bore such as 12.5
                        // may print with a comma as the decimal separator.
                        return ItemCode + "-φ" + Bores[0];
                    }
                //阀门aaaDN100
                case "VALV":
                    {
                        return ItemCode + " DN" + Bores[0];
                    }
                //法兰aaa-φ100
                case "FLAN":
                    {
                        return ItemCode + "-φ" + Bores[0];
                    }
                //垫片螺栓, 报表中未导入规格
                case "GASK":
                case "BOLT":
                    {
                        return "";
                    }
                //默认前缀-φ
                default:
                    {
                        // Other types add a second bore when there is one: ItemCode "R1" with
                        // Bores {100, 50} gives "R1-φ100×φ50". Any further bores are ignored.
                        string spce = "-φ" + Bores[0];
                        if (Bores.Length > 1)
                            spce += "×φ" + Bores[1];

                        return ItemCode + spce;
                    }
            }
        }

        /// <summary>
        /// 获取公称直径的字符串
        /// </summary>
        public string GetBoreDes()
        {
            BasalItem basalItem = this;
            double[] dls = basalItem.Bores;
            //规格显示为：
            //管径1=管径2=管径3 →  DN管径1；
            //管径1=管径2=/=管径3 →  DN管径1X管径3；
            //管径1=/=管径2（=管径3）→  DN管径1X管径2；
            //管径1=/=管径2=/=管径3 →  DN管径1X管径2X管径3；
            if (dls != null && dls.Length > 0)
            {
                // Example trace: {100} → "DN100"; {100, 100} → "DN100"; {100, 50} → "DN100X50".
                if (dls.Length == 1)
                {
                    return string.Format("DN{0}", dls[0]);
                }
                else if (dls.Length == 2)
                {
                    if (dls[0] == dls[1])
                    {
                        return string.Format("DN{0}", dls[0]);
                    }
                    else
                    {
                        return string.Format("DN{0}X{1}", dls[0], dls[1]);
                    }
                }
                //3
                else
                {
                    // Arrays longer than three also fall through to here, and only their first
                    // three values are used.
                    double v1 = dls[0];
                    double v2 = dls[1];
                    double v3 = dls[2];

                    // When all three are equal they collapse to one value: {80, 80, 80} → "DN80".
                    if (v1 == v2 && v1 == v3)
                    {
                        return string.Format("DN{0}", v1);
                    }
                    else if (v1 != v2 && v1 != v3 && v2 != v3)
                    {
                        return string.Format("DN{0}X{1}X{2}", v1, v2, v3);
                    }
                    else
                    {
                        // Exactly two values match here. {100, 100, 50} and {100, 50, 50} take
                        // this branch and give "DN100X50"; {100, 50, 100} has v1 equal to v3, so
                        // it takes the next branch and also gives "DN100X50".
                        if (v1 != v3)
                        {
                            return string.Format("DN{0}X{1}", v1, v3);
                        }
                        else if (v1 != v2)
                        {
                            return string.Format("DN{0}X{1}", v1, v2);
                        }
                        return string.Format("DN{0}X{1}", v2, v3);
                    }
                }
            }
            // Reached only when Bores is null or empty, so the result is the prefix alone.
            return "DN";
        }

        /// <summary>
        /// MemberwiseClone copies field values only, so Bores, TubeThikness, DTexts, MTexts and the
        /// node references are shared with the original. To change one item alone, replace an array
        /// instead of editing its entries.
        /// </summary>
        public BasalItem Clone()
        {
            return (BasalItem)this.MemberwiseClone();
        }
    }
}
