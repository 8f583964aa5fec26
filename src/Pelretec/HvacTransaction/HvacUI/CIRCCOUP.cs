/*
 * Coupling dialog settings: SetParticularDesignParm copies the stored AARR value into ALEA, so
 * both ends share one size. It also replaces a zero ANOT or LNOT with 1 and keeps nonzero values.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class CIRCCOUP : HvacComponentsBaseDialog
	{
		#region 构造函数
		public CIRCCOUP(OPNEMODEL openModel):base(openModel)
		{
		}
		#endregion

		protected override void SetParticularDesignParm() 
		{
			workedComponent.SetDesparamByDkey ("ALEA", workedComponent.GetDesparamByDkey("AARR"));

			double temp = workedComponent.GetDesparamByDkey("ANOT");
			if (temp == 0)
			{
				workedComponent.SetDesparamByDkey ("ANOT", 1);
			}			
			temp = workedComponent.GetDesparamByDkey("LNOT");
			if (temp == 0)
			{
				workedComponent.SetDesparamByDkey ("LNOT", 1);
			}		
		}	
	}
}
