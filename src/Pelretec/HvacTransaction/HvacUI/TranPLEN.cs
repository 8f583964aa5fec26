/*
 * Passes openModel to HvacComponentsBaseDialog and gives SetParticularDesignParm an empty body, so
 * every behaviour of this dialog is the inherited one.
 */
using Pelretec.FrameWork;
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class TRANPLEN : HvacComponentsBaseDialog
    {
        #region 构造函数
        public TRANPLEN(OPNEMODEL openModel)
            : base(openModel)
        {
        }
        #endregion

        #region 抽象方法的实现

        /// <summary>
        /// TRANPLEN件的特有设计参数
        /// </summary>
        protected override void SetParticularDesignParm()
        {

        }
        #endregion
    }
}
