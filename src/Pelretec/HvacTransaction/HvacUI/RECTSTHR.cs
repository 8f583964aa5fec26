/*
 * Keeps paired sizes equal. On create, the AARR text is copied into the ALEA and ABRA boxes; when
 * saving, the stored BARR parameter is copied into BLEA and BBRA.
 */
using System.Windows.Forms;
using Pelretec.Design;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class RECTSTHR : HvacComponentsBaseDialog
    {
        public RECTSTHR(OPNEMODEL openModel)
            : base(openModel)
        {
        }

        protected override void SetParticularDesignParm()
        {
            // BARR is read from the component's parameters rather than from a control, so it must
            // already have been stored.
            double size = workedComponent.GetDesparamByDkey("BARR");
            workedComponent.SetDesparamByDkey("BLEA", size);
            workedComponent.SetDesparamByDkey("BBRA", size);
        }

        protected override void InitForCreate()
        {
            base.InitForCreate();
            // This runs after base.InitForCreate, which the copy depends on to have filled AARR.
            string size = this.FindControlByName("AARR").Text;
            this.FindControlByName("ALEA").Text = size;
            this.FindControlByName("ABRA").Text = size;
        }
    }
}
