/*
 * Group node with a text description, whose type always reads "UGRO".
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

using Pelretec.Converters;
using Pelretec.FrameWork;
using RalriNo;


namespace Pelretec.Uda.UdaDomain
{
	/// <summary>
	/// Summary description for UdaGroup.
	/// </summary>
	public class UdaGroup : NodeObject
	{
		protected string m_strDescription;
		
		/// <summary>
		/// The empty setter keeps the type fixed even when CreateInstance or CopyPropertiesFrom
		/// assigns one.
		/// </summary>
		public override string Type
		{
			get { return "UGRO"; }
			set { }
		}

		/// <summary>
		/// 描述
		/// </summary>
		[DisplayName("描述")]
		[Category("基本属性")]
		[Description("描述")]
		public virtual string Description
		{
			get{return m_strDescription;}
			set{m_strDescription = value;}
		}
	}
}
