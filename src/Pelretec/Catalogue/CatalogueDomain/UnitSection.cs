using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Catalogue.CatalogueDomain.PT;

namespace Pelretec.Catalogue.CatalogueDomain
{
	/// <summary>
	/// UnitSection类代表数据结构树中部件段节点。
	/// 部件段类(UnitSection)是数据库数据结构树上中下部分中的上部，是中下部分节点的数据集散地，
	/// 下一级的节点可以是SCTN (型材段)类或GENSEC (普通段)类。
	/// </summary>
	public class UnitSection : NodeObject
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public UnitSection() { }


		/// <summary>
		/// Free-text description of the unit section shown to users.
		/// </summary>
		protected string m_strDescription;
		/// <summary>
		/// 描述
		/// </summary>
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
