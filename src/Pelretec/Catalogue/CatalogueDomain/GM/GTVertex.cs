/*
 * Holds one vertex of a GTBody outline as string X and Y values plus a string radius, each passed
 * straight through its property; Type always reports SVER and ignores assignment.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain.GM; 

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
	public class GTVertex : GTBody
	{
		#region 变量
		protected string  m_dPRadius;
		protected string  m_strPx;
		protected string  m_strPy;
		#endregion 
	 
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public GTVertex()
		{

		}

	

 
		#endregion	
 
 
		#region 属性
 
		public virtual string Px
		{
			set{m_strPx=value;} 
			get{return m_strPx;}
		}

		public virtual string Py
		{
			set{m_strPy=value;} 
			get{return m_strPy;}
		}

		public virtual string PRadius
		{
			set{m_dPRadius=value;} 
			get{return m_dPRadius;}
		}

		public override string Type
		{
			get {return "SVER";}
			set {}
		}
		#endregion	
	}
}
