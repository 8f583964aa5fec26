/*
 * Keeps the RECTGASK dialog but replaces its OK-time MoreCheck with
 * CheckSizeForABFlatOvalComponent alone; base.MoreCheck is not called, so only that size check
 * decides.
 */
using Pelretec.FrameWork;
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALGASK : RECTGASK
    {
        #region 构造函数
        public OVALGASK(OPNEMODEL openModel)
            : base(openModel)
        {
        }
        #endregion

       
        /// <summary>
        /// 点击OK按钮的检查，检查扁圆形件的A、B向尺寸
        /// </summary>
        protected override bool MoreCheck()
        {
            return CheckSizeForABFlatOvalComponent();
        }
    }
}
