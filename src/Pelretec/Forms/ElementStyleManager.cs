/*
 * Caches one grid display style per element type for the life of the process. Each style is built
 * on first request with one column for each public instance property of the type's class, leaving
 * out those marked non-browsable. SaveElementStyle replaces the cached style for its type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Pelretec.FrameWork.ClassRelation;

namespace Pelretec.Forms
{
	/// <summary>
	/// 元素类型的表格显示样式：每种元素类型一个，缺省为其类的每个可浏览的公共属性一列；
	/// 保存的样式在程序运行期间保留
	/// </summary>
	public class ElementStyleManager
	{
		private static ElementStyleManager m_Instance;
		private Dictionary<ElementType, ElementStyle> m_Styles = new Dictionary<ElementType, ElementStyle>();

		public static ElementStyleManager Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new ElementStyleManager();
				}
				return m_Instance;
			}
		}

		/// <summary>
		/// 元素类型的样式，没有保存过时按其类的属性生成
		/// </summary>
		public ElementStyle GetElementStyle(ElementType theType)
		{
			ElementStyle theStyle;
			if (!m_Styles.TryGetValue(theType, out theStyle))
			{
				theStyle = new ElementStyle(theType);
				foreach (PropertyInfo aProperty in theType.DomainType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					object[] attrs = aProperty.GetCustomAttributes(typeof(BrowsableAttribute), true);
					// Only the first BrowsableAttribute found is checked; properties without the
					// attribute are included.
					if (attrs.Length > 0 && !(attrs[0] as BrowsableAttribute).Browsable)
					{
						continue;
					}
					theStyle.Properties.Add(new PropertyStyle(aProperty));
				}
				m_Styles.Add(theType, theStyle);
			}
			return theStyle;
		}

		/// <summary>
		/// 保存元素类型的样式
		/// </summary>
		public void SaveElementStyle(ElementStyle theStyle)
		{
			// Adds or replaces the entry keyed by the style's own Type, so later GetElementStyle
			// calls return this object.
			m_Styles[theStyle.Type] = theStyle;
		}
	}
}
