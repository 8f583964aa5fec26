/*
 * Node of Type ATTRRL holding an attribute name, an attribute rule string, description, function
 * and purpose text, and an Orrf object reference. Every member is a plain stored field with no
 * validation, and this class does not parse or evaluate the rule.
 */
using System;
using System.ComponentModel;

using Pelretec.FrameWork;

namespace Pelretec.Design.Template {
	public class DesAttRrl : NodeObject {
		#region 构造函数
		public DesAttRrl(){}
		#endregion
		/// <summary>
		/// 属性名字
		/// </summary>
		protected string m_strAttName;
		/// <summary>
		/// Rule text is kept exactly as given and is not evaluated by this class.
		/// </summary>
		protected string m_strAttRule;
		/// <summary>
		/// Description:描述
		/// </summary>
		protected string m_strDescription;
		/// <summary>
		/// Description:功能
		/// </summary>
		protected string m_strFunction;
		/// <summary>
		/// The object reference is stored as given, with no lookup.
		/// </summary>
		protected ObjectId m_strOrrf;
		/// <summary>
		/// Description:目的
		/// </summary>
		protected string m_strPurpose;

		/// <summary>
		/// 属性名字
		/// </summary>
		public virtual string AttName {
			get { return m_strAttName; }
			set { m_strAttName = value; }
		}

		public virtual string AttRule {
			get { return m_strAttRule; }
			set { m_strAttRule = value; }
		}

		/// <summary>
		/// Description:描述
		/// </summary>
		public virtual string Description {
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}

		/// <summary>
		/// Description:功能
		/// </summary>
		public virtual string Function {
			get { return m_strFunction; }
			set { m_strFunction = value; }
		}

		public virtual ObjectId Orrf {
			get { return m_strOrrf; }
			set { m_strOrrf = value; }
		}

		/// <summary>
		/// Description:目的
		/// </summary>
		public virtual string Purpose {
			get { return m_strPurpose; }
			set { m_strPurpose = value; }
		}

		#region NodeObject 成员

		public override string Type
		{
			get
			{
				return "ATTRRL";
			}
		}

		#endregion
	}
}
