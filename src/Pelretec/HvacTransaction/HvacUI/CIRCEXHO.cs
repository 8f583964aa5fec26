/*
 * Component dialog that HvacUIFactory.CreateDialog can build by reflection from its class name;
 * its SetParticularDesignParm override adds nothing.
 */
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
	/// <summary>
	/// 环形风口
	/// </summary>
	public class CIRCEXHO: HvacComponentsBaseDialog	
	{ 
	
		#region 构造函数
		public CIRCEXHO(OPNEMODEL openModel) : base( openModel)
		{
		}
		#endregion
		protected override void SetParticularDesignParm()
		{
			//不需要作额外的操作
		}
	} 
}
