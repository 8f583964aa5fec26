/*
 * Empty node type for the component world; all behaviour comes from NodeObject.
 */
using Pelretec.FrameWork;
using System.ComponentModel;
using Microsoft.Win32;

namespace Pelretec.Propcon.PropconDomain
{
    [DisplayName("元件世界（Component World）")]
	public class ComponentWorld : NodeObject
	{
		//构造函数
		public ComponentWorld() : base()
		{
		}
	}
}
