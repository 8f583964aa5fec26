/*
 * Writes a rectangular component's design parameters from its dialog: A and B sizes and the arrive
 * joint, plus three surface values derived from them. When creating, it also sets WKSF to TRUE
 * after the base initialization.
 */
using Pelretec.Design;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class RECTCAP : HvacComponentsBaseDialog
    {
        public RECTCAP(OPNEMODEL openModel)
            : base(openModel)
        {
        }

        protected override void SetParticularDesignParm()
        {
            // double.Parse throws on empty or non-numeric text, so both size boxes must hold
            // numbers before parameters are written.
            double aSize = double.Parse(FindControlByName("AARR").Text);
            double bSize = double.Parse(FindControlByName("BARR").Text);
            workedComponent.SetDesparamByDkey("ALEA", aSize);
            workedComponent.SetDesparamByDkey("BLEA", bSize);

            EndJointTextBox joint = (FindControlByName("ARRJ") as EndJointTextBox);
            workedComponent.SetDesparamByDkey("LEAJ", joint.Joint);
            workedComponent.SetDesparamByDkey("LVAL", joint.SizeV);
            // The joint band is SizeA × (side + SizeA) × 4 for each side, summed and divided by
            // 1,000,000; with A=400, B=200, SizeA=30: (51600+27600)/1e6 = 0.0792, while sb = 0.08.
            double sa = (joint.SizeA * (aSize + joint.SizeA) * 4 + joint.SizeA * (bSize + joint.SizeA) * 4) / 1000000;
            double sb = aSize * bSize / 1000000;
            workedComponent.SetDesparamByDkey("ISRF", sb);
            // ESRF is one face plus the joint band, and TSRF counts the face twice; in the example
            // that gives 0.1592 and 0.2392.
            workedComponent.SetDesparamByDkey("ESRF", sb + sa);
            workedComponent.SetDesparamByDkey("TSRF", sb * 2 + sa);
        }

        protected override void InitForCreate()
        {
            base.InitForCreate();
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");
        }
    }
}
