/*
 * Declares a node type that adds nothing to NodeObject, and its constructor is empty.
 */
using System;

using Pelretec.FrameWork;

using System.ComponentModel;
using Pelretec.FrameWork.BaseType;


namespace Pelretec.Propcon.PropconDomain
{
    [DisplayName("工况类型（Case Type）")]
    public class CaseType : NodeObject
	{
		#region 成员变量

		#endregion 
		#region 构造函数
		public CaseType()
		{
		
		}
		#endregion
    
    }
}
