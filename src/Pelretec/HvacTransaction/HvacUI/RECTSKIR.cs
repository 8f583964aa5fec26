/*
 * Writes the A and B sizes from the dialog. When the current node is a pipe component, it also
 * copies that node's joint and value parameters (ARRJ, LEAJ, AVAL, LVAL) onto the edited
 * component.
 */
using Pelretec.Design;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class RECTSKIR : HvacComponentsBaseDialog
    {
        public RECTSKIR(OPNEMODEL openModel)
            : base(openModel)
        {
        }

        protected override void SetParticularDesignParm()
        {
            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
            workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));

            // For any other node, the four joint parameters keep whatever values the component
            // already had.
            if (curNode is PipeComponent)
            {
                PipeComponent adjustComp = (PipeComponent)curNode;
                workedComponent.SetDesparamByDkey("ARRJ", adjustComp.GetDesparamByDkey("ARRJ"));
                workedComponent.SetDesparamByDkey("LEAJ", adjustComp.GetDesparamByDkey("LEAJ"));

                workedComponent.SetDesparamByDkey("AVAL", adjustComp.GetDesparamByDkey("AVAL"));
                workedComponent.SetDesparamByDkey("LVAL", adjustComp.GetDesparamByDkey("LVAL"));
            }
        }
    }
}
