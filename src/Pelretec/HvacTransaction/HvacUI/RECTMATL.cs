/*
 * Dialog that writes only the A and B sizes as design parameters, marks new components with STAT
 * set to BOP, and overrides material handling so MATL holds the fixed text "MATL".
 */
using Pelretec.Design;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class RECTMATL : HvacComponentsBaseDialog
    {
        public RECTMATL(OPNEMODEL openModel)
            : base(openModel)
        {
        }

        protected override void SetParticularDesignParm()
        {
            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
            workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));
        }

        protected override void InitForCreate()
        {
            base.InitForCreate();
            // Runs after the base initialization, so the base cannot overwrite this value.
            workedComponent.SetDesparamByDkey("STAT", "BOP");
        }

        protected override void SetMaterialAndGauge()
        {
            workedComponent.SetDesparamByDkey("MATL", "MATL");
        }
    }
}
