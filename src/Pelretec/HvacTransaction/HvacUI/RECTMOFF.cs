/*
 * Dialog subclass that copies the AARR text into ALEA as a starting value on create, and copies
 * BARR into BLEA when design parameters are set; ALEA keeps whatever the field holds.
 */
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
namespace Pelretec.HvacTransaction.HvacUI
{
	public class RECTMOFF : HvacComponentsBaseDialog
	{
		#region construction and distruction
		public RECTMOFF(OPNEMODEL openModel):base(openModel)
		{

		}

		#endregion
		#region override methods
		protected override void SetParticularDesignParm()
		{
			workedComponent.SetDesparamByDkey("BLEA",workedComponent.GetDesparamByDkey("BARR"));
		}
		protected override void InitForCreate()
		{
			base.InitForCreate();
			string aSize = FindControlByName("AARR").Text;
			
			// Only the initial value is copied, so later edits to AARR do not update ALEA.
			FindControlByName("ALEA").Text = aSize;
		}

		#endregion
	}
}
