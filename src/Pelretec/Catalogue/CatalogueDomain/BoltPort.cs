/*
 * Data node for a bolt hole. It holds diameter, thickness and bolt type as strings, plus a
 * free-text description and an integer number. Each property only reads or writes its backing
 * field, with no parsing, validation or conversion. The DisplayName attributes give bilingual
 * labels split by a newline.
 */
using System;

using Pelretec.FrameWork;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain
{
	#region 螺栓孔组件

	/// <summary>
	/// 螺栓孔组件
	/// </summary>
    [DisplayName("螺栓孔（Bolt Port）")]
    public class BoltPort : NodeObject
	{
		#region 成员变量

		/// <summary>
		/// Diameter and thickness are kept as text, so a caller that needs numbers has to convert
		/// them.
		/// </summary>
		protected string m_strBdiameter;
		protected string m_strBthkness;
		protected string m_strBtype;
		protected string m_strDescription;
		/// <summary>
		/// Defaults to 0 until it is assigned.
		/// </summary>
		protected int m_nNumber;
		#endregion 

		#region 构造函数
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public BoltPort()
		{

		}
		#endregion 
		#region 属性

        [DisplayName("直径\nDiameter")]
        public virtual string Bdiameter
		{
			get{return m_strBdiameter;}
			set{m_strBdiameter = value;}
		}

        [DisplayName("厚度\nThickness")]
        public virtual string Bthkness
		{
			get{return m_strBthkness;}
			set{m_strBthkness = value;}
		}

        [DisplayName("螺栓类型\nBolt Type")]
        public virtual string Btype
		{
			get{return m_strBtype;}
			set{m_strBtype = value;}
		}

        [DisplayName("描述\nDescription")]
        public virtual string Description
		{
			get{return m_strDescription;}
			set{m_strDescription = value;}
		}

        [DisplayName("编号\nNumber")]
        public virtual int Number
		{
			get{return m_nNumber;}
			set{m_nNumber = value;}
		}
    	#endregion


	}
	#endregion 

}
