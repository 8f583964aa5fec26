/*
 * Empty node type for the constraint world; all behaviour comes from NodeObject.
 */
using Pelretec.FrameWork;
using System.ComponentModel;
using Microsoft.Win32;

namespace Pelretec.Propcon.PropconDomain
{
    [DisplayName("约束世界（Constraint World）")]
	public class ConstraintWorld : NodeObject
	{
		//构造函数
		public ConstraintWorld() : base()
		{
		}
	
	}
}
