/*
 * Holds the dialog behaviour that OVALFFSE and OVALFVSE inherit by deriving from this class. On
 * create it seeds RADI from AARR and prefills AEXT and LEXT from the joint sizes. On OK, MoreCheck
 * raises any extension shorter than its joint's SizeB and then defers to
 * CheckSizeForABFlatOvalComponent. SetParticularDesignParm copies the sizes and the angle onto
 * workedComponent with SEGS 3; the derived classes replace it with copies that differ only in
 * SEGS.
 */
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALFTSE : HvacComponentsBaseDialog
    {
        #region 构造函数
        public OVALFTSE(OPNEMODEL openModel)
            : base(openModel)
        {
        }
        #endregion

        #region 抽象方法的实现


        /// <summary>
        /// 设置OVALFTSE件的特有设计参数
        /// </summary>
        protected override void SetParticularDesignParm()
        {
            // The derived overrides never call this version, so a change made here does not reach
            // OVALFFSE or OVALFVSE; double.Parse throws if any of the three fields is not numeric.
            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
            workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));

            workedComponent.Angle = double.Parse(FindControlByName("ANGL").Text);
            workedComponent.SetDesparamByDkey("SEGS", 3);
        }
        #endregion

        #region 各控件在OvalFlatTSE界面显示的内容和界面的表现形式
        /// <summary>
        /// 创建时，初始化各控件,连接界面上的控件与流程控制对象及界面上各控件的联结关系
        /// </summary>
        protected override void InitForCreate()
        {
            base.InitForCreate();

            // RADI starts at half of AARR, e.g. an AARR of 600 gives a RADI of 300.
            FindControlByName("RADI").Text = (double.Parse(FindControlByName("AARR").Text) / 2).ToString();

            // AEXT and LEXT are prefilled only when the matching joint box reports IsValid.
            EndJointTextBox arrj = FindControlByName("ARRJ") as EndJointTextBox;
            if (arrj.IsValid)
            {
                FindControlByName("AEXT").Text = arrj.SizeB.ToString();
            }
            EndJointTextBox leaj = FindControlByName("LEAJ") as EndJointTextBox;
            if (leaj.IsValid)
            {
                FindControlByName("LEXT").Text = leaj.SizeB.ToString();
            }
        }
        #endregion

        #region 检查
        protected override bool MoreCheck()
        {
            EndJointTextBox arrj = FindControlByName("ARRJ") as EndJointTextBox;
            System.Windows.Forms.DoubleTextBox aext = FindControlByName("AEXT") as System.Windows.Forms.DoubleTextBox;
            // A short extension never fails the check: the user is told, and the value is raised,
            // e.g. an AEXT of 20 with a SizeB of 50 becomes 50.
            if (aext.Value < arrj.SizeB)
            {
                System.Windows.Forms.MessageBox.Show("根据所选入口型号，当Arrive Extension的值小于" + arrj.SizeB.ToString() + "时，\nArrive Extension的值将被设置为" + arrj.SizeB.ToString(), "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                aext.Value = arrj.SizeB;
            }

            EndJointTextBox leaj = FindControlByName("LEAJ") as EndJointTextBox;
            System.Windows.Forms.DoubleTextBox lext = FindControlByName("LEXT") as System.Windows.Forms.DoubleTextBox;
            if (lext.Value < leaj.SizeB)
            {
                System.Windows.Forms.MessageBox.Show("根据所选出口型号，当Leave Extension的值小于" + leaj.SizeB.ToString() + "时，\nLeave Extension的值将被设置为" + leaj.SizeB.ToString(), "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                lext.Value = leaj.SizeB;
            }

            return CheckSizeForABFlatOvalComponent();
        }
        #endregion
    }
}
