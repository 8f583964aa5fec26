/*
 * Sets STAT, copies the AARR field into ALEA, and writes the literal "MATL" as the material. No
 * gauge lookup is made.
 */
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Catalogue;
using Pelretec.FrameWork;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class CIRCMATL:HvacComponentsBaseDialog
	{
		public CIRCMATL(OPNEMODEL openModel):
			base(openModel)
		{
			
		}
		protected override void SetParticularDesignParm()
		{
            workedComponent.SetDesparamByDkey("STAT","BOP");
            workedComponent.SetDesparamByDkey("ALEA",double.Parse(FindControlByName("AARR").Text));
		}
		protected override void SetMaterialAndGauge()
		{
            workedComponent.SetDesparamByDkey("MATL","MATL");		
		}
	}
}
