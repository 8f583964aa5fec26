/*
 * Dialog with no parameters of its own to write; everything is left to the base dialog.
 */
using Pelretec.Design;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class RECTTBS : HvacComponentsBaseDialog
    {
        public RECTTBS(OPNEMODEL openModel)
            : base(openModel)
        {
        }

        protected override void SetParticularDesignParm()
        {
        }
    }
}
