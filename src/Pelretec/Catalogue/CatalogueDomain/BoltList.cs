using System.ComponentModel;
using Pelretec.FrameWork;


namespace Pelretec.Catalogue.CatalogueDomain 
{
	/// <summary>
	/// 螺栓表已不用.采用螺栓类（bolt）
	/// </summary>
	[DisplayName("螺栓表（Bolt List）")]
	public class BoltList : NodeObject 
	{

		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public BoltList() 
		{
		
		}
		#endregion
		
	}
}
