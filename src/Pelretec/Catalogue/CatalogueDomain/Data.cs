/*
 * Holds one parameter definition of a catalogue element as a NodeObject. Each property reads and
 * writes its own protected field with no checks or conversion, and its attributes give the label,
 * category and description the property grid shows.
 */
using System;

using Pelretec.FrameWork;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain
{
	#region 元件的参数定义(Data)
	/// <summary>
	/// 元件的参数定义
	/// </summary>
    [DisplayName("参数定义（Data）")]
    public class Data : NodeObject
	{
		#region 成员变量
		/// <summary>
		/// Each field backs the property with the matching suffix. All start at their type's
		/// default (null, false or 0) except m_strPurpose.
		/// </summary>
		protected string m_strDescription;
		protected string m_strDKey;
		protected string m_strDproperty;
		protected string m_strDtitle;
		protected bool m_bLhide;
        protected int m_nNumber;
		protected string m_strPproperty;
		protected string m_strPtype;
		protected string m_strPunits;
		/// <summary>
		/// Purpose starts as "DATA" unless it is set.
		/// </summary>
		protected string m_strPurpose = "DATA";
        protected int m_dbRuse;
		#endregion 

		#region 构造函数

		public Data()
		{
		     // Type is given here in the constructor, so it can be overwritten later, unlike
		     // classes that override Type.
		     Type = "DATA";
		}

        #endregion 

        #region 属性
        /// <summary>
        /// Values pass straight through, so null and empty strings are stored and returned as
        /// given.
        /// </summary>
        [DisplayName("描述\nDescription")]
        [Category("属性"), Description("描述")]
		public virtual string Description
		{
			get{return m_strDescription;}
			set{m_strDescription = value;}
		}

        [DisplayName("键\nKey")]
        [Category("属性"), Description("键")]
		public virtual string DKey
		{
			get{return m_strDKey;}
			set{m_strDKey = value;}
		}

        /// <summary>
        /// Labelled as the default expression, while Pproperty is labelled as the expression
        /// itself. The two are stored separately, and setting one never changes the other.
        /// </summary>
        [Category("属性"),DisplayName("默认数据值\nDefault Expression"),Description("默认数据值")]
		public virtual string Dproperty
		{
			get{return m_strDproperty;}
			set{m_strDproperty = value;}
		}
        [Category("属性"), DisplayName("标题\nTitle"),Description("对元件参数意义的说明")]
		public virtual string Dtitle
		{
			get{return m_strDtitle;}
			set{m_strDtitle = value;}
		}
        /// <summary>
        /// Hidden in the property grid but still stored.
        /// </summary>
        [Browsable(false)]
        [DisplayName("隐藏\nHiding Flag")]
		public virtual bool Lhide
		{
			get{return m_bLhide;}
			set{m_bLhide = value;}
		}
        /// <summary>
        /// Any int is accepted, including 0 and negative values.
        /// </summary>
        [Category("属性"),DisplayName("编号\nNumber"),Description("编号")]
		public virtual int Number
		{
			get{return m_nNumber;}
			set{m_nNumber = value;}
		}

        [Category("属性"), DisplayName("数据值\nExpression"),Description("数据值")]
        public virtual string Pproperty
		{
			get{return m_strPproperty;}
			set{m_strPproperty = value;}
		}

        [Category("属性"), DisplayName("数据值类型\nValue Type"),Description("数据值类型")]
        public virtual string Ptype
		{
			get{return m_strPtype;}
			set{m_strPtype = value;}
		}

        [DisplayName("单位\nUnits")]
        [Category("属性"), Description("单位")]
		public virtual string Punits
		{
			get{return m_strPunits;}
			set{m_strPunits = value;}
		}

        /// <summary>
        /// Setting null replaces the "DATA" default, and the getter then returns null.
        /// </summary>
        [Category("属性"), DisplayName("目的\nProperty Definition"), Description("目的")]
		public virtual string Purpose
		{
			get{return m_strPurpose;}
			set{m_strPurpose = value;}
		}

        /// <summary>
        /// Ruse is hidden from the grid and kept as a plain int.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Ruse")]
		public virtual int Ruse
		{
			// The value is kept as an int, so no fraction can be stored here.
			get{return m_dbRuse;}
			set{m_dbRuse = value;}
		}

		        
        #endregion

	}
	#endregion 

}
