/*
 * Dialog subclass that adds one rule to the base dialog: when design parameters are set, ALEA and
 * BLEA on the component are copied from AARR and BARR, so both ends get the same size.
 */
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class RECTSTRA : HvacComponentsBaseDialog
	{
		#region construction and distruction
		public RECTSTRA(OPNEMODEL openModel):base(openModel)
		{

		}

		#endregion
		#region override methods
		protected override void SetParticularDesignParm()
		{
			workedComponent.SetDesparamByDkey("ALEA",workedComponent.GetDesparamByDkey("AARR"));
			workedComponent.SetDesparamByDkey("BLEA",workedComponent.GetDesparamByDkey("BARR"));
		}

		#endregion
	}
}
