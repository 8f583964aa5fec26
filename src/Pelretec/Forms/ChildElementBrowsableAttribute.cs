/*
 * Attribute that carries a browsable flag, true unless the constructor is given false. Default,
 * Yes and No are shared instances. Two instances are equal only when they have the same exact type
 * and the same flag.
 */
using System;

namespace Pelretec.Forms
{
	public class ChildElementBrowsableAttribute : Attribute
	{
		public ChildElementBrowsableAttribute()
		{
		}
		public ChildElementBrowsableAttribute(bool browsable)
		{
			this.m_Browsable = browsable;
		}

		bool m_Browsable = true;
		public bool Browsable
		{
			get { return m_Browsable; }
		}

		public static readonly ChildElementBrowsableAttribute Default = new ChildElementBrowsableAttribute(true);
		public static readonly ChildElementBrowsableAttribute No = new ChildElementBrowsableAttribute(false);
		public static readonly ChildElementBrowsableAttribute Yes = new ChildElementBrowsableAttribute(true);

		public override bool Equals(Object obj)
		{
			return obj != null && (this.GetType() == obj.GetType()) && (Browsable == ((ChildElementBrowsableAttribute)obj).Browsable);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// True is treated as the default value, so only a false marking counts as non-default.
		/// </summary>
		public override bool IsDefaultAttribute()
		{
			return m_Browsable;
		}
	}
}
