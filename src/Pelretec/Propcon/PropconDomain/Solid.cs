/*
 * Node type for a solid that holds one Description string. Its property passes values straight to
 * and from the field. The DisplayName attributes supply bilingual labels, split by a newline, for
 * code that reads ComponentModel metadata.
 */
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

using System.ComponentModel;

namespace Pelretec.Propcon.PropconDomain
{
	#region 固体类

	/// <summary>
	/// 固体类
	/// </summary>
    [DisplayName("固体（Solid）")]
    public class Solid : NodeObject
	{
		#region 成员变量

		#region 描述
		/// <summary>
		/// 描述
		/// </summary>
		protected string m_strDescription ; 
		#endregion
		#endregion

		#region 构造函数

		public Solid()
		{
		
		}
		#endregion

		#region 属性

		#region 描述
		/// <summary>
		/// 描述
		/// </summary>
        [DisplayName("描述\nDescription")]
		public virtual string Description
		{
			get
			{
				return m_strDescription;
			}
			set
			{
				m_strDescription = value;
			}

		}
		#endregion

		#endregion
	}
	#endregion
}
