/*
 * Holds an RGB color plus a ColorMethod and packs all four into one int, ColorIndex, which drives
 * equality, hashing and storage. NHibernate reads and writes that int as a single Int32 column
 * through the IUserType members. Implicit conversions link it to System.Drawing.Color, and FromRGB
 * parses comma-separated channel text.
 */
#region 命名空间
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;
using Pelretec.Converters;
using Type = System.Type; 
#endregion

namespace Pelretec.Graphics.GeometricModel
{
	/// <summary>
	/// 颜色
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(Pelretec.Converters.ColorConverter))]
	[Editor(typeof(ColorEditer), typeof(UITypeEditor))]
	public class Color : IUserType
	{
		#region 保护属性
		private byte m_byRed;
		private byte m_byBlue;
		private byte m_byGreen;
		private ColorMethod m_ColorMethod = ColorMethod.ByOwner; 
		#endregion

		#region 构造函数
		public Color()
		{
			// A new instance is opaque white with ByOwner, the same value NullSafeGet returns for
			// a null column.
			this.m_byRed = 255;
			this.m_byGreen = 255;
			this.m_byBlue = 255;
			this.m_ColorMethod = ColorMethod.ByOwner;
		}
		public Color(int nColorIndex, ColorMethod method)
		{
			// Only the low three bytes are used; for example 0x0000FF gives red 255, green 0, blue
			// 0. The top byte is ignored because the method comes from the argument.
			this.m_byRed = (byte)(nColorIndex);
			this.m_byGreen = (byte)(nColorIndex >> 8);
			this.m_byBlue = (byte)(nColorIndex >> 16);
			this.m_ColorMethod = method;
		}
		public Color(byte byRed, byte byGreen, byte byBlue)
			: this(byRed, byGreen, byBlue, ColorMethod.ByColor)
		{
		}
		public Color(byte byRed, byte byGreen, byte byBlue, ColorMethod method)
		{
			this.m_byRed = byRed;
			this.m_byGreen = byGreen;
			this.m_byBlue = byBlue;
			this.m_ColorMethod = method;
		}
		public Color(Color color)
			: this(color.Red, color.Green, color.Blue, color.ColorMethod)
		{
		}
		public Color(System.Drawing.Color color)
			: this(color.R, color.G, color.B)
		{
		} 
		#endregion

		#region ICloneable 成员
		public virtual object Clone()
		{
			// A shallow copy is a full copy here, since every field is a value type.
			return this.MemberwiseClone();
		} 
		#endregion

		#region 公有属性
		/// <summary>
		/// Red fills bits 0–7, green 8–15, blue 16–23 and the method value 24–31. For example red
		/// 255, blue 128 and a method value of 1 give 0x018000FF.
		/// </summary>
		public virtual int ColorIndex
		{
			get
			{
				int nColor = 0;
				nColor += m_byRed;
				nColor += m_byGreen << 8;
				nColor += m_byBlue << 16;
				nColor += (int)m_ColorMethod << 24;
				return nColor;
			}
			set
			{
				// The uint makes the shift logical, so a negative index, meaning a method value of
				// 128 or more, still yields the top byte and not a sign-extended enum value.
				uint nColor = (uint)value;
				m_byRed = (byte)(nColor);
				m_byGreen = (byte)(nColor >> 8);
				m_byBlue = (byte)(nColor >> 16);
				m_ColorMethod = (ColorMethod)(nColor >> 24);
			}
		}
		/// <summary>
		/// Copies only the channels and keeps this instance's ColorMethod; there is no getter.
		/// </summary>
		public Color RGB
		{
			set
			{
				m_byRed = value.m_byRed;
				m_byGreen = value.m_byGreen;
				m_byBlue = value.m_byBlue;
			}
		}
		public byte Red
		{
			get { return m_byRed; }
			set { m_byRed = value; }
		}
		public byte Green
		{
			get { return m_byGreen; }
			set { m_byGreen = value; }
		}
		public byte Blue
		{
			get { return m_byBlue; }
			set { m_byBlue = value; }
		}
		public ColorMethod ColorMethod
		{
			get { return m_ColorMethod; }
			set { m_ColorMethod = value; }
		} 
		#endregion

		#region 公有方法
		public bool IsDefaultColor()
		{
			// Depends only on the method, whatever the channels hold.
			return ColorMethod == ColorMethod.ByLayer;
		}
		public static Color FromRGB(string strRGB)
		{
			// At least three numeric parts are needed and extra parts are ignored. ToString's
			// fourth field is therefore dropped, and the result is always ByColor.
			string[] strColors = strRGB.Split(new char[] { ',' });
			return new Color(byte.Parse(strColors[0]), byte.Parse(strColors[1]), byte.Parse(strColors[2]));
		}
		public override string ToString()
		{
			return String.Format(
				"{0},{1},{2},{3}",
				Red,
				Green,
				Blue,
				ColorMethod);

		}
		public override bool Equals(object obj)
		{
			Color color = obj as Color;
			if (color == null)
			{
				return false;
			}
			// ColorMethod is part of ColorIndex, so equal RGB with different methods compares
			// unequal.
			return (this.ColorIndex == color.ColorIndex);
		}
		public override int GetHashCode()
		{
			return this.ColorIndex;
		}
		public static bool operator ==(Color x, Color y)
		{
			// The object casts keep these null checks from calling this operator again.
			if ((object)x == null && (object)y == null)
			{
				return true;
			}
			return (object)x != null && (object)y != null && x.ColorIndex == y.ColorIndex;
		}

		public static bool operator !=(Color x, Color y)
		{
			return !(x == y);
		}
		public static implicit operator System.Drawing.Color(Color color)
		{
			if (color == null)
			{
				// A null Color maps to white.
				return System.Drawing.Color.White;
			}
			// The three-argument FromArgb gives full alpha; ColorMethod is lost.
			return System.Drawing.Color.FromArgb(color.Red, color.Green, color.Blue);
		}
		public static implicit operator Color(System.Drawing.Color color)
		{
			return new Color(color);
		} 
		#endregion

		#region NHibernate.UserTypes.IUserType 成员
		public object Assemble(object cached, object owner)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public object DeepCopy(object value)
		{
			if (value == null)
			{
				return null;
			}
			else
			{
				return ((Color)value).Clone();
			}
		}
		public object Disassemble(object value)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public int GetHashCode(object x)
		{
			return ((Color)x).ColorIndex;
		}
		public bool IsMutable
		{
			get { return false; }
		}
		public object NullSafeGet(System.Data.Common.DbDataReader rs, string[] names, NHibernate.Engine.ISessionImplementor session, object owner)
		{
			// The first mapped column is read as a nullable Int32. A null column yields a default
			// color, not null.
			object iColorIndex = NHibernate.NHibernateUtil.Int32.NullSafeGet(rs, names[0], session);
			Color color = new Color();

			if (iColorIndex != null)
			{
				color.ColorIndex = (int)iColorIndex;
			}
			return color;
		}
		public void NullSafeSet(System.Data.Common.DbCommand cmd, object value, int index, NHibernate.Engine.ISessionImplementor session)
		{
			if (value != null)
			{
				Color color = (Color)value;
				// Stores the packed ColorIndex, so the method is saved with the channels.
				NHibernate.NHibernateUtil.Int32.NullSafeSet(cmd, color.ColorIndex, index, session);
			}
			else
			{
				NHibernate.NHibernateUtil.Int32.NullSafeSet(cmd, value, index, session);
			}
		}
		public object Replace(object original, object target, object owner)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public Type ReturnedType
		{
			get { return typeof(Color); }
		}

		[NonSerialized]
		private static readonly SqlType[] TYPES = new SqlType[] { NHibernate.NHibernateUtil.Int32.SqlType };
		[XmlIgnore]
		public SqlType[] SqlTypes
		{
			get { return Color.TYPES; }
		}

		public new bool Equals( object x, object y )
		{
			if (x == null && y == null)
			{
				return true;
			}
			if (x == null || y == null)
			{
				return false;
			}
			// Throws InvalidCastException if x is not a Color; otherwise it compares ColorIndex
			// values.
			return ((Color)x).Equals(y);
		} 
		#endregion
	}
}
