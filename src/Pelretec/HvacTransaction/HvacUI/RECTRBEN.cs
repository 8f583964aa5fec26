/*
 * Dialog subclass whose create step sets RADI to half of AARR and prefills AEXT and LEXT from the
 * joint SizeB values. Before saving, MoreCheck raises short extensions and rescales a small RADI
 * by AARR. SetParticularDesignParm mirrors AARR and BARR into ALEA and BLEA and reads Angle from
 * ANGL.
 */
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class RECTRBEN : HvacComponentsBaseDialog
	{
		#region construction and distruction
		public RECTRBEN(OPNEMODEL openModel):base(openModel)
		{

		}

		#endregion

		#region override methods
		protected override void InitForCreate()
		{
            //初始化半径
			base.InitForCreate();
			string aSize = FindControlByName("AARR").Text;
			
			// Example: AARR 400 gives RADI 200. double.Parse throws on a blank or non-numeric
			// AARR.
			FindControlByName("RADI").Text = (double.Parse(aSize)/2).ToString();

			EndJointTextBox aJEGControl = FindControlByName("ARRJ") as EndJointTextBox;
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
		protected override void SetParticularDesignParm()
		{
			workedComponent.SetDesparamByDkey("ALEA",workedComponent.GetDesparamByDkey("AARR"));
			workedComponent.SetDesparamByDkey("BLEA",workedComponent.GetDesparamByDkey("BARR"));
			// Angle is parsed from the control text, not from a design parameter.
			workedComponent.Angle = double.Parse(this.FindControlByName("ANGL").Text);

		}
		protected override bool MoreCheck()
		{
			EndJointTextBox aJEGControl = FindControlByName("ARRJ") as EndJointTextBox;
			DoubleTextBox jGControl = FindControlByName("AEXT") as DoubleTextBox;
			// Each extension below its joint's SizeB is raised to that value after a warning,
			// arrive side first.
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

			// A RADI below 2.0 is multiplied by AARR, so RADI 0.5 with AARR 400 becomes 200.
			// Values of 2.0 or more are kept as entered.
			jGControl = FindControlByName("RADI") as DoubleTextBox;
			if(jGControl.Value<2.0)
			{
				jGControl.Value *= double.Parse(FindControlByName("AARR").Text);
			}
			return true;
		}

		#endregion
	}
}
