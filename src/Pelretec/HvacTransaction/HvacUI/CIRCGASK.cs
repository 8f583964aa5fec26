/*
 * Sets up a gasket dialog on a host component. On create it fills the AJA box from the host,
 * taking the AJA or LJA key according to which end the host arrives at. When the component is
 * written it copies the host's joints and values, takes ALEA from the AARR box, fixes STAT to BOP,
 * sets MATL to GASK and takes the gauge from the LENG box.
 */
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.Design;
using System.Windows.Forms;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class CIRCGASK : HvacComponentsBaseDialog
    {
        public CIRCGASK(OPNEMODEL openModel)
            : base(openModel)
        {

        }

        protected override void SetParticularDesignParm()
        {
            PipeComponent pc = curNode as PipeComponent;
            // Copies the host's ARRJ, LEAJ, AVAL and LVAL; curNode must be a PipeComponent, since
            // the `as` cast gives null otherwise.
            workedComponent.SetDesparamByDkey("ARRJ", pc.GetDesparamByDkey("ARRJ"));
            workedComponent.SetDesparamByDkey("LEAJ", pc.GetDesparamByDkey("LEAJ"));
            workedComponent.SetDesparamByDkey("AVAL", pc.GetDesparamByDkey("AVAL"));
            workedComponent.SetDesparamByDkey("LVAL", pc.GetDesparamByDkey("LVAL"));
            // ALEA is read from the AARR box, so the leave size follows the arrive size;
            // double.Parse throws on empty or non-numeric text.
            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
            workedComponent.SetDesparamByDkey("STAT", "BOP");
        }

        protected override void SetMaterialAndGauge()
        {
            workedComponent.SetDesparamByDkey("MATL", "GASK");
            workedComponent.SetDesparamByDkey("GAUG", double.Parse(FindControlByName("LENG").Text));
        }

		protected override void InitForCreate()
		{
			base.InitForCreate();
			if (curNode is PipeComponent)
			{
				PipeComponent par = curNode as PipeComponent;
				// LJA is the default; a host whose Arrive is EP_LEAVE supplies AJA instead.
				double aja = par.GetDesparamByDkey("LJA");
				if (par.Arrive == LINE_POINT.EP_LEAVE)
				{
					aja = par.GetDesparamByDkey("AJA");
				}
				FindControlByName("AJA").Text = aja.ToString();
			}
		}

    }
}
