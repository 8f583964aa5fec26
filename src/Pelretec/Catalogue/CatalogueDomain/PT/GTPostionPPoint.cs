/*
 * GTPostionPPoint is a port point given by a position and a direction, both stored as strings,
 * with the fixed type code "PTPOS".
 */
using System;
using System.ComponentModel;

using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.PT
{
	/// <summary>
	/// 给出元件原点的位置和朝向的单端口或双端口类型。
	/// </summary>
	public class GTPostionPPoint : GTPPoint
	{

		#region Field
		/// <summary>
		/// m_strPtcpos backs Ptcposition. That property is not virtual, unlike Ptcdirection, so a
		/// subclass cannot override it.
		/// </summary>
		protected string m_strPtcpos;
		protected string m_strPtcdirection;
		#endregion //#region Field

		#region property
		/// <summary>
		/// 参照ADMOSTAB文件的位置。
		/// </summary>
		[CategoryAttribute("方位"),DisplayName("位置") ,DescriptionAttribute("")] 
		public string Ptcposition
		{
			get{ return m_strPtcpos;}
			set{ m_strPtcpos = value;}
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
				// This code has five characters, while the sibling point types use four-character
				// codes.
				return "PTPOS";
			}
			set
			{
				;
			}
		}
	}
}
