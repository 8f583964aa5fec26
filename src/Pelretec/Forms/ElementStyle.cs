/*
 * Holds per-property display settings for an element type. PropertyStyle keeps one property's
 * column header (the property name at first), tooltip and visibility. ElementStyle collects these
 * in a list that GetProperty searches by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Pelretec.Forms
{
	public class PropertyStyle
	{
		public PropertyInfo Property;
		public string ColumnHeaderText;
		public string ColumnTooltip;
		public bool Visible = true;

		public PropertyStyle(PropertyInfo aPropertyInfo)
		{
			Property = aPropertyInfo;
			ColumnHeaderText = Property.Name;
		}

		public string PropertyName
		{
			get
			{
				return Property.Name;
			}
		}

		/// <summary>
		/// A property without a public setter is always read-only. Otherwise a ReadOnlyAttribute
		/// decides, and without one the property is editable.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				if (Property.GetSetMethod() == null)
					return true;

				object[] attri = Property.GetCustomAttributes(typeof(ReadOnlyAttribute), true);
				if (attri != null && attri.Length > 0)
				{
					return (attri[0] as ReadOnlyAttribute).IsReadOnly;
				}

				return false;
			}
		}
	}

	public class ElementStyle
	{
		public Pelretec.FrameWork.ClassRelation.ElementType Type;

		public List<PropertyStyle> Properties = new List<PropertyStyle>();

		public ElementStyle(Pelretec.FrameWork.ClassRelation.ElementType theType)
		{
			Type = theType;
		}

		/// <summary>
		/// Linear, case-sensitive search that returns the first match, or null.
		/// </summary>
		public PropertyStyle GetProperty(string name)
		{
			foreach (PropertyStyle pStyle in Properties)
			{
				if (pStyle.PropertyName == name)
					return pStyle;
			}
			return null;
		}
	}
}
