/*
 * StruCategory extends Category with attached and own connection types and three more ObjectId
 * references, and reports the fixed type code "STCA". The new references are stored only: setting
 * them clears no cached set, and nothing here resolves them, unlike Ptref or Gmref in Category.
 */
using System;

using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
	/// <summary>
	/// 结构元件的大类。
	/// </summary>
	public class StruCategory : Category
	{
		#region Field
		protected string m_strAttconnect;
		/// <summary>
		/// Ngmref, Pstref and Gstref are plain stored references; assigning them has no side effect
		/// on the inherited set caches.
		/// </summary>
		protected ObjectId m_strNgmref;
		protected string m_strOwnconnect;
		protected ObjectId m_strPstref;
		protected ObjectId m_strGstref;
		#endregion //#region Field

		//构造函数
		public StruCategory() : base()
		{
		}

		#region property
		/// <summary>
		/// 附着连接类型。
		/// </summary>
		public virtual string Attconnect
		{
			get{ return m_strAttconnect;}
			set{ m_strAttconnect = value;}
		}
		/// <summary>
		/// Gstref引用。
		/// </summary>
		public virtual ObjectId Gstref
		{
			get{ return m_strGstref;}
			set{ m_strGstref = value;}
		}
		/// <summary>
		/// Ngmref引用。
		/// </summary>
		public virtual ObjectId Ngmref
		{
			get{ return m_strNgmref;}
			set{ m_strNgmref = value;}
		}
		/// <summary>
		/// 自身连接类型。
		/// </summary>
		public virtual string Ownconnect
		{
			get{ return m_strOwnconnect;}
			set{ m_strOwnconnect = value;}
		}
		/// <summary>
		/// Pstref引用。
		/// </summary>
		public virtual ObjectId Pstref
		{
			get{ return m_strPstref;}
			set{ m_strPstref = value;}
		}
		#endregion //#region property

		/// <summary>
		/// 子类类型标识，始终返回一个固定值。
		/// </summary>
		public override string Type
		{
			get
			{
				// Overrides the inherited "CATE" code; the empty setter ignores assignments.
				return "STCA";
			}
			set
			{
				;
			}
		}
	}
}
