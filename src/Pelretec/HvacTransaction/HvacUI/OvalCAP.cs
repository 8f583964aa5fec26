/*
 * Uses the base dialog for everything except the parameter step, which copies AARR and BARR into
 * ALEA and BLEA and sets WKSF to TRUE.
 */
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// 椭圆形CAP件
    /// </summary>
    public class OVALCAP : HvacComponentsBaseDialog
    {
        #region 构造函数
        public OVALCAP(OPNEMODEL openModel)
            : base(openModel)
        {
        }
        #endregion

        #region 抽象方法的实现


        /// <summary>
        /// 设置OVALCAP件的特有设计参数
        /// </summary>
        protected override void SetParticularDesignParm()
        {
            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
            workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));

            // These lines copy whatever ARRJ and AVAL already hold on workedComponent, so after
            // this step LEAJ equals ARRJ and LVAL equals AVAL.
            workedComponent.SetDesparamByDkey("LEAJ", workedComponent.GetDesparamByDkey("ARRJ"));
            workedComponent.SetDesparamByDkey("LVAL", workedComponent.GetDesparamByDkey("AVAL"));
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");
        }
        #endregion
    }
}
