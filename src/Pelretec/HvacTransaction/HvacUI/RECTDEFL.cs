/*
 * A component dialog with no extra form setup. Its save step copies ARRJ, LEAJ, AVAL and LVAL from
 * the selected node and stores the BARR field as BLEA. It also always writes WKSF as "TRUE", ATRN
 * as 40 and ANGL as 90. Creation and showing depend on CheckForSubComponent.
 */
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI {
    /// <summary>
    /// 弯头
    /// </summary>
    public class RECTDEFL : HvacComponentsBaseDialog {
        public RECTDEFL(OPNEMODEL openModel)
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

            // The BARR field feeds the BLEA parameter here. double.Parse throws if the field is
            // not a number.
            workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));

            //继承于弯管，设置拉伸体可用
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");
            // ATRN and ANGL are fixed at 40 and 90 whatever the form holds, so every saved
            // component gets these two values.
            workedComponent.SetDesparamByDkey("ATRN", 40);
            workedComponent.SetDesparamByDkey("ANGL", 90);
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
    }
}
