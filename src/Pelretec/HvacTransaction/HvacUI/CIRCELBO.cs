/*
 * Elbow dialog settings: ALEA is taken from the AARR control text rather than the stored value,
 * and SEGS is fixed at 4. The component angle comes from the ANGL control, and a zero ANOT or LNOT
 * becomes 1.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class CIRCELBO : HvacComponentsBaseDialog
	{
		#region 构造函数
		public CIRCELBO(OPNEMODEL openModel):base(openModel)
		{
		}
		#endregion

		protected override void SetParticularDesignParm() 
		{
			workedComponent.SetDesparamByDkey ("ALEA", double.Parse(FindControlByName("AARR").Text));
			workedComponent.SetDesparamByDkey ("SEGS", 4);

			// 设置角度
			workedComponent.Angle = double.Parse (FindControlByName("ANGL").Text);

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
