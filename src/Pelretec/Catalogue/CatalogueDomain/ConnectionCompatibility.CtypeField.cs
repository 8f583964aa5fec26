using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Catalogue.CatalogueDomain
{
	#region 管件连接匹配

	/// <summary>
	/// A single compatible pair. Only the first two Ctype entries are read by the table.
	/// </summary>
	public partial class ConnectionCompatibility : NodeObject
	{

		#region 成员变量
		protected StdArrayList m_Ctype;
        #endregion

#if false // the constructor and Ctype stand in ConnectionCompatibility.cs, the other file of this partial class
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ConnectionCompatibility()
        {

        }
        #endregion
        #region 属性

        /// <summary>
        /// Ctype may be null, and the table then skips this entry.
        /// </summary>
        public virtual StdArrayList Ctype
		{
			get{return m_Ctype;}
            set { m_Ctype = value; }
		}


		#endregion		
#endif
	}
	#endregion

}
