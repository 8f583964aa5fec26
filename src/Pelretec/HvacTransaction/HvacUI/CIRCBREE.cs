/*
 * Dialog logic for a circular branch component with arrive, leave and branch ends. On create it
 * fills a default length, offset and end extensions from the arrive size and the joint controls.
 * MoreCheck raises each extension to its joint minimum, then computes direction angles and checks
 * the offset and length limits. It writes DESP75 to DESP78 only when every check passes.
 * SetParticularDesignParm fills in the three end flags.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System;
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class CIRCBREE : HvacComponentsBaseDialog
	{
		#region 构造函数
		public CIRCBREE(OPNEMODEL openModel):base(openModel)
		{
		}
		#endregion

		/// <summary>
		/// A zero ANOT, LNOT or BNOT is replaced by 1, and nonzero values stay as stored.
		/// </summary>
		protected override void SetParticularDesignParm() 
		{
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

			// Defaults scale with the arrive size: AARR 200 gives LENG 400 and AOFF 200. Each
			// extension below is set to its joint's SizeB only when that joint control is valid;
			// otherwise the field keeps its text.
			double diameter = double.Parse (FindControlByName("AARR").Text);
			FindControlByName ("LENG").Text = (2 * diameter) + "";
			FindControlByName ("AOFF").Text = diameter + "";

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

			EndJointTextBox brrJoinCtrl = FindControlByName ("BJNT") as EndJointTextBox;
			if (brrJoinCtrl.IsValid)
			{
				FindControlByName ("BEXT").Text = brrJoinCtrl.SizeB.ToString();
			}
		}

		protected override bool MoreCheck() 
		{
			double diameter = double.Parse (FindControlByName ("AARR").Text);
			double thra = double.Parse (FindControlByName ("ALEA").Text);
			double thrb = double.Parse (FindControlByName ("ABRA").Text);
			double aj = double.Parse (FindControlByName ("AOFF").Text);
			double bj = double.Parse (FindControlByName ("BOFF").Text);
			double dl = double.Parse (FindControlByName ("LENG").Text);
			DoubleTextBox aa = FindControlByName ("AEXT") as DoubleTextBox;
			DoubleTextBox ba = FindControlByName ("LEXT") as DoubleTextBox;
			DoubleTextBox bb = FindControlByName ("BEXT") as DoubleTextBox;


#region 是否具有足够的连接长度

			// The extensions are fixed first so the angles and the length check below use the
			// raised values. A raised value stays in its control even if a later check fails.
			EndJointTextBox arrCtrl = FindControlByName ("ARRJ") as EndJointTextBox;
			if (aa.Value < arrCtrl.SizeB)
			{
				MessageBox.Show ("根据所选入口型号，当Arrive Extension的值小于"+arrCtrl.SizeB.ToString()+
					"时，\nArrive Extension的值将被设置为"+arrCtrl.SizeB.ToString(),"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				aa.Value = arrCtrl.SizeB;
			}


			EndJointTextBox leaCtrl = FindControlByName ("LEAJ") as EndJointTextBox;
			if (ba.Value < leaCtrl.SizeB)
			{
				MessageBox.Show ("根据所选出口型号，当Leave Extension的值小于"+leaCtrl.SizeB.ToString()+
					"时，\nLeave Extension的值将被设置为"+leaCtrl.SizeB.ToString(),"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				ba.Value =leaCtrl.SizeB;
			}

			EndJointTextBox brrJoinCtrl = FindControlByName ("BJNT") as EndJointTextBox;
			if (bb.Value < brrJoinCtrl.SizeB)
			{
				MessageBox.Show ("根据所选第三端出口型号，当Second Lext的值小于"+brrJoinCtrl.SizeB.ToString()+
					"时，\nSecond Lext的值将被设置为"+brrJoinCtrl.SizeB.ToString(),"提示",
					MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				bb.Value = brrJoinCtrl.SizeB;
			}


#endregion

#region 设置角度
			// Each direction is atan2 of an offset over the straight run left between the
			// extensions, in degrees: aj 100 over a run of 100 gives 45.
			double LADirection = Math.Atan2 (aj,(dl - aa.Value - ba.Value))/Math.PI*180;
			double LBDirection = Math.Atan2 (bj,(dl - aa.Value - ba.Value))/Math.PI*180;
			double JoinLength = Math.Sqrt (aj*aj + bj*bj);
			// JoinAngle stays 0 unless both offsets are nonzero; aj 100 and bj 100 give a
			// JoinLength of about 141.4 and a JoinAngle of 45.
			double JoinAngle = 0;
			if (aj != 0 && bj != 0)
			{
				JoinAngle = Math.Atan2 (bj,aj)/Math.PI*180;
			}
#endregion

#region 数据检验

			// The minimum A offset grows with the two sizes: ALEA 200 and ABRA 100 give 300/4 + 25
			// = 100.
			double mj = (thra + thrb)/4 + 25;
			if (aj < mj)
			{
				MessageBox.Show ("根据输入数据，Aoffset的值不能小于"
					+mj.ToString(),"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}


			// The B offset may go either way but no further than half the arrive size, for example
			// ±100 for AARR 200.
			double b1 = diameter/2;
			if (Math.Abs(bj) > b1)
			{
				MessageBox.Show ("根据输入数据，Boffset的值不能大于"
					+b1.ToString(),"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			// Length must cover the arrive size, the arrive extension, the larger of the other two
			// extensions and 50: 200 + 50 + max(40, 60) + 50 = 360.
			double ls = diameter + aa.Value + Math.Max(ba.Value,bb.Value) + 50;
			if (dl < ls)
			{
				MessageBox.Show ("根据输入数据，Length的值不能小于"
					+ls.ToString(),"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
#endregion

			// These are reached only after all checks pass, so a failed check writes no DESP
			// values.
			workedComponent.SetDesparamByDkey ("DESP75", LADirection);
			workedComponent.SetDesparamByDkey ("DESP76", LBDirection);
			workedComponent.SetDesparamByDkey ("DESP77", JoinLength);
			workedComponent.SetDesparamByDkey ("DESP78", JoinAngle);
			return true;
		}


	}

}
