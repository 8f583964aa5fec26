/*
 * Relies wholly on HvacComponentsBaseDialog; the constructor only forwards openModel to the base,
 * and the empty SetParticularDesignParm override means no component-specific parameters are set
 * anywhere in this class.
 */
using Pelretec.FrameWork;
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// 椭圆形斜接的UI界面处理类
    /// </summary>
    public class OVALBANG : HvacComponentsBaseDialog
    {
        #region 构造函数
        public OVALBANG(OPNEMODEL openModel)
            : base(openModel)
        {
        }
        #endregion

        #region 抽象方法的实现

        /// <summary>
        /// 设置OvalANG件的特有设计参数
        /// </summary>
        protected override void SetParticularDesignParm()
        {
           
        }

        #endregion
    }
}
