/*
 * Builds an elbow that behaves as OVALELBA but sets newComIsBOffComponent on the new component.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALELBB : OVALELBA
    {
        public OVALELBB(OPNEMODEL openModel)
            : base(openModel)
        {
            this.newComIsBOffComponent = true;
        }
    }
}
