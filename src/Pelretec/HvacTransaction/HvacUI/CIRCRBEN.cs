/*
 * Base dialog for circular bends, also the base of CIRCTHRS, CIRCFSEG and CIRCFIVS. Creation sets
 * the radius to half the arrive size and sets each end extension to its joint's SizeB when that
 * joint is valid. MoreCheck raises any extension below its joint minimum and rescales a small
 * radius, and it never rejects input. SetParticularDesignParm copies AARR to ALEA, takes the angle
 * from ANGL and turns a zero end flag into 1.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class CIRCRBEN : HvacComponentsBaseDialog
	{
		#region 构造函数
		public CIRCRBEN(OPNEMODEL openModel):base(openModel)
		{
		}

		#endregion

		protected override void InitForCreate()
		{
			base.InitForCreate ();


			string dn = FindControlByName ("AARR").Text;
			// AARR 200 gives a default RADI of 100.
			FindControlByName ("RADI").Text = (double.Parse(dn)/2).ToString();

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
			workedComponent.SetDesparamByDkey ("ALEA", workedComponent.GetDesparamByDkey("AARR"));

			// 设置角度
			workedComponent.Angle = double.Parse (FindControlByName("ANGL").Text);

			double temp = workedComponent.GetDesparamByDkey("ANOT");
			if (temp == 0)
			{
				workedComponent.SetDesparamByDkey ("ANOT", 1);
			}			
			temp = workedComponent.GetDesparamByDkey("LNOT");
			if (temp == 0)
			{
				workedComponent.SetDesparamByDkey ("LNOT", 1);
			}		
		}			

		protected override bool MoreCheck() 
		{
			// Each extension below its joint's SizeB is raised to that value after a warning, and
			// the method still returns true.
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


			DoubleTextBox radi = FindControlByName ("RADI") as DoubleTextBox;
			// A radius under 2 is scaled by the arrive size: RADI 1.5 with AARR 200 becomes 300.
			if (radi.Value < 2 )
			{
				radi.Value = radi.Value * double.Parse(FindControlByName("AARR").Text);
			}


			return true;
		}
	}
}
