/*
 * Flexible-bend dialog hooks. They set the leave size from AARR, fixed STAT and joint values, and
 * Angle from the ANGL field. The material is fixed, and the gauge is looked up in the active spec
 * as for the straight flexible connector. On create, RADI defaults to half of AARR.
 */
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Catalogue;
using Pelretec.FrameWork;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class CIRCFLXB:HvacComponentsBaseDialog
	{
		public CIRCFLXB(OPNEMODEL openModel):
			base(openModel)
		{
			
		}
		protected override void SetParticularDesignParm()
		{
            workedComponent.SetDesparamByDkey("ALEA",double.Parse(FindControlByName("AARR").Text));
            workedComponent.SetDesparamByDkey("STAT","BOP");
            workedComponent.SetDesparamByDkey("ARRJ","FEMA");
            workedComponent.SetDesparamByDkey("LEAJ","FEMA");
			workedComponent.Angle=double.Parse(FindControlByName("ANGL").Text);
		}
		protected override void SetMaterialAndGauge()
		{
            workedComponent.SetDesparamByDkey("MATL","ALUM");
			HvacSpec spec=HvacSpecManagger.Instance.ActiveHvacSpec;
			double aarr= workedComponent.GetDesparamByDkey("AARR");
			double barr= workedComponent.GetDesparamByDkey("BARR");
			double alea= workedComponent.GetDesparamByDkey("ALEA");
			double blea= workedComponent.GetDesparamByDkey("BLEA");

			HvacSpecItem item=spec.GetHvacSpecItem(workedComponent.GetArrivePoint().ConnectionType,aarr,barr,alea,blea);
			if(item!=null)
			{
                workedComponent.SetDesparamByDkey("GAUG",item.Gauge);
			}
		}
		protected override bool MoreCheck()
		{
			// An extension below 50 is allowed only if the user answers Yes to the prompt.
			double AARJ=double.Parse(FindControlByName("AEXT").Text);
			double LEJ=double.Parse(FindControlByName("LEXT").Text);
			if(AARJ<50)
			{
				if(MessageBox.Show("Arrive Extension的值小于50，是否继续？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question)!=DialogResult.Yes)
					return false;
			}
			if(LEJ<50)
			{
				if(MessageBox.Show("Leave Extension的值小于50，是否继续？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question)!=DialogResult.Yes)
					return false;
			}
			Control cr=FindControlByName("RADI");
			double value=double.Parse(cr.Text);
			// A RADI below 2 is taken as a multiple of AARR and turned into a length. For example,
			// 0.5 with an AARR of 400 becomes 200, while values of 2 or more are kept as absolute
			// lengths.
			if(value<2)
				cr.Text=(value*double.Parse(FindControlByName("AARR").Text)).ToString();
			return true;
		}
		protected override void InitForCreate()
		{
			base.InitForCreate();
			FindControlByName("RADI").Text=(0.5*double.Parse(FindControlByName("AARR").Text)).ToString();
		}
	}
}
