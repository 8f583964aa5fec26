/*
 * Supplies the component-specific hooks of a base component dialog. When a component is created,
 * LENG and BRLE default to twice AARR, and each extension field defaults to its joint's SizeB.
 * MoreCheck raises any extension that is below its joint's SizeB. It then rejects a BOFF larger
 * than half of AARR, and otherwise stores a distance and an angle derived from LENG, ANGL and BOFF
 * as DESP77 and DESP78. SetParticularDesignParm copies the stored ANGL into Angle and turns a zero
 * ANOT, LNOT or BNOT into 1.
 */
using System;
using System.Windows.Forms;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Catalogue;
using Pelretec.FrameWork;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class CIRCBREA:HvacComponentsBaseDialog
	{
		public CIRCBREA(OPNEMODEL openModel):
			base(openModel)
		{
			
		}
		protected override void SetParticularDesignParm()
		{
			// Angle is read from the stored ANGL parameter, not from the ANGL text box.
			workedComponent.Angle = workedComponent.GetDesparamByDkey("ANGL");
			// A zero here is treated as unset and replaced with 1, while any nonzero value is
			// kept. The same rule is applied to LNOT and BNOT below.
			double aNOT= workedComponent.GetDesparamByDkey("ANOT");
			if(aNOT==0.0)
                workedComponent.SetDesparamByDkey("ANOT",1);
			double lNOT= workedComponent.GetDesparamByDkey("LNOT");
			if(lNOT==0.0)
                workedComponent.SetDesparamByDkey("LNOT",1);
			double bNOT= workedComponent.GetDesparamByDkey("BNOT");
			if(bNOT==0.0)
                workedComponent.SetDesparamByDkey("BNOT",1);
			
		}
		protected override void InitForCreate()
		{
			base.InitForCreate();

			//初始化零件长度
			double AARR=double.Parse(FindControlByName("AARR").Text);
			// Example: an AARR of 300 gives 600 for both LENG and BRLE.
			FindControlByName("LENG").Text=(2*AARR).ToString();
			//两端口之间的距离
			FindControlByName("BRLE").Text=(2*AARR).ToString();

			//设置extension
			EndJointTextBox txbARRJ=(FindControlByName("ARRJ") as EndJointTextBox);
			// AEXT is only prefilled from a valid joint; with an invalid joint it keeps its
			// existing text.
			if(txbARRJ.IsValid)
			{
				FindControlByName("AEXT").Text=txbARRJ.SizeB.ToString();
			}

			EndJointTextBox txbLEAJ=(FindControlByName("LEAJ") as EndJointTextBox);
			if(txbLEAJ.IsValid)
			{
				FindControlByName("LEXT").Text=txbLEAJ.SizeB.ToString();
			}

			EndJointTextBox txbBJNT=(FindControlByName("BJNT") as EndJointTextBox);
			if(txbBJNT.IsValid)
			{
				FindControlByName("BEXT").Text=txbBJNT.SizeB.ToString();
			}
		}
		protected override bool MoreCheck()
		{
			// double.Parse throws on empty or non-numeric text, so every field read here must
			// already hold a number.
			double AARR=double.Parse(FindControlByName("AARR").Text);
			double AOFF=double.Parse(FindControlByName("ALEA").Text);
			double BOFF=double.Parse(FindControlByName("ABRA").Text);
			double angle=double.Parse(FindControlByName("ANGL").Text);
			double boffset=double.Parse(FindControlByName("BOFF").Text);
			double length=double.Parse(FindControlByName("LENG").Text);

			DoubleTextBox txbARRJ=(FindControlByName("AEXT") as DoubleTextBox);
			DoubleTextBox txbLEAJ=(FindControlByName("LEXT") as DoubleTextBox);
			DoubleTextBox txbBJNT=(FindControlByName("BEXT") as DoubleTextBox);

			EndJointTextBox txbTempEndJoint=(FindControlByName("ARRJ") as EndJointTextBox);
			// An extension below the joint's SizeB is raised to SizeB after a notice. This does
			// not fail the check, and the raised values stay even if the BOFF test below returns
			// false.
			if(txbARRJ.Value<txbTempEndJoint.SizeB)
			{
				MessageBox.Show("根据所选入口型号，当Arrive Extension的值小于"+txbTempEndJoint.SizeB.ToString()+"时，\nArrive Extension的值将被设置为"+txbTempEndJoint.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				txbARRJ.Value = txbTempEndJoint.SizeB;
			}
			txbTempEndJoint=(FindControlByName("LEAJ") as EndJointTextBox);
			if(txbLEAJ.Value<txbTempEndJoint.SizeB)
			{
				MessageBox.Show("根据所选出口型号，当Leave Extension的值小于"+txbTempEndJoint.SizeB.ToString()+"时，\nLeave Extension的值将被设置为"+txbTempEndJoint.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				txbLEAJ.Value = txbTempEndJoint.SizeB;
			}
			txbTempEndJoint=(FindControlByName("BJNT") as EndJointTextBox);
			if(txbBJNT.Value<txbTempEndJoint.SizeB)
			{
				MessageBox.Show("根据所选第三端出口型号，当Second Lext的值小于"+txbTempEndJoint.SizeB.ToString()+"时，\nSecond Lext的值将被设置为"+txbTempEndJoint.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				txbBJNT.Value = txbTempEndJoint.SizeB;
			}


			// Example: LENG 1000 and ANGL 30 give A = 500. With BOFF 100, B = 509.9 and C =
			// atan2(100, 500) = 11.31 degrees. C stays 0 when A or BOFF is zero.
			double A=length*Math.Sin(angle/180*Math.PI);
			double B=Math.Sqrt(A*A+boffset*boffset);
			double C=0;
			if(A!=0&&boffset!=0)
				C=Math.Atan2(boffset,A)/Math.PI*180;
			double D=AARR/2;
			
			// The magnitude of BOFF may be at most AARR/2, so an AARR of 400 allows -200 to 200.
			// Failing returns false before DESP77 and DESP78 are written.
			if(Math.Abs(boffset)>D)
			{
				MessageBox.Show("根据输入数据，Boffset的值不能大于"+D.ToString(),"错误",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				return false;
			}
            workedComponent.SetDesparamByDkey("DESP77",B);
            workedComponent.SetDesparamByDkey("DESP78",C);
			return true;
		}
	}
}
