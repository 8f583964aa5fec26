/*
 * Node type for the Uda domain's world object. Its Type is fixed, and it carries a description
 * shown under a "basic properties" category in a property grid.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.Uda
{
namespace UdaDomain
{
	public class UdaWorld : Pelretec.FrameWork.NodeObject
{
		public UdaWorld()
{
}
		/// <summary>
		/// The setter ignores its value, so Type always reads "UWRL".
		/// </summary>
		public override string Type
{
			get
{
				return "UWRL";
}
			set
{
}
}
		/// <summary>
		/// Backing store for Description; it is protected so subclasses can reach it directly.
		/// </summary>
		protected System.String m_strDescription;
		
		// virtual 为了继承修改 2007/7/15
		[System.ComponentModel.Category("基本属性")]
		[System.ComponentModel.Description("描述")]
		[System.ComponentModel.DisplayName("描述")]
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
}
}
}
