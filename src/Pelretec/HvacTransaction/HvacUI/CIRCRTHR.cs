/*
 * Dialog for a circular component with arrive, leave and branch ends and separate main and branch
 * radii. Creation copies the arrive size to ABRA and sets both radii to half of it. It sets AEXT
 * and HEIG from the arrive joint, LEXT from the leave joint and BEXT from the branch joint.
 * MoreCheck raises each of these four fields to its joint minimum and always accepts.
 * SetParticularDesignParm copies AARR to ALEA, takes the angle from ANGL and turns a zero end flag
 * into 1.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class CIRCRTHR : HvacComponentsBaseDialog
	{
		#region 构造函数
		public CIRCRTHR(OPNEMODEL openModel):base(openModel)
		{
		}
		#endregion

		/// <summary>
		/// Here BNOT is defaulted along with ANOT and LNOT, because this component has a third end.
		/// </summary>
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
			temp = workedComponent.GetDesparamByDkey("BNOT");
			if (temp == 0)
			{
				workedComponent.SetDesparamByDkey ("BNOT", 1);
			}
		}	

		protected override void InitForCreate()
		{
			base.InitForCreate ();

			DoubleTextBox al = FindControlByName ("AARR") as DoubleTextBox;
			FindControlByName ("ABRA").Text = al.Text;
			// AARR 200 gives ABRA 200 and both RADI and BRAD 100; ABRA copies the raw text, not
			// the parsed value.
			FindControlByName ("RADI").Text = (al.Value/2).ToString();
			FindControlByName ("BRAD").Text = (al.Value/2).ToString();


			EndJointTextBox arrCtrl = FindControlByName ("ARRJ") as EndJointTextBox;
			if (arrCtrl.IsValid)
			{
				// HEIG shares the arrive joint's SizeB with AEXT, and MoreCheck holds both fields
				// to that minimum.
				FindControlByName ("AEXT").Text = arrCtrl.SizeB.ToString();
				FindControlByName ("HEIG").Text = arrCtrl.SizeB.ToString();
			}

			EndJointTextBox leaCtrl = FindControlByName ("LEAJ") as EndJointTextBox;
			if (leaCtrl.IsValid)
			{
				FindControlByName ("LEXT").Text = leaCtrl.SizeB.ToString();
			}

			EndJointTextBox brrJoinCtrl = FindControlByName ("BJNT") as EndJointTextBox;
			if (brrJoinCtrl.IsValid)
			{
				FindControlByName ("BEXT").Text = brrJoinCtrl.SizeB.ToString();
			}
		}

		protected override bool MoreCheck() 
		{

			EndJointTextBox arrCtrl = FindControlByName ("ARRJ") as EndJointTextBox;
			DoubleTextBox aaCtrl = FindControlByName ("AEXT") as DoubleTextBox;
			if (aaCtrl.Value < arrCtrl.SizeB)
			{
				MessageBox.Show ("根据所选入口型号，当Arrive Extension的值小于"+arrCtrl.SizeB.ToString()+
					"时，\nArrive Extension的值将被设置为"+arrCtrl.SizeB.ToString(),"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				aaCtrl.Value = arrCtrl.SizeB;
			}
			// HEIG is checked against the arrive joint, not the branch joint.
			DoubleTextBox heigCtrl = FindControlByName ("HEIG") as DoubleTextBox;
			if (heigCtrl.Value < arrCtrl.SizeB)
			{
				MessageBox.Show ("根据所选入口型号，当Second Aext的值小于"+arrCtrl.SizeB.ToString()+
					"时，\nSecond Aext的值将被设置为"+arrCtrl.SizeB.ToString(),"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				heigCtrl.Value = arrCtrl.SizeB;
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


			// The branch extension BEXT is held to the SizeB of the BJNT joint.
			EndJointTextBox brrJoinCtrl = FindControlByName ("BJNT") as EndJointTextBox;
			DoubleTextBox bArrCtrl = FindControlByName ("BEXT") as DoubleTextBox;
			if (bArrCtrl.Value < brrJoinCtrl.SizeB)
			{
				MessageBox.Show ("根据所选第三端出口型号，当Second Lext的值小于"+brrJoinCtrl.SizeB.ToString()+
					"时，\nSecond Lext的值将被设置为"+brrJoinCtrl.SizeB.ToString(),"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				bArrCtrl.Value = brrJoinCtrl.SizeB;
			}

			// No condition in this method returns false.
			return true;

		}
	}
}
