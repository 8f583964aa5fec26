/*
 * Holds one node's detail-text record as plain fields, each exposed through a virtual property
 * whose getter and setter read and write the matching protected field with no checks. The
 * constructor sets the inherited Type to "SDTE" before any property is touched. The attributes
 * only shape how a property grid shows the values: MtoLength and MtoQuantity are hidden, and the
 * other eight share one category.
 */
using System;

using Pelretec.FrameWork;
using Pelretec.Converters;


using System.ComponentModel;


namespace Pelretec.Catalogue.CatalogueDomain
{
	#region 管件的细节描述

    [DisplayName("细节描述（Detail Text）")]
	public class DetailText: NodeObject
	{
		#region 成员变量
		/// <summary>
		/// Numeric fields start at 0 and string fields at null until a setter runs, so readers see
		/// those values on a fresh object.
		/// </summary>
		protected double m_dbMtoLength ;
		protected double m_dbMtoQuantity ;
		protected string m_strSkey;
		/// <summary>
		/// A scale of 0 is what an unset object reports, and nothing here substitutes a default of
		/// 1.
		/// </summary>
		protected double m_dbSkeyScale;
		protected string m_strDpfname;
		protected string m_strRtext;
		protected string m_strStext;
		protected string m_strTtext;
		protected string m_strScode;
		protected string m_strCspc;
		#endregion 

		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>

		public DetailText()
		{
		    // The type is given here as "SDTE", and the setter can still replace it.
		    Type = "SDTE";
		}
		#endregion 
		#region 属性

		/// <summary>
		/// 最大文本长度
		/// </summary>
        [DisplayName("材料列表最大文本长度\nMTO Length"),Browsable(false)]
		public virtual double MtoLength
		{
			// There is no range check, so negative or zero lengths are stored as given.
			get{return m_dbMtoLength;}
			set{m_dbMtoLength = value;}
		}

		/// <summary>
		/// 材料列表统计数量
		/// </summary>
        [Browsable(false), DisplayName("材料数量\nMTO Quantity")]
		public virtual double MtoQuantity
		{
			get{return m_dbMtoQuantity;}
			set{m_dbMtoQuantity = value;}
		}

		/// <summary>
		/// COMPIPE规格
		/// </summary>
        [Category("节点属性"), Description("管道材料统计表中用来表示统计项的规格"),
        DisplayName("规格\nCOMPIPE Specification")]
		public virtual string Cspc
		{
			// Null and empty strings are kept as they are, like every string property below.
			get{return m_strCspc;}
			set{m_strCspc = value;}
		}

		/// <summary>
		/// 名字
		/// </summary>
        [DisplayName("名字\nDetail Plotfile Name"), Category("节点属性"), 
        Description("管道材料统计表中用来表示统计项的名字")]
		public virtual string Dpfname
		{
			get{return m_strDpfname;}
			set{m_strDpfname = value;}
		}

		/// <summary>
		/// 管件标准类型简称
		/// 例如标准管的VALVE
		/// </summary>
        [Description("标准号"),Category("节点属性"),DisplayName("标准号\nShort Code")]
		public virtual string Scode
		{
			get{return m_strScode;}
			set{m_strScode = value;}
		}

		/// <summary>
		/// 轴测图中的符号键
		/// </summary>
        [Description("轴测图中用表示管件显示符号的字符表示,一般为4个字母"),
        DisplayName("符号键\nSymbol Key"),Category("节点属性")]
		public virtual string Skey
		{
			// The value is stored as given, and the four-letter form in the description is not
			// enforced.
			get{return m_strSkey;}
			set{m_strSkey = value;}
		}

		/// <summary>
		/// 符号键比例
		/// </summary>
        [DisplayName("符号键比例\nSymbol Key Scale"),Category("节点属性"),
        Description("符号键的比例,它可以定义轴测图中显示符号的大小")]
		public virtual double SkeyScale
		{
			get{return m_dbSkeyScale;}
			set{m_dbSkeyScale = value;}
		}

		/// <summary>
		/// 管道材料统计项中的描述项1
		/// </summary>
        [Description("管道材料统计项中中的描述项1(RText)"), 
        DisplayName("描述1\nR Text"),
        Category("节点属性")]
		public virtual string Rtext
		{
			get{return m_strRtext;}
			set{m_strRtext = value;}
		}

		/// <summary>
		/// 管道材料统计项中的描述项2
		/// </summary>
        [Category("节点属性"), Description("管道材料统计项中的描述项2(SText)"),
        DisplayName("描述2\nS Text")]		
        public virtual string Stext
		{
			get{return m_strStext;}
			set{m_strStext = value;}
		}

		/// <summary>
		/// 管道材料统计项中的描述项3
		/// </summary>
        [Category("节点属性"),
        DisplayName("描述3\nT Text"),
        Description("管道材料统计项中的描述项3(TText)")]		
        public virtual string Ttext
		{
			get{return m_strTtext;}
			set{m_strTtext = value;}
		}
        #endregion
	}
	#endregion 
}
