/*
 * Dialog subclass for a component with three joints, ARRJ, LEAJ and BJNT. On create it copies AARR
 * and BARR into ABRA and BBRA, sets RADI and BRAD to half of AARR, and prefills AEXT, HEIG, LEXT
 * and BEXT from joint SizeB values. MoreCheck raises each of those four values to its joint's
 * minimum with a warning, changes a BANG of exactly 45 to 44.99, and always returns true. At save,
 * ALEA and BLEA mirror AARR and BARR, and Angle comes from ANGL.
 */
using System;
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
namespace Pelretec.HvacTransaction.HvacUI
{
	public class RECTRTHR : HvacComponentsBaseDialog
	{
		#region construction and distruction
		public RECTRTHR(OPNEMODEL openModel):base(openModel)
		{

		}

		#endregion
		#region override methods
		protected override void SetParticularDesignParm()
		{
			workedComponent.SetDesparamByDkey("ALEA",workedComponent.GetDesparamByDkey("AARR"));
			workedComponent.SetDesparamByDkey("BLEA",workedComponent.GetDesparamByDkey("BARR"));
			workedComponent.Angle = double.Parse(FindControlByName("ANGL").Text);
		}

		protected override void InitForCreate()
		{
			
			base.InitForCreate();
			// Both casts assume DoubleTextBox controls; Text is copied as-is into the branch
			// sizes, while Value feeds the radii.
			DoubleTextBox aARR = FindControlByName("AARR") as DoubleTextBox;
			DoubleTextBox bARR = FindControlByName("BARR") as DoubleTextBox;
			FindControlByName("ABRA").Text = aARR.Text;
			FindControlByName("BBRA").Text = bARR.Text;
			// Both radii are halved from AARR, not BARR: AARR 300 puts 150 in RADI and in BRAD.
			FindControlByName("RADI").Text = Convert.ToString(aARR.Value/2);
			FindControlByName("BRAD").Text = Convert.ToString(aARR.Value/2);

			EndJointTextBox aJEGControl = FindControlByName("ARRJ") as EndJointTextBox;
			if(aJEGControl.IsValid)
			{
				FindControlByName("AEXT").Text = aJEGControl.SizeB.ToString();
				// HEIG takes the arrive joint's SizeB as its default and is later checked against
				// the same minimum.
				FindControlByName("HEIG").Text = aJEGControl.SizeB.ToString();
			}
			EndJointTextBox lJEGControl = FindControlByName("LEAJ") as EndJointTextBox;
			if(lJEGControl.IsValid)
			{
				FindControlByName("LEXT").Text = lJEGControl.SizeB.ToString();
			}

			EndJointTextBox bJGControl = FindControlByName("BJNT") as EndJointTextBox;
			if(bJGControl.IsValid)
			{
				FindControlByName("BEXT").Text = bJGControl.SizeB.ToString();
			}
		}
		protected override bool MoreCheck()
		{
			EndJointTextBox aJEGControl = FindControlByName("ARRJ") as EndJointTextBox;
			DoubleTextBox jGControl = FindControlByName("AEXT") as DoubleTextBox;
			if(jGControl.Value<aJEGControl.SizeB)
			{
				MessageBox.Show("根据所选入口型号，当Arrive Extension的值小于"+aJEGControl.SizeB.ToString()+"时，\nArrive Extension的值将被设置为"+aJEGControl.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				jGControl.Value =aJEGControl.SizeB;

				
			}
			// aJEGControl still refers to ARRJ here, so HEIG is compared with the arrive joint's
			// SizeB.
			jGControl = FindControlByName("HEIG") as DoubleTextBox;
			if(jGControl.Value<aJEGControl.SizeB)
			{
				MessageBox.Show("根据所选入口型号，当Second Aext的值小于"+aJEGControl.SizeB.ToString()+"时，\nSecond Aext的值将被设置为"+aJEGControl.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				jGControl.Value =aJEGControl.SizeB;
			}

			aJEGControl = FindControlByName("LEAJ") as EndJointTextBox;
			jGControl = FindControlByName("LEXT") as DoubleTextBox;
			if(jGControl.Value<aJEGControl.SizeB)
			{
				MessageBox.Show("根据所选出口型号，当Leave Extension的值小于"+aJEGControl.SizeB.ToString()+"时，\nLeave Extension的值将被设置为"+aJEGControl.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);

				jGControl.Value =aJEGControl.SizeB;
			}

			// BEXT is checked against the third joint BJNT, not against LEAJ.
			aJEGControl = FindControlByName("BJNT") as EndJointTextBox;
			jGControl = FindControlByName("BEXT") as DoubleTextBox;
			if(jGControl.Value<aJEGControl.SizeB)
			{
				MessageBox.Show("根据所选第三端出口型号，当Second Lext的值小于"+aJEGControl.SizeB.ToString()+"时，\nSecond Lext的值将被设置为"+aJEGControl.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);

				jGControl.Value =aJEGControl.SizeB;
			}

			jGControl = FindControlByName("BANG") as DoubleTextBox;
			// The comparison is exact: only 45.0 becomes 44.99, while 45.0001 or 44.995 pass
			// unchanged.
			if(jGControl.Value==45.0)
			{
				jGControl.Value = 44.99;
			}
			return true;
		}
		#endregion

	
	}
}
