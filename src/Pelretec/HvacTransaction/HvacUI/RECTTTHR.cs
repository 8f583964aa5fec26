/*
 * Dialog for a three-ended rectangular component. On create it fills the dependent sizes, radii
 * and extensions from the A/B sizes and the joint types. When saving, it copies BARR to BLEA and
 * stores the typed angle. Before saving, MoreCheck raises each extension to its joint's minimum
 * and moves a 45 branch angle off that exact value.
 */
using System.Windows.Forms;
using Pelretec.Design;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class RECTTTHR : HvacComponentsBaseDialog
    {
        public RECTTTHR(OPNEMODEL openModel)
            : base(openModel)
        {
        }

        protected override void SetParticularDesignParm()
        {
            // Like RECTSTHR, B is taken from the stored BARR parameter, not from a text box.
            workedComponent.SetDesparamByDkey("BLEA", workedComponent.GetDesparamByDkey("BARR"));
            // ANGL must hold parseable numeric text, or double.Parse throws before the angle is
            // set.
            this.workedComponent.Angle = double.Parse(FindControlByName("ANGL").Text);
        }

        protected override void InitForCreate()
        {
            base.InitForCreate();
            DoubleTextBox aControl = (FindControlByName("AARR") as DoubleTextBox);
            DoubleTextBox bControl = (FindControlByName("BARR") as DoubleTextBox);
            // Halves and quarters of A: with A=600, ALEA and ABRA become 300, and RADI and BRAD
            // become 150.
            this.FindControlByName("ALEA").Text = (aControl.Value / 2).ToString();
            this.FindControlByName("ABRA").Text = (aControl.Value / 2).ToString();
            // BBRA copies the B text as typed, unlike the A-derived fields, which are recomputed
            // from Value.
            this.FindControlByName("BBRA").Text = bControl.Text;

            this.FindControlByName("RADI").Text = (aControl.Value / 4).ToString();
            this.FindControlByName("BRAD").Text = (aControl.Value / 4).ToString();

            EndJointTextBox arrControl = (FindControlByName("ARRJ") as EndJointTextBox);
            // Each extension is pre-filled with its joint's SizeB only when that joint control is
            // valid; otherwise the field keeps its existing text.
            if (arrControl.IsValid)
            {
                this.FindControlByName("AEXT").Text = arrControl.SizeB.ToString();
                // HEIG is tied to the arrive joint, the same as AEXT, not to a separate joint.
                this.FindControlByName("HEIG").Text = arrControl.SizeB.ToString();
            }
            EndJointTextBox leaveControl = (FindControlByName("LEAJ") as EndJointTextBox);
            if (leaveControl.IsValid)
            {
                this.FindControlByName("LEXT").Text = leaveControl.SizeB.ToString();
            }
            EndJointTextBox bControl1 = (FindControlByName("BJNT") as EndJointTextBox);
            if (bControl1.IsValid)
            {
                this.FindControlByName("BEXT").Text = bControl1.SizeB.ToString();
            }
        }

        /// <summary>
        /// Each extension that is smaller than its joint's SizeB is raised to SizeB after a
        /// warning, so the check corrects values instead of rejecting them; it always returns true.
        /// </summary>
        protected override bool MoreCheck()
        {
            EndJointTextBox endControl = (FindControlByName("ARRJ") as EndJointTextBox);
            DoubleTextBox Aext=(FindControlByName("AEXT") as DoubleTextBox);
            // Unlike InitForCreate, this does not check IsValid, so SizeB is used whatever the
            // joint's state.
            if (Aext.Value < endControl.SizeB)
            {
                MessageBox.Show("根据所选入口型号，当Arrive Extension的值小于" + endControl.SizeB.ToString() + "时，\nArrive Extension的值将被设置为" + endControl.SizeB.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Aext.Value = endControl.SizeB;
            }

            Aext = (FindControlByName("HEIG") as DoubleTextBox);
            // HEIG is checked against the ARRJ joint, because endControl still refers to it here.
            if (Aext.Value < endControl.SizeB)
            {
                MessageBox.Show("根据所选入口型号，当Second Aext的值小于" + endControl.SizeB.ToString() + "时，\nSecond Aext的值将被设置为" + endControl.SizeB.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Aext.Value = endControl.SizeB;
            }

            endControl = (FindControlByName("LEAJ") as EndJointTextBox);
            Aext = (FindControlByName("LEXT") as DoubleTextBox);
            if (Aext.Value < endControl.SizeB)
            {
                MessageBox.Show("根据所选出口型号，当Leave Extension的值小于" + endControl.SizeB.ToString() + "时，\nLeave Extension的值将被设置为" + endControl.SizeB.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Aext.Value = endControl.SizeB;
            }

            endControl = (FindControlByName("BJNT") as EndJointTextBox);
            Aext = (FindControlByName("BEXT") as DoubleTextBox);
            // With a BJNT SizeB of 50 and BEXT of 30, the warning shows and BEXT becomes 50.
            if (Aext.Value < endControl.SizeB)
            {
                MessageBox.Show("根据所选第三端出口型号，当Second Lext的值小于" + endControl.SizeB.ToString() + "时，\nSecond Lext的值将被设置为" + endControl.SizeB.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Aext.Value = endControl.SizeB;
            }
            Aext = (FindControlByName("BANG") as DoubleTextBox);
            // Only an exact 45 is changed; any other angle is left as entered.
            if (Aext.Value == 45)
            {
                Aext.Value = 44.990000000000002; 
            }
            return true;
        }
    }
}
