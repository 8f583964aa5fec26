/*
 * GTAxialPPoint is a port point placed along an axis. Its distance and axis are stored as unparsed
 * strings, and its type code is the fixed value "PTAX".
 */
using System;
using System.ComponentModel;

using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.PT
{
	/// <summary>
	/// 沿着一个坐标轴给出元件原点的位置和元件朝向的单端口或双端口类型。
	/// </summary>
	public class GTAxialPPoint : GTPPoint
	{
		public GTAxialPPoint() : base()
		{
		}

		#region Field
		/// <summary>
		/// Both values are kept as text, so numbers or expressions pass through unchanged for later
		/// code to interpret.
		/// </summary>
		protected string m_strPdistance;
		protected string m_strPaxis;
		#endregion //#region Field

		#region property
		/// <summary>
		/// 距离
		/// </summary>
		[CategoryAttribute("方位"),DisplayName("距离") ,DescriptionAttribute("")]
		public virtual string Pdistance
		{
			get{ return m_strPdistance;}
			set{ m_strPdistance = value;}
		}
		/// <summary>
		/// 轴值。
		/// </summary>
		[CategoryAttribute("方位"),DisplayName("轴") ,DescriptionAttribute("")] 
		public virtual string Paxis
		{
			get{ return m_strPaxis;}
			set{ m_strPaxis = value;}
		}
		#endregion //#region property

		/// <summary>
		/// 作为类型的唯一标志，是一题属性值，总是返回相同的值。
		/// </summary>
		public override string Type
		{
			get
			{
				// The empty setter below discards assignments, so every instance reports "PTAX".
				return "PTAX";
			}
			set
			{
				;
			}
		}
	}
}
