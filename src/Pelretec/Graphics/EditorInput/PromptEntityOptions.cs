/*
 * Prompt settings for picking one entity: whether an empty answer is allowed, whether objects on
 * locked layers may be chosen, the rejection text, and a list of entity types that may be picked.
 * Types enter the list through AddAllowedClass and leave through RemoveAllowedClass, and
 * AllowedClassList exposes that same list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Pelretec.Graphics.EditorInput
{
	/// <summary>
	/// 返回指定结果的选项集合,如通过选择实体的方式返回被选择的实体.
	/// </summary>
	public sealed class PromptEntityOptions : PromptOptions
	{
		/// <summary>
		/// 不允许为NULL的选项.
		/// </summary>
		private bool m_bAllowNode;
		/// <summary>
		/// 被选择的实体所在的图层是否处于Locked状态，True:不会触发ErrorMessage事件,允许被选择,false:会触发ErrorMessage事件,不允许被选择.
		/// </summary>
		private bool m_bAllowObjectOnLockedLayer;
		/// <summary>
		/// 尝试输入非法对象时，编辑器会触发ErrorMessage事件,此时用户可以通过在事件中剔除本属性修改ErrorMessage
		/// </summary>
		private string m_strRejectMessage;
		/// <summary>
		/// Holds allowed types in the order they were added; the same type may appear more than
		/// once.
		/// </summary>
		private IList<AllowedClass> m_List = new List<AllowedClass>();
		

		public PromptEntityOptions(string message) : base(message)
		{

		}

		public PromptEntityOptions(string messageAndKeywords, string globalKeywords): base(messageAndKeywords,globalKeywords)
		{

		}

		public bool AllowNone
		{
			get { return m_bAllowNode; }
			set { m_bAllowNode = value; }
		}
		
		public bool AllowObjectOnLockedLayer
		{
			get { return m_bAllowObjectOnLockedLayer; }
			set { m_bAllowObjectOnLockedLayer = value; }
		}
		
		public string RejectMessage
		{
			get { return m_strRejectMessage; }
			set { m_strRejectMessage = value; }
		}

		public void AddAllowedClass(Type type)
		{
			AddAllowedClass(type, true);
		}
		
		public void AddAllowedClass(Type type, bool exactMatch)
		{
			m_List.Add(new AllowedClass(type, exactMatch));
		}

		/// <summary>
		/// Removes only the first entry whose MatchType is the very same Type object, whatever its
		/// ExactMatch. A type added twice needs two calls, and a type not in the list is ignored.
		/// </summary>
		public void RemoveAllowedClass(Type type)
		{
			for (int i = 0; i < m_List.Count; ++i)
			{
				if (m_List[i].MatchType == type)
				{
					m_List.RemoveAt(i);
					break;
				}
			}
		}

		public class AllowedClass
		{
			private Type m_MatchType;

			private bool m_bExactMatch;

			public AllowedClass(Type matchType, bool bExactMatch)
			{
				m_bExactMatch = bExactMatch;
				m_MatchType = matchType;
			}
			
			public Type MatchType
			{
                get { return m_MatchType; }
				set { m_MatchType = value; }
			}
			public bool ExactMatch
			{
				get { return m_bExactMatch; }
				set { m_bExactMatch = value; }
			}
		}

		/// <summary>
		/// Returns the live list, not a copy, so changes made through it affect these options.
		/// </summary>
		public IList<AllowedClass> AllowedClassList
		{
            get { return m_List; }
		}
	}
}
