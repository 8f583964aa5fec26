/*
 * GTCartesianPPoint is a port point given by X, Y and Z coordinates plus a direction, all held as
 * strings. It can be built empty or filled through a four-argument constructor. Its type code is
 * fixed at "PTCA".
 */
using System;
using System.ComponentModel;

using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.PT
{
	/// <summary>给出元件原点相对整体坐标系统的位置和方向（零个或多个端口）。
	/// </summary>
	public class GTCartesianPPoint : GTPPoint
	{
		public GTCartesianPPoint() : base()
		{}

		/// <summary>
		/// The arguments map in order to X, Y, Z and direction; with no explicit initializer the
		/// base parameterless constructor still runs first.
		/// </summary>
		public GTCartesianPPoint(string strX,string strY,string strZ,string strDir)
		{
			m_strPx = strX;
			m_strPy = strY;
			m_strPz = strZ;
			m_strPtcdirection = strDir;
		}

		#region Field
		/// <summary>
		/// The coordinates and direction are stored as raw text with no parsing, so an empty or
		/// malformed value is only found by whatever code reads them later.
		/// </summary>
		protected string m_strPx;
		protected string m_strPy;
		protected string m_strPz;
		protected string m_strPtcdirection;
		#endregion //#region Field

		#region property
		/// <summary>
		/// 参照ADMOSTAB文件的X坐标
		/// </summary>
		[CategoryAttribute("方位") ,DisplayName("X坐标") ,DescriptionAttribute("")]
		public virtual string Px
		{
			get{ return m_strPx;}
			set{ m_strPx = value;}
		}
		/// <summary>
		/// 参照ADMOSTAB文件的Y坐标
		/// </summary>
		[CategoryAttribute("方位"),DisplayName("Y坐标") ,DescriptionAttribute("")] 
		public virtual string Py
		{
			get{ return m_strPy;}
			set{ m_strPy = value;}
		}
		/// <summary>
		/// 参照ADMOSTAB文件的Z坐标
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
		[CategoryAttribute("方位"),DisplayName("方向") ,DescriptionAttribute("")] 
		public virtual string Ptcdirection
		{
			get{ return m_strPtcdirection;}
			set{ m_strPtcdirection = value;}
		}
		#endregion //#region property

		/// <summary>
		/// 子类类型标识，始终返回一个固定值。
		/// </summary>
		public override string Type
		{
			get
			{
				// The empty setter below ignores assigned values, so Type always reads "PTCA".
				return "PTCA";
			}
			set
			{
				;
			}
		}
	}
}
