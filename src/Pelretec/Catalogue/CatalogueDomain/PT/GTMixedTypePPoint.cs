/*
 * GTMixedTypePPoint is a port point that combines X, Y and Z coordinates with an axis value rather
 * than a direction, all held as unvalidated strings. Its type code is fixed at "PTMI". Unlike
 * GTCartesianPPoint it has only the default constructor, so the values are set through the
 * properties.
 */
using System;
using System.ComponentModel;

using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.PT
{
	/// <summary>
	/// 一个父/子项集合里的三个成员都是同一个类型的数据类型
	/// </summary>
	public class GTMixedTypePPoint : GTPPoint
	{
		public GTMixedTypePPoint() : base()
		{
		}
		#region Field
		protected string m_strPx;
		protected string m_strPy;
		protected string m_strPz;
		/// <summary>
		/// Holds the axis shown as "轴" in the property grid; it is still plain text, with no check
		/// that it names a valid axis.
		/// </summary>
		protected string m_strPaxis;
		#endregion //#region Field

		#region property
		/// <summary>
		/// 参照ADMOSTAB文件的水平方向坐标
		/// </summary>
		[CategoryAttribute("方位") ,DisplayName("X坐标") ,DescriptionAttribute("")]
		public virtual string Px
		{
			get{ return m_strPx;}
			set{ m_strPx = value;}
		}
		/// <summary>
		/// 参照ADMOSTAB文件的垂直方向坐标
		/// </summary>
		[CategoryAttribute("方位"),DisplayName("Y坐标") ,DescriptionAttribute("")] 
		public virtual string Py
		{
			get{ return m_strPy;}
			set{ m_strPy = value;}
		}
		/// <summary>
		/// 参照ADMOSTAB文件的长轴方向坐标
		/// </summary>
		[CategoryAttribute("方位"),DisplayName("Z坐标") ,DescriptionAttribute("")] 
		public virtual string Pz
		{
			get{ return m_strPz;}
			set{ m_strPz = value;}
		}
		/// <summary>
		/// 参照ADMOSTAB文件的方向。
		/// </summary>
		[CategoryAttribute("方位"),DisplayName("轴") ,DescriptionAttribute("")] 
		public virtual string Paxis
		{
			get{ return m_strPaxis;}
			set{ m_strPaxis = value;}
		}
		#endregion //#region property

		/// <summary>
		/// 识别这个对象类型的类型属性字符串。
		/// </summary>
		public override string Type
		{
			get
			{
				// The empty setter below ignores assignments, so every instance reports "PTMI".
				return "PTMI";
			}
			set
			{
				;
			}
		}
	}
}
