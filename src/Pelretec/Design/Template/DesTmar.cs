using System;
using System.ComponentModel;

using Pelretec.FrameWork;

namespace Pelretec.Design.Template
{
	/// <summary>
	/// 实体间的参考限制
	/// </summary>
	public class DesTmar : NodeObject {
		#region 构造函数
		/// <summary>
		/// This is a plain data holder for a reference restriction between entities. Daref holds
		/// the referenced object.
		/// </summary>
		public DesTmar(){}
		#endregion

		protected ObjectId m_strDaref;
		/// <summary>
		/// Description:描述
		/// </summary>
		protected string m_strDescription;
		/// <summary>
		/// Description:功能
		/// </summary>
		protected string m_strFunction;
		/// <summary>
		/// Description:顺序号
		/// </summary>
		protected int m_strNumber;
		/// <summary>
		/// Description:目的
		/// </summary>
		protected string m_strPurpose;

		public virtual ObjectId Daref {
			get { return m_strDaref; }
			set { m_strDaref = value; }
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

		/// <summary>
		/// Description:顺序号
		/// </summary>
		public virtual int Number {
			// The backing field is an int despite its string-style prefix.
			get { return m_strNumber; }
			set { m_strNumber = value; }
		}

		/// <summary>
		/// Description:目的
		/// </summary>
		public virtual string Purpose {
			get { return m_strPurpose; }
			set { m_strPurpose = value; }
		}

		#region IDomainObject 成员

		public override string Type
		{
			get
			{
				return "TMAR";
			}
		}

		#endregion
	}
}
