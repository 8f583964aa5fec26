/*
 * Node for a multi-bolt entry that holds a list of bolt references in Sbrarray. The getter returns
 * the stored list object itself, so callers share it and can change it. It is null until assigned.
 */
using System.ComponentModel;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;


namespace Pelretec.Catalogue.CatalogueDomain
{
	#region 多螺栓
	/// <summary>
	/// 多螺栓
	/// </summary>
    [DisplayName("多螺栓（Multi-bolt）")]
    public class MultiBolt : NodeObject
	{
		#region 成员变量

		protected StdArrayList m_strSbrarray;
		#endregion

		#region 构造函数
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public MultiBolt()
		{

		}
		#endregion

		#region 属性
		/// <summary>
		/// 螺栓引用
		/// </summary>
        [DisplayName("螺栓引用列表\nBolt References")]
		public virtual StdArrayList Sbrarray
		{
			get { return m_strSbrarray; }
			set { m_strSbrarray = value; }
		}
		#endregion
	}
	#endregion
}
