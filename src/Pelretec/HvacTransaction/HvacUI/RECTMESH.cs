/*
 * Writes a rectangular component's A and B sizes and arrive-joint values from its dialog. It takes
 * the material from the active HVAC spec and sets WKSF to TRUE for new components.
 */
using Pelretec.Design;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class RECTMESH : HvacComponentsBaseDialog
    {
        public RECTMESH(OPNEMODEL openModel)
            : base(openModel)
        {
        }

        protected override void SetParticularDesignParm()
        {
            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
            workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));
            // The ARRJ control must be an EndJointTextBox; otherwise the as-cast gives null and
            // the following lines throw.
            EndJointTextBox joint = (FindControlByName("ARRJ") as EndJointTextBox);
            workedComponent.SetDesparamByDkey("LEAJ", joint.Joint);
            workedComponent.SetDesparamByDkey("LVAL", joint.SizeV);
        }

        protected override void SetMaterialAndGauge()
        {
            // The material is read when parameters are written, so it follows whichever spec is
            // active at that moment, not the one active when the dialog opened.
            HvacSpec hvacSpec = HvacSpecManagger.Instance.ActiveHvacSpec;
            workedComponent.SetDesparamByDkey("MATL", hvacSpec.SheetMaterial);
        }

        protected override void InitForCreate()
        {
            base.InitForCreate();
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");
        }
    }
}
