/*
 * Straight duct dialog: SetParticularDesignParm copies the stored AARR value into ALEA so both
 * ends carry the same size.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class CIRCSTRA : HvacComponentsBaseDialog
	{
		#region 构造函数
		public CIRCSTRA(OPNEMODEL openModel):base(openModel)
		{
		}
		#endregion

		protected override void SetParticularDesignParm() 
		{
			workedComponent.SetDesparamByDkey ("ALEA", workedComponent.GetDesparamByDkey("AARR"));
		}		
	}
}
