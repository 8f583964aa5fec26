/*
 * A component dialog with the same save and create flow as its sibling dialogs. It copies ARRJ,
 * LEAJ, AVAL and LVAL from the selected node and stores the ALEA and BLEA fields as AARR and BARR.
 * When created under a non-BRAN node, it inherits ABRA and BBRA if the node's decoded DESC is
 * "BSPL", then sets WKSF and disables PREV and CHOOSE. MoreCheck requires a non-zero length of at
 * least AEXT plus the LEXT field.
 */
using System.Windows.Forms;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;

namespace Pelretec.HvacTransaction.HvacUI {
    /// <summary>
    /// 大小头
    /// </summary>
    public class RECTBSPL : HvacComponentsBaseDialog {
        public RECTBSPL(OPNEMODEL openModel)
            : base(openModel) {
        }

        /// <summary>
        /// 指定特有的设计属性，由子类继承实现
        /// </summary>
        protected override void SetParticularDesignParm() {
            PipeComponent PipeParams = curNode as PipeComponent;

            //继承与切弯相同的参数
            workedComponent.SetDesparamByDkey("ARRJ", PipeParams.GetDesparamByDkey("ARRJ"));
            workedComponent.SetDesparamByDkey("LEAJ", PipeParams.GetDesparamByDkey("LEAJ"));
            workedComponent.SetDesparamByDkey("AVAL", PipeParams.GetDesparamByDkey("AVAL"));
            workedComponent.SetDesparamByDkey("LVAL", PipeParams.GetDesparamByDkey("LVAL"));

            #region 尺寸参数
            workedComponent.SetDesparamByDkey("AARR", double.Parse(FindControlByName("ALEA").Text));//初始ALEA
            workedComponent.SetDesparamByDkey("BARR", double.Parse(FindControlByName("BLEA").Text));//BLEA
            #endregion
        }

        /// <summary>
        /// 创建时初始化UI控件的值
        /// </summary>
        protected override void InitForCreate() {
            base.InitForCreate();

            // Under a BRAN node nothing after the base setup runs, so WKSF stays unset and PREV
            // and CHOOSE stay enabled.
            if (curNode.Type == PdmsTypeManager.BRAN) {
                return;
            }

            PipeComponent PipeParams = curNode as PipeComponent;
            // The numeric DESC is decoded to text. ABRA and BBRA are inherited only from a node
            // whose DESC reads "BSPL".
            string desc = StringOperations.DecodeFloat(PipeParams.GetDesparamByDkey("DESC")).ToString();
            if (desc == "BSPL") {
                this.FindControlByName("ABRA").Text = PipeParams.GetDesparamByDkey("ABRA").ToString();
                this.FindControlByName("BBRA").Text = PipeParams.GetDesparamByDkey("BBRA").ToString();
            }

            //设置拉伸体可用
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");

            this.FindControlByName("PREV").Enabled = false;
            this.FindControlByName("CHOOSE").Enabled = false;
        }

        /// <summary>
        /// 是否可以创建，判断选中的图元是否是管道或者异波接头
        /// </summary>
        /// <returns></returns>
        protected override bool CanCreate() {
            return this.CheckForSubComponent();
        }

        /// <summary>
        /// 是否可以创建，判断选中的图元是否是管道或者异波接头
        /// </summary>
        /// <returns></returns>
        public override bool CanShowForm() {
            return this.CheckForSubComponent();
        }

        /// <summary>
        /// 额外的判断
        /// </summary>
        /// <returns></returns>
        protected override bool MoreCheck() {
            // Each field must parse as a number, or double.Parse throws. The value named BEXT
            // comes from the LEXT field.
            double length = double.Parse(this.FindControlByName("LENG").Text);
            double AEXT = double.Parse(this.FindControlByName("AEXT").Text);
            double BEXT = double.Parse(this.FindControlByName("LEXT").Text);

            // A zero length is reported first, then a length below the sum. Length 80 with AEXT 50
            // and LEXT 40 is rejected because 80 < 90.
            if (length == 0.0) {
                MessageBox.Show("元件的长度为0，无法完成创建", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (length < AEXT + BEXT) {
                MessageBox.Show("元件的长度不能小于AEXT与BEXT的和，无法完成创建", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
