/*
 * Property-grid base record for component data. It holds bore and diameter sizes, tolerances,
 * elastic and shape factors, pressure and wastage factors, weights and three numeric arrays. Each
 * is a virtual property over a protected field, with a two-line caption and a description for
 * display. CreateContext is overridden to supply a ContextHandleStrategyForCmpd as the expression
 * context strategy for this node.
 */
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Converters;

namespace Pelretec.Propcon.PropconDomain
{
    public class PropconComponentData : Pelretec.FrameWork.NodeObject
    {
        /// <summary>
        /// The numeric fields read 0.0 and the string reads null until assigned; no setter
        /// validates ranges or signs.
        /// </summary>
        protected double m_dbAcbore;
        protected double m_dbOutdiameter;
        protected double m_dbBflexibility;
        protected double m_dbBtolerance;
        protected double m_dbCorallowance;
        protected double m_dbWtolerance;
        protected double m_dbEfactor;
        protected string m_strMrkr;
        protected double m_dbPrfactor;
        /// <summary>
        /// The three array fields start null, unlike the other values, so readers must allow for a
        /// missing array before indexing.
        /// </summary>
        protected StdArrayList m_strRinertiaArray;
        protected StdArrayList m_strSdthicknessArray;
	    protected StdArrayList m_strSifactorArray;
        protected double m_dbShapemodulus;
        protected double m_dbWdiameter;
        protected double m_dbPwastage;
        protected double m_dWeight;
	    protected double m_dbIWeight;

        /// <summary>
        /// Returns a new strategy instance on each call.
        /// </summary>
        protected override BaseContextHandleStrategy CreateContext()
		{
            return new ContextHandleStrategyForCmpd();
		}

        [Category("节点属性"),DisplayName("实际内径\nActual Bore"),Description("实际内径")]
        public virtual double Acbore
        {
            get { return m_dbAcbore; }
            set { m_dbAcbore = value; }
        }

        [Category("节点属性"),DisplayName("外径\nOutside Diameter"),Description("外径")]
        public virtual double Outdiameter
        {
            get { return m_dbOutdiameter; }
            set { m_dbOutdiameter = value; }
        }
        
        [Category("节点属性"), DisplayName("弯曲挠度\nBend Flexibility"), Description("弯曲挠度")]
        public virtual double Bflexibility
        {
            get { return m_dbBflexibility; }
            set { m_dbBflexibility = value; }
        }
        
        [Category("节点属性"),DisplayName("内径公差\nBore Tolerance"),Description("内径公差")]
        public virtual double Btolerance
        {
            get { return m_dbBtolerance; }
            set { m_dbBtolerance = value; }
        }

        [Category("节点属性"),DisplayName("腐蚀余度\nCorrosion Allowance"),Description("腐蚀余度")]
        public virtual double Corallowance
        {
            get { return m_dbCorallowance; }
            set { m_dbCorallowance = value; }
        }

        [Category("节点属性"),DisplayName("杨氏模量\nYoung's Modulus Factor"),Description("杨氏模量")]
        public virtual double Efactor
        {
            get { return m_dbEfactor; }
            set { m_dbEfactor = value; }
        }

        /// <summary>
        /// Browsable(false) hides the marker from the property grid, while code can still read and
        /// write it.
        /// </summary>
        [Category("节点属性"), DisplayName("标记\nComponent Marker"), Description("标记"),Browsable(false)]
        public virtual string Mrkr
        {
            get { return m_strMrkr; }
            set { m_strMrkr = value; }
        }

        [Category("节点属性"),DisplayName("压力系数\nPressure Factor"),Description("压力系数")]
        public virtual double Prfactor
        {
            get { return m_dbPrfactor; }
            set { m_dbPrfactor = value; }
        }

        [Category("节点属性"),DisplayName("浪费系数"),Description("浪费系数")]
        public virtual double Pwastage
        {
            get { return m_dbPwastage; }
            set { m_dbPwastage = value; }
        }

        /// <summary>
        /// The TypeConverter attribute makes the property grid convert the array through
        /// DoubelArrayListConverter when showing or editing it. The three-element size in the
        /// description is not enforced.
        /// </summary>
        [Category("节点属性"),DisplayName("转动惯量\nRotational Inertia Vector"), Description("转动惯量,此数组有三个元素")]
        [TypeConverter(typeof(DoubelArrayListConverter))]
        public virtual StdArrayList RinertiaArray
        {
            get { return m_strRinertiaArray; }
            set { m_strRinertiaArray = value; }
        }

        [Category("节点属性"),DisplayName("壁厚\nSaddle Thickness"),Description("壁厚信息,此数组有三个元素"),TypeConverter(typeof(DoubelArrayListConverter))]
        public virtual StdArrayList SdthicknessArray
        {
            get { return m_strSdthicknessArray; }
            set { m_strSdthicknessArray = value; }
        }

        [DisplayName("形状模量\nShape Factor"),Category("节点属性"),Description("形状模量")]
        public virtual double Shapemodulus
        {
            get { return m_dbShapemodulus; }
            set { m_dbShapemodulus = value; }
        }

        [TypeConverter(typeof(DoubelArrayListConverter)),DisplayName("应力增强系数\nStress Intensification Factor"),Category("节点属性"), Description("应力增强系数,此数组有三个元素")]
        public virtual StdArrayList SifactorArray
        {
            get { return m_strSifactorArray; }
            set { m_strSifactorArray = value; }
        }

        [Category("节点属性"),DisplayName("迎风面直径\nWind Diameter"),Description("迎风面直径")]
        public virtual double Wdiameter
        {
            get { return m_dbWdiameter; }
            set { m_dbWdiameter = value; }
        }

        [Category("节点属性"),DisplayName("重量公差\nWeight Tolerance"),Description("重量公差")]
        public virtual double Wtolerance
        {
            get { return m_dbWtolerance; }
            set { m_dbWtolerance = value; }
        }

        /// <summary>
        /// Weight and IWeight hold a per-item value for fittings but a per-unit-length value for
        /// tubes, so code that totals weights must know which kind of component it holds.
        /// </summary>
        [Category("节点属性"),DisplayName("重量\nWeight"),Description("对于管件是指管件重量,对于管子则是单位长度的重量")]
        public virtual double Weight
        {
            get { return m_dWeight; }
            set { m_dWeight = value; }
        }

        [Category("节点属性"),DisplayName("保温重量\nInsulation Weight"),Description("对于管件是指管件保温重量,对于管子则是管子单位长度的保温重量")]
        public virtual double IWeight
        {
            get { return m_dbIWeight; }
            set { m_dbIWeight = value; }
        }
    }
}
