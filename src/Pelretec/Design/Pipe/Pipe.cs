/*
 * Models a PIPE design node as a set of attributes, with System.ComponentModel attributes deciding
 * which ones a property grid shows and under which category, label and description. Every property
 * except Pspec and Spec is a plain virtual get/set over a protected field. The constructor sets
 * the configured pipe color and the PIPE type tag. The one piece of logic ties Pspec to Spec:
 * setting Pspec discards the cached Spec, and reading Spec resolves Pspec on demand through the
 * accessor's owner chain, then caches the result until Pspec changes.
 */
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Design.Pipe
{
	/// <summary>
	/// 该类描述的是一个参考号为PIPE对象的派生类
	/// </summary>
	public class Pipe : DesignNodeObject, FrameWork.IHasNotCoordinateForPdms, FrameWork.IHasCoordinate
	{
		#region member fields
		/// <summary>
		/// Only Shop, Built and Lissue have explicit initializers, all false, which matches the
		/// default. Every other field starts at the language default until its setter runs.
		/// </summary>
		protected bool m_bShop = false;
		protected bool m_bBuilt = false;
		protected string m_strFunction;
		protected string m_strDescription;
		protected string m_strPurpose;
		protected double m_dbTemperature;
		protected double m_dRev;
		/// <summary>
		/// Pspec, Ispec and Tspec are stored as ObjectId references, while the similarly named
		/// Ptspec is plain text. Of these, only Pspec is ever resolved to a catalogue object, by
		/// the Spec property.
		/// </summary>
		protected FrameWork.ObjectId m_strPspec;
		protected FrameWork.ObjectId m_strIspec;
		protected FrameWork.ObjectId m_strTspec;
		protected string m_strPtspec;
		protected double m_dbPressure;
		protected int m_dErection;
		protected string m_strLinetype;
		protected FrameWork.ObjectId m_strCasref;
		protected FrameWork.ObjectId m_strFluref;
		protected FrameWork.ObjectId m_strMatref;
		protected string m_strDscode;
		protected string m_strInschedule;
		protected string m_strDuty;
		protected double m_dCcentre;
		protected double m_dCclass;
		protected double m_dSafclass;
		protected double m_dbBore;
		protected string m_strSkey;
		protected bool m_bLissue = false;
		protected double m_dbPmaximum;
		protected double m_dbSmaximum;
		protected double m_dbJmaximum;
		protected double m_dbWmaximum;
		protected string m_strDrrf;
		protected string m_strCdrg;
		protected string m_strCnumber;
		protected string m_strCarea;
		protected string m_strSplprefix;
		protected string m_strFstatus;
		protected string m_strDeldsg;
		protected string m_strFarea;
		protected string m_strFdrawing;
		protected string m_strFpline;
		protected string m_strFrdrawing;
		protected string m_strFrevision;
		protected FrameWork.ObjectId m_strOrrf;
		protected string m_strRlstored;
		/// <summary>
		/// Cache for the Spec resolved from Pspec. Null means it has not been resolved yet or the
		/// last lookup found no Spec; either way the next read of Spec looks it up again. Only
		/// Pspec's setter and Spec's getter change it.
		/// </summary>
		private Catalogue.CatalogueDomain.Spec m_Spec;
		#endregion

		/// <summary>
		/// Returns the pipe color from the global configuration instance. The constructor calls
		/// this method, so an override in a subclass runs before that subclass's constructor body
		/// and cannot rely on the subclass's own fields being set.
		/// </summary>
		protected override Graphics.GeometricModel.Color GetColorBySetting()
		{
			return FrameWork.Config.GlobalConfig.Instance.ColorConfig.PipeColor;
		}

		#region const
		/// <summary>
		/// 不带参数的缺省构造函数
		/// </summary>
		public Pipe()
		{
			// Reads the configured color once, at construction; this constructor does not track
			// later changes to the setting.
			Color = GetColorBySetting();
			// Sets the inherited type tag to PIPE for every instance, including subclasses, unless
			// their constructors assign it again.
			m_strType = "PIPE";
		}
		#endregion

		/// <summary>
		/// 说明模型所处的阶段,value为True表示已经构建,为False表示未开工
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual bool Built
		{
			// Built is hidden from the property grid by Browsable(false), but code can still read
			// and set it normally.
			set { m_bBuilt = value; }
			get { return m_bBuilt; }
		}

		/// <summary>
		/// 作为Bline和Sline的分隔符号
		/// </summary>
		[System.ComponentModel.DisplayName("预制标记")]
		[System.ComponentModel.Description("为TRUE是预制，为 FALSE为现场制")]
		[System.ComponentModel.Category("基本属性")]
		public virtual bool Shop
		{
			// Shop carries no Browsable attribute, so the grid shows it with the label, category
			// and description above. It is a plain flag that affects no other field.
			set { m_bShop = value; }
			get { return m_bShop; }
		}

		/// <summary>
		/// FUNC属性
		/// </summary>
		[System.ComponentModel.Description("功能")]
		[System.ComponentModel.Category("基本属性")]
		[System.ComponentModel.DisplayName("功能")]
		public virtual string Function
		{
			set { m_strFunction = value; }
			get { return m_strFunction; }
		}

		/// <summary>
		/// 描述管线的描述，用于材料统计中
		/// </summary>		
		[System.ComponentModel.Category("基本属性")]
		[System.ComponentModel.Description("描述")]
		[System.ComponentModel.DisplayName("描述")]
		public virtual string Description
		{
			set { m_strDescription = value; }
			get { return m_strDescription; }
		}

		/// <summary>
		/// PURP属性
		/// </summary>
		[System.ComponentModel.Description("目的")]
		[System.ComponentModel.Category("基本属性")]
		[System.ComponentModel.DisplayName("目的")]
		public virtual string Purpose
		{
			set { m_strPurpose = value; }
			get { return m_strPurpose; }
		}

		/// <summary>
		/// 描述大写的温度值
		/// </summary>
		[System.ComponentModel.DisplayName("温度")]
		[System.ComponentModel.Category("管道属性")]
		[System.ComponentModel.Description("管道的温度值，默认为-10000，该值可显示在轴测图中")]
		public virtual double Temperature
		{
			set { m_dbTemperature = value; }
			get { return m_dbTemperature; }
		}

		/// <summary>
		/// 描述大写的压力值
		/// </summary>
		[System.ComponentModel.Category("管道属性")]
		[System.ComponentModel.DisplayName("压力")]
		[System.ComponentModel.Description("管道的压力值，默认为0，该值可显示在轴测图中")]
		public virtual double Pressure
		{
			set { m_dbPressure = value; }
			get { return m_dbPressure; }
		}

		/// <summary>
		/// 描述小写的HEX值
		/// </summary>
		[System.ComponentModel.Description("管道的修订版本，该值可显示在轴测图中")]
		[System.ComponentModel.Category("管道属性")]
		[System.ComponentModel.DisplayName("版本")]
		public virtual double Rev
		{
			set { m_dRev = value; }
			get { return m_dRev; }
		}

		/// <summary>
		/// 此引用指向元件库的一个等级,用来表示管道等级
		/// </summary>
		[System.ComponentModel.Description("此引用指向元件库的一个等级,用来表示管道等级")]
		[System.ComponentModel.Category("管道属性")]
		[System.ComponentModel.DisplayName("管道等级引用")]
		[PropertyEditor.Attributes.ReferenceType(PelretecEnum.SPECIFICATION, "SPEC", PelretecEnum.PIPE_SPEC)]
		public virtual FrameWork.ObjectId Pspec
		{
			// Clearing the cache here makes the next read of Spec look up the new reference
			// instead of returning the object for the old one. Assigning the same value again also
			// clears it, which only costs one extra lookup.
			set { m_strPspec = value; m_Spec = null; }
			get { return m_strPspec; }
		}

		/// <summary>
		/// Pspec的类型
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual Catalogue.CatalogueDomain.Spec Spec
		{
			// Example: with an accessor present, set Pspec to A and read Spec twice. The first
			// read looks A up and caches it; the second returns the cache with no lookup.
			// Assigning Pspec = B then clears the cache, and the next read looks up B.
			get
			{
				// Without an accessor nothing is looked up and null is returned. The cache stays
				// null, so once an accessor is attached the next read resolves normally.
				if (null == m_Spec && null != Accessor)
				{
					// Goes through the accessor's owner's owner, so Accessor.Owner and its Owner
					// must be non-null whenever Accessor is set. The as cast gives null when the
					// lookup returns something other than a Spec, and that null is cached, so
					// every later read repeats the lookup until it returns a Spec or Pspec
					// changes.
					m_Spec = Accessor.Owner.Owner.Get(Pspec) as Catalogue.CatalogueDomain.Spec;
				}
				// May be null when there is no accessor, no match or a non-Spec result, so callers
				// must check before using it.
				return m_Spec;
			}
		}

		/// <summary>
		/// 此引用指向元件库的一个等级,用来表示隔热等级，
		/// 仅仅是包容绝热材料,并不是指管线的保温材料
		/// 此等级的 Nbar 指向 Mitem
		/// 此类Mitem用来描绘绝热组件并且属于Zatt
		/// 此等级的 Mitem 在Pbore或Pjacket为某值时有效
		/// 该等级被材料统计所用
		/// </summary>
		[System.ComponentModel.Description("此引用指向元件等级库的一个等级,用来表示隔热等级，该等级被材料统计所用")]
		[System.ComponentModel.Category("管道属性")]
		[System.ComponentModel.DisplayName("隔热等级引用")]
		[PropertyEditor.Attributes.ReferenceType(PelretecEnum.SPECIFICATION, "SPEC", PelretecEnum.INSULATION_SPEC)]
		public virtual FrameWork.ObjectId Ispec
		{
			// Unlike Pspec, setting Ispec clears no cache, and this class resolves no catalogue
			// object from it.
			set { m_strIspec = value; }
			get { return m_strIspec; }
		}


		///<summary>
		///此引用指向元件库的一个等级,用来表示伴热等级,
		///该等级被轴测图所用
		/// </summary>
		[System.ComponentModel.Description("此引用指向元件等级库的一个等级,用来表示伴热等级，该等级被轴测图所用")]
		[System.ComponentModel.DisplayName("伴热等级引用")]
		[System.ComponentModel.Category("管道属性")]
		[PropertyEditor.Attributes.ReferenceType(PelretecEnum.SPECIFICATION, "SPEC", PelretecEnum.TRACE_SPEC)]
		public virtual FrameWork.ObjectId Tspec
		{
			// Tspec is likewise only stored; no lookup or cache is tied to it here.
			set { m_strTspec = value; }
			get { return m_strTspec; }
		}

		///<summary>
		///此引用指向元件库的一个防腐等级
		///该等级被材料统计所用
		/// </summary>
		[System.ComponentModel.Description("此引用指向元件等级库的一个等级,用来表示防腐等级。该等级被材料统计所用")]
		[System.ComponentModel.Category("管道属性")]
		[System.ComponentModel.DisplayName("防腐等级引用")]
		public virtual string Ptspec
		{
			set { m_strPtspec = value; }
			get { return m_strPtspec; }
		}

		///<summary>
		///此引用指向特性库的一个工况
		///应力分析时候要用到,该值可被分支继承
		/// </summary>
		[System.ComponentModel.Category("管道属性")]
		[System.ComponentModel.Description("此引用指向特性库的一个工况，可用于应力分析，该值可被分支继承")]
		[System.ComponentModel.DisplayName("工况引用")]
		public virtual FrameWork.ObjectId Casref
		{
			// Casref, Fluref and Matref only store the reference; this class does not copy them to
			// any other object.
			set { m_strCasref = value; }
			get { return m_strCasref; }
		}

		///<summary>
		///此引用指向特性库的一个流体
		///应力分析时候要用到,该值可被分支继承
		/// </summary>
		[System.ComponentModel.Description("此引用指向特性库的一个流体，可用于应力分析，该值可被分支继承")]
		[System.ComponentModel.Category("管道属性")]
		[System.ComponentModel.DisplayName("流体引用")]
		public virtual FrameWork.ObjectId Fluref
		{
			set { m_strFluref = value; }
			get { return m_strFluref; }
		}

		///<summary>
		///此引用指向元件库的一个材料引用
		///应力分析时候要用到,该值可被分支继承
		/// </summary>
		[System.ComponentModel.DisplayName("材料引用")]
		[System.ComponentModel.Category("管道属性")]
		[System.ComponentModel.Description("此引用指向元件库的一个材料引用，可用于应力分析，该值可被分支继承")]
		public virtual FrameWork.ObjectId Matref
		{
			set { m_strMatref = value; }
			get { return m_strMatref; }
		}

		/// <summary>
		/// 存储Varray的 Name
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Linetype
		{
			set { m_strLinetype = value; }
			get { return m_strLinetype; }
		}

		/// <summary>
		/// 可以为0,为0表示自上而下的安装方式,为1则是自下向上的安装方式
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual int Erection
		{
			// Accepts any int; the setter does not limit the value to the 0 and 1 named in the
			// summary.
			set { m_dErection = value; }
			get { return m_dErection; }
		}

		/// <summary>
		/// 与Project中Rev的值相同
		/// </summary>
		[System.ComponentModel.Category("特殊信息")]
		[System.ComponentModel.Description("描述项目的进度情况")]
		[System.ComponentModel.DisplayName("进度检查")]
		public virtual string Inschedule
		{
			set { m_strInschedule = value; }
			get { return m_strInschedule; }
		}

		/// <summary>
		/// 仅仅描述了此handle的管件的公称直径
		/// </summary>
		[System.ComponentModel.Category("特殊信息")]
		[System.ComponentModel.Description("仅仅描述整个管道的公称直径，该值并不用在实际的管道设计中")]
		[System.ComponentModel.DisplayName("公称直径")]
		public virtual double Bore
		{
			// Stored only; nothing in this class computes Bore or reads it apart from its getter.
			set { m_dbBore = value; }
			get { return m_dbBore; }
		}

		/// <summary>
		/// 与Spec Component 的 CPref相同
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Dscode
		{
			set { m_strDscode = value; }
			get { return m_strDscode; }
		}

		/// <summary>
		/// 为设计用户输入\给最终材料统计和验证
		/// </summary>
		[System.ComponentModel.Category("管道属性")]
		[System.ComponentModel.Description("管道中的介质，用于材料统计")]
		[System.ComponentModel.DisplayName("介质")]
		public virtual string Duty
		{
			set { m_strDuty = value; }
			get { return m_strDuty; }
		}

		/// <summary>
		/// 为设计过程支持的用户输入
		/// </summary>
		[System.ComponentModel.DisplayName("成本")]
		[System.ComponentModel.Description("描述管道的总体成本")]
		[System.ComponentModel.Category("特殊信息")]
		public virtual double Ccentre
		{
			set { m_dCcentre = value; }
			get { return m_dCcentre; }
		}

		/// <summary>
		/// 为设计过程支持的用户输入
		/// </summary>
		[System.ComponentModel.Category("特殊信息")]
		[System.ComponentModel.DisplayName("成本级别")]
		[System.ComponentModel.Description("描述管道的成本级别")]
		public virtual double Cclass
		{
			set { m_dCclass = value; }
			get { return m_dCclass; }
		}

		/// <summary>
		/// 边界清单项目中给的数,为设计过程支持的用户输入
		/// </summary>
		[System.ComponentModel.DisplayName("安全级别")]
		[System.ComponentModel.Description("描述管道的安全级别")]
		[System.ComponentModel.Category("特殊信息")]
		public virtual double Safclass
		{
			set { m_dSafclass = value; }
			get { return m_dSafclass; }
		}

		/// <summary>
		/// 与 Spec Component 的 CPref相同
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Skey
		{
			set { m_strSkey = value; }
			get { return m_strSkey; }
		}

		/// <summary>
		/// 属于单管道工程的流程编码范围的标识
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Carea
		{
			// Carea, Cdrg and Cnumber, like the F-prefixed properties below, are hidden string
			// pass-throughs; the this. qualifier has no effect.
			set { this.m_strCarea = value; }
			get { return this.m_strCarea; }
		}

		/// <summary>
		/// 属于单管道工程的流程编码图号范围的标识
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Cdrg
		{
			set { this.m_strCdrg = value; }
			get { return this.m_strCdrg; }
		}

		/// <summary>
		/// 属于单管道工程的流程编码文件号范围的标识
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Cnumber
		{
			set { this.m_strCnumber = value; }
			get { return this.m_strCnumber; }
		}

		/// <summary>
		/// 属于动态设计图数据集的工程名标识
		/// Fpline	/PIPELINE
		///  Farea 	/Foo
		///  Fdrawing	/PIPELINE-T1
		///  Frdrawing	T1
		///  Frevision	0
		///  Fstatus	FEASIBILITY_STUDY_ISSUE_SPECIFICATION
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Deldsg
		{
			// The values in the summary are an illustration. The setter stores any string, and no
			// property in this group is checked against another.
			set { this.m_strDeldsg = value; }
			get { return this.m_strDeldsg; }
		}

		/// <summary>
		/// 属于动态设计图数据集的工程代号的标识
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Drrf
		{
			set { this.m_strDrrf = value; }
			get { return this.m_strDrrf; }
		}

		/// <summary>
		/// 执行的候补
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Farea
		{
			set { this.m_strFarea = value; }
			get { return this.m_strFarea; }
		}

		/// <summary>
		/// 执行的候补
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Fdrawing
		{
			set { this.m_strFdrawing = value; }
			get { return this.m_strFdrawing; }
		}

		/// <summary>
		/// 执行的候补
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Fpline
		{
			set { this.m_strFpline = value; }
			get { return this.m_strFpline; }
		}

		/// <summary>
		/// 执行的候补
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Frdrawing
		{
			set { this.m_strFrdrawing = value; }
			get { return this.m_strFrdrawing; }
		}

		/// <summary>
		/// 执行的候补
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Frevision
		{
			set { this.m_strFrevision = value; }
			get { return this.m_strFrevision; }
		}

		/// <summary>
		/// 执行的候补
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Fstatus
		{
			set { this.m_strFstatus = value; }
			get { return this.m_strFstatus; }
		}

		/// <summary>
		/// 管线估算单位长度重量的 Heading Word 的最大值
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual double Jmaximum
		{
			// Jmaximum, Pmaximum, Smaximum and Wmaximum are hidden doubles stored without range
			// checks; this class does not compute them from any other value.
			set { m_dbJmaximum = value; }
			get { return m_dbJmaximum; }
		}

		/// <summary>
		/// 文件是否发行
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual bool Lissue
		{
			set { m_bLissue = value; }
			get { return m_bLissue; }
		}

		/// <summary>
		/// 包容着此PIPE的Document
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual FrameWork.ObjectId Orrf
		{
			set { m_strOrrf = value; }
			get { return m_strOrrf; }
		}

		/// <summary>
		/// 管线计算保险的 Presure 的最大值
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual double Pmaximum
		{
			set { m_dbPmaximum = value; }
			get { return m_dbPmaximum; }
		}

		/// <summary>
		/// 管线估算单位长度重量的 Pipe Weight 的最大值
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual double Wmaximum
		{
			set { m_dbWmaximum = value; }
			get { return m_dbWmaximum; }
		}

		/// <summary>
		/// 重量统计图中保存的插入点
		/// Cloud	100.0 0.0 -50.0 nWID 1337.196, nHEI 165.336
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual string Rlstored
		{
			// Kept as one opaque string; the format shown in the summary is not parsed here.
			set { m_strRlstored = value; }
			get { return m_strRlstored; }
		}

		/// <summary>
		/// 管线计算保险的 Presure 的最大值
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual double Smaximum
		{
			set { m_dbSmaximum = value; }
			get { return m_dbSmaximum; }
		}

		/// <summary>
		/// Hidden from the grid; stores any string, null included, without checks.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public  virtual string Splprefix
		{
			set { m_strSplprefix = value; }
			get { return m_strSplprefix; }
		}
	}
}
