/*
 * Dialog subclass whose create step prefills AEXT and LEXT from the ARRJ and LEAJ joint SizeB
 * values. MoreCheck first raises those extensions to the joint minimum, then rejects geometry that
 * fails two tests. Each side's summed radii are compared with a distance computed from LENG, the
 * sizes, the offsets and the extensions. BRAD and DRAD are then capped by an end size plus a
 * radius. SetParticularDesignParm copies only BARR into BLEA, so ALEA keeps its field value.
 */
using System;
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
namespace Pelretec.HvacTransaction.HvacUI
{
	public class RECTSWAN : HvacComponentsBaseDialog
	{
		#region construction and distruction
		public RECTSWAN(OPNEMODEL openModel):base(openModel)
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

			EndJointTextBox aJEGControl = FindControlByName("ARRJ") as EndJointTextBox;
			DoubleTextBox sFEGControl = FindControlByName("AEXT") as DoubleTextBox;
			if(aJEGControl.IsValid)
			{
				
				sFEGControl.Value = aJEGControl.SizeB;
			}
			aJEGControl = FindControlByName("LEAJ") as EndJointTextBox;
			sFEGControl =  FindControlByName("LEXT") as DoubleTextBox;
			if(aJEGControl.IsValid)
			{
				
				sFEGControl.Value = aJEGControl.SizeB;
			}
		}
		protected override bool MoreCheck()
		{
			EndJointTextBox aJEGControl = FindControlByName("ARRJ") as EndJointTextBox;
			DoubleTextBox sFEGControl = FindControlByName("AEXT") as DoubleTextBox;
			if(sFEGControl.Value<aJEGControl.SizeB)
			{
				MessageBox.Show("根据所选入口型号，当Arrive Extension的值小于"+aJEGControl.SizeB.ToString()+"时，\nArrive Extension的值将被设置为"+aJEGControl.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				sFEGControl.Value =aJEGControl.SizeB;
			}

			EndJointTextBox lJEGControl = FindControlByName("LEAJ") as EndJointTextBox;
			DoubleTextBox lFEGControl =FindControlByName("LEXT") as DoubleTextBox;
			if(lFEGControl.Value<lJEGControl.SizeB)
			{
				MessageBox.Show("根据所选出口型号，当Leave Extension的值小于"+lJEGControl.SizeB.ToString()+"时，\nLeave Extension的值将被设置为"+lJEGControl.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);

				lFEGControl.Value =lJEGControl.SizeB;
			}

			#region 检查长度
			// Every one of these fields is parsed from text, so a blank or non-numeric entry
			// throws before any message is shown.
			double length	      = double.Parse(FindControlByName("LENG").Text);
			double aarr			  = double.Parse(FindControlByName("AARR").Text);
			double rADIControl	  = double.Parse(FindControlByName("RADI").Text);
			double bRADControl	  = double.Parse(FindControlByName("BRAD").Text);
			double aOFFControl	  = double.Parse(FindControlByName("AOFF").Text);
			double aLEAControl    = double.Parse(FindControlByName("ALEA").Text);
			double cRADControl	  = double.Parse(FindControlByName("CRAD").Text);
			double dRADControl	  = double.Parse(FindControlByName("DRAD").Text);
			// leg is the length left after both extensions, using the values as already clamped
			// above. Example: LENG 1000 with AEXT 50 and LEXT 50 gives 950.
			double leg = length-sFEGControl.Value-lFEGControl.Value;
			double value1 = (aarr/2)+rADIControl;
			double value2 = dRADControl-(aLEAControl/2+aOFFControl);
			double al = Math.Abs(value1+value2);
			// radiusA is the hypotenuse of al and leg. Example: AARR 400, RADI 100, DRAD 100, ALEA
			// 400 and AOFF 0 give value1 300, value2 -100 and al 200. With leg 950, radiusA is
			// about 970.8, so RADI+DRAD of 200 passes.
			double radiusA = Math.Sqrt(al*al + leg*leg);

			double realRadiusA = rADIControl+dRADControl;

			value1 = (aLEAControl/2)+cRADControl;
			value2 = bRADControl-(aOFFControl+aarr/2);
			// The B side mirrors the A side, using CRAD and BRAD and swapping ALEA with AARR; AOFF
			// enters both sides.
			double bl = Math.Abs(value1+value2);
			double radiusB= Math.Sqrt(bl*bl+leg*leg);
			double realRadiusB = cRADControl+bRADControl ;
            // Failing either comparison blocks the save by returning false.
            if(realRadiusB>radiusB || realRadiusA>radiusA)
			{
				
				MessageBox.Show("实际设计中，入出口的半径设置不能为这些值！","错误",MessageBoxButtons.OK,MessageBoxIcon.Error);

				return false;
			}
			#endregion
			
			#region 检查入口和出口的半径

		    
			double mAARR  =  aarr;
			double vALU	  =  aLEAControl;
		    double vALUE1 = mAARR+rADIControl;
			double vALUE2 = vALU+cRADControl;
			// BRAD may not exceed AARR+RADI, and DRAD may not exceed ALEA+CRAD, with the limit
			// shown in the message. Example: AARR 400 and RADI 100 allow BRAD up to 500.
			if(bRADControl>vALUE1)
			{
				MessageBox.Show("入口处最大外半径不能超过"+vALUE1.ToString(),"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);

				return false;
			}
			if(dRADControl>vALUE2)
			{

				MessageBox.Show("出口处最大外半径不能超过"+vALUE2.ToString(),"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			#endregion
			return true;
		}

		#endregion
	}
}
