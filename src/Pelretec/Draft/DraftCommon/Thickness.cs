/*
 * Holds four independent side thicknesses as doubles, set uniformly or per side, with
 * tolerance-based equality and a comma-separated text form; its attribute names ThicknessConverter
 * as the type converter.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Draft.DraftCommon 
{
	/// <summary>
	/// 厚み用の構造体。
	/// スリットなどで、左右や上下で厚みが違うものが存在するため、4つのプロパティを持っている。
	/// </summary>
	[TypeConverter(typeof(ThicknessConverter))]
	public struct Thickness
	{
		private double m_dBottom;
		private	double m_dTop;
		private	double	m_dLeft;
		private	double m_dRight;
		/// <summary>
		/// Gives every side the same value, so Thickness(2) prints as 2,2,2,2.
		/// </summary>
		public Thickness(double uniformLength)
			: this(uniformLength, uniformLength, uniformLength, uniformLength)
		{}
		/// <summary>
		/// Arguments run left, top, right, bottom, not the field declaration order.
		/// </summary>
		public Thickness(double left, double top, double right, double bottom)
		{
			m_dLeft = left;
			m_dBottom = bottom;
			m_dRight = right;
			m_dTop = top;
		}
		#region プロパティ
		public double Bottom
		{
			get{	return m_dBottom;	}
			set{	m_dBottom = value;	}
		}

		public double Left
		{
			get{	return m_dLeft;	}
			set{	m_dLeft = value;	}
		}

		public double Right
		{
			get{	return m_dRight;	}
			set{	m_dRight = value;	}
		}
		public double Top
		{
			get{	return m_dTop;	}
			set{	m_dTop = value;	}
		}
		#endregion

		#region オペレータ
		public static bool	operator != (Thickness t1, Thickness t2)
		{
			return !(t1 == t2);
		}
		public static bool operator ==(Thickness t1, Thickness t2)
		{
			// Each side is compared with an absolute tolerance of 1e-07, so Left 1.0 and
			// 1.00000005 match but 1.0 and 1.0000002 do not.
			return ( Math.Abs(t1.Left - t2.Left) < 1e-07 &&
				Math.Abs(t1.Right - t2.Right) < 1e-07 &&
				Math.Abs(t1.Top - t2.Top) < 1e-07 &&
				Math.Abs(t1.Bottom - t2.Bottom) < 1e-07 );
		}
		#endregion
		#region メソッド
		public override	bool Equals(Object obj) 
		{
			// Null or another type returns false before the unboxing cast.
			if (!(obj is Thickness))
				return false;
			Thickness t = (Thickness)obj;
			return (this == t);
		}
		public	bool Equals(Thickness thickness) 
		{
			return (this == thickness);
		}

		public override int GetHashCode() 
		{
			// とりあえずデフォルト。
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Writes sides in constructor order, so new Thickness(1,2,3,4) gives 1,2,3,4.
			return string.Format("{0},{1},{2},{3}", Left, Top, Right, Bottom);
		}
		#endregion
	}
}
