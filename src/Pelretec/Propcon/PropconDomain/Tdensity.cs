/*
 * Holds a density table node with a property qualifier and a source reference as strings, neither
 * of them checked. The DisplayName attributes supply the Chinese and English labels shown for the
 * class and its properties.
 */
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Propcon.PropconDomain
{
	/// <summary>
	/// 密度表density table
	/// </summary>
	[DisplayName("密度表（Density Table）")]	
	public class Tdensity : NodeObject
	{
		#region 变量
		protected string m_strPqualifier;
		protected string m_strSref;
		#endregion

		#region 属性
		[DisplayName("特性限定符\nProperty Qualifier")]		
		public virtual string Pqualifier
		{
			get { return m_strPqualifier;  }
			set {m_strPqualifier = value; }
		}
		
		[DisplayName("出处\nSource Reference")]				
		public virtual string Sref
		{
			get { return m_strSref;  }
			set {m_strSref = value; }
		}
		#endregion		

		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public Tdensity()
		{
		}
		#endregion

	}
}
