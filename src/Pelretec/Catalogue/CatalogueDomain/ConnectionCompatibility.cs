/*
 * A tree node holding a connection-matching rule whose two connection types are kept as the first
 * and second entries of the Ctype list. Frist and Second read and write those two slots. On the
 * first write they create a two-entry list with an empty string in the other slot. Type always
 * reports the COCO code from PdmsTypeManager.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Catalogue.CatalogueDomain
{
	/// <summary>
	/// ConnectionCompatibility类代表数据结构树中连接能力节点。
	/// 数据结构树中，元件的连接端口可以连接端口分成不同的类型的连接端口对象。
	/// 比如法兰和管道有螺栓接口，通过把法兰连接特性节点（code）
	/// 和管道连接特性节点（code）都连到螺栓连接特性节点下。不同节点的连接端口连接的特性，
	/// 统一向上搜索到规则节点（rule），通过特定的规则确定彼此是否可以连接
	/// </summary>
	[DisplayName("连接匹配规则（Connection Compatibility）")]
	public partial class ConnectionCompatibility : NodeObject
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public ConnectionCompatibility()
		{
		}

		protected string m_strCkey;

		/// <summary>
		/// 端口的类型。
		/// <para/>可能的值：'PC'genericconnectioncode,'CC'compoundconnectioncode
		/// </summary>
		[Category("属性"), Browsable(false)]
		[DisplayName("端口类型\nEnd Condition Key")]
		public virtual string Ckey
		{
			get
			{
				return m_strCkey;
			}
			set
			{
				m_strCkey = value;
			}
		}

		protected StdArrayList m_strCtype;
		/// <summary>
		/// 连接类型，其值为端口连接能力同PDMS设定的连接能力中的一种
		/// 关键的类型：PBOR, PWID, ZDIS, PRAD, 
		/// </summary>
		[Category("属性"), Browsable(false)]
		[DisplayName("端口连接类型\nConnection Type")]
		public virtual StdArrayList Ctype
		{
			get
			{
				return m_strCtype;
			}
			set
			{
				m_strCtype = value;
			}
		}

		
		/// <summary>
		/// 连接规则的第1个连接类型
		/// </summary>
		[Description("该值标识匹配中的第一个连接类型")]		
		[Category("属性")]
		[DisplayName("连接类型1")]
		public virtual string Frist
		{
			get
			{
				if (m_strCtype != null && m_strCtype.Count > 0)
				{
					return m_strCtype[0] as string;
				}
				return null;
			}
			set
			{
				if (m_strCtype == null)
				{
					m_strCtype = new StdArrayList();
				}
				// On an empty list both slots are created, so setting Frist to "A" yields ["A",
				// ""]; a list with one entry or more than two is left unchanged.
				if(m_strCtype.Count == 0)
				{
					m_strCtype.Add(value);
					m_strCtype.Add("");
				}
                else if (m_strCtype.Count == 2)
				{
					// Removing and then inserting at index 0 keeps the second slot where it is.
					m_strCtype.RemoveAt(0);
					m_strCtype.Insert(0, value);
				}
			}
		}
		
		/// <summary>
		/// 连接规则的第2个连接类型
		/// </summary>
		[DisplayName("连接类型2")]
		[Category("属性")]
		[Description("该值标识匹配中的第二个连接类型")]
		public virtual string Second
		{
			get
			{
				if (m_strCtype != null && m_strCtype.Count > 1)
				{
					return m_strCtype[1] as string;
				}
				return null;
			}
			set
			{
				if (m_strCtype == null)
				{
					m_strCtype = new StdArrayList();
				}
                if (m_strCtype.Count == 0)
				{
					m_strCtype.Add("");
					m_strCtype.Add(value);
				}
				else if (m_strCtype.Count == 2)
				{
					// Removing index 1 and then appending puts the new value back at index 1,
					// because the list holds one item at that moment.
					m_strCtype.RemoveAt(1);
					m_strCtype.Add(value);
				}
			}
		}

		/// <summary>
		/// The setter discards every assignment, so this type code cannot be changed through the
		/// property.
		/// </summary>
		public override string Type
		{
			get
			{
				return PdmsTypeManager.COCO;
			}
			set
			{
				
			}
		}
	}
}
