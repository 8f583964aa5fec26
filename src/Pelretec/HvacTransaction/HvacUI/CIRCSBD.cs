/*
 * Sets up a dialog for a component placed on a circular host. It opens and creates only when the
 * base sub-component check passes and the host's decoded SHAP equals CIRC. On write it copies the
 * host's joints and values, takes ALEA from the AARR box and sets WKSF to TRUE.
 */
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.Design;
using System.Windows.Forms;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class CIRCSBD : HvacComponentsBaseDialog
    {
        public CIRCSBD(OPNEMODEL openModel)
            : base(openModel)
        {

        }

		protected override void SetParticularDesignParm()
		{
			PipeComponent pc = curNode as PipeComponent;
			workedComponent.SetDesparamByDkey("ARRJ", pc.GetDesparamByDkey("ARRJ"));
			workedComponent.SetDesparamByDkey("LEAJ", pc.GetDesparamByDkey("LEAJ"));
			workedComponent.SetDesparamByDkey("AVAL", pc.GetDesparamByDkey("AVAL"));
			workedComponent.SetDesparamByDkey("LVAL", pc.GetDesparamByDkey("LVAL"));
			workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
			workedComponent.SetDesparamByDkey("WKSF", "TRUE");
		}

		protected override bool CanCreate()
		{
			return CheckForMe();
		}

		public override bool CanShowForm()
		{
			return CheckForMe();
		}

		private bool CheckForMe()
		{
			if (CheckForSubComponent())
			{
				PipeComponent pc = curNode as PipeComponent;
				// SHAP is held as a number, so it is passed through DecodeFloat and turned into
				// text before the comparison with CIRC.
				string shap = StringOperations.DecodeFloat(pc.GetDesparamByDkey("SHAP")).ToString();
				if (shap == "CIRC")
				{
					return true;
				}
				else
				{
					// A shape mismatch shows an error box and then falls through to return false.
					MessageBox.Show(this.Text + "只能在圆形管件下才能创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			return false;
		}
    }
}
