/*
 * Component dialog HvacUIFactory.CreateDialog can build by reflection from its class name, passing
 * the open mode to the base; SetParticularDesignParm is empty.
 */
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
	/// <summary>
	/// 环行送风口
	/// </summary>
	public class CIRCINHO: HvacComponentsBaseDialog
	{ 
	
		#region 构造函数
		public CIRCINHO(OPNEMODEL openModel) : base( openModel)
		{
		}
		#endregion
		
		protected override void SetParticularDesignParm()
		{
			//不需要作额外的操作
		}
	}		
}
