/*
 * Category holds the descriptive and reference attributes of one catalogue category and reports
 * the fixed type code "CATE". Extra text attributes are read from child Text nodes whose names end
 * in one of the suffix constants. Four linked sets (DataSet, GTPortSet, GeometrySet, DetailText)
 * are resolved in the same order: first a cached field that only the matching Set method fills,
 * then the object fetched through Accessor by the reference property, then the first child node of
 * the right type. Assigning a reference property clears its cached set, so the next Get resolves
 * from the new reference.
 */
using System;
using System.ComponentModel;


using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
	/// <summary>
	/// 　大类元件，带有各种特定属性、几何模型、轴测图定义、标注线定义等。
	/// </summary>
	[DisplayName("门类（Category）")]
	public class Category : NodeObject
	{
		#region Field
		/// <summary>
		/// Plain backing storage for the properties below, one field per property; no property
		/// validates or converts its value.
		/// </summary>
		protected string m_strCconnect;
		protected string m_strCplot;
		protected string m_strCstandard;
		protected string m_strDescription;
		protected string m_strFunction;
		protected string m_strGType;
		protected string m_strIcon;
		protected string m_strPurpose;
		protected double m_dbRating;
		protected string m_strSkey;
		/// <summary>
		/// These four ObjectId references decide where the Get methods look; a null reference makes
		/// them fall back to scanning child nodes.
		/// </summary>
		protected ObjectId m_strPtref;
		protected ObjectId m_strGmref;
		protected ObjectId m_strDtref;
		protected ObjectId m_strCdetail;
		#endregion //#region Field

		//使用额外属性，需要两部分。(1)增加常量名字-STYP 的形式。(2)放置一个Text对象。
		/// <summary>
		/// 下面元件的特定类型，如:3EE、LET4、PLUG等。
		/// </summary>
		public const string NAME_STYPE = "-STYP";

		/// <summary>
		/// 默认材料的读者字符串,在字节类型的node中查找对象名字符串结尾为"-MTEXT"的字节对象。
		/// 格式固定，不能有变。初始化目录程序要了解这个常量。
		/// </summary>
		public const string NAME_MTEXT = "-MTEXT";
		/// <summary>
		/// 元件库标准的读者字符串
		/// </summary>
		public const string NAME_SSTANDARD = "-STAND";

		#region property
		/// <summary>
		/// 对描述类型属性，非常简短的描述。
		/// </summary>
		[CategoryAttribute("基本属性"),DescriptionAttribute("描述\nPurpose"),DisplayName("描述\nDescription")]
		public virtual string Description
		{
			get{ return m_strDescription;}
			set{ m_strDescription = value;}
		}
		/// <summary>
		/// 对描述类型属性，非常简短的描述。
		/// </summary>
		[CategoryAttribute("基本属性"), DisplayName("目的\nPurpose"),DescriptionAttribute("目的\nPurpose")] 
		virtual public string Purpose
		{
			get{ return m_strPurpose;}
			set{ m_strPurpose = value;}
		}
		/// <summary>
		/// 元件的功能
		/// </summary>
		[CategoryAttribute("基本属性"), DisplayName("功能\nPurpose"),DescriptionAttribute("功能\nFunction")]
		virtual public string Function
		{
			get{ return m_strFunction;}
			set{ m_strFunction = value;}
		}
		/// <summary>
		/// 表示该类别所属的标准(通常通过PIPING程序建立Site时，进入一个Site环境，该Site环境有标准标志，所以在该Site下创建的子元件均具有这个标准，不用也不能填写此信息)。
		/// </summary>
		[CategoryAttribute("特殊属性"),DisplayName("标准\nStandard") ,DescriptionAttribute("表示该类别所属的标准")]
		public virtual string Cstandard
		{
			get{ return m_strCstandard;}
			set{ m_strCstandard = value;}
		}
		/// <summary>
		/// 元件的类型，   如: TEE、ELBO等。类型相同的元件可以在某些工程模块下互相通用替换。 注意这个属性现在是用于从程序员的角度来连接数据库层和程序层用的。
		/// </summary>
		[CategoryAttribute("特殊属性"),DisplayName("类型\nGeneric Type") ,DescriptionAttribute("元件的类型，如: TEE、ELBO等。")]
		public virtual string GType
		{
			get{ return m_strGType;}
			set{ m_strGType = value;}
		}
		/// <summary>
		/// 表示下面结点的压力等级值。
		/// </summary>
		[CategoryAttribute("特殊属性"),DisplayName("公称压力\nRating"),DescriptionAttribute("表示下面结点的压力等级值")]
		virtual public double Rating
		{
			get{ return m_dbRating;}
			set{ m_dbRating = value;}
		}
		/// <summary>
		/// 在轴测图中表示元件类型所用标志,大多数元件类型使用一个字母,除了少数元件是用两个、三个和四个字母来表示。
		/// </summary>
		[CategoryAttribute("特殊属性"),DisplayName("符号键\nSymbol Key") ,DescriptionAttribute("轴测图中用表示管件显示符号的字符表示,一般为4个字母")]
		virtual public string Skey
		{
			get{ return m_strSkey;}
			set{ m_strSkey = value;}
		}
		/// <summary>
		/// 表示用作元件默认的端面连接类型。
		/// </summary>
		[CategoryAttribute("特殊属性"),DisplayName("连接类型\nConnection Type") ,DescriptionAttribute("用作元件默认的端面连接类型")]
		virtual public string Cconnect
		{
			get{ return m_strCconnect;}
			set{ m_strCconnect = value;}
		}

		/// <summary>
		/// 打印文件。
		/// </summary>
		[CategoryAttribute("特殊属性"),Browsable(false),DisplayName("打印文件\nPlot") ,DescriptionAttribute("打印文件")]
		virtual public string Cplot
		{
			get{ return m_strCplot;}
			set{ m_strCplot = value;}
		}
		/// <summary>
		/// 用于交换的图元
		/// </summary>
		[CategoryAttribute("特殊属性"),Browsable(false),DisplayName("图标\nIcon") ,DescriptionAttribute("图标")]
		virtual public string Icon
		{
			get{ return m_strIcon;}
			set{ m_strIcon = value;}
		}
		/// <summary>
		/// 参数定义集引用。如果填写了值，则使用该Id对应的参数定义集，如果没有填则使用子节点中的参数定义集。
		/// </summary>
		[CategoryAttribute("属性"),DisplayName("参数定义集"),DescriptionAttribute("参数定义集,定义元件个参数使用的具体含义")]
		virtual public ObjectId Dtref
		{
			get{ return m_strDtref;}
			set
			{
				// Dropping the cached set makes the next GetDataSet resolve through the new Dtref
				// instead of returning a set bound earlier with SetDataSet; Ptref, Gmref and
				// Cdetail do the same for their sets.
				m_strDtref = value;
				m_DataSet = null;
			}
		}
		/// <summary>
		/// 点集引用。默认使用子节点中的点集，如果填写了值，则使用该Id对应的点集。
		/// </summary>
		[CategoryAttribute("引用属性"),DisplayName("点集引用") ,DescriptionAttribute("点集引用。默认使用子节点中的点集，如果填写了值，则使用该Id对应的点集。")]
		virtual public ObjectId Ptref
		{
			get{ return m_strPtref;}
			set
			{
				m_strPtref = value;
				m_PortSet = null;
			}
		}
		/// <summary>
		/// 机械表现引用。默认使用子节点中的机械表现图形，如果填写了值，则使用该Id对应的机械表现图形。
		/// </summary>
		[CategoryAttribute("引用属性"),DisplayName("型集引用") ,DescriptionAttribute("型集引用。默认使用子节点中的形集，如果填写了值，则使用该Id对应的形集。")]
		virtual public ObjectId Gmref
		{
			get{ return m_strGmref;}
			set
			{
				m_strGmref = value;
				m_GeometrySet = null;
			}
		}
		/// <summary>
		/// 详细文本引用
		/// </summary>
		[CategoryAttribute("引用属性"),DisplayName("详细文本引用") ,DescriptionAttribute("该引用指向元件库中的详细文本,它保存有该管件的轴测图符号键,比例及描述")]
		virtual public ObjectId Cdetail
		{
			get{ return m_strCdetail;}
			set
			{
				m_strCdetail = value;
				m_DetailText = null;
			}
		}
		#endregion //#region property
	
		//增加一个返回固定类型字符串的属性
		/// <summary>
		/// BaseObject接口要求，作为元件对象类型的一条标识。
		/// </summary>
		public override string Type
		{
			get
			{
				// Fixed type code for every Category; the empty setter discards any assigned
				// value, so reading Type after setting it still gives "CATE".
				return "CATE";
			}
			set
			{
				;
			}
		}

		/// <summary>
		/// 解释这个类通过额外属性常量表述的文本属性的意义。
		/// </summary>
		/// <param name="strExtraPropertyPostfix">额外属性常量</param>
		/// <returns>额外属性的解释字符串</returns>
		public static string GetExtraPropertyName(string strExtraPropertyPostfix)
		{
			// Exact, case-sensitive comparison against the three suffix constants; any other
			// value, including null, falls through to null.
			if (strExtraPropertyPostfix==NAME_MTEXT)
			{
				return "默认材料";
			}
			if (strExtraPropertyPostfix==NAME_STYPE)
			{
				return "小类型";
			}
			if (strExtraPropertyPostfix==NAME_SSTANDARD)
			{
				return "小标准";
			}
			return null;
		}

		/// <summary>
		/// 指定一个额外属性常量，返回一个对应的Text类型的对象。
		/// </summary>
		/// <param name="strExtraPropertyPostfix">额外属性常量</param>
		/// <returns>Text类型对象</returns>
		public virtual Text GetExtraPropertyText(string strExtraPropertyPostfix)
		{
			// Guards the EndsWith call below, which throws ArgumentNullException for a null
			// argument.
			if (strExtraPropertyPostfix==null)
			{
				return null;
			}
			// Returns the first match in child order: with children named "A-MTEXT" and "B-MTEXT",
			// asking for "-MTEXT" gives the A node.
			foreach(NodeObject node in SubObjects)
			{
				// Children with a null name, or a matching name but not of type Text, are skipped.
				if(node.Name!=null && node is Text && node.Name.EndsWith(strExtraPropertyPostfix))
				{
					return (Text)node;
				}//if
			}//foreach
			return null;
		}

		/// <summary>
		/// 得到小标准的文本表示。
		/// </summary>
		/// <returns>小标准的文本表示。</returns>
		public virtual string GetSStandard()
		{
			// Returns the Stext of the matching child, or null when there is no such child;
			// GetDefaultMText and GetSType follow the same steps with their own suffixes.
			Text txtTmp=GetExtraPropertyText(NAME_SSTANDARD);
			if(txtTmp!=null)
			{
				return txtTmp.Stext;
			}
			return null;
		}

		/// <summary>
		/// 得到默认材料的文本表示。
		/// </summary>
		/// <returns>默认材料的文本表示。</returns>
		public virtual string GetDefaultMText()
		{
			Text txtTmp=GetExtraPropertyText(NAME_MTEXT);
			if(txtTmp!=null)
			{
				return txtTmp.Stext;
			}
			return null;
		}
	
		/// <summary>
		/// 得到小类型的文本表示。
		/// </summary>
		/// <returns>小类型的文本表示。</returns>
		public virtual string GetSType()
		{
			Text txtTmp=GetExtraPropertyText(NAME_STYPE);
			if(txtTmp!=null)
			{
				return txtTmp.Stext;
			}
			return null;
		}

		/// <summary>
		/// 直接指定一个数据集。
		/// </summary>
		/// <param name="set">要设置的数据集。</param>
		public virtual void SetDataSet(DataSet set)
		{
			// Fills the cache directly, so GetDataSet returns this set and ignores both Dtref and
			// the children until Dtref is assigned again; passing null turns lookup back on.
			m_DataSet = set;
		}

		/// <summary>
		/// 得到这个类型的元件的参数数据集。
		/// </summary>
		/// <returns>参数数据集。</returns>
		public virtual DataSet GetDataSet()
		{
			try
			{
				if (m_DataSet != null)
				{
					return m_DataSet;
				}
				else
				{
					// With no Accessor the method returns null even when a DataSet child exists,
					// because the child scan comes after this check.
					if (Accessor==null)
					{
						return null;
					}
					// A non-null Dtref decides the result alone: if the fetched object is not a
					// DataSet the as-cast gives null and the children are not tried. The result is
					// not cached, so every call repeats this lookup.
					if(Dtref!=null)
					{
						return Accessor.Get(Dtref) as DataSet;
					}
					else
					{
						// Fallback when there is no reference: the first DataSet child in
						// SubObjects order is returned.
						foreach(NodeObject node in SubObjects)
						{
							if (node is DataSet)
							{
								return (DataSet)node;
							}
						}
					}//else
				}//else
			}
			catch (Exception ex)
			{
				;
				// Any exception is passed to ErrorManager and the method then returns null, so
				// callers see a failed lookup as a plain null.
				ErrorManager.Error(ex);
			}
			return null;
		}

		/// <summary>
		/// 得到这个类型的元件的点集。
		/// </summary>
		/// <returns>点集</returns>
		public virtual GTPortSet GetPortSet()
		{
			// Same resolution order as GetDataSet, using the cached port set, then Ptref through
			// Accessor, then the first GTPortSet child.
			try
			{
				if (m_PortSet != null)
				{
					return m_PortSet;
				}
				else
				{
					if (Accessor==null)
					{
						return null;
					}
					if(Ptref!=null)
					{
						return Accessor.Get(Ptref) as GTPortSet;
					}
					else
					{
						foreach(NodeObject node in SubObjects)
						{
							if (node is GTPortSet)
							{
								return (GTPortSet)node;
							}
						}
					}//else
				}//else
			}
			catch (Exception ex)
			{
				;
				ErrorManager.Error(ex);
			}
			return null;
		}

		/// <summary>
		/// 直接指定一个点集。
		/// </summary>
		/// <param name="portSet">要绑定的点集。</param>
		public virtual void SetPortSet(GTPortSet  portSet)
		{
			m_PortSet= portSet;
		}

		/// <summary>
		/// 得到这个类型的元件的机械表现集合。
		/// </summary>
		/// <returns>得到这个类型的元件的几何模型集合。</returns>
		public virtual GeometrySet GetGeometrySet()
		{
			// Same resolution order as GetDataSet, using the cached geometry set, then Gmref
			// through Accessor, then the first GeometrySet child.
			try
			{
				if (m_GeometrySet != null)
				{
					return m_GeometrySet;
				}
				else
				{
					if (Accessor==null)
					{
						return null;
					}
					if(Gmref!=null)
					{
						return Accessor.Get(Gmref) as GeometrySet;
					}
					else
					{
						foreach(NodeObject node in SubObjects)
						{
							if (node is GeometrySet)
							{
								return (GeometrySet)node;
							}
						}
					}//else
				}//else
			}
			catch (Exception ex)
			{
				;
				ErrorManager.Error(ex);
			}
			return null;
		}

		/// <summary>
		/// 直接指定一个几何模型集合。
		/// </summary>
		/// <param name="geoSet">要绑定的机械表现集合。</param>
		public virtual void SetGeometrySet(GeometrySet geoSet)
		{
			m_GeometrySet = geoSet;
		}

		/// <summary>
		/// 得到这个类型的元件的详细文本对象
		/// </summary>
		/// <returns>这个类型的元件的详细文本对象</returns>
		public virtual DetailText GetDetailText()
		{
			// Same resolution order as GetDataSet, using the cached detail text, then Cdetail
			// through Accessor, then the first DetailText child.
			try
			{
				if (m_DetailText != null)
				{
					return m_DetailText;
				}
				else
				{
					if (Accessor==null)
					{
						return null;
					}
					if(Cdetail!=null)
					{
						return Accessor.Get(Cdetail) as DetailText;
					}
					else
					{
						foreach(NodeObject node in SubObjects)
						{
							if (node is DetailText)
							{
								return (DetailText)node;
							}
						}
					}//else
				}//else
			}
			catch (Exception ex)
			{
				;
				ErrorManager.Error(ex);
			}
			return null;
		}

		/// <summary>
		/// 设置详细条目对象。
		/// </summary>
		/// <param name="dText">详细条目对象。</param>
		public virtual void SetDetailText(DetailText dText)
		{
			m_DetailText = dText;
		}

		/// <summary>
		/// 这个对象是在这个堂伯对象等级下的第一个查找到的同类型对象，而不是一定最深的那个对象。
		/// </summary>
		private DataSet m_DataSet=null;
		/// <summary>
		/// GTPortSet
		/// </summary>
		private GTPortSet m_PortSet=null;
		/// <summary>
		/// 几何集
		/// </summary>
		private GeometrySet m_GeometrySet=null;
		/// <summary>
		/// 这个对象是在这个堂伯对象等级下的第一个查找到的同类型对象，而不是一定最深的那个对象。
		/// </summary>
		private DetailText m_DetailText=null;

	}//public class Category : BaseObject
}//namespace Pelretec.Catalogue.CatalogueDomain
