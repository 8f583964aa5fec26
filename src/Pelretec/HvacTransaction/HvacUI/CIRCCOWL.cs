/*
 * Sets WKSF and gives the leave side the arrive joint values. On create, ABRA, LENG and BRLE are
 * derived from the AARR field.
 */
using System;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Catalogue;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class CIRCCOWL:HvacComponentsBaseDialog
	{
		public CIRCCOWL(OPNEMODEL openModel):
			base(openModel)
		{
			
		}
		protected override void SetParticularDesignParm()
		{
            workedComponent.SetDesparamByDkey("WKSF","TRUE");
            workedComponent.SetDesparamByDkey("LEAJ", workedComponent.GetDesparamByDkey("ARRJ"));
            workedComponent.SetDesparamByDkey("LVAL", workedComponent.GetDesparamByDkey("AVAL"));
		}
		protected override void InitForCreate()
		{
			base.InitForCreate();

			//设置初始值
			double AARRV=double.Parse(FindControlByName("AARR").Text);
			FindControlByName("ABRA").Text=(AARRV+200).ToString();
			// The int cast truncates the result. For example, AARR 400 gives ABRA 600, LENG
			// (int)(600 × tan 15°) = 160, and BRLE 200.
			FindControlByName("LENG").Text=((int)((AARRV+200)*Math.Tan(Math.PI/12))).ToString();
			FindControlByName("BRLE").Text=(AARRV/2).ToString();
		}
	}
}
