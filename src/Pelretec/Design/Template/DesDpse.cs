using System;
using System.ComponentModel;

using Pelretec.FrameWork;
using Pelretec.Design.StructDomain;

namespace Pelretec.Design.Template {
	/// <summary>
	/// A design set that sits under a template. DesTemplate refreshes all of these before its other
	/// children.
	/// </summary>
	public class DesDpse : DesSetBase, ILocalNameObject {
		#region 构造函数
		public DesDpse(){}
		#endregion

		/// <summary>
		/// Description:对应的目录或设计标识
		/// </summary>
		protected ObjectId m_strOrrf;
		/// <summary>
		/// 编辑代码
		/// </summary>
		protected string m_strSkey;
		/// <summary>
		/// 本地名字
		/// </summary>
		protected string m_strLname;
		/// <summary>
		/// 本地名字
		/// </summary>
		public virtual string Lname
		{
			get { return m_strLname; }
			set { m_strLname = value; }
		}

		/// <summary>
		/// 对应的目录或设计标识
		/// </summary>
		public virtual ObjectId Orrf {
			get { return m_strOrrf; }
			set { m_strOrrf = value; }
		}

		/// <summary>
		/// 编辑代码
		/// </summary>
		public virtual string Skey {
			get { return m_strSkey; }
			set { m_strSkey = value; }
    }

    /// <summary>
    /// 得到组成类型
    /// </summary>
    public override string Type
    {
      get
      {
        return "DPSE";
      }
    }

    /// <summary>
    /// 创建上下文句柄策略
    /// </summary>
    /// <returns></returns>
    protected override BaseContextHandleStrategy CreateContext()
    {
      // Rules inside this set are evaluated with the design context strategy, not the template
      // strategy.
      return new ContextHandleStrategyForDesi();
    }
  }
}
