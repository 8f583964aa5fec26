/*
 * Dialog subclass that on create copies AARR and BARR into ALEA and BLEA as starting values and
 * prefills AEXT and LEXT from the joint SizeB values. MoreCheck raises either extension below its
 * joint's SizeB and always accepts.
 */
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class RECTTAPR : HvacComponentsBaseDialog
	{
		#region construction and distruction
		public RECTTAPR(OPNEMODEL openModel):base(openModel)
		{

		}

		#endregion

		#region override methods
		protected override void InitForCreate()
		{
			base.InitForCreate();
			FindControlByName("ALEA").Text = FindControlByName("AARR").Text;
			FindControlByName("BLEA").Text = FindControlByName("BARR").Text;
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

		/// <summary>
		/// Empty override, so nothing beyond the generic parameters is written and ALEA and BLEA
		/// stay as the user entered them.
		/// </summary>
		protected override void SetParticularDesignParm()
		{
		
		}
		protected override bool MoreCheck()
		{
			EndJointTextBox aJEGControl = FindControlByName("ARRJ") as EndJointTextBox;
			DoubleTextBox jGControl = FindControlByName("AEXT") as DoubleTextBox;
			// Example: SizeB 25 with AEXT 0 sets AEXT to 25 after the warning, and a larger AEXT
			// is kept.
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
			return true;
		}
		#endregion
	}
}
