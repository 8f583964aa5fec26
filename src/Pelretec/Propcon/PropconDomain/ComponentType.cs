/*
 * Declares a component type node with no members beyond those NodeObject provides.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Propcon.PropconDomain 
{
	/// <summary>
	/// 元件类型Component Type
	/// </summary>
	[DisplayName("元件类型（Component Type）")]
	public class ComponentType : NodeObject
	{
		public ComponentType()
		{
		}
		
	}
		

}
