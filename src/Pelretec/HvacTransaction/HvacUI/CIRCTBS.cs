/*
 * Adds no component-specific parameters; the empty override leaves the base dialog's behaviour
 * unchanged.
 */
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Catalogue;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class CIRCTBS:HvacComponentsBaseDialog
	{
		public CIRCTBS(OPNEMODEL openModel):
			base(openModel)
		{
			
		}
		protected override void SetParticularDesignParm()
		{
		}
	}
}
