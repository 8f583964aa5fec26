/*
 * Sets up a flat-oval straight dialog on RECTSTRA that replaces its extra validation with the
 * flat-oval A/B size check.
 */
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.Design;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALSTRA : RECTSTRA
    {
        public OVALSTRA(OPNEMODEL openModel)
            :base(openModel)
        {

        }

        protected override bool MoreCheck()
        {
            return CheckSizeForABFlatOvalComponent();
        }
    }
}
