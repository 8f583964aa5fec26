/*
 * A tree node typed SPEC that heads a specification. It holds descriptive and question properties,
 * resolves a linked bolt specification, and classifies itself by purpose using SpecConfig.Instance
 * and its Text children. GetSpecType checks Text children before Purpose, while IsType checks
 * Purpose first. GetSpcosByType walks Sele children whose text answer matches and gathers every
 * Spco reachable through nested Sele nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
	/// <summary>
	/// Spec类代表数据结构树中规格的节点。
	/// Spec类是数据结构的中上部分，是连接等级类型节点（ CAT）和提问类型节点（Sele）的节点。
	/// </summary>
	public class Spec : NodeObject, ISpecQuestionType
	{
		/// <summary>
		/// 构造函数，为树节点类型属性类型赋值
		/// </summary>
		public Spec()
		{
			Type = "SPEC";
		}


		protected string m_strBltmethod;
		/// <summary>
		/// The resolved bolt spec is cached in m_BoltSpec and cleared by the Bspec setter; if
		/// Accessor.Get returns something that is not a Spec, the cast gives null and the next call
		/// tries again.
		/// </summary>
		public virtual Spec GetBoltSpec()
		{
			if (m_BoltSpec == null)
			{
				if (Bspec == null)
				{
					return null;
				}
				m_BoltSpec = Accessor.Get(Bspec) as Spec;
			}
			return m_BoltSpec;
		}

		protected double m_dbCcolour;

		protected string m_strCstandard;
		/// <summary>
		/// 标准
		/// </summary>
		[DisplayName("标准")]
		public virtual string Cstandard
		{
			get
			{
				return m_strCstandard;
			}
			set
			{
				m_strCstandard = value;
			}
		}

		protected double m_dbDefault;
		protected string m_strDescription;
		/// <summary>
		/// 描述
		/// </summary>
		[DisplayName("描述"), Category("基本属性")]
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

		protected string m_strFinputby;
		protected string m_strFissue;
		protected string m_strFluidID;
		protected string m_strFstatus;
		protected string m_strLineType;
		protected string m_strMaterialID;
		protected string m_strPurpose;
		protected double m_dbQualifier;
		protected string m_strQuestion;
		protected double m_dbRating;
		protected string m_strTdefault;
		protected string m_strTqualifier;
		protected string m_strTquestion;
		protected bool m_bVisible;
		protected ObjectId m_bspec;
		protected Spec m_BoltSpec;

		[DisplayName("螺栓引用")]
		public virtual ObjectId Bspec
		{
			get
			{
				return m_bspec;
			}
			set
			{
				m_bspec = value;
				// Dropping the cache forces GetBoltSpec to resolve the new reference on its next
				// call.
				m_BoltSpec = null;
			}
		}

		/// <summary>
		/// 螺栓方法
		/// </summary>
		[DisplayName("螺栓方法")]
		public virtual string Bltmethod
		{
			get
			{
				return m_strBltmethod;
			}
			set
			{
				m_strBltmethod = value;
			}
		}

		[Browsable(false)]
		public virtual double Ccolour
		{
			get
			{
				return m_dbCcolour;
			}
			set
			{
				m_dbCcolour = value;
			}
		}


		[Browsable(false)]
		public virtual string Finputby
		{
			get
			{
				return m_strFinputby;
			}
			set
			{
				m_strFinputby = value;
			}
		}

		[Browsable(false)]
		public virtual string Fissue
		{
			get
			{
				return m_strFissue;
			}
			set
			{
				m_strFissue = value;
			}
		}

		/// <summary>
		/// '流体外键。流体对象是全局统一的，针对某一种特定的工程，例如电力、船舶等，流体种类都是固定的，在一定结构的'LOOK UP'数据库中生成固定的列表。'
		/// </summary>
		[DisplayName("流体引用")]
		public virtual string FluidID
		{
			get
			{
				return m_strFluidID;
			}
			set
			{
				m_strFluidID = value;
			}
		}

		[Browsable(false)]
		public virtual string Fstatus
		{
			get
			{
				return m_strFstatus;
			}
			set
			{
				m_strFstatus = value;
			}
		}

		[Browsable(false)]
		public virtual string LineType
		{
			get
			{
				return m_strLineType;
			}
			set
			{
				m_strLineType = value;
			}
		}

		/// <summary>
		/// 材料的全局唯一标识
		/// </summary>
		[DisplayName("材料引用")]
		public virtual string MaterialID
		{
			get
			{
				return m_strMaterialID;
			}
			set
			{
				m_strMaterialID = value;
			}
		}

		/// <summary>
		/// 一般用作指定等级的用途。如PIPE、EQUIP、NOZZLE、HVAC、STL等
		/// </summary>
		[DisplayName("用途"), Category("基本属性"), Description("一般用作指定等级的用途。如PIPE、EQUIP、NOZZLE、HVAC、STL等")]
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

		public FrameWork.PelretecEnum GetSpecType()
		{
			// Instance reads or creates the configuration file on every access, so each call to
			// this method performs one load.
			SpecConfig cfg = SpecConfig.Instance;
			FrameWork.PelretecEnum result = FrameWork.PelretecEnum.Unknown;
			foreach (Pelretec.FrameWork.NodeObject no in SubObjects)
			{
				if (no is Text)
				{
					string purpose = ((Text)no).Stext;
					if (!string.IsNullOrEmpty(purpose))
					{
						// Text is trimmed and upper-cased before the lookup, so " pipe " becomes
						// "PIPE" and maps to SpecPipe under the default configuration; the first
						// Text child that gives a known type wins.
						purpose = purpose.Trim().ToUpper();
						result = cfg.GetType(purpose);
						if (result != FrameWork.PelretecEnum.Unknown)
						{
							return result;
						}
					}
				}
			}
			// Purpose is passed as stored, without trimming or upper-casing, so it matches only an
			// exact configured entry.
			result = cfg.GetType(this.Purpose);
			if (result != FrameWork.PelretecEnum.Unknown)
			{
				return result;
			}
			return FrameWork.PelretecEnum.Unknown;

		}

		[DisplayName("提问限定1")][Category("等级特性")][Description("当某元件有多个相同类型的数值类型属性(例如管径)时，'提问限定'和'提问'属性一起，区分是对哪一个属性的提问。例如'提问'='PBOR'，'提问限定'='1'表示针对第1管径的提问。")]
		public virtual double Qualifier
		{
			get
			{
				return m_dbQualifier;
			}
			set
			{
				m_dbQualifier = value;
			}
		}

		[DisplayName("提问限定2")][Category("等级特性")][Description("当某元件有多个相同类型的字符串类型属性时，'提问限定'和'提问'属性一起，区分是对哪一个属性的提问")]
		public virtual string Tqualifier
		{
			get
			{
				return m_strTqualifier;
			}
			set
			{
				m_strTqualifier = value;
			}
		}

		/// <summary>
		/// 等级提问内容，骑板类型填'PANE'，一般结构件填'VEND'、'SDEV';吊杆系统类定义特定的词汇，如'HUB'、'HOLE'、'KEYPLATE'。
		/// </summary>
		[Description("决定等级的这一级区分元件的类型"), DefaultValue("GTYP"), Category("等级特性")][DisplayName("提问1")]
		public virtual string Question
		{
			get
			{
				return m_strQuestion;
			}
			set
			{
				m_strQuestion = value;
			}
		}

		[Category("等级特性")][DisplayName("提问2")][Description("决定等级的这一级区分元件的类型，一般只使用'提问1'")]
		public virtual string Tquestion
		{
			get
			{
				return m_strTquestion;
			}
			set
			{
				m_strTquestion = value;
			}
		}

		/// <summary>
		/// Question提问的默认数值类型的答案
		/// </summary>
		[Description("'提问1'的默认答案(数值类型)")][DisplayName("默认值1")][Category("等级特性")]
		public virtual double Default
		{
			get
			{
				return m_dbDefault;
			}
			set
			{
				m_dbDefault = value;
			}
		}

		/// <summary>
		/// 等级提问(Question)的默认字符串类型答案
		/// </summary>
		[DisplayName("默认值2")][Category("等级特性")][Description("等级提问(Question)的默认字符串类型答案")]
		public virtual string Tdefault
		{
			get
			{
				return m_strTdefault;
			}
			set
			{
				m_strTdefault = value;
			}
		}

		[DisplayName("公称压力")]
		public virtual double Rating
		{
			get
			{
				return m_dbRating;
			}
			set
			{
				m_dbRating = value;
			}
		}

		[Browsable(false)]
		public virtual bool Visible
		{
			get
			{
				return m_bVisible;
			}
			set
			{
				m_bVisible = value;
			}
		}

		/// <summary>
		/// 根据给定的编号查找合适的元件参数集。
		/// Tqualifier属性值就是PDMS中的编号。
		/// </summary>
		/// <param name="strType">元件参数集的编号</param>
		/// <returns>元件参数集的列表</returns>
		public List<Spco> GetSpcosByType(string strType)
		{
			// strType must not be null, since ToUpper is called on it; upper-casing both sides
			// makes the comparison below case-insensitive.
			string strvalue = strType.ToUpper();
			List<Spco> spcos = new List<Spco>();

			foreach (NodeObject no in SubObjects)
			{
				// Only direct Sele children are tested against the type; deeper Sele nodes are
				// reached only through a matching parent.
				if (no is Sele)
				{
					Sele sele = no as Sele;
					if (sele.Tanswer.ToUpper() == strvalue)
					{
						GetSpcoFormSele(spcos, sele);
					}
				}
			}
			return spcos;
		}

		/// <summary>
		/// Collects depth-first: Spco children are added in order, and nested Sele children are
		/// recursed into without checking their answers; other node types are skipped.
		/// </summary>
		private void GetSpcoFormSele(List<Spco> spcos, Sele sele)
		{
			foreach (NodeObject no in sele.SubObjects)
			{
				if (no is Spco)
				{
					spcos.Add(no as Spco);
				}
				else if (no is Sele)
				{
					GetSpcoFormSele(spcos, no as Sele);
				}
			}
		}

		/// <summary>
		/// 指定Spec的用途
		/// </summary>
		/// <param name="specType"></param>
		/// <returns></returns>
		public virtual bool IsType(FrameWork.PelretecEnum specType)
		{
			// An Unknown request accepts every spec.
			if (specType == FrameWork.PelretecEnum.Unknown)
			{
				return true;
			}
			// The request string is the converter output with the substring "spec" removed; that
			// removal is case-sensitive, and the result is not upper-cased.
			string strRequestType = FrameWork.PelretecEnumConverter.ToString(specType).Replace("spec", "");
			if (strRequestType.IndexOf("None") >= 0)
			{
				return true;
			}
			// A blank purpose becomes "unset", and a purpose matches when either string starts
			// with the other. So a request of PIPE accepts the purpose "piping", and an empty
			// request string accepts any spec.
			string strType = m_strPurpose == null || m_strPurpose.Trim() == string.Empty ? "unset" : m_strPurpose.Trim().ToUpper();
			if (strType.StartsWith(strRequestType) || strRequestType.StartsWith(strType))
			{
				return true;
			}
			// As a last resort, any Text child whose upper-cased text contains the request string
			// accepts the spec.
			foreach (NodeObject no in SubObjects)
			{
				if ((no is Text))
				{
					Text tb = (Text)no;
					if (tb.Stext != null && tb.Stext.ToUpper().IndexOf(strRequestType) >= 0)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
