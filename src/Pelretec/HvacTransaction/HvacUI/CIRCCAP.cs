/*
 * Closes one end: it sets WKSF to "TRUE" and copies the arrive-side AARR, ARRJ and AVAL into ALEA,
 * LEAJ and LVAL, so both ends share one size and joint.
 */
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Catalogue;
using Pelretec.FrameWork;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class CIRCCAP:HvacComponentsBaseDialog
	{
		public CIRCCAP(OPNEMODEL openModel):
			base(openModel)
		{
			
		}
		protected override void SetParticularDesignParm()
		{
            workedComponent.SetDesparamByDkey("WKSF","TRUE");
            workedComponent.SetDesparamByDkey("ALEA", workedComponent.GetDesparamByDkey("AARR"));
            workedComponent.SetDesparamByDkey("LEAJ", workedComponent.GetDesparamByDkey("ARRJ"));
            workedComponent.SetDesparamByDkey("LVAL", workedComponent.GetDesparamByDkey("AVAL"));
		}
	}
}
