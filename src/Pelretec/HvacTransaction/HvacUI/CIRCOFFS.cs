/*
 * Offset dialog for circular duct. Creation lengthens the two end fields by a 22.5 degree
 * allowance. MoreCheck derives the offset angle from the length, the end fields and the offset,
 * rejects anything over 45 degrees and stores the rest as ANGL. SetParticularDesignParm copies
 * AARR to ALEA and turns a zero end flag into 1.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System;
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class CIRCOFFS : HvacComponentsBaseDialog
	{
		#region 构造函数
		public CIRCOFFS(OPNEMODEL openModel):base(openModel)
		{
		}
		#endregion

		protected override void SetParticularDesignParm() 
		{
			workedComponent.SetDesparamByDkey ("ALEA", workedComponent.GetDesparamByDkey("AARR"));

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
		protected override void InitForCreate()
		{
			base.InitForCreate ();

			Control athrCtrl = FindControlByName ("ATHR");
			Control lthrCtrl = FindControlByName ("LTHR");
			double al = double.Parse (FindControlByName ("AARR").Text);
			// This adds half the size times tan 22.5° (about 0.414), with degrees turned into
			// radians, then truncates to an integer: AARR 200 and ATHR 50 give 50 + 41.4, which
			// becomes 91.
			athrCtrl.Text = (int)(double.Parse(athrCtrl.Text) + al/2 * Math.Tan (22.5/360*2*Math.PI)) + "";
			lthrCtrl.Text = (int)(double.Parse(lthrCtrl.Text) + al/2 * Math.Tan (22.5/360*2*Math.PI)) + "";
		}

		protected override bool MoreCheck() 
		{
			double dl = double.Parse (FindControlByName ("LENG").Text);
			double da = double.Parse (FindControlByName ("ATHR").Text);
			double db = double.Parse (FindControlByName ("LTHR").Text);
			double aj = double.Parse (FindControlByName ("AOFF").Text);
			// This is the angle between the offset line and the run: LENG 500, ATHR 100, LTHR 100
			// and AOFF 100 give 90 − atan(3), about 18.4, which passes.
			double ad = 90 - Math.Atan ((dl - da -db)/aj)/Math.PI*180;
			if (ad > 45)
			{
				MessageBox.Show ("根据所填数据计算所得偏移角为：" + ad.ToString()+
					"\n允许最大偏移角为45度!","错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			workedComponent.SetDesparamByDkey ("ANGL", ad);
			return true;
		}
	}
}
