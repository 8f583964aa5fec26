/*
 * Builds an offset that behaves as OVALOFFS but sets newComIsBOffComponent on the new component.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALOFFB : OVALOFFS
    {
        public OVALOFFB(OPNEMODEL openModel)
            : base(openModel)
        {
            this.newComIsBOffComponent = true;
        }
    }
}
