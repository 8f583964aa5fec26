/*
 * Stores a template value node's description, purpose, Orrf reference and valid-value text as
 * virtual get/set properties over protected fields, and reports a fixed type name.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.Design.Template
{
	/// <summary>
	/// 定义User定义选项的值的本地定义类
	/// </summary>
	public class DesVvalue : NodeObject
	{
		protected string m_strDescription;
		protected Pelretec.FrameWork.ObjectId m_strOrrf;
		protected string m_strPurpose;
		protected string m_strValidValue;

		public DesVvalue()
		{
		}

		#region	Properties
		public virtual string Description
		{
			set{m_strDescription = value;}
			get{return m_strDescription;}
		}

		public virtual Pelretec.FrameWork.ObjectId  Orrf
		{
			set{m_strOrrf = value;}
			get{return m_strOrrf;}
		}

		public  virtual string Purpose
		{
			set{m_strPurpose = value;}
			get{return m_strPurpose;}
		}

		public virtual string ValidValue
		{
			set{m_strValidValue = value;}
			get{return m_strValidValue;}
		}

		public override string Type
		{
			// Always returns VVALUE, and there is no setter, so no stored state can change the
			// type this node reports.
			get{return  "VVALUE";}
		}	
		#endregion

	}
}
