/*
 * Dialog for TRANSQRD over HvacComponentsBaseDialog; its constructor sets the ARRJ shape string to
 * RECT and the LEAJ one to CIRC. On create it defaults a zero BARR to AARR and prefills REXT and
 * CEXT from the valid joints' SizeB. AdjustDirection chooses Lstube from Arrive. MoreCheck
 * replaces the base check with a BOFF range rule and extension minimums, and
 * SetParticularDesignParm adds nothing.
 */
using Pelretec.FrameWork;
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;

namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// 矩形~圆形变头的UI界面处理类
    /// </summary>
    public class TRANSQRD : HvacComponentsBaseDialog
    {
        #region 构造函数
        public TRANSQRD(OPNEMODEL openModel)
            : base(openModel)
        {
            // These are set after the base constructor has finished, so any code run inside that
            // constructor sees the fields' earlier values.
            strARRJShape = "RECT";
            strLEAJShape = "CIRC";
        }
        #endregion

        #region 抽象方法的实现

        /// <summary>
        /// TRANSQRD件的特有设计参数
        /// </summary>
        protected override void SetParticularDesignParm()
        {

        }

        #endregion

        #region 创建前处理的虚方法
        /// <summary>
        /// 调整方向
        /// </summary>
        protected override void AdjustDirection()
        {
            // Only an Arrive equal to 1 picks the first ObjectId; any other value, including 0,
            // takes the second, which is the same one TRANSQFO uses.
            if (workedComponent.Arrive == 1)
            {
                workedComponent.Lstube = new ObjectId(15194, 5955); ;
            }
            else
            {
                workedComponent.Lstube = new ObjectId(15194, 5956); ;
            }
        }
        #endregion

        #region 各控件在界面显示的内容和界面的表现形式
        /// <summary>
        /// 初始化各控件,连接界面上的控件与流程控制对象及界面上各控件的联结关系
        /// </summary>
        protected override void InitForCreate()
        {
            base.InitForCreate();

            Control control = FindControlByName("BARR");
            // A BARR of exactly 0 is copied from AARR, e.g. an AARR of 400 makes BARR 400; unlike
            // TRANSQFO, this leaves BLEA untouched.
            if (double.Parse(control.Text) == 0)
            {
                control.Text = FindControlByName("AARR").Text;//B向口大小缺省为A向大小
            }

            EndJointTextBox arrj = FindControlByName("ARRJ") as EndJointTextBox;
            if (arrj.IsValid)
            {
                FindControlByName("REXT").Text = arrj.SizeB.ToString();
            }
            EndJointTextBox leaj = FindControlByName("LEAJ") as EndJointTextBox;
            if (leaj.IsValid)
            {
                FindControlByName("CEXT").Text = leaj.SizeB.ToString();
            }
        }
        #endregion

        #region 检查
        /// <summary>
        /// 创建前的检查
        /// </summary>
        protected override bool MoreCheck()
        {
            double offSet = double.Parse(FindControlByName("BOFF").Text);
            double arraB = double.Parse(FindControlByName("BARR").Text);
            // The check passes while the absolute BOFF is at most half of BARR, e.g. a BARR of 300
            // allows -150 to 150, while 150.5 blocks creation.
            if (-offSet > arraB / 2 || offSet > arraB / 2)
            {
                MessageBox.Show("B Offset的绝对值必须小于" + (arraB / 2).ToString(), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            EndJointTextBox endJ = FindControlByName("ARRJ") as EndJointTextBox;
            DoubleTextBox destb = FindControlByName("REXT") as DoubleTextBox;
            // Short extensions are raised to SizeB with a notice instead of failing, so after the
            // offset test this method always returns true.
            if (destb.Value < endJ.SizeB)
            {
                System.Windows.Forms.MessageBox.Show("根据所选矩形接口型号，当Rect Extension的值小于" + endJ.SizeB.ToString() + "时，\nRect Extension的值将被设置为" + endJ.SizeB.ToString(), "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                destb.Value = endJ.SizeB;
            }

            endJ = FindControlByName("LEAJ") as EndJointTextBox;
            destb = FindControlByName("CEXT") as DoubleTextBox;
            if (destb.Value < endJ.SizeB)
            {
                System.Windows.Forms.MessageBox.Show("根据所选圆形接口型号，当Circ Extension的值小于" + endJ.SizeB.ToString() + "时，\nCirc Extension的值将被设置为" + endJ.SizeB.ToString(), "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                destb.Value = endJ.SizeB;
            }

            return true;
        }
        #endregion
    }
}
