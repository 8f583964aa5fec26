/*
 * Catalogue node whose only member of its own is a Description string, read and written directly
 * with no checks.
 */
using Pelretec.FrameWork;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain
{
	#region 度量单元
	/// <summary>
	/// 度量单元
	/// </summary>
    public class MeasurementSet : NodeObject
	{
		#region 成员变量
		protected string m_strDescription;
		#endregion 

		#region 构造函数
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public MeasurementSet()
		{

		}
		#endregion 
		#region 属性

		public virtual string Description
		{
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}
		#endregion


	}
	#endregion 	
}
