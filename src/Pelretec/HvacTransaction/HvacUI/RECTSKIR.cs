using Pelretec.Design;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// Dialog for a rectangular skirt. When the current node is a pipe component, joints and their
    /// values are copied from it.
    /// </summary>
    public class RECTSKIR : HvacComponentsBaseDialog
    {
        public RECTSKIR(OPNEMODEL openModel)
            : base(openModel)
        {
        }

        protected override void SetParticularDesignParm()
        {
            ((DesignComponentWithCata)this.workedComponent).SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
            ((DesignComponentWithCata)this.workedComponent).SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));

            // For any other node, only the sizes are set, and joints and values are left as they
            // were.
            if (curNode is PipeComponent)
            {
                PipeComponent adjustComp = (PipeComponent)curNode;
                ((DesignComponentWithCata)this.workedComponent).SetDesparamByDkey("ARRJ", ((DesignComponentWithCata)adjustComp).GetDesparamByDkey("ARRJ"));
                ((DesignComponentWithCata)this.workedComponent).SetDesparamByDkey("LEAJ", ((DesignComponentWithCata)adjustComp).GetDesparamByDkey("LEAJ"));

                ((DesignComponentWithCata)this.workedComponent).SetDesparamByDkey("AVAL", ((DesignComponentWithCata)adjustComp).GetDesparamByDkey("AVAL"));
                ((DesignComponentWithCata)this.workedComponent).SetDesparamByDkey("LVAL", ((DesignComponentWithCata)adjustComp).GetDesparamByDkey("LVAL"));
            }
        }
    }
}
