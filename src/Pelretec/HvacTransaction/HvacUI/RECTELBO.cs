/*
 * Dialog subclass that on create copies the AARR field text into ALEA. When design parameters are
 * set, it copies BARR into BLEA on the component and takes the component's Angle from the ANGL
 * field.
 */
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class RECTELBO : HvacComponentsBaseDialog
	{
		#region construction and distruction
		public RECTELBO(OPNEMODEL openModel):base(openModel)
		{

		}

		#endregion
		#region override methods
		protected override void SetParticularDesignParm()
		{
			workedComponent.SetDesparamByDkey("BLEA",workedComponent.GetDesparamByDkey("BARR"));
			// double.Parse throws if ANGL holds text that is not a number in the current culture.
			workedComponent.Angle = double.Parse(FindControlByName("ANGL").Text);
		}
		protected override void InitForCreate()
		{
			base.InitForCreate();
			FindControlByName("ALEA").Text = FindControlByName("AARR").Text;
		}
		#endregion

		
	}
}
