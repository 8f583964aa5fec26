/*
 * Bend dialog variant that inherits all of CIRCRBEN's behaviour and, after its creation setup,
 * fixes SEGS at 3.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class CIRCTHRS : CIRCRBEN
	{
		#region 构造函数
		public CIRCTHRS(OPNEMODEL openModel):base(openModel)
		{
		}
		#endregion

		


		protected override void InitForCreate()
		{
			base.InitForCreate ();
			workedComponent.SetDesparamByDkey ("SEGS", 3);
		}


	}
}
