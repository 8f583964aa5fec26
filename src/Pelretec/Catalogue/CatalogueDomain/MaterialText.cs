/*
 * MaterialText is a node holding three free-text material description items, tagged with the type
 * code "SMTE" in its constructor. The values are stored exactly as given, with nothing checked or
 * converted.
 */
using System;
using System.ComponentModel;


using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
	/// <summary>
	/// 对应模型中MTEXT类型的MaterialText。大类定义中的文本类型属性的值说明了对应文本的类型。
	/// </summary>
	[DisplayName("材料描述（Material Text）")]
	public class MaterialText : NodeObject
	{


		#region Field
		protected string m_strXtext;
		protected string m_strYtext;
		protected string m_strZtext;
		#endregion//#region Field
	
		//构造函数
		public MaterialText() : base()
		{
			// The code is set once here through the inherited Type property, because this class
			// does not override Type as the other catalogue types do.
			Type= "SMTE";
		}

		#region property
		/// <summary>
		/// 元件的材料属性1。
		/// </summary>
		[CategoryAttribute("材料属性"), DisplayName("材料描述项1\nX Text"),DescriptionAttribute("材料描述项1")]
		public virtual string Xtext
		{
			get{ return m_strXtext;}
			set{ m_strXtext = value;}
		}
		/// <summary>
		/// 元件的材料属性2。
		/// </summary>
		[CategoryAttribute("材料属性"), DisplayName("材料描述项2\nY Text"),DescriptionAttribute("材料描述项2")]
		public virtual string Ytext
		{
			get{ return m_strYtext;}
			set{ m_strYtext = value;}
		}
		/// <summary>
		/// 元件的材料属性3。
		/// </summary>
		[CategoryAttribute("材料属性"), DisplayName("材料描述项3\nZ Text"),DescriptionAttribute("材料描述项3")]
		public virtual string Ztext
		{
			get{ return m_strZtext;}
			set{ m_strZtext = value;}
		}
		#endregion //#region property
	}
}
