/*
 * Sets WKSF, makes ALEA equal to the AARR field, and gives the leave side the Joint and SizeV of
 * the arrive joint control. The material is the active spec's SheetMaterial.
 */
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Catalogue;
using Pelretec.FrameWork;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class CIRCMESH:HvacComponentsBaseDialog
	{
		public CIRCMESH(OPNEMODEL openModel):
			base(openModel)
		{
			
		}
		protected override void SetParticularDesignParm()
		{
            workedComponent.SetDesparamByDkey("WKSF","TRUE");
            workedComponent.SetDesparamByDkey("ALEA",double.Parse(FindControlByName("AARR").Text));
			EndJointTextBox joint=FindControlByName("ARRJ") as EndJointTextBox;
            workedComponent.SetDesparamByDkey("LEAJ",joint.Joint);
            workedComponent.SetDesparamByDkey("LVAL",joint.SizeV);
		}
		protected override void SetMaterialAndGauge()
		{
			HvacSpec spec=HvacSpecManagger.Instance.ActiveHvacSpec;
            workedComponent.SetDesparamByDkey("MATL",spec.SheetMaterial);
		}
	}
}
