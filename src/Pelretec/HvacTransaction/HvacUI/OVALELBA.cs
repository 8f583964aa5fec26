/*
 * Sets up a flat-oval elbow dialog. On create the throat boxes AEXT and LEXT are seeded from the
 * SizeB of each valid end-joint selection. Before writing, any throat below its joint's SizeB is
 * raised to that value with a notice, and the flat-oval size check then decides. On write both
 * ends take the AARR/BARR sizes, the angle comes from ANGL and SEGS is fixed at 2.
 */
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using System.Windows.Forms;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALELBA : HvacComponentsBaseDialog
    {
        public OVALELBA(OPNEMODEL openModel)
            : base(openModel)
        {
        }

        protected override void SetParticularDesignParm()
        {
            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
            workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));
            // The angle goes to the Angle property, not to a design key.
            workedComponent.Angle = double.Parse(FindControlByName("ANGL").Text);
            workedComponent.SetDesparamByDkey("SEGS", 2);
        }

        protected override void InitForCreate()
        {
            base.InitForCreate();

            EndJointTextBox ajtb = FindControlByName("ARRJ") as EndJointTextBox;
            // An invalid joint leaves the throat box at its default.
            if (ajtb.IsValid)
            {
                FindControlByName("AEXT").Text = ajtb.SizeB.ToString();
            }

            EndJointTextBox ljtb = FindControlByName("LEAJ") as EndJointTextBox;
            if (ljtb.IsValid)
            {
                FindControlByName("LEXT").Text = ljtb.SizeB.ToString();
            }
        }

        protected override bool MoreCheck()
        {
            EndJointTextBox ajtb = FindControlByName("ARRJ") as EndJointTextBox;
            DoubleTextBox atb = FindControlByName("AEXT") as DoubleTextBox;
            // A throat that is too small is corrected, not rejected: AEXT 30 with SizeB 50 shows a
            // notice and becomes 50.
            if (atb.Value < ajtb.SizeB)
            {
                MessageBox.Show("根据所选入口型号，当Arrive Thorat的值小于" + ajtb.SizeB + "时，\nArrive Thorat的值将被设置为" + ajtb.SizeB, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                atb.Value = ajtb.SizeB;
            }

            EndJointTextBox ljtb = FindControlByName("LEAJ") as EndJointTextBox;
            DoubleTextBox ltb = FindControlByName("LEXT") as DoubleTextBox;
            if (ltb.Value < ljtb.SizeB)
            {
                MessageBox.Show("根据所选出口型号，当Leave Thorat的值小于" + ljtb.SizeB + "时，\nLeave Thorat的值将被设置为" + ljtb.SizeB, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ltb.Value = ljtb.SizeB;
            }

            // Only the flat-oval size check can make this step fail.
            return CheckSizeForABFlatOvalComponent();
        }
    }
}
