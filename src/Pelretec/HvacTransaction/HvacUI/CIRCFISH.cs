/*
 * Adds nothing to HvacComponentsBaseDialog: the constructor passes openModel straight to the base,
 * and the SetParticularDesignParm override is empty, so this dialog writes no design parameters of
 * its own.
 */
using Pelretec.FrameWork;
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;

namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// 圆形FISH件的UI界面处理类
    /// </summary>
    public class CIRCFISH : HvacComponentsBaseDialog
    {
        #region 构造函数
        public CIRCFISH(OPNEMODEL openModel)
            : base(openModel)
        {
        }
        #endregion


        #region 抽象方法的实现


        /// <summary>
        /// 设置CIRCFISH件的特有设计参数
        /// </summary>
        protected override void SetParticularDesignParm()
        {
           
        }

        #endregion
    }
}
