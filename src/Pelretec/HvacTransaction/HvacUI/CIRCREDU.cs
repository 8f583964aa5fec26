/*
 * Reducer dialog for circular duct. Creation sets both end extensions to their joint sizes.
 * MoreCheck raises an extension that is below its joint minimum and always accepts.
 * SetParticularDesignParm reads the offsets, length and extensions from the controls and stores
 * two direction angles, the offset distance and its angle in DESP75 to DESP78. It then sets both
 * end flags to 1.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System;
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class CIRCREDU : HvacComponentsBaseDialog
	{
		#region 构造函数
		public CIRCREDU(OPNEMODEL openModel):base(openModel)
		{
		}
		#endregion

		protected override void InitForCreate()
		{
			base.InitForCreate ();

			EndJointTextBox arrCtrl = FindControlByName ("ARRJ") as EndJointTextBox;
			if (arrCtrl.IsValid)
			{
				FindControlByName ("AEXT").Text = arrCtrl.SizeB.ToString();
			}

			EndJointTextBox leaCtrl = FindControlByName ("LEAJ") as EndJointTextBox;
			if (leaCtrl.IsValid)
			{
				FindControlByName ("LEXT").Text = leaCtrl.SizeB.ToString();
			}
		}
		
		protected override void SetParticularDesignParm() 
		{
			double aj = double.Parse (FindControlByName ("AOFF").Text);
			double bj = double.Parse (FindControlByName ("BOFF").Text);
			double dl = double.Parse (FindControlByName ("LENG").Text);
			double dA = double.Parse (FindControlByName ("AEXT").Text);
			double dB = double.Parse (FindControlByName ("LEXT").Text);
			
			// Each value is the angle in degrees of an offset against the run left after both
			// extensions: AOFF 100 with LENG 300, AEXT 100 and LEXT 100 gives atan2(100, 100) =
			// 45.
			double LADirection = Math.Atan2 (aj,(dl - dA - dB))/Math.PI*180;
			double LBDirection = Math.Atan2 (bj,(dl - dA - dB))/Math.PI*180;

			// This is the offset distance in the A–B plane: aj 30 and bj 40 give a length of 50
			// and, below, an angle of about 53.1 degrees.
			double JoinLength = Math.Sqrt (aj*aj + bj*bj);
			double JoinAngle = 0;
			// When both offsets are nonzero, atan2 is used. A single zero offset picks the angle
			// of the axis it lies on: positive B gives 90, negative B −90, positive A 0 and
			// negative A 180. Both zero keep 0.
			if (aj != 0 && bj != 0)
			{
				JoinAngle = Math.Atan2 (bj,aj)/Math.PI*180;
			}
			else if (bj > 0 && aj == 0)
			{
				JoinAngle = 90;
			}
			else if (bj < 0 && aj == 0)
			{
				JoinAngle = -90;
			}
			else if (aj > 0 && bj == 0)
			{
				JoinAngle = 0;
			}
			else if (aj < 0 && bj == 0)
			{
				JoinAngle = 180;
			}

			workedComponent.SetDesparamByDkey ("DESP75", LADirection);
			workedComponent.SetDesparamByDkey ("DESP76", LBDirection);
			workedComponent.SetDesparamByDkey ("DESP77", JoinLength);
			workedComponent.SetDesparamByDkey ("DESP78", JoinAngle);
			// Unlike the other dialogs, both end flags are set to 1 whatever value was stored.
			workedComponent.SetDesparamByDkey ("ANOT", 1);
			workedComponent.SetDesparamByDkey ("LNOT", 1);
		}	

		
		protected override bool MoreCheck() 
		{
			// This always returns true: short extensions are corrected in their controls rather
			// than rejected.
			EndJointTextBox arrCtrl = FindControlByName ("ARRJ") as EndJointTextBox;
			DoubleTextBox aaCtrl = FindControlByName ("AEXT") as DoubleTextBox;
			if (aaCtrl.Value < arrCtrl.SizeB)
			{
				MessageBox.Show ("根据所选入口型号，当Arrive Extension的值小于"+arrCtrl.SizeB.ToString()+
					"时，\nArrive Extension的值将被设置为"+arrCtrl.SizeB.ToString(),"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				aaCtrl.Value = arrCtrl.SizeB;
			}


			EndJointTextBox leaCtrl = FindControlByName ("LEAJ") as EndJointTextBox;
			DoubleTextBox baCtrl = FindControlByName ("LEXT") as DoubleTextBox;
			if (baCtrl.Value < leaCtrl.SizeB)
			{
				MessageBox.Show ("根据所选出口型号，当Leave Extension的值小于"+leaCtrl.SizeB.ToString()+
					"时，\nLeave Extension的值将被设置为"+leaCtrl.SizeB.ToString(),"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			    baCtrl.Value =leaCtrl.SizeB;
			}
			return true;
		}
	}
}
