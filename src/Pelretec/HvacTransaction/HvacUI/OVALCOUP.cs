/*
 * Sets up a flat-oval coupling dialog. On write ALEA and BLEA are copied from the AARR and BARR
 * boxes so both ends match, and the extra validation is only the base flat-oval A/B size check.
 */
using System.Windows.Forms;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALCOUP : HvacComponentsBaseDialog
    {
        public OVALCOUP(OPNEMODEL openModel)
            : base(openModel)
        {
        }

        protected override void SetParticularDesignParm()
        {
			workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
			workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));

        }

        protected override bool MoreCheck()
        {
           return CheckSizeForABFlatOvalComponent();
        }
    }
}
