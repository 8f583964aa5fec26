/*
 * Sets up a flat-oval taper dialog on RECTTAPR: the extra validation runs the base check, then
 * returns the flat-oval size check's result.
 */
using System.Windows.Forms;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALTAPR : RECTTAPR
    {
        public OVALTAPR(OPNEMODEL openModel):base(openModel)
        {
        }

		protected override bool MoreCheck()
		{
			base.MoreCheck();
			return CheckSizeForABFlatOvalComponent();
		}
    }
}
