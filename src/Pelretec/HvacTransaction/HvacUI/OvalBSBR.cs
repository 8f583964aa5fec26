/*
 * Forwards openModel to HvacComponentsBaseDialog and supplies an empty SetParticularDesignParm, so
 * apart from its type name all of this dialog's behaviour comes from the base class.
 */
using Pelretec.FrameWork;
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;

namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// 椭圆形支管的UI界面处理类
    /// </summary>
    public class OVALBSBR : HvacComponentsBaseDialog
    {
        #region 构造函数
        public OVALBSBR(OPNEMODEL openModel)
            : base(openModel)
        {
        }
        #endregion

        #region 抽象方法的实现


        /// <summary>
        /// 设置OVALBSBR件的特有设计参数
        /// </summary>
        protected override void SetParticularDesignParm()
        {
           
        }

        #endregion
    }
}
