/*
 * A tree node describing one key point of a component port, whose size and connection values are
 * stored as expression strings rather than numbers. A static default instance of the Cartesian
 * subclass is shared by all callers, so changing its properties changes it for every holder. The
 * port expression fields start empty, so their getters return an empty string rather than null
 * until assigned otherwise.
 */
using Pelretec.FrameWork;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.PT
{
    /// <summary>
    /// GTPPoint类代表数据结构树中连接方式关键点节点。
    /// GTPPoint类是数据结构中元件连接端口属性节点GTPJUSe类的下一层节点。
    /// GTPPoint类被继承主要有三个类，菱形类（ GTDiamondPPoint）、笛卡儿变换处理类（GTCartesianPPoint）、 极坐标变换处理类（GTPolarPPoint）。
    /// GTPPoint类主要作用是定义端口的关键属性和端口的属性（直径、宽、高等属性）的表达式，这些属性经过GTPPoint类的方法变换，与坐标系的三个坐标系的值建立映射关系，同坐标系相关。
    /// 三种继承下来的类，菱形类属于对一种端口类型的直接操作，笛卡儿变换处理类和极坐标变换处理类是一种变换处理的方法。
    /// </summary>
    public class GTPPoint : NodeObject
	{
		/// <summary>
		/// 默认端口
		/// </summary>
		public static GTPPoint DefaultPoint = new GTCartesianPPoint("0", "0", "0", "Z");
		
		/// <summary>
		/// Number is a plain int with no range check; its description numbers ports from 1, so the
		/// default 0 lies outside that range until assigned.
		/// </summary>
		protected int m_iNumber;
		/// <summary>
		/// 数字类型属性'编号'：范围是我组件的端口个数，端口个数。
		/// </summary>
		[DisplayName("编号")]
		[Description("端口编号。是从1开始递增的整数。")]
		public virtual int Number
		{
			get
			{
				return m_iNumber;
			}
			set
			{
				m_iNumber = value;
			}
		}

		/// <summary>
		/// Initialised to an empty string, like the other port expression fields, so reading an
		/// unset port never yields null.
		/// </summary>
		protected string m_strPconnect = string.Empty;
		/// <summary>
		/// 是该端口的PConnect类型属性'连接类型'，起到将多个GTPPoint连到同一个连接端口中。
		/// <para/>哪些GTPPoint能连接在一起，根据规则有管道、风管、电缆支架、桥架、疏水管等。
		/// </summary>
		[Description("端口连接类型。一般是应用元件P参数的表达式，例如‘Param 3’。")]
		[DisplayName("连接类型")]
		public virtual string Pconnect
		{
			get
			{
				return m_strPconnect;
			}
			set
			{
				m_strPconnect = value;
			}
		}

        protected string m_strPbore = string.Empty;
		/// <summary>
		/// 该端口的PBore类型属性'直径'，是用户定义的管直径，或者是用户自定义的一个定量值。
		/// <para/>在PDMS设计中代表管直径、角钢宽度等与直径相关的概念就指这个属性。
		/// </summary>
		[DisplayName("公称直径")]
		[Description("端口的直径。一般是应用元件P参数的表达式，例如‘Param 1’。")]
		public virtual string Pbore
		{
			get
			{
				return m_strPbore;
			}
			set
			{
				m_strPbore = value;
			}
		}

		protected string m_strPskey = string.Empty;
		/// <summary>
		/// 该端口'关键值'，该对象指的是Skey所指的菱形的N中任意一个菱形单位。
		/// </summary>
		[DisplayName("关键值")]
		[Description("描述这个关键点的值")]
		public virtual string Pskey
		{
			get
			{
				return m_strPskey;
			}
			set
			{
				m_strPskey = value;
			}
		}

		/// <summary>
		/// Pvifilter is hidden from the property grid and defaults to 0.
		/// </summary>
		protected int m_iPvifilter;
		/// <summary>
		/// 'PML中可见性属性'
		/// </summary>
		[Browsable(false)]
		public virtual int Pvifilter
		{
			get
			{
				return m_iPvifilter;
			}
			set
			{
				m_iPvifilter = value;
			}
		}

		/// <summary>
		/// Width and height are meant as a pair for non-circular ends, but neither setter checks
		/// the other, so one can be set without its partner.
		/// </summary>
		protected string m_strPwidth = string.Empty;
		/// <summary>
		/// 宽属性一般用在截面积为矩形、水平方向轮廓为矩形、或是已知圆的半径与圆心确定圆的截面积的场合。
		/// </summary>
		[DisplayName("宽")]
		[Description("端口的宽。与'高'对应，一般用作指定非圆形端面的宽")]
		public virtual string Pwidth
		{
			get
			{
				return m_strPwidth;
			}
			set
			{
				m_strPwidth = value;
			}
		}

		protected string m_strPheight = string.Empty;
        /// <summary>
        /// 高属性一般用在截面积为矩形的场合
        /// </summary>
        [DisplayName("高")]
        [Description("端口的高。与'宽'对应，一般用作指定非圆形端面的高")]
        public virtual string Pheight
        {
            get
            {
                return m_strPheight;
            }
            set
            {
                m_strPheight = value;
            }
        }

        /// <summary>
        /// Unlike the port expression fields above, Description and Purpose start as null.
        /// </summary>
        protected string m_strDescription;

        /// <summary>
        /// Ｄescription
        /// </summary>
        [Category("基本属性")]
        [DisplayName("描述")]
        [Description("描述")]
        public virtual string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }


        protected string m_strPurpose;

        /// <summary>
        /// Purpose property
        /// </summary>
        [Description("目的")]
        [Category("基本属性")]
        [DisplayName("目的")]
        public virtual string Purpose
        {
            get
            {
                return m_strPurpose;
            }
            set
            {
                m_strPurpose = value;
            }
        }
    }
}
