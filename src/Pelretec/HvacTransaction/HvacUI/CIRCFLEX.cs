/*
 * Stores the design parameters of a flexible connector. It sets fixed values for STAT, ARRJ and
 * LEAJ, makes ALEA equal to AARR, and derives two junction angles, a junction distance and a
 * rotation from the offsets, LENG and the extensions. Its material is fixed, and its gauge is
 * taken from the active HVAC specification.
 */
using System;
using System.Windows.Forms;
using Pelretec.Design;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class CIRCFLEX:HvacComponentsBaseDialog
	{
		public CIRCFLEX(OPNEMODEL openModel):
			base(openModel)
		{
			
		}
		protected override void SetParticularDesignParm()
		{			
			double AARR=double.Parse(FindControlByName("AARR").Text);
			double AOFF=double.Parse(FindControlByName("AOFF").Text);
			double BOFF=double.Parse(FindControlByName("BOFF").Text);
			double length=double.Parse(FindControlByName("LENG").Text);
			double AEXT=double.Parse(FindControlByName("AEXT").Text);
			double LEXT=double.Parse(FindControlByName("LEXT").Text);
			// Example: AOFF 30, BOFF 40, LENG 500, AEXT 50 and LEXT 50 give JUNC_DIST 50. Over the
			// remaining 400, the angles are atan2(30, 400) = 4.29 degrees and atan2(40, 400) =
			// 5.71 degrees.
			double JUNC_DIST=Math.Sqrt(BOFF*BOFF+AOFF*AOFF);

			double JUNC_ANGLE_1=Math.Atan2(AOFF,length-AEXT-LEXT)/Math.PI*180;
			double JUNC_ANGLE_2=Math.Atan2( BOFF,length-AEXT-LEXT)/Math.PI*180;
			double ROTATION_ANGLE=0;
			// The rotation stays 0 unless both offsets are nonzero.
			if(AOFF!=0&&BOFF!=0)
				ROTATION_ANGLE=Math.Atan2(AOFF,BOFF);

            workedComponent.SetDesparamByDkey("ALEA",AARR);
            workedComponent.SetDesparamByDkey("STAT","BOP");
            workedComponent.SetDesparamByDkey("ARRJ","FEMA");
            workedComponent.SetDesparamByDkey("LEAJ","FEMA");
            workedComponent.SetDesparamByDkey("DESP75",JUNC_ANGLE_1);
            workedComponent.SetDesparamByDkey("DESP76",JUNC_ANGLE_2);
            workedComponent.SetDesparamByDkey("DESP77",JUNC_DIST);
            workedComponent.SetDesparamByDkey("DESP78",ROTATION_ANGLE);
			
		}
		protected override void SetMaterialAndGauge()
		{
            workedComponent.SetDesparamByDkey("MATL","ALUM");
			HvacSpec spec=HvacSpecManagger.Instance.ActiveHvacSpec;
			double aarr= workedComponent.GetDesparamByDkey("AARR");
			double barr= workedComponent.GetDesparamByDkey("BARR");
			double alea= workedComponent.GetDesparamByDkey("ALEA");
			double blea= workedComponent.GetDesparamByDkey("BLEA");

			// The lookup uses the arrive point's connection type and the four sizes. With no
			// matching item, GAUG keeps its previous value.
			HvacSpecItem item=spec.GetHvacSpecItem(workedComponent.GetArrivePoint().ConnectionType,aarr,barr,alea,blea);
			if(item!=null)
			{
                workedComponent.SetDesparamByDkey("GAUG",item.Gauge);
			}
		}
	}
}
