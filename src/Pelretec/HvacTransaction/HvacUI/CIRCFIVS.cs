/*
 * Bend dialog variant that inherits all of CIRCRBEN's behaviour and, after its creation setup,
 * fixes SEGS at 5.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class CIRCFIVS : CIRCRBEN
	{
		#region 构造函数
		public CIRCFIVS(OPNEMODEL openModel):base(openModel)
		{
		}
		#endregion



		protected override void InitForCreate()
		{
			base.InitForCreate ();
			workedComponent.SetDesparamByDkey ("SEGS", 5);
		}


	}
}
