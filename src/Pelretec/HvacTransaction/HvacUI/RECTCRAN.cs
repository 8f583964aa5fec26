/*
 * Dialog subclass for one HVAC component that keeps both end extensions at least as long as their
 * joint type requires. On create it prefills AEXT and LEXT from the SizeB of the ARRJ and LEAJ
 * joint controls. MoreCheck raises either value to that SizeB, with a warning.
 * SetParticularDesignParm copies AARR and BARR into ALEA and BLEA. All three are overrides, so
 * HvacComponentsBaseDialog decides when they run.
 */
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
namespace Pelretec.HvacTransaction.HvacUI
{
	public class RECTCRAN : HvacComponentsBaseDialog
	{
		#region construction and distruction
		public RECTCRAN(OPNEMODEL openModel):base(openModel)
		{
		
		}

		#endregion

		#region override methods
		protected override void SetParticularDesignParm()
		{
			// ALEA and BLEA are not read from controls here; they always mirror AARR and BARR, so
			// the leave size equals the arrive size.
			workedComponent.SetDesparamByDkey("ALEA",workedComponent.GetDesparamByDkey("AARR"));
			workedComponent.SetDesparamByDkey("BLEA",workedComponent.GetDesparamByDkey("BARR"));
		}
		protected override void InitForCreate()
		{
			base.InitForCreate();
			EndJointTextBox aJEGControl = FindControlByName("ARRJ") as EndJointTextBox;
			// An invalid joint leaves AEXT as it was; MoreCheck still raises it to the joint's
			// SizeB before saving.
			if(aJEGControl.IsValid)
			{
				FindControlByName("AEXT").Text = aJEGControl.SizeB.ToString();
			}
			EndJointTextBox lJEGControl = FindControlByName("LEAJ") as EndJointTextBox;
			if(lJEGControl.IsValid)
			{
				FindControlByName("LEXT").Text = lJEGControl.SizeB.ToString();
			}
		}

		protected override bool MoreCheck()
		{
			EndJointTextBox aJEGControl = FindControlByName("ARRJ") as EndJointTextBox;
			DoubleTextBox jGControl = FindControlByName("AEXT") as DoubleTextBox;
			// Example: SizeB 30 and AEXT 10 shows the warning and sets AEXT to 30, while equal
			// values pass silently.
			if(jGControl.Value<aJEGControl.SizeB)
			{
				MessageBox.Show("根据所选入口型号，当Arrive Extension的值小于"+aJEGControl.SizeB.ToString()+"时，\nArrive Extension的值将被设置为"+aJEGControl.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				jGControl.Value =aJEGControl.SizeB;
			}

			aJEGControl = FindControlByName("LEAJ") as EndJointTextBox;
			jGControl = FindControlByName("LEXT") as DoubleTextBox;
			if(jGControl.Value<aJEGControl.SizeB)
			{
				MessageBox.Show("根据所选出口型号，当Leave Extension的值小于"+aJEGControl.SizeB.ToString()+"时，\nLeave Extension的值将被设置为"+aJEGControl.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);

				jGControl.Value =aJEGControl.SizeB;
			}
			// Always true, because a short extension is corrected rather than rejected.
			return true;
		}
		#endregion
	}
}
