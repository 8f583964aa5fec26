/*
 * Sets up a flat-oval offset dialog. On create it widens both throat boxes by (AARR − BARR)/2 ·
 * tan(22.5°), truncated to an integer. Before writing it runs the size check, then derives the
 * offset angle from length, throats and offset. Angles above 45 degrees are refused; any other
 * angle is stored in both ANGL and Angle. On write ALEA/BLEA copy AARR/BARR, and a zero ANOT or
 * LNOT is written as 1.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALOFFS : HvacComponentsBaseDialog
    {
        public OVALOFFS(OPNEMODEL openModel):base(openModel)
        {
        }

		protected override void SetParticularDesignParm()
		{
			workedComponent.SetDesparamByDkey("ALEA",double.Parse(FindControlByName("AARR").Text));
			workedComponent.SetDesparamByDkey("BLEA",double.Parse(FindControlByName("BARR").Text));

			// Set ANOT and LNOT if they are equal zero.
			double anot = double.Parse(FindControlByName("ANOT").Text);
			// Only a zero entry is written to the key, as 1; a nonzero box value is not written by
			// this method.
			if (anot == 0)
			{
				workedComponent.SetDesparamByDkey("ANOT",1);
			}

			double lnot = double.Parse(FindControlByName("LNOT").Text);
			if (lnot == 0)
			{
				workedComponent.SetDesparamByDkey("LNOT",1);
			}
		}

		protected override void InitForCreate()
		{
			base.InitForCreate();
			double ala = double.Parse(FindControlByName("AARR").Text);
			double bla = double.Parse(FindControlByName("BARR").Text);
			Control acontrol = FindControlByName("ATHR");
			Control bcontrol = FindControlByName("LTHR");

			// AARR 600, BARR 400 and ATHR 100 give 100 + 100 × 0.414 ≈ 141.4, which the int cast
			// truncates to 141.
			acontrol.Text = ((int)(double.Parse(acontrol.Text) + (ala - bla) / 2 * Math.Tan(Math.PI / 8))).ToString();
			bcontrol.Text = ((int)(double.Parse(bcontrol.Text) + (ala - bla) / 2 * Math.Tan(Math.PI / 8))).ToString();
		}

		protected override bool MoreCheck()
		{
			if (!CheckSizeForABFlatOvalComponent())
			{
				return false;
			}

			double leng = double.Parse(FindControlByName("LENG").Text);
			double athr = double.Parse(FindControlByName("ATHR").Text);
			double lthr = double.Parse(FindControlByName("LTHR").Text);
			double aoff = double.Parse(FindControlByName("AOFF").Text);
			// The angle is 90 minus atan(straight length / offset) in degrees: LENG 500, ATHR 100,
			// LTHR 100 and AOFF 300 give 90 − 45 = 45, the largest accepted.
			double angl = 90 - Math.Atan((leng - athr - lthr) / aoff) / Math.PI * 180;
			if (angl > 45)
			{
				MessageBox.Show("根据输入数据计算出的偏移角为"+ angl.ToString() +"度。\n该管件允许最大角为45度。","错误",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				return false;
			}
			else
			{
				// The angle is written to the design key and to the Angle property alike.
				workedComponent.SetDesparamByDkey("ANGL", angl);
				workedComponent.Angle = angl;
			}
	
			return true;
        }
    }
}
